/*
 * Keeps the spline type chosen for a joint together with a geometry object of the matching kind,
 * the nominal-size source and the shaft and hub spline lengths, which are 50 mm by default. The
 * type and the geometry are stored separately, so after SplineType changes CastGeometryType must
 * run to swap in a geometry of the new kind, and Assign does this before copying. LoadIntermediate
 * and OnBeforeRecalculate only forward to the current geometry object.
 */
using System;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    public class GeometricProperties
    {

        #region Свойства
        public SplineType SplineType
        {
            get { return _splineType; }
            set => _splineType = value;
        }
        public SplineNominalSizeSourceType NominalSizeSourceType { get; set; }

        internal bool UseCurrentShaftDiameterForSearch { get; set; }

        internal bool UseCurrentHubDiameterForSearch { get; set; }

        public SplineGeometricProperties  Geometry { get;  set; } = new StraightGeometricProperties();

        public RealParameter ShaftSplineLength { get; set; }
          = new RealParameter(50, StandardUnits.Length.Millimeter);

        public RealParameter HubSplineLength { get; set; }
          = new RealParameter(50, StandardUnits.Length.Millimeter);

        public bool ShaftSplineLengthUseValue { get; set; }

        public bool HubSplineLengthUseValue { get; set; }
        private SplineType _splineType;

        #endregion

        #region Методы



        /// <summary>
        /// True when a geometry exists but its Type differs from SplineType; false when Geometry is
        /// null.
        /// </summary>
        internal Boolean IsCastRequired()
        {
            return Geometry != null && !(Geometry.Type == SplineType);
        }


        /// <summary>
        /// Replaces Geometry with a fresh default instance for SplineType, discarding its values; a
        /// type outside the three cases leaves Geometry untouched.
        /// </summary>
        internal void CastGeometryType()
        {

            switch (SplineType)
            {
                case SplineType.Straight:
                    Geometry = new StraightGeometricProperties();
                    break;
                case SplineType.Involute:
                    Geometry = new InvoluteGeometricProperties();
                    break;
                case SplineType.Serration:
                    Geometry = new SerrationGeometricProperties();
                    break;
            }
        }


        public void Assign(GeometricProperties other)
        {
            SplineType = other.SplineType;
            // Casting first makes Geometry match the copied SplineType before other.Geometry's
            // values are copied into it; the spline lengths are not copied here, only their
            // use-value flags.
            CastGeometryType();
            Geometry.Assign(other.Geometry);
            NominalSizeSourceType = other.NominalSizeSourceType;
            HubSplineLengthUseValue = other.HubSplineLengthUseValue;
            ShaftSplineLengthUseValue = other.ShaftSplineLengthUseValue;
        }


        internal void LoadIntermediate(SplineGeometry splineGeometry)
        {
            Geometry.LoadIntermediate(splineGeometry);
        }

        internal void OnBeforeRecalculate(SplineJointDialogHandler handler)
        {
            Geometry.OnBeforeRecalculate(handler);
        }


        private void CastGeometryType(SplineType type)
        {

            // Returns early when Geometry is null or already matches the SplineType property;
            // otherwise the switch builds a fresh instance for the type argument.
            if (!IsCastRequired())
            {
                return;
            }
            switch (type)
            {
                case SplineType.Straight:
                    Geometry = new StraightGeometricProperties();
                    break;
                case SplineType.Involute:
                    Geometry = new InvoluteGeometricProperties();
                    break;
                case SplineType.Serration:
                    Geometry = new SerrationGeometricProperties();
                    break;
            }
        }

        #endregion
    }
}
