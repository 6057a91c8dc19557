/*
 * Element kinds with implicit values counting up from Unknown, which is 0 and so the default.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ElementType
    {
        Unknown,
        Cover,
        Wall,
        Plate,
        /// <summary>
        /// Value 4 is skipped: Plate is 3 and Timber is set to 5, so each later member is one above
        /// its position in the list.
        /// </summary>
        Timber = 5,
        Beam,
        Column,
        Truss,
        ProfiledPlate,
        RebarAnchorage,
        FictitiousBar,
        FictitiousShell,
        SandwichWall,
        Slab,
        RibbedSlab,
        Purlin,
        CastInSitu,
        CONCRETE,
        HULTAPE,
        BASELEMENT,
        Shell,
        Balcony,
        PanelBreakUp,
        AllBeams,
        TopDownBar,
        ConnectionBar,
        External,
        Roof,
        GroundFloor,
        Wall2Wall,
        EdgeBeam,
        Facade_Beam,
        Core,
        Zinc,
        SlabConcrete,
        SlabTimberFrame
    }
}
