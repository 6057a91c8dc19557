/*
 * Picks how a drawing page is added from the stored paper orientation option and delegates to one
 * of three page adders, all of which share the IDrawingPaperSize AddPage signature. The setting is
 * read once here to choose the branch. Two of the chosen classes read it again themselves, so it
 * must not change between the two reads. An option with no case throws ArgumentOutOfRangeException
 * before any page is added.
 */
using System;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;

namespace PrefabPrint.Print.Drawing.PaperSize.DrawingPaperSize
{
    public class DrawingPaperSizeService : IDrawingPaperSize
    {
        private readonly IUnitOfWork unitOfWork;

        private readonly BestFittedPage bestFittedPage;
        private readonly BestFittedOrientationPage bestFittedOrientationPage;
        private readonly OrientationPage orientationPage;

        public DrawingPaperSizeService(IUnitOfWork unitOfWork,
            BestFittedPage bestFittedPage,
            BestFittedOrientationPage bestFittedOrientationPage,
            OrientationPage orientationPage)
        {
            this.unitOfWork = unitOfWork;
            this.bestFittedPage = bestFittedPage;
            this.bestFittedOrientationPage = bestFittedOrientationPage;
            this.orientationPage = orientationPage;
        }

        public void AddPage(Point2D contentSize)
        {
            switch (unitOfWork.PrintSettingsRepository.GetPaperOrientationOptimization())
            {
                // Content-sized page with the configured paper size as its upper limit; no
                // orientation check is made on this path.
                case PaperOrientation.BestFittedSmallestPaperSize:
                    bestFittedPage.AddPage(contentSize);
                    break;
                // Configured paper size with orientation chosen for the content; that class throws
                // unless the stored option is Landscape, Portrait or PaperOrientationBestFitted.
                case PaperOrientation.PaperOrientationBestFitted:
                    bestFittedOrientationPage.AddPage(contentSize);
                    break;
                // Landscape and Portrait share one handler, which reads the setting itself to
                // decide which of the two to apply.
                case PaperOrientation.Landscape:
                    orientationPage.AddPage(contentSize);
                    break;
                case PaperOrientation.Portrait:
                    orientationPage.AddPage(contentSize);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
