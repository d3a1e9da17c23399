/*
 * Rebuilds a shaft's part document from generator items, then combines the resulting fragments
 * with boolean operations and places fragments taken from connected proxy operations. Run opens
 * the shaft document through a DocumentHolder and a DocumentChangesHolder, and then calls
 * PrepareInput, RunGenerators, InsertInAssembly and ApplyBooleans in that order. The changes are
 * cancelled when InsertInAssembly or ApplyBooleans returns false. The steps share the merge and
 * subtract item lists held in a private ShaftGeneratorInput, plus the _shaftBooleans manager that
 * Run or EditPreview creates. That manager must exist before ApplyBooleans or
 * ProxiesBooleanInShaftDocument reads its stored ids. EditPreview stops after the generators, and
 * RecalculateTransformationsOfProxyFragments only re-places proxy fragments in a separate pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class ShaftFragmentEditor
	{
		/// <summary>
		/// InsertFragment searches each fragment's base transformation groups for this name and
		/// removes the match before adding a new group. Changing the name would leave the groups
		/// created under the old name in place.
		/// </summary>
		private static readonly string TransfGroupName = Properties.Resources.IDS_Shaft_FragmentTransfName;

		private readonly ShaftOperation _shaftOperation;
		private readonly PrototypePath _path;
		private readonly EditorOptions _editorOptions;
		private readonly ShaftModelDataCalculation _calculation;

		/// <summary>
		/// Both properties read _editorOptions on every access, so they follow any change to the
		/// options object.
		/// </summary>
		private ExternalOperation _externalOperation => _editorOptions.ExternalOperation;
		private Document _assembly => _editorOptions.Document;

		/// <summary>
		/// These three operations form a chain (merge, then subtract, then subtract-other-proxies).
		/// LoadBooleanOperations fills them, and ApplyBooleans sets the first two back to null when
		/// it finishes.
		/// </summary>
		private BooleanOperation _mergeOperation;
		private BooleanOperation _subtractOperation;
		private BooleanOperation _subtractOtherProxiesOperation;

		/// <summary>
		/// Built from the shaft document, it supplies the stored ids of the boolean operations, the
		/// main rotation fragment and the tagged fragment attributes.
		/// </summary>
		private ShaftBooleansManager _shaftBooleans;

		#region *** class DeletedShaftStepModification ***
		public class DeletedShaftStepModification
		{
			internal ulong ConnectedId { get; set; }
			internal int InitialStepId { get; set; }
			internal StepLocation Location { get; set; }
			internal bool IsDependent { get; set; }
		}
		#endregion

		public ShaftFragmentEditor(PrototypePath path, ShaftOperation shaftOperation,
			ShaftModelDataCalculation calculation, EditorOptions editorOptions)
		{
			_path = path;
			_shaftOperation = shaftOperation;
			_calculation = calculation;
			_editorOptions = editorOptions;
		}

		internal bool Run()
		{
			using (var shaftDocHolder = new DocumentHolder(_path, true))
			{
				if (!shaftDocHolder.IsValid)
					return false;

				Document shaftDoc = shaftDocHolder.Document;
				_shaftBooleans = new ShaftBooleansManager(shaftDoc);
				// PrepareInput and RunGenerators return false without calling CancelChanges. Only
				// the two later steps explicitly roll back the shaft document.
				using (var docHolder = new DocumentChangesHolder(shaftDoc))
				{
					if (!PrepareInput(shaftDoc))
						return false;
					if (!RunGenerators())
						return false;
					// The fragments must exist in the shaft document and carry their attributes
					// before ApplyBooleans adds them as operands.
					if (!InsertInAssembly(shaftDoc))
					{
						docHolder.CancelChanges();
						return false;
					}
					if (!ApplyBooleans(shaftDoc))
					{
						docHolder.CancelChanges();
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>Only for preview in proxy editor</summary>
		internal bool EditPreview(string tempPath)
		{
			using (var holder = new DocumentHolder(_path, true))
			{
				if (!holder.IsValid)
					return false;

				Document shaftDoc = holder.Document;
				_shaftBooleans = new ShaftBooleansManager(shaftDoc);
				using (var docHolder = new DocumentChangesHolder(shaftDoc))
				{
					PrepareInputForPreview(shaftDoc, tempPath);
					if (!RunGenerators())
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Each of the three operations is found by its stored id or created new. Its function is
		/// reset and its operands are cleared, and then the operations are chained: the main
		/// rotation fragment feeds the merge, the merge result feeds the subtract, and the subtract
		/// result feeds subtract-other-proxies.
		/// </summary>
		private void LoadBooleanOperations(Document shaftDoc)
		{
			if (shaftDoc == null)
				return;

			ulong mergeOperationId = _shaftBooleans.MergeBooleanOperation;
			ulong subtractOperationId = _shaftBooleans.SubtractBooleanOperation;
			ulong subtractOtherProxiesOperationId = _shaftBooleans.SubtractOtherProxiesBooleanOperation;

			_mergeOperation = GetBooleanOperationById(shaftDoc, mergeOperationId,
				(int)ShaftBooleansManager.BooleanOption.MainBodyMergeBoolean);
			_subtractOperation = GetBooleanOperationById(shaftDoc, subtractOperationId,
				(int)ShaftBooleansManager.BooleanOption.MainBodySubtractBoolean);
			// The code for this third operation is the literal 2, unlike the named codes used for
			// the other two.
			_subtractOtherProxiesOperation = GetBooleanOperationById(shaftDoc, subtractOtherProxiesOperationId,
				2);

			_mergeOperation.Function = BooleanOperation.FunctionType.Add;
			_subtractOperation.Function = BooleanOperation.FunctionType.Subtract;
			_subtractOtherProxiesOperation.Function = BooleanOperation.FunctionType.Subtract;

			_mergeOperation.FirstOperands.Clear();
			_mergeOperation.SecondOperands.Clear();
			_subtractOperation.FirstOperands.Clear();
			_subtractOperation.SecondOperands.Clear();
			_subtractOtherProxiesOperation.FirstOperands.Clear();
			_subtractOtherProxiesOperation.SecondOperands.Clear();
			// The cleared operand lists are committed before new operands are attached.
			shaftDoc.ApplyChanges();

			ulong mainShaftId = _shaftBooleans.ShaftRotationOperation;
			var mainShaftFragment = shaftDoc.GetObjectById(mainShaftId) as Fragment3D;
			var addOperand = ShaftUtils.CreateBoolOperand(_mergeOperation, mainShaftFragment);
			_mergeOperation.FirstOperands.Add(addOperand);
			// Each ApplyChanges commits one link of the chain before the next operation takes the
			// previous operation as its first operand.
			shaftDoc.ApplyChanges();

			// The merge operation itself, looked up as an Operation, becomes the first operand of
			// the subtract.
			var operand = GetOperand(shaftDoc, _mergeOperation.GetObjectId());
			var subtractOperand = ShaftUtils.CreateBoolOperand(_subtractOperation, operand);
			_subtractOperation.FirstOperands.Add(subtractOperand);
			shaftDoc.ApplyChanges();

			var subtractProxiesOperand = GetOperand(shaftDoc, _subtractOperation.GetObjectId());
			var subtractOtherProxiesOperand = ShaftUtils.CreateBoolOperand(_subtractOtherProxiesOperation, subtractProxiesOperand);
			_subtractOtherProxiesOperation.FirstOperands.Add(subtractOtherProxiesOperand);
		}

		/// <summary>
		/// Runs the merge, the subtract and the proxy handling in that fixed order. The assembly's
		/// outdated file links are refreshed after loading and after each step, so the next step
		/// works against the assembly's updated links.
		/// </summary>
		internal bool ApplyBooleans(Document document)
		{
			LoadBooleanOperations(document);
			_assembly.FileLinks.RefreshNonActual();
			MergeBoolean();
			_assembly.FileLinks.RefreshNonActual();
			SubtractBoolean();
			_assembly.FileLinks.RefreshNonActual();
			SubtractExternalOperations(document);
			_assembly.FileLinks.RefreshNonActual();
			_mergeOperation = null;
			_subtractOperation = null;
			return true;
		}

		/// <summary>
		/// Adds every merge item's fragment as a second operand, except the one whose id equals
		/// ShaftRotationOperation. LoadBooleanOperations already placed that fragment as the first
		/// operand, so adding it again would combine the main body with itself.
		/// </summary>
		private void MergeBoolean()
		{
			ulong mainShaftId = _shaftBooleans.ShaftRotationOperation;
			foreach (var item in ItemsToMerge)
			{
				ulong operationId = item.BooleanData.Fragment.GetObjectId();
				if (operationId != mainShaftId)
				{
					var addOperand = ShaftUtils.CreateBoolOperand(_mergeOperation, item.BooleanData.Fragment);
					_mergeOperation.SecondOperands.Add(addOperand);
				}
			}
		}

		/// <summary>
		/// Every subtract item's fragment is added as a second operand of the subtract operation,
		/// whose first operand is the merge result.
		/// </summary>
		private void SubtractBoolean()
		{
			foreach (var item in ItemsToSubtract)
			{
				var subtractOperand = ShaftUtils.CreateBoolOperand(_subtractOperation, item.BooleanData.Fragment);
				_subtractOperation.SecondOperands.Add(subtractOperand);
			}
		}

		/// <summary>
		/// Called only after ProxiesBooleanInShaftDocument has finished its deletions. It adds each
		/// given fragment as a tool of the last operation in the chain.
		/// </summary>
		private void UpdateOtherProxieSubtractBoolean(IEnumerable<Fragment3D> fragments)
		{
			foreach (var fragment in fragments)
			{
				var subtractOperand = ShaftUtils.CreateBoolOperand(_subtractOtherProxiesOperation, fragment);
				_subtractOtherProxiesOperation.SecondOperands.Add(subtractOperand);
			}
		}

		private void SubtractExternalOperations(Document document)
		{
			ProxiesBooleanInShaftDocument(document, _shaftOperation, _externalOperation, _assembly);
		}

		/// <summary>
		/// Walks the outer or the internal step list, depending on location. Each step with a
		/// connected proxy gets three treatments: its frame is bound to the shaft when required,
		/// its external fragment is moved to the owner, and its entity fragment is inserted into
		/// the shaft document. The step's modification is then flagged as applied. Steps without a
		/// proxy are skipped.
		/// </summary>
		private void LocateProxyFragment(Document shaftDoc, Document assembly, StepLocation location)
		{
			bool steps = location == StepLocation.External;
			var handler = _shaftOperation.DocumentChangeHandler;
			ShaftGeometryInput geometry = _shaftOperation.Input.Geometry;
			foreach (ShaftStepInput step in (steps ? geometry.OuterShaftSteps.List : geometry.InternalShaftSteps.List))
			{
				ShaftStepModificationInput modification = step.Modification;
				var proxy = modification.ConnectedProxyOperation;
				if (proxy != null)
				{
					// handler?.IsChanging == true is false for a null handler, so binding happens
					// only while an existing handler is changing.
					if (modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft
						&& handler?.IsChanging == true)
					{
						GearingAndJointHelper.BindLCSToShaft(modification.TransformInput(), _shaftOperation, _assembly);
					}
					// With a null handler this condition is true, so the external fragment is
					// moved to its owner unless the handler runs a full recalculation.
					if (!(handler?.Option == DocumentChangesHandler.Options.FullRecalculation))
					{
						GearingAndJointHelper.ExternalFragmentToOwner(proxy, modification, _externalOperation,
							_assembly, handler, _shaftOperation.IsBodyPrototypeMode);
					}
					// The code 3 here matches the value that
					// GetDeltedProxiesAndFragmentsFromOuterSteps writes to the
					// FragmentsFromOtherProxies attribute.
					GearingAndJointHelper.InsertEntityFragmentToShaft(proxy, modification,
						shaftDoc, 3, _shaftOperation.IsBodyPrototypeMode);
					modification.IsModificationApplied = true;
				}
			}
		}

		private Operation GetOperand(Document document, ulong id)
		{
			return document.GetObjectById(id) as Operation;
		}

		/// <summary>
		/// An existing operation with this id is returned unchanged. When the id does not resolve
		/// to a BooleanOperation, a new one is created and given an int attribute named
		/// BooleanOperationNameBase that holds booleanFunction.
		/// </summary>
		private BooleanOperation GetBooleanOperationById(Document document, ulong id, int booleanFunction)
		{
			BooleanOperation boolOper = document.GetObjectById(id) as BooleanOperation;
			if (boolOper == null)
			{
				boolOper = new BooleanOperation(document);
				MachineryFragmentManager.SetAndReturnIntAttribute(ref boolOper, ShaftBooleansManager.BooleanOperationNameBase, booleanFunction, "");
			}
			return boolOper;
		}

		/// <summary>
		/// Replaces every base transformation group of the fragment with one group computed from
		/// the modification's transform within the proxy, applying rotations first. A missing
		/// fragment leaves the method with no effect, while a proxy that does not resolve is passed
		/// on as null.
		/// </summary>
		internal void TransformAnotherProxyFragment(ulong objectId, ShaftStepModificationInput modification,
			Document shaftDoc, Document assemblyDoc)
		{
			var proxy = assemblyDoc.GetObjectById(modification.ConnectedProxyObjectId) as ExternalOperation;
			var fragment = shaftDoc.GetObjectById(objectId) as Fragment3D;
			if (fragment == null)
				return;
			fragment.Transformations.DeleteAllBaseTransfGroups();
			var transfGroup = fragment.Transformations.AddBaseTransfGroup();
			transfGroup.Name = TransfGroupName;
			List<Transformations> transformation = GearingAndJointHelper.TransformFragmentWithinOwner(modification.TransformInput(), proxy);
			transfGroup.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, transformation);
		}

		/// <summary>
		/// Works on the shaft document: each merge and subtract item gets a fragment that is reused
		/// or newly inserted. The method always returns true.
		/// </summary>
		private bool InsertInAssembly(Document shaftDocument)
		{
			var assembly = _editorOptions.Document;
			ItemsToMerge.ForEach(it =>
			{
				InsertFragment(shaftDocument, it, (int)ShaftBooleansManager.BooleanOption.MainBodyMergeBoolean);
				// This relies on InsertFragment having stored the fragment in the item's
				// BooleanData. The attribute written here uses the bare FragmentAttributeNameBase,
				// in addition to the key-suffixed one written by InsertFragment.
				MachineryFragmentManager.SetAndReturnIntAttribute(ref it.BooleanData.Fragment, ShaftBooleansManager.FragmentAttributeNameBase, (int)ShaftBooleansManager.BooleanOption.MainBodyMergeBoolean, "");
			});
			ItemsToSubtract.ForEach(it =>
			{
				InsertFragment(shaftDocument, it, (int)ShaftBooleansManager.BooleanOption.MainBodySubtractBoolean);
				MachineryFragmentManager.SetAndReturnIntAttribute(ref it.BooleanData.Fragment, ShaftBooleansManager.FragmentAttributeNameBase, (int)ShaftBooleansManager.BooleanOption.MainBodySubtractBoolean, "");
			});

			//удаляем всё, что нагенерировалось, т.к. генератор каждый раз заново её создаёт
			if (ItemsToMerge.Count > 0)
			{
				// The whole-rotation fragment is tagged with ShaftRotationNameBase set to 0 only
				// when at least one merge item exists.
				var key = _shaftOperation.Input.Geometry.GetEntireRotationKey();
				MachineryFragmentManager.SetAndReturnIntAttribute(ref _shaftOperation.Input.Geometry.BooleanFragments.GetByKey(key).Fragment, ShaftBooleansManager.ShaftRotationNameBase, 0, "");
			}
			var fragmentIdsToDelete = new List<ulong>();
			var shaftBoolInfo = new ShaftBooleansManager(shaftDocument);
			// ShaftUtils.UpdateIds combines the fragments the manager reads as merge or subtract
			// targets with the current items' fragment ids into one deletion list. An item whose
			// key has no stored data contributes id 0.
			ShaftUtils.UpdateIds(ref fragmentIdsToDelete, shaftBoolInfo.FragmentsToMerge,
				ItemsToMerge.Select(baseItem => _shaftOperation.Input.Geometry.BooleanFragments.GetByKey(baseItem.Key)?.FragmentId ?? 0));
			ShaftUtils.UpdateIds(ref fragmentIdsToDelete, shaftBoolInfo.FragmentsToSubtract,
				ItemsToSubtract.Select(baseItem => _shaftOperation.Input.Geometry.BooleanFragments.GetByKey(baseItem.Key)?.FragmentId ?? 0));

			shaftDocument.DeleteFromDocument(fragmentIdsToDelete);

			return true;
		}

		/// <summary>
		/// Opens the shaft document and re-applies each connected proxy's placement to its
		/// fragment, outer steps first and then internal steps. Both the shaft document's links and
		/// the assembly's links are then refreshed. It returns false only when the document cannot
		/// be opened.
		/// </summary>
		internal bool RecalculateTransformationsOfProxyFragments()
		{
			void RecalcFragmentsLocationFromProxies(Document assembly, Document shaftDoc, StepLocation location)
			{
				bool steps = location == StepLocation.External;
				List<ShaftStepInput> stepInputs = steps ? _shaftOperation.Input.Geometry.OuterShaftSteps.List : _shaftOperation.Input.Geometry.InternalShaftSteps.List;
				DocumentChangesHandler handler = _shaftOperation.DocumentChangeHandler;
				foreach (ShaftStepInput step in stepInputs)
				{
					ShaftStepModificationInput modification = step.Modification;
					var proxy = modification.ConnectedProxyOperation;
					if (proxy != null)
					{
						// GetParentInformationToBuild maps the proxy and the modification's entity
						// number to the fragment id in the shaft document that gets transformed.
						var parentInfo = GearingAndJointHelper.GetParentInformationToBuild(proxy, modification.EntityNumber);
						TransformAnotherProxyFragment(parentInfo.FragmentObjectId, modification, shaftDoc, assembly);
					}
				}
			}
			using (var shaftDocHolder = new DocumentHolder(_path, true))
			{
				if (!shaftDocHolder.IsValid)
					return false;

				Document shaftDoc = shaftDocHolder.Document;
				Document assembly = _assembly;
				using (var docHolder = new DocumentChangesHolder(shaftDoc))
				{
					RecalcFragmentsLocationFromProxies(assembly, shaftDoc, StepLocation.External);
					RecalcFragmentsLocationFromProxies(assembly, shaftDoc, StepLocation.Internal);
				}
				shaftDoc.FileLinks.RefreshNonActual();
			}
			_assembly.FileLinks.RefreshNonActual();
			return true;
		}

		/// <summary>
		/// Creates a fragment linked to filePath and included in new BOMs. When data is given, its
		/// new object id and a path relative to the document's own file are recorded in it, so
		/// later edits can find and reuse the fragment.
		/// </summary>
		private Fragment3D InsertFragment(string filePath, Document doc, DocumentAndFragmentData booleanFragmentData)
		{
			var fragment = new Fragment3D(filePath, doc)
			{ IncludeInNewBom = IncludeInBom.IncludeToNewSpecification };
			if (booleanFragmentData != null)
			{
				booleanFragmentData.FragmentId = (ulong)fragment.ObjectId;
				booleanFragmentData.RelativePath = TFlex.Gears.GeneralUtils.Utils.MakeRelativePath(doc.FilePath, fragment.FileLink.FullFilePath);
			}
			return fragment;
		}

		/// <summary>
		/// Reuses the fragment stored for the item's key when its id is nonzero and resolves to a
		/// Fragment3D; otherwise it inserts one from the prototype source path. The fragment is
		/// tagged with FragmentAttributeNameBase plus "_" plus the key text, holding the function
		/// code, and is stored back into the key's data.
		/// </summary>
		private void InsertFragment(Document document, ShaftGeneratorInput.BaseItem item,
			int booleanFunctionCode)
		{
			Fragment3D fragment = null;
			var objInfo = _shaftOperation.Input.Geometry.BooleanFragments.GetByKey(item.Key);
			if (objInfo != null && objInfo.FragmentId != 0)
			{
				ObjectId FragmentId = ObjectId.Create(objInfo?.FragmentId ?? 0);
				if (FragmentId != null)
				{
					fragment = document.GetObjectById(FragmentId) as Fragment3D;
				}
			}
			if (fragment == null)
			{
				fragment = InsertFragment(item.BooleanData.PrototypeSource.Path, document, objInfo);
			}
			string nameKey = item.Key.GetText();
			string attrName = ShaftBooleansManager.FragmentAttributeNameBase + "_" + nameKey;
			MachineryFragmentManager.SetAndReturnIntAttribute(ref fragment, attrName, booleanFunctionCode, "");
			// When the key has no stored data, the fragment is not recorded anywhere. The
			// follow-up tagging in InsertInAssembly reads it through BooleanData.
			if (objInfo != null)
				objInfo.Fragment = fragment;

			//удаляем трансформации, которые могли остаться с предыдущей редакции
			var transContainer = fragment.Transformations;
			// The loop removes only the first group with the editor's name and then breaks. This
			// also keeps the index from running past a group that was just deleted.
			for (int i = 0; i < transContainer.GetBaseTransfCount(); ++i)
			{
				var group = transContainer.GetBaseTransfGroupAt(i);
				if (group.Name == TransfGroupName)
				{
					transContainer.DeleteBaseTransfGroup(i);
					break;
				}
			}
			var transfGroup = fragment.Transformations.AddBaseTransfGroup();
			transfGroup.Name = TransfGroupName;
			Transformations tranformation = item.Transformation;
			// The new group carries the item's own Transformation, which is applied with rotations
			// before translations.
			transfGroup.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, tranformation);
		}

		private bool PrepareInputForPreview(Document document, string tempFolder)
		{
			if (document == null)
				return false;

			// Items are appended without clearing the list first, so a second call on the same
			// instance would add the calculation's items again.
			_calculation?.ObjectsToMerge.ForEach(it => ItemsToMerge.Add(it));
			ItemsToMerge.ForEach(it =>
			{
				// For a type other than rotation or sweep, CastItem yields null and the preparer
				// receives null.
				CastItem(out var instance, it);
				new MachineryFragmentPreparerByCopyPrototype(_shaftOperation, document, instance,
					true, tempFolder);
			});

			return true;
		}

		/// <summary>
		/// Fills both lists from the calculation and hands each item to a preparer with the shaft
		/// document's own path. The method returns false only for a null document.
		/// </summary>
		private bool PrepareInput(Document document)
		{
			if (document == null)
				return false;

			_calculation?.ObjectsToMerge.ForEach(it => ItemsToMerge.Add(it));
			_calculation?.ObjectsToSubtract.ForEach(it => ItemsToSubtract.Add(it));
			ItemsToMerge.ForEach(it =>
			{
				CastItem(out var instance, it);
				new MachineryFragmentPreparerByCopyPrototype(_shaftOperation, document, instance,
					true, document.FilePath);
			});
			ItemsToSubtract.ForEach(it =>
			{
				CastItem(out var instance, it);
				new MachineryFragmentPreparerByCopyPrototype(_shaftOperation, document, instance,
					true, document.FilePath);
			});
			return true;
		}

		/// <summary>
		/// Both properties are views over the same private _input instance, so whatever
		/// PrepareInput appends is what the generators and insertion later read.
		/// </summary>
		private List<ShaftGeneratorInput.BaseItem> ItemsToMerge => _input.ItemsToMerge;
		private List<ShaftGeneratorInput.BaseItem> ItemsToSubtract => _input.ItemsToSubtract;

		private readonly ShaftGeneratorInput _input = new ShaftGeneratorInput();

		/// <summary>
		/// First places every connected proxy's fragment in the shaft document. Outside prototype
		/// mode, it then tags and collects those fragments. Next it merges the collected fragment
		/// attributes with the manager's stored attributes into one deletion list, and handles the
		/// pending step removals. Finally it deletes the listed fragments, adds the surviving
		/// tagged fragments to the subtract-other-proxies operation, and empties both pending
		/// lists.
		/// </summary>
		public void ProxiesBooleanInShaftDocument(Document shaftDocument, ShaftOperation shaftOperation, ExternalOperation shaftExternal, Document assembly)
		{
			var docHandler = shaftOperation.DocumentChangeHandler;
			// Так будут переданы все id в одном массиве:
			// удаление ненужных фрагментов при редактивании вала
			var deletedFragments = new List<IntAttribute>();
			bool isPrototypeMode = shaftOperation.IsBodyPrototypeMode;
			LocateProxyFragment(shaftDocument, assembly, StepLocation.External);
			LocateProxyFragment(shaftDocument, assembly, StepLocation.Internal);

			// 1. получить выступы, которые надо удалить с концов вала
			var deleteAttributesInShaft = new List<IntAttribute>();
			if (!isPrototypeMode)
			{
				shaftDocument.FileLinks.RefreshNonActual();
				var deletedOnExtremeteOuter = GetDeltedProxiesAndFragmentsFromOuterSteps(shaftOperation, StepLocation.External);
				var deletedOnExtremeteInner = GetDeltedProxiesAndFragmentsFromOuterSteps(shaftOperation, StepLocation.Internal);
				deleteAttributesInShaft.AddRange(deletedOnExtremeteOuter);
				deleteAttributesInShaft.AddRange(deletedOnExtremeteInner);
			}
			// 2. получить выступы, которые были размещены на валу
			var deleteFromAnotherProxies = _shaftBooleans.AttributesForFragmentsFromOtherProxies;
			// UpdateIds combines the stored proxy fragment attributes with the newly tagged ones
			// into deletedFragments, which is then deleted in one call.
			ShaftUtils.UpdateIds(ref deletedFragments, deleteFromAnotherProxies, deleteAttributesInShaft);
			{
				ProcessStepsToDelete(StepLocation.External);
				ProcessStepsToDelete(StepLocation.Internal);
			}
			//удалить все выступы которые не должны остаться на новом валу
			IEnumerable<Fragment3D> GetFragments()
			{
				return deleteAttributesInShaft.
					Select(it => shaftDocument.GetObjectByAttribute<Fragment3D>(it.Name)).
					Where(it => it != null);
			}
			shaftDocument.DeleteFromDocument(deletedFragments);
			// GetFragments is a deferred query that runs only when
			// UpdateOtherProxieSubtractBoolean enumerates it, after the deletion above. Lookups
			// that return null are dropped by Where.
			var fragments = GetFragments();

			if (!isPrototypeMode)
			{
				UpdateOtherProxieSubtractBoolean(fragments);//после того как все удалилось и создалось, иначе может произойти вылет при undo
			}

			// Both pending lists are cleared even when ProcessStepsToDelete returned early, so
			// entries that were skipped are not handled on a later edit either.
			shaftOperation.Input.ProxiesOnOuterStepsToDelete.Clear();
			shaftOperation.Input.ProxiesOnInternalStepsToDelete.Clear();


			#region *** local process of location ***
			// For each pending modification, its references are first refreshed from the step with
			// the same id, which may no longer exist. When RemoveFromShaftOrWheel is set, the
			// gear's original fragment is put back in the assembly. The proxy itself is deleted
			// only when CanDeleteOperation allows it. Finally, the binding info at both ends of
			// the surviving step is reset.
			void ProcessStepsToDelete(StepLocation location)
			{
				bool steps = location == StepLocation.External;
				var stepsToDelete = location == StepLocation.External ?
					shaftOperation.Input.ProxiesOnOuterStepsToDelete :
					shaftOperation.Input.ProxiesOnInternalStepsToDelete;
				var shaftSteps = steps ?
					shaftOperation.Input.Geometry.OuterShaftSteps :
					shaftOperation.Input.Geometry.InternalShaftSteps;

				foreach (ShaftStepModificationInput stepInfo in stepsToDelete)
				{
					var optStepInfo = shaftSteps.GetById(stepInfo.StepId);
					stepInfo.UpdateReferences(optStepInfo);

					var proxy = assembly.GetObjectById(stepInfo.ConnectedProxyObjectId) as ExternalOperation;
					// This return ends the whole pass for this location, so any later entries in
					// the same list are not processed.
					if (proxy == null)
						return;//виду отсутствия отложенных обработчиков в случае дисконнекта, удалить всё и выйти

					if (stepInfo.Action == OwnerActionWithGear.RemoveFromShaftOrWheel)
					{
						// возвращаем исходный выступ на зубчатом колесе на место
						GearingAndJointHelper.ExternalFragmentBackToAssembly(proxy, stepInfo,
							shaftExternal, assembly, docHandler);
					}
					if (stepInfo.CanDeleteOperation())
					{
						assembly.DeleteFromDocument(null, new ModelObject[] { proxy });
					}
					optStepInfo?.Body.StartBindingInfo.Reset();
					optStepInfo?.Body.EndBindingInfo.Reset();
				}
			}

			// Every step whose proxy still resolves in the assembly has its fragment in the shaft
			// document tagged with FragmentsFromOtherProxies set to 3, and the resulting attribute
			// is returned. Steps without a proxy or without a fragment add nothing.
			List<IntAttribute> GetDeltedProxiesAndFragmentsFromOuterSteps(ShaftOperation shaftOper, StepLocation location)
			{
				var deletedAttributes = new List<IntAttribute>();
				ShaftGeometryInput geometry = shaftOper.Input.Geometry;
				var steps = (location == StepLocation.External)
					? geometry.OuterShaftSteps.List
					: geometry.InternalShaftSteps.List;
				foreach (var step in steps)
				{
					var proxy = assembly.GetObjectById(step.Modification.ConnectedProxyObjectId) as ExternalOperation;
					if (proxy != null)
					{
						ParentInformation deletedFragment = GearingAndJointHelper.GetParentInformationToBuild(proxy, step.Modification.EntityNumber);
						deletedFragment.IsGeometryBuild = true;
						deletedFragment.JointProxyId = proxy.GetObjectId();
						deletedFragment.JointProxyName = proxy?.Name ?? string.Empty;
						var fragment = shaftDocument.GetObjectById(deletedFragment.FragmentObjectId) as Fragment3D;
						if (fragment != null)
						{
							IntAttribute deletedFrag = MachineryFragmentManager.SetAndReturnIntAttribute(ref fragment, ShaftBooleansManager.FragmentsFromOtherProxies, 3, "");
							deletedAttributes.Add(deletedFrag);
						}
					}
				}
				return deletedAttributes;
			}
			#endregion

		}

		/// <summary>
		/// Performs no conversion: it returns the same object when it is a rotation or sweep input,
		/// and null for any other type.
		/// </summary>
		private void CastItem(out ShaftGeneratorInput.BaseItem ititialItem, ShaftGeneratorInput.BaseItem newItem)
		{
			if (newItem is ShaftRotationGeneratorInput rotation)
			{
				ititialItem = rotation;
				return;
			}
			if (newItem is ShaftSweepGeneratorInput sweep)
			{
				ititialItem = sweep;
				return;
			}
			ititialItem = null;
		}

		/// <summary>
		/// Runs the merge items before the subtract items. The result of each EditGenerator call is
		/// not inspected, and the method returns true.
		/// </summary>
		internal bool RunGenerators()
		{
			RunEditing(ItemsToMerge);
			RunEditing(ItemsToSubtract);

			return true;
		}

		private void RunEditing(IEnumerable<ShaftGeneratorInput.BaseItem> list)
		{
			foreach (var item in list)
			{
				EditGenerator(item);
			}
		}

		/// <summary>
		/// Picks the generator by the item's runtime type and returns its Edit result. It returns
		/// false for any other item type.
		/// </summary>
		internal static bool EditGenerator(ShaftGeneratorInput.BaseItem item)
		{
			if (item is ShaftRotationGeneratorInput rotation)
			{
				var generator = new RotationPrototypeGenerator(rotation);
				return generator.Edit();
			}
			if (item is ShaftSweepGeneratorInput sweep)
			{
				var generator = new SweepPrototypeGenerator(sweep);
				return generator.Edit();
			}
			return false;
		}
	}

	#region *** class ShaftGeneratorInput ***
	/// <summary>
	/// Holds the two item lists that the editor fills from the calculation and then consumes during
	/// generation, insertion and the booleans.
	/// </summary>
	internal class ShaftGeneratorInput
	{
		internal List<BaseItem> ItemsToMerge { get; set; } = new List<BaseItem>();
		internal List<BaseItem> ItemsToSubtract { get; set; } = new List<BaseItem>();

		/// <summary>
		/// Ties a generator to one entry of the shaft's boolean fragment table through Key.
		/// BooleanData is looked up again on each access and is null when the key is missing. The
		/// Transformation is what InsertFragment applies to the fragment. The virtual members
		/// default to empty strings and a no-op.
		/// </summary>
		internal class BaseItem
		{
			protected ShaftOperation _shaft;
			protected ShaftGeometryInput _geometry => _shaft.Input.Geometry;
			internal ShaftBooleansFragmentParameters.BooleanFragmentKey Key;
			internal virtual DocumentAndFragmentData BooleanData => _shaft.Input.Geometry.BooleanFragments.GetByKey(Key);
			internal Transformations Transformation { get; set; } = new Transformations();

			public virtual string GetPrototypePath()
			{
				return string.Empty;
			}

			public virtual string GetPrefix()
			{
				return string.Empty;
			}

			public virtual void UpdateData(ShaftStepInputBase input)
			{

			}

			public BaseItem(ShaftOperation shaft, ShaftBooleansFragmentParameters.BooleanFragmentKey key)
			{
				_shaft = shaft;
				Key = key;
			}
		}
	}
	#endregion
}
