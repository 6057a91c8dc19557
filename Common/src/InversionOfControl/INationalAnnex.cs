/*
 * Pairs a NationalAnnexEnum value with a Name string; both can be reassigned.
 */
using Common.Enum;

namespace Common.InversionOfControl {
    public interface INationalAnnex {

        #region | Variables |

        NationalAnnexEnum NationalAnnex { get; set; }

        #endregion

        #region | Properties |

        string Name { get; set; }

        #endregion

    }

}
