/*
 * Stores how one shaft step is tied to a connected gearing or joint operation: proxy and node ids,
 * part type, binding option and relation, direction flag, length parameters and load. Calculated
 * gear data for cylindrical, bevel, worm and key connections is read lazily from the proxy's
 * ConstObject and cached. ResetExternalCalculators drops all of these caches at once.
 * RecalculateInput copies the part's diameter and length into the owner step, changing the step
 * body type when needed, and sets the load coordinates. The direction and load methods pass Input
 * and Output state between this modification and its joint parents or a peer modification.
 */
using TFlex.Gears.GeneralUtils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model;
using static TFlex.Gears.Plugin.Shaft.ShaftStepModificationInput;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.FitJoints;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Command;

namespace TFlex.Gears.Plugin.Shaft
{
	public partial class ShaftStepModificationInput : IParametersHandle
	{
		/// <summary>
		/// Built on the first read of ConnectionParentInformation and cleared by Reset.
		/// </summary>
		private SplineJoints.ParentInformation _connectionParentInformation;

		/// <summary>
		/// Last step id and location seen while not deleted; these are returned once IsDeleted is
		/// set.
		/// </summary>
		private int _stepId;

		private StepLocation _location;

		private ShaftBooleansFragmentParameters.BooleanFragmentKey _mainFragmentKey;

		internal ShaftBooleansFragmentParameters.BooleanFragmentKey _additionalFragmentKey;

		internal PluginCommand RelatedCommand;

		public ulong _connectedProxyObjectId;

		private ShaftStepModification _selectedProxyType;

		private ComputedWormData _wormGearCalculator;

		private WormBodyContourInformation _wormContour;

		private ComputedBevelData _bevelGearCalculator;

		private BevelBodyContourInformation _bevelContour;

		/// <summary>
		/// Set after the key joint's standard data has been refreshed, so KeyJointData refreshes it
		/// only once until the caches are reset.
		/// </summary>
		private bool _keyJointRecalculated;

		private TFlex.Gears.Plugin.GearData _cylindricalGearCalculator;

		/// <summary>
		/// Backing store for OwnerLoad; reading it directly skips the Update that the OwnerLoad
		/// getter performs.
		/// </summary>
		public ComplexLoadInput_Gearing _ownerLoad { get; set; } = new ComplexLoadInput_Gearing();

		internal bool IsDeleted
		{
			get; set;
		}

		internal SplineJoints.ParentInformation ConnectionParentInformation
		{
			get
			{
				if (_connectionParentInformation == null)
				{
					// Uses the proxy and EntityNumber current at the first read; later changes to
					// either are not reflected until Reset clears the cache.
					_connectionParentInformation = GearingAndJointHelper.GetParentInformationToBuild(ConnectedProxyOperation, EntityNumber);
				}
				return _connectionParentInformation;
			}
		}

		public ComplexLoadInput_Gearing OwnerLoad
		{
			get
			{
				// Each read refreshes the load from this modification when the step has an
				// assembly, so repeated reads repeat that work.
				if (_assembly != null)
				{
					_ownerLoad.Update(this);
				}
				return _ownerLoad;
			}
			set => _ownerLoad = value;
		}

		/// <summary>
		/// Null whenever there is no owner step, which makes every id lookup through it return
		/// null.
		/// </summary>
		private TFlex.Model.Document _assembly => _ownerStep?.Assembly;

		private ShaftStepInput _ownerStep { get; set; }

		public ShaftStepInputBase OwnerStepBody => _ownerStep?.Body;

		internal ShaftOperation ShaftOperation => _ownerStep?.ShaftOperation;

		public int StepId
		{
			get
			{
				// While not deleted, returns the owner step's live id and records it; after
				// deletion the recorded id is returned.
				if (IsDeleted)
				{
					return _stepId;
				}
				if (_stepId != _ownerStep.Id)
				{
					_stepId = _ownerStep.Id;
				}
				return _ownerStep.Id;
			}
		}

		internal StepLocation Location
		{
			get
			{
				if (IsDeleted)
				{
					return _location;
				}
				if (_location != _ownerStep.StepLocationValue)
				{
					_location = _ownerStep.StepLocationValue;
				}
				return _ownerStep.StepLocationValue;
			}
		}

		public int EntityNumber { get; set; }

		public ulong StartNodeObjectId { get; set; }

		public ulong EndNodeObjectId { get; set; }

		public ulong ConnectedProxyObjectId
		{
			get => _connectedProxyObjectId;
			set
			{
				// Changing the id clears IsModificationApplied; setting the same id leaves it
				// unchanged.
				if (_connectedProxyObjectId != value)
				{
					IsModificationApplied = false;
				}
				_connectedProxyObjectId = value;
			}
		}

		public ulong GearBindingObjectId { get; set; }

		public bool IsMainBindingSource { get; set; }

