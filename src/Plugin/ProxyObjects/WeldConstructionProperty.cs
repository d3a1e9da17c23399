/*
 * Exposes a wheel's weld-construction flag as a boolean property on wheel proxies. IsAvailable
 * shows it only for wheels without ellipsoidal spokes, while GetFrom and SetTo copy the flag
 * between the wheel model and a PropertyValue, returning false for any other proxy.
 */
using System;

using TFlex.Model;
using TFlex.Model.PropertyManagement;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Plugin.ProxyObjects {

    internal class WeldConstructionProperty : ProxyDescriptor {

        public override String DisplayName {
            get {
                return Properties.Resources.IDS_Wheel_Model_WeldConstruction;
            }
        }

        public override String SystemName {
            get {
                return "WeldConstruction";
            }
        }

        public override bool IsAvailable(ProxyObject proxyObject) {
            WheelOperation wheel = proxyObject as WheelOperation;
            return wheel != null && !wheel.Input.Spokes.IsThereEllipsoidalSpokes();
        }

        /// <summary>
        /// A new parameter holding false is built on every read of the default.
        /// </summary>
        public override PropertyValue DefaultValue {
            get {
                return new PropertyValue(new BoolParameter(false));
            }
        }

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty) {
            WheelOperation wheel = proxyObject as WheelOperation;
            if (wheel != null) {
                // The model flag is wrapped in a fresh BoolParameter before being stored in the
                // outgoing value.
                BoolParameter property = new BoolParameter(wheel.Input.Model.IsWeldConstruction);

                objectProperty.SetBoolValue(property);

                return true;
            }

            return false;
        }

        public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty) {
            WheelOperation wheel = proxyObject as WheelOperation;
            if (wheel != null) {
                // This writes the same model flag that GetFrom reads, so setting and then getting
                // returns the stored value.
                wheel.Input.Model.IsWeldConstruction = (objectProperty.GetBoolValue()).Value;

                return true;
            }

            return false;
        }

    }

}
