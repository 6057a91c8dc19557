/*
 * Writes results or geometry of chosen elements to a spreadsheet; SetFilePath returns the builder,
 * so it chains before either build call.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.Excel
{
    public interface IExcelBuilder
    {
        IExcelBuilder SetFilePath(string filePath);
        void BuildExcelResults(IEnumerable<Guid> elementGuids);
        void BuildExcelGeometry(IEnumerable<Guid> elementGuids);
    }
}
