/*
 * Regenerates the 3D fragments of a rolling bearing inside an assembly document. Run opens the
 * document at the given path. PrepareInput then builds one input item per dummy, ring, rolling
 * body, separator and sealing, and picks a prototype file for each. RunGenerators edits those
 * prototype files. InsertInAssembly places the fragments, stores their ids on the operation and
 * deletes fragments that no longer belong to it. The shared _input object carries the items and
 * their fragment ids between these steps, so they must run in that order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class RollingBearingFragmentEditor
    {
        /// <summary>
        /// Filled by PrepareInput and read by RunGenerators and InsertInAssembly;
        /// InsertRollingBearingFragment also writes the placed Fragment3D objects and any newly
        /// created ids back into its items.
        /// </summary>
        [NotNull] private readonly RollingBearingGeneratorInput _input = new RollingBearingGeneratorInput();
        [NotNull] private readonly RollingBearingOperation _rollingBearingOperation;
        [NotNull] private readonly RollingBearingModelDataCalculation _calculation;
        [NotNull] private readonly EditorOptions _editorOptions;
        [NotNull] private readonly PrototypePath _path;

        /// <summary>
        /// Name of the base transformation group that InsertRollingBearingFragment removes and adds
        /// again on every placement, so placing a fragment again does not stack a second move and
        /// rotation on top of the previous one.
        /// </summary>
        [NotNull]
        private static readonly string TransfGroupName = Resources.IDS_RollingBearing_FragmentTransfName;

        [NotNull]
        private RollingBearingGeneratorInput.RollingBearingDummy Dummy => _input.Dummy;
        /// <summary>
        /// Sealings are appended after the rings, so RunGenerators edits them with RingGenerator as
        /// well.
        /// </summary>
        [NotNull]
        private IEnumerable<RollingBearingGeneratorInput.Ring> Rings => _input.Rings.Concat(_input.Sealings);
        [NotNull]
        private IEnumerable<RollingBearingGeneratorInput.RollingBody> RollingBodies => _input.RollingBodies;
        [NotNull]
        private IEnumerable<RollingBearingGeneratorInput.Separator> Separators => _input.Separators;

        public RollingBearingFragmentEditor(
            [NotNull] PrototypePath path,
            [NotNull] RollingBearingOperation rollingBearingOperation,
            [NotNull] RollingBearingModelDataCalculation calculation,
            [NotNull] EditorOptions editorOptions)
        {
            _path = path;
            _rollingBearingOperation = rollingBearingOperation;
            _calculation = calculation;
            _editorOptions = editorOptions;
        }

        internal bool Run()
        {
            // The holder is disposed when Run returns on any path, including the early false
            // returns.
            using (var documentHolder = new DocumentHolder(_path, true))
            {
                if (!documentHolder.IsValid)
                {
                    return false;
                }

                var document = documentHolder.Document;
                if (!PrepareInput(document))
                {
                    return false;
                }

                if (!RunGenerators())
                {
                    return false;
                }

                // Only the insertion runs inside a change holder; if InsertInAssembly reports
                // failure, the changes recorded by this holder are cancelled before Run returns
                // false.
                using (var holder = new DocumentChangesHolder(document))
                {
                    if (!InsertInAssembly(document))
                    {
                        holder.CancelChanges();
                        return false;
                    }
                }

                return true;
            }
        }
        
        /// <summary>
        /// Reads the calculated assembly and the ids stored on the operation, and builds one input
        /// item per part. Each item's FragmentId is the stored id at the same index, so the N-th
        /// ring of the new calculation reuses the fragment of the N-th ring from before. InitBase
        /// then gives each item its prototype file. Returns false only when the calculation or the
        /// document is null.
        /// </summary>
        private bool PrepareInput([NotNull] Document document)
        {
            if (_calculation == null || document == null)
            {
                return false;
            }

            var rollingBearingAssembly_rBA = _calculation.RollingBearingAssembly_rBA;
            var ids = _rollingBearingOperation.Input.RollingBearingOperationIds;

            _input.Dummy = new RollingBearingGeneratorInput.RollingBearingDummy
            {
                Input = rollingBearingAssembly_rBA.RollingBearingDummy.Parameters, FragmentId = new DetailID()
            };
            // Unlike the other parts, the dummy is not given the id stored in ids.Dummy but a new
            // DetailID.
            InitBase(document, _input.Dummy, Resources.IDS_RollingBearing_FragmentPrefix_Dummy,
                Resources.IDS_Constants_RollingBearing_DummyPrototypePath);

            // Example: with ids.Rings holding two ids and three calculated rings, rings 0 and 1
            // get the stored ids and ring 2 gets a new DetailID from bid.
            _input.Rings = rollingBearingAssembly_rBA.Rings.Select((it, index) =>
            {
                var item = new RollingBearingGeneratorInput.Ring
                {
                    Input = it.Parameters,
                    FragmentId = bid(ids.Rings, index)
                };
                InitBase(document, item, Resources.IDS_RollingBearing_FragmentPrefix_Ring,
                    Resources.IDS_Constants_RollingBearing_RingPrototypePath);
                return item;
            }).ToList();

            _input.RollingBodies = rollingBearingAssembly_rBA.RollingBodies.Select((it, index) =>
            {
                var item = new RollingBearingGeneratorInput.RollingBody
                {
                    Input = it.Parameters,
                    FragmentId = bid(ids.RollingBodies, index)
                };
                InitBase(document, item, Resources.IDS_RollingBearing_FragmentPrefix_RollingBody,
                    Resources.IDS_Constants_RollingBearing_RollingBodyPrototypePath);
                return item;
            }).ToList();

            _input.Separators = rollingBearingAssembly_rBA.Separators.Select((it, index) =>
            {
                var item = new RollingBearingGeneratorInput.Separator
                {
                    Input = it.Parameters,
                    FragmentId = bid(ids.Separators, index)
                };
                InitBase(document, item, Resources.IDS_RollingBearing_FragmentPrefix_Separator,
                    Resources.IDS_Constants_RollingBearing_SeparatorPrototypePath);
                return item;
            }).ToList();

            // Sealings use the Ring item type but keep their own stored ids, file prefix and
            // prototype folder.
            _input.Sealings = rollingBearingAssembly_rBA.Sealings.Select((it, index) =>
            {
                var item = new RollingBearingGeneratorInput.Ring()
                {
                    Input = it.Parameters,
                    FragmentId = bid(ids.Sealings, index)
                };
                InitBase(document, item, Resources.IDS_RollingBearing_FragmentPrefix_Sealing,
                    Resources.IDS_Constants_RollingBearing_SealingsPrototypePath);
                return item;
            }).ToList();
            
            return true;
        }
        
        /// <summary>
        /// Returns the stored id at index, or a new DetailID when index is outside the list, so a
        /// calculation with more parts than the stored ids does not read past the end.
        /// </summary>
        internal static DetailID bid([NotNull] List<DetailID> idsHubs, int index)
        {
            if (!Utils.IsValidIndex(idsHubs, index))
            {
                return new DetailID();
            }

            return idsHubs[index];
        }
        
        /// <summary>
        /// Chooses the file the generator will edit for one item. If the item's id resolves to a
        /// Fragment3D in the document and that fragment's file can be opened, its linked file is
        /// reused. Otherwise a new copy of the prototype under sourcePrototypePath is made from the
        /// application's prototype directory, named using the document path and prefix.
        /// </summary>
        private void InitBase(Document document, RollingBearingGeneratorInput.RollingBearingItem item,
            string prefix, string sourcePrototypePath)
        {
            var id = item.FragmentId;
            if (document.GetObjectById((ObjectId)id.Id) is Fragment3D fragment3D)
            {
                if (DoesDocumentExist(fragment3D?.FullFilePath))
                {
                    // In a preview driven by an external operation, the linked file is not edited
                    // in place. It is saved as a new file whose path is generated from the
                    // document path and prefix, and the fragment is pointed at that copy, so the
                    // later edits land on the copy.
                    if (_editorOptions.Preview && _editorOptions.ExternalOperation != null)
                    {
                        var clone = Application.OpenDocument(fragment3D.FileLink, false, true);
                        // If the clone cannot be opened or saved, the method returns without
                        // setting PrototypeSourcePath on the item.
                        if (clone == null)
                        {
                            return;
                        }

                        var path = FileCopyUtils.GeneratePath(document.FilePath, prefix);
                        var saved = clone.SaveAs(path);
                        clone.Close();
                        if (!saved)
                        {
                            return;
                        }

                        using (var holder = new DocumentChangesHolder(document))
                        {
                            holder.Merge = true;
                            fragment3D.FilePath = path;
                        }
                    }

                    // FileLink is read after any repointing, so in the preview case it names the
                    // copy.
                    item.PrototypeSourcePath = new PrototypePath(fragment3D.FileLink);
                    return;
                }
            }

            // Reached when the id does not resolve to a Fragment3D or its file does not open.
            var absoluteDirectoryPath = Path.Combine(
                Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), sourcePrototypePath);
            
            var filePath = FileCopyUtils.Copy(document.FilePath, prefix, absoluteDirectoryPath);
            item.PrototypeSourcePath = new PrototypePath(filePath);
        }

        /// <summary>
        /// Edits each prototype file through its generator: the dummy only when it has input, then
        /// rings together with sealings, then rolling bodies, then separators.
        /// </summary>
        private bool RunGenerators()
        {
            if (_input.Dummy.Input != null)
            {
                new RollingBearingDummyGenerator(_input.Dummy).Edit();
            }
            
            foreach (var r in Rings)
            {
                new RingGenerator(r).Edit();
            }

            foreach (var rb in RollingBodies)
            {
                new RollingBodyGenerator(rb).Edit();
            }

            foreach (var s in Separators)
            {
                new SeparatorGenerator(s).Edit();
            }

            return true;
        }

        /// <summary>
        /// Places every item's fragment and writes the BOM specification. It then replaces the ids
        /// stored on the operation with the current ones and deletes the objects behind old ids
        /// that are no longer used.
        /// </summary>
        private bool InsertInAssembly([NotNull] Document document)
        {
            foreach (var item in _input.BaseItems)
            {
                InsertRollingBearingFragment(document, item);
            }

            RollingBearingGenerator.SetSpecificationInDocumentBOM(document, _rollingBearingOperation.Input);
            _rollingBearingOperation.Input.Model.IsInUpdateMode = false;
            var toDeleteIds = new List<DetailID>();
            var ids = _rollingBearingOperation.Input.RollingBearingOperationIds;
            // These updates run before arr is built because they fill toDeleteIds, which the
            // projection below reads.
            ids.Dummy = UpdateId(_input.Dummy.FragmentId);
            // Example: stored rings {A, B, C} and new rings {A, D} leave {A, D} on the operation
            // and queue B and C for deletion, while A is kept.
            UpdateIds(ids.Rings, _input.Rings.Select(SelectId));
            UpdateIds(ids.RollingBodies, _input.RollingBodies.Select(SelectId));
            UpdateIds(ids.Separators, _input.Separators.Select(SelectId));
            UpdateIds(ids.Sealings, _input.Sealings.Select(SelectId));
            // Ids that give no valid ObjectId, or whose object is not found, are dropped, so only
            // objects present in the document are passed to DeleteObjects.
            var arr = new ObjectArray(toDeleteIds.Select(idLong =>
            {
                var id = ObjectId.Create(idLong.Id);
                if (id == null || !id.IsValid)
                {
                    return null;
                }

                return document.GetObjectById(id);
            }).Where(it => it != null));

            // The previous dummy id is queued for deletion when it differs from the new one.
            DetailID UpdateId(DetailID newId)
            {
                if (ids.Dummy is DetailID oldId && !oldId.Equals(newId))
                {
                    toDeleteIds.Add(oldId);
                }

                return newId;
            }
            DetailID SelectId(RollingBearingGeneratorInput.RollingBearingItem item)
            {
                return item.FragmentId;
            }

            // Except compares by DetailID equality and yields each old id once, so a duplicate old
            // id is queued a single time. oldIds is cleared and refilled in place, so the list
            // held by the operation ids ends up holding the new values.
            void UpdateIds(List<DetailID> oldIds, IEnumerable<DetailID> newIds)
            {
                var id = newIds.ToList();
                toDeleteIds.AddRange(oldIds.Except(id));
                oldIds.Clear();
                oldIds.AddRange(id);
            }

            // Old objects are deleted only after all current fragments are placed and their ids
            // stored.
            document.DeleteObjects(arr, new DeleteOptions(true));
            document.FileLinks.RefreshNonActual();

            return true;
        }
        /// <summary>
        /// Finds the item's fragment by FragmentId or, when the id is zero or does not resolve,
        /// creates one from the prototype file and stores its new id on the item. It then sets the
        /// fragment's visibility and rebuilds its placement transformation.
        /// </summary>
        private void InsertRollingBearingFragment(Document document,
            RollingBearingGeneratorInput.RollingBearingItem item)
        {
            Fragment3D fragment3D = null;
            if (item.FragmentId.Id != 0)
            {
                var idWheel = ObjectId.Create(item.FragmentId.Id);
                if (idWheel != null)
                {
                    fragment3D = document.GetObjectById(idWheel) as Fragment3D;
                }
            }

            if (fragment3D == null)
            {
                fragment3D = new Fragment3D(item.PrototypeSourcePath.Path, document)
                {
                    IncludeInNewBom = IncludeInBom.True
                };
                // The new DetailID repeats the fragment's object id as its first and third values,
                // with -1 between them.
                item.FragmentId = new DetailID((ulong)fragment3D.ObjectId, -1, (ulong)fragment3D.ObjectId);
            }

            item.Fragment = fragment3D;
            // The dummy and the detailed parts are shown in turn: with creation type Dummy only
            // the dummy is visible, and with any other type the dummy is hidden and every other
            // part is visible.
            if (item is RollingBearingGeneratorInput.RollingBearingDummy)
            {
                fragment3D.VisibleInScene = _rollingBearingOperation.Input.Model.ModelOptions.RollingBearingTypeOfCreation
                                            == RollingBearingTypeOfCreation.Dummy;
            }
            else
            {
                fragment3D.VisibleInScene = _rollingBearingOperation.Input.Model.ModelOptions.RollingBearingTypeOfCreation
                                            != RollingBearingTypeOfCreation.Dummy;
            }

            var transformations = fragment3D.Transformations;
            // Only the first group named TransfGroupName is removed; other base groups on the
            // fragment are left as they are.
            for (int i = 0; i < transformations.GetBaseTransfCount(); i++)
            {
                if (transformations.GetBaseTransfGroupAt(i).Name == TransfGroupName)
                {
                    transformations.DeleteBaseTransfGroup(i);
                    break;
                }
            }

            var group = fragment3D.Transformations.AddBaseTransfGroup();
            @group.Name = TransfGroupName;

            // The moves along X, Y and Z are added before the rotations about X, Y and Z, in that
            // order.
            var wheelOutParameters = item.WheelOutParameters;
            @group.AddMoveTransf(TransformationCoordinate.X, wheelOutParameters.XAxisTranslation);
            @group.AddMoveTransf(TransformationCoordinate.Y, wheelOutParameters.YAxisTranslation);
            @group.AddMoveTransf(TransformationCoordinate.Z, wheelOutParameters.ZAxisTranslation);
            @group.AddRotateTransf(TransformationCoordinate.X, wheelOutParameters.XAxisRotation);
            @group.AddRotateTransf(TransformationCoordinate.Y, wheelOutParameters.YAxisRotation);
            @group.AddRotateTransf(TransformationCoordinate.Z, wheelOutParameters.ZAxisRotation);
        }

        /// <summary>
        /// Treats a file as existing when it can be opened read-only and hidden with errors not
        /// thrown, and closes it straight away. A null path counts as missing.
        /// </summary>
        protected bool DoesDocumentExist(string path)
        {
            if (path == null)
            {
                return false;
            }

            bool exist = false;
            var openOptions = new OpenDocumentOptions
            {
                ReadOnly = true, ThrowOnError = false, Cancellable = false, Visible = false
            };
            var doc = Application.OpenDocument(path, openOptions);
            if (doc != null)
            {
                exist = true;
                doc.Close();
            }

            return exist;
        }
        /// <summary>
        /// Only a variable with exactly this name that holds a real value is changed, and the int
        /// is stored as a real. A missing or non-real variable is left alone.
        /// </summary>
        public static void UpdateIntVariable(Document document, string name, int value)
        {
            var variable = document.GetVariables().FirstOrDefault(it => it.Name == name);
            if (variable == null || !variable.IsReal)
            {
                return;
            }

            variable.RealValue = value;
        }

        /// <summary>
        /// Uses the same lookup as UpdateIntVariable, but changes only text variables.
        /// </summary>
        private static void UpdateStringVariable(Document document, string name, string value)
        {
            var variable = document.GetVariables().FirstOrDefault(it => it.Name == name);
            if (variable == null || !variable.IsText)
            {
                return;
            }

            variable.TextValue = value;
        }
    }
}
