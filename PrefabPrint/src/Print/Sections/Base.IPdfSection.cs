/*
 * PDF section contract with a parameterless AddToDocument and a string section reference.
 */
namespace PrefabPrint.Print.Sections {
    public interface IPdfSection {

        void AddToDocument();

        string GetSectionReference();
    }
}
