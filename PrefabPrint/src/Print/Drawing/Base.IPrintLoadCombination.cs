/*
 * Covariant in T and extends IClear<T>; both print calls take no arguments.
 */
namespace PrefabPrint.Print.Drawing {
    public interface IPrintLoadCombination<out T> : Common.Interfaces.Common.IClear<T> {

        void AllLoadCombinations();
        void SingleLoadCombination();
    }
}