		public ShaftStepModification SelectedProxyType
		{
			get => _selectedProxyType;
			set
			{
				_selectedProxyType = value;
				// Key, spline and fit parts always bind the gear to the shaft; other types keep
				// their current relation.
				if (_selectedProxyType == ShaftStepModification.Key || _selectedProxyType == ShaftStepModification.Spline || _selectedProxyType == ShaftStepModification.Fit)
				{
					RelationByBindingAlongAxis = ShaftGearRelations.BindGearToShaft;
				}
			}
		}

		public BindingOptions BindingOption { get; set; }

		public ShaftGearRelations RelationByBindingAlongAxis { get; set; }

		public TFlex.Gears.Plugin.Connector.Wheel.GearPositioningType PositioningType { get; set; } = TFlex.Gears.Plugin.Connector.Wheel.GearPositioningType.RotateCrown;

		public ulong StartNodeId { get; set; }

		public ulong EndNodeId { get; set; }

		public bool IsModificationApplied { get; set; }

		public bool? IsJustCreatedInSubcommand { get; set; }

		public bool Reversed { get; set; }

		internal OwnerActionWithGear Action { get; set; }

		internal ComputedWormData WormGearCalculator
		{
			get
			{
				// Computed once from a worm pair proxy. ResetExternalCalculators runs first, so
				// the other cached calculators and contours are dropped.
				if (_wormGearCalculator == null && ConnectedProxyOperation?.ConstObject is WormGearPair wormGearPair)
				{
					ResetExternalCalculators();
					CalculatedWormGearData calculatedWormGearData = new CalculatedWormGearData(wormGearPair, null);
					_wormGearCalculator = calculatedWormGearData.Recalculate(WormCalculationOptions.Intermediate, false);
				}
				return _wormGearCalculator;
			}
			set => _wormGearCalculator = value;
		}

		internal WormBodyContourInformation WormContour
		{
			get
			{
				WormGearPair wormGearPair = ConnectedProxyOperation?.ConstObject as WormGearPair;
				if (_wormGearCalculator == null && wormGearPair != null)
				{
					CalculatedWormGearData calculatedWormGearData = new CalculatedWormGearData(wormGearPair, null);
					_wormGearCalculator = calculatedWormGearData.Recalculate(WormCalculationOptions.Intermediate, false);
					ResetExternalCalculators();
				}
				if (_wormContour == null)
				{
					_wormContour = new WormBodyContourInformation(this, wormGearPair);
				}
				return _wormContour;
			}
			set => _wormContour = value;
		}

		internal ComputedBevelData BevelGearCalculator
		{
			get
			{
				if (_bevelGearCalculator == null)
				{
					if (ConnectedProxyOperation?.ConstObject is BevelGearPair constObject)
					{
						ResetExternalCalculators();
						CalculatedBevelGearData calculatedBevelGearData = new CalculatedBevelGearData(constObject, null);
						// Recalculated once more with the last argument false when
						// IsDiagnosticCorrect is false after the first pass.
						calculatedBevelGearData.Recalculate(BevelCalcOptions.None, true, true);
						if (!calculatedBevelGearData.IsDiagnosticCorrect)
						{
							calculatedBevelGearData.Recalculate(BevelCalcOptions.None, true, false);
						}
						_bevelGearCalculator = calculatedBevelGearData.ComputedBevelData;
					}
				}
				return _bevelGearCalculator;
			}
			set => _bevelGearCalculator = value;
		}

		internal BevelBodyContourInformation BevelContour
		{
			get
			{
				// ResetExternalCalculators clears the bevel data just confirmed. The contour's
				// Recalculate therefore reads BevelGearCalculator again, which recomputes it
				// before the contour is built.
				if (_bevelContour == null && BevelGearCalculator != null)
				{
					ResetExternalCalculators();
					_bevelContour = new BevelBodyContourInformation(this);
				}
				return _bevelContour;
			}
			set => _bevelContour = value;
		}

		internal ProxyObjects.KeyJoint KeyJointData
		{
			get
			{
				ProxyObjects.KeyJoint keyJoint = ConnectedProxyOperation.ConstObject as ProxyObjects.KeyJoint;
				// Refreshes the key joint's standard items from its table once. If no table data
				// is found it returns null, and the refresh is tried again on the next read.
				if (!_keyJointRecalculated && keyJoint != null)
				{
					ResetExternalCalculators();
					KeyTypeModelData keyTypeModelData = KeyModelDataCalculation.CalculationKeyTypeModelData(keyJoint.Input);
					keyJoint.Input.UpdateStandardItems(keyTypeModelData, false);
					TXTTableData tableData = KeyModelDataCalculation.GetTableData(keyTypeModelData, keyJoint.Input);
					if (tableData == null)
					{
						return null;
					}
					KeyModelDataCalculation.UpdateKeyTypeModelData(keyTypeModelData, tableData, keyJoint.Input);
					_keyJointRecalculated = true;
				}
				return keyJoint;
			}
		}

