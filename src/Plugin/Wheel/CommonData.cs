/*
 * Central store of shared icons, icon sizes and string tags for the wheel dialogs, all built once
 * by static field initializers. Static initializers run in textual order, so the size fields must
 * stay above the icons that read them. If Reverse were moved above iconSizeRegular, it would be
 * loaded at size 0. Raster icons come from Utils.LoadIcon by resource name. Vector icons are
 * rendered through Utils.GetSvgIcon at a Size and wrapped with Dialogs.Icon.CreateByImagePath.
 */
using System.Drawing;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
  internal static class CommonData
  {
    /// <summary>
    /// The size fields are mutable, but the icons below read them only once during type
    /// initialization. Changing a size later has no effect on icons that are already loaded.
    /// </summary>
    public static int iconSizeBig = 32;
    public static int iconSizeRegular = 24;
    public static int iconSizeSmall = 16;
    /// <summary>
    /// Each readonly icon is loaded once at its declared pixel size, 24x24 here, and shared by
    /// every dialog that references it.
    /// </summary>
    public static readonly Dialogs.Icon Reverse = Utils.LoadIcon("Reverse", iconSizeRegular, iconSizeRegular);
    public static readonly Dialogs.Icon ReverseClick = Utils.LoadIcon("ReverseClick", iconSizeRegular, iconSizeRegular);
    public static readonly Dialogs.Icon Create = Utils.LoadIcon("Add", iconSizeRegular, iconSizeRegular);
    public static readonly Dialogs.Icon Update = Utils.LoadIcon("Edit", iconSizeSmall, iconSizeSmall);

    /// <summary>
    /// These Size values copy the integer sizes at initialization, so svgSizeRegular is 24x24. The
    /// copies do not follow later changes to the int fields.
    /// </summary>
    public static Size svgSizeSmall = new Size(iconSizeSmall, iconSizeSmall);
    public static Size svgSizeRegular = new Size(iconSizeRegular, iconSizeRegular);
    public static Size svgSizeBig = new Size(iconSizeBig, iconSizeBig);

    public static readonly Dialogs.Icon LeadingBinding = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("LeadingBinding.svg", svgSizeSmall));
    public static readonly Dialogs.Icon CylinderIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_Cylinder.svg", svgSizeBig));
    public static readonly Dialogs.Icon ConeIconLeft = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ConeStep.svg", svgSizeBig));
    public static readonly Dialogs.Icon ConeIconRight = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ConeRight.svg", svgSizeBig));    
    public static readonly Dialogs.Icon ChamferEdgeIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ChamferEdge.svg", svgSizeRegular));
    public static readonly Dialogs.Icon NoEdgeModificationEdgeIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("NoEdgeModification.svg", svgSizeRegular));
    public static readonly Dialogs.Icon RoundingEdgeIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("RoundingEdge.svg", svgSizeRegular));
    public static readonly Dialogs.Icon OnIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Checked.svg", svgSizeSmall));
    public static readonly Dialogs.Icon OffIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Unchecked.svg", svgSizeSmall));
    public static readonly Dialogs.Icon LCSIcon = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("LCS.svg", svgSizeSmall));
    public static readonly Dialogs.Icon ChamferLengthAngle = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateChamferLengthAngleEdgeBlending.svg", svgSizeRegular));
    public static readonly Dialogs.Icon ChamferOffsets = Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateChamferOffsetsEdgeBlending.svg", svgSizeRegular));

    /// <summary>
    /// Tag strings are compared by value wherever they are used, so renaming one means updating
    /// every reader of that tag.
    /// </summary>
    public static readonly string MainTabTag =                "Main";
    public static readonly string LeftFacetTag =              "LeftFacet";
    public static readonly string RightFacetTag =             "RightFacet";
    public static readonly string ConnectionTabTag =          "Connection";
    public static readonly string FacetTabTag =               "Facet";
    public static readonly string AddEntityTag =              "AddEntity";
    public static readonly string UpdateEntityTag =           "UpdateEntity";
  }
}
