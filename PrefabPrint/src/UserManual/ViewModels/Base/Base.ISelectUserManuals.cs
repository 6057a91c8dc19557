/*
 * Covariant selector that returns sequences of T for the modeling, design and loads groups.
 */
using System.Collections.Generic;

namespace PrefabPrint.UserManual.ViewModels.Base {
    public interface ISelectUserManuals<out T> {

        IEnumerable<T> SelectAllModeling();
        IEnumerable<T> SelectAllDesign();
        IEnumerable<T> SelectAllLoads();
    }
}
