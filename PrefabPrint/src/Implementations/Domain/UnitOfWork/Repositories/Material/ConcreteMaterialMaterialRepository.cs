/*
 * Provides concrete lookups for shell checks: an effectiveness factor chosen by national annex,
 * and an upper shear limit built on that factor. Both methods look the material up by guid through
 * the base Get. When Get returns null, a message box is shown and a warning is logged before a
 * fallback value is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enum;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Models.Dimension.Material.Types;
using DataStructureDimension.Enums;
using Domain.UnitOfWork.Repository.Material;
// ReSharper disable PossibleInvalidOperationException

namespace PrefabPrint.Implementations.Domain.UnitOfWork.Repositories.Material
{
    public class ConcreteMaterialMaterialRepository : Repository<IConcrete>, IConcreteMaterialRepository
    {
        public ConcreteMaterialMaterialRepository(IEnumerable<IConcrete> context) : base(context)
        {
        }

        public double EffectivenessFactor(Guid guid, NationalAnnexEnum nationalAnnex)
        {
            var concrete=Get(guid);
            if (concrete == null)
            {
                var build = new MessageBoxDialogViewModel {CancelText = "OK", Title = "Material not supported for shell"};
                build.MessageStringBuilder.Append("We are working on supporting shells which does not have material type concrete");
                IoC.UI.ShowMessageThreadSafe(build);
                global::Common.InversionOfControl.Base.IoC.Logger.Warn("Shell material not supported");
                return 1;
            }
            var designCompressiveCylinderStrength = concrete.CharacteristicCompressiveCylinderStrength;
            // No, Norway, NorwayStatensVegvesen and any unlisted annex use 0.6(1 - f/250); for
            // example, f = 30 gives 0.528. Denmark uses 0.7 - f/200 floored at 0.45, so f = 30
            // gives 0.55 and f = 60 gives 0.45.
            switch (nationalAnnex)
            {
                case NationalAnnexEnum.No:
                case NationalAnnexEnum.NorwayStatensVegvesen:
                case NationalAnnexEnum.Norway:
                    return 0.6 * (1 - designCompressiveCylinderStrength / 250);
                case NationalAnnexEnum.Denmark:
                    return Math.Max(0.7 - designCompressiveCylinderStrength / 200, 0.45);
                default:
                    return 0.6 * (1 - designCompressiveCylinderStrength / 250);
            }
        }

        public double UpperShearLimit(Guid guid, NationalAnnexEnum nationalAnnex, LoadCombinationType loadCombinationType)
        {
            // Runs before the null check, so a missing material still raises the message here, and
            // the limit then becomes 10^9. Otherwise, for example, a factor of 0.528 and a design
            // strength of 20 give 0.5 · 0.528 · 20 = 5.28.
            var upperLimit = EffectivenessFactor(guid, nationalAnnex);
            var concrete = Get(guid);
            if (concrete == null)
            {
                return Math.Pow(10,9);
            }
            return 0.5 * upperLimit * concrete.GetDesignCompressiveCylinderStrength(loadCombinationType);
        }
    }
}
