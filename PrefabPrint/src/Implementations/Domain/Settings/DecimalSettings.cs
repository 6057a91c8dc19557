/*
 * Values always returns the fixed number 2, and nothing is read from configuration.
 */
using Domain.Settings;

namespace PrefabPrint.Implementations.Domain.Settings
{
   public class DecimalSettings : IDecimalSettings
   {
      public int Values()
      {
         return 2;
      }
   }
}
