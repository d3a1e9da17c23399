/*
 * Rebuilds a key joint from its input. Run removes queued native operations, copies lengths,
 * diameters and surface types from the connected shaft and hub, decides which keyways to make,
 * runs the key calculation, and then edits or creates a fragment context for the shaft keyway, the
 * hub keyway and each key. The results are kept in _shaftKeywayContextItem, _hubKeywayContextItem
 * and _keyContextItem. The later update and path methods read those fields, so they do nothing
 * useful before Run has filled them. Keys are placed by fixing their fragment to an LCS and adding
 * a transformation group named by TransfGroupName. Fragments no longer needed are gathered in
 * _toDelete and removed only when DeleteObjects is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using static TFlex.Gears.GeneralUtils.Utils;
using IncludeInBom = TFlex.Model.IncludeInBom;

namespace TFlex.Gears.Plugin.KeyJoints
{
	using TransformationCoordinate = TFlex.Model.Model3D.TransformationCoordinate;

	/// <summary>
	/// Base for key joint contexts. A subclass supplies BindingInfo, which this class reads for the
	/// native shaft and hub geometry.
	/// </summary>
	internal abstract class BaseKeyJointContext
	{
		/// <summary>
		/// Receives each key fragment created in UpdateKeyFragments and moves it into its folder
		/// right after creation.
		/// </summary>
		private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;
		/// <summary>
		/// Key fragments left over when the joint now has fewer keys than before. They are removed
		/// only by DeleteObjects.
		/// </summary>
		private readonly List<ModelObject> _toDelete = new List<ModelObject>();
		/// <summary>
		/// One entry per key output of the calculation, rebuilt by RunKeyFragmentContexts. While it
		/// is null, UpdateKeyFragments returns at once.
		/// </summary>
		protected List<KeywayContextItem> _keyContextItem;
		/// <summary>
		/// Set by RunShaftKeywayFragmentContexts only when the calculation returns shaft keyway
		/// parameters. Otherwise it keeps its earlier value or stays null.
		/// </summary>
		protected KeywayContextItem _shaftKeywayContextItem;
		/// <summary>
		/// Hub counterpart of _shaftKeywayContextItem, set by RunHubKeywayFragmentContexts under
		/// the same rule.
		/// </summary>
		protected KeywayContextItem _hubKeywayContextItem;
		private readonly MaterialLoader _materialLoader;

		internal KeyJoint KeyJoint { get; set; }

		/// <summary>
		/// Native shaft and hub geometry. Its ShaftLocal and HubLocal parts override lengths and
		/// diameters when a native operation exists.
		/// </summary>
		internal abstract ShaftHubAssemblyInfo BindingInfo { get; }

		protected BaseKeyJointContext(Document document, KeyJoint keyJoint, ExternalOperation owner)
		{
			Document = document;
			KeyJoint = keyJoint;
			Owner = owner;

			ShaftPart = new ShaftKeyPart(this);
			HubPart = new HubKeyPart(this);
			_materialLoader = new MaterialLoader(document);
			_buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
		}

		internal bool IsSubcommand { get; private set; }

		public ExternalOperation Owner { get; protected set; }

		internal Document Document { get; }

		internal ShaftBindingTopolRefs ShaftTopolRefs { get; } = new ShaftBindingTopolRefs();

		/// <summary>
		/// Read through KeyJoint on every access and not cached, so it always reflects the current
		/// KeyCreationInfo.
		/// </summary>
		internal ShaftBindingTopolIdentifiers ShaftTopolIdentifiers => KeyJoint.Input.CommonParameters.KeyCreationInfo
			.NativeShaft.TopolIdentifiers;

		internal ShaftBindingTopolRefs HubTopolRefs { get; } = new ShaftBindingTopolRefs();

		internal ShaftBindingTopolIdentifiers HubTopolIdentifiers => KeyJoint.Input.CommonParameters.KeyCreationInfo
			.NativeHub.TopolIdentifiers;

		internal ShaftKeyPart ShaftPart { get; }

		internal HubKeyPart HubPart { get; }

		internal KeyModelDataCalculation KeyCalculation { get; private set; }

		/// <summary>
		/// Marks the transformation group this class adds, so DeleteBaseTransform can find and
		/// remove that group without touching other base groups.
		/// </summary>
		private const string TransfGroupName = "KeyJointTransformation";

		/// <summary>
		/// Order matters here. The data-gathering calls fill KeyJoint.Input before DoCalculation
		/// reads it, and the keyway steps need KeyCalculation. The method returns false at the
		/// first failing step, and steps that already ran are not undone.
		/// </summary>
		internal virtual bool Run(bool isInSubcommandMode = false, bool isFullRecalculation = false)
		{
			// Queued native operations are deleted first. The list is then cleared so the next run
			// does not try to delete the same operations again.
			List<NativeJointCommandInformation> nativesToDelete = KeyJoint.Input.CommonParameters.KeyCreationInfo
				.NativesToDelete;
			nativesToDelete.ForEach(it => it.DeleteOperation(Document, null));
			nativesToDelete.Clear();

			// These four calls write into KeyJoint.Input, which DoCalculation reads next, so they
			// have to come before it.
			GetDataFromEntityConnectedAsShaft();
			GetDataFromEntityConnectedAsHub();
			CheckConnectedEntities();
			UpdateMaterials();

			if (!DoCalculation(isFullRecalculation))
				return false;

			// DoCalculation sets KeyCalculation only on success, so this check guards the steps
			// that dereference it.
			if (KeyCalculation == null)
				return false;

			// Keyway on a plugin entity: the absolute path is rebuilt from the stored relative
			// path before the fragment context decides whether to edit or create.
			if (KeyJoint.Input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity)
			{
				UpdateShaftPath();
				if (!RunShaftKeywayFragmentContexts())
					return false;
			}
			else
			{
				// Keyway made by a native command: the native joint is unloaded first, and then
				// the shaft part is rebuilt.
				if (!UnloadShaftPart())
					return false;
				if (!ShaftPart.Run())
					return false;
			}

			if (KeyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
			{
				UpdateHubPath();
				if (!RunHubKeywayFragmentContexts())
					return false;
			}
			else
			{
				if (!UnloadHubPart())
					return false;
				if (!HubPart.Run())
					return false;
			}

			// Keys come last because their contexts use the key outputs of the same calculation.
			if (!RunKeyFragmentContexts())
				return false;

			return true;
		}

		/// <summary>
		/// If the shaft fragment holder already has a value, nothing is unloaded and the method
		/// returns true. Otherwise it delegates to NativeJointUnloader with side index 0; the hub
		/// uses 1. The locals exist because the helper takes several arguments by ref.
		/// </summary>
		private bool UnloadShaftPart()
		{
			ReferenceHolder<Fragment3D> holder = KeyJoint.ShaftFragment;
			DocumentChangesHandler changeHandler = KeyJoint.DocumentChangeHandler;
			NativeJointCommandInformation nativeShaft = KeyJoint.Input.CommonParameters.KeyCreationInfo.NativeShaft;
			GearingCreationMode creationMode = KeyJoint.Input.CommonParameters.KeyCreationInfo.Shaft;
			ShaftBindingTopolRefs topolRefs = ShaftTopolRefs;
			return holder.HasValue()
				|| GearingAndJointHelper.NativeJointUnloader(
					ShaftTopolIdentifiers,
					topolRefs,
					changeHandler,
					ref nativeShaft,
					0,
					ref creationMode,
					ref holder,
					Owner,
					KeyJoint);
		}

		/// <summary>
		/// Hub twin of UnloadShaftPart. It passes side index 1 together with the hub topology, the
		/// native hub data and the hub creation mode.
		/// </summary>
		private bool UnloadHubPart()
		{
			ReferenceHolder<Fragment3D> holder = KeyJoint.HubFragment;
			DocumentChangesHandler changeHandler = KeyJoint.DocumentChangeHandler;
			NativeJointCommandInformation nativeHub = KeyJoint.Input.CommonParameters.KeyCreationInfo.NativeHub;
			GearingCreationMode creationMode = KeyJoint.Input.CommonParameters.KeyCreationInfo.Hub;
			ShaftBindingTopolRefs topolRefs = HubTopolRefs;
			return holder.HasValue()
				|| GearingAndJointHelper.NativeJointUnloader(
					HubTopolIdentifiers,
					topolRefs,
					changeHandler,
					ref nativeHub,
					1,
					ref creationMode,
					ref holder,
					Owner,
					KeyJoint);
		}

		/// <summary>
		/// Replaces the current selection with the joint's own selectable objects. It then marks
		/// every non-null cylinder, cone and end reference of both sides as transparent.
		/// </summary>
		internal void UpdateSelection()
		{
			Document.Selection.DeselectAll();
			foreach (var obj in KeyJoint.GetSelectableObjects(Document))
			{
				Document.Selection.Select(obj, SelectionContainer.MarkType.Select);
			}

			foreach (var topol in new[]
			{
				ShaftTopolRefs.Cylinder, ShaftTopolRefs.Cone, ShaftTopolRefs.End,
				HubTopolRefs.Cylinder, HubTopolRefs.Cone, HubTopolRefs.End
			}.Where(it => it != null))
			{
				Document.Selection.Select(topol, SelectionContainer.MarkType.Transparent);
			}
		}

		internal void UpdateMaterials()
		{
			_materialLoader.ReloadMaterialParameters(KeyJoint);
		}

		/// <summary>
		/// Builds the info from the topology references alone, through ShaftBody.
		/// </summary>
		protected ShaftBodyInfo GetBindingInfo(ShaftBindingTopolRefs topolRefs, Fragment3D shaftFragmentValue)
		{
			ShaftBody body = new ShaftBody(topolRefs);
			return body.GetInfo();
		}

		/// <summary>
		/// Pulls step data from the plugin shaft. If no shaft id is stored but a ShaftParent
		/// exists, the parent proxy id is adopted. A nonzero id then marks the shaft keyway as
		/// occupied and turns off key-only creation. If the stored id no longer resolves to an
		/// external operation, the connection is reset and the method returns.
		/// </summary>
		public void GetDataFromEntityConnectedAsShaft()
		{
			ulong shaftPluginIdentifier = KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id;
			ParentInformation keyCreationInfoShaftParent = KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent;
			if (keyCreationInfoShaftParent != null && shaftPluginIdentifier == 0)
			{
				KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id = keyCreationInfoShaftParent.ParentProxyId;
				shaftPluginIdentifier =
					keyCreationInfoShaftParent.ParentProxyId;
				if (shaftPluginIdentifier != 0)
				{
					KeyJoint.Input.SetShaftKeywayOccupied(true);
					KeyJoint.Input.SetCreateOnlyKey(false);
				}
			}

			DocumentChangesHandler changeHandler = KeyJoint.DocumentChangeHandler;

			if (shaftPluginIdentifier != 0)
			{
				ExternalOperation shaftPluginEntityDetail =
					Document.GetObjectById(KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id) as ExternalOperation;

				if (shaftPluginEntityDetail == null)
				{
					KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Reset();
					return;
				}

				// Only a shaft operation is handled. Any other external operation returns here,
				// leaving the id in place.
				ShaftOperation shaftOperation = shaftPluginEntityDetail.ConstObject as ShaftOperation;
				if (shaftOperation == null)
					return;

				shaftOperation.UpdateReferences(Document);

				keyCreationInfoShaftParent.SetData(shaftPluginEntityDetail);
				keyCreationInfoShaftParent.SelectedId = KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId;
				// The step index is looked up from the selected step id and later stored as
				// SelectedShaftPartIndex.
				int step = TFlex.Gears.Plugin.Wheel.WheelDialogHandler.GetShaftStepIndexById(keyCreationInfoShaftParent, keyCreationInfoShaftParent.SelectedId);
				ShaftStepInput stepInput = shaftOperation.Input.Geometry.OuterShaftSteps.GetById(keyCreationInfoShaftParent.SelectedId);
				// No outer step with the selected id: nothing more is copied, and the keyway
				// creation flags below are left as they were.
				if (stepInput == null)
					return;

				ShaftStepInputBase shaft = stepInput.Body;

				// Cone steps give a cone surface; cylinder and Mult steps give a cylinder. Any
				// other step type keeps the previous surface type.
				switch (stepInput.Body.Type)
				{
					case ShaftStepTypes.Cone:
						KeyJoint.Input.ParallelKey.Model.TypeOfConnectedShaftSurface =
							TypeOfConnectedSurface.Cone;
						break;
					case ShaftStepTypes.Cylinder:
					case ShaftStepTypes.Mult:
						KeyJoint.Input.ParallelKey.Model.TypeOfConnectedShaftSurface =
							TypeOfConnectedSurface.Cylinder;
						break;
				}

				KeyJoint.Input.CommonParameters.ShaftLength.Set(shaft.Length.In_mm());
				KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.MainLength = shaft.Length;
				KeyJoint.Input.SetShaftLength(shaft.Length);
				KeyJoint.Input.CommonParameters.ShaftKeywayBindingOptions = KeyJoint.Input.CommonParameters.KeyCreationInfo
					.ShaftParent.BindingOption;
				KeyJoint.Input.CommonParameters.SelectedShaftPartIndex = step;

				KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.BindingLCSId =
					shaftOperation.BaseLCS.Value.ObjectId;

				// The step's start coordinate becomes the axial key offset only when the shaft
				// leads key positioning. UpdateKeyPosition adds this offset to the key's X
				// translation.
				if (KeyJoint.Input.CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Shaft)
					KeyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = shaft.StartCoordinate;


				KeyLeadingEntity entity1 = KeyJoint.GetKeyLeadingEntity();
				// Leading-entity data is pushed into the key only while the document change
				// handler is active.
				if (entity1 == KeyLeadingEntity.PluginShaft &&
				    changeHandler?.IsChanging == true)
				{
					KeyJoint.SetLeadingEntityDataToKey(KeyJoint, shaftPluginEntityDetail, entity1, Document, step);
				}

				KeyJoint.Input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity = true;
				KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.OnPluginDetail;
				KeyJoint.Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
			}

			// A native shaft operation overrides the length and diameter with native geometry,
			// even after the plugin branch above has set them.
			if (KeyJoint.Input.CommonParameters.KeyCreationInfo.NativeShaft.HasOperation() && BindingInfo.ShaftLocal != null)
			{
				KeyJoint.Input.CommonParameters.ShaftLength.Set(BindingInfo.ShaftLocal.EndToEndDistance);
				KeyJoint.Input.SetShaftDiameter(BindingInfo.ShaftLocal.CylinderDiameter);
			}
		}

		/// <summary>
		/// Pulls data from the plugin hub, which may be a wheel or a shaft with internal steps. A
		/// stale id resets the connection. A nonzero id always ends by marking the hub keyway as
		/// occupied and turning off key-only creation.
		/// </summary>
		public void GetDataFromEntityConnectedAsHub()
		{
			ConnectedPluginEntity hubEnt = KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity;
			ulong id = hubEnt.Id;

			DocumentChangesHandler changeHandler = KeyJoint.DocumentChangeHandler;

			if (id != 0)
			{
				ExternalOperation o = Document.GetObjectById(id) as ExternalOperation;

				if (o == null)
				{
					hubEnt.Reset();
					return;
				}

				// Set before the type checks, so a plugin hub of any type counts as on-plugin for
				// hub creation.
				KeyJoint.Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
				KeyLeadingEntity entity = KeyJoint.GetKeyLeadingEntity();

				int hubIndex = 0;
				// Bore types and binding options are read for sub-index 0 only.
				int jb = 0;
				WheelOperation wo = o.ConstObject as WheelOperation;
				if (wo != null)
				{
					hubIndex = KeyJoint.Input.CommonParameters.SelectedWheelPartIndex;
					// The surface type is chosen only during the hub initialisation stage. A
					// cylinder bore gives a cylinder, and every other bore type gives a cone.
					if (KeyJoint.IsHubInitialiationStage)
					{
						if (wo.Input.Hub.HubBoreTypes.Get(hubIndex, jb) == HubBoreType.Cylinder)
						{
							KeyJoint.Input.ParallelKey.Model.TypeOfConnectedHubSurface = TypeOfConnectedSurface.Cylinder;
							KeyJoint.Input.SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cylinder);
						}
						else
						{
							KeyJoint.Input.ParallelKey.Model.TypeOfConnectedHubSurface = TypeOfConnectedSurface.Cone;
							KeyJoint.Input.SetTypeOfConnectedHubSurface(TypeOfConnectedSurface.Cone);
						}
					}

					KeyJoint.Input.SetHubLength(wo.Input.Hub.Lengths.Parameters[hubIndex]);
					// The hub offset becomes the axial key offset only when the hub leads key
					// positioning.
					if (KeyJoint.Input.CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Hub)
					{
						KeyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = wo.Input.Hub.OffsetsX.Parameters[hubIndex];
					}

					KeyJoint.Input.CommonParameters.HubKeywayBindingOptions = wo.Input.Hub.BindingOptions.Get(hubIndex, jb);
					KeyJoint.Input.CommonParameters.HubKeywayBindingOptions = KeyJoint.Input.CommonParameters.KeyCreationInfo
						.HubParent.BindingOption;
				}

				// A shaft used as a hub reads an internal step. If the step is missing, the hub
				// length becomes 0 and the index 0.
				ShaftOperation shaftOperation = o.ConstObject as ShaftOperation;
				if (shaftOperation != null)
				{
					int ids = hubEnt.SelectedId;
					shaftOperation.UpdateReferences(Document);
					ShaftStepInput bodyRingInput = shaftOperation.Input.Geometry.InternalShaftSteps.GetById(ids);
					KeyJoint.Input.SetHubLength(bodyRingInput?.Body.Length.In_mm() ?? 0.0);
					hubIndex = bodyRingInput?.Index ?? 0;
				}

				if (entity == KeyLeadingEntity.PluginHub && changeHandler?.IsChanging == true)
				{
					KeyJoint.SetLeadingEntityDataToKey(KeyJoint, o, entity, Document, hubIndex);
				}

				if (id != 0)
				{
					KeyJoint.Input.SetHubKeywayOccupied(true);
					KeyJoint.Input.SetCreateOnlyKey(false);
				}
			}


			// A native hub operation overrides both hub lengths with its end-to-end distance. Its
			// cylinder diameter goes to the hub construction outer diameter when a bore is
			// created; otherwise it becomes the shaft diameter.
			if (KeyJoint.Input.CommonParameters.KeyCreationInfo.NativeHub.HasOperation() && BindingInfo.HubLocal != null)
			{
				KeyJoint.Input.CommonParameters.HubLength.Value = BindingInfo.HubLocal.EndToEndDistance;
				KeyJoint.Input.CommonParameters.AutoHubLength.Value = BindingInfo.HubLocal.EndToEndDistance;
				if (KeyJoint.Input.CommonParameters.CreateBore)
					KeyJoint.Input.CommonParameters.HubConstructionOuterDiameter = BindingInfo.HubLocal.CylinderDiameter;
				else
				{
					KeyJoint.Input.SetShaftDiameter(BindingInfo.HubLocal.CylinderDiameter);
				}
			}
		}

		/// <summary>
		/// Opens the prototype document, preferring its FileLink over the plain Path when a link is
		/// present.
		/// </summary>
		public void UpdateFragmentsExistanceInDocument(PrototypePath path)
		{
			if (path.FileLink == null)
			{
				Application.OpenDocument(path.Path, false);
			}
			else
			{
				Application.OpenDocument(path.FileLink, false);
			}
		}

		/// <summary>
		/// A tangential key with any connected shaft or hub is marked as not acceptable.
		/// DoCalculation sets the flag again once validation runs, so this value stands only if the
		/// calculation throws before then.
		/// </summary>
		public void CheckConnectedEntities()
		{
			if (KeyJoint.Input.CommonParameters.KeyType == KeyType.Tangential
			    && (DoesConnectedShaftExist() || DoesConnectedHubExist()))
			{
				KeyJoint.IsGeometryAcceptable = false;
			}
			else
			{
				KeyJoint.IsGeometryAcceptable = true;
			}

			// With neither side connected, Both is kept and the key-only flag is left unchanged.
			// Any connected side clears that flag.
			KeywaysToCreate kc = KeywaysToCreate.Both;
			if (DoesConnectedShaftExist() && DoesConnectedHubExist())
			{
				kc = KeywaysToCreate.Both;
				KeyJoint.Input.CommonParameters.IsCreateOnlyKeyModeTurnedOn = false;
			}
			else if (DoesConnectedShaftExist())
			{
				kc = KeywaysToCreate.ShaftKeyway;
				KeyJoint.Input.CommonParameters.IsCreateOnlyKeyModeTurnedOn = false;
			}
			else if (DoesConnectedHubExist())
			{
				kc = KeywaysToCreate.HubKeyway;
				KeyJoint.Input.CommonParameters.IsCreateOnlyKeyModeTurnedOn = false;
			}

			KeyJoint.Input.SetKeywaysToCreate(kc);
		}

		/// <summary>
		/// A shaft counts as connected either through a plugin entity id or through native-command
		/// keyway creation.
		/// </summary>
		public bool DoesConnectedShaftExist()
		{
			return KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id != 0
			       || KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand;
		}

		public bool DoesConnectedHubExist()
		{
			return KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id != 0
			       || KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand;
		}

		/// <summary>
		/// KeyCalculation is cleared first, so any failure leaves it null and Run stops. An
		/// exception is swallowed and reported only as false.
		/// </summary>
		public bool DoCalculation(bool isFullRecalculation = false)
		{
			KeyCalculation = null;
			try
			{
				KeyJointIntermediateRecalculationData intermediateData = new KeyJointIntermediateRecalculationData();

				// Angle, start offset and co-direction are stored in the input before the model
				// data calculation, which reads the input.
				KeyJoint.Input.CommonParameters.AngleBetweenShaftAndHubLCSs = KeyJointDialogHandler.GetAdditionalXRotationAngle(KeyJoint, Document
				);
				KeyJoint.Input.CommonParameters.ShaftHubStartOffset =
					KeyJointDialogHandler.GetShaftHubStartOffset(KeyJoint, Document);
				KeyJoint.Input.CommonParameters.AreShaftAndHubGoDirected = KeyJointDialogHandler.AreShaftAndHubCoDirected(KeyJoint, Document);

				intermediateData.KeyTypeModelData =
					KeyModelDataCalculation.CalculationKeyTypeModelData(KeyJoint.Input);
				intermediateData.KeyTypeModelData.GeneralModelData.IsFullRecalculation =
					isFullRecalculation;

				// The second argument is true only when the joint has no document change handler.
				KeyJoint.Input.UpdateStandardItems(intermediateData.KeyTypeModelData, KeyJoint.DocumentChangeHandler == null);
				KeyJoint.Input.CommonParameters.KeyCreationInfo.KeyLeadingEntity = KeyJoint.GetKeyLeadingEntity();

				// Blocking messages mark the geometry as not acceptable and return false while
				// KeyCalculation is still null.
				if (intermediateData.KeyTypeModelData.ErrorMessagesContainer.HasBlockingMessages())
				{
					KeyJoint.IsGeometryAcceptable = false;
					return false;
				}

				KeyJoint.IsGeometryAcceptable = true;

				KeyCalculation = new KeyModelDataCalculation(KeyJoint.Input);
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds one context per key output. An existing fragment file on disk is edited;
		/// otherwise a new one is created. A failed edit falls back to creation, and a second
		/// failure returns false with the list only partly filled. With zero outputs the list is
		/// empty, so UpdateKeyFragments will queue every old key fragment for deletion.
		/// </summary>
		public bool RunKeyFragmentContexts()
		{
			_keyContextItem = new List<KeywayContextItem>();
			KeyOutParameters[] kops = KeyCalculation.KeyOutParameters;

			if (kops.Length == 0)
				return true;

			for (int i = 0; i < kops.Length; i++)
			{
				// Returns null when there are fewer stored fragments than keys. That gives an
				// empty path and a create context, and UpdateKeyFragments later creates the
				// fragment.
				Fragment3D keyFragment = KeyJoint.KeyFragmentArray.GetValue(i);
				string fragmentPath = keyFragment?.FullFilePath ?? "";
				var kop = kops[i];

				KeywayFragmentContext context;

				if (!string.IsNullOrEmpty(fragmentPath) && File.Exists(fragmentPath))
					context = new KeyFragmentEditContext(kop, Document.FilePath, fragmentPath);
				else
					context = new KeyFragmentCreateContext(kop, Document.FilePath);

				if (!context.Edit())
				{
					context = new KeyFragmentCreateContext(kop, Document.FilePath);
					if (!context.Edit())
						return false;
				}

				_keyContextItem.Add(new KeywayContextItem(keyFragment, context));
			}

			return true;
		}

		/// <summary>
		/// A null output means the calculation wants no shaft keyway, which counts as success. The
		/// edit context is used only when a relative path is stored. Its absolute path comes from
		/// ShaftKeywayPath, which UpdateShaftPath has just rebuilt.
		/// </summary>
		public bool RunShaftKeywayFragmentContexts()
		{
			KeyOutParameters kop = KeyCalculation.ShaftKeywayOutParameters;

			if (kop == null)
				return true;

			Fragment3D fragment = KeyJoint.ShaftKeywayFragment.GetValue() as Fragment3D;
			string fragmentPath = string.Empty;
			if (!string.IsNullOrEmpty(KeyJoint.Input.CommonParameters.ShaftKeywayRelativePath))
				fragmentPath = KeyJoint.Input.CommonParameters.ShaftKeywayPath;

			bool isSimplified = false;
			// Simplified mode applies only when a shaft parent proxy is set and that detail is in
			// simplified mode.
			if (KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId != 0 &&
			    Document != null &&
			    IsDetailInSimplifiedMod(Document, KeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent))
			{
				isSimplified = true;
			}

			KeywayFragmentContext context;
			if (!string.IsNullOrEmpty(fragmentPath))
			{
				context = new KeywayFragmentEditContext(isSimplified, kop, Document.FilePath, fragmentPath);
			}
			else
			{
				context = new KeywayFragmentCreateContext(isSimplified, kop, Document.FilePath);
			}

			// A failed edit is retried as a fresh creation with the same parameters. Only a second
			// failure aborts.
			if (!context.Edit())
			{
				context = new KeywayFragmentCreateContext(isSimplified, kop, Document.FilePath);
				if (!context.Edit())
					return false;
			}

			_shaftKeywayContextItem = new KeywayContextItem(fragment, context);

			return true;
		}

		/// <summary>
		/// Hub twin of RunShaftKeywayFragmentContexts. It uses the hub outputs, the hub paths and
		/// the HubParent simplified check.
		/// </summary>
		public bool RunHubKeywayFragmentContexts()
		{
			KeyOutParameters kop = KeyCalculation.HubKeywayOutParameters;

			if (kop == null)
				return true;

			Fragment3D fragment = KeyJoint.HubKeywayFragment.GetValue() as Fragment3D;
			string fragmentPath = string.Empty;
			if (!string.IsNullOrEmpty(KeyJoint.Input.CommonParameters.HubKeywayRelativePath))
				fragmentPath = KeyJoint.Input.CommonParameters.HubKeywayPath;

			bool isSimplified = false;
			if (KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId != 0 &&
			    Document != null &&
			    IsDetailInSimplifiedMod(Document, KeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent))
			{
				isSimplified = true;
			}

			KeywayFragmentContext context;
			if (!string.IsNullOrEmpty(fragmentPath))
			{
				context = new KeywayFragmentEditContext(isSimplified, kop, Document.FilePath, fragmentPath);
			}
			else
			{
				context = new KeywayFragmentCreateContext(isSimplified, kop, Document.FilePath);
			}

			if (!context.Edit())
			{
				context = new KeywayFragmentCreateContext(isSimplified, kop, Document.FilePath);
				if (!context.Edit())
					return false;
			}

			_hubKeywayContextItem = new KeywayContextItem(fragment, context);

			return true;
		}

		/// <summary>
		/// Works only while the document is changing. It recalculates from the input and
		/// repositions each stored key fragment in order, stopping at the first fragment that has
		/// no matching key output. Each transform list holds the extra X shift, then the X, Y and Z
		/// rotations, then the three translations.
		/// </summary>
		public static void UpdateKeyFragmentLocation(double xAxisAdditionalTranform, LCS bindingLCS, KeyJoint keyJoint, DocumentChangesHandler docHandler)
		{
			if (docHandler?.IsChanging != true)
				return;

			KeyModelDataCalculation calc = new KeyModelDataCalculation(keyJoint.Input);
			var ers = calc.KeyOutParameters;
			var fragments = keyJoint.KeyFragmentArray;

			int index = 0;
			foreach (var fragment in fragments)
			{
				if (!ers.IsValidIndex(index))
					return;
				var kop = ers[index];

				Transformations transforms = new Transformations();

				transforms.AddTranslation(xAxisAdditionalTranform, LeadingAxis.X);

				transforms.AddRotation(kop.KeyXAxisRotation, LeadingAxis.X);
				transforms.AddRotation(kop.KeyYAxisRotation, LeadingAxis.Y);
				transforms.AddRotation(kop.KeyZAxisRotation, LeadingAxis.Z);
				transforms.AddTranslation(kop.KeyXAxisTranslation, LeadingAxis.X);
				transforms.AddTranslation(kop.KeyYAxisTranslation, LeadingAxis.Y);
				transforms.AddTranslation(kop.KeyZAxisTranslation, LeadingAxis.Z);

				UpdateKeyFragmentLocation(bindingLCS, transforms, fragment, docHandler);
				++index;
			}
		}

		/// <summary>
		/// Works only while the document is changing. All base groups are dropped, the default
		/// fragment LCS is fixed to the binding LCS, and one named group applies the transforms in
		/// translation-first sequence.
		/// </summary>
		public static void UpdateKeyFragmentLocation(LCS bindingLCS, Transformations transforms, Fragment3D fr, DocumentChangesHandler docHandler)
		{
			if (docHandler?.IsChanging != true)
				return;

			fr.Transformations.DeleteAllBaseTransfGroups();

			fr.FixByFragmentLCS(fr.GetDefaultLCS(), bindingLCS);

			var transSeq = fr.Transformations.AddBaseTransfGroup();
			transSeq.Name = TransfGroupName;
			transSeq.ApplyTransformations(TFlexExtensions.TransformationSequience.TranslationFirst, transforms);
		}

		/// <summary>
		/// Creates a fragment for each new context, puts it in the BOM and the building folder, and
		/// positions every key. Old fragments past the new count are queued for deletion, and then
		/// the array is rewritten in context order. For example, with 3 stored fragments and 2
		/// keys, only index 2 is queued.
		/// </summary>
		public void UpdateKeyFragments()
		{
			if (_keyContextItem == null)
				return;

			bool shouldDelete = !(KeyCalculation.KeyAssembly_kA.IsShaftKeywayToBeCreated || KeyCalculation.KeyAssembly_kA.IsHubKeywayToBeCreated);

			Document3D.GetLCSs(Document).OfType<ReferenceLCS>().ToList();

			foreach (var item in _keyContextItem)
			{
				var type = GetKeyPositioningType();

				if (item.Fragment == null)
				{
					item.Fragment = new Fragment3D(item.Context.FragmentPath, Document);
					item.Fragment.IncludeInNewBom = IncludeInBom.New;
					_buildingElementsGroupHandler.Fragments.Add(item.Fragment);
					_buildingElementsGroupHandler.MoveObjectsToFolder();
				}

				UpdateKeyPosition(item);
			}

			int previousCount = KeyJoint.KeyFragmentArray.Count();

			int currentCount = _keyContextItem.Count;
			for (int i = previousCount - 1; i >= currentCount; --i)
			{
				var fragment = KeyJoint.KeyFragmentArray.GetValue(i);
				_toDelete.Add(fragment);
			}

			// References are released before the SetValue loop, so the array ends up holding
			// exactly the current key fragments.
			KeyJoint.KeyFragmentArray.ReleaseReferences();

			int index = 0;
			foreach (var item in _keyContextItem)
			{
				KeyJoint.KeyFragmentArray.SetValue(item.Fragment, index++);
			}
		}

		/// <summary>
		/// Repositions the existing key fragments without creating or deleting any.
		/// </summary>
		protected void UpdateKeyPositions()
		{
			if (_keyContextItem == null || _keyContextItem.Count == 0)
				return;

			foreach (var item in _keyContextItem)
			{
				UpdateKeyPosition(item);
			}
		}

		/// <summary>
		/// Pairs a fragment with the context that built it. Fragment may be null until
		/// UpdateKeyFragments creates it.
		/// </summary>
		protected class KeywayContextItem
		{
			internal Fragment3D Fragment { get; set; }

			internal KeywayFragmentContext Context { get; set; }

			public KeywayContextItem(Fragment3D fragment, KeywayFragmentContext context)
			{
				Fragment = fragment;
				Context = context;
			}
		}

		/// <summary>
		/// Binds the key by one of three positioning modes, then appends a fresh named group with
		/// the key's moves and rotations. An item without a fragment is skipped.
		/// </summary>
		protected void UpdateKeyPosition(KeywayContextItem item)
		{
			var positioningType = GetKeyPositioningType();
			bool shouldDelete = !(KeyCalculation.KeyAssembly_kA.IsShaftKeywayToBeCreated || KeyCalculation.KeyAssembly_kA.IsHubKeywayToBeCreated);
			List<ReferenceLCS> lcsList = Document3D.GetLCSs(Document).OfType<ReferenceLCS>().ToList();
			if (item.Fragment == null)
				return;

			if (positioningType == KeyPositioningType.UsingNativeCommandLCS)
			{
				string bindingFragmentName = KeyJoint.GetBindingFragment().Name;
				string lcsName = KeyJoint.GetBindingShaftSideFaceLcs();

				// The LCS has to carry the shaft-side face name and belong to the binding fragment
				// by name prefix. If none matches, BindToFragmentLcs leaves the fragment unbound,
				// but the fixed X rotation is still added.
				ReferenceLCS lcs = lcsList.FirstOrDefault(it => it.OriginalName == lcsName && it.Name.StartsWith(bindingFragmentName));

				BindToFragmentLcs(item.Fragment, KeyJoint.GetBindingFragment(), lcs);
				item.Fragment.Transformations.DeleteAllBaseTransfGroups();
				item.Fragment.Transformations.AddBaseTransfGroup()
					.AddRotateTransf(TransformationCoordinate.X, KeysCommonConstants.AdditionalRotationAngleForNativeEntity);
			}
			else if (positioningType == KeyPositioningType.UsingPluginEntityLCS)
			{
				item.Fragment.Transformations.DeleteAllBaseTransfGroups();
				item.Fragment.FixByFragmentLCS(item.Fragment.GetDefaultLCS(), KeyJoint.KeyBindingLCS.Value);

				if (KeyJoint.Input.CommonParameters.KeyType == KeyType.Tangential)
				{
					// A tangential key is turned back by the stored angle between the shaft and
					// hub LCSs.
					item.Fragment.Transformations.AddBaseTransfGroup().AddRotateTransf(TransformationCoordinate.X, -KeyJoint.Input.CommonParameters.AngleBetweenShaftAndHubLCSs);
				}
			}
			else if (positioningType == KeyPositioningType.None)
			{
				// With nothing to bind to, the binding LCS reference is cleared and the fragment
				// is unfixed. Key-only mode clears all base groups once and then switches itself
				// off.
				KeyJoint.KeyBindingLCS.SetReference(null);
				KeyJoint.KeyBindingLCS.ReleaseReference();
				item.Fragment.FixByFragmentLCS(item.Fragment.GetDefaultLCS(), null);
				if (KeyJoint.Input.CommonParameters.IsCreateOnlyKeyModeTurnedOn)
				{
					item.Fragment.Transformations.DeleteAllBaseTransfGroups();
					KeyJoint.Input.CommonParameters.IsCreateOnlyKeyModeTurnedOn = false;
				}
			}

			// The previous named group is removed only when at least one keyway is to be created.
			// The new group below is added in either case.
			DeleteBaseTransform(!shouldDelete, item);


			var parallelKey = item.Fragment.Transformations.AddBaseTransfGroup();
			parallelKey.Name = TransfGroupName;
			var kop = item.Context.Input;
			// The axial offset shifts the key along X. For example, a translation of 5 plus an
			// offset of 20 places the key at 25.
			parallelKey.AddMoveTransf(TransformationCoordinate.X, kop.KeyXAxisTranslation + KeyJoint.Input.CommonParameters.AdditionalAxialKeyOffset);
			parallelKey.AddMoveTransf(TransformationCoordinate.Y, kop.KeyYAxisTranslation);
			parallelKey.AddMoveTransf(TransformationCoordinate.Z, kop.KeyZAxisTranslation);
			parallelKey.AddRotateTransf(TransformationCoordinate.X, kop.KeyXAxisRotation);
			parallelKey.AddRotateTransf(TransformationCoordinate.Y, kop.KeyYAxisRotation);
			parallelKey.AddRotateTransf(TransformationCoordinate.Z, kop.KeyZAxisRotation);
		}

		/// <summary>
		/// Replaces the joint's shaft keyway reference with the fragment from the last run. Nothing
		/// changes if no shaft keyway context was built.
		/// </summary>
		protected void UpdateShaftKeywayFragments()
		{
			if (_shaftKeywayContextItem == null)
				return;

			KeyJoint.ShaftKeywayFragment.ReleaseReference();
			KeyJoint.ShaftKeywayFragment.SetValue(_shaftKeywayContextItem.Fragment);
		}

		protected void UpdateHubKeywayFragments()
		{
			if (_hubKeywayContextItem == null)
				return;

			KeyJoint.HubKeywayFragment.ReleaseReference();
			KeyJoint.HubKeywayFragment.SetValue(_hubKeywayContextItem.Fragment);
		}

		/// <summary>
		/// Fixes the keyway fragment's default LCS to the given LCS. If any argument is null, it
		/// does nothing.
		/// </summary>
		private void BindToFragmentLcs(Fragment3D keywayFragment, Fragment3D bindingFragment, ReferenceLCS lcs)
		{
			if (keywayFragment == null || bindingFragment == null || lcs == null)
				return;

			keywayFragment.FixByFragmentLCS(keywayFragment.GetDefaultLCS(), lcs);
		}

		/// <summary>
		/// Deletes every fragment collected in _toDelete in a single document call.
		/// </summary>
		public void DeleteObjects()
		{
			Document.DeleteObjects(new ObjectArray(_toDelete), new DeleteOptions(true));
		}

		/// <summary>
		/// Both preparations run even if the first one reports failure.
		/// </summary>
		protected bool PreparePaths()
		{
			bool resultedValue = true;
			if (!PrepareHubPath())
				resultedValue = false;
			if (!PrepareShaftPath())
				resultedValue = false;

			return resultedValue;
		}

		/// <summary>
		/// Copies the context's absolute and relative paths into the input only when the absolute
		/// path is rooted. Otherwise the earlier stored paths stay.
		/// </summary>
		protected bool PrepareShaftPath()
		{
			if (_shaftKeywayContextItem == null)
				return true;

			string relativePath = _shaftKeywayContextItem.Context.FragmentRelativePath;
			string absolutePath = _shaftKeywayContextItem.Context.FragmentPath;

			if (Path.IsPathRooted(absolutePath))
			{
				KeyJoint.Input.CommonParameters.ShaftKeywayPath = absolutePath;
				KeyJoint.Input.CommonParameters.ShaftKeywayRelativePath = relativePath;
			}


			return true;
		}

		protected bool PrepareHubPath()
		{
			if (_hubKeywayContextItem == null)
				return true;

			string relativePath = _hubKeywayContextItem.Context.FragmentRelativePath;
			string absolutePath = _hubKeywayContextItem.Context.FragmentPath;

			if (Path.IsPathRooted(absolutePath))
			{
				KeyJoint.Input.CommonParameters.HubKeywayPath = absolutePath;
				KeyJoint.Input.CommonParameters.HubKeywayRelativePath = relativePath;
			}
			return true;
		}

		/// <summary>
		/// With no relative path, the keyway path becomes the document path itself. Otherwise the
		/// document's FilePath is combined with the relative path; an empty relative path leaves
		/// the document path unchanged.
		/// </summary>
		protected bool UpdateShaftPath()
		{
			if (KeyJoint.Input.CommonParameters.ShaftKeywayRelativePath == null)
			{
				KeyJoint.Input.CommonParameters.ShaftKeywayPath = Document.FilePath;
				return true;
			}

			string absolute = Path.Combine(Document.FilePath,
				KeyJoint.Input.CommonParameters.ShaftKeywayRelativePath);

			KeyJoint.Input.CommonParameters.ShaftKeywayPath = absolute;
			return true;
		}

		/// <summary>
		/// Hub twin of UpdateShaftPath, writing HubKeywayPath from HubKeywayRelativePath.
		/// </summary>
		protected bool UpdateHubPath()
		{
			if (KeyJoint.Input.CommonParameters.HubKeywayRelativePath == null)
			{
				KeyJoint.Input.CommonParameters.HubKeywayPath = Document.FilePath;
				return true;
			}

			string absolute = Path.Combine(Document.FilePath, KeyJoint.Input.CommonParameters.HubKeywayRelativePath);
			KeyJoint.Input.CommonParameters.HubKeywayPath = absolute;
			return true;
		}

		private string ExtractDetailName(string filename, string prefix)
		{
			return filename.Substring(filename.IndexOf(prefix)).TrimEnd(".grb".ToCharArray());
		}

		/// <summary>
		/// Returns None when no plugin entity is connected and neither native fragment exists.
		/// Unless the taper model is key-only, any pairing of native-command and on-plugin modes on
		/// both sides, including both on-plugin, uses the native command LCS. Otherwise the plugin
		/// LCS is used in subcommand mode or when either side is on-plugin.
		/// </summary>
		public KeyPositioningType GetKeyPositioningType()
		{
			if (KeyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id == 0
			    && KeyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id == 0
			    && KeyJoint.ShaftFragment.Value == null
			    && KeyJoint.HubFragment.Value == null)
				return KeyPositioningType.None;

			if (!KeyJoint.Input.Taper.Model.CreateOnlyKey)
			{
				if (KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand ||
				    KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
				    KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
				    KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
				    KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail &&
				    KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
					return KeyPositioningType.UsingNativeCommandLCS;
			}

			if (KeyJoint.Input.CommonParameters.IsSubcommand ||
			    KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
			    KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
				return KeyPositioningType.UsingPluginEntityLCS;

			return KeyPositioningType.None;
		}

		/// <summary>
		/// Removes only the first base group named TransfGroupName. With delete set to false, it
		/// does nothing.
		/// </summary>
		private static void DeleteBaseTransform(bool delete = true, KeywayContextItem item = null)
		{
			if (!delete)
				return;

			TransformationGroupContainer groupContainer = item.Fragment.Transformations;
			for (int k = 0; k < groupContainer.GetBaseTransfCount(); k++)
			{
				if (groupContainer.GetBaseTransfGroupAt(k).Name == TransfGroupName)
				{
					groupContainer.DeleteBaseTransfGroup(k);
					break;
				}
			}
		}
	}
}
