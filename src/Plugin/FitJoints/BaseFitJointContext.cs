/*
 * Holds the shared state of one fit-joint operation: the document, the proxy operation, its owning
 * external operation, and a FitJointParts pair built from this context. Subclasses supply the
 * binding info and build on Run.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal abstract class BaseFitJointContext
    {
        internal Document Document { get; }
        internal ProxyObjects.FitJointOperation FitJoint { get; private set; }
        public ExternalOperation Owner { get; protected set; }

   
        internal FitJointParts Parts { get; }
        public abstract FitJointBindingInfo BindingInfo { get; }

        protected BaseFitJointContext(Document document,
            ProxyObjects.FitJointOperation fitJoint, ExternalOperation owner)
            
        {
            Document = document;
            FitJoint = fitJoint;
            Owner = owner;
            Parts = new FitJointParts(this);
        }

        /// <summary>
        /// The base run returns true; overrides call it first and stop when it returns false.
        /// </summary>
        internal virtual bool Run()
        {
            return true;
        }
    }
}
