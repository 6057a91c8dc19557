using System.Collections.Generic;

namespace Common.Builders.Common
{
  /// <summary>
  /// Holds all aspects related to keywords.
  /// </summary>
  public interface IKeyWords
  {
    /// <summary>
    /// Return all keywords
    /// </summary>
    /// <returns></returns>
    IList<string> GetKeyWords();
  }
}
