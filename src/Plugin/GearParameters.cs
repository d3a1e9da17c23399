/*
 * Holds every setting of a single-row planetary gear, such as standards, teeth numbers, offsets,
 * depths, chamfer and contour inputs, with defaults for a fresh object. Plain properties are
 * copied one by one in Assign. The eleven variable-bound input parameters are reached through one
 * ordered sequence, GetInputParameters, which InitializeHolders, SetInputParameters,
 * ApplyReferences and ReleaseReferences all walk. Because these methods pair entries by position,
 * that order ties each parameter to its holder index and to its counterpart in another instance.
 * The right chamfer side is copied from the left during upgrades and, when symmetrical, on
 * intermediate recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Groups one sun pair, one crown pair and a list of satellite pairs; every member starts
	/// non-null and the satellite list starts empty.
	/// </summary>
	internal class SingleRowGearPairs
	{
		public GearPair Sun { get; set; } = new GearPair();
		public GearPair Crown { get; set; } = new GearPair();
		public List<GearPair> Satellites { get; set; } = new List<GearPair>();
	}

	/// <summary>
	/// XmlSerializer writes the public field ContourInput as well as the properties, under a root
	/// element named after the class.
	/// </summary>
	[Serializable]
	[XmlRoot(ElementName = nameof(SingleRowPlanetaryGearParameters))]
	public class SingleRowPlanetaryGearParameters : IVariableHolder
	{
		public ModuleStandard ModuleStandard { get; set; }
		public ContourStandard ContourStandard { get; set; }
		public GeometricCalculationStandard GeometricCalculationStandard { get; set; }
		public ulong BindingLcsId { get; set; }
		public double ToothLeaningAngle { get; set; }
		public bool HasChevron { get; set; }
		public double GrooveDepth { get; set; }

		public double SunPinionTransmissionRatio { get; set; }
		public double SunPinionTransmissionRatioInput { get; set; }
		public double SatellitGearTransmissionRatio { get; set; }
		public double SatellitGearTransmissionRatioInput { get; set; }
		public double SunPinionTeethNumber { get; set; }
		public double SatellitGearTeethNumber { get; set; }
		public double CrownInternalGearTeethNumber { get; set; }
		public double SunPinionOffset { get; set; }
		public double SatellitGearOffset { get; set; }
		public double CrownInternalGearOffset { get; set; }
		public double InternalgearCorrectionAngle { get; set; }
		public ElementOfPlanetaryGear InputElementOfPlanetaryGear { get; set; }
		public UserDepthForEachObj UserDepthForEachObj { get; set; }

		public double InputShiftValue { get; set; }
		public PlanetaryGearShiftType ShiftType { get; set; }
		public ElementOfPlanetaryGear InputShiftElement { get; set; }

		public bool IsChamferEnabled { get; set; }
		public bool CenterGearDepth { get; set; }
		public double AdditionalGearCorrectedOffsetY { get; set; }
		public double AdditionalRotationCorrection { get; set; }
		public bool IsGeometryFrozen { get; set; }
		public bool IsBodyPrototypeMode { get; set; }

		/// <summary>
		/// XmlSerializer builds the object with the parameterless constructor and then sets only
		/// the elements present, so these initializers are the values for anything missing from the
		/// stored XML.
		/// </summary>
		public AngleType AngleType { get; set; } = AngleType.Left;
		public double WorkingDepth { get; set; } = 35.0;
		public double CrownInternalGearTransmissionRatio { get; set; } = 2.0;
		public double CenterDistance { get; set; } = 100.0;
		public int SatelliteGearCount { get; set; } = 3;


		public ContourInput ContourInput = new ContourInput();
		public ControlIntersectionParamer ControlIntersectionParamer { get; set; } = ControlIntersectionParamer.NonControl;
		public double ToleranceGeneralRatio { get; set; } = 0.1;
		public IncludeNonToleranceSolution IncludeNonToleranceSolution { get; set; } = IncludeNonToleranceSolution.NonInclude;
		public double LimitGeneralOverlopCoefficient { get; set; } = 1.0;
		public ElementOfPlanetaryGear OutputElementOfPlanetaryGear { get; set; } = ElementOfPlanetaryGear.CrownInternalGear;
		public double WorkingDepthSunPinion { get; set; } = 35.0;
		public double WorkingDepthSatellitGear { get; set; } = 35.0;
		public double WorkingDepthCrownInternalGear { get; set; } = 35.0;
		public ChamferToothParameters ChamferToothParameters { get; set; } = new ChamferToothParameters();
		public ChamferToothSideParameters ChamferToothParametersRight { get; set; } = new ChamferToothSideParameters();

		public double Module { get; set; } = 1.0;

		/// <summary>
		/// Creates no variable holders; callers that need holders use the owner constructor or call
		/// InitializeHolders.
		/// </summary>
		public SingleRowPlanetaryGearParameters()
		{
		}

		public SingleRowPlanetaryGearParameters(ProxyOperation owner)
		{
			InitializeHolders(owner);
		}

		/// <summary>
		/// Holder indices are positional: FirstOffset gets ParametersOffset + 0, PressureAngle
		/// ParametersOffset + 3, and the right Angle ParametersOffset + 10.
		/// </summary>
		public void InitializeHolders(ProxyOperation owner)
		{
			var index = SingleRowPlanetaryGear.ParametersOffset;
			foreach (var par in GetInputParameters())
			{
				if (par != null)
				{
					par.CreateHolder(index, owner);
				}
				// The index advances even for a null entry, so a missing parameter still uses its
				// slot and the later indices do not shift.
				index++;
			}
		}

		/// <summary>
		/// A newly added property must also be listed here, or copies will silently keep their own
		/// value. The chamfer and contour objects themselves are not replaced; only the parameters
		/// yielded by GetInputParameters are copied, through SetInputParameters.
		/// </summary>
		public void Assign(SingleRowPlanetaryGearParameters other)
		{
			ModuleStandard = other.ModuleStandard;
			ContourStandard = other.ContourStandard;
			GeometricCalculationStandard = other.GeometricCalculationStandard;
			BindingLcsId = other.BindingLcsId;
			ToothLeaningAngle = other.ToothLeaningAngle;
			AngleType = other.AngleType;
			WorkingDepth = other.WorkingDepth;
			SunPinionTransmissionRatio = other.SunPinionTransmissionRatio;
			SunPinionTransmissionRatioInput = other.SunPinionTransmissionRatioInput;
			SatellitGearTransmissionRatio = other.SatellitGearTransmissionRatio;
			SatellitGearTransmissionRatioInput = other.SatellitGearTransmissionRatioInput;
			CrownInternalGearTransmissionRatio = other.CrownInternalGearTransmissionRatio;
			SunPinionTeethNumber = other.SunPinionTeethNumber;
			SatellitGearTeethNumber = other.SatellitGearTeethNumber;
			CrownInternalGearTeethNumber = other.CrownInternalGearTeethNumber;
			SunPinionOffset = other.SunPinionOffset;
			SatellitGearOffset = other.SatellitGearOffset;
			CrownInternalGearOffset = other.CrownInternalGearOffset;
			CenterDistance = other.CenterDistance;
			SatelliteGearCount = other.SatelliteGearCount;
			ControlIntersectionParamer = other.ControlIntersectionParamer;
			ToleranceGeneralRatio = other.ToleranceGeneralRatio;
			InternalgearCorrectionAngle = other.InternalgearCorrectionAngle;
			IncludeNonToleranceSolution = other.IncludeNonToleranceSolution;
			LimitGeneralOverlopCoefficient = other.LimitGeneralOverlopCoefficient;
			InputElementOfPlanetaryGear = other.InputElementOfPlanetaryGear;
			OutputElementOfPlanetaryGear = other.OutputElementOfPlanetaryGear;
			UserDepthForEachObj = other.UserDepthForEachObj;
			WorkingDepthSunPinion = other.WorkingDepthSunPinion;
			WorkingDepthSatellitGear = other.WorkingDepthSatellitGear;
			WorkingDepthCrownInternalGear = other.WorkingDepthCrownInternalGear;
			InputShiftValue = other.InputShiftValue;
			ShiftType = other.ShiftType;
			InputShiftElement = other.InputShiftElement;
			IsChamferEnabled = other.IsChamferEnabled;
			CenterGearDepth = other.CenterGearDepth;
			AdditionalGearCorrectedOffsetY = other.AdditionalGearCorrectedOffsetY;
			AdditionalRotationCorrection = other.AdditionalRotationCorrection;
			Module = other.Module;
			HasChevron = other.HasChevron;
			GrooveDepth = other.GrooveDepth;
			IsGeometryFrozen = other.IsGeometryFrozen;
			IsBodyPrototypeMode = other.IsBodyPrototypeMode;

			SetInputParameters(other);
		}

		internal void SetInputParameters(SingleRowPlanetaryGearParameters other)
		{
			// Zip pairs entries by position; both sides come from the same method, so the eleven
			// slots line up one to one. A pair is skipped when either side is null.
			foreach (var par in GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => { return new Tuple<InputParameter, InputParameter>(p1, p2); }))
			{
				if (par.Item1 != null && par.Item2 != null)
				{
					par.Item1.Set(par.Item2);
				}
			}
		}

		/// <summary>
		/// Unlike SetInputParameters, this copies no values. It points each holder at the matching
		/// holder value of the other instance, pairing them by the same positional order.
		/// </summary>
		internal void ApplyReferences(SingleRowPlanetaryGearParameters other)
		{
			foreach (var par in GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => { return new Tuple<InputParameter, InputParameter>(p1, p2); }))
			{
				if (par.Item1 != null && par.Item2 != null)
				{
					par.Item1.VariableHolder.SetReference(par.Item2.VariableHolder.Value);
				}
			}
		}

		/// <summary>
		/// Undoes the links made by ApplyReferences for every non-null parameter in the sequence.
		/// </summary>
		internal void ReleaseReferences()
		{
			foreach (var par in GetInputParameters())
			{
				if (par != null)
					par.VariableHolder.ReleaseReference();
			}
		}

		/// <summary>
		/// The order here sets the holder indices in InitializeHolders and the pairing in every
		/// Zip. Appending is the only change that keeps existing indices.
		/// </summary>
		private IEnumerable<InputParameter> GetInputParameters()
		{
			yield return ChamferToothParameters.FirstOffset;
			yield return ChamferToothParameters.SecondOffset;
			yield return ChamferToothParameters.Angle;
			yield return ContourInput.PressureAngle;
			yield return ContourInput.RadialBacklashCoefficient;
			yield return ContourInput.BoundaryToothDepthCoefficient;
			yield return ContourInput.FilletRadius;
			yield return ContourInput.HfCoefficient;
			yield return ChamferToothParametersRight.Parameters.FirstOffset;
			yield return ChamferToothParametersRight.Parameters.SecondOffset;
			yield return ChamferToothParametersRight.Parameters.Angle;
		}

		public void UpgradeFromOldToLatestVersion(GearProxyVersion version, ProxyUpgradeArgs args)
		{
			// Data saved before V18 had a single chamfer setting, so the right side takes the left
			// side's values and references. The contour input upgrade below runs for every
			// version.
			if (version < GearProxyVersion.V18)
			{
				ChamferToothParametersRight.Parameters.Assign(ChamferToothParameters);
				ChamferToothParametersRight.Parameters.AssignReferences(ChamferToothParameters);
			}

			CommonProxyObjectUpgradeUtils.UpgradeContourInput(version, args, ContourInput);
		}

		public void OnIntermediateRecalculation()
		{
			// While symmetrical, any value or reference set directly on the right side is
			// overwritten by the left side at each intermediate recalculation.
			if (ChamferToothParametersRight.IsSymmetrical)
			{
				ChamferToothParametersRight.Parameters.Assign(ChamferToothParameters);
				ChamferToothParametersRight.Parameters.AssignReferences(ChamferToothParameters);
			}
		}
	}
}