		internal TFlex.Gears.Plugin.GearData CylidricalGearCalculator
		{
			get
			{
				if (_cylindricalGearCalculator == null && ConnectedProxyOperation?.ConstObject is GearPair gearPair)
				{
					ResetExternalCalculators();
					// Calculated with default calculation options and default offset optimisation.
					_cylindricalGearCalculator = GeometryCalculation.Calculate(gearPair, new CalculationOptions(), new OffsetOptimisation());
				}
				return _cylindricalGearCalculator;
			}
			set => _cylindricalGearCalculator = value;
		}

		/// <summary>
		/// True only for BindGearToShaft; BindShaftToGear or any other relation counts as independent.
		/// </summary>
		internal bool IsDependent => RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft;

		internal bool? AsSubCommandClicked { get; set; }

		public ShaftStepModificationInput()
		{
			// Has no owner step, so parameter creation adds nothing until an owner is attached.
			InitializeParameters();
		}

		public ShaftStepModificationInput(ShaftStepInput ownerStep)
		{
			_ownerStep = ownerStep;
			InitializeParameters();
		}

		public ShaftStepModificationInput(ShaftStepModificationInput modification)
		{
			_ownerStep = modification._ownerStep;
			// Parameters are created first so that Assign has EntityLength and GeometryBeginOffset
			// to copy into.
			InitializeParameters();
			Assign(modification, true);
		}

		public ShaftStepModificationInput(ShaftStepModificationInput modification, ShaftStepInput owner)
		{
			_ownerStep = owner;
			InitializeParameters();
			Assign(modification, true);
		}

		internal GearingAndJointHelper.TransformInput TransformInput()
		{
			return new GearingAndJointHelper.TransformInput(this);
		}

		/// <summary>
		/// Resolves the joint proxy through ConnectionParentInformation and forwards its two
		/// parents: pinion and gear for gear pairs, shaft and hub for joints. The assembly must not
		/// be null. Unknown joint types and unresolved ids do nothing.
		/// </summary>
		public void SetDirectionOrLoading(TFlex.Model.Document assembly, bool isLoad)
		{
			switch (ConnectionParentInformation?.JointObjectType ?? 0)
			{
				case 1:
					{
						if (!(assembly.GetObjectById(ConnectionParentInformation.JointProxyId) is ExternalOperation externalOperation))
						{
							break;
						}
						GearPair gearPair = externalOperation?.ConstObject as GearPair;
						if (!(gearPair == null))
						{
							SetInputAndOutputDirectionOrLoad(isLoad, gearPair.Parameters.OnPluginBindingParam.PinionParent, gearPair.Parameters.OnPluginBindingParam.GearParent);
						}
						break;
					}
				case 4:
					{
						if (!(assembly.GetObjectById(ConnectionParentInformation.JointProxyId) is ExternalOperation externalOperation))
						{
							break;
						}
						BevelGearPair bevelGearPair = externalOperation?.ConstObject as BevelGearPair;
						if (!(bevelGearPair == null))
						{
							SetInputAndOutputDirectionOrLoad(isLoad, bevelGearPair.Parameters.OnPluginBindingParam.PinionParent, bevelGearPair.Parameters.OnPluginBindingParam.GearParent);
						}
						break;
					}
				case 5:
					{
						if (!(assembly.GetObjectById(ConnectionParentInformation.JointProxyId) is ExternalOperation externalOperation))
						{
							break;
						}
						WormGearPair wormGearPair = externalOperation?.ConstObject as WormGearPair;
						if (!(wormGearPair == null))
						{
							SetInputAndOutputDirectionOrLoad(isLoad, wormGearPair.Input.OnPluginBindingParam.PinionParent, wormGearPair.Input.OnPluginBindingParam.GearParent);
						}
						break;
					}
				case 101:
					{
						if (!(assembly.GetObjectById(ConnectionParentInformation.JointProxyId) is ExternalOperation externalOperation))
						{
							break;
						}
						ProxyObjects.KeyJoint keyJoint = externalOperation?.ConstObject as ProxyObjects.KeyJoint;
						if (!(keyJoint == null))
						{
							SetInputAndOutputDirectionOrLoad(isLoad, keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent, keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent);
						}
						break;
					}
				case 100:
					{
						if (!(assembly.GetObjectById(ConnectionParentInformation.JointProxyId) is ExternalOperation externalOperation))
						{
							break;
						}
						ProxyObjects.SplineJoint splineJoint = externalOperation?.ConstObject as ProxyObjects.SplineJoint;
						if (!(splineJoint == null))
						{
							SetInputAndOutputDirectionOrLoad(isLoad, splineJoint.Input.SplineCreationInfo.ShaftParent, splineJoint.Input.SplineCreationInfo.HubParent);
						}
						break;
					}
				case 130:
					{
						if (!(assembly.GetObjectById(ConnectionParentInformation.JointProxyId) is ExternalOperation externalOperation))
						{
							break;
						}
						ProxyObjects.FitJointOperation fitJointOperation = externalOperation?.ConstObject as ProxyObjects.FitJointOperation;
						if (!(fitJointOperation == null))
						{
							SetInputAndOutputDirectionOrLoad(isLoad, fitJointOperation.Input.FitCreationInfo.ShaftParent, fitJointOperation.Input.FitCreationInfo.HubParent);
						}
						break;
					}
			}
		}

