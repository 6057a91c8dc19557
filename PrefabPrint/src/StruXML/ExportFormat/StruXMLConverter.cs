/*
 * Starts a fluent export chain. SetPath records the target path as the last file path in the
 * injected file locations. It then returns the injected result selection, and the caller continues
 * the chain from there.
 */
using Domain.File.IO;
using Domain.Services.StruXML;

namespace PrefabPrint.StruXML.ExportFormat
{
   public class StruXMLConverter : IStruXMLConverter
   {
      private readonly IFileLocations fileLocations;

      private readonly IStruXMLResultSelection struXMLResultSelection;

      public StruXMLConverter(IFileLocations fileLocations, IStruXMLResultSelection struXMLResultSelection)
      {
         this.fileLocations = fileLocations;
         this.struXMLResultSelection = struXMLResultSelection;
      }


      public IStruXMLResultSelection SetPath(string path)
      {
         fileLocations.LastFilePath = path;

         return struXMLResultSelection;
      }
   }
}
