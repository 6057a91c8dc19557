/*
 * Root document builder: Add, Get and Set group the adding, querying and cursor-setting steps,
 * while Path and Close come from the inherited interfaces.
 */
using FluentPDF;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File.Add;
using FluentPDF.File.Get;
using FluentPDF.File.Set;
using FluentPDF.Settings;

namespace FluentPDF.File
{
    public interface IPdfBuilder : IFilePath<IPdfBuilder>, IFluentInterface, ICloseBuilder
    {
        IBuilderFacade Add { get;  }
        IPdfGetBuilder Get { get;  }
        IPdfSetBuilder Set { get;  }
        DocumentActionAdd Document { get; set; }
        ISettings Settings { get; }

        ICanvasBuilderFacade ContinueCanvas();

        void FlushToolTips();
    }
}
