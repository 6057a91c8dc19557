using Common.InversionOfControl.Base;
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
            string log = AppKernel.Log();
            Assert.Contains("License: ", log);
            Assert.Contains("licsys", log);
        }
    }
}
