/*
 * Rebuilds the hub and rim fragments of a wheel preview inside the prototype document and removes
 * fragments left over from earlier runs. Run opens the document at the path, has PrepareInput
 * build one generator input per hub and rim from the wheel calculation, has HubGenerator edit each
 * of them, and then calls InsertInAssembly under a change holder. The inputs are kept in the
 * shared _input object between these steps, so PrepareInput must run before RunGenerators and
 * InsertInAssembly. Rims are modelled with the same GeneratorInput.Hub type as hubs and differ
 * only in their WheelEntity value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class WheelPreviewFragmentEditor : WheelFragmentEditor
    {
        #region Constructor(s)

        public WheelPreviewFragmentEditor(PrototypePath path, WheelOperation wheelOperation,
            WheelModelDataCalculation calculation, EditorOptions editorOptions, Document masterDocument)
            : base(path, wheelOperation, calculation, editorOptions, masterDocument)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Rims use the GeneratorInput.Hub type as well and are told apart from hubs only by
        /// WheelEntity.
        /// </summary>
        private IEnumerable<GeneratorInput.Hub> Hubs
        {
            get { return _input.Hubs; }
        }

        private IEnumerable<GeneratorInput.Hub> Rims
        {
            get { return _input.Rims; }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Each failure before insertion is reported as Other. An insertion failure rolls back the
        /// document changes and is reported as Save.
        /// </summary>
        internal override WheelGeneratorProblemType Run()
        {
            using (var documentHolder = new DocumentHolder(_path, true))
            {
                if (!documentHolder.IsValid)
                    return WheelGeneratorProblemType.Other;

                var document = documentHolder.Document;
                if (!PrepareInput(document))
                    return WheelGeneratorProblemType.Other;

                if (!RunGenerators())
                    return WheelGeneratorProblemType.Other;

                // Only the insertion step is wrapped in the change holder, so the rollback covers
                // the fragment inserts and deletions and nothing from the earlier steps.
                using (var holder = new DocumentChangesHolder(document))
                {
                    if (!InsertInAssembly(document))
                    {
                        holder.CancelChanges();
                        return WheelGeneratorProblemType.Save;
                    }
                }

                return WheelGeneratorProblemType.None;
            }
        }

        /// <summary>
        /// Rims go through HubGenerator too, since they share the hub input type and the hub
        /// prototype path.
        /// </summary>
        protected bool RunGenerators()
        {
            foreach (var hub in Hubs)
            {
                var generator = new HubGenerator(hub);
                generator.Edit();
            }

            foreach (var rim in Rims)
            {
                var generator = new HubGenerator(rim);
                generator.Edit();
            }

            return true;
        }

        /// <summary>
        /// Returns false without touching _input when the calculation or the document is null.
        /// Otherwise it replaces both input lists with one entry per hub and per rim, in the
        /// assembly's order.
        /// </summary>
        protected override bool PrepareInput(Document document)
        {
            if (_calculation == null || document == null)
                return false;

            var assembly = _calculation.WheelAssembly_wA;
            var ids = _wheelOperation.Input.WheelOperationIds;

            // The positional index is used to pick the stored fragment ids, so the n-th hub pairs
            // with the n-th entries of ids.Hubs and ids.HubAssemblies.
            _input.Hubs = assembly.Hubs.Select((it, index) =>
            {
                var entityIndex = assembly.GetEntityIndexById(WheelEntity.Hub, it.Id);
                var generatorInput = new GeneratorInput.Hub
                {
                    WheelEntity = WheelEntity.Hub,
                    EntityIndex = entityIndex,
                    Id = assembly.Hubs.ElementAt(index).Id,
                    Input = it.Parameters,
                    HubSubAssemblyIndex = -1,
                    FragmentId = GetFragmentId(ids.Hubs, index),
                    AssemblyFragmentId = GetFragmentId(ids.HubAssemblies, index),
                };

                SetupPrototypePath(generatorInput, Properties.Resources.IDS_Wheel_FragmentPrefix_Hub,
                    Properties.Resources.IDS_Constants_Wheel_HubPrototypePath, document);

                return generatorInput;
            }).ToList();

            // This is built the same way as the hubs, but uses the rim prefix and the rim id
            // lists. The prototype path is the hub one.
            _input.Rims = assembly.Rims.Select((it, index) =>
            {
                var entityIndex = assembly.GetEntityIndexById(WheelEntity.Rim, it.Id);
                var generatorInput = new GeneratorInput.Hub
                {
                    WheelEntity = WheelEntity.Rim,
                    EntityIndex = entityIndex,
                    Id = it.Id,
                    Input = it.Parameters,
                    HubSubAssemblyIndex = -1,
                    FragmentId = GetFragmentId(ids.Rims, index),
                    AssemblyFragmentId = GetFragmentId(ids.RimAssemblies, index)
                };

                SetupPrototypePath(generatorInput, Properties.Resources.IDS_Wheel_FragmentPrefix_Rim,
                    Properties.Resources.IDS_Constants_Wheel_HubPrototypePath, document);

                return generatorInput;
            }).ToList();

            return true;
        }

        protected override bool InsertInAssembly(Document document)
        {
            var actualFragmentsInDocument = new List<Fragment3D>();
            _wheelOperation.Input.Model.IsInUpdateMode = false;
            var idsHubs = new List<DetailID>();

            {
                int hubIndex = 0;
                int rimIndex = 0;

                // Hubs and rims keep separate counters, so each counter counts only its own kind.
                // For the order hub, rim, hub, the hubs get indices 0 and 1 and the rim gets 0.
                foreach (var item in _input.GetWheelMainBodyItems())
                {
                    if (IsHub(item))
                    {
                        InsertHubAssemblyFragment(document, item, hubIndex, null);
                        hubIndex++;
                    }
                    else if (IsRim(item))
                    {
                        InsertRimAssemblyFragment(document, item, rimIndex);
                        rimIndex++;
                    }
                    
                    // The fragment is passed by ref, so this call may replace item.Fragment. The
                    // list below then records whichever fragment it leaves there.
                    MachineryFragmentManager.SetAndReturnIntAttribute(ref item.Fragment,
                        ShaftBooleansManager.FragmentAttributeNameBase, 0, "");
                    actualFragmentsInDocument.Add(item.Fragment);
                }
            }

            IEnumerable<ModelObject> objectsToDelete = idsHubs
                .Select(idLong =>
                {
                    ObjectId objectId = ObjectId.Create(idLong.Id);
                    if (objectId == null || !objectId.IsValid)
                        return null;

                    return document.GetObjectById(objectId);
                })
                .Where(it => it != null);

            ObjectArray arrayToDelete = new ObjectArray(objectsToDelete);

            // Удаление устаревших фрагментов
            {
                // A document fragment is matched to a kept fragment by the name of its first
                // attribute. A fragment with no attributes yields a null name, never matches, and
                // is queued for deletion. For example, if the kept names are A and B, document
                // fragments named A, B and C lead to deleting only C.
                List<ModelObject> fragmentsList = (from obj in document.GetObjects()
                    where (obj is Fragment3D)
                    select obj
                    ).ToList();
                bool find = false;
                string fragmentObjName = String.Empty;
                string fragmentName = String.Empty;
                for (int i = 0; i < fragmentsList.Count(); i++)
                {
                    fragmentObjName = fragmentsList.ElementAt(i)?.GetAttributes()?.FirstOrDefault()?.Name;
                    find = false;
                    for (int j = 0; j < actualFragmentsInDocument.Count(); j++)
                    {
                        fragmentName = actualFragmentsInDocument?.ElementAt(j)?.GetAttributes()
                            ?.FirstOrDefault()?.Name;
                        if (fragmentName != null && fragmentName.Equals(fragmentObjName))
                        {
                            find = true;
                            break;
                        }
                    }

                    if (!find)
                        arrayToDelete.Add(document.GetObjectById(fragmentsList.ElementAt(i).ObjectId));
                }

            }

            // Deletion runs once, after all comparisons, so removing objects does not shift the
            // fragment list while it is being scanned.
            document.DeleteObjects(arrayToDelete, new DeleteOptions(true));
            document.FileLinks.RefreshNonActual();

            return true;
        }

        /// <summary>
        /// Falls back to a default-constructed DetailID when Utils.IsValidIndex rejects the index,
        /// so a list shorter than the hub or rim count does not throw.
        /// </summary>
        internal static DetailID GetFragmentId(List<DetailID> idsHubs, int index)
        {
            if (!Utils.IsValidIndex(idsHubs, index))
                return new DetailID();

            return idsHubs[index];
        }

        #endregion

        #region Static

        /// <summary>
        /// Returns true only for a GeneratorInput.Hub whose WheelEntity is Hub. Any other WheelItem
        /// type returns false.
        /// </summary>
        internal static bool IsHub(GeneratorInput.WheelItem item)
        {
            if (!(item is GeneratorInput.Hub hub))
                return false;

            if (hub.WheelEntity != WheelEntity.Hub)
                return false;

            return true;
        }

        /// <summary>
        /// Mirrors IsHub: returns true only for a GeneratorInput.Hub whose WheelEntity is Rim.
        /// </summary>
        internal static bool IsRim(GeneratorInput.WheelItem item)
        {
            if (!(item is GeneratorInput.Hub hub))
                return false;

            if (hub.WheelEntity != WheelEntity.Rim)
                return false;

            return true;
        }

        #endregion
    }
}
