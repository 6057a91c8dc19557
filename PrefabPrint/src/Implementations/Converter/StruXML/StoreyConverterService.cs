/*
 * Converts each storey in the StruXML database into a Storey, keeping its name and using its
 * origin's Z coordinate as the height.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Converter.StruXML;
using Domain.DataTransferObject.Storey;
using Domain.File.IO;
using Domain.Models.Dimension.Storey;

namespace PrefabPrint.Implementations.Converter.StruXML;

public class StoreyConverterService : IStoreyConverterService, IEnumerableConverter<IStorey>
{
  private readonly IDatabaseStruXML databaseStruXML;

  public StoreyConverterService(IDatabaseStruXML databaseStruXML)
  {
    this.databaseStruXML = databaseStruXML;
  }

  public IEnumerable<IStorey> Convert()
  {
    // A new random Guid is assigned on every call, so repeated conversions give the same storey
    // different GUIDs.
    var storeysProductionList = databaseStruXML.GetStoreys()
        .Select(storey => new Storey {Guid = System.Guid.NewGuid(), Name = storey.Name, Height = storey.Origo.Z})
        .ToList();
    return storeysProductionList.Cast<IStorey>().ToList();
  }
}
