/*
 * Progress handle with two parameterless calls, StartIteration and Finish, and no return values.
 */
namespace PrefabPrint.Print.Dialog {
	public interface IProgressStartFinish {

		void StartIteration();
		void Finish();
	}
}
