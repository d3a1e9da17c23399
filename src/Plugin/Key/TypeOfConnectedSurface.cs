/*
 * Connected surface shape: Cylinder (0) or Cone (1).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum TypeOfConnectedSurface
	{
		Cylinder,
		Cone
	}
}
