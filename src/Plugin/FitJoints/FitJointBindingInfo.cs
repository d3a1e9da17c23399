/*
 * Wraps the shaft and hub body infos chosen for a fit joint and derives their cylinder diameters
 * and face orientation from them, treating a missing side as diameter 0 and as not inner.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointBindingInfo
    {
        internal ShaftBodyInfo Shaft { get; set; }
        internal ShaftBodyInfo Hub { get; set; }

        internal double ShaftCylinderDiam => Shaft?.CylinderDiameter ?? 0;
        internal double HubCylinderDiam => Hub?.CylinderDiameter ?? 0;

        /// <summary>
        /// A side counts as bound only when its diameter differs from 0 under
        /// Utils.DoublesAreEqual, so a null side and a zero diameter both read as unbound.
        /// </summary>
        internal bool HasShaftBinding =>
            !Utils.DoublesAreEqual(ShaftCylinderDiam, 0);

        internal bool HasHubBinding =>
            !Utils.DoublesAreEqual(HubCylinderDiam, 0);

        internal bool IsShaftDiameterInner => Shaft?.IsCylinderFaceInner ?? false;
        internal bool IsHubDiameterInner => Hub?.IsCylinderFaceInner ?? false;

    }
}
