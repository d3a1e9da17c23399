/*
 * Describes where the bearing sits: the entities linked to its inner and outer rings, offsets
 * along X, binding position, linked entity position and reversal.
 */
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.RollingBearing
{
 public class RollingBearingPositioning
 {
  public LinkedPluginEntity PluginEntityLinkedToInnerRing { get; set; } = new LinkedPluginEntity();
  
  public LinkedPluginEntity PluginEntityLinkedToOuterRing { get; set; } = new LinkedPluginEntity();


  public double PartOffsetX { get; set; }
  
  public RealParameter LocalOffsetX { get; set; } = new RealParameter(0.0, StandardUnits.Length.Millimeter);
  
  public BindingPosition BindingOptions { get; set; }
  
  public LinkedEntityPosition LinkedEntityPosition { get; set; }

  public bool IsReversed { get; set; } = false;
 

  /// <summary>
  /// Linked entities are copied into the existing instances through their own Assign, so the
  /// references held here stay the same.
  /// </summary>
  public void Assign(RollingBearingPositioning other)
  {
   PluginEntityLinkedToInnerRing.Assign(other.PluginEntityLinkedToInnerRing);
   PluginEntityLinkedToOuterRing.Assign(other.PluginEntityLinkedToOuterRing);
   PartOffsetX = other.PartOffsetX;
   BindingOptions = other.BindingOptions;
   LinkedEntityPosition = other.LinkedEntityPosition;
   IsReversed = other.IsReversed;
  }

  /// <summary>
  /// Sets the offsets to zero, binding to Start and reversal off; LocalOffsetX is changed through
  /// its Value, keeping the same parameter object.
  /// </summary>
  public void Reset()
  {
   PartOffsetX = 0.0;
   LocalOffsetX.Value = 0.0;
   BindingOptions = BindingPosition.Start;
   IsReversed = false;
  }
 }
}
