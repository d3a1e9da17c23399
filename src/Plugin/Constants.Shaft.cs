namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        /// <summary>
        /// What a boolean fragment key of a shaft step stands for. The keys carry
        /// Shaft.TargetGeometry values, so the members that build geometry share those values;
        /// the rest lie outside that range and never match a key.
        /// </summary>
        internal enum OperationGeometryTypesWhatTheShaftIs
        {
            ShaftStep = (int)Shaft.TargetGeometry.ShaftStepBodySingleMerge,
            Groove = (int)Shaft.TargetGeometry.ShaftStepBodySingleSubtract,
            MultiangularWheel = (int)Shaft.TargetGeometry.MultAngleFragmentToSubtract,
            Wheel = (int)Shaft.TargetGeometry.WormOperationAdditionalSubtractBoolean,
            Spline = 100,
            WormWheel,
            Chamfer,
            Fillet,
        }
    }
}
