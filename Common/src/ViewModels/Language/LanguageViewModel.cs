using Common.ViewModels.Base;

namespace Common.ViewModels.Language
{
    /// <summary>
    /// A language the program can be shown in: its name and its culture tag (e.g. "en-GB").
    /// </summary>
    public class LanguageViewModel : BaseViewModel
    {
        public string Language { get; set; }

        public string LanguageTag { get; set; }
    }
}
