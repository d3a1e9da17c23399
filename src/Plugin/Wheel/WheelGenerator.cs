/*
 * Builds a wheel part inside an assembly document and places it there. It gathers data from
 * connected gears, joint commands and shaft positioning masters into the wheel input, runs the
 * wheel model calculation, writes the geometry to a separate prototype document and inserts that
 * document as a 3D fragment placed by coordinate systems (LCSs). The main path is Run →
 * RunInternal. RunInternal refreshes the input and then calls DoCalculation, PrepareWheelPath,
 * RunWheelGenerator and, while the change handler is changing the document, InsertInAssembly.
 * These steps share state through _calculation, _wheelPath, CurrentGearIndex and
 * IsLCSCreatedByTopology, so they must run in that order. Placement uses a chain of auxiliary
 * LCSs: the permanent LCS follows the leading binding, the base LCS follows the permanent one, and
 * hub, rim and gear binding LCSs follow the base or permanent LCS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Editor for the wheel proxy operation; one instance serves one EditorOptions and keeps the
    /// calculation, the prototype path and the current rim index between its steps.
    /// </summary>
    class WheelGenerator : IProxyOperEditor
    {
        /// <summary>
        /// Collects fragments created here and moves them into the machinery folder;
        /// InsertInAssembly adds a newly created wheel fragment to it.
        /// </summary>
        private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;
        /// <summary>
        /// Result of the last DoCalculation. It stays null only when constructing the calculation
        /// throws. RunWheelGenerator, InsertInAssembly and SetFragmentsOriginAndDirection read it.
        /// </summary>
        private TFlex.Gears.Plugin.Connector.Wheel.WheelModelDataCalculation _calculation;
        private readonly EditorOptions _options;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        /// <summary>
        /// Path of the prototype document that holds the wheel geometry. PrepareWheelPath sets it,
        /// or sets it to null on failure, and UpdateAssembliesPaths, RunWheelGenerator and
        /// InsertInAssembly read it.
        /// </summary>
        private PrototypePath _wheelPath;

        private Document Document => _options.Document;

        /// <summary>
        /// The proxy operation being edited, taken from the options in the constructor; nearly
        /// every method reads and writes its Input.
        /// </summary>
        private ProxyObjects.WheelOperation Wheel { get; set; }

        /// <summary>
        /// Reads and writes the external operation stored in the options, so an operation created
        /// by UpdateProxy is seen by every later user of the same options.
        /// </summary>
        private ExternalOperation Operation
        {
            get => _options.ExternalOperation;
            set => _options.ExternalOperation = value;
        }

        /// <summary>
        /// Rim index that PrepareGearFragements sets before each GearUpdater call; the PrepareGear,
        /// PrepareBevelGear and PrepareWormGear callbacks read it to pick the rim's binding LCS and
        /// settings.
        /// </summary>
        private int CurrentGearIndex { get; set; }

        /// <summary>
        /// Collects error codes; Run prints them through the generator error descriptions and
        /// treats any recorded error as failure.
        /// </summary>
        private readonly Logger _logger = new Logger(false);

        /// <summary>
        /// When true, the permanent binding LCS is created and kept visible in the scene instead of
        /// being auxiliary.
        /// </summary>
        private bool _isDebugMode = new DebugOptions().IsDebugMode();

        /// <summary>
        /// Set by CreateLCS and CreateLeadingLCS. It is true when the last LCS they built came from
        /// an edge or face, and false when CreateLeadingLCS reused an existing LCS.
        /// SetFragmentsOriginAndDirection and ManageLCS read it.
        /// </summary>
        private bool IsLCSCreatedByTopology { get; set; }

        /// <summary>
        /// Wheel is taken with an as-cast, so options whose ProxyOperation is not a WheelOperation
        /// leave it null and the last line throws. Geometry is marked unacceptable until
        /// DoCalculation succeeds.
        /// </summary>
        internal WheelGenerator(EditorOptions options)
        {
            _options = options;
            Wheel = _options.ProxyOperation as ProxyObjects.WheelOperation;

            _diagnosticsHandler = new DiagnosticsHandler(_options.Document);
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(_options.Document);
            Wheel.Input.IsGeometryAcceptable = false;
        }

        public Document GetDocument()
        {
            return Document;
        }

        /// <summary>
        /// Refreshes bindings and the LCS chain before a calculation; UpdateWheelData does nothing
        /// unless the change handler is changing the document.
        /// </summary>
        public void OnBeforeCalculation()
        {
            UpdateWheelData();
        }

        /// <summary>
        /// Refreshes the input from connected gears, joints and positioning masters, then
        /// recomputes binding indexes, bindings and the same-axis flag, because the model
        /// calculation reads them from Wheel.Input. Returns true only when the binding LCS
        /// positions update and the calculation runs. Any exception counts as failure and is not
        /// rethrown.
        /// </summary>
        public bool DoCalculation()
        {
            UpdateConnectedGears(Document, Wheel);
            UpdateConnectedJoints(Document, Wheel);
            GetDataFromPositioningMaster();

            // Indexes are updated before the bindings, and both before the same-axis check reads
            // them.
            Wheel.Input.Model.BindingMaster.UpdateBindingIndexes(Wheel.Input);
            Wheel.Input.Model.BindingMaster.UpdateBindings(Document);
            Wheel.Input.Model.AreBindingLCSsOnSameAxis = Wheel.Input.Model.BindingMaster.AreBindingsOnSameAxis(Document);

            Wheel.UpdateInput();
            // Cleared first so that a throw in the constructor leaves it null, which RunInternal
            // tests; a constructed calculation whose Run returns false is kept.
            _calculation = null;
            try
            {
                _calculation = new WheelModelDataCalculation(Wheel.Input);
                // The && short-circuits: the calculation runs only after the binding LCS positions
                // have been updated from its model data.
                if (WheelDialogHandler.UpdateBindingLCSPositions(Wheel, Document, _calculation.ModelData) && _calculation.Run(true, _options.Preview))
                {
                    Wheel.Input.IsGeometryAcceptable = true;
                    _diagnosticsHandler.ClearMessages();

                    // Marks every hub, rim, disk and slot as created; UpdateConnectedGears then no
                    // longer refills gear creation info for those rims.
                    CheckEntitiesAsCreated();
                    return true;
                }
            }
            catch (Exception)
            {

            }
            // On the failure path, messages are cleared as on success, so no diagnostics remain
            // from this attempt.
            _diagnosticsHandler.ClearMessages();

            return false;
        }

        /// <summary>
        /// Delegates to MachineryFullRecalculation over this operation and document; exceptions are
        /// swallowed, so the caller gets no failure signal.
        /// </summary>
        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            try
            {
                var fullRecalculation = new MachineryFullRecalculation(Operation, Document, docHandler);
                fullRecalculation.Run();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the prototype path and regenerates the wheel geometry into it from the current
        /// _calculation. It logs the same error code and stops at the first failing step.
        /// </summary>
        public void RefreshFragments(MainProgress progress)
        {
            if (!PrepareWheelPath())
            {
                _logger.LogError(2);
                return;
            }

            if (!RunWheelGenerator(Document))
            {
                _logger.LogError(2);
                return;
            }
        }

        /// <summary>
        /// Moves the wheel fragment into the machinery group's folder; WheelFragment must already
        /// hold a fragment.
        /// </summary>
        public void MoveFragmentsToFolder()
        {
            Utils.MoveFragmentsToMachineryFolder(Utils.GetMachineryGroup(Document), Wheel.WheelFragment.Value);
        }

        /// <summary>
        /// Inserts or repositions the wheel fragment and rebuilds its LCS chain from the existing
        /// _calculation, logging an error if that fails.
        /// </summary>
        public void RefreshExternalOperation(MainProgress progress)
        {
            if (!InsertInAssembly())
            {
                _logger.LogError(2);
                return;
            }
        }

        /// <summary>
        /// Rebuilds the stored operation data. A temporary copy of the const object has its
        /// variables checked, its regeneration flags cleared and its geometry marked unacceptable,
        /// and is then copied into the volatile object. In between, the live Wheel's LCS chain is
        /// refreshed and LCS visibility is applied from the settings.
        /// </summary>
        public void RefreshModelData()
        {
            ProxyObjects.WheelOperation temporary = new ProxyObjects.WheelOperation();
            ProxyObjects.WheelOperation presentational = Operation.ConstObject as ProxyObjects.WheelOperation;
            temporary.DeepAssign(presentational, true);
            temporary.CheckVariablesChanged(true);
            temporary.ClearRegenerationFlags();
            temporary.Input.IsGeometryAcceptable = false;
            UpdateWheelData();
            // Hub and rim LCSs and the base LCS are dereferenced directly, so they must exist when
            // this runs.
            UpdateSystemLCSsState(Settings.Instance.SystemLCSIsNonVisible);

            if (Operation.VolatileObject is ProxyObjects.WheelOperation non_presentational)
            {
                non_presentational.DeepAssign(temporary, true);
                MoveFragmentsToFolder();
            }
            // Commits the LCS, visibility and folder changes made above to the document.
            Document.ApplyChanges();
        }

        /// <summary>
        /// Recomputes bindings and places the auxiliary LCS chain, but only while the change
        /// handler is changing the document. The order follows the dependencies: the permanent LCS
        /// comes from the leading binding, the base LCS from the permanent LCS, and hub and rim
        /// LCSs from the base LCS. Gear binding LCSs come last, after stale ids are cleared and
        /// replacements created.
        /// </summary>
        internal void UpdateWheelData()
        {
            if (Wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return;
            }

            Wheel.Input.Model.BindingMaster.UpdateBindingIndexes(Wheel.Input);
            Wheel.Input.Model.BindingMaster.UpdateBindings(Document);

            SetPermanentBindingPosition(Document, Wheel);
            // File links are refreshed after each placement step, before the next step maps the
            // LCS that was just placed.
            Document.FileLinks.RefreshNonActual();

            SetBaseLCSDirection(Document, Wheel);
            Document.FileLinks.RefreshNonActual();

            InsertLCSToHubs(Document);
            InsertLCSToRims(Document);

            // Stale gear LCS ids are reset to 0 first, so InsertGearBindingLCS creates
            // replacements in the same pass.
            DeleteGearBindingLCS(Document);
            Document.FileLinks.RefreshNonActual();
            InsertGearBindingLCS(Document);
            Document.FileLinks.RefreshNonActual();

            SetGearBindingPosition(Document);
        }

        /// <summary>
        /// Wraps RunInternal, turning any exception into failure, then prints all logged messages
        /// using the generator error code descriptions.
        /// </summary>
        internal bool Run(bool isFullRecalculatin = false)
        {
            bool isSuccessful = true;
            try
            {
                isSuccessful = RunInternal(isFullRecalculatin);
            }
            catch (Exception)
            {
                isSuccessful = false;
            }
            _logger.PrintMessages(code => WheelEnumNames.GetDescription((GeneratorErrorCode)code));
            if (_logger.HasErrors)
            {
                _logger.LogError(2);
            }
            // The run succeeds only if RunInternal succeeded and the logger recorded no errors. An
            // exception makes the run fail.
            return isSuccessful && _logger.HasErrors == false;
        }

        /// <summary>
        /// Full generator pass. It gathers data from connected objects, runs DoCalculation, writes
        /// the prototype document and, during a document change, inserts the fragment and saves. It
        /// returns false at the first failing step.
        /// </summary>
        private bool RunInternal(bool isFullRecalculation = false)
        {
            var handler = Wheel.DocumentChangeHandler;
            Wheel.Input.Model.IsInEditMode = false;
            // With no change handler, connected proxies are always recalculated. With a handler,
            // they are recalculated unless it runs a full recalculation.
            Wheel.Input.HasToRecalculateConnectedProxies = handler != null ? handler.Option != DocumentChangesHandler.Options.FullRecalculation : true;
            // A full recalculation also refreshes gear creation info and reads hub inner diameters
            // from the selected cylinder faces. Positioning master data is then read a second time
            // by the common steps.
            if (isFullRecalculation)
            {
                UpdateConnectedGears(Document, Wheel);
                GetDataFromPositioningMaster();
                GetDataForHubInnerSides();
            }
            GetDataFromPositioningMaster();
            GetDataFromConnectedCommands();
            GetDataFromConnectedGears(Document);
            // Drops binding references whose objects the binding master no longer knows, before
            // DoCalculation rebuilds the bindings.
            CleanConnectedObjectReferences();
            // The boolean result is not used; whether _calculation was constructed decides whether
            // the run goes on.
            DoCalculation();
            if (_calculation == null)
            {
                return false;
            }
            if (!PrepareWheelPath())
            {
                return false;
            }

            if (!RunWheelGenerator(Document))
            {
                return false;
            }

            // Assembly insertion and saving happen only during a document change; otherwise only
            // the file links are refreshed.
            if (handler?.IsChanging == true)
            {
                if (!(InsertInAssembly()))
                {
                    _logger.LogError(2);
                    return false;
                }
                if (!SaveDocument(Document))
                {
                    return false;
                }
            }
            else
            {
                Document.FileLinks.RefreshNonActual();
            }
            return true;
        }

        /// <summary>
        /// For each hub, looks up the connector operation in step 0 and lets
        /// WheelPartModificationInput recalculate the hub from it. Type id 101 takes the key joint
        /// path, 100 the spline joint path and 130 the fit joint path; other ids change nothing. A
        /// hub without a connector gets its connected command id reset to 0, which
        /// UpdateConnectedProxiesStatus later reads as not connected.
        /// </summary>
        private void GetDataFromConnectedCommands()
        {
            // Index 0 selects the first entry of each per-hub two-index table, as in the other
            // loops of this class.
            int indexOfType = 0;

            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                if (Wheel.GetConnectorExternalOperation(Document, i, indexOfType) != null)
                {
                    switch (Wheel.GetConnectorExternalOperation(Document, i, indexOfType).TypeID)
                    {
                        case 101:
                            new WheelPartModificationInput().RecalculateKeyJointInput(Wheel.GetConnectorExternalOperation(Document, i, indexOfType), Wheel, Document);
                            break;
                        case 100:
                            new WheelPartModificationInput().RecalculateSplineJointInput(Wheel.GetConnectorExternalOperation(Document, i, indexOfType), Wheel, Document);
                            break;
                        case 130:
                            new WheelPartModificationInput().RecalculateFitJointInput(Wheel.GetConnectorExternalOperation(Document, i, indexOfType), Wheel, Document);
                            break;
                    }
                }
                else
                {
                    Wheel.Input.Hub.CurrentConnectedCommandIds.Set(i, indexOfType, 0);
                }
            }
        }

        /// <summary>
        /// For each rim, decides whether a gear is attached and syncs its start creation info and
        /// start binding offset. A rim with connected gear id 0 gets gearing mode None. Otherwise
        /// the gear operation is looked up, and if none resolves the mode is also None.
        /// </summary>
        public static void UpdateConnectedGears(Document document, ProxyObjects.WheelOperation wheel)
        {
            double currentLength;
            int indexOfType = 0;
            for (int i = 0; i < wheel.Input.Rim.Count; i++)
            {
                int id = wheel.Input.Rim.IDs[i];
                if (wheel.Input.Rim.CurrentConnectedGearIds.Get(i, indexOfType) == 0)
                {
                    wheel.Input.Rim.RimStartCreationInfos.Get(i, indexOfType).Gear = GearingCreationMode.None;
                }
                else
                {
                    // The stored parent's JointProxyId is tried first; the connected gear id is
                    // the fallback when it does not resolve to an ExternalOperation.
                    ExternalOperation gearParentFragment = document.GetObjectById(wheel.Input.Rim.RimStartCreationInfos.Get(i, indexOfType).GearParent.JointProxyId) as ExternalOperation;
                    if (gearParentFragment == null)
                    {
                        gearParentFragment = document.GetObjectById(wheel.Input.Rim.CurrentConnectedGearIds.Get(i, indexOfType)) as ExternalOperation;
                    }
                    if (gearParentFragment != null)
                    {
                        // Creation info is filled only when a change handler exists and the rim is
                        // not yet marked created, so created rims keep their earlier info.
                        if (wheel.DocumentChangeHandler != null && !wheel.Input.Rim.IsCreated.ElementAt(i))
                        {
                            wheel.Input.Rim.RimStartCreationInfos.Get(i, indexOfType).FillData(gearParentFragment, wheel.Input.WheelOperationIds.SelfId);
                            wheel.Input.Rim.RimStartCreationInfos.Get(i, indexOfType).Gear = GearingCreationMode.OnPluginDetail;
                        }
                    }
                    else
                    {
                        wheel.Input.Rim.RimStartCreationInfos.Get(i, indexOfType).Gear = GearingCreationMode.None;
                    }

                    WheelBinding bindingOnRimStart = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, id, BindingPosition.Start);
                    Binding bindingOnRimEnd = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, id, BindingPosition.End);

                    // The offset is written to the start binding only when that binding exists.
                    if (bindingOnRimStart != null || bindingOnRimEnd != null)
                    {
                        // A binding whose object no longer resolves to an ExternalOperation is
                        // removed from the wheel's connected objects before the offset is written.
                        if (document.GetObjectById(bindingOnRimStart?.ObjectId) as ExternalOperation == null && bindingOnRimStart != null)
                        {
                            wheel.DeleteConnectedObject(bindingOnRimStart.ObjectId);
                        }
                        if (document.GetObjectById(bindingOnRimEnd?.ObjectId) as ExternalOperation == null && bindingOnRimEnd != null)
                        {
                            wheel.DeleteConnectedObject(bindingOnRimEnd.ObjectId);
                        }

                        var constantLength = 1;
                        currentLength = 0;
                        // Offset example: in MoveGearToWheel mode StartPoint is used, so 12 gives
                        // 12. Otherwise OffsetGearsX 5 and DistanceFromTipToBottom 2 give -5 - 2 =
                        // -7.
                        if (wheel.Input.Rim.TypeOfBindingWithGears.Get(i, indexOfType) == TypeOfBindingWithGear.MoveGearToWheel)
                        {
                            currentLength = constantLength * (double)wheel.Input.Rim.StartPoint.Parameters[i];
                            if (bindingOnRimStart != null) bindingOnRimStart.OffsetAlongLeadingAxis = currentLength;
                        }
                        else
                        {
                            currentLength = constantLength * (-(double)wheel.Input.Rim.OffsetGearsX.Parameters[i] - (double)wheel.Input.Rim.DistanceFromTipToBottom.Parameters[i]);
                            if (bindingOnRimStart != null) bindingOnRimStart.OffsetAlongLeadingAxis = currentLength;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each hub, syncs the connected joint command. It fills the start creation info, sets
        /// joint mode OnPluginDetail and, for a key joint, copies the hub keyway binding options.
        /// Names not defined by the user get a placeholder: the default hub name without a command,
        /// the command's display name with one. Hubs whose id does not resolve are left unchanged.
        /// </summary>
        public static void UpdateConnectedJoints(Document document, ProxyObjects.WheelOperation wheel)
        {
            int indexOfType = 0;
            for (int i = 0; i < wheel.Input.Hub.Count; ++i)
            {
                int id = wheel.Input.Hub.IDs[i];
                if (wheel.Input.Hub.CurrentConnectedCommandIds.Get(i, indexOfType) == 0)
                {
                    var nameStructure = new WheelElementName();
                    // Hubs without a name entry are skipped; only existing entries are renamed.
                    if (wheel.Input.Hub.Names.Count() > i)
                    {
                        nameStructure.Assign(wheel.Input.Hub.Names.ElementAt(i));
                        if (!nameStructure.IsUserDefined)
                        {
                            nameStructure.PlaceHolderName = wheel.Input.SetWheelElementDefaultName(WheelEntity.Hub, i);
                            wheel.Input.Hub.Names[i] = nameStructure;
                        }
                        continue;
                    }
                    continue;
                }
                ExternalOperation connectedCommand = document.GetObjectById(wheel.Input.Hub.CurrentConnectedCommandIds.Get(i, indexOfType)) as ExternalOperation;
                if (connectedCommand == null)
                {
                    continue;
                }
                KeyJoint keyJoint = connectedCommand?.ConstObject as KeyJoint;

                wheel.Input.Hub.HubStartCreationInfos.Get(i, indexOfType).FillData(connectedCommand, wheel.Input.WheelOperationIds.SelfId);
                wheel.Input.Hub.HubStartCreationInfos.Get(i, indexOfType).Joint = GearingCreationMode.OnPluginDetail;
                if (keyJoint != null)
                {
                    wheel.Input.Hub.BindingOptions.Set(i, indexOfType, keyJoint.Input.CommonParameters.HubKeywayBindingOptions);
                }

                var joinName = new WheelElementName();
                if (wheel.Input.Hub.Names.Count() > i)
                {
                    joinName.Assign(wheel.Input.Hub.Names.ElementAt(i));
                    if (!joinName.IsUserDefined)
                    {
                        joinName.PlaceHolderName = connectedCommand.DisplayName;
                        wheel.Input.Hub.Names[i] = joinName;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// For each rim, recalculates the rim input from its connected gear by type id. Id 1 takes
        /// the cylindrical path, 4 the bevel path (built with the document) and 5 the worm path;
        /// other ids only update the name. Placeholder names follow the hub rule: the default rim
        /// name without a gear, the gear's display name with one, and user-defined names are kept.
        /// </summary>
        private void GetDataFromConnectedGears(Document document)
        {
            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Rim.Count; i++)
            {
                ExternalOperation gearExternalOperation = Wheel.GetGearExternalOperation(document, i, indexOfType);
                if (gearExternalOperation == null)
                {
                    WheelElementName nameStructure = new WheelElementName();
                    if (Wheel.Input.Rim.Names.Count() > i)
                    {
                        nameStructure.Assign(Wheel.Input.Rim.Names.ElementAt(i));
                        if (!nameStructure.IsUserDefined)
                        {
                            nameStructure.PlaceHolderName = Wheel.Input.SetWheelElementDefaultName(WheelEntity.Rim, i);
                            Wheel.Input.Rim.Names[i] = nameStructure;
                            continue;
                        }
                    }
                    continue;
                }
                switch (gearExternalOperation.TypeID)
                {
                    case 1:
                        new WheelPartModificationInput().RecalculateGearInput(gearExternalOperation, Wheel);
                        break;
                    case 4:
                        new WheelPartModificationInput(Document).RecalculateBevelGearInput(gearExternalOperation, Wheel, true);
                        break;
                    case 5:
                        new WheelPartModificationInput().RecalculateWormGearInput(gearExternalOperation, Wheel, true);
                        break;
                }
                WheelElementName gearName = new WheelElementName();
                if (Wheel.Input.Rim.Names.Count() > i)
                {
                    gearName.Assign(Wheel.Input.Rim.Names.ElementAt(i));
                    if (!gearName.IsUserDefined)
                    {
                        gearName.PlaceHolderName = gearExternalOperation.DisplayName;
                        Wheel.Input.Rim.Names[i] = gearName;
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// Derives each hub's length from its two bindings and refreshes its links to positioning
        /// masters. The length is the end distance to the permanent binding minus the start
        /// distance: 10 and 45 give 35. A master link on a side without a binding is reset.
        /// Otherwise UpdatePositioningMasterConnectionData runs, and since it handles both sides it
        /// may run twice for one hub. Always returns true.
        /// </summary>
        private bool GetDataFromPositioningMaster()
        {
            Binding bindingOnHubStart = null;
            Binding bindingOnHubEnd = null;
            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                int id = Wheel.Input.Hub.IDs[i];
                bindingOnHubStart = Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, id, BindingPosition.Start);
                bindingOnHubEnd = Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, id, BindingPosition.End);

                if (bindingOnHubStart != null && bindingOnHubEnd != null)
                {
                    Wheel.Input.Hub.Lengths.Parameters[i].Set(bindingOnHubEnd.DistanceToPermanentBinding - bindingOnHubStart.DistanceToPermanentBinding);
                }

                if (Wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(i, indexOfType).Id != 0)
                {
                    if (bindingOnHubStart != null)
                    {
                        UpdatePositioningMasterConnectionData(Wheel, Document, i, indexOfType);
                    }
                    else
                    {
                        Wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(i, indexOfType).Reset();
                    }
                }

                if (Wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(i, indexOfType).Id != 0)
                {
                    if (bindingOnHubEnd != null)
                    {
                        UpdatePositioningMasterConnectionData(Wheel, Document, i, indexOfType);
                    }
                    else
                    {
                        Wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(i, indexOfType).Reset();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clears stale entries in all four binding reference arrays: hub start and end, rim start
        /// and end.
        /// </summary>
        private void CleanConnectedObjectReferences()
        {
            CleanConnectedObjectReferences(Wheel.HubStartBindingArray);
            CleanConnectedObjectReferences(Wheel.HubEndBindingArray);
            CleanConnectedObjectReferences(Wheel.RimStartBindingArray);
            CleanConnectedObjectReferences(Wheel.RimEndBindingArray);
        }

        /// <summary>
        /// Sets to null every reference whose object id has no binding address in the binding
        /// master; the array keeps its length.
        /// </summary>
        private void CleanConnectedObjectReferences(TFlex.Gears.Plugin.ProxyObjects.ReferenceArrayHolder<Object3D> bindingArray)
        {
            for (int i = 0; i < bindingArray.Count(); ++i)
            {
                if (!Wheel.Input.Model.BindingMaster.GetBindingAddressByObjectId((ulong)bindingArray.ElementAt(i).ObjectId).DoesExist)
                {
                    bindingArray.SetReference(null, i);
                }
            }
        }


        public static void UpdateGearConnectionData(ProxyObjects.WheelOperation wheel, Document document, int currentRimIndex)
        {
            int id = wheel.Input.Rim.IDs[currentRimIndex];
            WheelBinding bindingOnRimStart = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, id, BindingPosition.Start);
        }

        /// <summary>
        /// Syncs one hub step with the positioning masters on its start and end sides, then
        /// recalculates the hub length from them. Does nothing when the hub has neither binding.
        /// Both master entries first update their connected step with the matching creation info.
        /// With one binding, only that side's binding is updated.
        /// </summary>
        public static void UpdatePositioningMasterConnectionData(ProxyObjects.WheelOperation wheel, Document document, int currentHubIndex, int currentStepIndex)
        {
            int id = wheel.Input.Hub.IDs[currentHubIndex];
            WheelBinding startBinding = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, id, BindingPosition.Start);
            WheelBinding endBinding = wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, id, BindingPosition.End);

            if (startBinding == null && endBinding == null)
            {
                return;
            }

            TFlex.Gears.Plugin.KeyJoints.ConnectedPluginEntity connectedToStartPositioningMaster = wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(currentHubIndex, currentStepIndex);
            TFlex.Gears.Plugin.KeyJoints.ConnectedPluginEntity connectedToEndPositioningMaster = wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(currentHubIndex, currentStepIndex);

            bool isStartBindingLeading = wheel.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Hub, id, BindingPosition.Start);
            bool isEndBindingLeading = wheel.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Hub, id, BindingPosition.End);

            connectedToStartPositioningMaster.UpdateConnectedStep(document,
                wheel,
                currentHubIndex,
                WheelPositioningOnShaft.AlignStepStart,
                wheel.Input.Hub.HubStartCreationInfos.Get(currentHubIndex, currentStepIndex));

            connectedToEndPositioningMaster.UpdateConnectedStep(document,
                wheel,
                currentHubIndex,
                WheelPositioningOnShaft.AlignStepEnd,
                wheel.Input.Hub.HubEndCreationInfos.Get(currentHubIndex, currentStepIndex));

            // Sign applied to the end master's HubXOffset: +1 when the end offset mode is
            // PositiveTowardShaftStepBody, otherwise -1.
            double reverseEndDirectionOffset = WheelConstants.endShaftOffsetMode
                                                == EndShaftOffsetMode.PositiveTowardShaftStepBody ? 1 : -1;

            // Captured by the local functions below. It is assigned before
            // UpdateDataWithTwoBindings is called, and the length updates read it at call time.
            double distanceBetweenMasterLCSs = 0;

            // Prefers the LCS reported by the master and falls back to the start binding's own
            // LCS; called only when both bindings exist.
            LCS GetStartMasterLCS()
            {
                LCS lcs = connectedToStartPositioningMaster.GetMasterLCS(document);
                if (lcs == null)
                {
                    lcs = document.GetObjectById(startBinding.LCSId) as LCS;
                }
                return lcs;
            }

            LCS GetEndMasterLCS()
            {
                LCS lcs = connectedToEndPositioningMaster.GetMasterLCS(document);
                if (lcs == null)
                {
                    lcs = document.GetObjectById(endBinding.LCSId) as LCS;
                }
                return lcs;
            }

            void UpdateDataWithHubStartBindingOnly()
            {
                connectedToStartPositioningMaster.UpdateBinding(document,
                    wheel,
                    currentHubIndex,
                    currentStepIndex);
            }

            void UpdateDataWithHubEndBindingOnly()
            {
                connectedToEndPositioningMaster.UpdateBinding(document,
                    wheel,
                    currentHubIndex,
                    currentStepIndex);
            }

            // Start leading: update the start side, then take the length from the end master. End
            // leading: update end, then start, take the length from the start master, then update
            // end again after the new length is set. Neither leading: same as start leading.
            void UpdateDataWithTwoBindings()
            {
                if (isStartBindingLeading)
                {
                    connectedToStartPositioningMaster.UpdateBinding(document,
                        wheel,
                        currentHubIndex,
                        currentStepIndex);
                    UpdateHubLengthUsingEndBinding();
                    return;
                }
                if (isEndBindingLeading)
                {
                    connectedToEndPositioningMaster.UpdateBinding(document,
                        wheel,
                        currentHubIndex,
                        currentStepIndex);

                    connectedToStartPositioningMaster.UpdateBinding(document,
                        wheel,
                        currentHubIndex,
                        currentStepIndex);
                    UpdateHubLengthUsingStartBinding();

                    connectedToEndPositioningMaster.UpdateBinding(document,
                        wheel,
                        currentHubIndex,
                        currentStepIndex);
                    return;
                }

                connectedToStartPositioningMaster.UpdateBinding(document,
                    wheel,
                    currentHubIndex,
                    currentStepIndex);

                UpdateHubLengthUsingEndBinding();
            }

            // Length = end master offset − start binding offset − sign × HubXOffset + distance
            // between the master LCSs. Example: 40 − 5 − 1×2 + 30 = 63. The result goes into the
            // length of the end binding's owner hub.
            void UpdateHubLengthUsingEndBinding()
            {
                double hubLength = connectedToEndPositioningMaster.GetAdditionalPositioningOffsetUsingEndBinding(document, wheel, currentHubIndex, currentStepIndex);

                wheel.Input.Hub.Lengths.Parameters[endBinding.OwnerIndex].Set(hubLength - startBinding.OffsetAlongLeadingAxis
                    - reverseEndDirectionOffset * wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(endBinding.OwnerIndex, currentStepIndex).HubXOffset.Value
                    + distanceBetweenMasterLCSs);
            }

            // Same formula based on the master offset relative to the start binding; the result is
            // also stored as the inner step length of this hub step.
            void UpdateHubLengthUsingStartBinding()
            {
                double hubLength = connectedToEndPositioningMaster.GetAdditionalPositioningOffsetUsingStartBinding(document, wheel, currentHubIndex, currentStepIndex)
    - startBinding.OffsetAlongLeadingAxis
    - reverseEndDirectionOffset * wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(endBinding.OwnerIndex, currentStepIndex).HubXOffset.Value + distanceBetweenMasterLCSs;

                wheel.Input.Hub.Lengths.Parameters[endBinding.OwnerIndex].Set(hubLength);
                wheel.Input.Hub.InnerStepLengths.GetParameter(currentHubIndex, currentStepIndex).Value = hubLength;
            }

            if (startBinding != null && endBinding != null)
            {
                // Distance between the two master LCSs along X, converted to millimetres. Without
                // both LCSs, the difference of the bindings' distances to the permanent binding is
                // used instead.
                LCS masterStartLCS = GetStartMasterLCS();
                LCS masterEndLCS = GetEndMasterLCS();
                if (masterStartLCS != null && masterEndLCS != null)
                {
                    distanceBetweenMasterLCSs = Key.Utilities.ConvertToMilimeters(Connector.Wheel.Utilities
                        .GetDistanceBetweenLCSs(masterStartLCS, masterEndLCS, LeadingAxis.X));
                }
                else
                {
                    distanceBetweenMasterLCSs = endBinding.DistanceToPermanentBinding - startBinding.DistanceToPermanentBinding;
                }
                UpdateDataWithTwoBindings();
            }
            else if (startBinding != null)
            {
                UpdateDataWithHubStartBindingOnly();
            }
            else if (endBinding != null)
            {
                UpdateDataWithHubEndBindingOnly();
            }
        }

        /// <summary>
        /// For each hub with a configured cylinder reference, sets the inner diameter from that
        /// cylinder; hubs without one keep their value.
        /// </summary>
        private void GetDataForHubInnerSides()
        {
            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                Object3D cylinderObject = Wheel.HubConfigArray.GetValue(i, indexOfType);
                if (cylinderObject != null)
                {
                    Wheel.Input.Hub.InnerDiameters.Parameters.ElementAt(i).Set(GetCylinderDiameter(cylinderObject));
                }
            }
        }

        /// <summary>
        /// Returns the cylinder radius × 2 × 1000, so a radius of 0.025 gives 50. Any object that
        /// is not a topology reference to a face on a cylinder surface gives 0.
        /// </summary>
        private double GetCylinderDiameter(Object3D cylinderObject)
        {
            if (cylinderObject.GroupType == ObjectType.TopolReference)
            {
                if (cylinderObject is TopolReference topolReference)
                {
                    if (topolReference.Topol is TFlex.Model.Model3D.Geometry.ModelFace cylinderTopol)
                    {
                        if (cylinderTopol.Surface is CylinderSurface cylinderSurface)
                        {
                            return cylinderSurface.Radius * 2000;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Decides which prototype document receives the wheel geometry and sets _wheelPath. For an
        /// existing operation outside preview, the fragment's current file is kept when it opens,
        /// and hub, rim and disk prototype paths are moved into its folder. Otherwise a document is
        /// copied from the fragment file or created new, saved under a generated path and closed.
        /// On failure _wheelPath is null and false is returned.
        /// </summary>
        private bool PrepareWheelPath()
        {
            ProxyOperation proxyOperation = Operation?.ConstObject;
            bool isPrototype = proxyOperation != null;

            // The generated path carries the wheel prefix and lies in the preview folder during
            // preview, otherwise beside the assembly document.
            string filepath = FileCopyUtils.GeneratePath(_options.Preview ? _options.PreviewFolder : Document.FilePath, Resources.IDS_Wheel_PrototypeFilePrefix);
            if (isPrototype && !_options.Preview)
            {
                Fragment3D fragment = ((ProxyObjects.WheelOperation)proxyOperation).WheelFragment.Value;
                if (!_options.Preview)
                {                
                    _wheelPath = new PrototypePath(fragment.FileLink);
                    UpdateAssembliesPaths(filepath, Resources.IDS_Wheel_PrototypeFilePrefix);
                    // If the fragment's file cannot be opened, the operation is treated as new and
                    // a fresh document is created below.
                    if (DoesDocumentExist(_wheelPath))
                    {
                        return _wheelPath != null;
                    }
                    else
                    {
                        isPrototype = false;
                    }
                }
            }

            // Reached only when a new prototype file is written; the model name is the generated
            // file name from the prefix onward.
            Wheel.Input.Model.Name = ExtractDetailName(filepath, Resources.IDS_Wheel_PrototypeFilePrefix);

            Document prototypeDocument = null;
            if (isPrototype)
            {
                prototypeDocument = Application.OpenDocument(((ProxyObjects.WheelOperation)proxyOperation).WheelFragment.Value.FileLink, false, true);
            }
            else
            {
                prototypeDocument = Application.NewDocument(true, false);
            }

            if (prototypeDocument == null)
            {
                _wheelPath = null;
                return false;
            }

            // A failed SaveAs is tried once more, and the document is closed either way before the
            // result is checked.
            bool isSaved = prototypeDocument.SaveAs(filepath);
            if (!isSaved)
            {
                isSaved = prototypeDocument.SaveAs(filepath);
            }
            prototypeDocument.Close();
            
            if (!isSaved)
            {
                _wheelPath = null;
                return false;
            }

            _wheelPath = new PrototypePath(filepath);

            return true;
        }

        /// <summary>
        /// Opens the file read-only and hidden, without throwing; returns true only if it opened,
        /// and closes it again at once.
        /// </summary>
        private bool DoesDocumentExist(PrototypePath prototypePath)
        {
            bool result = false;
            OpenDocumentOptions openOptions = new OpenDocumentOptions
            {
                ReadOnly = true,
                ThrowOnError = false,
                Cancellable = false,
                Visible = false
            };

            Document document = Application.OpenDocument(prototypePath.Path, openOptions);
            if (document != null)
            {
                result = true;
                document.Close();
            }
            return result;
        }

        /// <summary>
        /// Adds or updates a documentation row in the document's BOM product structure. It needs
        /// the BOM structure, a top-level row and the name and designation variables; if any is
        /// missing it returns without change. The row is found by a parent cell equal to the
        /// section path, or added. It is then put under the top-level row with a cleared position,
        /// its name and code cells bound to the variables, empty amount and position text, and
        /// excluded from the assembly.
        /// </summary>
        public static void SetSpecificationInDocumentBOM(Document document)
        {
            if (document == null)
            {
                return;
            }

            var productStructure = document.GetProductStructures().Where(it => it.Name.Equals(SpecificationNames.BOMProductStructureSpecification)).FirstOrDefault();
            if (productStructure == null)
            {
                return;
            }

            var topLevelElement = productStructure.GetAllRowElements().Where(it => it.ParentRowElement == null).FirstOrDefault();
            if (topLevelElement == null)
            {
                return;
            }

            var nameVariable = document.GetVariables().Where(it => it.Name.Equals(SpecificationNames.FragmentVariableSpecificationName)).FirstOrDefault();
            if (nameVariable == null)
            {
                return;
            }

            var designationVariable = document.GetVariables().Where(it => it.Name.Equals(SpecificationNames.FragmentVariableSpecificationDesignation)).FirstOrDefault();
            if (designationVariable == null)
            {
                return;
            }

            // Section path joined with a backslash; the same text finds an existing row and fills
            // the section cell.
            var docSection = SpecificationNames.FragmentVariableSpecifications + "\\" + SpecificationNames.FragmentVariableSpecificationSectionDocumentation;
            var docRowElement = productStructure.GetAllRowElements().Where(it => it.GetCell(new Guid(SpecificationGUIDs.parentCellGUID)).Value.Equals(docSection)).FirstOrDefault();
            if (docRowElement == null)
            {
                docRowElement = productStructure.AddElement();
            }

            docRowElement.ParentRowElement = topLevelElement;
            docRowElement.Position.IsGenerated = false;
            docRowElement.Position.IsUserDefined = false;
            docRowElement.Position.Text = string.Empty;
            docRowElement.Position.Unit = null;
            docRowElement.Position.Value = 0;
            docRowElement.Position.Variable = null;

            var sectionCell = docRowElement.GetCell(new Guid(SpecificationGUIDs.sectionCellGUID));
            sectionCell.Variable = null;
            sectionCell.Value = docSection;

            docRowElement.GetCell(new Guid(SpecificationGUIDs.nameCellGUID)).Variable = nameVariable;
            docRowElement.GetCell(new Guid(SpecificationGUIDs.codeCellGUID)).Variable = designationVariable;
            docRowElement.GetCell(new Guid(SpecificationGUIDs.amountCellGUID)).Text = string.Empty;

            var posCell = docRowElement.GetCell(new Guid(SpecificationGUIDs.positionCellGUID));
            posCell.IsUserDefined = true;
            posCell.Text = string.Empty;

            docRowElement.IncludeInAssembly.Value = false;
        }

        /// <summary>
        /// Writes a literal name into the top-level BOM row's name cell, unbinding any variable
        /// first. A null document or a missing structure or row leaves the document unchanged.
        /// </summary>
        public static void SetFragmentNameInDocumentBOM(Document document, string name)
        {
            if (document == null)
            {
                return;
            }

            var productStructure = document.GetProductStructures().Where(it => it.Name.Equals(SpecificationNames.BOMProductStructureSpecification)).FirstOrDefault();
            if (productStructure == null)
            {
                return;
            }

            var topLevelElement = productStructure.GetAllRowElements().Where(it => it.ParentRowElement == null).FirstOrDefault();
            if (topLevelElement == null)
            {
                return;
            }

            var nameCell = topLevelElement.GetCell(new Guid(SpecificationGUIDs.nameCellGUID));
            nameCell.Variable = null;
            nameCell.Value = name;
        }

        /// <summary>
        /// Rebases every non-empty hub, rim and disk prototype path into the folder of _wheelPath,
        /// keeping each file name. Example: with the wheel at "D:\a\W.grb", the hub path
        /// "E:\old\H1.grb" becomes "D:\a\H1.grb". Always returns true.
        /// </summary>
        private bool UpdateAssembliesPaths(string filename, string prefix)
        {
            // This keeps the folder part of the fragment path, up to and including its last
            // backslash.
            string path = _wheelPath.Path.Substring(0, _wheelPath.Path.LastIndexOf('\\') + 1);
            for (int i = 0; i < Wheel.Input.Hub.PrototypePathString.Count; ++i)
            {
                if (Wheel.Input.Hub.PrototypePathString[i] != string.Empty)
                {
                    Wheel.Input.Hub.PrototypePathString[i] = path + ExtractDetailName(Wheel.Input.Hub.PrototypePathString.ElementAt(i));
                }
            }

            for (int i = 0; i < Wheel.Input.Rim.PrototypePathString.Count; ++i)
            {
                if (Wheel.Input.Rim.PrototypePathString[i] != string.Empty)
                {
                    Wheel.Input.Rim.PrototypePathString[i] = path + ExtractDetailName(Wheel.Input.Rim.PrototypePathString.ElementAt(i));
                }
            }

            for (int i = 0; i < Wheel.Input.Disk.PrototypePathString.Count; ++i)
            {
                if (Wheel.Input.Disk.PrototypePathString[i] != string.Empty)
                {
                    Wheel.Input.Disk.PrototypePathString[i] = path + ExtractDetailName(Wheel.Input.Disk.PrototypePathString.ElementAt(i));
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the text after the last backslash, so "C:\a\b.grb" gives "b.grb". A path without
        /// a backslash makes LastIndexOf return -1 and Substring throw.
        /// </summary>
        private static string ExtractDetailName(string fullPath)
        {
            return fullPath.Substring(fullPath.LastIndexOf('\\')).TrimStart('\\');
        }

        /// <summary>
        /// Writes the wheel geometry from _calculation into the prototype at _wheelPath. The
        /// preview editor is used only in preview mode with preview calculation enabled in the
        /// common settings. Simplified geometry and runtime errors are reset first, and success
        /// means the editor reported no problem.
        /// </summary>
        private bool RunWheelGenerator(Document masterDocument)
        {
            Wheel.Input.Model.IsGeometrySimplified = false;
            Wheel.Input.RuntimeErrors.ClearErrors();

            WheelFragmentEditor wheelFragmentEditor = null;

            if (_options.Preview && Connector.Wheel.CommonSettings.UsePreviewCalculation)
            {
                wheelFragmentEditor = new WheelPreviewFragmentEditor(_wheelPath, Wheel, _calculation, _options, masterDocument);
            }
            else
            {
                wheelFragmentEditor = new WheelFragmentEditor(_wheelPath, Wheel, _calculation, _options, masterDocument);
            }

            WheelGeneratorProblemType result = wheelFragmentEditor.Run();
            if (result != WheelGeneratorProblemType.None)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cuts from the first occurrence of prefix and trims any trailing '.', 'g', 'r' or 'b'
        /// characters. Example: "D:\w\Pfx_7.grb" with "Pfx_" gives "Pfx_7". A filename without the
        /// prefix makes IndexOf return -1 and Substring throw.
        /// </summary>
        public static string ExtractDetailName(string filename, string prefix)
        {
            return filename.Substring(filename.IndexOf(prefix)).TrimEnd(".grb".ToCharArray());
        }

        /// <summary>
        /// Places the wheel fragment in the assembly and rebuilds its LCS chain. In preview, only a
        /// new fragment is created and the stored one is hidden. Otherwise the stored fragment is
        /// created or repositioned, then the permanent, base, hub, rim and gear binding LCSs are
        /// placed in dependency order. After that, a replaced leading LCS may be deleted, queued
        /// proxies are released and statuses updated. The proxy is written back only without
        /// runtime errors; every path shown returns true.
        /// </summary>
        private bool InsertInAssembly()
        {
            // Keeps the old leading LCS id so that ManageLCS can delete that LCS after the new
            // leading LCS is set.
            if (_calculation.ModelData.IsLeadingReferenceChanged)
            {
                _calculation.ModelData.PreviousLeadingBindingID = _calculation.ModelData.LeadingBindingID;
            }

            // Creates an LCS from the bound edge or face for the leading binding and for each
            // trailing binding whose LCS id is still 0, and stores the new id. Bindings whose
            // object is neither an edge nor a face keep id 0.
            void SetLCSToBindings()
            {
                Object3D object3D;
                PointsLCS pointsLCS;
                if (Wheel.Input.Model.BindingMaster.HasLeadingBinding()
                    && Wheel.Input.Model.BindingMaster.LeadingBinding.LCSId == 0)
                {
                    object3D = Document.GetObjectById((ObjectId)
                        Wheel.Input.Model.BindingMaster.LeadingBinding.ObjectId) as Object3D;
                    pointsLCS = CreateLCS(object3D, Document);
                    if (pointsLCS != null)
                    {
                        Wheel.Input.Model.BindingMaster.LeadingBinding.LCSId = (ulong)((ModelObject)pointsLCS).ObjectId;
                    }
                }
                for (int i = 0; i < Wheel.Input.Model.BindingMaster.TrailingBindings.Count; ++i)
                {
                    if (Wheel.Input.Model.BindingMaster.TrailingBindings[i].LCSId == 0)
                    {
                        object3D = Document.GetObjectById((ObjectId)
                            Wheel.Input.Model.BindingMaster.TrailingBindings[i].ObjectId) as Object3D;
                        pointsLCS = CreateLCS(object3D, Document);
                        if (pointsLCS != null)
                        {
                            Wheel.Input.Model.BindingMaster.TrailingBindings[i].LCSId = (ulong)((ModelObject)pointsLCS).ObjectId;
                        }
                    }
                }
            }

            // Deletes the previous leading LCS when its id is nonzero and the leading owner's
            // LCSToBeDeleted flag (hub or rim entry 0,0) is set. It then stores
            // IsLCSCreatedByTopology into that flag for the next run. Does nothing without a
            // leading binding.
            void ManageLCS()
            {
                WheelBinding leadingBinding = Wheel.Input.Model.BindingMaster.LeadingBinding;
                if (leadingBinding == null)
                {
                    return;
                }

                bool isToBeDeleted = leadingBinding.Owner == WheelEntity.Hub
                    ? Wheel.Input.Hub.LCSToBeDeleted.Get(0, 0)
                    : Wheel.Input.Rim.LCSToBeDeleted.Get(0, 0);

                if (_calculation.ModelData.PreviousLeadingBindingID != 0 & isToBeDeleted)
                {
                    ObjectArray arr = new ObjectArray();
                    arr.Add(Document.GetObjectById((ObjectId)_calculation.ModelData.PreviousLeadingBindingID));
                    Document.DeleteObjects(arr, new DeleteOptions(true));
                }

                if (leadingBinding.Owner == WheelEntity.Hub)
                {
                    Wheel.Input.Hub.LCSToBeDeleted.Set(0, 0, IsLCSCreatedByTopology);
                    return;
                }

                Wheel.Input.Rim.LCSToBeDeleted.Set(0, 0, IsLCSCreatedByTopology);
            }
            SetLCSToBindings();
            // A changed leading reference is resolved anew by SetLeadingLCS; otherwise the LCS
            // stored under LeadingBindingID is reused.
            PointsLCS leadingLCS = _calculation.ModelData.IsLeadingReferenceChanged
                ? SetLeadingLCS(Document)
                : (PointsLCS)Document.GetObjectById((ObjectId)_calculation.ModelData.LeadingBindingID);
            // Commits the LCSs created so far before the fragment is created or moved onto them.
            Document.ApplyChanges();

            // Preview: a new fragment of the prototype is created and included in the BOM but not
            // stored on the wheel, the stored fragment is hidden, and no LCS chain is touched.
            if (_options.Preview)
            {
                new Fragment3D(_wheelPath.Path, Document).IncludeInNewBom = IncludeInBom.True;
                if (Wheel.WheelFragment.Value != null)
                {
                    Wheel.WheelFragment.Value.VisibleInScene = false;
                }
                Document.FileLinks.RefreshNonActual();
                return true;
            }

            // The first real insertion creates the fragment, records it on the wheel and registers
            // it with the building group; later runs only reposition the stored fragment.
            if (Wheel.WheelFragment.Value == null)
            {
                Fragment3D fragment3D = new Fragment3D(_wheelPath.Path, Document) { IncludeInNewBom = IncludeInBom.True };
                SetFragmentsOriginAndDirection(leadingLCS, fragment3D);
                if (!_options.Preview)
                {
                    Wheel.WheelFragment.SetReference(fragment3D);
                    _buildingElementsGroupHandler.Fragments.Add(fragment3D);
                    _buildingElementsGroupHandler.MoveObjectsToFolder();
                }
            }
            else
            {
                SetFragmentsOriginAndDirection(leadingLCS, Wheel.WheelFragment.Value);
            }

            // Permanent LCS first, then the base LCS, which is bound to the fragment and placed
            // from the permanent LCS, then hub and rim LCSs from the base LCS, and gear binding
            // LCSs last.
            InsertPermanentBindingLCS(Document);
            SetPermanentBindingPosition(Document, Wheel);
            Document.FileLinks.RefreshNonActual();
            InsertBaseWheelLCS(Document);
            SetBaseLCSDirection(Document, Wheel);
            Document.FileLinks.RefreshNonActual();

            InsertLCSToHubs(Document);
            UpdateHubLCSs(Document);
            InsertLCSToRims(Document);
            UpdateRimLCSs(Document);
            // DeleteGearBindingLCS reads ProxiesOnRimsToDelete, so it must run before
            // DeleteFromWheel clears that list.
            DeleteGearBindingLCS(Document);
            InsertGearBindingLCS(Document);
            SetGearBindingPosition(Document);

            ManageLCS();
            DeleteFromWheel(Document);
            UpdateConnectedProxiesStatus();
            Document.FileLinks.RefreshNonActual();
            if (!Wheel.Input.RuntimeErrors.HasErrors())
            {
                // The volatile proxy copy is updated only when the generator recorded no runtime
                // errors.
                UpdateProxy();
            }
            return true;
        }

        /// <summary>
        /// For each rim with a connected gear, sets CurrentGearIndex and passes the gear to
        /// GearUpdater with the matching Prepare callback; the callbacks read CurrentGearIndex, so
        /// it must be set before each call.
        /// </summary>
        public void PrepareGearFragements(ProxyObjects.WheelOperation wheelOperation)
        {
            int constantNeededIndex = 0;
            for (int i = 0; i < Wheel.Input.Rim.Count; i++)
            {
                CurrentGearIndex = i;
                ExternalOperation gearExternalOperation = wheelOperation.GetGearExternalOperation(Document, i, constantNeededIndex);
                if(gearExternalOperation != null)
                {
                    PrepareGearFragment(gearExternalOperation);
                }
            }
        }

        /// <summary>
        /// Sets IsGearConnected per rim and IsConnectorConnected per hub according to whether their
        /// connected ids are nonzero.
        /// </summary>
        public void UpdateConnectedProxiesStatus()
        {
            int constantNeededIndex = 0;
            for (int i = 0; i < Wheel.Input.Rim.Count; ++i)
            {
                if (Wheel.Input.Rim.CurrentConnectedGearIds.Get(i, constantNeededIndex) != 0)
                {
                    Wheel.Input.Rim.IsGearConnected.Set(i, constantNeededIndex, true);
                }
                else
                {
                    Wheel.Input.Rim.IsGearConnected.Set(i, constantNeededIndex, false);
                }
            }

            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                if (Wheel.Input.Hub.CurrentConnectedCommandIds.Get(i, constantNeededIndex) != 0)
                {
                    Wheel.Input.Hub.IsConnectorConnected.Set(i, constantNeededIndex, true);
                }
                else
                {
                    Wheel.Input.Hub.IsConnectorConnected.Set(i, constantNeededIndex, false);
                }
            }
        }

        /// <summary>
        /// Outside preview, creates the external operation on first use, records its id as the
        /// wheel's own id when none is set, and deep-copies the edited Wheel into the operation's
        /// volatile object. Links are refreshed in every mode.
        /// </summary>
        public void UpdateProxy()
        {
            if (!_options.Preview)
            {
                if (Operation == null)
                {
                    Operation = new ExternalOperation(Wheel, Document, LorroRex.CurrentInstance);
                    if (Wheel.Input.WheelOperationIds.SelfId == 0)
                    {
                        // SelfId 0 means no id was recorded; a nonzero id is kept.
                        Wheel.Input.WheelOperationIds.SelfId = (ulong)((ModelObject)Operation).ObjectId;
                    }
                }
                if (Operation.VolatileObject is ProxyObjects.WheelOperation proxyOperation)
                {
                    proxyOperation.DeepAssign(Wheel, true);
                }
            }
            Document.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// Resets the volatile object to a cleaned copy of the const object, with variables
        /// checked, regeneration flags cleared and geometry marked unacceptable. Unlike
        /// RefreshModelData, it touches no LCSs or fragments.
        /// </summary>
        public void RefreshProxy()
        {
            ProxyObjects.WheelOperation temporary = new ProxyObjects.WheelOperation();
            ProxyObjects.WheelOperation presentational = Operation.ConstObject as ProxyObjects.WheelOperation;
            temporary.DeepAssign(presentational, true);
            temporary.CheckVariablesChanged(true);
            temporary.ClearRegenerationFlags();
            temporary.Input.IsGeometryAcceptable = false;

            if (Operation.VolatileObject is ProxyObjects.WheelOperation non_presentational)
            {
                non_presentational.DeepAssign(temporary, true);
            }

            Document.ApplyChanges();
        }

        /// <summary>
        /// Writes the Auxiliary flag to every hub and rim LCS, each rim gear LCS that exists, and
        /// the base LCS.
        /// </summary>
        private void UpdateSystemLCSsState(bool isNotVisible)
        {
            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                Wheel.HubFragmentLCSArray.GetValue(i, indexOfType).Auxiliary = isNotVisible;
            }
            for (int i = 0; i < Wheel.Input.Rim.Count; ++i)
            {
                Wheel.RimFragmentLCSArray.GetValue(i, indexOfType).Auxiliary = isNotVisible;
                PointsLCS rimGearLCS = Document.GetObjectById(Wheel.Input.Rim.GearOnRimBindingLCSIds.Get(i, indexOfType)) as PointsLCS;
                if (rimGearLCS != null)
                {
                    rimGearLCS.Auxiliary = isNotVisible;
                }
            }
            Wheel.BaseLCS.Value.Auxiliary = isNotVisible;
        }

        /// <summary>
        /// Revises the delete lists, copies the hub and rim entries and clears both lists before
        /// acting, so each entry is handled once. An entry whose connected object is still an
        /// ExternalOperation and whose action is RemoveFromShaftOrWheel is moved back into the
        /// assembly; other entries are dropped. Always returns true.
        /// </summary>
        private bool DeleteFromWheel(Document document)
        {
            Wheel.Input.ReviseProxiesToDelete();
            List<WheelPartModificationInput> proxiesToDelete = Wheel
                .Input.ProxiesOnHubsToDelete.Concat(Wheel.Input.ProxiesOnRimsToDelete).ToList();
            Wheel.Input.ProxiesOnHubsToDelete.Clear();
            Wheel.Input.ProxiesOnRimsToDelete.Clear();
        
            foreach (var proxy in proxiesToDelete)
            {
                if (!(document.GetObjectById(proxy.ConnectedProxyObjectId) is ExternalOperation connectedFragment))
                {
                    continue;
                }
                if (proxy.Action == OwnerActionWithGear.RemoveFromShaftOrWheel)
                {
                    GearingAndJointHelper.ExternalFragmentBackToAssembly(connectedFragment, proxy, Operation, document, Wheel.DocumentChangeHandler);
                }                
            }
            return true;
        }

        /// <summary>
        /// During a document change, creates any missing hub LCS and places every hub LCS along the
        /// base LCS's X axis. New LCSs are hidden and auxiliary, named from the model name, a label
        /// and the index. Returns false without change when the document is not changing.
        /// </summary>
        private bool InsertLCSToHubs(Document document)
        {
            DocumentChangesHandler handler = Wheel.DocumentChangeHandler;
            // Computed before the handler check; 0 when there is no leading binding.
            double leadingOffset = Wheel.Input.Model.BindingMaster.HasLeadingBinding()
                ? Wheel.Input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis : 0;
            if (handler?.IsChanging != true)
            {
                return false;
            }

            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                if (Wheel.HubFragmentLCSArray.GetValue(i, indexOfType) == null)
                {
                    PointsLCS BindingLCS = new PointsLCS(document) { VisibleInScene = false };
                    BindingLCS.SetUniqueName(Wheel.Input.Model.Name + " " + Resources.IDS_Wheel_Model_HubLCS + " " + i.ToString());
                    BindingLCS.Auxiliary = true;
                    Wheel.HubFragmentLCSArray.SetReference(BindingLCS, i, indexOfType);
                    Wheel.Input.Hub.BindingLCSIds.Set(i, indexOfType, (ulong)BindingLCS.ObjectId);
                }

                int id = Wheel.Input.Hub.IDs[i];
                WheelBinding bindingOnRimStart = Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, id, BindingPosition.Start);
                // Offsets: without a start binding, OffsetsX + BindingOffsetsX; when this hub's
                // start binding is leading, 0; otherwise the start binding's offset from the wheel
                // origin minus the leading offset, e.g. 25 − 10 = 15.
                if (bindingOnRimStart == null)
                {
                    MoveLCSAlongLeadingLCS(Wheel.HubFragmentLCSArray.GetValue(i, indexOfType), GetBaseLCS(Wheel),
                        (double)Wheel.Input.Hub.OffsetsX.Parameters.ElementAt(i) + (double)Wheel.Input.Hub.BindingOffsetsX.Parameters.ElementAt(i), Wheel);
                    continue;
                }
                if (Wheel.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Hub, id, BindingPosition.Start))
                {
                    MoveLCSAlongLeadingLCS(Wheel.HubFragmentLCSArray.GetValue(i, indexOfType), GetBaseLCS(Wheel), 0, Wheel);
                    continue;
                }
                MoveLCSAlongLeadingLCS(Wheel.HubFragmentLCSArray.GetValue(i, indexOfType), GetBaseLCS(Wheel), 
                    bindingOnRimStart.OffsetFromWheelOrigin - leadingOffset, Wheel);
            }
            return true;
        }
        /// <summary>
        /// Same as InsertLCSToHubs for rims, using the rim offsets, the rim LCS label and the rim
        /// LCS array.
        /// </summary>
        private bool InsertLCSToRims(Document document)
        {
            DocumentChangesHandler handler = Wheel.DocumentChangeHandler;
            double leadingOffset = Wheel.Input.Model.BindingMaster.HasLeadingBinding()
                ? Wheel.Input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis : 0;
            if (handler?.IsChanging != true)
            {
                return false;
            }

            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Rim.Count; ++i)
            {
                if (Wheel.RimFragmentLCSArray.GetValue(i, indexOfType) == null)
                {
                    PointsLCS BindingLCS = new PointsLCS(document) { VisibleInScene = false };
                    BindingLCS.SetUniqueName(Wheel.Input.Model.Name + " " + Resources.IDS_Wheel_Model_RimLCS + " " + i.ToString());
                    BindingLCS.Auxiliary = true;
                    Wheel.RimFragmentLCSArray.SetValue(BindingLCS, i, indexOfType);
                    Wheel.Input.Rim.BindingLCSIds.Set(i, indexOfType, (ulong)BindingLCS.ObjectId);
                }
                int id = Wheel.Input.Rim.IDs[i];
                WheelBinding bindingOnRimStart = Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, id, BindingPosition.Start);
                if (bindingOnRimStart == null)
                {
                    MoveLCSAlongLeadingLCS(Wheel.RimFragmentLCSArray.GetValue(i, indexOfType), GetBaseLCS(Wheel),
                        (double)Wheel.Input.Rim.OffsetsX.Parameters.ElementAt(i) + (double)Wheel.Input.Rim.BindingOffsetsX.Parameters.ElementAt(i), Wheel);
                    continue;
                }
                if (Wheel.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Rim, id, BindingPosition.Start))
                {
                    MoveLCSAlongLeadingLCS(Wheel.RimFragmentLCSArray.GetValue(i, indexOfType), GetBaseLCS(Wheel), 0, Wheel);
                    continue;
                }
                MoveLCSAlongLeadingLCS(Wheel.RimFragmentLCSArray.GetValue(i, indexOfType), GetBaseLCS(Wheel), 
                    bindingOnRimStart.OffsetFromWheelOrigin - leadingOffset, Wheel);
            }
            return true;
        }

        /// <summary>
        /// Reads every hub LCS under its packed (hub, step) key, releases all references in the
        /// array and sets them again under the same keys, so entries beyond Count are dropped.
        /// Returns false when the document is not changing.
        /// </summary>
        private bool UpdateHubLCSs(Document document)
        {
            int indexOfType = 0;
            if (Wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return false;
            }

            Dictionary<int, PointsLCS> hubFragmentLCSArray = new Dictionary<int, PointsLCS>();
            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                int packedIndexes = Connector.Wheel.Utilities.PackIndexes(i, indexOfType);
                hubFragmentLCSArray.Add(packedIndexes, Wheel.HubFragmentLCSArray.GetValue(i, indexOfType));
            }
            Wheel.HubFragmentLCSArray.ReleaseReferences();
            foreach (var item in hubFragmentLCSArray)
            {
                Wheel.HubFragmentLCSArray.SetReference(item.Value, item.Key);
            }

            return true;
        }

        /// <summary>
        /// Same rebuild as UpdateHubLCSs for the rim LCS array.
        /// </summary>
        private bool UpdateRimLCSs(Document document)
        {
            int indexOfType = 0;
            if (Wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return false;
            }

            Dictionary<int, PointsLCS> rimFragmentLCSArray = new Dictionary<int, PointsLCS>();
            for (int i = 0; i < Wheel.Input.Rim.Count; ++i)
            {
                int packedIndexes = Connector.Wheel.Utilities.PackIndexes(i, indexOfType);
                rimFragmentLCSArray.Add(packedIndexes, Wheel.RimFragmentLCSArray.GetValue(i, indexOfType));
            }
            Wheel.RimFragmentLCSArray.ReleaseReferences();
            foreach (var item in rimFragmentLCSArray)
            {
                Wheel.RimFragmentLCSArray.SetReference(item.Value, item.Key);
            }

            return true;
        }

        /// <summary>
        /// Creates the base LCS once and returns false if it already exists. The new LCS is hidden
        /// and auxiliary, bound to the wheel fragment's transformation, and its id is stored in the
        /// model, so the wheel fragment must already be set.
        /// </summary>
        private bool InsertBaseWheelLCS(Document document)
        {
            if (Wheel.BaseLCS.Value != null)
            {
                return false;
            }

            PointsLCS baseLCS = new PointsLCS(document);
            baseLCS.SetUniqueName(Wheel.Input.Model.Name + " " + Resources.IDS_Wheel_Model_BaseLCS);
            baseLCS.Auxiliary = true;
            baseLCS.VisibleInScene = false;
            BindToFragment(baseLCS);
            Wheel.BaseLCS.SetValue(baseLCS);
            Wheel.Input.Model.BaseLCSID = (ulong)baseLCS.ObjectId;
            return true;
        }

        /// <summary>
        /// Creates the permanent binding LCS once; it is visible only in debug mode and auxiliary
        /// otherwise. Returns false if it already exists.
        /// </summary>
        private bool InsertPermanentBindingLCS(Document document)
        {
            if (Wheel.PermanentBindingLCS.Value != null)
            {
                return false;
            }

            PointsLCS lcs = new PointsLCS(document)
            {
                VisibleInScene = _isDebugMode,
                Auxiliary = !_isDebugMode
            };
            lcs.SetUniqueName(Wheel.Input.Model.Name + " " + Resources.IDS_Wheel_Model_PermanentLCS);
            Wheel.PermanentBindingLCS.SetValue(lcs);
            Wheel.Input.Model.PermanentBindingID = (ulong)lcs.ObjectId;
            return true;
        }

        /// <summary>
        /// During a change, places the permanent LCS on the leading binding's LCS, moved along the
        /// leading axis by OffsetToLeadingBinding. Without a leading binding it is left with no
        /// transformation. Returns false when not changing, when the permanent LCS is missing, or
        /// when the leading binding's LCS cannot be found.
        /// </summary>
        private bool SetPermanentBindingPosition(Document document, ProxyObjects.WheelOperation wheel)
        {
            if (Wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return false;
            }

            if (!(Document.GetObjectById((ObjectId)Wheel.Input.Model.PermanentBindingID) is PointsLCS permanentBindingLCS))
            {
                return false;
            }

            // It stays auxiliary unless debug mode and the show-permanent-LCS setting are both on.
            permanentBindingLCS.Auxiliary = !_isDebugMode || !Connector.Wheel.CommonSettings.ShowPermanentBindingLCS;
            permanentBindingLCS.VisibleInScene = _isDebugMode;

            PermanentOriginBinding permanentBindingParent = wheel.Input.Model.BindingMaster.PermanentOriginBinding;
            Binding leadingBinding = wheel.Input.Model.BindingMaster.LeadingBinding;

            PointsLCS leadingLCS = null;
            if (leadingBinding != null)
            {
                leadingLCS = document.GetObjectById(leadingBinding.LCSId) as PointsLCS;
                if (leadingLCS == null)
                {
                    return false;
                }
            }

            Direction leadingAxisDirection = new
                Direction(permanentBindingParent.LeadingAxisDirection.X,
                    permanentBindingParent.LeadingAxisDirection.Y, permanentBindingParent.LeadingAxisDirection.Z);

            ClearLCSTransformations(permanentBindingLCS);

            if (leadingBinding != null)
            {
                TransformationGroup tGroup = permanentBindingLCS.Transformations.AddBaseTransfGroup();
                AffineTransformation leadingLCSTransformation = TFlexUtils.GetAffineTransformation(leadingLCS.GetTransformationMatrix());
                tGroup.AddMap(leadingLCSTransformation);
                MoveLCSAlongLeadingLCS(permanentBindingLCS, leadingLCS, permanentBindingParent.OffsetToLeadingBinding, wheel, true);
            }

            return true;
        }

        /// <summary>
        /// Replaces the LCS's transformations with one group that maps the wheel fragment's current
        /// transformation matrix.
        /// </summary>
        private void BindToFragment(PointsLCS currentLCS)
        {
            ClearLCSTransformations(currentLCS);
            TransformationGroup transGroup = currentLCS.Transformations.AddBaseTransfGroup();
            AffineTransformation fragmentTransformation = TFlexUtils.GetAffineTransformation(Wheel.WheelFragment.Value.GetTransformationMatrix());
            transGroup.AddMap(fragmentTransformation);
        }

        /// <summary>
        /// Handles each rim entry queued for deletion whose binding LCS still exists. If the rim id
        /// is gone, the LCS is made visible and non-auxiliary and left in place. If the rim remains
        /// with a connected gear in MoveGearToWheel mode, the LCS is also shown and its stored id
        /// reset to 0, so InsertGearBindingLCS creates a new one.
        /// </summary>
        private void DeleteGearBindingLCS(Document document)
        {
            int indexOfType = 0;
            foreach (var entity in Wheel.Input.ProxiesOnRimsToDelete)
            {
                PointsLCS bindingLCS = document.GetObjectById(entity.BindingId) as PointsLCS;
                if (bindingLCS != null)
                {
                    if (!Wheel.Input.Rim.IDs.Contains(entity.EntityId))
                    {
                        bindingLCS.Auxiliary = false;
                        bindingLCS.VisibleInScene = true;
                        continue;
                    }
                    if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(entity.EntityIndex, indexOfType) == TypeOfBindingWithGear.MoveGearToWheel
                        && Wheel.Input.Rim.IsGearConnected.Get(entity.EntityIndex, indexOfType))
                    {
                        bindingLCS.Auxiliary = false;
                        bindingLCS.VisibleInScene = true;
                        Wheel.Input.Rim.GearOnRimBindingLCSIds.Set(entity.EntityIndex, indexOfType, 0);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// During a change, creates a hidden auxiliary LCS for each rim whose gear binding LCS id
        /// is 0 and stores its id; nonzero ids are kept.
        /// </summary>
        private void InsertGearBindingLCS(Document document)
        {
            if (Wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return;
            }
            int indexOfType = 0;
            for (int i = 0; i < Wheel.Input.Rim.Count; i++)
            {
                if (Wheel.Input.Rim.GearOnRimBindingLCSIds.Get(i, indexOfType) == 0)
                {
                    PointsLCS BindingLCS = new PointsLCS(document) { VisibleInScene = false };
                    BindingLCS.SetUniqueName(Wheel.Input.Model.Name + " " + Resources.IDS_Wheel_Model_ForGearLCS + " " + i.ToString());
                    BindingLCS.Auxiliary = true;
                    Wheel.Input.Rim.GearOnRimBindingLCSIds.Set(i, indexOfType, (ulong)BindingLCS.ObjectId);
                }
            }
        }

        /// <summary>
        /// During a change, places the base LCS on the permanent LCS, moves it along the leading
        /// axis and turns it according to that axis. The base LCS must exist. Without a permanent
        /// LCS, the move is a plain move along X.
        /// </summary>
        public static void SetBaseLCSDirection(Document document, ProxyObjects.WheelOperation wheel)
        {
            if (wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return;
            }
            PointsLCS baseLCS = wheel.BaseLCS.Value;
            Binding leadingBinding = wheel.Input.Model.BindingMaster.LeadingBinding;

            document.GetObjectById(leadingBinding?.LCSId);
            PointsLCS permanentBindingLCS = document.GetObjectById(wheel.Input.Model.PermanentBindingID) as PointsLCS;
            ClearLCSTransformations(baseLCS);
            double reverseDirectionOffset = wheel.Input.Model.BaseLCSReverse ? -1 : 1;
            LeadingAxis leadingAxis = LeadingAxis.X;
            if (wheel.Input.Model.BindingMaster.HasLeadingBinding())
            {
                leadingAxis = wheel.Input.Model.BindingMaster.LeadingBinding.LeadingAxis;
            }

            // Distance = −DistanceToPermanentBinding + OffsetAlongLeadingAxis, e.g. −20 + 5 = −15;
            // 0 without a leading binding.
            double distanceBetweenOffsetLCS = leadingBinding == null
                ? 0 : -leadingBinding.DistanceToPermanentBinding + leadingBinding.OffsetAlongLeadingAxis;
            MoveLCSAlongLeadingLCS(baseLCS, permanentBindingLCS, distanceBetweenOffsetLCS, wheel, true);
            // The move helper replaces all groups, so the turns below go into the group it made,
            // after its move: they turn the LCS about its own origin.
            TransformationGroup tGroup = baseLCS.Transformations.GetBaseTransfGroupAt(0);

            // X with BaseLCSReverse turns 180° about Z, Y turns ±90° about Z, and Z turns ∓90°
            // about Y, with the sign following BaseLCSReverse; X without reverse is not turned.
            if (leadingAxis == LeadingAxis.X && wheel.Input.Model.BaseLCSReverse)
            {
                tGroup.AddRotateTransf(TransformationCoordinate.Z, 180);
            }
            else if (leadingAxis == LeadingAxis.Y)
            {
                tGroup.AddRotateTransf(TransformationCoordinate.Z, reverseDirectionOffset * 90);
            }
            else if (leadingAxis == LeadingAxis.Z)
            {
                tGroup.AddRotateTransf(TransformationCoordinate.Y, reverseDirectionOffset * (-90));
            }
        }

        /// <summary>
        /// During a change, places each rim's gear binding LCS. A connected gear in MoveGearToWheel
        /// mode is placed from the permanent LCS at StartPoint plus the leading offset (12 + 3 =
        /// 15), then moved and turned by gear type. Every other rim's LCS just copies the rim's
        /// fragment LCS.
        /// </summary>
        private void SetGearBindingPosition(Document document)
        {
            if (Wheel.DocumentChangeHandler?.IsChanging != true)
            {
                return;
            }
            int indexOfType = 0;
            for (int rimIndex = 0; rimIndex < Wheel.Input.Rim.Count; ++rimIndex)
            {
                int id = Wheel.Input.Rim.IDs[rimIndex];
                PointsLCS bindingLCS = document.GetObjectById(Wheel.Input.Rim.GearOnRimBindingLCSIds.Get(rimIndex, indexOfType)) as PointsLCS;
                double bindingOffset = (double)Wheel.Input.Rim.StartPoint.Parameters[rimIndex];
                Binding bindingOnRimStart = Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, id, BindingPosition.Start);
                Binding leadingBinding = Wheel.Input.Model.BindingMaster.LeadingBinding;
                LeadingAxis leadingAxis = LeadingAxis.X;
                if (leadingBinding != null)
                {
                    leadingAxis = leadingBinding.LeadingAxis;
                    bindingOffset += leadingBinding.OffsetAlongLeadingAxis;
                }

                // Rebuilds the binding LCS from the permanent LCS, turned back to X, and then adds
                // the gear-type steps; a missing binding LCS is skipped.
                void MoveLCSAccordingToChosenGear()
                {
                    if (bindingLCS == null)
                    {
                        return;
                    }
                    ClearLCSTransformations(bindingLCS);
                    MoveLCSAlongBaseLCS(bindingLCS, GetPermanentBindingLCS(document), bindingOffset, leadingAxis, true);
                    // The gear-type moves and turns go into the group the move helper made.
                    TransformationGroup tGroup = bindingLCS.Transformations.GetBaseTransfGroupAt(0);
                    // Cylindrical turns −90° about Z. Bevel shifts by GearCrownOffset along the
                    // leading axis, or by −OffsetXGearLCS, and reversed crowns add Length − 2 ×
                    // GearCrownOffset and a 180° turn about Z; bevel then turns 90° about Y. Worm
                    // shifts by −OffsetsX or −OffsetXGearLCS, and the worm wheel also turns −90°
                    // before or +90° after the shift.
                    switch (Wheel.Input.Rim.TypeOfGearOnRims.Get(rimIndex, indexOfType))
                    {
                        case TypeOfGearOnRim.None:
                            break;
                        case TypeOfGearOnRim.Cylindrical:
                            tGroup.AddRotateTransf(TransformationCoordinate.Z, -90);
                            break;
                        case TypeOfGearOnRim.Bevel:
                            if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, indexOfType) == TypeOfBindingWithGear.MoveGearToWheel)
                            {
                                tGroup.AddMoveTransf(GetTransformationCoordinate(leadingAxis), Wheel.Input.Rim.GearCrownOffset.Parameters[rimIndex].Value);
                            }
                            else
                            {
                                if (!Wheel.Input.Rim.IsGearCrownReversed.Get(rimIndex, indexOfType))
                                {
                                    tGroup.AddMoveTransf(TransformationCoordinate.X, -Wheel.Input.Rim.OffsetXGearLCS.Parameters[rimIndex].Value);
                                }
                                else
                                {
                                    tGroup.AddMoveTransf(TransformationCoordinate.X, -Wheel.Input.Rim.OffsetXGearLCS.Parameters[rimIndex].Value + Wheel.Input.Rim.Lengths.Parameters[rimIndex].Value
                                        - 2 * Wheel.Input.Rim.GearCrownOffset.Parameters[rimIndex].Value);
                                    tGroup.AddRotateTransf(TransformationCoordinate.Z, 180);
                                }
                            }
                            if (!Wheel.Input.Rim.IsGearCrownReversed.Get(rimIndex, indexOfType))
                            {
                                tGroup.AddRotateTransf(TransformationCoordinate.Y, 90);
                            }
                            else
                            {
                                tGroup.AddRotateTransf(TransformationCoordinate.Y, 90);
                            }
                            break;
                        case TypeOfGearOnRim.Worm:
                            if (Wheel.Input.Rim.WormGearEntities.Get(rimIndex, indexOfType) == WormGearEntity.Worm)
                            {
                                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, indexOfType) == TypeOfBindingWithGear.MoveGearToWheel)
                                {
                                    tGroup.AddMoveTransf(TransformationCoordinate.X, -Wheel.Input.Rim.OffsetsX.Parameters[rimIndex].Value);
                                }
                                else
                                {
                                    tGroup.AddMoveTransf(TransformationCoordinate.X, -Wheel.Input.Rim.OffsetXGearLCS.Parameters[rimIndex].Value);
                                }
                                break;
                            }
                            else
                            {
                                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, indexOfType) == TypeOfBindingWithGear.MoveGearToWheel)
                                {
                                    tGroup.AddRotateTransf(TransformationCoordinate.Z, -90);
                                    tGroup.AddMoveTransf(TransformationCoordinate.X, -Wheel.Input.Rim.OffsetsX.Parameters[rimIndex].Value);
                                    break;
                                }
                                else
                                {
                                    tGroup.AddMoveTransf(TransformationCoordinate.X, -Wheel.Input.Rim.OffsetXGearLCS.Parameters[rimIndex].Value);
                                    tGroup.AddRotateTransf(TransformationCoordinate.Z, 90);
                                    break;
                                }

                            }
                    }
                }

                // Gear-driven placement is used only when a gear operation resolves for this rim
                // and the rim moves the gear to the wheel.
                if (Wheel.GetGearExternalOperation(document, rimIndex, indexOfType) != null)
                {
                    if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, indexOfType) == TypeOfBindingWithGear.MoveGearToWheel)
                    {
                        MoveLCSAccordingToChosenGear();
                        continue;
                    }
                }
                // Fallback: the binding LCS copies the rim's fragment LCS with zero offset along
                // X.
                if (bindingLCS != null)
                {
                    ClearLCSTransformations(bindingLCS);
                    bindingLCS.Transformations.AddBaseTransfGroup();
                    MoveLCSAlongBaseLCS(bindingLCS, Wheel.RimFragmentLCSArray.GetValue(rimIndex, indexOfType), 0, LeadingAxis.X);
                }
            }
        }

        /// <summary>
        /// Maps a leading axis to the matching transformation coordinate; any other value falls
        /// back to X.
        /// </summary>
        private static TransformationCoordinate GetTransformationCoordinate(LeadingAxis leadingAxis)
        {
            switch (leadingAxis)
            {
                case LeadingAxis.X:
                    return TransformationCoordinate.X;
                case LeadingAxis.Y:
                    return TransformationCoordinate.Y;
                case LeadingAxis.Z:
                    return TransformationCoordinate.Z;
            }
            return TransformationCoordinate.X;
        }

        /// <summary>
        /// Replaces the LCS's transformations with one group. Without a reference LCS, it is a
        /// plain move along X. With one, it maps the reference LCS and then moves along the leading
        /// axis when isLeadingAxisDirectionUsed is set, otherwise along X. The axis comes from the
        /// wheel's leading binding, X without one; a null currentLCS is ignored.
        /// </summary>
        private static void MoveLCSAlongLeadingLCS(PointsLCS currentLCS, PointsLCS leadingLCS,
            double distance, ProxyObjects.WheelOperation wheel, bool isLeadingAxisDirectionUsed = false)
        {
            if (currentLCS == null)
            {
                return;
            }
            ClearLCSTransformations(currentLCS);
            TransformationGroup tGroup = currentLCS.Transformations.AddBaseTransfGroup();
            if (leadingLCS == null)
            {
                tGroup.AddMoveTransf(TransformationCoordinate.X, distance);
                return;
            }
            tGroup.AddMap(TFlexUtils.GetAffineTransformation(leadingLCS));
            Binding leadingBinding = wheel.Input.Model.BindingMaster.LeadingBinding;
            LeadingAxis leadingAxis = LeadingAxis.X;
            if (leadingBinding != null)
            {
                leadingAxis = leadingBinding.LeadingAxis;
            }
            if (isLeadingAxisDirectionUsed)
            {
                tGroup.AddMoveTransf(GetTransformationCoordinate(leadingAxis), distance);
                return;
            }
            tGroup.AddMoveTransf(TransformationCoordinate.X, distance);
        }
        /// <summary>
        /// Replaces the transformations with a map of baseLCS and a move along the given axis. With
        /// doesReturnToXAxis, Y adds 90° about Z and Z adds −90° about Y after the move, while X
        /// adds no turn.
        /// </summary>
        private void MoveLCSAlongBaseLCS(PointsLCS currentLCS, PointsLCS baseLCS, 
            double distance, LeadingAxis leadingAxis, bool doesReturnToXAxis = false)
        {
            if (currentLCS == null)
            {
                return;
            }

            ClearLCSTransformations(currentLCS);
            TransformationGroup tGroup = currentLCS.Transformations.AddBaseTransfGroup();
            tGroup.AddMap(TFlexUtils.GetAffineTransformation(baseLCS));

            switch (leadingAxis)
            {
                case LeadingAxis.X:
                    tGroup.AddMoveTransf(TransformationCoordinate.X, distance);
                    break;
                case LeadingAxis.Y:
                    tGroup.AddMoveTransf(TransformationCoordinate.Y, distance);
                    break;
                case LeadingAxis.Z:
                    tGroup.AddMoveTransf(TransformationCoordinate.Z, distance);
                    break;
            }

            if (doesReturnToXAxis)
            {
                switch (leadingAxis)
                {
                    case LeadingAxis.Y:
                        tGroup.AddRotateTransf(TransformationCoordinate.Z, 90);
                        break;
                    case LeadingAxis.Z:
                        tGroup.AddRotateTransf(TransformationCoordinate.Y, -90);
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds a gear binding LCS on the wheel's base LCS for the rim given by
        /// information.SelectedId. A required reverse sets IsGearCrownReversed, and an existing
        /// true value is never cleared here. Joint type 1 turns −90° about Z and moves along Y by
        /// the rim offset; 4 turns ±90° about Y by the reverse flag; 5 turns −90° about Z only for
        /// entity 1.
        /// </summary>
        public static void PrepareGearBindingLCS(PointsLCS currentLCS, ProxyObjects.WheelOperation wheel, ParentInformation information, Document document, bool isFirstBinding)
        {
            if (currentLCS == null)
            {
                return;
            }
            int indexOfType = 0;
            int selectedId = information.SelectedId;
            ClearLCSTransformations(currentLCS);
            TransformationGroup tGroup = currentLCS.Transformations.AddBaseTransfGroup();
            PointsLCS baseLCS = wheel.BaseLCS.Value;
            tGroup.AddMap(TFlexUtils.GetAffineTransformation(baseLCS));

            if (IsReverseRequired(currentLCS, information, document, isFirstBinding))
            {
                wheel.Input.Rim.IsGearCrownReversed.Set(selectedId, indexOfType, true);
            }

            double reverseDirectionOffset = wheel.Input.Rim.IsGearCrownReversed.Get(selectedId, indexOfType) ? -1 : 1;

            switch (information.JointObjectType)
            {
                case 1:
                    tGroup.AddRotateTransf(TransformationCoordinate.Z, -90);
                    tGroup.AddMoveTransf(TransformationCoordinate.Y, GetOffsetForGearingPositioning(wheel, information));
                    break;
                case 4:
                    tGroup.AddRotateTransf(TransformationCoordinate.Y, reverseDirectionOffset * 90);
                    break;
                case 5:
                    if (information.EntityNumber == 1)
                    {
                        tGroup.AddRotateTransf(TransformationCoordinate.Z, -90);
                    }
                    break;
            }
        }

        /// <summary>
        /// StartPoint of the selected rim plus the leading binding's offset: 8 + 2 = 10, or 8
        /// without a leading binding.
        /// </summary>
        private static double GetOffsetForGearingPositioning(ProxyObjects.WheelOperation wheel, ParentInformation information)
        {
            int selectedId = information.SelectedId;
            double bindingOffset = (double)wheel.Input.Rim.StartPoint.Parameters[selectedId];
            Binding leadingBinding = wheel.Input.Model.BindingMaster.LeadingBinding;
            if (leadingBinding != null)
            {
                bindingOffset += leadingBinding.OffsetAlongLeadingAxis;
            }
            return bindingOffset;
        }

        /// <summary>
        /// Dependent rims get MoveGearToWheel and others MoveWheelToGear, in step 0 of the selected
        /// rim.
        /// </summary>
        public static void SetDependence(bool isDependent, ProxyObjects.WheelOperation wheel, ParentInformation information)
        {
            int id = information.SelectedId;
            int indexOfType = 0;
            if (isDependent)
            {
                wheel.Input.Rim.TypeOfBindingWithGears.Set(id, indexOfType, TypeOfBindingWithGear.MoveGearToWheel);
                return;
            }
            wheel.Input.Rim.TypeOfBindingWithGears.Set(id, indexOfType, TypeOfBindingWithGear.MoveWheelToGear);
        }

        /// <summary>
        /// Decides whether a bevel gear binding must be reversed. The result is false for the first
        /// binding, for a joint proxy that is not an ExternalOperation, for type ids other than 4,
        /// for an unset binding object, and when the axes do not intersect. Entity 0 uses the wheel
        /// pitch cone tip LCS Z axis and entity 1 the pinion one. A reverse is needed when the
        /// current LCS's X axis does not point toward the intersection.
        /// </summary>
        public static bool IsReverseRequired(PointsLCS currentLCS, ParentInformation information, Document document, bool isFirstBinding)
        {
            if (isFirstBinding)
            {
                return false;
            }

            if (!(document.GetObjectById(information.JointProxyId) is ExternalOperation bevelFragment))
            {
                return false;
            }

            Axis currentDirection = new Axis(currentLCS.Geometry.AxisX);

            if (information.JointObjectType == 4)
            {
                var bevelPair = bevelFragment.ConstObject as BevelGearPair;
                if (information.EntityNumber == 0 && bevelPair.WheelBindingObject.Value != null)
                {

                    Axis wheelBindingLCSDirection = new Axis(bevelPair.WheelPitchConeTipLSC.Value.Geometry.AxisZ);
                    if (wheelBindingLCSDirection.LineIntersection(currentDirection) == null)
                    {
                        return false;
                    }
                    return !IsSecondAxisDirectsToFirstAxis(wheelBindingLCSDirection, currentDirection);
                }
                else if (information.EntityNumber == 1 && bevelPair.PinionBindingObject.Value != null)
                {
                    Axis pinionBindingLCSDirection = new Axis(bevelPair.PinionPitchConeTipLSC.Value.Geometry.AxisZ);
                    if (pinionBindingLCSDirection.LineIntersection(currentDirection) == null)
                    {
                        return false;
                    }
                    return !IsSecondAxisDirectsToFirstAxis(pinionBindingLCSDirection, currentDirection);
                }
            }

            return false;
        }

        /// <summary>
        /// Builds an axis from the second axis's origin toward the intersection point and returns
        /// true when it equals the second axis, that is, when the second axis points at the
        /// intersection. Null inputs or no intersection give false.
        /// </summary>
        public static bool IsSecondAxisDirectsToFirstAxis(Axis first, Axis second) 
        {
            if (first == null || second == null)
            {
                return false;
            }

            Point3D intersectionPoint = first.LineIntersection(second);
            if (intersectionPoint != null)
            {
                Direction differenceDirection = (intersectionPoint - second.Origin).NormalizedVector();
                Axis reverseAxis = new Axis(second.Origin, differenceDirection);
                if (reverseAxis == second)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes all base transformation groups, the origin point and any switch settings before
        /// an LCS is rebuilt, so new groups do not add to old ones; null is ignored.
        /// </summary>
        public static void ClearLCSTransformations(PointsLCS currentLCS)
        {
            if (currentLCS == null)
            {
                return;
            }

            currentLCS.Transformations.DeleteAllBaseTransfGroups();
            currentLCS.PointToOrigin = null;
            currentLCS.ClearSwitch();
        }

        /// <summary>
        /// GearUpdater callback for a cylindrical pair on rim CurrentGearIndex. If the wheel is the
        /// active first object, the rim LCS becomes the pinion binding (in MoveGearToWheel only),
        /// the first object uses tooth cavities and the pinion parent is used; otherwise the gear
        /// side is set the same way. The parent is marked dependent in MoveGearToWheel and gets
        /// this operation and the rim index. A change handler is required, since its document
        /// resolves the LCS.
        /// </summary>
        public void PrepareGear(ref GearPair gearPair)
        {
            int constantNeededIndexForExport = 0;
            PointsLCS BindingLCS = Wheel.DocumentChangeHandler.Document.GetObjectById((ObjectId)Wheel.Input.Rim.GearOnRimBindingLCSIds.Get(CurrentGearIndex, constantNeededIndexForExport)) as PointsLCS;
            ParentInformation gearParent;
            if (Wheel.Input.Rim.GetActiveGearIndex(CurrentGearIndex) == 0)
            {
                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                     == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    gearPair.SetPinionBindingInPluginCommand(BindingLCS);
                }

                gearPair.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
                gearParent = gearPair.Parameters.OnPluginBindingParam.PinionParent;

                // In subcommand mode, the original mode is set to the opposite tooth type: Gear
                // when the wheel takes the first object, Pinion otherwise.
                if (gearPair.Parameters.IsInSubcommandMode)
                {
                    gearPair.Parameters.SetByOriginalMode(ToothType.Gear);
                }
            }
            else
            {
                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    gearPair.SetGearBindingInPluginCommand(BindingLCS);
                }

                gearPair.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
                gearParent = gearPair.Parameters.OnPluginBindingParam.GearParent;

                if (gearPair.Parameters.IsInSubcommandMode)
                {
                    gearPair.Parameters.SetByOriginalMode(ToothType.Pinion);
                }
            }

            gearPair?.UpdateChangeHandler(Wheel.DocumentChangeHandler);

            if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                    == TypeOfBindingWithGear.MoveGearToWheel)
            {
                gearParent.IsDependent = true;
            }
            else
            {
                gearParent.IsDependent = false;
            }

            gearParent.SetData(Operation);
            gearParent.SetSelectedId(CurrentGearIndex);
        }

        /// <summary>
        /// Bevel pair version of PrepareGear: the same steps with pinion or wheel binding and bevel
        /// tooth types; unlike PrepareGear, no change handler is passed to the pair.
        /// </summary>
        public void PrepareBevelGear(ref BevelGearPair bevelGearPair)
        {
            int constantNeededIndexForExport = 0;
            PointsLCS BindingLCS = Wheel.DocumentChangeHandler.Document.GetObjectById((ObjectId)Wheel.Input.Rim.GearOnRimBindingLCSIds.Get(CurrentGearIndex, constantNeededIndexForExport)) as PointsLCS;
            ParentInformation gearParent = null;
            if (Wheel.Input.Rim.GetActiveGearIndex(CurrentGearIndex) == 0)
            {
                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                     == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    bevelGearPair.SetPinionBindingInPluginCommand(BindingLCS);
                }

                bevelGearPair.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
                gearParent = bevelGearPair.Parameters.OnPluginBindingParam.PinionParent;

                if (bevelGearPair.Parameters.IsInSubcommandMode)
                {
                    bevelGearPair.Parameters.SetByOriginalMode(BevelToothType.Wheel);
                }
            }
            else
            {
                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    bevelGearPair.SetWheelBindingInPluginCommand(BindingLCS);
                }

                bevelGearPair.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
                gearParent = bevelGearPair.Parameters.OnPluginBindingParam.GearParent;

                if (bevelGearPair.Parameters.IsInSubcommandMode)
                {
                    bevelGearPair.Parameters.SetByOriginalMode(BevelToothType.Pinion);
                }
            }

            if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                    == TypeOfBindingWithGear.MoveGearToWheel)
            {
                gearParent.IsDependent = true;
            }
            else
            {
                gearParent.IsDependent = false;
            }

            gearParent.SetData(Operation);
            gearParent.SetSelectedId(CurrentGearIndex);
        }

        /// <summary>
        /// Worm pair version of PrepareGear, working through the pair's Input; the first object
        /// binds the worm side and the second the wheel side.
        /// </summary>
        public void PrepareWormGear(ref Worm.WormGearPair wormGearPair)
        {
            int constantNeededIndexForExport = 0;
            PointsLCS BindingLCS = Wheel.DocumentChangeHandler.Document.GetObjectById((ObjectId)Wheel.Input.Rim.GearOnRimBindingLCSIds.Get(CurrentGearIndex, constantNeededIndexForExport)) as PointsLCS;
            ParentInformation gearParent = null;
            if (Wheel.Input.Rim.GetActiveGearIndex(CurrentGearIndex) == 0)
            {
                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                     == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    wormGearPair.SetWormBindingInPluginCommand(BindingLCS);
                }

                wormGearPair.Input.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
                gearParent = wormGearPair.Input.OnPluginBindingParam.PinionParent;

                if (wormGearPair.Input.IsInSubcommandMode)
                {
                    wormGearPair.Input.SetByOriginalMode(WormToothType.Wheel);
                }
            }
            else
            {
                if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    wormGearPair.SetWheelBindingInPluginCommand(BindingLCS);
                }

                wormGearPair.Input.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
                gearParent = wormGearPair.Input.OnPluginBindingParam.GearParent;

                if (wormGearPair.Input.IsInSubcommandMode)
                {
                    wormGearPair.Input.SetByOriginalMode(WormToothType.Worm);
                }
            }

            if (Wheel.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, constantNeededIndexForExport)
                    == TypeOfBindingWithGear.MoveGearToWheel)
            {
                gearParent.IsDependent = true;
            }
            else
            {
                gearParent.IsDependent = false;
            }

            gearParent.SetData(Operation);
            gearParent.SetSelectedId(CurrentGearIndex);
        }

        /// <summary>
        /// Dispatches to GearUpdater by type id with the matching Prepare callback: 1 cylindrical,
        /// 4 bevel, 5 worm. Any other id throws ArgumentOutOfRangeException; a null operation
        /// returns false.
        /// </summary>
        private bool PrepareGearFragment(ExternalOperation gearExternalOperation)
        {
            GearUpdater gearUpdater = new GearUpdater();
            DocumentChangesHandler handler = Wheel.DocumentChangeHandler;
            if (gearExternalOperation == null)
            {
                return false;
            }

            switch (gearExternalOperation.TypeID)
            {
                case 1:
                    gearUpdater.UpdateCylindricalGear(PrepareGear, gearExternalOperation, Document, handler);
                    break;
                case 4:
                    gearUpdater.UpdateBevelGear(PrepareBevelGear, gearExternalOperation, Document, handler);
                    break;
                case 5:
                    gearUpdater.UpdateWormGear(PrepareWormGear, gearExternalOperation, Document, handler);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(gearExternalOperation.TypeID.ToString(), gearExternalOperation.TypeID, null);
            }
            return true;
        }

        /// <summary>
        /// Resolves the LCS the fragment is tied to. For a hub-owned binding, the positioning
        /// master on that side decides: a shaft gives its base LCS, and a wheel gives the binding's
        /// LCS or that wheel's hub LCS at the same index. With any other master, the binding's LCS
        /// is used when its LCS id equals its object id, else one is built from the hub reference
        /// array. A rim-owned binding uses its LCS id. Returns null without a leading binding.
        /// </summary>
        private PointsLCS SetLeadingLCS(Document document)
        {
            PointsLCS leadingLCS = null;
            WheelBinding leadingBinding = Wheel.Input.Model.BindingMaster.LeadingBinding;
            int indexOfType = 0;

            if (leadingBinding == null)
            {
                return null;
            }

            if (leadingBinding.Owner == WheelEntity.Hub)
            {
                ExternalOperation externalOperation;
                if (leadingBinding.BindingPosition == BindingPosition.Start)
                {
                    externalOperation = document.GetObjectById(Wheel.Input.Hub.ConnectedToStartPositioningMasters.Get(leadingBinding.OwnerIndex, indexOfType).Id) as ExternalOperation;
                }
                else
                {
                    externalOperation = document.GetObjectById(Wheel.Input.Hub.ConnectedToEndPositioningMasters.Get(leadingBinding.OwnerIndex, indexOfType).Id) as ExternalOperation;
                }

                if (externalOperation?.ConstObject is ShaftOperation shaft)
                {
                    leadingLCS = shaft?.BaseLCS.Value as PointsLCS;
                }
                else if (externalOperation?.ConstObject is ProxyObjects.WheelOperation wheel)
                {
                    leadingLCS = document.GetObjectById(leadingBinding.LCSId) as PointsLCS;
                    if (leadingLCS == null)
                    {
                        leadingLCS = wheel.HubFragmentLCSArray.GetValue(leadingBinding.OwnerIndex, indexOfType);
                    }
                }
                else
                {
                    // An equal LCS id and object id means the bound object is itself the LCS, so
                    // it is looked up instead of built.
                    if (leadingBinding.LCSId == leadingBinding.ObjectId)
                    {
                        leadingLCS = document.GetObjectById(leadingBinding.LCSId) as PointsLCS;
                    }
                    else
                    {
                        if (leadingBinding.BindingPosition == BindingPosition.Start)
                        {
                            leadingLCS = CreateLeadingLCS(Wheel.HubStartBindingArray, leadingBinding.OwnerIndex, document, true);
                        }
                        else
                        {
                            leadingLCS = CreateLeadingLCS(Wheel.HubEndBindingArray, leadingBinding.OwnerIndex, document, true);
                        }
                    }
                }
            }
            else if (leadingBinding.Owner == WheelEntity.Rim)
            {
                leadingLCS = document.GetObjectById(leadingBinding.LCSId) as PointsLCS;
            }

            Wheel.Input.Model.IsLeadingReferenceChanged = false;
            return leadingLCS;
        }

        /// <summary>
        /// Looks up the leading binding's LCS by id; the result is null when that object is not a
        /// PointsLCS.
        /// </summary>
        public static PointsLCS GetLeadingLCS(Document document, ProxyObjects.WheelOperation wheel)
        {
            return document.GetObjectById((ObjectId)wheel.Input.Model.BindingMaster.LeadingBinding?.LCSId) as PointsLCS;
        }

        public static PointsLCS GetBaseLCS(ProxyObjects.WheelOperation wheel)
        {
            return wheel.BaseLCS.Value;
        }

        private PointsLCS GetPermanentBindingLCS(Document document)
        {
            return document.GetObjectById((ObjectId)Wheel.Input.Model.PermanentBindingID) as PointsLCS;
        }

        /// <summary>
        /// Builds or reuses an LCS from the reference at index. An existing LCS is used as is. An
        /// edge gives an origin at its curve point, X along the edge and Y toward its middle point.
        /// A face uses its plane circle edge's points with X along the face direction. The id is
        /// stored as LeadingBindingID. Returns null for an empty slot, an unknown object, or when
        /// isRefereneceChanged is false.
        /// </summary>
        private PointsLCS CreateLeadingLCS(ReferenceArrayHolder<Object3D> referenceArray, int index, Document document, bool isRefereneceChanged)
        {
            PointsLCS leadingLCS = null;
            if (referenceArray.GetValue(index) != null)
            {
                if (!isRefereneceChanged)
                {
                    return null;
                }
                if (referenceArray.GetValue(index) is LCS lcs)
                {
                    leadingLCS = lcs as PointsLCS;
                    IsLCSCreatedByTopology = false;
                }
                else if (referenceArray.GetValue(index) is TopolReference edgeReference && edgeReference.Topol is ModelEdge modelEdge)
                {
                    // Both topology cases set IsLCSCreatedByTopology, which later skips the axis
                    // move and rotation in SetFragmentsOriginAndDirection.
                    leadingLCS = new PointsLCS(document) { PointToOrigin = modelEdge.Geometry.CurvePoint, DirectionToAxisX = modelEdge.Geometry.Direction, PointToAxisY = modelEdge.Geometry.MiddlePoint };
                    leadingLCS.SwitchAroundZ();
                    leadingLCS.SwitchAroundZ();
                    IsLCSCreatedByTopology = true;
                }
                else if (referenceArray.GetValue(index) is TopolReference faceReference)
                {
                    if (faceReference.Topol is ModelFace modelFace)
                    {
                        leadingLCS = new PointsLCS(document) { PointToOrigin = TFlexUtils.GetPlaneSurfaceCircleEdge(modelFace).Geometry.CurvePoint, DirectionToAxisX = modelFace.Geometry.Direction, PointToAxisY = TFlexUtils.GetPlaneSurfaceCircleEdge(modelFace).Geometry.MiddlePoint };
                        leadingLCS.SwitchAroundZ();
                        leadingLCS.SwitchAroundZ();
                        IsLCSCreatedByTopology = true;
                    }
                }
            }
            if (leadingLCS == null)
            {
                return null;
            }

            Wheel.Input.Model.LeadingBindingID = (ulong)leadingLCS.ObjectId;
            return leadingLCS;
        }


        /// <summary>
        /// Same topology rules as CreateLeadingLCS, without the existing-LCS case and without
        /// storing a leading id. Returns null for null or other objects, and sets
        /// IsLCSCreatedByTopology only when an LCS is created.
        /// </summary>
        private PointsLCS CreateLCS(Object3D referenceObject, Document document)
        {
            PointsLCS lcs = null;
            if (referenceObject == null)
            {
                return null;
            }

            if (referenceObject is TopolReference edgeReference && edgeReference.Topol is ModelEdge modelEdge)
            {
                lcs = new PointsLCS(document) { PointToOrigin = modelEdge.Geometry.CurvePoint, DirectionToAxisX = modelEdge.Geometry.Direction, PointToAxisY = modelEdge.Geometry.MiddlePoint };
                lcs.SwitchAroundZ();
                lcs.SwitchAroundZ();
                IsLCSCreatedByTopology = true;
            }
            else if (referenceObject is TopolReference faceReference)
            {
                if (faceReference.Topol is ModelFace modelFace)
                {
                    lcs = new PointsLCS(document) { PointToOrigin = TFlexUtils.GetPlaneSurfaceCircleEdge(modelFace).Geometry.CurvePoint, DirectionToAxisX = modelFace.Geometry.Direction, PointToAxisY = TFlexUtils.GetPlaneSurfaceCircleEdge(modelFace).Geometry.MiddlePoint };
                    lcs.SwitchAroundZ();
                    lcs.SwitchAroundZ();
                    IsLCSCreatedByTopology = true;
                }
            }

            return lcs;
        }

        /// <summary>
        /// Ties the fragment's default LCS to the leading LCS, or to none, then replaces the
        /// fragment's transformations with one group. If the leading LCS was not built from
        /// topology and a leading binding exists, the group moves along the leading axis by
        /// OffsetToLeadingBinding and rotates about it by the calculated positioning angle. Y then
        /// adds 90° about Z and Z adds −90° about Y. Otherwise the group stays empty.
        /// </summary>
        private void SetFragmentsOriginAndDirection(PointsLCS leadingLCS, Fragment3D fragment3D)
        {
            if (leadingLCS != null)
            {
                fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), leadingLCS);
            }
            else
            {
                fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), null);
            }

            fragment3D.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup tGroup = fragment3D.Transformations.AddBaseTransfGroup();
            if (!IsLCSCreatedByTopology)
            {
                Binding leadingBinding = Wheel.Input.Model.BindingMaster.LeadingBinding;
                if (leadingBinding == null)
                {
                    return;
                }
                switch (leadingBinding.LeadingAxis)
                {
                    case LeadingAxis.X:
                        tGroup.AddMoveTransf(TransformationCoordinate.X, Wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding);
                        tGroup.AddRotateTransf(TransformationCoordinate.X, _calculation.ModelData.LeadingPositioningRotationValue);
                        break;
                    case LeadingAxis.Y:
                        tGroup.AddMoveTransf(TransformationCoordinate.Y, Wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding);
                        tGroup.AddRotateTransf(TransformationCoordinate.Y, _calculation.ModelData.LeadingPositioningRotationValue);
                        tGroup.AddRotateTransf(TransformationCoordinate.Z, 90);
                        break;
                    case LeadingAxis.Z:
                        tGroup.AddMoveTransf(TransformationCoordinate.Z, Wheel.Input.Model.BindingMaster.PermanentOriginBinding.OffsetToLeadingBinding);
                        tGroup.AddRotateTransf(TransformationCoordinate.Z, _calculation.ModelData.LeadingPositioningRotationValue);
                        tGroup.AddRotateTransf(TransformationCoordinate.Y, -90);
                        break;
                }
            }
        }

        /// <summary>
        /// Marks every binding held by the binding master as no longer temporary.
        /// </summary>
        public void UpdateBindingMaster()
        {
            Wheel.Input.Model.BindingMaster.SetBindingsAsNotTemporary();
        }

        /// <summary>
        /// Sets IsCreated for every hub, rim, disk and slot entry.
        /// </summary>
        public void CheckEntitiesAsCreated()
        {
            for (int i = 0; i < Wheel.Input.Hub.Count; ++i)
            {
                Wheel.Input.Hub.IsCreated[i] = true;
            }

            for (int i = 0; i < Wheel.Input.Rim.Count; ++i)
            {
                Wheel.Input.Rim.IsCreated[i] = true;
            }

            for (int i = 0; i < Wheel.Input.Disk.Count; ++i)
            {
                Wheel.Input.Disk.IsCreated[i] = true;
            }

            for (int i = 0; i < Wheel.Input.Slot.Count; ++i)
            {
                Wheel.Input.Slot.IsCreated[i] = true;
            }
        }

        /// <summary>
        /// Returns true without using the document, so the save step in RunInternal always passes.
        /// </summary>
        public bool SaveDocument(Document currentDocument)
        {
            return true;
        }
    }
}
