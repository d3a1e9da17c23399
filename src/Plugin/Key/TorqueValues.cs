/*
 * Immutable holder bundling one friction torque with its matching nominal and maximum torques. All
 * three values are set once in the constructor and exposed as readonly fields, so an instance
 * cannot change after creation.
 */
using System.Diagnostics.Contracts;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Eventing;
using System.Runtime.Remoting.Messaging;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Wrapper that stores Nominal and Maximum torque values.
    /// </summary>
    public class TorqueValues
    {
        public readonly double FrictionTorque;
        public readonly double NominalTorque;
        public readonly double MaximumTorque;

        public TorqueValues(double frictionTorque, double nominalTorque, double maximumTorque)
        {
            this.FrictionTorque = frictionTorque;
            this.NominalTorque = nominalTorque;
            this.MaximumTorque = maximumTorque;
        }
    }

}
