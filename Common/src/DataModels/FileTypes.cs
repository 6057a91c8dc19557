/*
 * Kinds of file handled, with Unknown at zero as the default value.
 */
namespace Common.DataModels
{
  public enum FileTypes
  {
    Unknown,
    All,
    StruXML,
    Dimension,
    Language,
    SummaryFiles
  }
}