		internal void SetInputAndOutputDirectionOrLoad(bool isLoad, SplineJoints.ParentInformation firstParent, SplineJoints.ParentInformation secondParent)
		{
			if (isLoad)
			{
				SetInputAndOutputLoad(firstParent, secondParent);
			}
			else
			{
				SetInputAndOutputDirection(firstParent, secondParent);
			}
		}

		internal void SetInputAndOutputDirectionOrLoad(bool isLoad, SplineJoints.ParentInformation parent)
		{
			if (isLoad)
			{
				SetInputAndOutputLoad(parent);
			}
			else
			{
				SetInputAndOutputDirection(parent);
			}
		}

		internal void SetInputAndOutputDirectionOrLoad(bool isLoad, ShaftStepModificationInput stepModification)
		{
			if (isLoad)
			{
				SetInputAndOutputLoad(stepModification);
			}
			else
			{
				SetInputAndOutputDirection(stepModification);
			}
		}

		internal void SetInputAndOutputLoad(ShaftStepModificationInput stepModification)
		{
			// A Neutral load is replaced by a fresh one. An Input load then copies a peer's Output
			// load, and an Output load copies a peer's Input load, with the copy marked as defined
			// in the assembly.
			if (OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				ResetLoad();
			}
			if (OwnerLoad.LoadDirection == LoadDirectionType.Input && stepModification != null && stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Output)
			{
				OwnerLoad.Assign(stepModification.OwnerLoad);
				OwnerLoad.IsDefineInAssembly = true;
			}
			if (OwnerLoad.LoadDirection == LoadDirectionType.Output && stepModification != null && stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Input)
			{
				OwnerLoad.Assign(stepModification.OwnerLoad);
				OwnerLoad.IsDefineInAssembly = true;
			}
		}

		internal void SetInputAndOutputDirection(ShaftStepModificationInput stepModification)
		{
			// Only a Neutral peer is changed, to the opposite of this load's direction; peers that
			// already have a direction keep it.
			if (OwnerLoad.LoadDirection == LoadDirectionType.Input && stepModification != null && stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				stepModification.OwnerLoad.LoadDirection = LoadDirectionType.Output;
			}
			if (OwnerLoad.LoadDirection == LoadDirectionType.Output && stepModification != null && stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				stepModification.OwnerLoad.LoadDirection = LoadDirectionType.Input;
			}
		}

		internal void SetInputAndOutputLoad(SplineJoints.ParentInformation firstParent, SplineJoints.ParentInformation secondParent)
		{
			if (OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				ResetLoad();
			}
			// EntityNumber 0 pairs with the first parent and 1 with the second, so only the parent
			// on this side is consulted.
			if (OwnerLoad.LoadDirection == LoadDirectionType.Input)
			{
				if (firstParent != null && EntityNumber == 0 && firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Output)
				{
					OwnerLoad.Assign(firstParent.OwnerLoad);
					OwnerLoad.IsDefineInAssembly = true;
				}
				if (secondParent != null && EntityNumber == 1 && secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Output)
				{
					OwnerLoad.Assign(secondParent.OwnerLoad);
					OwnerLoad.IsDefineInAssembly = true;
				}
			}
			if (OwnerLoad.LoadDirection != LoadDirectionType.Output)
			{
				return;
			}
			if (firstParent != null && EntityNumber == 0 && firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Input)
			{
				OwnerLoad.Assign(firstParent.OwnerLoad);
				OwnerLoad.IsDefineInAssembly = true;
			}
			if (secondParent != null && EntityNumber == 1 && secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Input)
			{
				OwnerLoad.Assign(secondParent.OwnerLoad);
				OwnerLoad.IsDefineInAssembly = true;
			}
		}

		internal void SetInputAndOutputLoad(SplineJoints.ParentInformation parent)
		{
			if (OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				ResetLoad();
			}
			if (OwnerLoad.LoadDirection == LoadDirectionType.Input && parent != null && parent.OwnerLoad.LoadDirection == LoadDirectionType.Output)
			{
				OwnerLoad.Assign(parent.OwnerLoad);
				OwnerLoad.IsDefineInAssembly = true;
			}
			if (OwnerLoad.LoadDirection == LoadDirectionType.Output && parent != null && parent.OwnerLoad.LoadDirection == LoadDirectionType.Input)
			{
				OwnerLoad.Assign(parent.OwnerLoad);
				OwnerLoad.IsDefineInAssembly = true;
			}
		}

