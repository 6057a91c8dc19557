/*
 * Collects fifteen icon objects, each passed in through the constructor and exposed as a get-only
 * property, so callers can reach any icon through one object. AddIconAsImagesToPdf calls
 * AddIconToImageLibrary once on each of the fifteen. For the icon classes whose code appears here,
 * GetDefaultIcon reads the image stored under the icon's name, so the images need to be stored
 * through this method before those icons are shown.
 */
using PrefabPrint.Print.Drawing.Icons.ElementTypes;
using PrefabPrint.Print.Drawing.Icons.Loads;
using PrefabPrint.Print.Drawing.Icons.Location;

namespace PrefabPrint.Print.Drawing.Icons
{
    public class PdfIcons
    {
        /// <summary>
        /// Each parameter is assigned to its matching property with no null checks. Because every
        /// property is get-only, this constructor fixes the whole set for the object's lifetime.
        /// </summary>
        public PdfIcons(PointLoadIcon pointLoadIcon,
            PointMomentIcon pointMomentIcon,
            LineLoadIcon lineLoadIcon,
            ReactionLoadIcon reactionLoadIcon,
            ActionReactionLoadIcon actionReactionLoadIcon,
            LineMomentLoadIcon lineMomentLoadIcon,
            ShearLoadIcon shearLoadIcon,
            ForcesBottomIcon forcesBottomIcon,
            ForcesTopIcon forcesTopIcon,
            RebarIcon rebarIcon,
            BeamIcon beamIcon,
            WallIcon wallIcon,
            DimensionLineIcon dimensionLineIcon,
            GridLineIcon gridLineIcon,
            StoreyIcon storeyIcon)
        {
            PointLoad = pointLoadIcon;
            PointMomentIcon = pointMomentIcon;
            LineLoadIcon = lineLoadIcon;
            ReactionLoadIcon = reactionLoadIcon;
            ActionReactionLoadIcon = actionReactionLoadIcon;
            LineMomentLoadIcon = lineMomentLoadIcon;
            ShearLoadIcon = shearLoadIcon;
            ForcesBottomIcon = forcesBottomIcon;
            ForcesTopIcon = forcesTopIcon;
            RebarIcon = rebarIcon;
            BeamIcon = beamIcon;
            WallIcon = wallIcon;
            GridLineIcon = gridLineIcon;
            DimensionLineIcon = dimensionLineIcon;
            StoreyIcon = storeyIcon;
        }

        /// <summary>
        /// This property is named PointLoad, without the Icon suffix that the other fourteen
        /// properties carry.
        /// </summary>
        public PointLoadIcon PointLoad { get; }
        public PointMomentIcon PointMomentIcon { get; }
        public LineLoadIcon LineLoadIcon { get; }
        public ReactionLoadIcon ReactionLoadIcon { get; }
        public ActionReactionLoadIcon ActionReactionLoadIcon { get; }
        public LineMomentLoadIcon LineMomentLoadIcon { get; }
        public ShearLoadIcon ShearLoadIcon { get; }
        public ForcesBottomIcon ForcesBottomIcon { get; }
        public ForcesTopIcon ForcesTopIcon { get; }
        public RebarIcon RebarIcon { get; }
        public BeamIcon BeamIcon { get; }
        public WallIcon WallIcon { get; }
        public DimensionLineIcon DimensionLineIcon { get; }
        public GridLineIcon GridLineIcon { get; }
        public StoreyIcon StoreyIcon { get; }

        /// <summary>
        /// Stores the drawing for every icon in turn. Each call opens its own canvas with HereAt(0)
        /// and stores it under that icon's own name, so adding a new icon property also requires a
        /// call here. Otherwise its drawing is never stored.
        /// </summary>
        public void AddIconAsImagesToPdf()
        {
            PointLoad.AddIconToImageLibrary();
            PointMomentIcon.AddIconToImageLibrary();
            LineLoadIcon.AddIconToImageLibrary();
            ReactionLoadIcon.AddIconToImageLibrary();
            ActionReactionLoadIcon.AddIconToImageLibrary();
            LineMomentLoadIcon.AddIconToImageLibrary();
            ShearLoadIcon.AddIconToImageLibrary();
            ForcesBottomIcon.AddIconToImageLibrary();
            ForcesTopIcon.AddIconToImageLibrary();
            // The call order here differs from the constructor's parameter order. Each call only
            // builds and stores its own named drawing, and none of them reads another icon's
            // image.
            DimensionLineIcon.AddIconToImageLibrary();
            GridLineIcon.AddIconToImageLibrary();
            RebarIcon.AddIconToImageLibrary();
            BeamIcon.AddIconToImageLibrary();
            WallIcon.AddIconToImageLibrary();
            StoreyIcon.AddIconToImageLibrary();
        }
    }
}
