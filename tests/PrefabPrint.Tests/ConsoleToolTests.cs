using System.Diagnostics;
using System.IO;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using PrefabPrint.Implementations.Common.FileManagement;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The console program Finished, which the calculation program starts. Uninstall clears user
    /// variables, which Mono neither keeps nor reads back: it is followed through its code.
    /// </summary>
    [Collection("Kernel")]
    public class ConsoleToolTests
    {
        [Fact]
        public void FinishedWritesTheGuidOfTheCalculatedModelInTheFolderThatTheProgramWatches()
        {
            string home = AppKernel.SetUp();
            // A new FileLocations, as the kernel's singleton is first made: a print test moves that one's folder.
            string temporaryFolder = new FileLocations(IoC.Get<IDefaultFileLocations>()).TempDirectory;
            File.Copy(AppKernel.Model, temporaryFolder + "\\Calculation.struxml", true);

            Assert.Equal(0, RunFinished(home));

            Assert.Equal("a1c3e5f7-0000-4000-8000-000000000001", File.ReadAllText(temporaryFolder + "\\Finished.txt").Trim());
        }

        [Fact]
        public void FinishedWritesNothingWithoutACalculation()
        {
            string home = AppKernel.NewPath();
            Directory.CreateDirectory(home);

            Assert.Equal(0, RunFinished(home));

            Assert.Empty(Directory.GetFiles(home, "Finished.txt", SearchOption.AllDirectories));
        }

        private static int RunFinished(string home)
        {
            // Finished.exe as the program's build puts it, beside PrefabPrint.exe, where FD_CALCHOOK_CMD2 points.
            string finished = Path.Combine(Path.GetDirectoryName(typeof(FileLocations).Assembly.Location), "Finished.exe");
            var startInfo = new ProcessStartInfo("mono", "\"" + finished + "\"")
            {
                UseShellExecute = false
            };
            startInfo.EnvironmentVariables["USERPROFILE"] = home;
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
