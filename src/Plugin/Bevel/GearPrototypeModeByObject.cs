/*
 * Tracks a prototype mode for the whole gearing and for each of the two objects, and derives two
 * flags from them. Each setter updates the modes, recomputes IsDifferentObjectsMode and then calls
 * CheckConnectWithPlugin, so both flags follow the latest modes.
 */
namespace TFlex.Gears.Plugin.Bevel
{
    using TFlex.Gears.Plugin.SplineJoints;

    public class GearPrototypeModeByObject
    {
        public GearPrototypeMode Gearing { get; set; }  
        public GearPrototypeMode FirstObject { get; set; }  
        public GearPrototypeMode SecondObject { get; set; }
        public bool IsDifferentObjectsMode { get; set; }   
        public bool IsConnectWithPlugin { get; set; } = true;  
        /// <summary>
        /// Objects already set to ToothCavities keep that mode. For example, with FirstObject at
        /// ToothCavities and Full passed in, only SecondObject becomes Full, so both flags turn
        /// true.
        /// </summary>
        internal void SetGearingMode(GearPrototypeMode modeType)
        {
            Gearing = modeType;
            if (FirstObject != GearPrototypeMode.ToothCavities)
            {
                FirstObject = Gearing;
            }
            if (SecondObject != GearPrototypeMode.ToothCavities)
            {
                SecondObject = Gearing;
            }
            if (FirstObject != SecondObject)
            {
                IsDifferentObjectsMode = true;
            }
            else
            {
                IsDifferentObjectsMode = false;
            }
            CheckConnectWithPlugin();
        }

        /// <summary>
        /// Marks the objects as different even when the two modes passed in are equal.
        /// </summary>
        internal void SetObjectsMode(GearPrototypeMode modeTypeFirstObject, GearPrototypeMode modeTypeSecondObject)
        {
            Gearing = GearPrototypeMode.Full;
            FirstObject = modeTypeFirstObject;
            SecondObject = modeTypeSecondObject;
            IsDifferentObjectsMode = true;
            CheckConnectWithPlugin();
        }
        /// <summary>
        /// Setting a single object's mode resets Gearing to Full.
        /// </summary>
        internal void SetFirstObjectMode(GearPrototypeMode modeTypeFirstObject)
        {
            Gearing = GearPrototypeMode.Full;
            FirstObject = modeTypeFirstObject;
            if (FirstObject != SecondObject)
            {
                IsDifferentObjectsMode = true;
            }
            else
            {
                IsDifferentObjectsMode = false;
            }
            CheckConnectWithPlugin();
        }
        /// <summary>
        /// Mirrors SetFirstObjectMode for the second object.
        /// </summary>
        internal void SetSecondObjectMode(GearPrototypeMode modeTypeSecondObject)
        {
            Gearing = GearPrototypeMode.Full;
            SecondObject = modeTypeSecondObject;
            if (SecondObject != FirstObject)
            {
                IsDifferentObjectsMode = true;
            }
            else
            {
                IsDifferentObjectsMode = false;
            }
            CheckConnectWithPlugin();
        }
        /// <summary>
        /// True whenever either object is in ToothCavities mode and false otherwise; the
        /// initializer's true holds only until a setter runs.
        /// </summary>
        internal void CheckConnectWithPlugin()
        {
            if (FirstObject == GearPrototypeMode.ToothCavities || SecondObject == GearPrototypeMode.ToothCavities)
            {
                IsConnectWithPlugin = true;
            }
            else
            {
                IsConnectWithPlugin = false;
            }
        }
    }
}
