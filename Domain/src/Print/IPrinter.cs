/*
 * Print contract with two ways to start printing a file and a query for whether printing is
 * running.
 */
namespace Domain.Print
{
    public interface IPrinter
    {
        void CurrentThreadPrintFile();
        void PrintFile();
        bool IsPrinting();
    }
}
