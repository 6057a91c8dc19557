/*
 * Gives a builder's text in two forms: a StringBuilder or a string.
 */
using System.Text;
using FluentPDF.Common;

namespace FluentPDF.Text.Regular
{
    public interface IGetText: IFluentInterface
    {
        StringBuilder GetStringBuilder();
        string GetText();
    }
}
