/*
 * Checking scope levels numbered 1 to 3; each carries a Description attribute whose text equals
 * its member name.
 */
using System.ComponentModel;

namespace Domain.DataTransferObject.Enums;

public enum ScopeOfCheckingEnum
{
    [Description("Extended")]
    Extended = 1,
    [Description("Normal")]
    Normal = 2,
    [Description("Reduced")]
    Reduced = 3
}
