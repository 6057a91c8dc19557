/*
 * Runs licenseHandlerFlex.Close() as the before-close hook; the CancelEventArgs is never read or
 * set here, so this hook does not cancel closing.
 */
using System.ComponentModel;
using Common.Services;
using Domain.License;

namespace PrefabPrint.Implementations.Common.Services
{
    public class BeforeClose : IBeforeClose
    {
        private readonly ILicenseHandlerFlex licenseHandlerFlex;

        public BeforeClose(ILicenseHandlerFlex licenseHandlerFlex)
        {
            this.licenseHandlerFlex = licenseHandlerFlex;
        }

        public void DoThisBeforeClose(CancelEventArgs e)
        {
            licenseHandlerFlex.Close();
        }
    }
}
