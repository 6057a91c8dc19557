using System;
using System.IO;
using System.Reflection;
using Common.InversionOfControl;

namespace PrefabPrint.Implementations.Common.InversionOfControl
{
    /// <summary>
    /// The program's details, read from the attributes of its own assembly.
    /// </summary>
    public class ApplicationInformation : IApplicationInformation
    {
        private static readonly Assembly Assembly = typeof(ApplicationInformation).Assembly;

        public string Name => Assembly.GetName().Name;
        public string Version => Assembly.GetName().Version.ToString();
        /// <summary>
        /// A missing attribute gives an empty string instead of null.
        /// </summary>
        public string Copyright => Assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
        public string Icon { get; set; }
        public string CompanyName => Assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? string.Empty;
        public string CompanyURL => string.Empty;
        public DateTime CreationDate => File.GetLastWriteTime(Assembly.Location);
        public bool HasUserManual { get; set; } = true;
    }
}
