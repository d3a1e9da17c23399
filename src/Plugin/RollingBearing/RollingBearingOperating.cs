/*
 * Holds bearing operating conditions as unit-carrying parameters: radial and axial force in
 * newtons, ring speed in revolutions per minute, a dynamic factor, temperature in degrees Celsius
 * and service life in hours, plus which ring rotates.
 */
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.RollingBearing
{
 public class RollingBearingOperating
 {
  public RealParameter RadialForce { get; set; } = new RealParameter(1000, StandardUnits.Force.Newton);

  public RealParameter AxialForce { get; set; } = new RealParameter(0, StandardUnits.Force.Newton);

  public RealParameter RingRotationSpeed { get; set; } = new RealParameter(0, StandardUnits.AngularVelocity.RevolutionsPerMinute);

  /// <summary>
  /// Created without a unit, so it stays a plain factor; it starts at 1.0.
  /// </summary>
  public RealParameter DynamicFactor { get; set; } = new RealParameter(1.0);

  public RealParameter OperatingTemperature { get; set; } = new RealParameter(0.0, StandardUnits.Temperature.CelsiusDegree);

  public RealParameter ServiceLife { get; set; } = new RealParameter(1000000, StandardUnits.Time.Hour);

  public bool AreForcesFromLinkedEnity { get; set; } = false;
  
  public RollingBearingRotatingRing RollingBearingRotatingRing { get; set; }

  public void Assign(RollingBearingOperating other)
  {
   //dummy
  }

 }
}
