/*
 * Print orientation choices numbered from 1, so a default zero value matches no named member.
 */
namespace Domain.DataTransferObject.Enums;

public enum PaperOrientation
{
    BestFittedSmallestPaperSize = 1,
    PaperOrientationBestFitted = 2,
    Landscape = 3,
    Portrait = 4,
}
