/*
 * Declares an empty abstract base and two empty subclasses, so rope item bindings are told apart
 * by their type alone.
 */
namespace TFlex.Gears.Plugin.RopeBaseCommand
{
	public abstract class RopeItemBindingBase
	{
	}
	public class RopeFixedByGeometryBinding : RopeItemBindingBase
	{
	}
	public class RopeByCoordinatesBinding : RopeItemBindingBase
	{
	}
}
