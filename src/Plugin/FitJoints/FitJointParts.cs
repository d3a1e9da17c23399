/*
 * Pairs a shaft part and a hub part built from the same context, forwards detail edits to the
 * matching side, and combines both sides' binding infos into one FitJointBindingInfo.
 */
namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointParts
    {
        internal FitJointPart Shaft { get; }
        internal FitJointPart Hub { get; }

        public FitJointParts(BaseFitJointContext context)
        {
            Shaft = new FitJointPart(context);
            Hub = new FitJointPart(context);
        }

        public bool EditFitShaftDetail()
        {
            return Shaft.EditFitDetail();
        }

        public bool EditFitHubDetail()
        {
            return Hub.EditFitDetail();
        }

        public FitJointBindingInfo FillBindingInfoFromOper()
        {
            // Called from the edit context's constructor, so the binding info is read once per
            // context.
            return new FitJointBindingInfo
            {
                Shaft = Shaft.GetBindingInfo(),
                Hub = Hub.GetBindingInfo()
            };
        }
    }
}
