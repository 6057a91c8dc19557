/*
 * Checks a license identified by two settable encoded strings, reports its status as text, and
 * ends use of the handler through Close.
 */
namespace Domain.License;

public interface ILicenseHandlerFlex
{
    string EncodedName { get; set; }
    string EncodedVersion { get; set; }
    string GetLicenseStatus();
    bool CheckLicense();
    void Close();
}
