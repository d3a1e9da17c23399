// Stand-in for the CAD host: the pop-up pickers (tolerance field, material). Nothing is shown: a
// pop-up returns the answer the host side has put in Next* (as the user's choice) and clears it;
// with no answer waiting it counts as cancelled.
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.ControlService
{
    public static class PopupManager
    {
        /// <summary>Host side: the tolerance the user will pick in the next tolerance pop-up.</summary>
        public static ToleranceProperties NextTolerance { get; set; }

        /// <summary>Host side: the material the user will pick in the next material pop-up.</summary>
        public static string NextMaterial { get; set; }

        /// <summary>Deviations of the picked tolerance are given in <paramref name="unit"/>, for the nominal size.</summary>
        public static bool ShowSelectToleranceWindow(double nominal, Unit unit, out ToleranceProperties tolerance)
        {
            tolerance = NextTolerance;
            NextTolerance = null;
            return tolerance != null;
        }

        public static bool ShowMaterialSelectPopup(MaterialPopupProperties properties)
        {
            var material = NextMaterial;
            NextMaterial = null;
            if (material == null || properties == null)
                return false;
            properties.Material = material;
            return true;
        }
    }

    /// <summary>A tolerance field (e.g. "H7") with its upper and lower deviations.</summary>
    public class ToleranceProperties
    {
        public string ToleranceField { get; set; }

        public double Max { get; set; }

        public double Min { get; set; }
    }

    public enum MaterialSelectMode
    {
        FromDocument,
    }

    public class MaterialPopupProperties
    {
        public Document Document { get; set; }

        public System.Drawing.Rectangle ControlRectangle { get; set; }

        public MaterialSelectMode SelectMode { get; set; }

        /// <summary>Name of the picked material, set when the pop-up closes with a choice.</summary>
        public string Material { get; set; }
    }
}
