namespace Common.Services {
    /// <summary>
    /// interface for things that should happen before pages are changed
    /// </summary>
    public interface IBeforePageChange {

        #region | Interface |

        /// <summary>
        /// Do this before page change
        /// </summary>
        void DoThisBeforePageChange();

        #endregion

    }

}
