/*
 * Names a bearing and its type and holds its static and dynamic loads in newtons, which default to
 * 36000 and 61800.
 */
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.RollingBearing
{

 public class RollingBearingTypeInput
 {
  public string Name { get; set; }
  
  public Connector.RollingBearing.RollingBearingType Type { get; set; }
  
  public RealParameter StaticLoad { get; set; } = new RealParameter(36000, StandardUnits.Force.Newton);
  
  public RealParameter DynamicLoad { get; set; } = new RealParameter(61800, StandardUnits.Force.Newton);

  public void Assign(RollingBearingTypeInput other)
  {
   Name = other.Name;
   Type = other.Type;
  }
 }
}
