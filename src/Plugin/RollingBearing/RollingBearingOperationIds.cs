/*
 * Keeps the id of the bearing operation itself and the ids of the detail parts it produces,
 * grouped by kind.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using System.Collections.Generic;
    using TFlex.Gears.Plugin.Wheel;

    public class RollingBearingOperationIds
    {
        public ulong SelfId { get; set; }

        public DetailID Dummy { get; set; }

        /// <summary>
        /// Gives this instance new lists holding other's elements, so later adds or removes on
        /// either side don't affect the other. Shafts and Wheels are not copied and keep their
        /// current contents.
        /// </summary>
        internal void Assign(RollingBearingOperationIds other)
        {
            this.SelfId = other.SelfId;
            this.Dummy = other.Dummy;
            this.Rings = new List<DetailID>(other.Rings);
            this.RollingBodies = new List<DetailID>(other.RollingBodies);
            this.Separators = new List<DetailID>(other.Separators);
            this.Sealings = new List<DetailID>(other.Sealings);
        }

        public List<DetailID> Rings { get; set; } = new List<DetailID>();

        public List<DetailID> RollingBodies { get; set; } = new List<DetailID>();

        public List<DetailID> Separators { get; set; } = new List<DetailID>();

        public List<DetailID> Sealings { get; set; } = new List<DetailID>();

        public List<DetailID> Shafts { get; set; } = new List<DetailID>();

        public List<DetailID> Wheels { get; set; } = new List<DetailID>();

    }
}
