/*
 * Holds one set of bearing ring inputs as unit-carrying real parameters: length, inner and outer
 * diameter and fillet radius in millimetres, plus linear manufacturing offsets along X, Y and Z in
 * millimetres and angular ones about the same axes in degrees.
 */
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.RollingBearing
{
 internal class DummyInput
 {
  /// <summary>
  /// A fresh instance describes a 27 mm long ring with a 50 mm bore, a 110 mm outside diameter and
  /// a 3 mm fillet.
  /// </summary>
  public RealParameter Length { get; set; } = new RealParameter(27, StandardUnits.Length.Millimeter);
  
  public RealParameter InnerDiameter { get; set; } = new RealParameter(50, StandardUnits.Length.Millimeter);
  
  public RealParameter OuterDiameter { get; set; } = new RealParameter(110, StandardUnits.Length.Millimeter);
  
  public RealParameter FilletRadius { get; set; } = new RealParameter(3, StandardUnits.Length.Millimeter);
  
  /// <summary>
  /// All six manufacturing offsets start at zero.
  /// </summary>
  public RealParameter ManufactoringLinearOffsetX { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);

  public RealParameter ManufactoringLinearOffsetY { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);

  public RealParameter ManufactoringLinearOffsetZ { get; set; } = new RealParameter(0, StandardUnits.Length.Millimeter);

  public RealParameter ManufactoringAngularOffsetX { get; set; } = new RealParameter(0, StandardUnits.Angle.Deg);

  public RealParameter ManufactoringAngularOffsetY { get; set; } = new RealParameter(0, StandardUnits.Angle.Deg);

  public RealParameter ManufactoringAngularOffsetZ { get; set; } = new RealParameter(0, StandardUnits.Angle.Deg);

  internal void Assign(DummyInput other)
  {
   // dummy
  }
 }
}
