/*
 * Holds a lazily created Checkout built from an encoded name and version, reports whether it is
 * still checked out, and shows and logs failures through the IoC UI and logger. StartLicense
 * copies two fixed strings from ProgramLicense into a handler. EncodedName and EncodedVersion must
 * be set before the first CheckLicense, and Close disposes the checkout so the next check builds a
 * fresh one.
 */
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.License;
using Pribedex.LicenseSystem4;
using System;

namespace FlexLicenseHandler
{
    public class LicenseHandlerFlex : ILicenseHandlerFlex {
        /// <summary>
        /// Null until the first CheckLicense and again after Close.
        /// </summary>
        private Checkout checkout;

        public string EncodedName { get; set; }
        public string EncodedVersion { get; set; }

        public LicenseHandlerFlex() {
        }

        public void Close() {
            if (checkout != null) {
                checkout.Dispose();
                checkout = null;
            }
        }

        /// <summary>
        /// Returns true only when the checkout is still checked out; an exception from creating it
        /// or reading its state is shown as a message and yields false.
        /// </summary>
        public bool CheckLicense() {
            bool noError = false;
            try {
                DoCheckout();
                noError = checkout.IsStillCheckedOut;
                if (noError == false)
                    ShowMessage("License", GetLicenseStatus());
            }
            catch (Exception ex) {
                ShowMessage("License", ex.Message);
            }
            return noError;
        }
        private void ShowMessage(string title, string message) {
            var md = new MessageBoxDialogViewModel { Title = title, CancelText = "OK" };
            md.MessageStringBuilder.Append(message);

            IoC.UI.ShowMessageThreadSafe(md);
            // Logs the same text that was displayed, wrapped in a new exception.
            IoC.Logger.Error(title, new Exception(message));
        }

        public string GetLicenseStatus() {
            if (checkout == null)
                return string.Empty;
            // An active checkout gives an empty string; otherwise the checkout's last error text
            // is returned.
            string message =
                checkout.IsStillCheckedOut ?
                string.Empty :
                checkout.LastError.TextRepresentation;
            return message;
        }

        private void DoCheckout() {
            // Built only once, so name or version changes made later are ignored until Close
            // resets the field.
            if (checkout == null)
                checkout = new Checkout(EncodedName, EncodedVersion);
        }
    }

    public class ProgramLicense {

        public static string FEMDesignVer() {
            string licenseName = "fEjo";

            return licenseName;
        }

        public static string F_Prefab_Print() {
            string licenseName = "!&>SA!5rkm[z2J";

            return licenseName;
        }

        public static string D_WindLoad() {
            string licenseName = string.Empty;

            return licenseName;
        }

        public static string W_Masonry_Design() {
            string licenseName = "^&Xm56\"fs^y)j\"^I";

            return licenseName;
        }

        public static string WinStatikVer() {
            string licenseName = "@?c";

            return licenseName;
        }
    }

    public class StartLicense {
        private readonly ILicenseHandlerFlex licenseHandlerFlex;

        public StartLicense(ILicenseHandlerFlex licenseHandlerFlex) {
            this.licenseHandlerFlex = licenseHandlerFlex;
        }

        /// <summary>
        /// Must run before CheckLicense, since the first checkout reads both properties.
        /// </summary>
        public void LicenseSetupPrefab() {
            licenseHandlerFlex.EncodedName = ProgramLicense.F_Prefab_Print();
            licenseHandlerFlex.EncodedVersion = ProgramLicense.FEMDesignVer();
        }
    }
}
