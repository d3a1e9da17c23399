/*
 * Sets a full 360-degree sweep from angle 0 and zeroes every axis translation and rotation on
 * Parameters. It then creates hidden subtract sections for each flag that is set. Parameters is
 * not created here, so it must be assigned before the call.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class SimpleSeparator : Separator
    {
        public override void CalculateOutParamenters()
        {
            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;
            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;
            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;
            if (HideSubtractRotationBody) { Parameters.CreateHuddenRotationSubtractEntitySections();}
            if (HideSubtractExtrusionBody) { Parameters.CreateHuddenExtrusionSubtractEntitySections(); }
        }
        /// <summary>
        /// Both flags default to true, so both subtract bodies are hidden unless a caller clears a
        /// flag before calling.
        /// </summary>
        internal bool HideSubtractRotationBody { get; set; } = true;
        internal bool HideSubtractExtrusionBody { get; set; } = true;
    }
}
