/*
 * Records which plugin entity a bearing ring is linked to: its name, identifiers, selected index
 * and base coordinate system id, plus whether that entity is a shaft or a wheel. One parent record
 * is kept for each kind, and the connection value picks which one SetData, Reset and
 * GetParentInformation act on. With None, SetData returns false and GetParentInformation returns
 * null, so callers must check for that.
 */
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RollingBearing
{
 public class LinkedPluginEntity
 {
  public string Name { get; set; } = "";


  public ulong Id { get; set; }

  public int SelectedIndex { get; set; }

  public int SelectedId { get; set; }

  public ulong BaseLCSId { get; set; }


  public PluginEntityConnectedToRollingBearing PluginEntityConnectedToRollingBearing { get; set; }


  public ParentInformation ShaftParent { get; set; } = new ParentInformation(0, 120);

  public ParentInformation WheelParent { get; set; } = new ParentInformation(1, 120);



  /// <summary>
  /// Parents are copied through their own Assign, so this object keeps its ShaftParent and
  /// WheelParent instances, while the connection kind is copied as a plain value.
  /// </summary>
  public void Assign(LinkedPluginEntity other)
  {
   Name = other.Name;
   Id = other.Id;
   SelectedIndex = other.SelectedIndex;
   SelectedId = other.SelectedId;
   BaseLCSId = other.BaseLCSId;
   PluginEntityConnectedToRollingBearing = other.PluginEntityConnectedToRollingBearing;
   ShaftParent.Assign(other.ShaftParent);
   WheelParent.Assign(other.WheelParent);
  }

  public bool SetData(ExternalOperation exOper)
  {
   switch (PluginEntityConnectedToRollingBearing)
   {
    case PluginEntityConnectedToRollingBearing.None:
     break;
    case PluginEntityConnectedToRollingBearing.Shaft:
     return ShaftParent.SetData(exOper);
    case PluginEntityConnectedToRollingBearing.Wheel:
     return WheelParent.SetData(exOper);
   }
   return false;
  }

  /// <summary>
  /// Only the parent matching the current connection is reset, so these checks must run before the
  /// kind is set back to None; the other parent keeps its data.
  /// </summary>
  public void Reset()
  {
   Name = "";
   Id = 0;
   SelectedIndex = 0;
   SelectedId = 0;
   BaseLCSId = 0;
   if (PluginEntityConnectedToRollingBearing == PluginEntityConnectedToRollingBearing.Shaft)
    ShaftParent.Reset();
   if (PluginEntityConnectedToRollingBearing == PluginEntityConnectedToRollingBearing.Wheel)
    WheelParent.Reset();
   PluginEntityConnectedToRollingBearing = PluginEntityConnectedToRollingBearing.None;
  }

  /// <summary>
  /// Scans the parent's steps in order and returns the position of the first enabled one, or -1
  /// when none is enabled or there are no steps.
  /// </summary>
  public int FindFirstAvailableStep(ParentInformation parent)
  {
   for (int i = 0; i < parent.Steps.Count; i++)
   {
    if (parent.Steps.ElementAt(i).IsEnabled)
     return i;
   }
   return -1;
  }

  internal ParentInformation GetParentInformation()
  {
   switch (PluginEntityConnectedToRollingBearing)
   {
    case PluginEntityConnectedToRollingBearing.None:
     break;
    case PluginEntityConnectedToRollingBearing.Shaft:
     return ShaftParent;
    case PluginEntityConnectedToRollingBearing.Wheel:
     return WheelParent;
   }
   return null;
  }
 }
}
