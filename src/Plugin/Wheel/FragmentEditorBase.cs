/*
 * Runs a fixed pipeline on a prototype document, and subclasses fill in its steps by overriding
 * the virtual hooks, whose base versions report success. Run opens the document, calls
 * PrepareInput and RunGenerator, then calls InsertInAssembly, ApplyBoolean and SaveDocument inside
 * one change scope that is cancelled if any of them fails. The protected helpers serve those
 * hooks. They choose or copy a prototype file for each item, place a fragment through one named
 * transformation group, build or delete a boolean operation from stored object ids, and reconcile
 * id lists to delete fragments that are no longer used. They also find or create objects tagged by
 * an attribute name, such as the axis coordinate system, the extra cylinder and the visibility
 * variable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    class FragmentEditorBase
    {
        protected readonly Document _masterDocument;
        protected readonly WheelOperation _wheelOperation;
        protected readonly WheelModelDataCalculation _calculation;
        protected readonly EditorOptions _editorOptions;
        protected readonly PrototypePath _path;
        /// <summary>
        /// Created with the editor and, being readonly, never replaced, so every hook of one editor
        /// works on the same instance.
        /// </summary>
        protected readonly GeneratorInput _input = new GeneratorInput();

        /// <summary>
        /// Used both to find the placement group to remove and to name the group that replaces it
        /// in InsertMainFragment, so each call replaces the group added by the previous one.
        /// </summary>
        protected static readonly string TransfGroupName = string.Empty;

        public FragmentEditorBase(PrototypePath path, WheelOperation wheelOperation, WheelModelDataCalculation calculation, EditorOptions editorOptions, Document masterDocument)
        {
            _path = path;
            _wheelOperation = wheelOperation;
            _calculation = calculation;
            _editorOptions = editorOptions;
            _masterDocument = masterDocument;
        }

        /// <summary>
        /// Returns Other when the document cannot be held or when preparation, generation,
        /// insertion or the boolean step fails, and returns Save only when saving fails.
        /// PrepareInput and RunGenerator run before the change scope is opened, so only the last
        /// three steps are rolled back by CancelChanges.
        /// </summary>
        internal virtual WheelGeneratorProblemType Run()
        {
            using (DocumentHolder documentHolder = new DocumentHolder(_path, true))
            {
                if (!documentHolder.IsValid)
                {
                    return WheelGeneratorProblemType.Other;
                }

                Document document = documentHolder.Document;
                if (!PrepareInput(document))
                    return WheelGeneratorProblemType.Other;

                if (!RunGenerator())
                    return WheelGeneratorProblemType.Other;

                // A failure in insertion, the boolean step or saving cancels every change made in
                // this scope, so the document is not left half-assembled.
                using (DocumentChangesHolder changesHolder = new DocumentChangesHolder(document))
                {

                    if (!InsertInAssembly(document))
                    {
                        changesHolder.CancelChanges();
                        return WheelGeneratorProblemType.Other;
                    }

                    if (!ApplyBoolean(document))
                    {
                        changesHolder.CancelChanges();
                        return WheelGeneratorProblemType.Other;
                    }

                    if (!SaveDocument(document))
                    {
                        changesHolder.CancelChanges();
                        return WheelGeneratorProblemType.Save;
                    }
                }
                return WheelGeneratorProblemType.None;
            }
        }

        protected virtual bool RunGenerator()
        {
            return true;
        }

        protected virtual bool ApplyBoolean(Document document)
        {
            return true;
        }

        protected virtual bool PrepareInput(Document document)
        {
            return true;
        }

        protected virtual bool InsertInAssembly(Document document)
        {
            return true;
        }

        /// <summary>
        /// Run never calls this hook.
        /// </summary>
        protected virtual bool DeleteConnectedObjects(Document document)
        {
            return true;
        }

        /// <summary>
        /// The base editor reports Detail; subclasses may return another section.
        /// </summary>
        protected virtual BomSection GetBomSection()
        {
            return BomSection.Detail;
        }

        /// <summary>
        /// Sets item.PrototypeSourcePath. If the item's fragment exists in the document and its
        /// file opens, that file is reused. In preview with an external operation, the linked
        /// document is first saved to a path generated from the document path and prefix, and the
        /// fragment is repointed there. If that open or save fails, the method returns with the
        /// path unset. Otherwise the sample prototype from the application's prototypes folder is
        /// copied next to the document.
        /// </summary>
        protected void SetupPrototypePath(GeneratorInput.WheelItem item, string prefix, string sourcePrototypePath, Document document)
        {
            DetailID id = item.FragmentId;
            Fragment3D fragment = document.GetObjectById(id.Id) as Fragment3D;

            if (fragment != null)
            {
                string plPath = fragment?.FullFilePath;

                // The check opens the file, so a path that exists but cannot be opened falls
                // through to copying the sample prototype.
                if (DoesDocumentExist(plPath))
                {
                    if (_editorOptions.Preview && _editorOptions.ExternalOperation != null)
                    {
                        Document plDocument = Application.OpenDocument(fragment.FileLink, false, true);
                        if (plDocument == null)
                            return;

                        string savePath = FileCopyUtils.GeneratePath(document.FilePath, prefix);
                        var result = plDocument.SaveAs(savePath);
                        plDocument.Close();

                        if (!result)
                            return;

                        // The fragment's FilePath is changed inside a change scope of the
                        // document.
                        using (var changesHolder = new DocumentChangesHolder(document) { Merge = true })
                        {
                            fragment.FilePath = savePath;
                        }
                    }
                    item.PrototypeSourcePath = new PrototypePath(fragment.FileLink);
                    return;
                }
            }

            {
                // Reached when the item has no fragment in the document or its file cannot be
                // opened.
                string samplePath = System.IO.Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), sourcePrototypePath);
                string path = FileCopyUtils.Copy(document.FilePath, prefix, samplePath);

                item.PrototypeSourcePath = new PrototypePath(path);
            }
        }

        /// <summary>
        /// Path.Combine returns filePath alone when it is rooted; a relative filePath is appended
        /// to the editor document's FilePath.
        /// </summary>
        public string GetFullPath(string filePath)
        {
            return System.IO.Path.Combine(_editorOptions.Document.FilePath, filePath);
        }

        /// <summary>
        /// Creates, updates or deletes the boolean operation whose id sits in BoolIds at
        /// currentBooleanIndex, and writes the resulting id back into that slot. Work is done only
        /// when there is more than one operand id or keepOper is set. Otherwise the slot is set to
        /// 0 and any existing operation is deleted. The method always returns true.
        /// </summary>
        protected bool ApplyBoolean(
              Document document,
              BooleanCommandHandler booleanCommandHandler,
              List<DetailID> BoolIds,
              int currentBooleanIndex,
              List<ulong> itemsToBoolIds,
              BooleanOperation.FunctionType booleanType,
              BooleanOperation.FittingType facetType,
              double boolRadius,
              bool keepOper = false)
        {
            // The handler is optional and is given the slot's id before that id changes.
            booleanCommandHandler?.UpdateCommand(BoolIds[currentBooleanIndex].Id);

            bool ifUpdate = itemsToBoolIds.Count > 1 || keepOper;
            BooleanOperation booleanOperation = document.GetObjectById(BoolIds[currentBooleanIndex].Id) as BooleanOperation;
            bool exists = booleanOperation != null;

            if (booleanOperation == null)
            {
                if (!ifUpdate)
                {
                    BoolIds[currentBooleanIndex].Id = 0;
                    return true;
                }
                booleanOperation = new BooleanOperation(document);
            }

            // With a single operand and no keepOper, no boolean is needed, so the old operation is
            // removed and the slot is reset.
            if (!ifUpdate)
            {
                BoolIds[currentBooleanIndex].Id = 0;
                ObjectArray oldOpers = new ObjectArray();
                oldOpers.Add(booleanOperation);
                document.DeleteObjects(oldOpers, new DeleteOptions(true));
                return true;
            }

            // Only an operation that already existed is rolled back to its parents before its
            // operands are replaced; rolled records whether the rollback took effect so it can be
            // cancelled at the end.
            bool rolled = exists && booleanOperation.RollbackToParents();
            BoolIds[currentBooleanIndex].Id = booleanOperation.ObjectId;

            booleanOperation.Function = booleanType;

            List<BooleanOperation.OperandsArray.Operand> operands = new List<BooleanOperation.OperandsArray.Operand>();

            // Each id is tried as a Fragment3D, a BooleanOperation, a CircularArrayOperation and
            // then a Cylinder. Ids that resolve to none of these are skipped, so operands can be
            // shorter than itemsToBoolIds.
            for (int i = 0; i < itemsToBoolIds.Count; i++)
            {
                Fragment3D fragment = document.GetObjectById(itemsToBoolIds[i]) as Fragment3D;
                if (fragment != null)
                {
                    operands.Add(fragment);
                    continue;
                }

                BooleanOperation booleanOperand = document.GetObjectById(itemsToBoolIds[i]) as BooleanOperation;
                if (booleanOperand != null)
                {
                    operands.Add(booleanOperand);
                    continue;
                }

                CircularArrayOperation circularArray = document.GetObjectById(itemsToBoolIds[i]) as CircularArrayOperation;
                if (circularArray != null)
                {
                    operands.Add(circularArray);
                    continue;
                }

                Cylinder cylinder = document.GetObjectById(itemsToBoolIds[i]) as Cylinder;
                if (cylinder != null)
                {
                    operands.Add(cylinder);
                    continue;
                }
            }

            // The first resolved operand becomes the single first operand and the rest become
            // second operands; ids [A, B, C] give first A and second B, C. At least one id must
            // resolve, because the first operand is taken with ElementAt(0).
            booleanOperation.FirstOperands.Clear();
            booleanOperation.FirstOperands.Add(operands.ElementAt(0));

            booleanOperation.SecondOperands.Clear();
            for (int i = 1; i < operands.Count(); i++)
            {
                booleanOperation.SecondOperands.Add(operands.ElementAt(i));
            }

            SetBooleanNewEdgeParams(booleanOperation, facetType, boolRadius);

            if (rolled)
            {
                booleanOperation.CancelRollback();
            }

            return true;
        }

        /// <summary>
        /// Maps None to Tangential, Rounded to Rounded and Chamfered to Chamfer; any other value
        /// also falls back to Tangential.
        /// </summary>
        public static BooleanOperation.FittingType GetFittingType(FacetEdgeType facetEdgeType)
        {
            switch (facetEdgeType)
            {
                case FacetEdgeType.None:
                    return BooleanOperation.FittingType.Tangential;
                case FacetEdgeType.Rounded:
                    return BooleanOperation.FittingType.Rounded;
                case FacetEdgeType.Chamfered:
                    return BooleanOperation.FittingType.Chamfer;
            }

            return BooleanOperation.FittingType.Tangential;

        }

        /// <summary>
        /// Searches the body's operation chain from its last entry down to index 1. If
        /// booleanOperation is found at index i, the operand is the operation at i - 1, the body as
        /// it was before that boolean; a chain [P, Q, B] with B as the boolean gives Q. Index 0 is
        /// never compared. When no match is found, the operation's TopOperation is used, or the
        /// operation itself if that is null.
        /// </summary>
        protected static BooleanOperation.OperandsArray.Operand CreateBoolOperand(BooleanOperation booleanOperation, Operation operation)
        {
            using (BodyPart body = operation.Body)
            {
                // The check keeps the unsigned CountOperationChain - 1 from wrapping around when
                // the chain is empty.
                if (body.CountOperationChain > 0)
                {
                    for (uint i = body.CountOperationChain - 1; i > 0; i--)
                    {
                        if (body.GetOperationChain(i) == booleanOperation)
                            return new BooleanOperation.OperandsArray.Operand(body.GetOperationChain(i - 1), false);
                    }
                }
            }

            return new BooleanOperation.OperandsArray.Operand(operation.TopOperation ?? operation, false);
        }

        /// <summary>
        /// The value is wrapped in a new Parameter rather than written as a raw number.
        /// </summary>
        protected void SetBooleanNewEdgeParams(BooleanOperation boolOper, BooleanOperation.FittingType facetType, double facetValue)
        {
            boolOper.EdgeFitting = facetType;
            boolOper.EdgeRadius = new Parameter(facetValue);
        }

        /// <summary>
        /// Run treats the returned flag as success or failure of the whole save step.
        /// </summary>
        protected bool SaveDocument(Document currentDocument)
        {
            return currentDocument.NotSaveDocumentMsg(_path.Path);
        }

        /// <summary>
        /// Opens the prototype by its FileLink when one is set, otherwise by its plain path, and
        /// saves the result under _path.Path.
        /// </summary>
        public bool SaveDocument()
        {
            return (_path.FileLink != null
                ? Application.OpenDocument(_path?.FileLink, false)
                : Application.OpenDocument(_path?.Path, false))
                .NotSaveDocumentMsg(_path.Path);
        }

        /// <summary>
        /// Reuses the fragment recorded in item.FragmentId when the id is nonzero and still
        /// resolves to a Fragment3D. Otherwise a new fragment is created from the item's prototype
        /// path and its id is stored back in the item. Its placement is then rebuilt from
        /// item.WheelOutParameters.
        /// </summary>
        protected void InsertMainFragment(Document document, GeneratorInput.WheelItem item)
        {
            Fragment3D fragment = null;
            if (item.FragmentId.Id != 0)
            {
                ObjectId fragmentId = ObjectId.Create(item.FragmentId.Id);
                if (fragmentId != null)
                {
                    fragment = document.GetObjectById(fragmentId) as Fragment3D;
                }
            }

            if (fragment == null)
            {
                fragment = new Fragment3D(item.PrototypeSourcePath.Path, document)
                {
                    IncludeInNewBom = IncludeInBom.IncludeFromFirstLevel
                };
                item.FragmentId = new DetailID(fragment.ObjectId, -1, fragment.ObjectId);
            }

            item.Fragment = fragment;

            // Обновление размещения
            var transformations = fragment.Transformations;
            {
                // Only the first matching group is deleted, and the loop stops right after, so no
                // index shifts under the loop.
                for (int i = 0; i < transformations.GetBaseTransfCount(); ++i)
                {
                    if (transformations.GetBaseTransfGroupAt(i).Name == TransfGroupName)
                    {
                        transformations.DeleteBaseTransfGroup(i);
                        break;
                    }
                }
            }

            TransformationGroup transfGroup = fragment.Transformations.AddBaseTransfGroup();
            transfGroup.Name = TransfGroupName;

            WheelOutParameters outParams = item.WheelOutParameters;
            // Moves along X, Y and Z are added first, then rotations about X, Y and Z, all in one
            // group.
            transfGroup.AddMoveTransf(TransformationCoordinate.X, outParams.XAxisTranslation);
            transfGroup.AddMoveTransf(TransformationCoordinate.Y, outParams.YAxisTranslation);
            transfGroup.AddMoveTransf(TransformationCoordinate.Z, outParams.ZAxisTranslation);

            transfGroup.AddRotateTransf(TransformationCoordinate.X, outParams.XAxisRotation);
            transfGroup.AddRotateTransf(TransformationCoordinate.Y, outParams.YAxisRotation);
            transfGroup.AddRotateTransf(TransformationCoordinate.Z, outParams.ZAxisRotation);
        }

        /// <summary>
        /// Returns true only if the document at the path opens read-only, hidden and without
        /// throwing, and closes it again at once. A null path returns false without trying to open
        /// anything.
        /// </summary>
        protected bool DoesDocumentExist(string path)
        {
            if (path == null)
            {
                return false;
            }
            bool result = false;

            OpenDocumentOptions options = new OpenDocumentOptions
            {
                ReadOnly = true,
                ThrowOnError = false,
                Cancellable = false,
                Visible = false,
            };

            Document document = Application.OpenDocument(path, options);
            if (document != null)
            {
                result = true;
                document.Close();
            }

            return result;
        }

        /// <summary>
        /// Hub, rim and disk items are all GeneratorInput.Hub instances and differ only by
        /// WheelEntity; a rib is a PlanarSpoke whose entity is Rib.
        /// </summary>
        protected bool isItemHub(GeneratorInput.WheelItem item)
        {
            if ((item as GeneratorInput.Hub) is null) return false;
            if (((GeneratorInput.Hub)item).WheelEntity != WheelEntity.Hub) return false;
            return true;
        }

        protected bool isItemRim(GeneratorInput.WheelItem item)
        {
            if ((item as GeneratorInput.Hub) is null) return false;
            if (((GeneratorInput.Hub)item).WheelEntity != WheelEntity.Rim) return false;
            return true;
        }

        protected bool isItemRib(GeneratorInput.WheelItem item)
        {
            if ((item as GeneratorInput.PlanarSpoke) is null) return false;
            if (((GeneratorInput.PlanarSpoke)item).WheelEntity != WheelEntity.Rib) return false;
            return true;
        }

        protected bool isItemDisk(GeneratorInput.WheelItem item)
        {
            if ((item as GeneratorInput.Hub) is null) return false;
            if (((GeneratorInput.Hub)item).WheelEntity != WheelEntity.Disk) return false;
            return true;
        }

        /// <summary>
        /// Slots and elliptic spokes are recognised by type alone, with no entity check.
        /// </summary>
        protected bool isItemSlot(GeneratorInput.WheelItem item)
        {
            if (!(item is GeneratorInput.Slot)) return false;
            return true;
        }

        protected bool isItemSpoke(GeneratorInput.WheelItem item)
        {
            if (!(item is GeneratorInput.EllipseSpoke)) return false;
            return true;
        }

        protected bool isItemHubSubAssembly(GeneratorInput.HubSubAssembly item)
        {
            if (item == null) return false;
            return true;
        }

        /// <summary>
        /// These overloads return the id of the item in its own document and its id in the
        /// assembly, for base items and wheel items alike.
        /// </summary>
        protected DetailID SelectId(BaseGeneratorInput.BaseItem item)
        {
            return item.FragmentId;
        }

        protected DetailID SelectAssemblyId(BaseGeneratorInput.BaseItem item)
        {
            return item.AssemblyFragmentId;
        }

        protected DetailID SelectId(GeneratorInput.WheelItem item)
        {
            return item.FragmentId;
        }

        protected DetailID SelectAssemblyId(GeneratorInput.WheelItem item)
        {
            return item.AssemblyFragmentId;
        }

        /// <summary>
        /// Merges id lists. The result is newIds plus every old id whose SubAssemblyIndex differs
        /// from hubSubAssemblyIndex. Old ids not in the result go to toDeleteIds, and oldIds is
        /// replaced by the distinct result, compared by DetailID equality. Example: old {a with
        /// index 1, b with index 2}, new {c}, index 1 gives result {c, b}, and a is added for
        /// deletion.
        /// </summary>
        protected void UpdateIds(List<DetailID> oldIds, List<DetailID> toDeleteIds, IEnumerable<DetailID> newIds, int hubSubAssemblyIndex = -1)
        {
            List<DetailID> ids = newIds.ToList();
            ids.AddRange(oldIds.Where(it => it.SubAssemblyIndex != hubSubAssemblyIndex));

            toDeleteIds.AddRange(oldIds.Except(ids.Distinct()));

            oldIds.Clear();
            oldIds.AddRange(ids.Distinct());
        }

        /// <summary>
        /// Besides the explicit ids, every Fragment3D that is not in actualFragmentsInDocument and
        /// whose first attribute name matches no fragment there is also deleted. File links are
        /// refreshed afterwards so removed fragments do not remain as stale links.
        /// </summary>
        protected void DeleteUnusedFragments(Document document, List<Fragment3D> actualFragmentsInDocument, List<DetailID> toDeleteIds)
        {
            // Ids that do not form a valid ObjectId, or that no longer resolve to an object, are
            // dropped before deletion.
            ObjectArray objectsToDelete = new ObjectArray(toDeleteIds
                .Select(idLong =>
                {
                    ObjectId objId = ObjectId.Create(idLong.Id);
                    if (objId == null || !objId.IsValid)
                        return null;

                    return document.GetObjectById(objId);
                })
                .Where(it => it != null)
                );

            List<ModelObject> allFragments = document.GetObjects()
                .Where(o => o is Fragment3D)
                .ToList();

            string obj = string.Empty;
            string act = string.Empty;

            bool add = false;
            for (int i = 0; i < allFragments.Count(); i++)
            {
                // A fragment is kept when it is itself in the list, or when the name of its first
                // attribute matches that of a fragment in the list.
                obj = allFragments?.ElementAt(i)?.GetAttributes()?.FirstOrDefault()?.Name;
                add = false;

                for (int j = 0; j < actualFragmentsInDocument.Count(); j++)
                {
                    act = actualFragmentsInDocument?.ElementAt(j)?.GetAttributes()?.FirstOrDefault()?.Name;
                    // A fragment with no attributes gives a null name and can then be kept only by
                    // matching a listed fragment directly.
                    if ((act != null && act.Equals(obj)) || Equals(actualFragmentsInDocument.ElementAt(j), allFragments.ElementAt(i)))
                    {
                        add = true;
                        break;
                    }
                }

                if (!add)
                {
                    objectsToDelete.Add(document.GetObjectById(allFragments.ElementAt(i).ObjectId));
                }
            }

            document.DeleteObjects(objectsToDelete, new DeleteOptions(true));
            document.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// Finds the coordinate system tagged with the "Axis" attribute, or creates one and tags it
        /// so that later calls find the same object.
        /// </summary>
        protected PointsLCS GetAxis(Document document)
        {
            PointsLCS axis = document.GetObjectByAttribute<PointsLCS>("Axis");

            if (axis != null)
                return axis;

            axis = new PointsLCS(document);
            axis.GetAttributes().SetIntAttribute("Axis", 0);

            return axis;
        }

        /// <summary>
        /// When isUsed is false, any existing tagged cylinder is deleted and nothing is added. When
        /// it is true, the existing cylinder is reused, or a new 10 by 10 cylinder is created,
        /// moved -20 along X, rotated 90 about Y and tagged. Its id is then appended to
        /// itemsToBool, which adds an operand toward ApplyBoolean's more-than-one check.
        /// </summary>
        protected void AddExtraFragment(Document document, List<ulong> itemsToBool, bool isUsed = false)
        {
            string attributeName = "Extra cylinder";
            Cylinder extraFragment = document.GetObjectByAttribute<Cylinder>(attributeName);

            if (extraFragment != null)
            {
                if (!isUsed)
                {
                    ObjectArray oldOpers = new ObjectArray();
                    oldOpers.Add(document.GetObjectById(extraFragment.ObjectId));
                    document.DeleteObjects(oldOpers, new DeleteOptions(true));
                    return;
                }
                itemsToBool.Add(extraFragment.ObjectId);
                return;
            }

            if (!isUsed)
                return;

            extraFragment = new Cylinder(document);
            extraFragment.GetAttributes().SetIntAttribute(attributeName, 0);

            extraFragment.Diameter = 10;
            extraFragment.Height = 10;

            // Existing base transformation groups of the new cylinder are cleared first, so the
            // one added next is its only group.
            extraFragment.Transformations.DeleteAllBaseTransfGroups();

            TransformationGroup transfGroup = extraFragment.Transformations.AddBaseTransfGroup();

            transfGroup.AddMoveTransf(TransformationCoordinate.X, -20);
            transfGroup.AddRotateTransf(TransformationCoordinate.Y, 90);

            itemsToBool.Add(extraFragment.ObjectId);
        }

        /// <summary>
        /// Finds the variable tagged with the visibility variable's name, or creates it as external
        /// with value 1. An existing variable is returned with its current value left as it is.
        /// </summary>
        protected Variable GetVisibilityVariable(Document document)
        {            
            string variableName = WheelCommonStrings.CrucialGeometryVisibilityVariable;

            Variable variable = document.GetObjectByAttribute<Variable>(variableName);

            if (variable != null)
                return variable;

            variable = new Variable(document)
            {
                Name = variableName,
                External = true,
                RealValue = 1
            };
            // The attribute carries the same name as the variable, and that tag is what the lookup
            // above uses to find it again.
            variable.GetAttributes().SetIntAttribute(variableName, 0);

            return variable;
        }
    }
}
