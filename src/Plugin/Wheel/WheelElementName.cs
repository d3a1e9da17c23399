/*
 * Holds a wheel element's display name, which is either a user-entered Name or a PlaceHolderName;
 * IsUserDefined picks the one GetName returns. The IAssignedParameter members let generic
 * containers create a blank instance and then copy these three fields into it.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelElementName : IAssignedParameter
    {
        public bool IsUserDefined { get; set; } = false;
        public string Name { get; set; } = string.Empty;
        public string PlaceHolderName { get; set; } = string.Empty;

        public WheelElementName() { }
        public WheelElementName(string name, string placeHolderName, bool isUserDefined = false)
        {
            this.Name = name;
            this.PlaceHolderName = placeHolderName;
            this.IsUserDefined = isUserDefined;
        }

        public void Assign(WheelElementName other)
        {
            this.Name = other.Name;
            this.PlaceHolderName = other.PlaceHolderName;
            this.IsUserDefined = other.IsUserDefined;
        }

        public void Assign(IAssignedParameter other)
        {
            Assign(other as WheelElementName);
        }

        /// <summary>
        /// Ignores its argument and returns a blank instance; callers fill it afterwards through
        /// Assign.
        /// </summary>
        public IAssignedParameter Create(IAssignedParameter other)
        {
            return new WheelElementName();
        }

        public string GetName()
        {
            if (!this.IsUserDefined)
            {
                return this.PlaceHolderName;
            }

            return this.Name;
        }
    }
}
