/*
 * Edits the existing fragments of one wheel disk and the slots that follow it, subtracts those
 * slots from the disk with a chain of boolean differences, and places the fragments in the
 * assembly document. PrepareInput builds Disk and _input.Slots from the calculation's assembly.
 * RunGenerator, ApplyBoolean and InsertInAssembly then read those inputs, so PrepareInput must
 * succeed first. Fragment and boolean ids are read from and written back into
 * _wheelOperation.Input.WheelOperationIds.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using static TFlex.Model.Model3D.BooleanOperation;

namespace TFlex.Gears.Plugin.Wheel
{
	// Редактор фрагментов на которых строится звездочка
	// Этот класс отвечает за редактирование уже существующих фрагментов
	// Для этого в классе есть ссылки на фрагменты
	class DiskFragmentEditor : FragmentEditorBase
	{
		private GeneratorInput.Hub Disk
		{
			get;
			set;
		}

        private IEnumerable<GeneratorInput.Slot> Slots
        {
            get { return _input.Slots; }
        }

        /// <summary>
        /// Stays -1 until the constructor sets it. It indexes both assembly.Disks and the stored
        /// disk ids.
        /// </summary>
        private int DiskIndex
        {
            get;
            set;
        } = -1;

        // Конструктор
        public DiskFragmentEditor(PrototypePath path, WheelOperation wheelOperation, WheelModelDataCalculation calculation, EditorOptions editorOptions, TFlex.Model.Document masterDocument, int diskIndex)
			: base(path, wheelOperation, calculation, editorOptions, masterDocument)
		{
            DiskIndex = diskIndex;
        }

		// Подготовка входных данных
		protected override bool PrepareInput(TFlex.Model.Document document)
		{
            // 1. Входной calulation не должен быть null
            // 2. Документ не должен быть null

			if (_calculation == null || document == null)
				return false;

			var assembly = _calculation.WheelAssembly_wA;
			var wheelOperationIds = _wheelOperation.Input.WheelOperationIds;
			// ElementAt and the indexer throw if DiskIndex is outside assembly.Disks. FragmentId
			// comes from bag, so a disk with no stored id gets an empty DetailID.
			Disk = new GeneratorInput.Hub
			{
                WheelEntity = WheelEntity.Disk,
                EntityIndex = DiskIndex,
                Id = assembly.Disks.ElementAt(DiskIndex).Id,
                Input = assembly.Disks.ElementAt(DiskIndex).Parameters,
                HubSubAssemblyIndex = assembly.Disks[DiskIndex].IndexOfMasterHubSubAssembly,
                FragmentId = bag(wheelOperationIds.Disks, DiskIndex),
			};

			SetupPrototypePath(Disk, Properties.Resources.IDS_Wheel_FragmentPrefix_Disk, Properties.Resources.IDS_Constants_Wheel_HubPrototypePath, document);
			_input.Disks.Add(Disk);

			// Выбор фрагментов пазов
            _input.Slots = assembly.Slots.Select((it, index) => new { it, index }).Where(p => p.it.MasterEntity.WheelEntity == WheelEntity.Disk && p.it.MasterEntity.Index == DiskIndex && p.it.Behaviour == DependableEntityBehaviour.FollowMaster).Select(p =>
            {
                // index is the slot's position in the full assembly.Slots list, taken before
                // filtering. So the stored slot id and the master-hub lookup use that overall
                // position, not the position among this disk's slots.
                var it = p.it;
                var index = p.index;
                GeneratorInput.Slot output = new GeneratorInput.Slot()
                {
                    Input = it.Parameters,
                    HubSubAssemblyIndex = assembly.Slots[index].IndexOfMasterHubSubAssembly,
                    FragmentId = bag(wheelOperationIds.Slots, index),
                    MasterInputIndex = assembly.Slots[index].MasterInputIndex
                };

                SetupPrototypePath(output, Properties.Resources.IDS_Wheel_FragmentPrefix_Slots, Properties.Resources.IDS_Constants_Wheel_SlotPrototypePath, document);
                return output;
            }).ToList();

			return true;
		}

		// Запуск генератора
		protected override bool RunGenerator()
		{
            // The disk is edited before its slots.
            new HubGenerator(Disk).Edit();
            foreach (var it in Slots)
                new SlotGenerator(it).Edit();
            return true;
        }

		// Применение булевой операции
		protected override bool ApplyBoolean(TFlex.Model.Document document)
		{
			var booleanCommandHandler = new BooleanCommandHandler(document);

			var coveringObjectIds = new List<ulong>();

			// With no slots there is no difference to build, and DeleteUnusedCommands is not
			// reached.
			var slots = Slots.ToList();
			if (slots.Count == 0)
				return true;

			// Boolean ids are numbered across all disks, so this disk's first slot boolean follows
			// every slot on earlier disks. For example, if disks 0 and 1 have 2 and 3 connected
			// slots, disk 2 starts at index 5.
			int currentSlotBoolIndex = GetCurrentDiskSlots(DiskIndex);

			var diskIdBag = Disk.FragmentId;
			ulong slotIdBag = 0;

			double fittingRadius = 0;
			FittingType fittingType = default(FittingType);
			foreach (var it in slots)
			{
				// The first slot is subtracted from the disk fragment. Each later slot is
				// subtracted from the previous difference's result, so the last boolean holds the
				// disk with every slot cut.
				if (slots.IndexOf(it) == 0)
				{
					coveringObjectIds.Add(diskIdBag.Id);
					coveringObjectIds.Add(it.FragmentId.Id);
				}
				else
				{
					coveringObjectIds.Add(slotIdBag);
					coveringObjectIds.Add(it.FragmentId.Id);
				}

				// With no slot radius parameters, the object list is emptied. fittingType and
				// fittingRadius then keep their values from the previous slot, or their defaults
				// on the first slot.
				if (_wheelOperation.Input.Slot.SlotRadiusesValue.Parameters.Count != 0)
				{
					// The universal facet flag is looked up by slot index.
					var currentH = currentSlotBoolIndex;
					// The slot's universal flag decides where the settings come from. If it is
					// set, the edge type and size come from the model-wide universal settings;
					// otherwise they come from the per-slot lists at the same index.
					if(_wheelOperation.Input.Slot.AreUniversalFacetSettingsUsed.ElementAt(currentH))
					{
						fittingType = GetFittingType(_wheelOperation.Input.Model.FacetConnectionEdgeUniversalType);
						if(fittingType == FittingType.Fillet)
							fittingRadius = _wheelOperation.Input.Model.RadiusConstructionValueUniversal;
						else if(fittingType == FittingType.Chamfer)
							fittingRadius = _wheelOperation.Input.Model.FacetConstructionValueUniversal;
					}
					else
					{
						fittingType = GetFittingType(_wheelOperation.Input.Slot.SlotFacetEdgeTypes.ElementAt(currentSlotBoolIndex));
						if(fittingType == FittingType.Fillet)
							fittingRadius = _wheelOperation.Input.Slot.SlotRadiusesValue.GetParameter(currentSlotBoolIndex);
						else if(fittingType == FittingType.Chamfer)
							fittingRadius = _wheelOperation.Input.Slot.SlotFacetValues.GetParameter(currentSlotBoolIndex);
					}
				}
				else
					coveringObjectIds.Clear();
				if (!ApplyBoolean(document, booleanCommandHandler, _wheelOperation.Input.WheelOperationIds.SlotBoolId, currentSlotBoolIndex, coveringObjectIds, FunctionType.Difference, fittingType, fittingRadius, false))
					return false;

				document.ApplyChanges();
				// The changes are applied so diagnostics are current. Any diagnostic raised on
				// this slot's boolean object stops the chain with false.
				if(document.Diagnostics.Where(diagnostic => diagnostic.Object.ObjectId == (ObjectId)_wheelOperation.Input.WheelOperationIds.SlotBoolId[currentSlotBoolIndex].Id).FirstOrDefault() != null)
				{
					return false;
				}

				// This result becomes the target of the next slot's difference.
				slotIdBag = _wheelOperation.Input.WheelOperationIds.SlotBoolId[currentSlotBoolIndex].Id;
				coveringObjectIds.Clear();
				++currentSlotBoolIndex;
			}

			booleanCommandHandler.DeleteUnusedCommands(document);
			return true;
		}

		// Число пазов на дисках, предшествующих текущему
		private int GetCurrentDiskSlots(int currentDisk)
		{
			// Sums ConnectedSlots over disks 0 to currentDisk-1; for disk 0 the sum is zero.
			int slotsCount = 0;
			for (int i = 0; i < currentDisk; i++)
				slotsCount += _calculation.ModelData.DiskModelDatas[i].ConnectedSlots.Count;
			return slotsCount;
		}
        
		// Вставка фрагментов в сборку Wheel
		protected override bool InsertInAssembly(TFlex.Model.Document document)
		{
			var fragmentsInCurrentAssembly = new List<Fragment3D>();
			var allObjectsInDocument = document.GetObjects().Where(o => o is Fragment3D).ToList();

			var wheelOperationIds = _wheelOperation.Input.WheelOperationIds;
			var objectsToDelete = new ObjectArray();

			// Вставка диска
			InsertMainFragment(document, Disk);
			fragmentsInCurrentAssembly.Add(Disk.Fragment);

            // The new disk fragment id is written back only when a stored entry exists and its id
            // is still 0.
            if (wheelOperationIds.Disks.IsValidIndex(DiskIndex) &&
                _wheelOperation.Input.WheelOperationIds.Disks.ElementAt(DiskIndex).Id == 0)
                _wheelOperation.Input.WheelOperationIds.Disks.ElementAt(DiskIndex).Id = Disk.FragmentId.Id;

			// Вставка пазов
            foreach (var it in Slots)
            {
                InsertMainFragment(document, it);
                fragmentsInCurrentAssembly.Add(it.Fragment);

                // A slot id is added only if it is not already stored, so repeated edits do not
                // duplicate entries.
                if (!wheelOperationIds.Slots.Contains(it.FragmentId))
                    wheelOperationIds.Slots.Add(it.FragmentId);
            }

			foreach (var it in allObjectsInDocument)
			{
				// Every Fragment3D that was not inserted by this call is queued for deletion,
				// leaving only the disk and its slots.
				if (it is Fragment3D fragment && fragment != Disk.Fragment && !fragmentsInCurrentAssembly.Contains(fragment))
                    objectsToDelete.Add(fragment);
			}

			document.DeleteObjects(objectsToDelete, new DeleteOptions(true));
			document.FileLinks.RefreshNonActual();

			return true;
		}

        protected static readonly string TransfGroupName = Properties.Resources.IDS_Wheel_DiskFragmentTransfName;

        /// <summary>
        /// Returns the stored id at index, or a new empty DetailID when index is out of range.
        /// </summary>
        internal static DetailID bag(List<DetailID> idsDisks, int index)
        {
            if (!idsDisks.IsValidIndex(index))
                return new DetailID();
            return idsDisks[index];
        }
    }
}
