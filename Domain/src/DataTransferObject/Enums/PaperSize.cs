/*
 * Paper sizes numbered from 1, from A5 (1) up to A0 (6), so the value rises as the sheet grows;
 * zero matches no named member.
 */
namespace Domain.DataTransferObject.Enums;

public enum PaperSize
{
    A5 = 1,
    A4 = 2,
    A3 = 3,
    A2 = 4,
    A1 = 5,
    A0 = 6
}
