/*
 * Spline joint context for editing an existing joint. The constructor reads the binding info from
 * the existing operation through Parts. Run succeeds only when the base run succeeds and an owner
 * operation is present.
 */
namespace TFlex.Gears.Plugin.SplineJoints

{
    using GeneralUtils;

    using TFlex.Model;
    using TFlex.Model.Model3D;

    using ProxyObjects;
    using Spline;

    class EditSplineJointContext : BaseSplineJointContext
    {
        private readonly SplineJointBindingInfo _editBindingInfo;

        /// <summary>
        /// Each side uses the stored edit info while its fragment holder has a value, and otherwise
        /// uses body info derived from the current face references, which is computed again on
        /// every read.
        /// </summary>
        public override SplineJointBindingInfo BindingInfo
        { 
            get
            {
                var shaftBindingInfo = SplineJoint.ShaftFragment.HasValue()
                    ? _editBindingInfo.Shaft
                    : GetShaftBodyInfo(ShaftTopolRefs);
                var hubBindingInfo = SplineJoint.HubFragment.HasValue()
                    ? _editBindingInfo.Hub
                    : GetShaftBodyInfo(HubTopolRefs);
                return new SplineJointBindingInfo
                {
                    Shaft = shaftBindingInfo,
                    Hub = hubBindingInfo,
                };
            }
        }

        internal EditSplineJointContext(Document document, SplineJoint splineJoint,
            ExternalOperation externalOperation) : base(document, splineJoint, externalOperation)
        {
            // Read once, after the base constructor has created Parts.
            _editBindingInfo = Parts.FillBindingInfoFromOper();
        }

        internal override bool Run()
        {
            if (!base.Run())
            {
                return false;
            }

            if (Owner == null)
            {
                return false;
            }

            return true;
        }
    }
}
