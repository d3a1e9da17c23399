/*
 * Sets up spline joint creation with a null third base argument; after a successful base run it
 * attaches an owner operation when none is set.
 */
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.SplineJoints
{
    internal class SplineJointCreateContext : BaseSplineJointContext
    {
        public override SplineJointBindingInfo BindingInfo
        {
            get
            {
                // A new object is built on each read, so it reflects the current shaft and hub
                // references.
                return new SplineJointBindingInfo()
                {
                    Shaft = GetShaftBodyInfo(ShaftTopolRefs),
                    Hub = GetShaftBodyInfo(HubTopolRefs)
                };
            }
        }

        internal SplineJointCreateContext(Document document, SplineJoint splineJoint) : base(document, splineJoint, null)
        {
        }

        internal override bool Run()
        {
            if (!base.Run()) return false;

            // An existing Owner is kept rather than replaced.
            if (Owner == null)
            {
                Owner = new ExternalOperation(SplineJoint, Document, LorroRex.CurrentInstance);
            }

            return true;
        }
    }
}
