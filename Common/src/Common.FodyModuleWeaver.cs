/// <summary>
/// Holds the Fody and PropertyChanged version strings as internal constants.
/// </summary>
class Common_ProcessedByFody
{
	internal const string FodyVersion = "6.6.0.0";
	internal const string PropertyChanged = "3.4.0.0";
}
