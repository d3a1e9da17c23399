/*
 * Context for editing an existing fit joint. It reads shaft and hub binding info from the parts
 * once, at construction, and returns a fresh copy each time BindingInfo is read. Run succeeds only
 * when the base run succeeds and an owner external operation is set.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointEditContext : BaseFitJointContext
    {
        private readonly FitJointBindingInfo _editBindingInfo;

        /// <summary>
        /// Each read builds a new object, so assigning Shaft or Hub on the result leaves the stored
        /// info unchanged.
        /// </summary>
        public override FitJointBindingInfo BindingInfo => new FitJointBindingInfo()
        {
            Shaft = _editBindingInfo.Shaft,
            Hub = _editBindingInfo.Hub
        };


        internal FitJointEditContext(Document document, ProxyObjects.FitJointOperation fitJoint, ExternalOperation externalOperation)
            : base(document, fitJoint, externalOperation)
        {
            _editBindingInfo = Parts.FillBindingInfoFromOper();
        }

        internal override bool Run()
        {
            if (!base.Run())
            {
                return false;
            }

            ExternalOperation oldOper = Owner;

            if (oldOper == null)
                return false;
            return true;
        }
    }
}
