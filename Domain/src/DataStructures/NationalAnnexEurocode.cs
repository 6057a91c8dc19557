using System.Collections.Generic;
using Common.Enum;
using Common.Language.Eurocodes;
using Common.ViewModels.ComboBox;

namespace Domain.DataStructures
{
    /// <summary>
    /// The national annexes the design can follow, named in the current language.
    /// </summary>
    public class NationalAnnexEurocode
    {
        private readonly EurocodesLanguage eurocodesLanguage = new EurocodesLanguage();

        /// <summary>
        /// The annex now chosen for the project.
        /// </summary>
        public NationalAnnexEnum NationalAnnex { get; }

        public NationalAnnexEurocode(NationalAnnexEnum nationalAnnex)
        {
            NationalAnnex = nationalAnnex;
        }

        public IEnumerable<ComboBoxEnumViewModel> GetAllNationalAxes()
        {
            return new List<ComboBoxEnumViewModel>
            {
                new() { Name = eurocodesLanguage.Eurocode, Enum = NationalAnnexEnum.Common },
                new() { Name = eurocodesLanguage.Danish, Enum = NationalAnnexEnum.Denmark },
                new() { Name = eurocodesLanguage.Sweden, Enum = NationalAnnexEnum.Sweden },
                new() { Name = eurocodesLanguage.Norwegian, Enum = NationalAnnexEnum.Norway }
            };
        }
    }
}
