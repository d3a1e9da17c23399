/*
 * A WPF value converter that turns enum values from the gear, worm, key and spline areas into
 * display descriptions. Convert tests the value against each known enum type in turn and returns
 * the description of the match. Most types use the GetDescription extension. Key joint enums go
 * through KeyJointNames and spline enums through SplineJointsNames. Any other value falls back to
 * ToString, and null becomes an empty string. ConvertBack throws, so the converter only supports
 * converting from source to target.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using Type = System.Type;

namespace TFlex.Gears.Plugin.Interface
{
	public class CustomEnumConverter : IValueConverter
	{
		/// <summary>
		/// targetType, parameter and culture are never read.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A boxed enum matches only its own exact type, so at most one branch can succeed, and
			// the order of the checks does not change the result.
			if (value is ContourStandard contourStandard)
				return contourStandard.GetDescription();

			if (value is ModuleStandard moduleStandard)
				return moduleStandard.GetDescription();

			if (value is GeometricCalculationStandard geometricCalculationStandard)
				return geometricCalculationStandard.GetDescription();

			if (value is ControlStandard controlStandard)
				return controlStandard.GetDescription();

			if (value is PrecisionAnalysisStandard accuracyStandard)
				return accuracyStandard.GetDescription();

			if (value is StandaridizedOperatingStandard standardizedOperatingStandard)
				return standardizedOperatingStandard.GetDescription();

			if (value is CalcStandard bevelCalcStandard)
				return bevelCalcStandard.GetDescription();

			if (value is BevelAccuracyStandard bevelAccuracyStandard)
				return bevelAccuracyStandard.GetDescription();

			// The fully qualified names pick each type from the intended worm namespace, since
			// both TFlex.Gears.Worm and TFlex.Gears.Plugin.Worm are imported.
			if (value is TFlex.Gears.Worm.WormCalcStandard wormCalcStandard)
				return wormCalcStandard.GetDescription();

			if (value is TFlex.Gears.Worm.GloboidWormCalcStandard globoidWormCalcStandard)
				return globoidWormCalcStandard.GetDescription();

			if (value is TFlex.Gears.Plugin.Worm.AccuracyStandard wormAccuracyStandard)
				return wormAccuracyStandard.GetDescription();

			if (value is TFlex.Gears.Worm.StandardParametersType standardParametersType)
				return standardParametersType.GetDescription();

			if (value is TFlex.Gears.Worm.WormStrengthStandard wormStrengthStandard)
				return wormStrengthStandard.GetDescription();

			// Key and spline enums are not passed to an extension method. They go to the
			// GetDescription overloads of the names helpers, with one overload per enum type.
			if (value is KeyType keyType)
				return KeyJointNames.GetDescription(keyType);

			if (value is StandardForParallelKey parallelKeyStandard)
				return KeyJointNames.GetDescription(parallelKeyStandard);

			if (value is StandardForWoodruffKey woodruffKeyStandard)
				return KeyJointNames.GetDescription(woodruffKeyStandard);

			if (value is StandardForTaperKey taperKeyStandard)
				return KeyJointNames.GetDescription(taperKeyStandard);

			if (value is StandardForTangentialKey tangentialKeyStandard)
				return KeyJointNames.GetDescription(tangentialKeyStandard);

			if (value is StandardForCylindricalKey cylinderKeyStandard)
				return KeyJointNames.GetDescription(cylinderKeyStandard);

			if (value is CalculationMethodForParallelKey parallelKeyCalculationMethod)
				return KeyJointNames.GetDescription(parallelKeyCalculationMethod);

			if (value is CalculationMethodForWoodruffKey woodruffKeyCalculationMethod)
				return KeyJointNames.GetDescription(woodruffKeyCalculationMethod);

			if (value is CalculationMethodForTaperKey taperKeyCalculationMethod)
				return KeyJointNames.GetDescription(taperKeyCalculationMethod);

			if (value is CalculationMethodForTangentialKey tangentialKeyCalculationMethod)
				return KeyJointNames.GetDescription(tangentialKeyCalculationMethod);

			if (value is CalculationMethodForCylindricalKey cylindricalKeyCalculationMethod)
				return KeyJointNames.GetDescription(cylindricalKeyCalculationMethod);

			if (value is SplineType splineType)
				return SplineJointsNames.GetDescription(splineType);

			if (value is StrSplineStandard strSplineStandard)
				return SplineJointsNames.GetDescription(strSplineStandard);

			if (value is InvoluteSplineStandard involuteSplineStandard)
				return SplineJointsNames.GetDescription(involuteSplineStandard);

			if (value is SerrSplineStandard serrSplineStandard)
				return SplineJointsNames.GetDescription(serrSplineStandard);

			if (value is CalculationStandards calculationStandard)
				return SplineJointsNames.GetDescription(calculationStandard);

			// For example, a boxed int 5 returns "5", and null returns an empty string rather than
			// null.
			return value?.ToString() ?? "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
