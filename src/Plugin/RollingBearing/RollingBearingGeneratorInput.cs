/*
 * Holds the per-part input for regenerating a rolling bearing: an optional dummy plus lists of
 * rings, sealings, rolling bodies and separators. Each item pairs calculated parameters with the
 * fragment and prototype file it belongs to. The editor fills it, the generators read it, and
 * BaseItems gives one sequence over all parts for placement.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <inheritdoc />
    /// <summary>
    /// Класс, хранящий входные данные для деталей подшипников.
    /// </summary>
    internal class RollingBearingGeneratorInput : BaseGeneratorInput
    {
        [CanBeNull] internal RollingBearingDummy Dummy { get; set; }
        [NotNull] internal List<Ring> Rings { get; set; } = new List<Ring>();
        [NotNull] internal List<Ring> Sealings { get; set; } = new List<Ring>();
        [NotNull] internal List<RollingBody> RollingBodies { get; set; } = new List<RollingBody>();
        [NotNull] internal List<Separator> Separators { get; set; } = new List<Separator>();

        /// <summary>
        /// Order is rings, sealings, rolling bodies, separators, with the dummy last.
        /// </summary>
        [NotNull]
        internal IEnumerable<RollingBearingItem> BaseItems
        {
            get
            {
                return Rings.Concat<RollingBearingItem>(Sealings).Concat(RollingBodies).Concat(Separators).Append(Dummy);
            }
        }

        internal class RollingBearingItem : BaseItem
        {
        }

        internal class RollingBearingDummy : RollingBearingItem
        {
            [CanBeNull] internal RotationEntityOutParameters Input { get; set; }
            /// <summary>
            /// Each item returns its Input as the WheelOutParameters from which the editor reads
            /// placement moves and rotations.
            /// </summary>
            internal override WheelOutParameters WheelOutParameters => Input;
        }

        /// <summary>
        /// Sealings are stored as Ring items too, so they share this input type.
        /// </summary>
        internal class Ring : RollingBearingItem
        {
            [CanBeNull] internal RotationEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
        }

        internal class RollingBody : RollingBearingItem
        {
            [CanBeNull] internal RollingBodyEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
        }

        internal class Separator : RollingBearingItem
        {
            [CanBeNull] internal SeparatorEntityOutParameters Input { get; set; }
            internal override WheelOutParameters WheelOutParameters => Input;
        }
    }
}
