/*
 * Says whether a fit joint involves the shaft, the hub, or both.
 */
namespace TFlex.Gears.Plugin.FitJoints {

    public enum FitPartConnection {
        Shaft,
        Hub,
        ShaftAndHub
    }

}
