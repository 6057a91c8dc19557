/*
 * A floor, identified by building and floor id, with its elevation.
 */
namespace PribeDex.Eyeshot_src.ModelBuilderData;

public class Floor
{
    public string Building { get; set; }
    public string FloorId { get; set; }
    public double FloorElevation { get; set; }
}
