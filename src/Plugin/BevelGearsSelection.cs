/*
 * Collects the model objects tied to a bevel gear pair so they can be handled as one selection.
 * The pinion and wheel parent objects are looked up in the document only when their binding holds
 * a non-default proxy id. Then come the two fragments, binding objects, binding coordinate systems
 * and pitch-cone-tip coordinate systems, pinion before wheel each time. Null entries are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class BevelGearsSelection
    {
        public IEnumerable<ModelObject> GetSelection(BevelGearPair gear, Document doc)
        {
            ModelObject pinParent = null;
            ModelObject wheelParent = null;

            BevelGearingOnPluginBinding bindings = gear.Parameters.OnPluginBindingParam;

            // The check is on the proxy id, but the lookup uses the fragment object id of the same
            // binding.
            if (bindings.PinionParent.ParentProxyId != default)
            {
                pinParent = doc.GetObjectById((ObjectId)gear.Parameters.OnPluginBindingParam.PinionParent.ParentFragmentObjectId);
            }

            if (bindings.GearParent.ParentProxyId != default)
            {
                wheelParent = doc.GetObjectById((ObjectId)gear.Parameters.OnPluginBindingParam.GearParent.ParentFragmentObjectId);
            }

            var result = new[]
            {
                pinParent,
                wheelParent,
                gear.PinionFragment.GetValue(),
                gear.WheelFragment.GetValue(),
                gear.PinionBindingObject.GetValue(),
                gear.WheelBindingObject.GetValue(),
                gear.PinionBindingLCS.GetValue(),
                gear.WheelBindingLCS.GetValue(),
                gear.PinionPitchConeTipLSC.GetValue(),
                gear.WheelPitchConeTipLSC.GetValue(),
            };

            // Where is lazy, so the null filter runs again each time the result is enumerated; the
            // array itself is built once per call.
            return result.Where(it => it != null);
        }
    }
}
