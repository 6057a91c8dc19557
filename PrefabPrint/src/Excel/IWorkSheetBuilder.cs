/*
 * Contract for writing into a ClosedXML worksheet from a given row and column, for the given
 * shells.
 */
using System;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace PrefabPrint.Excel
{
    public interface IWorkSheetBuilder
    {
        void AddToWorkSheet(IXLWorksheet ws, int rowIndex, int inputColumnIndex, IEnumerable<Guid> shellGuids);
    }
}
