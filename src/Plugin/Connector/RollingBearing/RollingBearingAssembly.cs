/*
 * Groups the parts of one rolling bearing: a Dummy envelope plus lists of rings, rolling bodies,
 * separators and sealings, each list paired with a count field.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class RollingBearingAssembly
    {
        public Dummy RollingBearingDummy { get; } = new Dummy();

        public List<Ring> Rings { get; } = new List<Ring>();
        public List<RollingBody> RollingBodies { get; } = new List<RollingBody>();
        public List<Separator> Separators { get; } = new List<Separator>();
        public List<Sealing> Sealings { get; } = new List<Sealing>();

        /// <summary>
        /// These counts are plain public fields; nothing here keeps them equal to the Count of the
        /// matching list.
        /// </summary>
        public int numberOfRings;
        public int numberOfRollingBodies;
        public int numberOfSeparators;
        public int numberOfSealings;
    }
}
