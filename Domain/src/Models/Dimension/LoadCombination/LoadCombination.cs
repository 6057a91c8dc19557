/*
 * Holds one load combination's settings and converts them to and from LoadCombinationDto. The
 * constructor that takes a transfer object copies every field, and ConvertToDto builds a new
 * transfer object from them. Active and Print are linked: turning Active off clears Print. Three
 * type checks sort LoadCombinationType into accidental, ultimate and serviceability groups.
 */
using System;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.LoadCombination;

namespace Domain.Models.Dimension.LoadCombination
{
    public class LoadCombination : ILoadCombination, IDto<LoadCombinationDto>
    {
        #region properties
        public Guid Guid { get; set; }

        public string Name { get; set; }

        private bool active;
        public bool Active { get => active;
            set {
                // Turning a combination off also clears Print; turning it on does not set Print
                // again.
                active = value;
                if(!active) Print = false;
            }
        }

        private bool print;
        /// <summary>
        /// Print can be set to true while Active is false, because only the Active setter links the
        /// two.
        /// </summary>
        public bool Print
        {
            get => print;
            set => print = value;
        }
        
        public bool IsPlasticSolutionFound { get; set; }
        public bool Uplift { get; set; }
        public bool Plastic { get; set; }
        public bool Crack { get; set; }
        
        public bool SecondOrder { get; set; }
        public int ImpShape { get; set; }
        public int ConstructionStage { get; set; }
        public bool NonLinearSoil { get; set; }
        public int GroundWater { get; set; }
        /// <summary>
        /// New combinations start as Ultimate, so IsUltimate returns true until the type is
        /// changed.
        /// </summary>
        public LoadCombinationType LoadCombinationType { get; set; } = LoadCombinationType.Ultimate;
        #endregion

        #region Constructors

        public LoadCombination()
        {
            // A new combination prints by default while Active starts false; setting Active to
            // false would clear this.
            Print = true;
        }
        
        /// <summary>
        /// Every member of dto is read directly, so a null dto throws a NullReferenceException.
        /// </summary>
        public LoadCombination(LoadCombinationDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            LoadCombinationType = dto.LoadCombinationType;
            // Active is set before Print, so the Print value from the transfer object is kept even
            // when Active is false.
            Active = dto.Active;
            Print = dto.Print;
            IsPlasticSolutionFound = dto.IsPlasticSolutionFound;
            Uplift = dto.Uplift;
            Plastic = dto.Plastic;
            Crack = dto.Crack;
            SecondOrder = dto.SecondOrder;
            ImpShape = dto.ImpShape;
            ConstructionStage = dto.ConstructionStage;
            NonLinearSoil = dto.NonLinearSoil;
            GroundWater = dto.GroundWater;
        }

        #endregion

        #region transform types

        public bool IsTypeAccident()
        {
            // Both accident types, including seismic, count as accidental.
            return (LoadCombinationType == LoadCombinationType.Accident
                    || LoadCombinationType == LoadCombinationType.AccidentSeismic);
        }
        /// <summary>
        /// True only for Ultimate, which is also the default type of a new combination.
        /// </summary>
        public bool IsUltimate()
        {
            return LoadCombinationType == LoadCombinationType.Ultimate;
        }
        public bool IsService()
        {
            // The three serviceability types are checked here.
            return LoadCombinationType == LoadCombinationType.Characteristic
                   || LoadCombinationType == LoadCombinationType.Frequent
                   || LoadCombinationType == LoadCombinationType.QuasiPermanent;
        }

        /// <summary>
        /// A new object is built, so later edits to the returned transfer object do not reach this
        /// combination. Print is copied as stored, even when Active is false.
        /// </summary>
        public LoadCombinationDto ConvertToDto()
        {
            return new LoadCombinationDto()
            {
                Guid = Guid,
                Name = Name,
                LoadCombinationType = LoadCombinationType,
                Active = Active,
                Print = Print,
                IsPlasticSolutionFound = IsPlasticSolutionFound,
                Uplift = Uplift,
                Plastic = Plastic,
                Crack = Crack,
                SecondOrder = SecondOrder,
                ImpShape = ImpShape,
                ConstructionStage = ConstructionStage,
                NonLinearSoil = NonLinearSoil,
                GroundWater = GroundWater
            };
        }

        #endregion
    }
}
