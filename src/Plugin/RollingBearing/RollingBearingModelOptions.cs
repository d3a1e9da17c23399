using TFlex.Gears.Plugin.Connector.RollingBearing;

namespace TFlex.Gears.Plugin.RollingBearing
{
 /// <summary>
 /// Holds the chosen way the bearing is created and how its geometry is calculated with
 /// tolerances. Assign copies both choices.
 /// </summary>
 public class RollingBearingModelOptions
 {
  public RollingBearingTypeOfCreation RollingBearingTypeOfCreation { get; set; }

  public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }


  public void Assign(RollingBearingModelOptions other)
  {
   RollingBearingTypeOfCreation = other.RollingBearingTypeOfCreation;
   GeometryCalculationWithTolerances = other.GeometryCalculationWithTolerances;
  }
 }
}
