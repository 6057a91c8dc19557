/*
 * Interface with no access modifier, so it is internal; it has one parameterless Print call.
 */
namespace PrefabPrint.Print.Tables.Bars {
	interface IBarInformationTable {

		void Print();
	}
}
