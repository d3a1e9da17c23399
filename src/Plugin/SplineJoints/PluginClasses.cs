namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Type ids of the plug-in's objects that a shaft step can carry, as stored in
    /// ParentInformation.JointObjectType (the same numbers as TFProxyObjectsId).
    /// </summary>
    internal static class PluginClasses
    {
        public const int JointCylinder = (int)TFProxyObjectsId.Gearing;
        public const int JointBevel = (int)TFProxyObjectsId.BevelGearing;
        public const int JointWorm = (int)TFProxyObjectsId.WormGearing;
        public const int JointSpline = (int)TFProxyObjectsId.SplineJoint;
        public const int JointKey = (int)TFProxyObjectsId.KeyJoint;
        public const int JointFit = (int)TFProxyObjectsId.FitJoint;

        /// <summary>
        /// A wheel on the step; it may share the step with a key, spline or fit joint.
        /// </summary>
        public const int JointWheelPair = (int)TFProxyObjectsId.Wheel;

        /// <summary>
        /// Key kinds that no object of this plug-in has; their ids lie outside the range of
        /// TFProxyObjectsId, so no stored type matches them.
        /// </summary>
        public const int KeyMachinery = -1;
        public const int KeyTapered = -2;
        public const int KeySpline = -3;
    }
}
