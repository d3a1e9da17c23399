
/*
 * Declares the disk slot dialog, whose constructor adds no controls and ignores dialogEvents.
 */
namespace TFlex.Gears.Plugin.Wheel
{
  class DiskSlotDialog : WheelEntityAbstractDialog
  {
    public DiskSlotDialog(DialogEvents dialogEvents)
    {
    }
  }
}
