using Common.InversionOfControl.Base;
using Common.FileManagement;
using Domain.License;
using FlexLicenseHandler;
using Xunit;

namespace PrefabPrint.Tests
{
    [Collection("Kernel")]
    public class LicenseTests
    {
        [Fact]
        public void TheLicenceCheckRefusesAndSaysWhy()
        {
            AppKernel.SetUp();
            var licenseHandler = IoC.Get<ILicenseHandlerFlex>();
            IoC.Get<StartLicense>().LicenseSetupPrefab();

            Assert.False(licenseHandler.CheckLicense());

            // The native licence library is not on this machine: the message shown names it.
            log4net.LogManager.Flush(5000);
            string log = AppTests.ReadShared(IoC.Get<IDefaultFileLocations>().LoggerPath);
            Assert.Contains("License: ", log);
            Assert.Contains("licsys", log);
        }
    }
}
