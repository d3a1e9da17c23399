/*
 * Plain mutable selection state with no logic: SelectionData pairs an active position and element
 * type with one SelectionElementData per element kind, each holding indices and ids.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class SelectionElementData
    {
        internal int SelectedElementIndex { get; set; }
        internal int SelectedElementId { get; set; }
        internal int SelectedElementStepIndex { get; set; }
        internal int SelectedElementStepId { get; set; }
        internal int SortedSelectedElementIndex { get; set; }
        internal int SelectedElementIndexToDelete { get; set; }
    }
    internal class SelectionData
    {
        internal BindingPosition ActivePosition { get; set; }
        /// <summary>
        /// Defaults to Hub, so new selection state starts with the hub active.
        /// </summary>
        internal ActiveElementType ActiveElementType { get; set; } = ActiveElementType.Hub;
        /// <summary>
        /// Getter-only with initializers: each kind's record exists from construction and is
        /// changed in place, never replaced.
        /// </summary>
        internal SelectionElementData Hub { get; } = new SelectionElementData();
        internal SelectionElementData Rim { get; } = new SelectionElementData();
        internal SelectionElementData Spokes { get; } = new SelectionElementData();
        internal SelectionElementData Disk { get; } = new SelectionElementData();
        internal SelectionElementData Slot { get; } = new SelectionElementData();
    }
}