		internal void SetInputAndOutputDirection(SplineJoints.ParentInformation firstParent, SplineJoints.ParentInformation secondParent)
		{
			// Uses the same side pairing as SetInputAndOutputLoad; the parent on this side gets
			// the opposite direction only if it is Neutral.
			if (OwnerLoad.LoadDirection == LoadDirectionType.Input)
			{
				if (firstParent != null && EntityNumber == 0 && firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
				{
					firstParent.OwnerLoad.LoadDirection = LoadDirectionType.Output;
				}
				if (secondParent != null && EntityNumber == 1 && secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
				{
					secondParent.OwnerLoad.LoadDirection = LoadDirectionType.Output;
				}
			}
			if (OwnerLoad.LoadDirection != LoadDirectionType.Output)
			{
				return;
			}
			if (firstParent != null && EntityNumber == 0 && firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				firstParent.OwnerLoad.LoadDirection = LoadDirectionType.Input;
			}
			if (secondParent != null && EntityNumber == 1 && secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				secondParent.OwnerLoad.LoadDirection = LoadDirectionType.Input;
			}
		}

		internal void SetInputAndOutputDirection(SplineJoints.ParentInformation parent)
		{
			if (OwnerLoad.LoadDirection == LoadDirectionType.Input && parent != null && parent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				parent.OwnerLoad.LoadDirection = LoadDirectionType.Output;
			}
			if (OwnerLoad.LoadDirection == LoadDirectionType.Output && parent != null && parent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
			{
				parent.OwnerLoad.LoadDirection = LoadDirectionType.Input;
			}
		}

		internal bool CanDeleteOperation()
		{
			// Deletion is allowed only when the other side of the joint has no parent or a zero
			// parent proxy id. Even then, it requires that this modification was created in a
			// subcommand, and a null flag counts as false.
			int anotherEntityNumber = GearingAndJointHelper.GetAnotherEntityNumber(EntityNumber);
			SplineJoints.ParentInformation parentInformationToBuild = GearingAndJointHelper.GetParentInformationToBuild(ConnectedProxyOperation, anotherEntityNumber);
			if (parentInformationToBuild == null || (parentInformationToBuild != null && parentInformationToBuild.ParentProxyId == 0))
			{
				return IsJustCreatedInSubcommand.GetValueOrDefault();
			}
			return false;
		}

		public void Assign(ShaftStepModificationInput other, bool copyParameters)
		{
			EntityNumber = other.EntityNumber;
			ConnectedProxyObjectId = other.ConnectedProxyObjectId;
			// SelectedProxyType is set before RelationByBindingAlongAxis, so the copied relation
			// wins over the one the type setter forces.
			SelectedProxyType = other.SelectedProxyType;
			BindingOption = other.BindingOption;
			RelationByBindingAlongAxis = other.RelationByBindingAlongAxis;
			StartNodeId = other.StartNodeId;
			EndNodeId = other.EndNodeId;
			StartNodeObjectId = other.StartNodeObjectId;
			EndNodeObjectId = other.EndNodeObjectId;
			IsMainBindingSource = other.IsMainBindingSource;
			Reversed = other.Reversed;
			GearBindingObjectId = other.GearBindingObjectId;
			OwnerLoad.Assign(other.OwnerLoad);
			// Copied after ConnectedProxyObjectId because that setter may clear this flag.
			IsModificationApplied = other.IsModificationApplied;
			PositioningType = other.PositioningType;
			// Without copyParameters, the lengths keep this instance's values.
			if (copyParameters)
			{
				EntityLength.Assign(other.EntityLength, copyParameters);
				GeometryBeginOffset.Assign(other.GeometryBeginOffset, copyParameters);
			}
		}

		/// <summary>
		/// Clears every cached calculator and contour and the key refresh flag, so the next read of
		/// each property recalculates from the connected proxy.
		/// </summary>
		internal void ResetExternalCalculators()
		{
			_cylindricalGearCalculator = null;
			_bevelContour = null;
			_bevelGearCalculator = null;
			_wormContour = null;
			_wormGearCalculator = null;
			_keyJointRecalculated = false;
		}

		internal void RecalculateInput()
		{
			RecalculateInput(ConnectedProxyOperation);
		}

		internal void RecalculateInput(ExternalOperation exOper)
		{
			// Returns early when there is no proxy. Otherwise it sets the load start coordinate to
			// the step start, stores the proxy id and branches on the proxy's object type.
			if (exOper == null)
			{
				return;
			}
			Unit millimeter = StandardUnits.Length.Millimeter;
			double startCoordinate = _ownerStep.Body.StartCoordinate;
			OwnerLoad.SetStartCoordinate(new DoubleUnitParameter(startCoordinate, millimeter));
			ConnectedProxyObjectId = TFlexUtils.GetObjectId(exOper);
			// loadSign flips the load's relative coordinate for reversed parts: a 20 mm pinion
			// gives +10 mm, or -10 mm when Reversed.
			int loadSign = (Reversed ? (-1) : 1);
			GearPair gearPair = exOper.ConstObject as GearPair;
			if (gearPair != null)
			{
				SelectedProxyType = ShaftStepModification.CylinderGear;
				// Cylinder and disk bodies are kept; any other body type is changed to a cylinder.
				if (_ownerStep.Body.Type != ShaftStepTypes.Cylinder && _ownerStep.Body.Type != ShaftStepTypes.DiskStepInput)
				{
					_ownerStep.CastStepBodyInput(ShaftStepTypes.Cylinder);
				}
				TFlex.Gears.Plugin.GearData cylidricalGearCalculator = CylidricalGearCalculator;
				if (cylidricalGearCalculator == null)
				{
					// With no calculated gear data, the method returns before the gear binding id
					// is updated.
					return;
				}
				if (EntityNumber == 0)
				{
					if (OwnerStepBody is CylinderStepInput cylinderStepInput)
					{
						RealParameter tipDiameter = new RealParameter(cylidricalGearCalculator.ExternalInternalDiameters.Da1, millimeter);
						cylinderStepInput.Diameter.Assign(tipDiameter);
					}
					DoubleUnitParameter pinionDepth = gearPair.Parameters.PinionDepth;
					EntityLength.Assign(new RealParameter(pinionDepth.Value, pinionDepth.Unit));
				}
				else if (EntityNumber == 1)
				{
					if (OwnerStepBody is CylinderStepInput cylinderStepInput)
					{
						RealParameter tipDiameter = new RealParameter(cylidricalGearCalculator.ExternalInternalDiameters.Da2, millimeter);
						cylinderStepInput.Diameter.Assign(tipDiameter);
					}
					DoubleUnitParameter gearDepth = gearPair.Parameters.GearDepth;
					EntityLength.Assign(new RealParameter(gearDepth.Value, gearDepth.Unit));
				}
				OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter((double)loadSign * EntityLength.In_mm() / 2.0, millimeter));
			}
			else if (exOper.ConstObject is ProxyObjects.SplineJoint splineJoint)
			{
				_ownerStep.CastStepBodyInput(ShaftStepTypes.Cylinder);
				SelectedProxyType = ShaftStepModification.Spline;
				TFlex.Gears.Plugin.SplineJoints.SplineGeometricProperties geometry = splineJoint.Input.GeometricProperties.Geometry;
				geometry.UpdateDimensions();
				if (EntityNumber == 0)
				{
					DoubleUnitParameter shaftTipDiameter = geometry.GetShaftTipDiameter();
					if (OwnerStepBody is CylinderStepInput cylinderStepInput)
					{
						cylinderStepInput?.Diameter.Assign(shaftTipDiameter);
					}
					RealParameter shaftSplineLength = splineJoint.Input.GeometricProperties.ShaftSplineLength;
					EntityLength.Assign(shaftSplineLength);
					OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter((double)loadSign * shaftSplineLength.Value / 2.0, shaftSplineLength.Unit));
				}
				else if (EntityNumber == 1)
				{
					RealParameter hubTipDiameter = new RealParameter((double)geometry.GetHubTipDiameter(), null);
					if (OwnerStepBody is CylinderStepInput cylinderStepInput)
					{
						cylinderStepInput?.Diameter.Assign(hubTipDiameter);
					}
					RealParameter shaftSplineLength = splineJoint.Input.GeometricProperties.ShaftSplineLength;
					EntityLength.Assign(shaftSplineLength);
					OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter((double)loadSign * shaftSplineLength.Value / 2.0, shaftSplineLength.Unit));
				}
			}
			else if (exOper.ConstObject is TFlex.Gears.Plugin.ProxyObjects.FitJointOperation fitJointOperation)
			{
				SelectedProxyType = ShaftStepModification.Spline;
				FitMainParameters mainParameters = fitJointOperation.Input.MainParameters;
				if (EntityNumber == 0)
				{
					RealParameter mainDiameter = new RealParameter(((DoubleUnitParameter)mainParameters.MainDiameter).In_mm(), millimeter);
					if (OwnerStepBody is CylinderStepInput cylinderStepInput)
					{
						cylinderStepInput?.Diameter.Assign(mainDiameter);
					}
					DoubleDefaultUnitParameter activeLength = mainParameters.ActiveLength;
					EntityLength.Assign(activeLength);
					OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter((double)loadSign * activeLength.Value / 2.0, activeLength.Unit));
				}
				else if (EntityNumber == 1)
				{
					RealParameter mainDiameter = new RealParameter((double)(DoubleUnitParameter)mainParameters.MainDiameter, null);
					if (OwnerStepBody is CylinderStepInput cylinderStepInput)
					{
						cylinderStepInput?.Diameter.Assign(mainDiameter);
					}
					DoubleDefaultUnitParameter activeLength = mainParameters.ActiveLength;
					EntityLength.Assign(activeLength);
					OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter((double)loadSign * activeLength.Value / 2.0, activeLength.Unit));
				}
			}
			else if (exOper.ConstObject is ProxyObjects.KeyJoint keyJoint)
			{
				SelectedProxyType = ShaftStepModification.Key;
				TFlex.Gears.Plugin.Connector.Wheel.HubBoreType boreType = keyJoint.Input.GetBoreType();
				// Key data supplies the begin offset, the keyway length used as EntityLength, and
				// the force application offset. That offset becomes the load's relative coordinate
				// directly, without loadSign.
				double shaftKeywayFakePrototypeLength = keyJoint.Input.GetShaftKeywayFakePrototypeLength(EntityNumber);
				double forceApplicationOffset = keyJoint.Input.CalculateForceApplicationOffsetForShaft();
				GeometryBeginOffset.Assign(keyJoint.Input.GetShaftKeywayOffset(EntityNumber));
				// Cylindrical bores get a cylinder; any other bore type gets a cone body sized from
				// the key cone parameters.
				if (boreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder)
				{
					_ownerStep.CastStepBodyInput(ShaftStepTypes.Cylinder);
				}
				else
				{
					_ownerStep.CastStepBodyInput(ShaftStepTypes.Cone);
				}
				if (OwnerStepBody is CylinderStepInput cylinderStepInput)
				{
					DoubleUnitParameter shaftDiameter = keyJoint.Input.GetShaftDiameter();
					cylinderStepInput?.Diameter.Assign(shaftDiameter);
				}
				else if (OwnerStepBody is ConeStepInput coneStepInput)
				{
					TFlex.Gears.Plugin.KeyJoints.ConeParameters shaftConeParameters = keyJoint.Input.GetShaftConeParameters(EntityNumber);
					coneStepInput?.ConeDiameterLeft.Set((double)shaftConeParameters.CustomShaftLeftDiameter);
					coneStepInput?.ConeDiameterRight.Set((double)shaftConeParameters.CustomShaftRightDiameter);
					coneStepInput?.Length.Set((double)shaftConeParameters.CustomShaftLength);
					coneStepInput?.Angle.Set((double)shaftConeParameters.ShaftSlopeAngle);
					coneStepInput.ConeSide = shaftConeParameters.ConeSide;
					coneStepInput.ConeEnter = ConeEnter.Diamter1HeightAngle;
				}
				EntityLength.Assign(new DoubleUnitParameter(shaftKeywayFakePrototypeLength, millimeter));
				OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter(forceApplicationOffset, millimeter));
			}
			else if (exOper.ConstObject is BevelGearPair)
			{
				SelectedProxyType = ShaftStepModification.BevelGear;
				_ownerStep.CastStepBodyInput(ShaftStepTypes.BevelWorpieceStepInput);
				// If the cast did not produce a bevel workpiece body, the method returns before
				// the gear binding id is updated.
				if (!(_ownerStep.Body is BevelWorpieceStepInput bevelWorpieceStepInput))
				{
					return;
				}
				// The contour is recalculated from the current settings before it is handed to the
				// body.
				BevelContour.Recalculate(this);
				bevelWorpieceStepInput.SetBevelGearingExternal(BevelContour);
				OwnerLoad.SetRelativeCoordinate(new DoubleUnitParameter((double)loadSign * bevelWorpieceStepInput.Length.In_mm() / 2.0, EntityLength.Unit));
			}
			else if (exOper.ConstObject is WormGearPair wormGearPair)
			{
				bool isGloboid = wormGearPair.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
				SelectedProxyType = ShaftStepModification.WormGear;
				if (_ownerStep.Body.Type != ShaftStepTypes.Cylinder && _ownerStep.Body.Type != ShaftStepTypes.DiskStepInput)
				{
					_ownerStep.CastStepBodyInput(ShaftStepTypes.Cylinder);
				}
				if (EntityNumber == 0)
				{
					// A body that is not a CylinderStepInput gets only the length, not a diameter.
					if (!(OwnerStepBody is CylinderStepInput cylinderStepInput))
					{
						DoubleDefaultUnitParameter wormDepth = wormGearPair.Input.MainParamsInput.WormDepth;
						EntityLength.Assign(new RealParameter(wormDepth.Value, wormDepth.Unit));
					}
					else
					{
						// Cylindrical worms take the worm tip diameter and globoid worms the
						// maximum worm root diameter; missing data gives 0.
						if (!isGloboid)
						{
							RealParameter tipDiameter = new RealParameter(WormGearCalculator?.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Worm ?? 0.0, millimeter);
							cylinderStepInput?.Diameter.Assign(tipDiameter);
						}
						else if (isGloboid)
						{
							RealParameter rootDiameter = new RealParameter(WormGearCalculator?.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1 ?? 0.0, millimeter);
							cylinderStepInput?.Diameter.Assign(rootDiameter);
						}
						DoubleDefaultUnitParameter wormDepth = wormGearPair.Input.MainParamsInput.WormDepth;
						EntityLength.Assign(new RealParameter(wormDepth.Value, wormDepth.Unit));
					}
				}
				else if (EntityNumber == 1)
				{
					if (!(OwnerStepBody is CylinderStepInput cylinderStepInput))
					{
						DoubleDefaultUnitParameter wheelDepth = wormGearPair.Input.MainParamsInput.WheelDepth;
						EntityLength.Assign(new RealParameter(wheelDepth.Value, wheelDepth.Unit));
					}
					else
					{
						RealParameter outsideDiameter = new RealParameter(WormGearCalculator?.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value ?? 0.0, millimeter);
						cylinderStepInput?.Diameter.Assign(outsideDiameter);
						DoubleDefaultUnitParameter wheelDepth = wormGearPair.Input.MainParamsInput.WheelDepth;
						EntityLength.Assign(new RealParameter(wheelDepth.Value, wheelDepth.Unit));
					}
				}
				// The worm load position is the binding coordinate relative to the step start,
				// read after EntityLength is updated. Example: binding 40 mm with step start 20 mm
				// gives 20 mm.
				double bindingCoordinate = GearingBindingCoordinate;
				DoubleUnitParameter relativeCoordinate = new DoubleUnitParameter(bindingCoordinate - startCoordinate, millimeter);
				OwnerLoad.SetRelativeCoordinate(relativeCoordinate);
			}
			// Runs for every connection that gets this far, storing the id of the gearing binding
			// LCS for this entity.
			LCS gearingBindLCS = GearingAndJointHelper.GetGearingBindLCS(EntityNumber, exOper);
			GearBindingObjectId = TFlexUtils.GetObjectId(gearingBindLCS);
		}

		internal double OtherOffsetLength(EdgeOfShaftStep side, bool resetOffsetLength)
		{
			double stepLength = _ownerStep.Body.Length.In_mm();
			double offsetLength = 0.0;
			double bindingOffset = ((side == EdgeOfShaftStep.Start) ? _ownerStep.Body.StartBindingInfo : _ownerStep.Body.EndBindingInfo).BindingOffset.In_mm();
			// A nonzero binding offset on the requested side is returned as it is, before any
			// relation rule or reset.
			if (!TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(bindingOffset, 0.0))
			{
				return bindingOffset;
			}
			switch (RelationByBindingAlongAxis)
			{
				case ShaftGearRelations.BindGearToShaft:
					switch (BindingOption)
					{
						case BindingOptions.ToLeftEdge:
							// Example with step 100, entity 40 and begin offset 10: the left edge
							// gives 10 at the start and 50 at the end; the centre gives 40 and 20;
							// the right edge gives 10 at the end and 50 at the start.
							offsetLength = ((side == EdgeOfShaftStep.Start) ? GeometryBeginOffset.In_mm() : (stepLength - GeometryBeginOffset.In_mm() - EntityLength.In_mm()));
							break;
						case BindingOptions.ToCenter:
							offsetLength = ((side == EdgeOfShaftStep.Start) ? ((stepLength - EntityLength.In_mm()) / 2.0 + GeometryBeginOffset.In_mm()) : ((stepLength - EntityLength.In_mm()) / 2.0 - GeometryBeginOffset.In_mm()));
							break;
						case BindingOptions.ToRightEdge:
							offsetLength = ((side == EdgeOfShaftStep.End) ? GeometryBeginOffset.In_mm() : (stepLength - GeometryBeginOffset.In_mm() - EntityLength.In_mm()));
							break;
					}
					// The reset zeroes GeometryBeginOffset only after the length has been read.
					if (resetOffsetLength)
					{
						GeometryBeginOffset.Set(0.0);
					}
					break;
				case ShaftGearRelations.BindShaftToGear:
					switch (side)
					{
						case EdgeOfShaftStep.Start:
							offsetLength = _ownerStep.Body.StartBindingInfo.BindingOffset.In_mm();
							if (resetOffsetLength)
							{
								_ownerStep.Body.StartBindingInfo.BindingOffset.Set(0.0);
							}
							break;
						case EdgeOfShaftStep.End:
							offsetLength = _ownerStep.Body.EndBindingInfo.BindingOffset.In_mm();
							if (resetOffsetLength)
							{
								_ownerStep.Body.EndBindingInfo.BindingOffset.Set(0.0);
							}
							break;
					}
					break;
			}
			return offsetLength;
		}

		internal static double DistanceFromGearingBaseLCSToShaftStart(ExternalOperation gearing, ShaftStepInput step)
		{
			// A null gearing gives type 0 and no shift, so the result is just the step start.
			int typeId = gearing?.TypeID ?? 0;
			// step.Modification must exist, and type 4 also needs a bevel contour.
			ShaftStepModificationInput modification = step.Modification;
			double distance = 0.0;
			double startCoordinate = step.Body.StartCoordinate;
			double shift = 0.0;
			switch (typeId)
			{
				case 1:
					shift = (modification.Reversed ? modification.EntityLength.In_mm() : 0.0);
					break;
				case 5:
					// Example for type 5: start 30, calculated start offset 4 and entity 20 give
					// 30 - 4 + 10 = 36.
					shift = 0.0 - step.Body.StartBindingInfo.CalculateOffsetValue + modification.EntityLength.In_mm() / 2.0;
					break;
				case 4:
					{
						shift = modification.BevelContour.BevelPitchConeHeight;
						break;
					}
			}
			distance += startCoordinate;
			return distance + shift;
		}

		internal ShaftStepInput GetOwnerStep()
		{
			return _ownerStep;
		}
	}
}
