/*
 * The two print layout choices, numbered from 1, so a default zero value matches no named member.
 */
namespace Domain.DataTransferObject.Enums;

public enum PrintFormat
{
    FullSizeFormat = 1,
    A4Format = 2
}
