/*
 * Holds the input state of a shaft operation: geometry, strength input, placement binding, created
 * coordinate systems, document references and step modifications queued for deletion. The strength
 * calculator is created lazily from this object and dropped by Assign, so it is rebuilt from
 * current data on the next access; UpdateStrengthRanges copies its epure ranges back into
 * Strength. Binding methods replace BindingInformation with a new binding object, mostly carrying
 * IsReversed over from the previous one, while ResetBinding falls back to a main binding to an
 * LCS. Geometry parameter holders are created by the owner constructor or later by
 * InitializeHolders.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;


namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Класс для хранения параметров вала
	/// </summary>
	public class ShaftInput : IVariableHolder
	{
		// Влияет на параметры и т.п.
		public ShaftGeometryInput Geometry { get; set; }
		/// <summary>
		/// Backing field, kept internal so it can be read or cleared directly; null means the
		/// calculator has not been built for the current input.
		/// </summary>
		internal ShaftStrengthCalculator _strengthCalculation;
		internal ShaftStrengthCalculator StrengthCalculation
		{
			get
			{
				// Built on first read with this object as its input; after Assign sets it to null,
				// the next read builds a new calculator from the copied data.
				if (_strengthCalculation == null) _strengthCalculation = new ShaftStrengthCalculator(this);
				return _strengthCalculation;
			}
			set
			{
				_strengthCalculation = value;
			}
		}
		public bool IsBodyPrototypeMode { get; set; }
		// Расположение
		public ShaftBindingInfo BindingInformation { get; set; } = new ShaftMainBindingToLCS();
		// Влияет на прочность
		public ShaftStrengthInput Strength { get; set; } = new ShaftStrengthInput();

		// Не влияет
		public CreatedLCSContainer CreatedLCS { get; set; } = new CreatedLCSContainer();
		// Не влияет
		public List<ShaftStepModificationInput> ProxiesOnOuterStepsToDelete { get; set; } = new List<ShaftStepModificationInput>();
		// Не влияет
		public List<ShaftStepModificationInput> ProxiesOnInternalStepsToDelete { get; set; } = new List<ShaftStepModificationInput>();
		// Не влияет
		public DocumentAndFragmentData ShaftDocumentInfo { get; set; } = new DocumentAndFragmentData();
		// Не влияет
		public DocumentAndFragmentData PreviewDocumentInfo { get; set; } = new DocumentAndFragmentData();
        // Относится к предварительному просмотру
        public bool IsPreviewPrototypeMode { get; set; } = true;

		#region Constructors
		/// <summary>
		/// Leaves Geometry null, and SetAsBuild, UpdateExternalInput, Assign and InitializeHolders
		/// dereference it without a check, so it must be set before those calls.
		/// </summary>
		public ShaftInput()
		{
		
		}

		internal void SetAsBuild()
		{
			Geometry.SetAsBuild();
		}

		/// <summary>
		/// Creates geometry for the owner and immediately creates its parameter holder, passing -1
		/// as the first argument.
		/// </summary>
		internal ShaftInput(ShaftOperation owner)
		{
			Geometry = new ShaftGeometryInput(owner);
			Geometry.Parameters.CreateHolder(-1, owner);
		}
		#endregion

		internal void UpdateExternalInput()
		{
            // Recalculates the modification input of every outer step, then every internal step.
            Geometry.OuterShaftSteps.List.ForEach(it => it.Modification.RecalculateInput());
            Geometry.InternalShaftSteps.List.ForEach(it => it.Modification.RecalculateInput());
		}

		internal void AddProxiesToDelete(ShaftStepModificationInput toDelete)
		{
			// A modification with no connected proxy (id 0) is ignored entirely and not even
			// marked deleted.
			if (toDelete.ConnectedProxyObjectId == 0) return;
			// Marked deleted before classification, so None, unmatched types and unexpected entity
			// numbers still get the flag but are queued in no list.
			toDelete.IsDeleted = true;
			switch (toDelete.SelectedProxyType)
			{
				case ShaftStepModification.CylinderGear:
				case ShaftStepModification.BevelGear:
				case ShaftStepModification.WormGear:
					ProxiesOnOuterStepsToDelete.Add(toDelete);
					break;
				case ShaftStepModification.Spline:
				case ShaftStepModification.Key:
				case ShaftStepModification.Fit:
					// For spline, key and fit, EntityNumber selects the list: 0 queues on outer
					// steps, 1 on internal steps, any other value on neither.
					if (toDelete.EntityNumber == 0)
					{
						ProxiesOnOuterStepsToDelete.Add(toDelete);
					}
					else if (toDelete.EntityNumber == 1)
					{
						ProxiesOnInternalStepsToDelete.Add(toDelete);
					}
					break;
				case ShaftStepModification.None:
				default:
					break;
			}
		}

		public void InitializeHolders(ProxyOperation owner)
		{
			// Прямо в конструкторе ничего не выполнять была "*Нельзя в конструкторе работать с Document*", т.к. Владелец может быть null
			if (!(owner is ShaftOperation shaft))
				return;
			// References are refreshed from the shaft's Assembly before the holder is created, so
			// the holder sees updated links.
			shaft.UpdateReferences(shaft.Assembly);
			Geometry.Parameters.CreateHolder(-1, owner);
		}

		public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
		{

		}

		public void Assign(ShaftInput other)
		{
			// Lists below are new list objects, but their ShaftStepModificationInput elements are
			// shared with other.
			Geometry.Assign(other.Geometry);
			Strength.Assign(other.Strength);
			CreatedLCS.Assign(other.CreatedLCS);
			ShaftDocumentInfo.Assign(other.ShaftDocumentInfo);
			IsBodyPrototypeMode = other.IsBodyPrototypeMode;
			ProxiesOnOuterStepsToDelete = new List<ShaftStepModificationInput>(other.ProxiesOnOuterStepsToDelete);
			ProxiesOnInternalStepsToDelete = new List<ShaftStepModificationInput>(other.ProxiesOnInternalStepsToDelete);
			// First replaces BindingInformation with a copy of the same concrete type as other's,
			// then Assign copies state into it; for an unmatched type the existing object is kept
			// and only Assign runs.
			AssignBindingInfo(other.BindingInformation);
			BindingInformation.Assign(other.BindingInformation);
			StrengthCalculation = null;
		}

		private void AssignBindingInfo(ShaftBindingInfo other)
		{
			switch (other)
			{
				case ShaftMainBindingToLCS mainBinding:
					BindingInformation = new ShaftMainBindingToLCS(mainBinding);
					break;
				case ShaftBindingToGearing gearBinding:
					BindingInformation = new ShaftBindingToGearing(gearBinding);
					break;
				case ShaftStepBindingToLCS stepBinding:
					BindingInformation = new ShaftStepBindingToLCS(stepBinding);
					break;
				case ShaftBindingToWheel wheelBinding:
					BindingInformation = new ShaftBindingToWheel(wheelBinding);
					break;
				case ShaftBindingToShaft shaftBinding:
					BindingInformation = new ShaftBindingToShaft(shaftBinding);
					break;
				default:
					break;
			}
		}

        internal void UpdateStrengthRanges(bool resetInputData = false)
        {
			// The first access here builds the calculator if it is null, so ranges reflect the
			// current input.
			Strength.BendingStressSummedRange.Assign(StrengthCalculation.Radial_Summed.BendingStressRange);
			Strength.BendingStressXYRange.Assign(StrengthCalculation.Epures_XY.BendingStressRange);
			Strength.BendingStressXZRange.Assign(StrengthCalculation.Epures_XZ.BendingStressRange);
			Strength.ShearStressSummedRange.Assign(StrengthCalculation.Radial_Summed.ShearStressRange);
			Strength.ShearStressXYRange.Assign(StrengthCalculation.Epures_XY.ShearStressRange);
			Strength.ShearStressXZRange.Assign(StrengthCalculation.Epures_XZ.ShearStressRange);
			Strength.TensionStressRange.Assign(StrengthCalculation.AxialEpure.ShearStressRange);
			Strength.TorsionalStressRange.Assign(StrengthCalculation.TorsionEpure.TorsionStressRange);
		}

		#region New Binding Methods
		internal void InitializeBindingToGearing(ShaftStepInput step, Document doc)
		{
			// IsReversed is read before replacement so the new binding keeps the direction of the
			// old one.
			bool isReversed = BindingInformation.IsReversed;
			BindingInformation = new ShaftBindingToGearing(step, doc);
			BindingInformation.IsReversed = isReversed;
		}

		internal void InitializeMainBindToLCS(ShaftStepBindingToLCS stepBind, Document doc)
		{
			bool isReversed = BindingInformation.IsReversed;
			BindingInformation = new ShaftMainBindingToLCS(stepBind);
			BindingInformation.IsReversed = isReversed;
		}

		internal void InitializeMainBindToLCS(LCS lcs, Document doc)
		{
			bool isReversed = BindingInformation.IsReversed;
			BindingInformation = new ShaftMainBindingToLCS(lcs);
			BindingInformation.IsReversed = isReversed;
		}

		internal void InitializeMainBindToLCSDefault()
		{
			// Unlike the other initializers, the default binding does not carry IsReversed over.
			BindingInformation = new ShaftMainBindingToLCS();
		}

		internal void InitializeMainBindToLCS(ulong lcsId, Document doc)
		{
            // If doc is null or the id does not resolve to a PointsLCS, a null LCS is passed on to
            // the main binding constructor.
            InitializeMainBindToLCS(doc?.GetObjectById((ObjectId)lcsId) as PointsLCS, doc);
        }

		internal bool InitializeStepBindingToLCS(ShaftStepInput step, Document doc, LCS lcs, ShaftOperation shaft, EditedEdge edge)
		{
			// Without an LCS it falls back to a main binding built from null and returns false, so
			// callers know no step binding was made.
			if (lcs == null)
			{
				InitializeMainBindToLCS(lcs, doc);
				return false;
			}
			bool isReversed = BindingInformation.IsReversed;
			// After assignment, the step body's start binding info (Left edge) or end binding info
			// (any other edge) is flagged as the main binding source.
			var stepBindInfo = new ShaftStepBindingToLCS(step, doc, lcs, shaft, edge);
			BindingInformation = stepBindInfo;
			BindingInformation.IsReversed = isReversed;
			(edge == EditedEdge.Left ? step.Body.StartBindingInfo : step.Body.EndBindingInfo).IsMainBindingSource = true;
			return true;
		}

		internal void InitializeStepBindingToLCS(ShaftStepInput step, Document doc, ulong lcsId, ShaftOperation shaft, EditedEdge edge)
		{
			// Same lookup as the id overload of InitializeMainBindToLCS; the boolean result of the
			// step overload is discarded.
			var lcs = doc?.GetObjectById((ObjectId)lcsId) as PointsLCS;
			if (lcs == null)
			{
				InitializeMainBindToLCS(lcs, doc);
				return;
			}
			InitializeStepBindingToLCS(step, doc, lcs, shaft, edge);
		}

		internal void InitializeStepToWheel(ShaftEdgeBindingInfo_ToWheelHub bindEdgeToWheel, ShaftStepInput step, Document doc, EditedEdge side)
		{
			// A null wheel binding leaves the current binding, including IsReversed, unchanged.
			if (bindEdgeToWheel == null) return;
			bool isReversed = BindingInformation.IsReversed;
			bindEdgeToWheel.IsMainBindingSource = true;
			BindingInformation = new ShaftBindingToWheel(bindEdgeToWheel, step, doc, side);
			BindingInformation.IsReversed = isReversed;
		}

		internal void InitializeStepToWheel(ShaftEdgeBindingInfo_ToWheelHub wheelEdgeBind, Document doc)
		{
			// Start maps to Left; every other owner side maps to Right.
			var side = wheelEdgeBind.OwnerStepSide == EdgeOfShaftStep.Start ? EditedEdge.Left : EditedEdge.Right;
			InitializeStepToWheel(wheelEdgeBind, wheelEdgeBind.GetOwnerStep(), doc, side);
		}

		internal void InitializeStepToShaft(ShaftEdgeBindingInfo_ToShaftStep shaftEdgeBind, Document doc)
		{
			var side = shaftEdgeBind.OwnerStepSide == EdgeOfShaftStep.Start ? EditedEdge.Left : EditedEdge.Right;
			var location = shaftEdgeBind.SelectedStepLocation;
			InitializeStepToShaft(shaftEdgeBind.GetOwnerStep(), shaftEdgeBind, shaftEdgeBind.ShaftExternalOperationId, doc, side, location);
		}

		internal void InitializeStepToShaft(ShaftStepInput currentStep, ShaftEdgeBindingInfo_ToShaftStep shaftEdgeBind, ulong shaftOperId, Document doc, EditedEdge side, StepLocation location)
		{
			bool isReversed = BindingInformation.IsReversed;
			BindingInformation = new ShaftBindingToShaft(shaftEdgeBind, currentStep, shaftOperId, doc, side);
			BindingInformation.IsReversed = isReversed;
			// The edge binding is flagged as main source only after the new shaft binding is in
			// place.
			shaftEdgeBind.IsMainBindingSource = true;
		}

        internal void ResetBinding(Document doc)
        {
			// Each step, gearing, wheel or shaft binding is converted into a main LCS binding
			// built from it and doc; anything else, including an existing main binding, becomes a
			// fresh default binding.
			switch (BindingInformation)
			{
				case ShaftStepBindingToLCS stepBinding:
					BindingInformation = new ShaftMainBindingToLCS(stepBinding, doc);
					break;
				case ShaftBindingToGearing gearBinding:
					BindingInformation = new ShaftMainBindingToLCS(gearBinding, doc);
					break;
				case ShaftBindingToWheel wheelBinding:
					BindingInformation = new ShaftMainBindingToLCS(wheelBinding, doc);
					break;
				case ShaftBindingToShaft shaftBinding:
					BindingInformation = new ShaftMainBindingToLCS(shaftBinding, doc);
					break;
				default:
					BindingInformation = new ShaftMainBindingToLCS();
					break;
			}
		}
		#endregion
	}
}
