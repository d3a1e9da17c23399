/*
 * Holds the complete input of a key-joint operation: shared parameters, one parameter group for
 * each key kind (parallel, Woodruff, taper, tangential, cylindrical), operating data and strength
 * data. Most members read CommonParameters.KeyType and forward to the group of the active kind,
 * while a few setters deliberately write all five groups. Shaft and hub geometry arrives through
 * SetShaftData and SetHubData, which check the binding priorities and then push diameter, surface
 * type, cone data and length into the shared and per-kind parameters. GetInputParameters lists the
 * parameters in a fixed order, and InitializeHolders numbers holders by that order. Entity number
 * 0 means the shaft side and 1 the hub side.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Connector.Wheel;
	using Key;
	using Machinery;
	using ProxyObjects;
	using Shaft;
	using TFlex.Model.Model3D;
	using TFlex.Model.Units;

	/// <summary>
	/// Implements IVariableHolder. Every group property is built by its initializer, so a freshly
	/// constructed instance has all groups in place; only a caller assigning through the public
	/// setters can replace them.
	/// </summary>
	public class KeyJointInput : IVariableHolder
	{
		/// <summary>
		/// Base of the holder ids given out by InitializeHolders: the entry at index n of
		/// GetInputParameters receives 1000 + n, so the first entry gets 1000 and the fifth gets
		/// 1004.
		/// </summary>
		private const int ParametersReferenceIdOffset = 1000;

		/// <summary>
		/// Settings shared by every key kind. KeyType selects the active group, and the lengths,
		/// diameters, cone data and binding options stored here are read by the offset, cone and
		/// priority methods below.
		/// </summary>
		public InputMenuCommonParameters CommonParameters { get; set; } = new InputMenuCommonParameters();

		/// <summary>
		/// The five per-kind groups are separate objects. The dispatching methods consult only the
		/// group that matches CommonParameters.KeyType, but the others keep their values, so
		/// changing KeyType brings back whatever the newly active group already holds.
		/// </summary>
		public KeyJointParallelKeyInput ParallelKey { get; set; } = new KeyJointParallelKeyInput();

		public KeyJointWoodruffKeyInput Woodruff { get; set; } = new KeyJointWoodruffKeyInput();

		public KeyJointTaperKeyInput Taper { get; set; } = new KeyJointTaperKeyInput();

		public KeyJointTangentialKeyInput Tangential { get; set; } = new KeyJointTangentialKeyInput();

		public KeyJointCylindricalKeyInput Cylindrical { get; set; } = new KeyJointCylindricalKeyInput();

		/// <summary>
		/// Power, rotation speed and torque inputs. GetInputParameters lists them after the shared
		/// cone parameters and before the strength inputs.
		/// </summary>
		public KeyJointOperatingCharacteristicsInput OperatingCharacteristics { get; set; } = new KeyJointOperatingCharacteristicsInput();

		/// <summary>
		/// Strength-calculation inputs such as safety factors, stress limits, load factors and hub
		/// dimensions. All of them are listed near the end of GetInputParameters.
		/// </summary>
		public KeyJointStrengthInput Strength { get; set; } = new KeyJointStrengthInput();

		//-----------------------------------------------------------------------------------------------
		public KeyJointInput()
		{
		}

		//-----------------------------------------------------------------------------------------------
		public KeyJointInput(ProxyOperation keyJoint)
		{
			// Holders are created only after the field initializers have built every group, so
			// each parameter yielded by GetInputParameters already exists. The parameterless
			// constructor does not make this call, so instances built with it have no holders
			// until InitializeHolders is called.
			InitializeHolders(keyJoint);
		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Gets the offset of the key relative to the source of the operation.
		/// </summary>
		/// <returns> Returns the offset of the key relative to the source of the operation. </returns>
		public DoubleUnitParameter GetKeyOffset()
		{
			// Returns the active kind's Assembly.KeyOffsetAgainstBase. A KeyType outside the five
			// listed kinds throws ArgumentOutOfRangeException.
			KeyType keyType = CommonParameters.KeyType;
			switch (keyType)
			{
				case KeyType.Parallel:
					return ParallelKey.Assembly.KeyOffsetAgainstBase;

				case KeyType.Woodruff:
					return Woodruff.Assembly.KeyOffsetAgainstBase;

				case KeyType.Taper:
					return Taper.Assembly.KeyOffsetAgainstBase;

				case KeyType.Tangential:
					return Tangential.Assembly.KeyOffsetAgainstBase;

				case KeyType.Cylindrical:
					return Cylindrical.Assembly.KeyOffsetAgainstBase;

				default:
					throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
			}
		}
		/// <summary>
		/// Gets the offset of the keyway relative to the source of the operation.
		/// </summary>
		/// <returns> Returns the offset of the keyway relative to the source of the operation. </returns>
		public DoubleUnitParameter GetShaftKeywayOffset(int entityNumber)
		{
			// dOffset accumulates an axial offset in millimetres, and only the hub-based branches
			// use it. Every branch returns its own value, so the start value of 0 is never
			// returned as such.
			double dOffset = 0;
			KeyType keyType = CommonParameters.KeyType;
			// Смещения рассчитываются для вала.
			if (entityNumber == 0)
			{
				// On the shaft side the result depends on four things: the key kind, whether the
				// shaft keyway is bound to the center (ToCenter), which body leads positioning,
				// and the keyway tool. An unlisted kind throws ArgumentOutOfRangeException.
				switch (keyType)
				{
					case KeyType.Parallel:
						// With ToCenter binding, a hub master derives the offset from the hub's
						// position along the shaft. A shaft master gets 0 or the stored center
						// offset.
						if (CommonParameters.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
						{
							if (CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Hub)
							{
								// Both way-out cutters skip the hub geometry and use the stored
								// ShaftKeywayOffsetFromCenter directly.
								if (ParallelKey.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout
								    || ParallelKey.Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
								{
									return new DoubleUnitParameter(ParallelKey.ShaftKeyway.ShaftKeywayOffsetFromCenter, StandardUnits.Length.Millimeter);
								}
								// Вычисление смещения шпоночного паза от центра муфты.
								dOffset = (CommonParameters.HubLength - CommonParameters.ShaftLength) / 2.0 + CommonParameters.ShaftHubStartOffset;
								// Вычисление смещения шпоночного паза от смещения шпонки.
								double dKeywayOffset = ParallelKey.HubKeyway.KeyOffsetFromHubCenter;
								// Worked example with shaft and hub pointing the same way:
								// HubLength 50, ShaftLength 40 and ShaftHubStartOffset 5 give
								// dOffset = (50 − 40) / 2 + 5 = 10. With KeyOffsetFromHubCenter 3
								// and ShaftKeywayOffsetFromHubCenter 2, the result is 10 + 3 + 2 =
								// 15 mm.
								double dShaftKeywayOffsetFromHubCenter = ParallelKey.ShaftKeyway.ShaftKeywayOffsetFromHubCenter;
								// When shaft and hub point opposite ways, the base moves back by
								// one whole hub length and both hub-relative terms change sign.
								// The same inputs then give 10 − 50 − 3 − 2 = −45 mm.
								if (CommonParameters.AreShaftAndHubGoDirected == false)
								{
									dOffset = dOffset - CommonParameters.HubLength;
									dKeywayOffset = dKeywayOffset * (-1);
									dShaftKeywayOffsetFromHubCenter = dShaftKeywayOffsetFromHubCenter * (-1);
								}
								return new DoubleUnitParameter(dOffset + dKeywayOffset + dShaftKeywayOffsetFromHubCenter, StandardUnits.Length.Millimeter);
							}

							// With a shaft master the result is 0 mm, unless a way-out cutter is
							// used, in which case it is the stored center offset.
							if (CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Shaft)
							{
								if (ParallelKey.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout
								    || ParallelKey.Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
								{
									return new DoubleUnitParameter(ParallelKey.ShaftKeyway.ShaftKeywayOffsetFromCenter, StandardUnits.Length.Millimeter);
								}
								return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
							}
							// Any other master value under ToCenter binding also yields 0 mm.
							return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
						}

						// Without center binding, only the end-mill cutter with way-out takes this
						// branch. Its offset is minus half the keyway width, so a 10 mm wide
						// keyway gives −5 mm. Every other tool, including the face cutter with
						// way-out, returns the stored ShaftKeywayOffsetAgainstBase parameter.
						if (ParallelKey.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
						{
							return new DoubleUnitParameter(-ParallelKey.ShaftKeyway.ShaftKeywayWidth / 2, StandardUnits.Length.Millimeter);
						}
						return ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase;

					case KeyType.Woodruff:
						// Woodruff keys check neither tool nor master: the result is 0 mm with
						// center binding and the stored shaft keyway offset otherwise.
						if (CommonParameters.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
						{
							return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
						}
						return Woodruff.ShaftKeyway.ShaftKeywayOffsetAgaistBase;

					case KeyType.Taper:
						// Taper keys follow the parallel-key rules step for step but read the
						// Taper groups, so the same numbers give the same 15 mm and −45 mm
						// results.
						if (CommonParameters.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
						{
							if (CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Hub)
							{
								if (Taper.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout
								    || Taper.Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
								{
									return new DoubleUnitParameter(Taper.ShaftKeyway.ShaftKeywayOffsetFromCenter, StandardUnits.Length.Millimeter);
								}
								// Вычисление смещения шпоночного паза от центра муфты.
								dOffset = (CommonParameters.HubLength - CommonParameters.ShaftLength) / 2.0 + CommonParameters.ShaftHubStartOffset;
								// Вычисление смещения шпоночного паза от смещения шпонки.
								double dKeywayOffset = Taper.HubKeyway.KeyOffsetFromHubCenter;
								double dShaftKeywayOffsetFromHubCenter = Taper.ShaftKeyway.ShaftKeywayOffsetFromHubCenter;
								if (CommonParameters.AreShaftAndHubGoDirected == false)
								{
									dOffset = dOffset - CommonParameters.HubLength;
									dKeywayOffset = dKeywayOffset * (-1);
									dShaftKeywayOffsetFromHubCenter = dShaftKeywayOffsetFromHubCenter * (-1);
								}
								return new DoubleUnitParameter(dOffset + dKeywayOffset + dShaftKeywayOffsetFromHubCenter, StandardUnits.Length.Millimeter);
							}
							if (CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Shaft)
							{
								if (Taper.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout
								    || Taper.Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
								{
									return new DoubleUnitParameter(Taper.ShaftKeyway.ShaftKeywayOffsetFromCenter, StandardUnits.Length.Millimeter);
								}
								return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
							}
							return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
						}

						if (Taper.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
						{
							return new DoubleUnitParameter(-Taper.ShaftKeyway.ShaftKeywayWidth / 2, StandardUnits.Length.Millimeter);
						}
						return Taper.ShaftKeyway.ShaftKeywayOffsetAgainstBase;

					case KeyType.Tangential:
						// A tangential keyway with its own dimensions (flag false) gets 0 mm under
						// center binding and the stored offset otherwise, converted into a
						// millimetre parameter. A keyway that follows the key dimensions gets the
						// hub-based position alone.
						if (Tangential.ShaftKeyway.IsKeywaySameAsKeyDimentions == false)
						{
							if (CommonParameters.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
							{
								return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
							}
							return new DoubleUnitParameter(Tangential.ShaftKeyway.ShaftKeywayOffsetAgainstBase, StandardUnits.Length.Millimeter);
						}
						// Вычисление смещения шпонки вдоль вала.
						dOffset = (CommonParameters.HubLength - CommonParameters.ShaftLength) / 2.0 + CommonParameters.ShaftHubStartOffset;
						// Opposite directions subtract the hub length, but nothing changes sign
						// here because no hub-relative terms are added. HubLength 50, ShaftLength
						// 40 and start offset 5 give 10 mm when co-directed and −40 mm otherwise.
						if (CommonParameters.AreShaftAndHubGoDirected == false)
						{
							dOffset = dOffset - CommonParameters.HubLength;
						}
						return new DoubleUnitParameter(dOffset, StandardUnits.Length.Millimeter);

					case KeyType.Cylindrical:
						// Cylindrical keys reuse the assembly key offset as the shaft keyway
						// offset.
						return Cylindrical.Assembly.KeyOffsetAgainstBase;

					default:
						throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
				}
			}
			// Смещения рассчитываются для ступицы
			if (keyType == KeyType.Cylindrical)
			{
				return Cylindrical.Assembly.KeyOffsetAgainstBase;
			}
			// On the hub side, meaning any entityNumber other than 0, only cylindrical keys return
			// an offset, again the assembly key offset. Every other kind gets 0 mm.
			return new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Инициализация начального набора геометрии шпоночного соединения. 
		/// </summary>
		/// <param name="owner"> Владелец. </param>
		public void InitializeHolders(ProxyOperation owner)
		{
			// Each parameter gets ParametersReferenceIdOffset plus its index in
			// GetInputParameters, so the tenth entry receives 1009. Inserting, removing or
			// reordering entries there changes the id of every later parameter.
			int id = ParametersReferenceIdOffset;
			foreach (var i in GetInputParameters())
			{
				// Null entries get no holder, but the counter still advances past them, which
				// keeps the ids tied to positions.
				i?.CreateHolder(id, owner);
				++id;
			}
		}

		/// <summary>
		/// Задать данные вала шпоночного соединения.
		/// </summary>
		internal void SetShaftData(ShaftOperation shaft, StepLocation stepLocation, int stepIndex)
		{
			// A null shaft leaves all input unchanged.
			if (shaft == null)
			{
				return;
			}
			// Приоритет данных ступицы.
			bool hasPriorityOfWheel = GetBoreDataFromWheel();
			// Приоритет данных вала.
			bool hasPriorityOfShaft = GetShaftStepDataFromShaft();
			ShaftStepInputBase step;
			// Both priorities are computed first, but only one of them applies: the shaft priority
			// for an external step and the wheel priority for an internal one.
			int entityNumber = 0;
			// External steps map to entity 0 and read OuterShaftSteps; any other location maps to
			// entity 1 and reads InternalShaftSteps. ElementAt throws ArgumentOutOfRangeException
			// when stepIndex lies outside the list, and it does so even when the priority check
			// below would write nothing.
			if (stepLocation == StepLocation.External)
			{
				entityNumber = 0;
				step = shaft.Input.Geometry.OuterShaftSteps.List.ElementAt(stepIndex).Body;
			}
			else
			{
				entityNumber = 1;
				step = shaft.Input.Geometry.InternalShaftSteps.List.ElementAt(stepIndex).Body;
			}
			// Without priority for the side in question, the step is looked up but nothing is
			// written.
			if ((entityNumber == 0 && hasPriorityOfShaft) || (entityNumber == 1 && hasPriorityOfWheel))
			{
				// A step that is neither a cylinder nor a cone passes both checks and changes
				// nothing.
				CylinderStepInput cylinderStep = step as CylinderStepInput;
				ConeStepInput coneStep = step as ConeStepInput;
				if (cylinderStep != null)
				{
					// For a cylinder the order is diameter, then surface type, then length.
					// SetShaftDiameter already marks the bore as cylindrical, and the surface call
					// repeats this and spreads Cylinder to all five kinds.
					SetShaftDiameter(cylinderStep.Diameter);
					SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface.Cylinder);
					// Задаем длину вала.
					CommonParameters.ShaftLength.Set(cylinderStep.Length.Value);
				}
				else if (coneStep != null)
				{
					// A cone contributes its mean diameter, so 40 and 30 give 35. SetShaftDiameter
					// resets the bore type to Cylinder, so SetConeParameters and the Cone surface
					// call must come after it for the bore to end up marked as a cone.
					SetShaftDiameter((coneStep.DiameterLeft + coneStep.DiameterRight) / 2);
					// The cone data is wrapped in unit parameters, degrees for the angle and
					// millimetres for sizes. For an internal step entityNumber is 1, so
					// SetConeParameters writes the hub-side custom sizes, while ShaftLength below
					// is still set.
					ConeParameters coneParameters = new ConeParameters
					{
						ConeSide = coneStep.ConeSide,
						ShaftSlopeAngle = new DoubleUnitParameter(coneStep.Angle, StandardUnits.Angle.Deg),
						CustomShaftLeftDiameter = new DoubleUnitParameter(coneStep.DiameterLeft, StandardUnits.Length.Millimeter),
						CustomShaftRightDiameter = new DoubleUnitParameter(coneStep.DiameterRight, StandardUnits.Length.Millimeter),
						CustomShaftLength = new DoubleUnitParameter(coneStep.Length, StandardUnits.Length.Millimeter)
					};
					SetConeParameters(coneParameters, entityNumber);
					SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface.Cone);
					// Задаем длину вала.
					CommonParameters.ShaftLength.Set(coneStep.Length.Value);
				}
			}
		}

		internal void SetHubData(WheelOperation wheel, int hunIndex, int stepIndex)
		{
			// A null wheel leaves all input unchanged.
			if (wheel == null)
			{
				return;
			}
			// Приоритет данных ступицы.
			bool hasPriorityOfWheel = GetBoreDataFromWheel();
			// When the shaft holds priority for the connection diameter, the hub data is ignored
			// entirely.
			if (hasPriorityOfWheel == false)
			{
				return;
			}
			// The bore type is looked up by hunIndex and stepIndex. Only Cylinder is tested, so
			// every other bore type takes the cone path.
			var hubBoreType = wheel.Input.Hub.HubBoreTypes.Get(hunIndex, stepIndex);
			if (hubBoreType == HubBoreType.Cylinder)
			{
				// The diameter is read by hunIndex alone; stepIndex affects only the bore-type
				// lookup.
				SetShaftDiameter(wheel.Input.Hub.InnerDiameters.GetParameter(hunIndex));
				// The parallel-key model receives the hub surface directly, and then again through
				// SetTypeOfConnectedHubSurface, which also updates the other four kinds.
				ParallelKey.Model.TypeOfConnectedHubSurface = TypeOfConnectedSurface.Cylinder;
				// Задаем тип цилиндра после приоритета
				SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cylinder);
			}
			else
			{
				// A cone bore is represented by the mean of its inner left and right diameters, so
				// 42 and 38 give 40.
				SetShaftDiameter((wheel.Input.Hub.InnerLeftDiameters.GetParameter(hunIndex) + wheel.Input.Hub.InnerRightDiameters.GetParameter(hunIndex)) / 2);
				// On this path the SetTypeOfConnectedHubSurface call that follows is what turns
				// the bore type back from the Cylinder that SetShaftDiameter just stored to Cone.
				ParallelKey.Model.TypeOfConnectedHubSurface = TypeOfConnectedSurface.Cone;
				// Задаем тип конуса
				SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cone);
			}
		}

		public void SetShaftDiameter(double diameter)
		{
			// Every diameter write marks the bore as cylindrical. Callers handling a cone must set
			// the cone type afterwards, as SetShaftData and SetHubData do.
			CommonParameters.HubBoreType = HubBoreType.Cylinder;
			CommonParameters.ShaftDiameter = diameter;
			// With IndividualDiameterSettingForKeyTypes on, only the active kind's assembly
			// diameter changes, and an unlisted KeyType writes none. Otherwise all five kinds
			// receive the value, so switching KeyType later keeps the same diameter.
			if (TFlex.Gears.Plugin.Key.CommonSettings.IndividualDiameterSettingForKeyTypes)
			{
				switch (CommonParameters.KeyType)
				{
					case KeyType.Parallel:
						ParallelKey.Assembly.ShaftDiameter.Value = diameter;
						return;

					case KeyType.Woodruff:
						Woodruff.Assembly.ShaftDiameter.Value = diameter;
						return;

					case KeyType.Taper:
						Taper.Assembly.ShaftDiameter.Value = diameter;
						return;

					case KeyType.Tangential:
						Tangential.Assembly.ShaftDiameter.Value = diameter;
						return;

					case KeyType.Cylindrical:
						Cylindrical.Assembly.ShaftDiameter.Value = diameter;
						return;
				}
			}
			else
			{
				ParallelKey.Assembly.ShaftDiameter.Value = diameter;
				Woodruff.Assembly.ShaftDiameter.Value = diameter;
				Taper.Assembly.ShaftDiameter.Value = diameter;
				Tangential.Assembly.ShaftDiameter.Value = diameter;
				Cylindrical.Assembly.ShaftDiameter.Value = diameter;
			}
		}

		/// <summary>
		/// Задать создаваемые шпоночные пазы.
		/// </summary>
		public void SetKeywaysToCreate(KeywaysToCreate keywaysToCreate)
		{
			// Parallel, Woodruff and taper keys store the requested value as given. Tangential
			// keys always store Both. Cylindrical keys keep Both and turn any other request, such
			// as HubKeyway, into ShaftKeyway. An unlisted KeyType throws
			// ArgumentOutOfRangeException.
			var keyType = CommonParameters.KeyType;
			switch (keyType)
			{
				case KeyType.Parallel:
					ParallelKey.Model.KeywaysToCreate = keywaysToCreate;
					return;

				case KeyType.Woodruff:
					Woodruff.Model.KeywaysToCreate = keywaysToCreate;
					return;

				case KeyType.Taper:
					Taper.Model.KeywaysToCreate = keywaysToCreate;
					return;

				case KeyType.Tangential:
					Tangential.Model.KeywaysToCreate = TFlex.Gears.Plugin.Key.KeywaysToCreate.Both;
					return;

				case KeyType.Cylindrical:
					Cylindrical.Model.KeywaysToCreate = keywaysToCreate == TFlex.Gears.Plugin.Key.KeywaysToCreate.Both
						? TFlex.Gears.Plugin.Key.KeywaysToCreate.Both
						: TFlex.Gears.Plugin.Key.KeywaysToCreate.ShaftKeyway;
					return;

				default:
					throw new ArgumentOutOfRangeException(CommonParameters.KeyType.ToString(), CommonParameters.KeyType, null);
			}
		}

		public KeywaysToCreate GetKeywaysToCreate()
		{
			// Tangential and cylindrical keys report Both without reading their stored value, so a
			// cylindrical ShaftKeyway written by the setter does not show through this getter.
			KeyType keyType = CommonParameters.KeyType;
			switch (keyType)
			{
				case KeyType.Parallel:
					return ParallelKey.Model.KeywaysToCreate;
				case KeyType.Woodruff:
					return Woodruff.Model.KeywaysToCreate;
				case KeyType.Taper:
					return Taper.Model.KeywaysToCreate;
				case KeyType.Tangential:
					return TFlex.Gears.Plugin.Key.KeywaysToCreate.Both;
				case KeyType.Cylindrical:
					return TFlex.Gears.Plugin.Key.KeywaysToCreate.Both;
				default:
					throw new ArgumentOutOfRangeException(CommonParameters.KeyType.ToString(), CommonParameters.KeyType, null);
			}
		}

		public KeywaysToCreate GetFreeKeywaysToCreate()
		{
			// Returns exactly what GetKeywaysToCreate returns, with no further filtering.
			return GetKeywaysToCreate();
		}

		/// <summary>
		/// Находится ли шпоночный паз вала занятым.
		/// </summary>
		/// <returns></returns>
		public bool IsShaftKeywayOccupied()
		{
			// A shaft keyway counts as occupied when it is selected either natively or by the
			// plugin. The parallel key keeps these flags on its Model group, the other kinds on
			// their ShaftKeyway group, and an unlisted KeyType gives false.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return ParallelKey.Model.IsNativeShaftSelected || ParallelKey.Model.IsPluginShaftSelected;

				case KeyType.Woodruff:
					return Woodruff.ShaftKeyway.IsNativeShaftSelected || Woodruff.ShaftKeyway.IsPluginShaftSelected;

				case KeyType.Taper:
					return Taper.ShaftKeyway.IsNativeShaftSelected || Taper.ShaftKeyway.IsPluginShaftSelected;

				case KeyType.Tangential:
					return Tangential.ShaftKeyway.IsNativeShaftSelected || Tangential.ShaftKeyway.IsPluginShaftSelected;

				case KeyType.Cylindrical:
					return Cylindrical.ShaftKeyway.IsNativeShaftSelected || Cylindrical.ShaftKeyway.IsPluginShaftSelected;

				default:
					return false;
			}
		}

		public void SetShaftKeywayOccupied(bool isOccupied)
		{
			// Only the plugin flag is written. A natively selected keyway therefore still reads as
			// occupied after passing false, and an unlisted KeyType writes nothing.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					ParallelKey.Model.IsPluginShaftSelected = isOccupied;
					return;
				case KeyType.Woodruff:
					Woodruff.ShaftKeyway.IsPluginShaftSelected = isOccupied;
					return;
				case KeyType.Taper:
					Taper.ShaftKeyway.IsPluginShaftSelected = isOccupied;
					return;
				case KeyType.Tangential:
					Tangential.ShaftKeyway.IsPluginShaftSelected = isOccupied;
					return;
				case KeyType.Cylindrical:
					Cylindrical.ShaftKeyway.IsPluginShaftSelected = isOccupied;
					return;
			}
		}

		/// <summary>
		/// Находится ли шпоночный паз ступицы занятым.
		/// </summary>
		/// <returns></returns>
		public bool IsHubKeywayOccupied()
		{
			// This is the hub-side counterpart of IsShaftKeywayOccupied. The parallel key reads
			// its Model flags, the other kinds read their HubKeyway group, and an unlisted KeyType
			// gives false.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return ParallelKey.Model.IsNativeHubSelected || ParallelKey.Model.IsPluginHubSelected;

				case KeyType.Woodruff:
					return Woodruff.HubKeyway.IsNativeHubSelected || Woodruff.HubKeyway.IsPluginHubSelected;

				case KeyType.Taper:
					return Taper.HubKeyway.IsNativeHubSelected || Taper.HubKeyway.IsPluginHubSelected;

				case KeyType.Tangential:
					return Tangential.HubKeyway.IsNativeHubSelected || Tangential.HubKeyway.IsPluginHubSelected;

				case KeyType.Cylindrical:
					return Cylindrical.HubKeyway.IsNativeHubSelected || Cylindrical.HubKeyway.IsPluginHubSelected;

				default:
					return false;
			}
		}

		public void SetHubKeywayOccupied(bool isOccupied)
		{
			// Only the plugin hub flag changes, so native selection still counts for
			// IsHubKeywayOccupied. An unlisted KeyType writes nothing.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					ParallelKey.Model.IsPluginHubSelected = isOccupied;
					return;
				case KeyType.Woodruff:
					Woodruff.HubKeyway.IsPluginHubSelected = isOccupied;
					return;
				case KeyType.Taper:
					Taper.HubKeyway.IsPluginHubSelected = isOccupied;
					return;
				case KeyType.Tangential:
					Tangential.HubKeyway.IsPluginHubSelected = isOccupied;
					return;
				case KeyType.Cylindrical:
					Cylindrical.HubKeyway.IsPluginHubSelected = isOccupied;
					return;
			}
		}

		public void SetCreateOnlyKey(bool isOnlyKey)
		{
			// The tangential key has no create-only-key flag here, so the call does nothing for it
			// or for an unlisted KeyType.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					ParallelKey.Model.CreateOnlyKey = isOnlyKey;
					return;
				case KeyType.Woodruff:
					Woodruff.Model.CreateOnlyKey = isOnlyKey;
					return;
				case KeyType.Taper:
					Taper.Model.CreateOnlyKey = isOnlyKey;
					return;
				case KeyType.Cylindrical:
					Cylindrical.Model.CreateOnlyKey = isOnlyKey;
					return;
				case KeyType.Tangential:
					return;
			}
		}

		/// <summary>
		/// Задает параметры конуса вала и ориентации меньшего диаметра.
		/// </summary>
		/// <param name="coneParameters"> Геометрия и ориентация конуса. </param>
		/// <param name="entityNumber"> Номер тела. </param>
		public void SetConeParameters(ConeParameters coneParameters, int entityNumber)
		{
			// На случай, если конический паз конечный, т.е. выбран сценарий с автоматическим созданием шпоночного паза.
			CommonParameters.ShaftSlopeAngle = coneParameters.ShaftSlopeAngle;
			// Присваиваем соответствующий тип отверстия.
			CommonParameters.HubBoreType = HubBoreType.Cone;
			// Задание размеров вала.
			CommonParameters.ConeSide = coneParameters.ConeSide;
			// Entity 0 writes the shaft-side custom sizes and entity 1 the hub-side ones. Any
			// other number stops after setting slope angle, bore type and cone side. Both branches
			// overwrite the shared ShaftSlope and ShaftSlopeAngle, so whichever side is written
			// last decides them.
			if (entityNumber == 0)
			{
				CommonParameters.CustomShaftLeftDiameter.Set((double)coneParameters.CustomShaftLeftDiameter);
				CommonParameters.CustomShaftRightDiameter.Set((double)coneParameters.CustomShaftRightDiameter);
				CommonParameters.CustomShaftLength.Set((double)coneParameters.CustomShaftLength);

				// ShaftSlope is length per unit of diameter change: length 50 with diameters 40
				// and 30 gives 50 / |40 − 30| = 5. The absolute value makes the result independent
				// of which end is larger.
				CommonParameters.ShaftSlope.Set(
					(double)coneParameters.CustomShaftLength / Math.Abs((double)coneParameters.CustomShaftLeftDiameter - (double)coneParameters.CustomShaftRightDiameter));

				// Вычисление матоворчески точного значения уклона
				double dSlopeValueSubAngle = CommonParameters.CustomShaftLength.Value / CommonParameters.ShaftSlope.Value;
				// The angle stored here comes from the stored length and slope rather than from
				// the angle passed in. 50 / 5 = 10 recovers the diameter difference, half of it is
				// the radial rise 5 over length 50, and atan2(5, 50) gives about 5.71 degrees.
				CommonParameters.ShaftSlopeAngle.Set(TFlex.Gears.Plugin.Key.Utilities.ToDegrees(Math.Atan2(dSlopeValueSubAngle / 2,
					CommonParameters.CustomShaftLength.Value)));
			}

			if (entityNumber == 1)
			{
				// On the hub side the Shaft-named fields of ConeParameters go into the hub fields.
				// The same formulas then use the hub length: length 30 with diameters 36 and 33
				// gives slope 10 and atan2(1.5, 30), about 2.86 degrees.
				CommonParameters.CustomHubLeftDiameter.Set((double)coneParameters.CustomShaftLeftDiameter);
				CommonParameters.CustomHubRightDiameter.Set((double)coneParameters.CustomShaftRightDiameter);
				CommonParameters.CustomHubLength.Set((double)coneParameters.CustomShaftLength);

				CommonParameters.ShaftSlope.Set(
					(double)coneParameters.CustomShaftLength / Math.Abs((double)coneParameters.CustomShaftLeftDiameter - (double)coneParameters.CustomShaftRightDiameter));

				// Вычисление матоворчески точного значения уклона
				double dSlopeValueSubAngle = CommonParameters.CustomHubLength.Value / CommonParameters.ShaftSlope.Value;
				CommonParameters.ShaftSlopeAngle.Set(TFlex.Gears.Plugin.Key.Utilities.ToDegrees(Math.Atan2(dSlopeValueSubAngle / 2,
					CommonParameters.CustomHubLength.Value)));
			}
		}

		/// <summary>
		/// Задать левый и правый диаметры конусного отверстия ступицы.
		/// </summary>
		/// <param name="leftDiameter"> Левый диаметр. </param>
		/// <param name="rightDiameter"> Правый диаметр. </param>
		public void SetHubBoreDiameters(double leftDiameter, double rightDiameter)
		{
			// Marks the bore as a cone and stores both hub diameters, but leaves hub length, slope
			// and angle as they were. SetHubSurfaceParameters is the variant that also recomputes
			// those.
			CommonParameters.HubBoreType = HubBoreType.Cone;
			CommonParameters.CustomHubLeftDiameter.Set(leftDiameter);
			CommonParameters.CustomHubRightDiameter.Set(rightDiameter);
		}

		public void SetBoreParameters()
		{
		}

		/// <summary>
		/// Задать, что зацепление выполняется по валу по цили.
		/// </summary>
		public void SetTypeOfConnectedShaftSurface(TypeOfConnectedSurface surface)
		{
			// Anything other than Cylinder maps to a Cone bore. The surface is written to all five
			// kinds whatever KeyType is, so switching KeyType later keeps the choice.
			CommonParameters.HubBoreType = surface == TypeOfConnectedSurface.Cylinder ? HubBoreType.Cylinder : HubBoreType.Cone;
			ParallelKey.Model.TypeOfConnectedShaftSurface = surface;
			Woodruff.Model.TypeOfConnectedShaftSurface = surface;
			Taper.Model.TypeOfConnectedShaftSurface = surface;
			Tangential.Model.TypeOfConnectedShaftSurface = surface;
			Cylindrical.Model.TypeOfConnectedShaftSurface = surface;
		}

		public void SetShaftSurfaceParameters(HubBoreType surface, double leftDiameter, double rightDiameter, double length)
		{
			// Unlike SetConeParameters, the slope here uses the signed difference right − left.
			// Left 30, right 40 and length 50 give slope 5 and atan2(5, 50), about 5.71 degrees,
			// while a larger left end yields a negative slope and angle. The surface argument goes
			// to HubBoreType unchecked.
			CommonParameters.HubBoreType = surface;
			CommonParameters.CustomShaftLength.Set(length);
			CommonParameters.CustomShaftLeftDiameter.Set(leftDiameter);
			CommonParameters.CustomShaftRightDiameter.Set(rightDiameter);
			CommonParameters.ShaftSlope.Set(length / (rightDiameter - leftDiameter));
			CommonParameters.ShaftSlopeAngle.Set(TFlex.Gears.Plugin.Key.Utilities.ToDegrees(Math.Atan2((rightDiameter - leftDiameter) / 2, length)));
		}

		public void SetHubSurfaceParameters(HubBoreType surface, double leftDiameter, double rightDiameter, double length)
		{
			// The hub variant writes the hub sizes but the same shared ShaftSlope and
			// ShaftSlopeAngle as the shaft variant, so whichever of the two runs last decides the
			// slope.
			CommonParameters.HubBoreType = surface;
			CommonParameters.CustomHubLength.Set(length);
			CommonParameters.CustomHubLeftDiameter.Set(leftDiameter);
			CommonParameters.CustomHubRightDiameter.Set(rightDiameter);
			CommonParameters.ShaftSlope.Set(length / (rightDiameter - leftDiameter));
			CommonParameters.ShaftSlopeAngle.Set(TFlex.Gears.Plugin.Key.Utilities.ToDegrees(Math.Atan2((rightDiameter - leftDiameter) / 2, length)));
		}

		/// <summary>
		/// Задать, что зацепление выполняется по ступице по цили.
		/// </summary>
		public void SetTypeOfConnectedHubSurface(TypeOfConnectedSurface surface)
		{
			// This is the hub-side twin of SetTypeOfConnectedShaftSurface: the same mapping to the
			// shared bore type, written to all five kinds regardless of KeyType.
			CommonParameters.HubBoreType = surface == TypeOfConnectedSurface.Cylinder ? HubBoreType.Cylinder : HubBoreType.Cone;
			ParallelKey.Model.TypeOfConnectedHubSurface = surface;
			Woodruff.Model.TypeOfConnectedHubSurface = surface;
			Taper.Model.TypeOfConnectedHubSurface = surface;
			Tangential.Model.TypeOfConnectedHubSurface = surface;
			Cylindrical.Model.TypeOfConnectedHubSurface = surface;
		}

		public HubBoreType GetBoreType()
		{
			// The shared bore type reflects whichever of SetShaftDiameter, SetConeParameters, the
			// surface setters or SetHubBoreDiameters ran last.
			return CommonParameters.HubBoreType;
		}

		/// <summary>
		/// Получить диаметр посадки шпонки.
		/// </summary>
		/// <returns> Возвращает диаметр посадки шпонки. </returns>
		public DoubleUnitParameter GetShaftDiameter()
		{
			// Reads the active kind's assembly diameter. With IndividualDiameterSettingForKeyTypes
			// on, kinds can hold different diameters, because SetShaftDiameter then updates only
			// the active one.
			KeyType keyType = CommonParameters.KeyType;
			switch (keyType)
			{
				case KeyType.Parallel:
					return ParallelKey.Assembly.ShaftDiameter;
				case KeyType.Woodruff:
					return Woodruff.Assembly.ShaftDiameter;
				case KeyType.Taper:
					return Taper.Assembly.ShaftDiameter;
				case KeyType.Tangential:
					return Tangential.Assembly.ShaftDiameter;
				case KeyType.Cylindrical:
					return Cylindrical.Assembly.ShaftDiameter;
				default:
					throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
			}
		}

		/// <summary>
		/// Возвращает значения конусности.
		/// </summary>
		/// <returns>Конусность вала и вктора ориентации.</returns>
		public ConeParameters GetShaftConeParameters(int entityNumber)
		{
			// Builds a new ConeParameters from the shared state. Entity 0 takes the shaft-side
			// custom sizes, and any other number takes the hub-side sizes, placed in the
			// Shaft-named fields. Slope angle and cone side are shared, so both sides report the
			// same values.
			ConeParameters coneParameters = new ConeParameters();
			if (entityNumber == 0)
			{
				coneParameters.CustomShaftLeftDiameter = CommonParameters.CustomShaftLeftDiameter;
				coneParameters.CustomShaftRightDiameter = CommonParameters.CustomShaftRightDiameter;
				coneParameters.CustomShaftLength = CommonParameters.CustomShaftLength;
			}
			else
			{
				coneParameters.CustomShaftLeftDiameter = CommonParameters.CustomHubLeftDiameter;
				coneParameters.CustomShaftRightDiameter = CommonParameters.CustomHubRightDiameter;
				coneParameters.CustomShaftLength = CommonParameters.CustomHubLength;
			}
			coneParameters.ShaftSlopeAngle = CommonParameters.ShaftSlopeAngle;
			coneParameters.ConeSide = CommonParameters.ConeSide;

			return coneParameters;
		}

		public bool GetBoreDataFromWheel()
		{
			// The wheel supplies bore data unless all three of these hold: the shaft leads
			// binding, a shaft parent exists (non-zero proxy id), and the global setting gives the
			// shaft priority for the connection diameter. If any one fails, the result is true.
			return !(CommonParameters.LeadingEntityOnBinding == LeadingEntityOnBinding.Shaft
			         && CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId != 0
			         && TFlex.Gears.Plugin.Key.CommonSettings.DoesShaftHasPriorityToSetConnectionDiameter);
		}

		public bool GetShaftStepDataFromShaft()
		{
			// The shaft supplies step data unless the hub leads binding and a hub parent exists.
			// Unlike GetBoreDataFromWheel, no global setting is consulted.
			return !(CommonParameters.LeadingEntityOnBinding == LeadingEntityOnBinding.Hub && CommonParameters.KeyCreationInfo.HubParent.ParentProxyId != 0);
		}

		public void SetKeywaysToCreate(bool isOuterMasterSideToCreateKeyway)
		{
			// Unlike the KeywaysToCreate overload, this writes all five kinds regardless of
			// KeyType. True limits parallel, Woodruff and taper keys to the shaft keyway, false
			// limits them to the hub keyway, and tangential and cylindrical keys always get Both.
			if (isOuterMasterSideToCreateKeyway)
			{
				// Создать только паз вала: исходя из того, что ведущее тело подключено к валу.
				ParallelKey.Model.KeywaysToCreate = KeywaysToCreate.ShaftKeyway;
				Woodruff.Model.KeywaysToCreate = KeywaysToCreate.ShaftKeyway;
				Taper.Model.KeywaysToCreate = KeywaysToCreate.ShaftKeyway;
				Tangential.Model.KeywaysToCreate = KeywaysToCreate.Both;
				Cylindrical.Model.KeywaysToCreate = KeywaysToCreate.Both;
			}
			else
			{
				// Создать только паз ступицы: исходя из того, что ведущее тело подключено к ступице.
				ParallelKey.Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;
				Woodruff.Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;
				Taper.Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;
				Tangential.Model.KeywaysToCreate = KeywaysToCreate.Both;
				Cylindrical.Model.KeywaysToCreate = KeywaysToCreate.Both;
			}
		}

		public void SetHubLength(double length)
		{
			// The hub length goes into the shared hub, auto and custom lengths and into each
			// kind's own hub field, so every kind sees the same value whichever is active.
			ParallelKey.Assembly.HubLength = length;
			CommonParameters.HubLength.Value = length;
			CommonParameters.AutoHubLength.Value = length;
			CommonParameters.CustomHubLength.Value = length;
			Woodruff.HubKeyway.HubLength = length;
			Taper.HubKeyway.HubLength = length;
			Tangential.HubKeyway.HubLength = length;
			Cylindrical.HubKeyway.HubLength = length;
		}

		public void SetShaftLength(double length)
		{
			// The shaft length reaches the parallel assembly, the tangential shaft keyway, the
			// shared and custom shaft lengths and the Woodruff custom shaft length. The taper and
			// cylindrical groups are not written here.
			ParallelKey.Assembly.ShaftStepLength = length;
			Tangential.ShaftKeyway.ShaftStepLength = length;
			CommonParameters.ShaftLength.Set(length);
			CommonParameters.CustomShaftLength.Value = length;
			Woodruff.ShaftKeyway.CustomShaftLength.Value = length;
		}

		public void SetIfHubReversed(bool isReversed)
		{
			// Stores only the reversed flag on the connected hub plugin entity; nothing is
			// recalculated.
			CommonParameters.ConnectedHubPluginEntity.IsReversed = isReversed;
		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Отображает входные данные состояния операции устаревшего состояния,
		/// указанного параметром <paramref name="oldVersion"/>, которое было прежде
		/// установки нового состояния операции.
		/// </summary>
		/// <param name="oldVersion"> Состояние операции, которое было прежде установки нового состояния операции.</param>
		/// <param name="deserializerEvents"> Содержит делегата вызывающего метод OperationStateUpgrade 
		/// операции для обратной совместимости. </param>
		public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
		{
		}

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// Предоставляет представление исходных данных в виде перечисления всех входных параметров.
		/// </summary>
		/// <returns>Перечисление всех входных параметров.</returns>
		public IEnumerable<InputParameter> GetInputParameters()
		{
			// This is a lazy iterator: each parameter is read from its group when that item is
			// requested, so replaced groups show up. The order runs through the geometry of
			// parallel, tangential, cylindrical, Woodruff and taper keys, then the tolerances,
			// then common, operating and strength values. InitializeHolders numbers holders by
			// this order.
			yield return ParallelKey.Assembly.AngleBetweenKeyAssembles;
			yield return ParallelKey.Assembly.ShaftDiameter;
			yield return ParallelKey.Assembly.ShaftSlopeAngle;
			yield return ParallelKey.Assembly.ShaftSlope;
			yield return ParallelKey.Assembly.AngleOfKeyRotation;
			yield return ParallelKey.Assembly.KeyOffsetAgainstBase;
			yield return ParallelKey.Assembly.CustomHeight;
			yield return ParallelKey.Assembly.CustomWidth;
			yield return ParallelKey.Assembly.CustomLength;
			yield return ParallelKey.Key.EdgeRemovalValue;
			yield return ParallelKey.ShaftKeyway.ShaftKeywayLength;
			yield return ParallelKey.ShaftKeyway.ShaftKeywayPrototypeLength;
			yield return ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase;
			yield return ParallelKey.ShaftKeyway.ShaftKeywayMinXOffset;
			yield return ParallelKey.ShaftKeyway.ShaftKeywayEdgeRemovalValue;
			yield return ParallelKey.ShaftKeyway.ShaftKeywayHeight;
			yield return ParallelKey.ShaftKeyway.CustomShaftLeftDiameter;
			yield return ParallelKey.ShaftKeyway.CustomShaftRightDiameter;
			yield return ParallelKey.ShaftKeyway.CustomShaftLength;
			yield return ParallelKey.HubKeyway.HubKeywayLength;
			yield return ParallelKey.HubKeyway.HubKeywayEdgeRemovalValue;
			yield return ParallelKey.HubKeyway.HubKeywayHeight;
			yield return ParallelKey.HubKeyway.CustomHubLeftDiameter;
			yield return ParallelKey.HubKeyway.CustomHubRightDiameter;
			yield return ParallelKey.HubKeyway.CustomHubLength;
			yield return ParallelKey.Tool.CutterToolDiameter;
			yield return ParallelKey.Tool.CutterToolHeight;

			yield return Tangential.Assembly.ShaftDiameter;
			yield return Tangential.Assembly.KeyLength;
			yield return Tangential.Key.EdgeRemovalValue;
			yield return Tangential.ShaftKeyway.ShaftKeywayEdgeRemovalValue;
			yield return Tangential.HubKeyway.HubKeywayLength;
			yield return Tangential.HubKeyway.HubKeywayEdgeRemovalValue;
			yield return Tangential.Tool.CutterToolDiameter;
			yield return Tangential.Tool.CutterToolHeight;
			yield return Tangential.Assembly.KeyOffsetAgainstBase;
			yield return Tangential.Assembly.AngleOfKeyRotation;
			yield return Tangential.Key.KeySlopeValue;
			yield return Tangential.Assembly.CustomHeight;
			yield return Tangential.Assembly.CustomWidth;
			yield return Tangential.Assembly.CustomLength;
			yield return Tangential.ShaftKeyway.CustomShaftKeywayThickness;
			yield return Tangential.ShaftKeyway.ShaftKeywayLength;
			yield return Tangential.ShaftKeyway.ShaftKeywayPrototypeLength;
			yield return Tangential.ShaftKeyway.ShaftKeywayOffsetAgainstBase;

			yield return Cylindrical.Assembly.ShaftDiameter;
			yield return Cylindrical.Assembly.NumberOfKeys;
			yield return Cylindrical.Assembly.AngleOfKeyRotation;
			yield return Cylindrical.Assembly.KeyOffsetAgainstBase;
			yield return Cylindrical.Tool.ToolKeywayLength;
			yield return Cylindrical.Tool.ToolShaftKeywayLength;
			yield return Cylindrical.Tool.ToolHubKeywayLength;
			yield return Cylindrical.Assembly.CustomDiameter;
			yield return Cylindrical.Assembly.CustomLength;
			yield return Cylindrical.Assembly.CustomFacetVertical;
			yield return Cylindrical.Assembly.CustomFacetHorizontal;

			yield return Woodruff.Assembly.ShaftDiameter;
			yield return Woodruff.Assembly.ShaftSlopeAngle;
			yield return Woodruff.Assembly.ShaftSlope;
			yield return Woodruff.Assembly.AngleOfKeyRotation;
			yield return Woodruff.Assembly.KeyOffsetAgainstBase;
			yield return Woodruff.Key.EdgeRemovalValue;
			yield return Woodruff.ShaftKeyway.ShaftKeywayOffsetAgaistBase;
			yield return Woodruff.ShaftKeyway.ShaftKeywayEdgeRemovalValue;
			yield return Woodruff.ShaftKeyway.ShaftKeywayHeight;
			yield return Woodruff.HubKeyway.HubKeywayLength;
			yield return Woodruff.HubKeyway.HubKeywayEdgeRemovalValue;
			yield return Woodruff.HubKeyway.HubKeywayHeight;
			yield return Woodruff.Assembly.CustomHeight;
			yield return Woodruff.Assembly.CustomWidth;
			yield return Woodruff.Assembly.CustomDiameter;
			yield return Woodruff.Assembly.CustomWhitneyOffset;
			yield return Woodruff.ShaftKeyway.CustomShaftLeftDiameter;
			yield return Woodruff.ShaftKeyway.CustomShaftRightDiameter;
			yield return Woodruff.ShaftKeyway.CustomShaftLength;
			yield return Woodruff.HubKeyway.CustomHubLeftDiameter;
			yield return Woodruff.HubKeyway.CustomHubRightDiameter;
			yield return Woodruff.HubKeyway.CustomHubLength;

			yield return Taper.Assembly.ShaftDiameter;
			yield return Taper.Assembly.AngleOfKeyRotation;
			yield return Taper.Assembly.KeyOffsetAgainstBase;
			yield return Taper.Key.EdgeRemovalValue;
			yield return Taper.ShaftKeyway.ShaftKeywayLength;
			yield return Taper.ShaftKeyway.ShaftKeywayPrototypeLength;
			yield return Taper.ShaftKeyway.ShaftKeywayOffsetAgainstBase;
			yield return Taper.ShaftKeyway.ShaftKeywayMinXOffset;
			yield return Taper.ShaftKeyway.ShaftKeywayHeight_t1;
			yield return Taper.ShaftKeyway.ShaftKeywayEdgeRemovalValue;
			yield return Taper.HubKeyway.HubKeywayLength;
			yield return Taper.HubKeyway.HubKeywayHeight_t2;
			yield return Taper.HubKeyway.HubKeywayEdgeRemovalValue;
			yield return Taper.Tool.CutterToolDiameter;
			yield return Taper.Tool.CutterToolHeight;
			yield return Taper.Key.KeySlopeValue;
			yield return Taper.Assembly.CustomHeight;
			yield return Taper.Assembly.CustomWidth;
			yield return Taper.Assembly.CustomLength;
			yield return Taper.Assembly.CustomGibHeadHeight;
			yield return Taper.Assembly.CustomGibHeadLength;
			yield return Taper.Assembly.CustomGibHeadFacetVertical;
			yield return Taper.Assembly.CustomGibHeadFacetHorizontal;
			yield return Taper.Assembly.CustomFootRadius;

			// Each tolerance item contributes six values in the same order: lower, nominal, upper,
			// lower limit, mean and upper limit.
			yield return ParallelKey.Tolerances.Parameters.KeyWidth.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.KeyWidth.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.KeyWidth.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.KeyWidth.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.KeyWidth.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.KeyWidth.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.KeyHeight.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.KeyHeight.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.KeyHeight.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.KeyHeight.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.KeyHeight.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.KeyHeight.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.KeyLength.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.KeyLength.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.KeyLength.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.KeyLength.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.KeyLength.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.KeyLength.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayLength.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayLength.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayLength.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayLength.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.HubKeywayWidth.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayWidth.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayWidth.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayWidth.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.HubKeywayHeight.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayHeight.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayHeight.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayHeight.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.ShaftDiameter.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftDiameter.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftDiameter.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftDiameter.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.HubDiameter.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.HubDiameter.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.HubDiameter.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.HubDiameter.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.HubDiameter.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.HubDiameter.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayFacet.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayFacet.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayFacet.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayFacet.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayFacet.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.ShaftKeywayFacet.UpperLimitValue;

			yield return ParallelKey.Tolerances.Parameters.HubKeywayFacet.LowerValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayFacet.NominalValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayFacet.UpperValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayFacet.LowerLimitValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayFacet.MeanValue;
			yield return ParallelKey.Tolerances.Parameters.HubKeywayFacet.UpperLimitValue;

			//Woodruff
			yield return Woodruff.Tolerances.Parameters.KeyWidth.LowerValue;
			yield return Woodruff.Tolerances.Parameters.KeyWidth.NominalValue;
			yield return Woodruff.Tolerances.Parameters.KeyWidth.UpperValue;
			yield return Woodruff.Tolerances.Parameters.KeyWidth.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.KeyWidth.MeanValue;
			yield return Woodruff.Tolerances.Parameters.KeyWidth.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.KeyHeight.LowerValue;
			yield return Woodruff.Tolerances.Parameters.KeyHeight.NominalValue;
			yield return Woodruff.Tolerances.Parameters.KeyHeight.UpperValue;
			yield return Woodruff.Tolerances.Parameters.KeyHeight.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.KeyHeight.MeanValue;
			yield return Woodruff.Tolerances.Parameters.KeyHeight.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.KeyDiameter.LowerValue;
			yield return Woodruff.Tolerances.Parameters.KeyDiameter.NominalValue;
			yield return Woodruff.Tolerances.Parameters.KeyDiameter.UpperValue;
			yield return Woodruff.Tolerances.Parameters.KeyDiameter.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.KeyDiameter.MeanValue;
			yield return Woodruff.Tolerances.Parameters.KeyDiameter.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.ShaftKeywayWidth.LowerValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayWidth.NominalValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayWidth.UpperValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayWidth.MeanValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.ShaftKeywayHeight.LowerValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayHeight.NominalValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayHeight.UpperValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayHeight.MeanValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.LowerValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.NominalValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.UpperValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.MeanValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayDiameter.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.HubKeywayWidth.LowerValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayWidth.NominalValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayWidth.UpperValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayWidth.MeanValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.HubKeywayHeight.LowerValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayHeight.NominalValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayHeight.UpperValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayHeight.MeanValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.ShaftKeywayFacet.LowerValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayFacet.NominalValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayFacet.UpperValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayFacet.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayFacet.MeanValue;
			yield return Woodruff.Tolerances.Parameters.ShaftKeywayFacet.UpperLimitValue;

			yield return Woodruff.Tolerances.Parameters.HubKeywayFacet.LowerValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayFacet.NominalValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayFacet.UpperValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayFacet.LowerLimitValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayFacet.MeanValue;
			yield return Woodruff.Tolerances.Parameters.HubKeywayFacet.UpperLimitValue;
			
			//Taper
			yield return Taper.Tolerances.Parameters.KeyWidth.LowerValue;
			yield return Taper.Tolerances.Parameters.KeyWidth.NominalValue;
			yield return Taper.Tolerances.Parameters.KeyWidth.UpperValue;
			yield return Taper.Tolerances.Parameters.KeyWidth.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.KeyWidth.MeanValue;
			yield return Taper.Tolerances.Parameters.KeyWidth.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.KeyHeight.LowerValue;
			yield return Taper.Tolerances.Parameters.KeyHeight.NominalValue;
			yield return Taper.Tolerances.Parameters.KeyHeight.UpperValue;
			yield return Taper.Tolerances.Parameters.KeyHeight.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.KeyHeight.MeanValue;
			yield return Taper.Tolerances.Parameters.KeyHeight.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.KeyLength.LowerValue;
			yield return Taper.Tolerances.Parameters.KeyLength.NominalValue;
			yield return Taper.Tolerances.Parameters.KeyLength.UpperValue;
			yield return Taper.Tolerances.Parameters.KeyLength.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.KeyLength.MeanValue;
			yield return Taper.Tolerances.Parameters.KeyLength.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.KeySlope.LowerValue;
			yield return Taper.Tolerances.Parameters.KeySlope.NominalValue;
			yield return Taper.Tolerances.Parameters.KeySlope.UpperValue;
			yield return Taper.Tolerances.Parameters.KeySlope.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.KeySlope.MeanValue;
			yield return Taper.Tolerances.Parameters.KeySlope.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.KeyBottomRadius.LowerValue;
			yield return Taper.Tolerances.Parameters.KeyBottomRadius.NominalValue;
			yield return Taper.Tolerances.Parameters.KeyBottomRadius.UpperValue;
			yield return Taper.Tolerances.Parameters.KeyBottomRadius.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.KeyBottomRadius.MeanValue;
			yield return Taper.Tolerances.Parameters.KeyBottomRadius.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.ShaftKeywayWidth.LowerValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayWidth.NominalValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayWidth.UpperValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayWidth.MeanValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.ShaftKeywayHeight.LowerValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayHeight.NominalValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayHeight.UpperValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayHeight.MeanValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.ShaftKeywayLength.LowerValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayLength.NominalValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayLength.UpperValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayLength.MeanValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.HubKeywayWidth.LowerValue;
			yield return Taper.Tolerances.Parameters.HubKeywayWidth.NominalValue;
			yield return Taper.Tolerances.Parameters.HubKeywayWidth.UpperValue;
			yield return Taper.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.HubKeywayWidth.MeanValue;
			yield return Taper.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.HubKeywayHeight.LowerValue;
			yield return Taper.Tolerances.Parameters.HubKeywayHeight.NominalValue;
			yield return Taper.Tolerances.Parameters.HubKeywayHeight.UpperValue;
			yield return Taper.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.HubKeywayHeight.MeanValue;
			yield return Taper.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.ShaftDiameter.LowerValue;
			yield return Taper.Tolerances.Parameters.ShaftDiameter.NominalValue;
			yield return Taper.Tolerances.Parameters.ShaftDiameter.UpperValue;
			yield return Taper.Tolerances.Parameters.ShaftDiameter.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.ShaftDiameter.MeanValue;
			yield return Taper.Tolerances.Parameters.ShaftDiameter.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.HubDiameter.LowerValue;
			yield return Taper.Tolerances.Parameters.HubDiameter.NominalValue;
			yield return Taper.Tolerances.Parameters.HubDiameter.UpperValue;
			yield return Taper.Tolerances.Parameters.HubDiameter.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.HubDiameter.MeanValue;
			yield return Taper.Tolerances.Parameters.HubDiameter.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.ShaftKeywayFacet.LowerValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayFacet.NominalValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayFacet.UpperValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayFacet.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayFacet.MeanValue;
			yield return Taper.Tolerances.Parameters.ShaftKeywayFacet.UpperLimitValue;

			yield return Taper.Tolerances.Parameters.HubKeywayFacet.LowerValue;
			yield return Taper.Tolerances.Parameters.HubKeywayFacet.NominalValue;
			yield return Taper.Tolerances.Parameters.HubKeywayFacet.UpperValue;
			yield return Taper.Tolerances.Parameters.HubKeywayFacet.LowerLimitValue;
			yield return Taper.Tolerances.Parameters.HubKeywayFacet.MeanValue;
			yield return Taper.Tolerances.Parameters.HubKeywayFacet.UpperLimitValue;
			
			//------------------Tangential-------------------------
			yield return Tangential.Tolerances.Parameters.KeyWidth.LowerValue;
			yield return Tangential.Tolerances.Parameters.KeyWidth.NominalValue;
			yield return Tangential.Tolerances.Parameters.KeyWidth.UpperValue;
			yield return Tangential.Tolerances.Parameters.KeyWidth.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.KeyWidth.MeanValue;
			yield return Tangential.Tolerances.Parameters.KeyWidth.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.KeyHeight.LowerValue;
			yield return Tangential.Tolerances.Parameters.KeyHeight.NominalValue;
			yield return Tangential.Tolerances.Parameters.KeyHeight.UpperValue;
			yield return Tangential.Tolerances.Parameters.KeyHeight.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.KeyHeight.MeanValue;
			yield return Tangential.Tolerances.Parameters.KeyHeight.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.KeyLength.LowerValue;
			yield return Tangential.Tolerances.Parameters.KeyLength.NominalValue;
			yield return Tangential.Tolerances.Parameters.KeyLength.UpperValue;
			yield return Tangential.Tolerances.Parameters.KeyLength.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.KeyLength.MeanValue;
			yield return Tangential.Tolerances.Parameters.KeyLength.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.KeySlope.LowerValue;
			yield return Tangential.Tolerances.Parameters.KeySlope.NominalValue;
			yield return Tangential.Tolerances.Parameters.KeySlope.UpperValue;
			yield return Tangential.Tolerances.Parameters.KeySlope.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.KeySlope.MeanValue;
			yield return Tangential.Tolerances.Parameters.KeySlope.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.ShaftKeywayWidth.LowerValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayWidth.NominalValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayWidth.UpperValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayWidth.MeanValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.ShaftKeywayHeight.LowerValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayHeight.NominalValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayHeight.UpperValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayHeight.MeanValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.ShaftKeywayLength.LowerValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayLength.NominalValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayLength.UpperValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayLength.MeanValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.HubKeywayWidth.LowerValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayWidth.NominalValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayWidth.UpperValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayWidth.MeanValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.HubKeywayHeight.LowerValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayHeight.NominalValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayHeight.UpperValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayHeight.MeanValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.ShaftKeywayFacet.LowerValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayFacet.NominalValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayFacet.UpperValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayFacet.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayFacet.MeanValue;
			yield return Tangential.Tolerances.Parameters.ShaftKeywayFacet.UpperLimitValue;

			yield return Tangential.Tolerances.Parameters.HubKeywayFacet.LowerValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayFacet.NominalValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayFacet.UpperValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayFacet.LowerLimitValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayFacet.MeanValue;
			yield return Tangential.Tolerances.Parameters.HubKeywayFacet.UpperLimitValue;

			//----------------------------Cylindrical---------------
			yield return Cylindrical.Tolerances.Parameters.KeyDiameter.LowerValue;
			yield return Cylindrical.Tolerances.Parameters.KeyDiameter.NominalValue;
			yield return Cylindrical.Tolerances.Parameters.KeyDiameter.UpperValue;
			yield return Cylindrical.Tolerances.Parameters.KeyDiameter.LowerLimitValue;
			yield return Cylindrical.Tolerances.Parameters.KeyDiameter.MeanValue;
			yield return Cylindrical.Tolerances.Parameters.KeyDiameter.UpperLimitValue;

			yield return Cylindrical.Tolerances.Parameters.KeyLength.LowerValue;
			yield return Cylindrical.Tolerances.Parameters.KeyLength.NominalValue;
			yield return Cylindrical.Tolerances.Parameters.KeyLength.UpperValue;
			yield return Cylindrical.Tolerances.Parameters.KeyLength.LowerLimitValue;
			yield return Cylindrical.Tolerances.Parameters.KeyLength.MeanValue;
			yield return Cylindrical.Tolerances.Parameters.KeyLength.UpperLimitValue;

			yield return Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.LowerValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.UpperValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.MeanValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue;

			yield return Cylindrical.Tolerances.Parameters.ShaftKeywayLength.LowerValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftKeywayLength.NominalValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftKeywayLength.UpperValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftKeywayLength.MeanValue;
			yield return Cylindrical.Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue;

			yield return Cylindrical.Tolerances.Parameters.HubKeywayLength.LowerValue;
			yield return Cylindrical.Tolerances.Parameters.HubKeywayLength.NominalValue;
			yield return Cylindrical.Tolerances.Parameters.HubKeywayLength.UpperValue;
			yield return Cylindrical.Tolerances.Parameters.HubKeywayLength.LowerLimitValue;
			yield return Cylindrical.Tolerances.Parameters.HubKeywayLength.MeanValue;
			yield return Cylindrical.Tolerances.Parameters.HubKeywayLength.UpperLimitValue;
			
			// The shared cone parameters follow the last tolerance group. ShaftSlopeNominal is
			// placed at the very end, after the strength inputs, so it receives the highest holder
			// id.
			yield return CommonParameters.ShaftSlopeAngle;
			yield return CommonParameters.ShaftSlope;
			yield return CommonParameters.CustomShaftLeftDiameter;
			yield return CommonParameters.CustomShaftRightDiameter;
			yield return CommonParameters.CustomShaftLength;
			yield return CommonParameters.CustomHubLeftDiameter;
			yield return CommonParameters.CustomHubRightDiameter;
			yield return CommonParameters.CustomHubLength;
			yield return OperatingCharacteristics.Power;
			yield return OperatingCharacteristics.RotationSpeed;
			yield return OperatingCharacteristics.Torque;
			yield return Strength.SafetyFactor;
			yield return Strength.KeySafetyFactor;
			yield return Strength.ShaftSafetyFactor;
			yield return Strength.HubSafetyFactor;
			yield return Strength.KeyMaterialStressLimit;
			yield return Strength.ShaftMaterialStressLimit;
			yield return Strength.HubMaterialStressLimit;
			yield return Strength.FrictionFactor;
			yield return Strength.OverloadFactor;
			yield return Strength.ActiveKeyLengthOnShaft;
			yield return Strength.ActiveKeyLengthOnHub;
			yield return Strength.MaximumTorque;
			yield return Strength.FrictionTorque;
			yield return Strength.DynamicFactor_KA;
			yield return Strength.MaximumReverseTorque;
			yield return Strength.FrequencyOfReverses;
			yield return Strength.FrequencyOfTorquePeaks;
			yield return Strength.ShaftKeywayEdgeFacet_S1;
			yield return Strength.HubKeywayEdgeFacet_S2;
			yield return Strength.HubBigDiameter_D2;
			yield return Strength.HubSmallDiameter_D1;
			yield return Strength.DistanceToForceLoadPoint_a0;
			yield return Strength.ActiveHubLength_c;
			yield return Strength.HubLength_c0;
			yield return Strength.HubLength_c1;
			yield return Strength.LoadPointPosition;
			yield return Strength.InnerShaftDiameter;
			yield return Strength.KeyNotchFactor;
			yield return Strength.ShaftNotchFactor;

			// Calculation precision and the number of graphic points are listed with the strength
			// inputs and get holders like any other parameter.
			yield return Strength.CalculationPrecision;
			yield return Strength.NumberOfGraphicPoints;

			yield return CommonParameters.ShaftSlopeNominal;
		}

		public void Assign(KeyJointInput other)
		{
			// Copies group by group from other, starting with the shared parameters, and each
			// group's own Assign decides what is taken. A null other throws NullReferenceException
			// at the first access.
			CommonParameters.Assign(other.CommonParameters);
			ParallelKey.Assign(other.ParallelKey);
			Woodruff.Assign(other.Woodruff);
			Taper.Assign(other.Taper);
			Tangential.Assign(other.Tangential);
			Cylindrical.Assign(other.Cylindrical);
			OperatingCharacteristics.Assign(other.OperatingCharacteristics);
			Strength.Assign(other.Strength);
		}

		internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
		{
			// The shared parameters are recalculated before the active kind's group, and only that
			// one kind follows. An unlisted KeyType throws ArgumentOutOfRangeException after the
			// shared step has already run.
			CommonParameters.RecalculateStandardItems(data);
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					ParallelKey.RecalculateStandardItems(data);
					break;
				case KeyType.Woodruff:
					Woodruff.RecalculateStandardItems(data);
					break;
				case KeyType.Taper:
					Taper.RecalculateStandardItems(data);
					break;
				case KeyType.Tangential:
					Tangential.RecalculateStandardItems(data);
					break;
				case KeyType.Cylindrical:
					Cylindrical.RecalculateStandardItems(data);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		internal void CheckIfPluginEntitySelected(KeyTypeModelData data)
		{
			// Only parallel keys support this check; any other KeyType throws
			// ArgumentOutOfRangeException.
			if (CommonParameters.KeyType == KeyType.Parallel)
			{
				ParallelKey.CheckIfPluginEntitySelected(data);
			}
			else
			{
				throw new ArgumentOutOfRangeException(CommonParameters.KeyType.ToString(), CommonParameters.KeyType, string.Empty);
			}
		}

		internal void UpdateStandardItems(KeyTypeModelData data, bool isUndo = false)
		{
			// Cone changes are applied to the shared parameters first, with null as the second
			// argument. The active kind then updates its standard items, with isUndo passed on
			// unchanged.
			CommonParameters.CalculateConeChanges(data, null);
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					ParallelKey.UpdateStandardItems(data, isUndo);
					break;
				case KeyType.Woodruff:
					Woodruff.UpdateStandardItems(data, isUndo);
					break;
				case KeyType.Taper:
					Taper.UpdateStandardItems(data, isUndo);
					break;
				case KeyType.Tangential:
					Tangential.UpdateStandardItems(data, isUndo);
					break;
				case KeyType.Cylindrical:
					Cylindrical.UpdateStandardItems(data, isUndo);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		internal void RecalculateLengths()
		{
			// Rebuilds the kind's list of available lengths, finds a new index for the previous
			// key length, and takes the current length from that index. Only parallel, taper and
			// cylindrical keys have this; Woodruff and tangential keys throw. ElementAt throws if
			// the index falls outside the rebuilt list.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					ParallelKey.Assembly.AvailableLengths = ParallelKey.CollectLengths();
					ParallelKey.Assembly.LengthNumber = ParallelKey.FindCurrentKeyLengthNewIndex(ParallelKey.Key.PreviousKeyLength);
					// Задание текущей длины призматической шпонки.
					ParallelKey.Assembly.CurrentLength = ParallelKey.Assembly.AvailableLengths.ElementAt(ParallelKey.Assembly.LengthNumber);
					break;
				case KeyType.Taper:
					Taper.Assembly.AvailableLengths = Taper.CollectLengths();
					Taper.Assembly.LengthIndex = Taper.FindCurrentKeyLengthNewIndex(Taper.Key.PreviousKeyLength);
					// Задание текущей длины клиновой шпонки.
					Taper.Assembly.CurrentLength = Taper.Assembly.AvailableLengths.ElementAt(Taper.Assembly.LengthIndex);
					break;
				case KeyType.Cylindrical:
					Cylindrical.Assembly.AvailableLengths = Cylindrical.CollectLengths();
					Cylindrical.Assembly.LengthIndex = Cylindrical.FindCurrentKeyLengthNewIndex(Cylindrical.Assembly.PreviousKeyLength);
					// Задание текущей длины цилиндрической шпонки.
					Cylindrical.Assembly.CurrentLength = Cylindrical.Assembly.AvailableLengths.ElementAt(Cylindrical.Assembly.LengthIndex);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		internal void RecalculatePluginEntityParts()
		{
		}

		public double CalculateForceApplicationOffsetForShaft()
		{
			// Forwards to the active kind's shaft-side force-application offset; an unlisted
			// KeyType throws ArgumentOutOfRangeException.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return ParallelKey.CalculateForceApplicationOffsetForShaft();
				case KeyType.Woodruff:
					return Woodruff.CalculateForceApplicationOffsetForShaft();
				case KeyType.Taper:
					return Taper.CalculateForceApplicationOffsetForShaft();
				case KeyType.Tangential:
					return Tangential.CalculateForceApplicationOffsetForShaft();
				case KeyType.Cylindrical:
					return Cylindrical.CalculateForceApplicationOffsetForShaft();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public double CalculateForceApplicationOffsetForHub()
		{
			// This is the hub-side counterpart of CalculateForceApplicationOffsetForShaft, with
			// the same dispatch and the same exception for an unlisted KeyType.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return ParallelKey.CalculateForceApplicationOffsetForHub();
				case KeyType.Woodruff:
					return Woodruff.CalculateForceApplicationOffsetForHub();
				case KeyType.Taper:
					return Taper.CalculateForceApplicationOffsetForHub();
				case KeyType.Tangential:
					return Tangential.CalculateForceApplicationOffsetForHub();
				case KeyType.Cylindrical:
					return Cylindrical.CalculateForceApplicationOffsetForHub();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Удаление связей шпонки извне. При этом запоминаем, были ли заранее привязаны тела, чтобы не запустить повторное перестроение.
		/// </summary>
		internal void DeleteBindingsFromOutside()
		{
			// Очищение связей шпонки извне.
			switch (CommonParameters.KeyType)
			{
				// Each kind removes its bindings to the connected shaft and hub plugin entities,
				// passing their ids. If that left the key freed, create-only-key mode is switched
				// on, and the freed flag is then cleared so the next call starts from false.
				// Tangential keys only remove bindings and touch neither flag.
				case KeyType.Parallel:
					ParallelKey.DeleteBindingsFromOutside(CommonParameters.ConnectedShaftPluginEntity.Id, CommonParameters.ConnectedHubPluginEntity.Id);
					if (ParallelKey.Model.IsKeyFreed)
					{
						CommonParameters.IsCreateOnlyKeyModeTurnedOn = true;
					}
					ParallelKey.Model.IsKeyFreed = false;
					break;
				case KeyType.Woodruff:
					Woodruff.DeleteBindingsFromOutside(CommonParameters.ConnectedShaftPluginEntity.Id, CommonParameters.ConnectedHubPluginEntity.Id);
					if (Woodruff.Model.IsKeyFreed)
					{
						CommonParameters.IsCreateOnlyKeyModeTurnedOn = true;
					}
					Woodruff.Model.IsKeyFreed = false;
					break;
				case KeyType.Taper:
					Taper.DeleteBindingsFromOutside(CommonParameters.ConnectedShaftPluginEntity.Id, CommonParameters.ConnectedHubPluginEntity.Id);
					if (Taper.Model.IsKeyFreed)
					{
						CommonParameters.IsCreateOnlyKeyModeTurnedOn = true;
					}
					Taper.Model.IsKeyFreed = false;
					break;
				case KeyType.Tangential:
					Tangential.DeleteBindingsFromOutside(CommonParameters.ConnectedShaftPluginEntity.Id, CommonParameters.ConnectedHubPluginEntity.Id);
					break;
				case KeyType.Cylindrical:
					Cylindrical.DeleteBindingsFromOutside(CommonParameters.ConnectedShaftPluginEntity.Id, CommonParameters.ConnectedHubPluginEntity.Id);
					if (Cylindrical.Model.IsKeyFreed)
					{
						CommonParameters.IsCreateOnlyKeyModeTurnedOn = true;
					}
					Cylindrical.Model.IsKeyFreed = false;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Будет ли создана шпонка.
		/// </summary>
		internal bool IsKeyToBeCreated()
		{
			// Tangential and cylindrical keys are always created, while the other kinds read their
			// model flag. An unlisted KeyType gives false instead of throwing.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return ParallelKey.Model.IsKeyToBeCreated;
				case KeyType.Woodruff:
					return Woodruff.Model.IsKeyToBeCreated;
				case KeyType.Taper:
					return Taper.Model.IsKeyToBeCreated;
				case KeyType.Tangential:
					return true;
				case KeyType.Cylindrical:
					return true;
				default:
					return false;
			}
		}

		public double GetKeyLength()
		{
			// For Woodruff keys the value returned is the current key diameter; the other kinds
			// return their current length.
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return ParallelKey.GetCurrentLength();

				case KeyType.Woodruff:
					return Woodruff.GetCurrentDiameter();

				case KeyType.Taper:
					return Taper.GetCurrentLength();

				case KeyType.Tangential:
					return Tangential.GetCurrentLength();

				case KeyType.Cylindrical:
					return Cylindrical.GetCurrentLength();

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public double GetShaftKeywayFakePrototypeLength(int entityNumber)
		{
			// Only entityNumber 1 counts as the hub side; every other value, negatives included,
			// is treated as the shaft side.
			bool bIsHub = entityNumber == 1;
			TypeOfConnectedSurface type = TypeOfConnectedSurface.Cylinder;
			switch (CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					// On the hub side, a cylindrical connected hub surface uses the assembly hub
					// length and any other surface uses the custom hub length. The shaft side
					// delegates to the parallel key's own calculation.
					type = ParallelKey.Model.TypeOfConnectedHubSurface;
					if (bIsHub)
					{
						// Если сопрягаемая поверхность вала является цилиндом, то лоточка выполняется по ширине ступицы, иначе - пользовательские размеры.
						return (type == TypeOfConnectedSurface.Cylinder)
							? ParallelKey.Assembly.HubLength
							: (double)CommonParameters.CustomHubLength;
					}
					return ParallelKey.GetParallelShaftKeywayFakePrototypeLength();

				case KeyType.Woodruff:
					type = ParallelKey.Model.TypeOfConnectedHubSurface;
					if (bIsHub)
					{
						return (type == TypeOfConnectedSurface.Cylinder)
							? Woodruff.HubKeyway.HubLength
							: (double)CommonParameters.CustomHubLength;
					}
					// The Woodruff shaft side returns the current key diameter as its prototype
					// length.
					return Woodruff.GetCurrentDiameter();

				case KeyType.Taper:
					// Taper and tangential hub sides always use their hub keyway's length, without
					// any surface check.
					if (bIsHub)
					{
						return Taper.HubKeyway.HubLength;
					}
					return Taper.GetTaperShaftKeywayFakePrototypeLength();

				case KeyType.Tangential:
					if (bIsHub)
					{
						return Tangential.HubKeyway.HubLength;
					}
					return Tangential.GetTangentialShaftKeywayFakePrototypeLength();

				case KeyType.Cylindrical:
					// Cylindrical keys return the same value for both sides, because entityNumber
					// is not consulted.
					return Cylindrical.GetCylindricalShaftKeywayFakePrototypeLength();

				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
