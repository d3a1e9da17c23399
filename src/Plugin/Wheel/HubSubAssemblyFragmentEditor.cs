/*
 * Builds the generator input for one hub sub-assembly of a wheel and inserts that sub-assembly's
 * fragments into the assembly document. PrepareInput filters each entity list of the calculated
 * wheel assembly by HubSubAssemblyIndex, pairs each kept entity with a stored fragment id by its
 * position in the filtered list, and resolves prototype files for inner rims, ribs, spokes and
 * slots. InsertInAssembly then reads the lists PrepareInput filled and inserts each base item. It
 * writes assembly fragment ids back to the operation's WheelOperationIds and collects the ids
 * still in use. Fragments and ids outside that collection are passed to DeleteUnusedFragments at
 * the end.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Gears.Plugin.Bevel;
    using TFlex.Gears.Plugin.Connector.Wheel;
    using TFlex.Gears.Plugin.ProxyObjects;
    using TFlex.Gears.Plugin.Shaft;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    /// <summary>
    /// Вставляет фрагменты под-сборки ступицы в сборку колеса.
    /// </summary>
    internal class HubSubAssemblyFragmentEditor : WheelFragmentEditor
    {
        /// <summary>
        /// Проводились ли операции удаления модели и её восстановления.
        /// </summary>
        public bool AreCrucialOperationsMadeHere { get; set; }

        /// <summary>
        /// Индекс под-сборки.
        /// </summary>
        public int HubSubAssemblyIndex { get; set; } = -1;

        /// <summary>
        /// Имя группы в наборе преобразований.
        /// </summary>
        protected static readonly string TransfGroupName = Properties.Resources.IDS_Wheel_HubAssemblyFragmentTransfName;

        /// <summary>
        /// Инициализирует экземпляр <see cref="HubSubAssemblyFragmentEditor"/>.
        /// </summary>
        /// <param name="path">Путь к создаваемому прототипу.</param>
        /// <param name="wheelOperation">Операция.</param>
        /// <param name="calculation">Данные расчета.</param>
        /// <param name="editorOptions">Опции для корректного запуска проекции в сборке.</param>
        /// <param name="masterDocument">Документ, в котором находится прототип.</param>
        /// <param name="hubSubAssemblyIndex">Индекс под-сборки.</param>
        public HubSubAssemblyFragmentEditor(PrototypePath path, WheelOperation wheelOperation, WheelModelDataCalculation calculation, EditorOptions editorOptions, Document masterDocument, int hubSubAssemblyIndex)
            : base(path, wheelOperation, calculation, editorOptions, masterDocument)
        {
            // PrepareInput rejects a negative index, so the property's default of -1 leaves the
            // editor unable to build input until a real index is set.
            this.HubSubAssemblyIndex = hubSubAssemblyIndex;
        }

        /// <inheritdoc/>
        protected override bool PrepareInput(Document document)
        {
            // Any missing calculation, missing document or unset sub-assembly index stops input
            // preparation before any list in _input is replaced.
            if (this._calculation == null || document is null || this.HubSubAssemblyIndex < 0)
            {
                return false;
            }

            var assembly = this._calculation.WheelAssembly_wA;
            // Stored ids are kept in one list per entity kind and are matched to entities by
            // position only.
            var ids = this._wheelOperation.Input.WheelOperationIds;

            // The index passed to Select is the position within the filtered sequence, not within
            // assembly.Hubs. For example, with hubs A in sub-assembly 0 and B and C in
            // sub-assembly 1, index 1 gives B position 0 and C position 1. B and C then take
            // ids.Hubs[0] and ids.Hubs[1], while EntityIndex is looked up by Id across the whole
            // assembly.
            this._input.Hubs = assembly.Hubs
                .Where(it => it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) => new GeneratorInput.Hub
                {
                    WheelEntity = WheelEntity.Hub,
                    EntityIndex = assembly.GetEntityIndexById(WheelEntity.Hub, it.Id),
                    Id = it.Id,
                    Input = it.Parameters,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    FragmentId = GetIdsObject(ids.Hubs, index),
                    AssemblyFragmentId = GetIdsObject(ids.HubAssemblies, index),
                })
                .ToList();

            this._input.Rims = assembly.Rims
                .Where(it => it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) => new GeneratorInput.Hub
                {
                    WheelEntity = WheelEntity.Rim,
                    EntityIndex = assembly.GetEntityIndexById(WheelEntity.Rim, it.Id),
                    Id = it.Id,
                    Input = it.Parameters,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    FragmentId = GetIdsObject(ids.Rims, index),
                    AssemblyFragmentId = GetIdsObject(ids.RimAssemblies, index),
                })
                .ToList();

            // Inner rims get no AssemblyFragmentId, and their prototype file is resolved inside
            // Select, so the copying happens while ToList runs. They use the rim prefix with the
            // hub prototype path.
            this._input.InnerRims = assembly.InnerRims
                .Where(it => it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) =>
                {
                    var innerRim = new GeneratorInput.Hub
                    {
                        WheelEntity = WheelEntity.InnerRim,
                        EntityIndex = assembly.GetEntityIndexById(WheelEntity.InnerRim, it.Id),
                        Id = it.Id,
                        Input = it.Parameters,
                        HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                        FragmentId = GetIdsObject(ids.InnerRims, index),
                    };
                    this.CopyOrSetExistingPrototype(document, innerRim, Properties.Resources.IDS_Wheel_FragmentPrefix_Rim, Properties.Resources.IDS_Constants_Wheel_HubPrototypePath);
                    return innerRim;
                })
                .ToList();

            // DependableItems starts as an empty list so the disk-rib step below can attach ribs
            // to it; Disks must therefore be built before DiskRibs.
            this._input.Disks = assembly.Disks
                .Where(it => it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) => new GeneratorInput.Hub
                {
                    WheelEntity = WheelEntity.Disk,
                    EntityIndex = assembly.GetEntityIndexById(WheelEntity.Disk, it.Id),
                    Id = it.Id,
                    Input = it.Parameters,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    FragmentId = GetIdsObject(ids.Disks, index),
                    AssemblyFragmentId = GetIdsObject(ids.DiskAssemblies, index),
                    DependableItems = new List<GeneratorInput.WheelItem>(),
                })
                .ToList();

            // Rib items are built without an Id; only the entity index and stored fragment id tie
            // them to the calculation.
            this._input.DiskRibs = assembly.DiskRibs
                .Where(it => it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) =>
                {
                    var diskRib = new GeneratorInput.PlanarSpoke
                    {
                        WheelEntity = WheelEntity.Rib,
                        EntityIndex = assembly.GetEntityIndexById(WheelEntity.Rib, it.Id),
                        Input = it.Parameters,
                        HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                        FragmentId = GetIdsObject(ids.DiskRibs, index),
                    };

                    // The rib's master disk is read from the rib itself, and IndexOfMasterDisk
                    // indexes the filtered Disks list; a master disk index outside that list leaves
                    // the rib unattached and NumberOfElements at its default.
                    if (it.IndexOfMasterDisk >= 0 && it.IndexOfMasterDisk < this._input.Disks.Count)
                    {
                        // The rib joins its master disk's dependable items before its count is
                        // set, so a side other than Left or Right still attaches the rib but
                        // leaves NumberOfElements unchanged.
                        this._input.Disks.ElementAt(it.IndexOfMasterDisk).DependableItems.Add(diskRib);
                        if (it.ConnectedToDiskSide == ConnectedToDiskSide.Left)
                        {
                            // The rib count is a numeric parameter read at the master disk's index
                            // and cast to int, which drops any fraction.
                            diskRib.NumberOfElements = (int)this._wheelOperation.Input.Disk.NumberOfLeftRibs.GetParameter(it.IndexOfMasterDisk).Value;
                        }

                        if (it.ConnectedToDiskSide == ConnectedToDiskSide.Right)
                        {
                            // When the disk's right side is flagged as the same as the left,
                            // right-side ribs repeat the left rib count instead of reading
                            // NumberOfRightRibs.
                            if (this._wheelOperation.Input.Disk.SameAsLeft.ElementAt(it.IndexOfMasterDisk))
                            {
                                diskRib.NumberOfElements = (int)this._wheelOperation.Input.Disk.NumberOfLeftRibs.GetParameter(it.IndexOfMasterDisk).Value;
                            }
                            else
                            {
                                diskRib.NumberOfElements = (int)this._wheelOperation.Input.Disk.NumberOfRightRibs.GetParameter(it.IndexOfMasterDisk).Value;
                            }
                        }
                    }

                    // Disk ribs are copied with the spokes prefix and the spoke prototype path.
                    this.CopyOrSetExistingPrototype(document, diskRib, Properties.Resources.IDS_Wheel_FragmentPrefix_Spokes, Properties.Resources.IDS_Constants_Wheel_SpokePrototypePath);
                    return diskRib;
                })
                .ToList();

            // Spokes are split by TypeOfSpokes into planar and ellipsoidal lists, and each list
            // numbers its items independently for the id lookup.
            this._input.PlanarSpokes = assembly.Spokes
                .Where(it => it.TypeOfSpokes == TypeOfSpokes.Planar && it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) =>
                {
                    var planarSpoke = new GeneratorInput.PlanarSpoke
                    {
                        WheelEntity = WheelEntity.Spoke,
                        EntityIndex = assembly.GetEntityIndexById(WheelEntity.Spoke, it.Id),
                        Input = it.SpokeParameters is LoftEntityOutParameters ? (LoftEntityOutParameters)it.SpokeParameters : null,
                        HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                        FragmentId = GetIdsObject(ids.PlanarSpokes, index),
                    };

                    // Planar spokes are copied with the ribs prefix, the reverse of the prefix
                    // used for disk ribs.
                    this.CopyOrSetExistingPrototype(document, planarSpoke, Properties.Resources.IDS_Wheel_FragmentPrefix_Ribs, Properties.Resources.IDS_Constants_Wheel_SpokePrototypePath);
                    return planarSpoke;
                })
                .ToList();

            this._input.EllipseSpokes = assembly.Spokes
                .Where(it => it.TypeOfSpokes == TypeOfSpokes.Ellipsoidal && it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex)
                .Select((it, index) =>
                {
                    var ellipseSpoke = new GeneratorInput.EllipseSpoke
                    {
                        WheelEntity = WheelEntity.Spoke,
                        EntityIndex = assembly.GetEntityIndexById(WheelEntity.Spoke, it.Id),
                        Input = it.SpokeParameters is EllipseSpokeEntityOutParameters ? (EllipseSpokeEntityOutParameters)it.SpokeParameters : null,
                        HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                        FragmentId = GetIdsObject(ids.EllipseSpokes, index),
                    };

                    this.CopyOrSetExistingPrototype(document, ellipseSpoke, Properties.Resources.IDS_Wheel_FragmentPrefix_Spokes, Properties.Resources.IDS_Constants_Wheel_EllipseSpokePrototypePath);
                    return ellipseSpoke;
                })
                .ToList();

            // Only slots whose behaviour is StayInAssembly are kept, so other slots do not take a
            // position in ids.Slots.
            this._input.Slots = assembly.Slots
                .Where(it => it.IndexOfMasterHubSubAssembly == this.HubSubAssemblyIndex && it.Behaviour == DependableEntityBehaviour.StayInAssembly)
                .Select((it, index) =>
                {
                    var slot = new GeneratorInput.Slot
                    {
                        WheelEntity = WheelEntity.Slot,
                        EntityIndex = assembly.GetEntityIndexById(WheelEntity.Slot, it.Id),
                        Input = it.Parameters,
                        HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                        FragmentId = GetIdsObject(ids.Slots, index),
                        MasterInputIndex = it.MasterInputIndex,
                    };
                    this.CopyOrSetExistingPrototype(document, slot, Properties.Resources.IDS_Wheel_FragmentPrefix_Slots, Properties.Resources.IDS_Constants_Wheel_SlotPrototypePath);
                    return slot;
                })
                .ToList();

            // Shared by every list above. When the stored list has no entry at the position, as
            // for an entity added since the last run, it returns a new DetailID with Id 0 tagged
            // with this sub-assembly's index instead of throwing.
            DetailID GetIdsObject(List<DetailID> idsHubs, int index)
            {
                return !Utils.IsValidIndex(idsHubs, index) ? new DetailID(0, this.HubSubAssemblyIndex, 0) : idsHubs[index];
            }

            return true;
        }

        /// <inheritdoc/>
        protected override bool InsertInAssembly(Document document)
        {
            // Wheel ids are refreshed before any stored id is read below.
            this.UpdateWheelIds();

            // The axis is used only for the rotation arrays of disk ribs, and the visibility
            // variable only for hub fragments.
            var axis = this.GetAxis(document);
            var visibilityVariable = this.GetVisibilityVariable(document);
            WheelGenerator.SetSpecificationInDocumentBOM(document);
            Utils.SetBomSectionForFragment(document, this.GetBomSection());

            var actualFragmentsInDocument = new List<Fragment3D>();
            this._wheelOperation.Input.Model.IsInUpdateMode = false;

            // Collects every id still in use, first the assembly ids with this sub-assembly's
            // index and later the detail ids with -1; DeleteUnusedFragments receives the full
            // collection.
            var ids = new List<DetailID>();
            var wheelOperationIds = this._wheelOperation.Input.WheelOperationIds;

            this.UpdateIds(wheelOperationIds.HubAssemblies, ids, this._input.Hubs.Select(this.SelectAssemblyId), this.HubSubAssemblyIndex);
            this.UpdateIds(wheelOperationIds.RimAssemblies, ids, this._input.Rims.Select(this.SelectAssemblyId), this.HubSubAssemblyIndex);
            this.UpdateIds(wheelOperationIds.DiskAssemblies, ids, this._input.Disks.Select(this.SelectAssemblyId), this.HubSubAssemblyIndex);

            // Each kind keeps its own counter, so an item's position counts only earlier items of
            // the same kind among this sub-assembly's base items.
            var hubIndex = 0;
            var rimIndex = 0;
            var diskIndex = 0;
            foreach (var item in this._input.GetBaseItems(this.HubSubAssemblyIndex))
            {
                if (this.isItemHub(item))
                {
                    // A missing entry is appended so the stored list can cover this position. If
                    // the entry's Id is zero, the item keeps the ids assigned by PrepareInput.
                    if (this._wheelOperation.Input.WheelOperationIds.Hubs.Count <= hubIndex)
                    {
                        this._wheelOperation.Input.WheelOperationIds.Hubs.Add(new DetailID());
                    }

                    // A nonzero stored Id makes the item reuse the existing fragment and assembly
                    // fragment ids instead of the ones assigned in PrepareInput.
                    if (this._wheelOperation.Input.WheelOperationIds.Hubs.Count > hubIndex && this._wheelOperation.Input.WheelOperationIds.Hubs[hubIndex].Id != 0)
                    {
                        item.FragmentId.Id = this._wheelOperation.Input.WheelOperationIds.Hubs[hubIndex].Id;
                        item.AssemblyFragmentId.Id = this._wheelOperation.Input.WheelOperationIds.HubAssemblies[hubIndex].Id;
                    }

                    // When AreCrucialOperationsMadeHere is set, the hub is inserted without the
                    // visibility variable.
                    this.InsertHubAssemblyFragment(document, item, hubIndex, this.AreCrucialOperationsMadeHere ? null : visibilityVariable);
                    // The assembly fragment id produced by insertion is written back so the next
                    // run finds and reuses it.
                    this._wheelOperation.Input.WheelOperationIds.HubAssemblies[hubIndex].Id = item.AssemblyFragmentId.Id;
                    hubIndex++;
                }
                else if (this.isItemRim(item))
                {
                    if (this._wheelOperation.Input.WheelOperationIds.Rims.Count <= rimIndex)
                    {
                        this._wheelOperation.Input.WheelOperationIds.Rims.Add(new DetailID());
                    }

                    if (this._wheelOperation.Input.WheelOperationIds.Rims.Count > rimIndex && this._wheelOperation.Input.WheelOperationIds.Rims[rimIndex].Id != 0)
                    {
                        item.FragmentId.Id = this._wheelOperation.Input.WheelOperationIds.Rims[rimIndex].Id;
                        item.AssemblyFragmentId.Id = this._wheelOperation.Input.WheelOperationIds.RimAssemblies[rimIndex].Id;
                    }

                    // Rims are inserted with their assembly-wide EntityIndex, while hubs and disks
                    // pass their position within this sub-assembly.
                    this.InsertRimAssemblyFragment(document, item, item.EntityIndex);
                    this._wheelOperation.Input.WheelOperationIds.RimAssemblies[rimIndex].Id = item.AssemblyFragmentId.Id;
                    rimIndex++;
                }
                else if (this.isItemDisk(item))
                {
                    if (this._wheelOperation.Input.WheelOperationIds.Disks.Count <= diskIndex)
                    {
                        this._wheelOperation.Input.WheelOperationIds.Disks.Add(new DetailID());
                    }

                    if (this._wheelOperation.Input.WheelOperationIds.Disks.Count > diskIndex && this._wheelOperation.Input.WheelOperationIds.Disks[diskIndex].Id != 0)
                    {
                        item.FragmentId.Id = this._wheelOperation.Input.WheelOperationIds.Disks[diskIndex].Id;
                        item.AssemblyFragmentId.Id = this._wheelOperation.Input.WheelOperationIds.DiskAssemblies[diskIndex].Id;
                    }

                    this.InsertDiskAssemblyFragment(document, item, diskIndex);
                    this._wheelOperation.Input.WheelOperationIds.DiskAssemblies[diskIndex].Id = item.AssemblyFragmentId.Id;
                    diskIndex++;
                }
                else if (this.isItemRib(item))
                {
                    // After a rib fragment is inserted, it is rotated into an array about the
                    // wheel axis.
                    this.InsertWheelFragment(document, item);
                    this.CreateDiskRibRotationArray(document, item, axis);
                }
                else
                {
                    this.InsertWheelFragment(document, item);
                }

                // Every inserted fragment gets the integer attribute reset to 0 and is recorded as
                // kept, so DeleteUnusedFragments leaves it in place.
                MachineryFragmentManager.SetAndReturnIntAttribute(ref item.Fragment, ShaftBooleansManager.FragmentAttributeNameBase, 0, string.Empty);
                actualFragmentsInDocument.Add(item.Fragment);
            }

            // Detail ids of dependent items are collected only after insertion, so ids assigned
            // while inserting are included.
            UpdateIds(wheelOperationIds.InnerRims, ids, this._input.InnerRims.Where(it => it.HubSubAssemblyIndex == this.HubSubAssemblyIndex).Select(this.SelectId), -1);
            UpdateIds(wheelOperationIds.PlanarSpokes, ids, this._input.PlanarSpokes.Where(it => it.HubSubAssemblyIndex == this.HubSubAssemblyIndex).Select(this.SelectId), -1);
            UpdateIds(wheelOperationIds.EllipseSpokes, ids, this._input.EllipseSpokes.Where(it => it.HubSubAssemblyIndex == this.HubSubAssemblyIndex).Select(this.SelectId), -1);
            UpdateIds(wheelOperationIds.Slots, ids, this._input.Slots.Where(it => it.HubSubAssemblyIndex == this.HubSubAssemblyIndex).Select(this.SelectId), -1);
            UpdateIds(wheelOperationIds.DiskRibs, ids, this._input.DiskRibs.Where(it => it.HubSubAssemblyIndex == this.HubSubAssemblyIndex).Select(this.SelectId), -1);

            // Fragments outside the kept list and ids are removed last, after every current item
            // has been inserted.
            this.DeleteUnusedFragments(document, actualFragmentsInDocument, ids);
            return true;
        }

        /// <inheritdoc/>
        protected override BomSection GetBomSection()
        {
            // A weld construction puts the fragment in the assembly section of the bill of
            // materials; otherwise it goes in the detail section.
            if (this._wheelOperation.Input.Model.IsWeldConstruction)
            {
                return BomSection.Assembly;
            }

            return BomSection.Detail;
        }

        /// <inheritdoc/>
        protected override bool ApplyWelding(Document document)
        {
            // No welding is applied for a hub sub-assembly, and the step reports success.
            return true;
        }

        /// <summary>
        /// Chooses the prototype file for an item. If the item's fragment id resolves to a
        /// Fragment3D whose file exists, that file is reused. In preview mode with an external
        /// operation, the fragment's document is first saved as a copy and the fragment is pointed
        /// at it. Otherwise a fresh copy of the bundled source prototype is made.
        /// </summary>
        private void CopyOrSetExistingPrototype(Document document, GeneratorInput.WheelItem item, string prefix, string sourcePrototypePath)
        {
            var id = item.FragmentId;
            var fragment = document.GetObjectById((ObjectId)id.Id) as Fragment3D;
            if (fragment is not null)
            {
                if (this.DoesDocumentExist(fragment?.FullFilePath))
                {
                    if (this._editorOptions.Preview && this._editorOptions.ExternalOperation is not null)
                    {
                        var fragmentDoc = Application.OpenDocument(fragment.FileLink, false, true);
                        if (fragmentDoc is null)
                        {
                            // An open or save failure returns early and leaves PrototypeSourcePath
                            // unset for this item.
                            return;
                        }

                        var outputPath = FileCopyUtils.GeneratePath(document.FilePath, prefix);
                        var result = fragmentDoc.SaveAs(outputPath);
                        fragmentDoc.Close();

                        if (result is false)
                        {
                            return;
                        }

                        // The file path change is wrapped in a changes holder with Merge set, and
                        // the holder's disposal ends that change.
                        using (var changesHolder = new DocumentChangesHolder(document))
                        {
                            changesHolder.Merge = true;
                            fragment.FilePath = outputPath;
                        }
                    }

                    // The file link is read after any repointing, so in preview the item uses the
                    // new copy.
                    item.PrototypeSourcePath = new PrototypePath(
                        fragment.FileLink);
                    return;
                }
            }

            // Reached when the id resolves to no Fragment3D or its file is missing. The prototype
            // subfolder is resolved under the application's source-prototypes directory.
            var sourcePrototypeDirectory = System.IO.Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), sourcePrototypePath);
            item.PrototypeSourcePath = new PrototypePath(FileCopyUtils.Copy(
                document.FilePath, prefix, sourcePrototypeDirectory));
        }
    }
}
