using System;

namespace FluentPDF.Enum
{
    /// <summary>
    /// Starts at 1; statuses for informational output.
    /// </summary>
    public enum InfoType
    {
        Approved = 1,
        Error,
        Warning,
        Information,
    }
}
