using System;
using TFlex.Gears.Plugin;

using TFlex.Model;

using TFlex.Model.PropertyManagement;

namespace TFlex.Gears.Plugin.ProxyObjects {
    /// <summary>
    /// Property descriptor that shows the parallel key length only for a standard key built the
    /// standard way.
    /// </summary>
    internal class KeyLengthProperty : ProxyDescriptor {

        public override String DisplayName {
            get {
                return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length;
            }
        }

        public override String SystemName {
            get {
                return "KeyLength";
            }
        }

        public override bool IsAvailable(ProxyObject proxyObject) {
            KeyJoint section = proxyObject as KeyJoint;
            // Both conditions must hold; a non-key proxy, a non-parallel key type or another
            // creation type hides the length.
            return section != null && section.Input.CommonParameters.KeyType == Key.KeyType.Parallel && section.Input.ParallelKey.Model.KeyCreationType == Key.KeyCreationType.Standard;
        }

    }

}
