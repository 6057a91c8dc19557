/*
 * Holds the documents being assembled and gives each entity builder the document in progress.
 * NewStruXML creates a Database, appends it to the list and makes it current. Every Add* call
 * after that wraps the current database in a builder that writes into it, and each builder's Build
 * returns this object so the chain can go on. Save stamps the end time and writes the current
 * database to disk. RunFileWithFEMDesign looks up an install directory in the registry and
 * launches its executable on a file. NewStruXML must run first, because currentDatabase is null
 * until then.
 */
using System;
using System.Collections.Generic;
using Fluent.StruXML.Common;
using Fluent.StruXML.Initialize;
using Fluent.StruXML.Loads;
using Fluent.StruXML.Loads.LoadCase;
using Fluent.StruXML.Loads.LoadCombination;
using Fluent.StruXML.Materials;
using Fluent.StruXML.Shells;
using Fluent.StruXML.StructureGrid.Axis;
using Fluent.StruXML.StructureGrid.Storeys;
using Fluent.StruXML.Supports;
using Microsoft.Win32;
using PribeDex.Interop.StruXml.Data;
using IAddLoadCaseGamma = Fluent.StruXML.Loads.LoadCombination.IAddLoadCaseGamma;

namespace Fluent.StruXML
{
    public class FluentStruXML : IFluentStruXML
    {
        /// <summary>
        /// Target of every Add* and Save call. Each NewStruXML call replaces it, so builders
        /// created after that write to the newest database.
        /// </summary>
        private Database currentDatabase;
        /// <summary>
        /// Every database created, in creation order; it is passed to InitializeDocumentBuilder
        /// together with the current one.
        /// </summary>
        private readonly List<Database> databases = new List<Database>();

        public IGuidBuilder<ISourceSoftWareBuilder> NewStruXML()
        {
            currentDatabase = new Database();

            databases.Add(currentDatabase);

            // Start_time is stamped here and End_time in Save, so the pair spans creation to the
            // last save.
            currentDatabase.Start_time = DateTime.Now;

            currentDatabase.Struxml_version = "01.00.000";
            currentDatabase.Standard = default(Standardtype);
            currentDatabase.End = new Empty_type();

            return new InitializeDocumentBuilder(this, databases, currentDatabase);
        }

        public IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>> AddAxis()
        {
            return new AxisBuilder(this, currentDatabase);
        }

        public IGuidBuilder<INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<StructureGrid.Storeys.IDirectionBuilder<IStoreyBuilder>>>>>> AddStorey()
        {
            return new StoreyBuilder(this, currentDatabase);
        }

        public INameBuilder<IGuidBuilder<IMaterialBuilder>> AddMaterial()
        {
            return new MaterialBuilder(this, currentDatabase);
        }

        public INameBuilder<IGuidBuilder<IShellBuilder>> AddShell()
        {
            return new ShellBuilder(this, currentDatabase);
        }

        public IGuidBuilder<INameBuilder<ILoadCaseTypeBuilder>> AddLoadCase()
        {
            return new LoadCaseBuilder(this, currentDatabase);
        }

        public IGuidBuilder<INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>> AddLoadCombination()
        {
            return new LoadCombinationBuilder(this, currentDatabase);
        }

        public ILoadBuilder AddLoad()
        {
            return new LoadBuilder(this, currentDatabase);
        }

        public ISupportBuilder AddSupport()
        {
            return new SupportBuilder(this, currentDatabase);
        }

        public IFluentStruXML Save(string fullPath)
        {
            // End_time is overwritten on each call, so saving twice records the later time.
            currentDatabase.End_time = DateTime.Now;
            currentDatabase.Save(fullPath);

            return this;
        }

        public IFluentStruXML RunFileWithFEMDesign(string fullPath)
        {
            var femDesignPath = GetFEMDesignPath();
            // With no install directory found, the call does nothing but still returns this for
            // chaining.
            if (string.IsNullOrEmpty(femDesignPath))
            {
                return this;
            }
            // The path is wrapped in quotes so that one containing spaces, such as C:\My
            // Models\a.struxml, reaches the process as a single argument.
            var startInfo = new System.Diagnostics.ProcessStartInfo
            {
                CreateNoWindow = false,
                UseShellExecute = false,
                FileName = femDesignPath + "\\fd3dstruct.exe",
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                Arguments = "\"" + fullPath + "\""
            };
            // Any launch failure is swallowed, so the caller gets no sign of whether the process
            // started.
            try
            {
                System.Diagnostics.Process.Start(startInfo);
            }
            catch { }

            return this;
        }

        private string GetFEMDesignPath()
        {
            // Counts down from 100 to 11 and returns the first key that has an inst_dir value. If
            // keys 17 and 18 both exist, 18 wins; numbers 10 and below are never checked.
            for (var i = 100; i > 10; i--)
            {
                // A failure on one key is ignored and the loop moves on to the next number.
                try
                {
                    using (var registryKey = Registry.LocalMachine.OpenSubKey(string.Format(@"Software\PribeDex\FEM-Design {0}", i)))
                    {
                        var value = registryKey?.GetValue("inst_dir");
                        if (value != null)
                        {
                            return (string) value;
                        }
                    }
                }
                catch { }
            }

            // Reached only when no key in the range has the value; RunFileWithFEMDesign treats
            // this as nothing to run.
            return null;
        }
    }
}
