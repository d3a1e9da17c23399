using System;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
    #region Controls

    /// <summary>
    /// Combo box for selecting a standard of serration.
    /// </summary>
    internal class SerrSplineStandardSelect : EnumSelectControl<SerrSplineStandard>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public SerrSplineStandardSelect()
            : base(SplineJointsNames.GetDescription, EnumItemUtils.GetSerrSplineStandard())
        {
            // Only this control passes an item list from EnumItemUtils to the base, so it offers
            // just the standards that list returns. The other two controls pass only a description
            // function. The label is assigned after the base constructor has already run.
            Label = Resources.IDS_SplineJoint_MainParams_Serration_Standard;
        }

        #endregion
    }

    /// <summary>
    /// Combo box for selecting spline series of the straight-sided external 
    /// and internal spline joints.
    /// </summary>
    internal class StraightGost1139Iso14SeriesSelect : EnumSelectControl<SplineSerieGOST1139ISO14>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public StraightGost1139Iso14SeriesSelect()
            : base(new Func<SplineSerieGOST1139ISO14, string>(SplineJointsNames.GetDescription))
        {
            // The visible caption comes from the localized resource. The item texts come from
            // SplineJointsNames.GetDescription, so the two are changed in different places.
            Label = Resources.IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14;
        }

        #endregion
    }

    /// <summary>
    /// Combo box for selecting building of a spline geometry.
    /// </summary>
    internal class GeometryBuildSelect : EnumSelectControl<GeometryBuild>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public GeometryBuildSelect()
            : base(new Func<GeometryBuild, string>(SplineJointsNames.GetDescription))
        {
            // This label key sits under the accuracy modal window group, not the main parameters
            // group the other two controls use.
            Label = Resources.IDS_SplineJoint_AccuracyModalWindow_GeometryBuild;
        }

        #endregion
    }

    #endregion
}
