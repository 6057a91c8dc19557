/*
 * Second step of the estimate chain: takes the size directly as a long or measures it from an
 * object, then asks for iterations.
 */
namespace Common.ViewModels.Dialogs.ProgressBox.Builders {
    public interface IProgressObjectSizeBuilder {
        IProgressIterationsBuilder SetObjectSize(long objectSize);
        IProgressIterationsBuilder SetObjectSize(object objectToFindSizeOf);



    }
}
