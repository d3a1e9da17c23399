using TFlex.Gears.Plugin.Connector.RollingBearing;

namespace TFlex.Gears.Plugin.RollingBearing
{
 /// <summary>
 /// Holds the chosen way the bearing is created. Assign copies that choice.
 /// </summary>
 public class RollingBearingModelOptions
 {
  public RollingBearingTypeOfCreation RollingBearingTypeOfCreation { get; set; }


  public void Assign(RollingBearingModelOptions other)
  {
   RollingBearingTypeOfCreation = other.RollingBearingTypeOfCreation;
  }
 }
}
