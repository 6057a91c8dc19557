using Common;
using Common.Services;
using Domain.DataTransferObject.Material.Types;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Material.Types;

/// <summary>
/// Represents a type of material called steel.
/// </summary>
public class Steel : SteelDto, ISteel, IDto<SteelDto>
{
    public Steel()
    {
    }

    /// <summary>
    /// Copies each field explicitly, so a new SteelDto property must be added here or it keeps its
    /// default.
    /// </summary>
    public Steel(SteelDto dto)
    {
        Guid = dto.Guid;
        Fyk16 = dto.Fyk16;
        Fyk40 = dto.Fyk40;
        Fyk63 = dto.Fyk63;
        Fyk80 = dto.Fyk80;
        Fyk100 = dto.Fyk100;
        Fyk150 = dto.Fyk150;
        Fyk200 = dto.Fyk200;
        Fyk250 = dto.Fyk250;
        Fyk400 = dto.Fyk400;
        Fuk3 = dto.Fuk3;
        Fuk40 = dto.Fuk40;
        Fuk100 = dto.Fuk100;
        Fuk150 = dto.Fuk150;
        Fuk250 = dto.Fuk250;
        Fuk400 = dto.Fuk400;
        CharacteristicElasticityModulus = dto.CharacteristicElasticityModulus;
        PoissonRatio = dto.PoissonRatio;
        Alpha = dto.Alpha;
        Density = dto.Density;
    }

    /// <summary>
    /// Gets the minimum yield strength of the steel.
    /// </summary>
    public double GetMinimumYieldStrength()
    {
        // Takes the smallest of the nine yield values, so a single zero or unset entry makes the
        // result zero.
        return new List<double>() { Fyk16, Fyk40, Fyk63, Fyk80, Fyk100, Fyk150, Fyk200, Fyk250, Fyk400 }
            .Min();
    }

    /// <summary>
    /// Gets the minimum ultimate strength of the steel.
    /// </summary>
    public double GetMinimumUltimateStrength()
    {
        return new List<double>() { Fuk3, Fuk40, Fuk100, Fuk150, Fuk250, Fuk400 }.Min();
    }

    /// <summary>
    /// Get the maximum yield strength of the steel.
    /// </summary>
    public double GetMaximumYieldStrength()
    {
        // Returns the largest yield value across all nine entries, whichever one holds it.
        return new List<double>() { Fyk16, Fyk40, Fyk63, Fyk80, Fyk100, Fyk150, Fyk200, Fyk250, Fyk400 }
            .Max();
    }

    /// <summary>
    /// Gets the maximum ultimate strength of the steel.
    /// </summary>
    public double GetMaximumUltimateStrength()
    {
        return new List<double>() { Fuk3, Fuk40, Fuk100, Fuk150, Fuk250, Fuk400 }.Max();
    }

    /// <summary>
    /// Determines whether the specified steel has an equal yield strength.
    /// </summary>
    /// <param name="steel">The steel to compare.</param>
    public bool IsYieldStrengthEqual(ISteel steel)
    {
        // Two values count as equal when they differ by no more than 0.01; the first entry beyond
        // that returns false and the rest are not compared.
        if (System.Math.Abs(steel.Fyk16 - Fyk16) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk40 - Fyk40) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk63 - Fyk63) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk80 - Fyk80) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk100 - Fyk100) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk150 - Fyk150) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk200 - Fyk200) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk250 - Fyk250) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fyk400 - Fyk400) > System.Math.Pow(10, -2))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Validates the yield strength of the steel against a collection of steel.
    /// </summary>
    /// <param name="steelList">The collection of steel to compare.</param>
    public bool IsYieldStrengthEqual(IEnumerable<ISteel> steelList)
    {
        // All returns true for an empty collection, so an empty list counts as equal.
        return steelList.All(IsYieldStrengthEqual);
    }

    /// <summary>
    /// Determines whether the specified steel has an equal ultimate strength.
    /// </summary>
    /// <param name="steel">The steel to compare.</param>
    public bool IsUltimateStrengthEqual(ISteel steel)
    {
        // Same 0.01 tolerance as the yield comparison, applied to the six ultimate strength
        // values.
        if (System.Math.Abs(steel.Fuk3 - Fuk3) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fuk40 - Fuk40) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fuk100 - Fuk100) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fuk150 - Fuk150) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fuk250 - Fuk250) > System.Math.Pow(10, -2))
        {
            return false;
        }
        else if (System.Math.Abs(steel.Fuk400 - Fuk400) > System.Math.Pow(10, -2))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Validates the ultimate strength of the steel against a collection of steel.
    /// </summary>
    /// <param name="steelList">The collection of steel to compare.</param>
    public bool IsUltimateStrengthEqual(IEnumerable<ISteel> steelList)
    {
        // An empty collection yields true because All has nothing to reject.
        return steelList.All(IsUltimateStrengthEqual);
    }

    /// <summary>
    /// Returns this instance itself, not a copy.
    /// </summary>
    public SteelDto ConvertToDto()
    {
        return this;
    }
}
