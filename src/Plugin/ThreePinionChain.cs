/*
 * Represents a chain of three pinions as a proxy operation built from two gear pair operations,
 * with an optional binding object and LCS; its parameter set is the only part serialized, compared
 * and cloned. Gear state is read from each pair's ConstObject and written back through its
 * VolatileObject, as when ApplyConstPairs restores copies from GetConstPairs. Property editing
 * moves the references into a detached copy, lets the dialog fill it and passes it to
 * ThreePinionChainConstruction for a rebuild. Context menu commands refresh the chain, toggle
 * frozen geometry or switch both pairs between body and full prototype mode.
 */
using TFlex.Gears.Plugin.Mechanism;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin
{
	class ThreePinionChain : ProxyOperation
	{
		/// <summary>
		/// Gear pair operations of the chain; either Value may be null, which BuildVersion,
		/// GetMarkObjects and the prototype mode command allow for.
		/// </summary>
		public ReferenceHolder<ExternalOperation> FirstPair;
		public ReferenceHolder<ExternalOperation> SecondPair;
		public ReferenceHolder<Object3D> BindingObject;
		public ReferenceHolder<LCS> BindingLcs;

		protected override int Version { get { return 12; } }
		public override bool CanBeSuppressed { get { return false; } }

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
			BindingObject,
			BindingLcs
		}

		public static readonly int ParametersOffset = 1000;
		public ThreePinionChainParameters Parameters { get; set; }

		public ThreePinionChain() : base()
		{
			Initialize();
		}

		public ThreePinionChain(IntPtr OwnerHandle) : base(OwnerHandle)
		{
			Initialize();
		}

		private void Initialize()
		{
			FirstPair = new ReferenceHolder<ExternalOperation>((int) References.FirstPair, this);
			SecondPair = new ReferenceHolder<ExternalOperation>((int) References.SecondPair, this);
			BindingObject = new ReferenceHolder<Object3D>((int) References.BindingObject, this);
			BindingLcs = new ReferenceHolder<LCS>((int) References.BindingLcs, this);

			Parameters = new ThreePinionChainParameters(this);
		}

		internal void UpdateChangeHandler(DocumentChangesHandler changeHandler)
		{
			this.DocumentChangeHandler = changeHandler;
		}

		internal void InitChangeHandler(Document doc, ExternalOperation exOper)
		{
			this.DocumentChangeHandler = new DocumentChangesHandler(doc, exOper);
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
		/// Only parameters are compared, so chains that differ only in their gear references count
		/// as equal.
		/// </summary>
		protected override bool Equals(ProxyObject obj)
		{
			var mechanism = obj as ThreePinionChain;
			if (mechanism == null)
				return false;

			return ParameterSerializer<ThreePinionChainParameters>.AreParametersEqual(Parameters, mechanism.Parameters);
		}

		/// <summary>
		/// References are moved: this object takes them before the source releases its own, so the
		/// order of the last two calls matters.
		/// </summary>
		internal void DeepAssign(ThreePinionChain other)
		{
			Assign(other);
			ApplyReferences(other);
			other.RevokeReferences();
		}

		internal void Assign(ThreePinionChain other)
		{
			Parameters.Assign(other.Parameters);
		}

		/// <summary>
		/// Deep copies of both pairs, so later edits of the operations leave the snapshot
		/// unchanged; both references must be set.
		/// </summary>
		internal ThreePinionChainPairs GetConstPairs()
		{
			ThreePinionChainPairs pairs = new ThreePinionChainPairs();
			pairs.First.DeepAssign(FirstPair.Value.ConstObject as GearPair);
			pairs.Second.DeepAssign(SecondPair.Value.ConstObject as GearPair);
			return pairs;
		}

		/// <summary>
		/// Writes the saved copies into the volatile objects of the two referenced operations.
		/// </summary>
		internal void ApplyConstPairs(ThreePinionChainPairs pairs)
		{
			((FirstPair.Value.VolatileObject as GearPair)).DeepAssign(pairs.First);
			((SecondPair.Value.VolatileObject as GearPair)).DeepAssign(pairs.Second);
		}

		internal void ApplyReferences(ThreePinionChain other)
		{
			FirstPair.SetReference(other.FirstPair.Value);
			SecondPair.SetReference(other.SecondPair.Value);

			BindingObject.SetReference(other.BindingObject.Value);
			BindingLcs.SetReference(other.BindingLcs.Value);

			Parameters.ApplyReferences(other.Parameters);
		}

		internal void RevokeReferences()
		{
			FirstPair.ReleaseReference();
			SecondPair.ReleaseReference();

			BindingObject.ReleaseReference();
			BindingLcs.ReleaseReference();

			Parameters.ReleaseReferences();
		}

		/// <summary>
		/// Only Parameters are read from the stream; the stored version is passed on to the
		/// deserializer.
		/// </summary>
		protected override void Read(Stream stream, int version)
		{
			Parameters = new ParameterSerializer<ThreePinionChainParameters>().Deserialize(stream, this, version);
		}

		protected override void Write(Stream stream)
		{
			new ParameterSerializer<ThreePinionChainParameters>().Serialize(stream, this.Parameters);
		}

		protected override int TypeID { get { return 3; } }
		protected override string TypeName { get { return Resources.IDS_ThreePinionChainObject; } }
		protected override int IconID { get { return 0; } }

		/// <summary>
		/// Only the first pair is checked; if it is unset the result is Version1 even when the
		/// second pair exists.
		/// </summary>
		internal CylindricalBuildVersion BuildVersion
		{
			get
			{
				GearPair gearPair;

				gearPair = this.FirstPair.Value?.ConstObject as GearPair;
				if (gearPair != null) { return gearPair.Parameters.BuildVersion; }

				return CylindricalBuildVersion.Version1;
			}
		}

		/// <summary>
		/// The clone receives the parameters only; its reference holders stay empty.
		/// </summary>
		protected override ProxyObject Clone(IntPtr OwnerHandle) 
		{ 
			var thp = base.Clone(OwnerHandle) as ThreePinionChain;
			thp.Assign(this);
			return thp;
		}

		protected override bool GetContextMenu(TFlex.Model.Menu menu)
		{
			LorroRex.CurrentInstance.SetupObjectContextMenu(menu, this.IsGeometryFrozen, this.IsBodyPrototypeMode);
			return true;
		}
		
		/// <summary>
		/// Handles the commands set up by GetContextMenu and returns false for any other id.
		/// </summary>
		protected override bool OnCommand(int commandID, View view)
		{
			switch((ObjectCommands) commandID)
			{
				case ObjectCommands.ForceRefresh:
				var gearingsRefresher = new GearingsRefresher(this.Plugin, this.Owner.Document);
				gearingsRefresher.RefreshChains(new ExternalOperation[]{this.Operation});
				return true;

				case ObjectCommands.FreezeGeometry:
				return OnFreezeGeometry();

				// Toggles both pairs through SetGearingPrototypeMode and then flips the chain's
				// own flag on the volatile object.
				case ObjectCommands.ChangePrototypeMode:
				var extOp = this.Operation;
				var doc = extOp.Document;

				var thp = extOp.ConstObject as ThreePinionChain;
				
				var firstPair = thp.FirstPair.Value;
				var secondPair = thp.SecondPair.Value;

				DocumentChangesHandler.Options flags;
				// With neither pair present the change is named as a creation; otherwise it is
				// named as a change of the prototype mode.
				flags = firstPair == null && secondPair == null
					? DocumentChangesHandler.Options.ProxyCreated
					: DocumentChangesHandler.Options.ChangeMode;

				DocumentChangesHandler changesHandler = new DocumentChangesHandler(doc, flags);
				
				// The change is opened on the document under the operation's name, or an empty
				// name when the operation is null.
				doc.BeginChanges(extOp?.Name ?? "");

				var gearUpdater = new GearUpdater();
				gearUpdater.UpdateCylindricalGear(SetGearingPrototypeMode, firstPair, doc, changesHandler);
				gearUpdater.UpdateCylindricalGear(SetGearingPrototypeMode, secondPair, doc, changesHandler);

				var volatileThp = extOp.VolatileObject as ThreePinionChain;
				volatileThp.Parameters.IsBodyPrototypeMode = !this.IsBodyPrototypeMode;

				changesHandler.EndChanges(extOp?.Name ?? "");

				return true;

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
			var volatileThp = this.Operation.VolatileObject as ThreePinionChain;
			volatileThp.IsGeometryFrozen = !IsGeometryFrozen;
			Owner.Document.EndChanges();
			return true;
		}

		/// <summary>
		/// Yields the first pair, then the second, including null values.
		/// </summary>
		public IEnumerable<ExternalOperation> GetChildOperations()
		{
			yield return FirstPair.Value;
			yield return SecondPair.Value;
		}

		/// <summary>
		/// Null operations are skipped, and the selectable objects of each remaining gear pair are
		/// gathered for highlighting.
		/// </summary>
		protected override IEnumerable<ModelObject> GetMarkObjects()
		{
			return GetChildOperations().Where(op => op != null).SelectMany(op => TFlexUtils.GetSelectObjects(op.ConstObject as GearPair, this.Operation.Document));
		}

		/// <summary>
		/// A failed license check cancels editing; the edit command runs only when the operation's
		/// const object is a chain.
		/// </summary>
		protected override bool Edit(View v)
		{
			var res = LorroRex.CheckLicenseByRun(5);
			if (res == false)
				return false;
			var exOper = this.Operation;
			var doc = exOper.Document;
			var cexOper = exOper.ConstObject;
			if (cexOper is ThreePinionChain)
			{
				var cmd = new EditThreePinionChainCommand((LorroRex) this.Plugin, exOper, doc);
				cmd.Run(v);
			}
			return true;
		}

		/// <summary>
		/// Without a license the base behaviour is used; otherwise the return value is the default
		/// whether the dialog is accepted or cancelled.
		/// </summary>
		protected override ProxyObject.PropertyChange EditProperties()
		{
			var res = LorroRex.CheckLicenseByRun(5);
			if (res == false)
				return base.EditProperties();

			var threePinionChainControls = new ThreePinionChainControls(StandardValuesLoader.Instance);
			var emptyDialog = threePinionChainControls.SetupModalDialog();
			threePinionChainControls.LoadData(this);
			if (emptyDialog.ShowDialog())
			{
				// The const chain's references are moved into this detached copy, the dialog
				// writes its values into it, and the construction rebuilds the operation from it,
				// warning if the rebuild fails.
				ThreePinionChain reference = new ThreePinionChain();
				var thp = this.Operation.ConstObject as ThreePinionChain;
				reference.DeepAssign(thp);
				threePinionChainControls.SaveFromControls(reference);

				var constructor = new ThreePinionChainConstruction(this.Operation.Document, this.Plugin, this.Operation, false);
				constructor.RebuildMechanism(reference, null, delegate 
				{ 
					AlertUtils.ShowWarning(Resources.IDS_MechanismCreationError); 
				});
			}
			return default(ProxyObject.PropertyChange);
		}

		public void OnIntermediateRecalculation()
		{
			Parameters.OnIntermediateRecalculation();
		}

		/// <summary>
		/// The binding is created enabled from the two binding references.
		/// </summary>
		internal GearElementBinding GetElementBinding()
		{
			bool isEnabled = true;
			return new GearElementBinding(this.BindingObject, this.BindingLcs, isEnabled);
		}
	}
}
