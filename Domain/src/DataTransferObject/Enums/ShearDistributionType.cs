/*
 * Shear distribution options, numbered implicitly 0 to 4; the Description texts differ from the
 * member names, for example Detach reads "No distribution".
 */
using System.ComponentModel;

namespace Domain.DataTransferObject.Enums;

public enum ShearDistributionType
{
    [Description("Only compression zone")]
    CompressionZone,
    [Description("All ribs")]
    All,
    [Description("No distribution")]
    Detach,
    [Description("Plastic")]
    Plastic,
    [Description("Elastic")]
    Elastic
}
