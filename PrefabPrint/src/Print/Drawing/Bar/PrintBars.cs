/*
 * Prints a bar design report for chosen elements to a PDF. The target is a fresh temporary file by
 * default, or the path given through SetPath. PrintBarDesignReport gives that path to the shared
 * PDF builder if SetPath did not, and picks the beam, column and fictitious-bar elements whose
 * element Guid is in the given list. It passes them to PrintSelection and then closes the builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Interfaces.Document;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;
using Domain.Services.Print.Bars;
using PrefabPrint.Print.Drawing.Bar;
using Domain.UnitOfWork;
using FluentPDF.File;
using Domain.File.IO;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark.Bars;

namespace PrefabPrint.Print.Drawing.Bar
{
    public class PrintBars : IPrintBars, IPathBuilder<IPrintBars>
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private string filePath;
        private bool isPathGiven;
        private readonly PrintBarDesignReport printBarDesignReport;

        public PrintBars(IElementJoinedMarkService elementJoinedMarkService, IFileLocations fileLocations, IPdfBuilder pdfBuilder, PrintBarDesignReport printBarDesignReport)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.pdfBuilder = pdfBuilder;
            this.printBarDesignReport = printBarDesignReport;
            // The default file name is a new Guid inside the temp directory, so each instance gets
            // its own file.
            this.filePath = $@"{fileLocations.TempDirectory}\{Guid.NewGuid()}.pdf";
        }

        /// <summary>
        /// Hands the path to the builder at once and records that, so PrintBarDesignReport does not
        /// set it a second time.
        /// </summary>
        public IPrintBars SetPath(string inputFilePath)
        {
            filePath = inputFilePath;
            pdfBuilder.Path(filePath);
            isPathGiven = true;
            return this;
        }

        public void PrintBarDesignReport(IEnumerable<Guid> elementGuids)
        {
            // Without SetPath the default temporary path is handed to the builder only now, so
            // building this class does not open a file on the shared builder.
            if (!isPathGiven)
            {
                pdfBuilder.Path(filePath);
            }

            // Inner join on the element Guid. Ids with no matching element are ignored, and an id
            // listed twice yields that element twice. Order follows the service's element list,
            // not the order of elementGuids.
            var beamColumnElements = elementJoinedMarkService.GetBeamColumnElements().Join(elementGuids, element => element.Element.Guid, guid => guid, (elementDefinition, mark) => elementDefinition).ToList();
            var fictitiousBarElements = elementJoinedMarkService.GetFictitiousBarElements().Join(elementGuids, element => element.Element.Guid, guid => guid, (elementDefinition, mark) => elementDefinition).ToList();
            List<IElementDefinition<IBarLocationMark>> elements = new List<IElementDefinition<IBarLocationMark>>();
            elements.AddRange(beamColumnElements);
            elements.AddRange(fictitiousBarElements);

            printBarDesignReport.PrintSelection(elements, elementJoinedMarkService);
            // Closes the builder once all three chart groups are written.
            pdfBuilder.Close();
        }
    }
}
