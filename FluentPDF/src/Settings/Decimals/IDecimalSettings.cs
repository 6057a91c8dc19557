/*
 * Rounding digits and separator are set fluently and read back; ConvertValue turns a double into a
 * string.
 */
namespace FluentPDF.Settings.Decimals
{
    public interface IDecimalSettings
    {
        IDecimalSettings SetDecimalRounding(int numberOfDecimals);
        IDecimalSettings SetDecimalSeparator(string decimalSeparator);
        int GetDecimalRounding();
        string GetDecimalSeparator();
        string ConvertValue(double value);
    }
}
