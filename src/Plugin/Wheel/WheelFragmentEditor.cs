using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Builds the whole wheel in its document. Every part of the wheel assembly is prepared and
    /// generated in its own prototype file; hubs, rims and disks are placed through their own
    /// assemblies (hub with its joints, rim with its gear, disk with its slots), the hub
    /// sub-assemblies through their own editors, and the remaining parts as plain fragments. A
    /// welded wheel then gets its seams.
    /// </summary>
    internal class WheelFragmentEditor : FragmentEditorBase
    {
        public WheelFragmentEditor(PrototypePath path, WheelOperation wheelOperation, WheelModelDataCalculation calculation, EditorOptions editorOptions, Document masterDocument)
            : base(path, wheelOperation, calculation, editorOptions, masterDocument)
        {
        }

        /// <summary>
        /// Gathers every part of the assembly; the stored fragment ids are matched to the parts
        /// by their position among the parts of their kind.
        /// </summary>
        protected override bool PrepareInput(Document document)
        {
            if (_calculation == null || document == null)
                return false;

            WheelAssembly assembly = _calculation.WheelAssembly_wA;
            WheelOperationIds ids = _wheelOperation.Input.WheelOperationIds;

            _input.Hubs = assembly.Hubs.Select((it, index) => new GeneratorInput.Hub
            {
                WheelEntity = WheelEntity.Hub,
                EntityIndex = index,
                Id = it.Id,
                Input = it.Parameters,
                HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                FragmentId = GetSafeId(ids.Hubs, index),
                AssemblyFragmentId = GetSafeId(ids.HubAssemblies, index),
            }).ToList();

            _input.Rims = assembly.Rims.Select((it, index) => new GeneratorInput.Hub
            {
                WheelEntity = WheelEntity.Rim,
                EntityIndex = index,
                Id = it.Id,
                Input = it.Parameters,
                HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                FragmentId = GetSafeId(ids.Rims, index),
                AssemblyFragmentId = GetSafeId(ids.RimAssemblies, index),
            }).ToList();

            _input.InnerRims = assembly.InnerRims.Select((it, index) => Prepare(document, new GeneratorInput.Hub
            {
                WheelEntity = WheelEntity.InnerRim,
                EntityIndex = index,
                Id = it.Id,
                Input = it.Parameters,
                HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                FragmentId = GetSafeId(ids.InnerRims, index),
            }, Properties.Resources.IDS_Wheel_FragmentPrefix_Rim, Properties.Resources.IDS_Constants_Wheel_HubPrototypePath)).ToList();

            _input.Disks = assembly.Disks.Select((it, index) => new GeneratorInput.Hub
            {
                WheelEntity = WheelEntity.Disk,
                EntityIndex = index,
                Id = it.Id,
                Input = it.Parameters,
                HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                FragmentId = GetSafeId(ids.Disks, index),
                AssemblyFragmentId = GetSafeId(ids.DiskAssemblies, index),
                DependableItems = new List<GeneratorInput.WheelItem>(),
            }).ToList();

            _input.DiskRibs = assembly.DiskRibs.Select((it, index) =>
            {
                var diskRib = Prepare(document, new GeneratorInput.PlanarSpoke
                {
                    WheelEntity = WheelEntity.Rib,
                    EntityIndex = index,
                    Id = it.Id,
                    Input = it.Parameters,
                    NumberOfElements = it.NumberOfRibsInRow,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    FragmentId = GetSafeId(ids.DiskRibs, index),
                }, Properties.Resources.IDS_Wheel_FragmentPrefix_Spokes, Properties.Resources.IDS_Constants_Wheel_SpokePrototypePath);
                // A rib belongs to its disk, which carries it as a dependent part.
                if (_input.Disks.IsValidIndex(it.IndexOfMasterDisk))
                    _input.Disks[it.IndexOfMasterDisk].DependableItems.Add(diskRib);
                return diskRib;
            }).ToList();

            _input.PlanarSpokes = assembly.Spokes
                .Where(it => it.TypeOfSpokes == TypeOfSpokes.Planar)
                .Select((it, index) => Prepare(document, new GeneratorInput.PlanarSpoke
                {
                    WheelEntity = WheelEntity.Spoke,
                    EntityIndex = assembly.GetEntityIndexById(WheelEntity.Spoke, it.Id),
                    Id = it.Id,
                    Input = it.SpokeParameters as LoftEntityOutParameters,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    FragmentId = GetSafeId(ids.PlanarSpokes, index),
                }, Properties.Resources.IDS_Wheel_FragmentPrefix_Ribs, Properties.Resources.IDS_Constants_Wheel_SpokePrototypePath)).ToList();

            _input.EllipseSpokes = assembly.Spokes
                .Where(it => it.TypeOfSpokes == TypeOfSpokes.Ellipsoidal)
                .Select((it, index) => Prepare(document, new GeneratorInput.EllipseSpoke
                {
                    WheelEntity = WheelEntity.Spoke,
                    EntityIndex = assembly.GetEntityIndexById(WheelEntity.Spoke, it.Id),
                    Id = it.Id,
                    Input = it.SpokeParameters as EllipseSpokeEntityOutParameters,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    FragmentId = GetSafeId(ids.EllipseSpokes, index),
                }, Properties.Resources.IDS_Wheel_FragmentPrefix_Spokes, Properties.Resources.IDS_Constants_Wheel_EllipseSpokePrototypePath)).ToList();

            // Slots that go with their disk are built in the disk's assembly, not here.
            _input.Slots = assembly.Slots
                .Where(it => it.Behaviour == DependableEntityBehaviour.StayInAssembly)
                .Select((it, index) => Prepare(document, new GeneratorInput.Slot
                {
                    WheelEntity = WheelEntity.Slot,
                    EntityIndex = assembly.GetEntityIndexById(WheelEntity.Slot, it.Id),
                    Id = it.Id,
                    Input = it.Parameters,
                    HubSubAssemblyIndex = it.IndexOfMasterHubSubAssembly,
                    MasterInputIndex = it.MasterInputIndex,
                    FragmentId = GetSafeId(ids.Slots, index),
                }, Properties.Resources.IDS_Wheel_FragmentPrefix_Slots, Properties.Resources.IDS_Constants_Wheel_SlotPrototypePath)).ToList();

            _input.SetSubAssembles(_wheelOperation.Input.Model.NumberOfHubSubAssembles, ids);
            return true;
        }

        private T Prepare<T>(Document document, T item, string prefix, string sourcePrototypePath) where T : GeneratorInput.WheelItem
        {
            SetupPrototypePath(item, prefix, sourcePrototypePath, document);
            return item;
        }

        private static DetailID GetSafeId(List<DetailID> ids, int index)
        {
            return ids.IsValidIndex(index) && ids[index] != null ? ids[index] : new DetailID();
        }

        /// <summary>
        /// Writes the geometry of every part into its prototype; the hubs, rims and disks of the
        /// main body are generated by their assembly editors when they are inserted.
        /// </summary>
        protected override bool RunGenerator()
        {
            foreach (var item in _input.InnerRims)
                new HubGenerator(item).Edit();
            foreach (var item in _input.PlanarSpokes.Concat(_input.DiskRibs))
                new PlanarSpokeGenerator(item).Edit();
            foreach (var item in _input.EllipseSpokes)
                new EllipseSpokeGenerator(item).Edit();
            foreach (var item in _input.Slots)
                new SlotGenerator(item).Edit();
            return true;
        }

        /// <summary>
        /// Places the hub sub-assemblies and the parts of the main body; fragments of parts that
        /// no longer exist are deleted. A welded wheel gets its seams afterwards.
        /// </summary>
        protected override bool InsertInAssembly(Document document)
        {
            UpdateWheelIds();

            PointsLCS axis = GetAxis(document);
            Variable visibilityVariable = GetVisibilityVariable(document);
            WheelGenerator.SetSpecificationInDocumentBOM(document);
            Utils.SetBomSectionForFragment(document, GetBomSection());

            var actualFragmentsInDocument = new List<Fragment3D>();
            var idsToDelete = new List<DetailID>();
            WheelOperationIds ids = _wheelOperation.Input.WheelOperationIds;

            for (int i = 0; i < _input.HubSubAssemblies.Count; i++)
            {
                var subAssembly = _input.HubSubAssemblies[i];
                if (InsertHubSubAssembly(document, subAssembly, i))
                    actualFragmentsInDocument.Add(document.GetObjectById(subAssembly.FragmentId.Id) as Fragment3D);
            }
            // The sub-assembly list is replaced whole; ids no longer used are deleted.
            var subAssemblyIds = _input.HubSubAssemblies.Select(it => it.FragmentId).Where(it => it.Id != 0).ToList();
            idsToDelete.AddRange(ids.HubSubAssemblies.Where(old => !subAssemblyIds.Exists(it => it.Id == old.Id)));
            ids.HubSubAssemblies.Clear();
            ids.HubSubAssemblies.AddRange(subAssemblyIds);

            int hubIndex = 0;
            int rimIndex = 0;
            int diskIndex = 0;
            foreach (var item in _input.GetWheelMainBodyItems().ToList())
            {
                if (isItemHub(item))
                {
                    InsertHubAssemblyFragment(document, item, hubIndex++, visibilityVariable);
                }
                else if (isItemRim(item))
                {
                    // Rims of hub sub-assemblies are placed there.
                    if (item.HubSubAssemblyIndex >= 0)
                        continue;
                    InsertRimAssemblyFragment(document, item, rimIndex++);
                }
                else if (isItemDisk(item))
                {
                    InsertDiskAssemblyFragment(document, item, diskIndex++);
                }
                else if (isItemRib(item))
                {
                    InsertWheelFragment(document, item);
                    CreateDiskRibRotationArray(document, item, axis);
                }
                else
                {
                    InsertWheelFragment(document, item);
                }

                if (item.Fragment == null)
                    continue;
                MachineryFragmentManager.SetAndReturnIntAttribute(ref item.Fragment, ShaftBooleansManager.FragmentAttributeNameBase, 0, string.Empty);
                actualFragmentsInDocument.Add(item.Fragment);
            }

            var mainBody = _input.GetWheelMainBodyItems().ToList();
            UpdateIds(ids.HubAssemblies, idsToDelete, mainBody.Where(isItemHub).Select(SelectAssemblyId));
            UpdateIds(ids.RimAssemblies, idsToDelete, mainBody.Where(it => isItemRim(it) && it.HubSubAssemblyIndex < 0).Select(SelectAssemblyId));
            UpdateIds(ids.DiskAssemblies, idsToDelete, mainBody.Where(isItemDisk).Select(SelectAssemblyId));
            UpdateIds(ids.InnerRims, idsToDelete, _input.InnerRims.Where(it => it.HubSubAssemblyIndex < 0).Select(SelectId));
            UpdateIds(ids.PlanarSpokes, idsToDelete, _input.PlanarSpokes.Where(it => it.HubSubAssemblyIndex < 0).Select(SelectId));
            UpdateIds(ids.EllipseSpokes, idsToDelete, _input.EllipseSpokes.Where(it => it.HubSubAssemblyIndex < 0).Select(SelectId));
            UpdateIds(ids.Slots, idsToDelete, _input.Slots.Where(it => it.HubSubAssemblyIndex < 0).Select(SelectId));
            UpdateIds(ids.DiskRibs, idsToDelete, _input.DiskRibs.Where(it => it.HubSubAssemblyIndex < 0).Select(SelectId));

            DeleteUnusedFragments(document, actualFragmentsInDocument.Where(it => it != null).ToList(), idsToDelete);

            if (_wheelOperation.Input.Model.IsWeldConstruction && _wheelOperation.Input.Model.AreWeildSeamsCreated)
                return ApplyWelding(document);
            return true;
        }

        /// <summary>
        /// A welded wheel is listed in the bill of materials as an assembly.
        /// </summary>
        protected override BomSection GetBomSection()
        {
            return _wheelOperation.Input.Model.IsWeldConstruction ? BomSection.Assembly : BomSection.Detail;
        }

        /// <summary>
        /// Lays the weld seams where the disks and the disk ribs meet the other parts.
        /// </summary>
        protected virtual bool ApplyWelding(Document document)
        {
            WheelAssembly assembly = _calculation.WheelAssembly_wA;
            WeldSeam.ClearGuidelines(_wheelOperation.Input, document);
            var seam = new WeldSeam(document, WeldSeamDiameter);
            for (int i = 0; i < assembly.numberOfDisks; i++)
                seam.Create(assembly, _wheelOperation.Input, WheelEntity.Disk, i);
            for (int i = 0; i < assembly.numberOfDiskRibs; i++)
                seam.Create(assembly, _wheelOperation.Input, WheelEntity.Rib, i);
            return true;
        }

        /// <summary>
        /// Diameter of the weld seam guide, in millimetres.
        /// </summary>
        protected const double WeldSeamDiameter = 1;

        /// <summary>
        /// Keeps the stored id lists as long as the parts of each kind, so that a part found by
        /// its position always has an entry; new entries are empty ids.
        /// </summary>
        protected void UpdateWheelIds()
        {
            WheelOperationIds ids = _wheelOperation.Input.WheelOperationIds;
            WheelAssembly assembly = _calculation.WheelAssembly_wA;
            Fit(ids.Hubs, assembly.numberOfHubs);
            Fit(ids.HubAssemblies, assembly.numberOfHubs);
            Fit(ids.Rims, assembly.numberOfRims);
            Fit(ids.RimAssemblies, assembly.numberOfRims);
            Fit(ids.InnerRims, assembly.numberOfInnerRims);
            Fit(ids.Disks, assembly.numberOfDisks);
            Fit(ids.DiskAssemblies, assembly.numberOfDisks);
            Fit(ids.DiskRibs, assembly.numberOfDiskRibs);

            void Fit(List<DetailID> list, int count)
            {
                while (list.Count < count)
                    list.Add(new DetailID());
            }
        }

        /// <summary>
        /// Builds the hub's assembly (the hub with its key, spline or fit joint) and places it.
        /// </summary>
        protected void InsertHubAssemblyFragment(Document document, GeneratorInput.WheelItem item, int hubIndex, Variable visibilityVariable)
        {
            int entityIndex = item.EntityIndex >= 0 ? item.EntityIndex : hubIndex;
            InsertAssemblyFragment(document, item, Properties.Resources.IDS_Wheel_FragmentPrefix_HubAssembly, visibilityVariable,
                path => new HubFragmentEditor(path, _wheelOperation, _calculation, _editorOptions, _masterDocument, entityIndex).Run());
        }

        /// <summary>
        /// Builds the rim's assembly (the rim with its gear) and places it.
        /// </summary>
        protected void InsertRimAssemblyFragment(Document document, GeneratorInput.WheelItem item, int rimIndex)
        {
            int entityIndex = item.EntityIndex >= 0 ? item.EntityIndex : rimIndex;
            InsertAssemblyFragment(document, item, Properties.Resources.IDS_Wheel_FragmentPrefix_RimAssembly, null,
                path => new RimFragmentEditor(path, _wheelOperation, _calculation, _editorOptions, _masterDocument, entityIndex).Run());
        }

        /// <summary>
        /// Builds the disk's assembly (the disk with the slots that go with it) and places it.
        /// </summary>
        protected void InsertDiskAssemblyFragment(Document document, GeneratorInput.WheelItem item, int diskIndex)
        {
            int entityIndex = item.EntityIndex >= 0 ? item.EntityIndex : diskIndex;
            InsertAssemblyFragment(document, item, Properties.Resources.IDS_Wheel_FragmentPrefix_DiskAssembly, null,
                path => new DiskFragmentEditor(path, _wheelOperation, _calculation, _editorOptions, _masterDocument, entityIndex).Run());
        }

        /// <summary>
        /// Places a part that has no assembly of its own.
        /// </summary>
        protected void InsertWheelFragment(Document document, GeneratorInput.WheelItem item)
        {
            if (item.PrototypeSourcePath == null)
                return;
            InsertMainFragment(document, item);
        }

        /// <summary>
        /// Repeats a disk rib around the wheel axis as many times as the row has ribs; the array
        /// is made once and its id kept with the rib.
        /// </summary>
        protected void CreateDiskRibRotationArray(Document document, GeneratorInput.WheelItem item, PointsLCS axis)
        {
            if (!(item is GeneratorInput.PlanarSpoke rib) || rib.Fragment == null || axis == null)
                return;

            CircularArrayOperation array = rib.AssociatedRotationArrayCommandId != 0
                ? document.GetObjectById(rib.AssociatedRotationArrayCommandId) as CircularArrayOperation
                : null;
            if (array == null)
            {
                array = new CircularArrayOperation(document);
                rib.AssociatedRotationArrayCommandId = array.ObjectId;
            }

            int number = rib.NumberOfElements > 0 ? rib.NumberOfElements : 1;
            array.Operations.Clear();
            array.Operations.Add(rib.Fragment);
            array.RotateType = ArrayDirectionType.StepAngle;
            array.RotateNumber = new Parameter(number);
            array.RotateStep = new Parameter(360.0 / number);
        }

        /// <summary>
        /// Builds a hub sub-assembly in its own file and places it; false when it could not be
        /// built.
        /// </summary>
        private bool InsertHubSubAssembly(Document document, GeneratorInput.HubSubAssembly subAssembly, int index)
        {
            Fragment3D fragment = GetFragment(document, subAssembly.FragmentId);
            PrototypePath path = GetAssemblyPath(document, fragment, Properties.Resources.IDS_Wheel_FragmentPrefix_HubSubAssembly);
            if (path == null)
                return false;

            var editor = new HubSubAssemblyFragmentEditor(path, _wheelOperation, _calculation, _editorOptions, _masterDocument, index);
            if (editor.Run() != WheelGeneratorProblemType.None)
                return false;

            if (fragment == null)
            {
                fragment = new Fragment3D(path.Path, document) { IncludeInNewBom = IncludeInBom.IncludeFromFirstLevel };
                subAssembly.FragmentId = new DetailID(fragment.ObjectId, index, fragment.ObjectId);
            }
            MachineryFragmentManager.SetAndReturnIntAttribute(ref fragment, ShaftBooleansManager.FragmentAttributeNameBase, 0, string.Empty);
            return true;
        }

        private void InsertAssemblyFragment(Document document, GeneratorInput.WheelItem item, string prefix, Variable visibilityVariable, System.Func<PrototypePath, WheelGeneratorProblemType> build)
        {
            Fragment3D fragment = GetFragment(document, item.AssemblyFragmentId);
            PrototypePath path = GetAssemblyPath(document, fragment, prefix);
            if (path == null || build(path) != WheelGeneratorProblemType.None)
                return;

            if (fragment == null)
            {
                fragment = new Fragment3D(path.Path, document) { IncludeInNewBom = IncludeInBom.IncludeFromFirstLevel };
                item.AssemblyFragmentId = new DetailID(fragment.ObjectId, item.HubSubAssemblyIndex, fragment.ObjectId);
            }
            item.Fragment = fragment;
            PlaceFragment(fragment, item.WheelOutParameters);

            if (visibilityVariable != null)
                fragment.Suppression = new Suppression(visibilityVariable);
        }

        private static Fragment3D GetFragment(Document document, DetailID id)
        {
            if (id == null || id.Id == 0)
                return null;
            return document.GetObjectById(id.Id) as Fragment3D;
        }

        /// <summary>
        /// The file of the existing assembly fragment while it still opens; otherwise a new empty
        /// document saved next to the document (the part editors insert their parts into it).
        /// </summary>
        private PrototypePath GetAssemblyPath(Document document, Fragment3D fragment, string prefix)
        {
            if (fragment != null && DoesDocumentExist(fragment.FullFilePath))
                return new PrototypePath(fragment.FileLink);

            string path = FileCopyUtils.GeneratePath(document.FilePath, prefix);
            Document assemblyDocument = Application.NewDocument(true, false);
            bool saved = assemblyDocument.SaveAs(path);
            assemblyDocument.Close();
            return saved ? new PrototypePath(path) : null;
        }

        /// <summary>
        /// Moves and turns the fragment to the place of its part; the previous placement made by
        /// this editor is replaced.
        /// </summary>
        private static void PlaceFragment(Fragment3D fragment, WheelOutParameters outParams)
        {
            if (outParams == null)
                return;
            var transformations = fragment.Transformations;
            for (int i = 0; i < transformations.GetBaseTransfCount(); ++i)
            {
                if (transformations.GetBaseTransfGroupAt(i).Name == TransfGroupName)
                {
                    transformations.DeleteBaseTransfGroup(i);
                    break;
                }
            }

            TransformationGroup transfGroup = transformations.AddBaseTransfGroup();
            transfGroup.Name = TransfGroupName;
            transfGroup.AddMoveTransf(TransformationCoordinate.X, outParams.XAxisTranslation);
            transfGroup.AddMoveTransf(TransformationCoordinate.Y, outParams.YAxisTranslation);
            transfGroup.AddMoveTransf(TransformationCoordinate.Z, outParams.ZAxisTranslation);
            transfGroup.AddRotateTransf(TransformationCoordinate.X, outParams.XAxisRotation);
            transfGroup.AddRotateTransf(TransformationCoordinate.Y, outParams.YAxisRotation);
            transfGroup.AddRotateTransf(TransformationCoordinate.Z, outParams.ZAxisRotation);
        }
    }
}
