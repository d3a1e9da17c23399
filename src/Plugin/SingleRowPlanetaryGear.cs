/*
 * Represents a single-row planetary mechanism as a proxy operation: it references a sun gear pair,
 * a crown gear pair, any number of satellite pairs and an optional binding object and LCS, and
 * keeps a parameter set that is the only part serialized, compared and cloned. Gear pair state is
 * read from each referenced operation's ConstObject and written back through its VolatileObject,
 * as when ApplyConstPairs restores deep copies taken by GetConstPairs. Editing properties builds a
 * detached copy with DeepAssign, lets the dialog write into it and passes it to
 * SingleRowPlanetaryConstruction to rebuild. Context menu commands refresh the gearing, toggle
 * frozen geometry or switch every gear pair between body and full prototype mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin
{
	class SingleRowPlanetaryGear : ProxyOperation
	{
		/// <summary>
		/// Sun gear pair operation, held in the FirstPair slot; its Value may be null, which
		/// BuildVersion and GetMarkObjects allow for, while GetConstPairs and ApplyConstPairs
		/// expect it set.
		/// </summary>
		public ReferenceHolder<ExternalOperation> SunGear;
		/// <summary>
		/// Satellite pair operations, each in an indexed slot of one array reference.
		/// </summary>
		public ReferenceArrayHolder<ExternalOperation> Satellites;
		/// <summary>
		/// Crown gear pair operation, held in the SecondPair slot.
		/// </summary>
		public ReferenceHolder<ExternalOperation> CrownGear;
		/// <summary>
		/// Object the mechanism is bound to in 3D; Set3DBindingsID looks at its type.
		/// </summary>
		public ReferenceHolder<Object3D> BindingObject;
		public ReferenceHolder<LCS> BindingLcs;

		protected override int Version { get { return 12; } }
		public override bool CanBeSuppressed { get { return false; } }
		
		/// <summary>
		/// Both flags are stored in Parameters, so they are serialized and compared together with
		/// the other parameters.
		/// </summary>
		public bool IsGeometryFrozen { get { return this.Parameters.IsGeometryFrozen; } set { this.Parameters.IsGeometryFrozen = value; } }
		public bool IsBodyPrototypeMode { get { return this.Parameters.IsBodyPrototypeMode; } set { this.Parameters.IsBodyPrototypeMode = value; } }

		internal DocumentChangesHandler DocumentChangeHandler { get; private set; }

		/// <summary>
		/// Each value is the slot id handed to one reference holder in Initialize; renumbering
		/// changes which slot a holder uses.
		/// </summary>
		internal enum References
		{
			FirstPair,
			SecondPair,
			Satellites,
			BindingObject,
			BindingLcs
		}
		
		public static readonly int ParametersOffset = 1000;
		public SingleRowPlanetaryGearParameters Parameters { get; set; }

		/// <summary>
		/// Takes the build version from the first gear pair found, checking sun, then crown, then
		/// satellites in order; with sun and crown unset and a first satellite of Version2, the
		/// result is Version2, and with no pair at all it is Version1.
		/// </summary>
		internal CylindricalBuildVersion BuildVersion
		{
			get
			{
				GearPair gearPair;

				gearPair = this.SunGear.Value?.ConstObject as GearPair;
				if (gearPair != null) { return gearPair.Parameters.BuildVersion; }

				gearPair = this.CrownGear.Value?.ConstObject as GearPair;
				if (gearPair != null) { return gearPair.Parameters.BuildVersion; }

				foreach (ExternalOperation satellite in this.Satellites)
				{
					gearPair = satellite?.ConstObject as GearPair;
					if (gearPair != null) { return gearPair.Parameters.BuildVersion; }
				}

				return CylindricalBuildVersion.Version1;
			}
		}

		public SingleRowPlanetaryGear() : base()
		{
			Initialize();
		}

		public SingleRowPlanetaryGear(IntPtr OwnerHandle) : base(OwnerHandle)
		{
			Initialize();
		}

		/// <summary>
		/// Called by both constructors, so every holder is bound to this object with its slot id
		/// and Parameters gets a back reference before any other member is used.
		/// </summary>
		private void Initialize()
		{
			SunGear = new ReferenceHolder<ExternalOperation>((int) References.FirstPair, this);
			CrownGear = new ReferenceHolder<ExternalOperation>((int) References.SecondPair, this);
			Satellites = new ReferenceArrayHolder<ExternalOperation>((int) References.Satellites, this);

			BindingObject = new ReferenceHolder<Object3D>((int) References.BindingObject, this);
			BindingLcs = new ReferenceHolder<LCS>((int) References.BindingLcs, this);

			Parameters = new SingleRowPlanetaryGearParameters(this);
		}
		
		/// <summary>
		/// Reuses a change handler created elsewhere, whereas InitChangeHandler creates a new one
		/// tied to the given operation.
		/// </summary>
		internal void UpdateChangeHandler(DocumentChangesHandler changeHandler)
		{
			this.DocumentChangeHandler = changeHandler;
		}

		internal void InitChangeHandler(Document doc, ExternalOperation exOper)
		{
			this.DocumentChangeHandler = new DocumentChangesHandler(doc, exOper);
		}

		/// <summary>
		/// Takes a snapshot of deep copies of all gear pairs, satellites kept in slot order, so
		/// later edits of the operations leave it unchanged.
		/// </summary>
		internal SingleRowGearPairs GetConstPairs()
		{
			SingleRowGearPairs pairs = new SingleRowGearPairs();
			pairs.Sun.DeepAssign(this.SunGear.Value.ConstObject as GearPair);
			pairs.Crown.DeepAssign(this.CrownGear.Value.ConstObject as GearPair);

			foreach(var satelliteOp in this.Satellites)
			{
				GearPair gearPair = new GearPair();
				gearPair.DeepAssign(satelliteOp.ConstObject as GearPair);
				pairs.Satellites.Add(gearPair);
			}
			
			return pairs;
		}

		/// <summary>
		/// Zip pairs satellites by position and stops at the shorter sequence: with three satellite
		/// operations and two saved pairs only the first two are overwritten.
		/// </summary>
		internal void ApplyConstPairs(SingleRowGearPairs pairs)
		{
			(SunGear.Value.VolatileObject as GearPair).DeepAssign(pairs.Sun);
			(CrownGear.Value.VolatileObject as GearPair).DeepAssign(pairs.Crown);

			foreach((ExternalOperation satelliteOp, GearPair gearPair) in this.Satellites.Zip(pairs.Satellites, (p1,p2) => Tuple.Create(p1,p2)))
			{
				(satelliteOp.VolatileObject as GearPair).DeepAssign(gearPair);
			}
		}

		/// <summary>
		/// References are moved, not shared: this object takes them first and the source then
		/// releases its own, so the order of these two calls matters.
		/// </summary>
		internal void DeepAssign(SingleRowPlanetaryGear other)
		{
			Assign(other);

			ApplyReferences(other);
			other.RevokeReferences();
		}

		internal void Assign(SingleRowPlanetaryGear other)
		{
			Parameters.Assign(other.Parameters);
		}

		/// <summary>
		/// Satellites are set index for index; slots of this object beyond the source's count are
		/// not touched here.
		/// </summary>
		internal void ApplyReferences(SingleRowPlanetaryGear other)
		{
			SunGear.SetReference(other.SunGear.Value);
			CrownGear.SetReference(other.CrownGear.Value);
			
			foreach((ExternalOperation op, int index) in other.Satellites.WithIndex())
			{
				Satellites.SetReference(op, index);
			}

			BindingObject.SetReference(other.BindingObject.Value);
			BindingLcs.SetReference(other.BindingLcs.Value);

			Parameters.ApplyReferences(other.Parameters);
		}

		internal void RevokeReferences()
		{
			SunGear.ReleaseReference();
			CrownGear.ReleaseReference();
			Satellites.ReleaseReferences();

			BindingObject.ReleaseReference();
			BindingLcs.ReleaseReference();

			Parameters.ReleaseReferences();
		}

		/// <summary>
		/// Only parameters are compared, so two mechanisms with the same parameters but different
		/// gear references count as equal.
		/// </summary>
		protected override bool Equals(ProxyObject obj)
		{
			var mechanism = obj as SingleRowPlanetaryGear;
			if (mechanism == null)
				return false;

			return ParameterSerializer<SingleRowPlanetaryGearParameters>.AreParametersEqual(Parameters, mechanism.Parameters);
		}

		internal void OnIntermediateRecalculation()
		{			
			this.Parameters.OnIntermediateRecalculation();
		}

		/// <summary>
		/// A direct LCS binding and no binding both store 0; any other binding object stores the
		/// ObjectId of BindingLcs, which must then be set.
		/// </summary>
		internal void Set3DBindingsID()
		{
			if (this.BindingObject.Value is LCS)
			{
				this.Parameters.BindingLcsId = 0;
			}
			else if(this.BindingObject.Value == null)
			{
				this.Parameters.BindingLcsId = 0;
			}
			else
			{
				this.Parameters.BindingLcsId = (ulong) this.BindingLcs.Value.ObjectId;
			}
		}

		/// <summary>
		/// Only Parameters are read from the stream; the stored version is passed on to the
		/// deserializer.
		/// </summary>
		protected override void Read(Stream stream, int version)
		{
			Parameters = new ParameterSerializer<SingleRowPlanetaryGearParameters>().Deserialize(stream, this, version);
		}

		protected override void Write(Stream stream)
		{
			new ParameterSerializer<SingleRowPlanetaryGearParameters>().Serialize(stream, this.Parameters);
		}

		protected override int TypeID { get { return 2; } }
		protected override string TypeName { get { return Resources.IDS_SingleRowMechanism; } }

		protected override int IconID { get { return 0; } }

		/// <summary>
		/// The clone receives the parameters only; its reference holders stay empty.
		/// </summary>
		protected override ProxyObject Clone(IntPtr OwnerHandle) 
		{ 
			var plg = base.Clone(OwnerHandle) as SingleRowPlanetaryGear;
			plg.Assign(this);
			return plg;
		}

		/// <summary>
		/// Yields sun, crown, then satellites in slot order, including null values.
		/// </summary>
		public IEnumerable<ExternalOperation> GetChildOperations()
		{
			yield return SunGear.Value;
			yield return CrownGear.Value;
			foreach (ExternalOperation satellite in Satellites)
			{
				yield return satellite;
			}
		}

		/// <summary>
		/// Null operations are skipped, and the selectable objects of every remaining gear pair are
		/// gathered for highlighting.
		/// </summary>
		protected override IEnumerable<ModelObject> GetMarkObjects()
		{
			return GetChildOperations().Where(op => op != null).SelectMany(op => TFlexUtils.GetSelectObjects(op.ConstObject as GearPair, this.Operation.Document));
		}

		/// <summary>
		/// A failed license check cancels editing; the edit command runs only when the operation's
		/// const object is this mechanism type.
		/// </summary>
		protected override bool Edit(View v)
		{
			var res = LorroRex.CheckLicenseByRun(4);
			if (res == false)
				return false;

			var exOper = this.Operation;
			var doc = exOper.Document;
			var cexOper = exOper.ConstObject;
			if (cexOper is SingleRowPlanetaryGear)
			{
				var cmd = new EditSingleRowPlanetaryMechanismCommand((LorroRex) this.Plugin, exOper, doc);
				cmd.Run(v);
			}

			return true;
		}

		/// <summary>
		/// Without a license the base behaviour is used; otherwise the change goes through a
		/// rebuild, and the return value is the default whether the dialog is accepted or
		/// cancelled.
		/// </summary>
		protected override ProxyObject.PropertyChange EditProperties()
		{
			var res = LorroRex.CheckLicenseByRun(4);
			if (res == false)
			{
				return base.EditProperties();
			}

			var singleRowPlanetayControls = new SinglePairMechanismControls(StandardValuesLoader.Instance);
			// The satellite count can't be changed from this dialog.
			singleRowPlanetayControls.SatelliteGearCount.IsEnabled = false;

			var emptyDialog = singleRowPlanetayControls.SetupModalDialog();
			singleRowPlanetayControls.LoadData(this);
			
			if (emptyDialog.ShowDialog())
			{
				// The const mechanism's references are moved into this detached copy, the dialog
				// writes its values into it, and the construction rebuilds the operation from it,
				// warning if the rebuild fails.
				SingleRowPlanetaryGear reference = new SingleRowPlanetaryGear();
				var mechanism = this.Operation.ConstObject as SingleRowPlanetaryGear;
				reference.DeepAssign(mechanism);
				singleRowPlanetayControls.SaveFromControls(reference);

				var constructor = new SingleRowPlanetaryConstruction(this.Operation.Document, this.Plugin, this.Operation, false);
				constructor.RebuildMechanism(reference, null, delegate 
				{ 
					AlertUtils.ShowWarning(Resources.IDS_MechanismCreationError); 
				});
			}

			return default(ProxyObject.PropertyChange);
		}


		protected override bool GetContextMenu(TFlex.Model.Menu menu)
		{
			LorroRex.CurrentInstance.SetupObjectContextMenu(menu, this.IsGeometryFrozen, this.IsBodyPrototypeMode);
			return true;
		}

		protected override bool OnCommand(int commandID, View view)
		{
			switch((ObjectCommands) commandID)
			{
				case ObjectCommands.ForceRefresh:
				var gearingsRefresher = new GearingsRefresher(this.Plugin, this.Owner.Document);
				gearingsRefresher.RefreshSingleRows(new ExternalOperation[]{this.Operation});
				return true;

				case ObjectCommands.FreezeGeometry:
				return OnFreezeGeometry();

				// Toggles each gear pair's prototype mode through SetGearingPrototypeMode, then
				// flips the mechanism's own flag on the volatile object, all within one change
				// recorded under the resource name.
				case ObjectCommands.ChangePrototypeMode:
				{
					ExternalOperation extOp = this.Operation;
					Document doc = extOp.Document;

					var mech = extOp.ConstObject as SingleRowPlanetaryGear;
				
					var sun  = mech.SunGear.Value;
					var crown = mech.CrownGear.Value;

					DocumentChangesHandler.Options flags; 
					flags = extOp == null
						? DocumentChangesHandler.Options.ProxyCreated
						: DocumentChangesHandler.Options.ChangeMode;
					
					DocumentChangesHandler changesHandler = new DocumentChangesHandler(doc, flags);

					changesHandler.BeginChanges();

					var gearUpdater = new GearUpdater();
					gearUpdater.UpdateCylindricalGear(SetGearingPrototypeMode, sun, doc, changesHandler);
					gearUpdater.UpdateCylindricalGear(SetGearingPrototypeMode, crown, doc, changesHandler);
			
					foreach(var satellite in mech.Satellites)
					{
						gearUpdater.UpdateCylindricalGear(SetGearingPrototypeMode, satellite, doc, changesHandler);
					}

					var volatileMech = extOp.VolatileObject as SingleRowPlanetaryGear;
					volatileMech.Parameters.IsBodyPrototypeMode = !this.IsBodyPrototypeMode;
				
					changesHandler.EndChanges(Resources.IDS_ContextMenu_ChangePrototypeMode_Body);
					return true;
				}

				default:
				return false;
			}
		}

		/// <summary>
		/// Each call flips the pair: body mode becomes Full gearing with the flag cleared, any
		/// other state becomes Body with the flag set.
		/// </summary>
		private void SetGearingPrototypeMode(ref GearPair gearPair)
		{
			if (gearPair.Parameters.IsBodyPrototypeMode)
			{
				gearPair.Parameters.PrototypeMode.SetGearingMode(GearPrototypeMode.Full);
				gearPair.Parameters.IsBodyPrototypeMode = false;
			}
			else
			{
				gearPair.Parameters.PrototypeMode.SetGearingMode(GearPrototypeMode.Body);
				gearPair.Parameters.IsBodyPrototypeMode = true;
			}
		}

		/// <summary>
		/// The current state is read from this object and its negation written to the volatile
		/// object, inside one change named with the resource text and the operation name.
		/// </summary>
		private bool OnFreezeGeometry()
		{
			Owner.Document.BeginChanges(Resources.IDS_ContextMenu_FreezeGearingUndo + " " + this.Operation.Name);

			var volatileMech = this.Operation.VolatileObject as SingleRowPlanetaryGear;
			volatileMech.IsGeometryFrozen = !IsGeometryFrozen;

			Owner.Document.EndChanges();
			return true;
		}
		
		/// <summary>
		/// The binding is created in edit mode from the two binding references.
		/// </summary>
		internal GearElementBinding GetElementBinding()
		{
			return new GearElementBinding(this.BindingObject, this.BindingLcs, editMode: true);
		}
	}
}
