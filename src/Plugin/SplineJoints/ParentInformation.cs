/*
 * Holds what a joint or gear knows about the shaft or wheel operation it is attached to: the
 * parent's ids, the chosen step or hub place, and the load on that side. SetData reads an
 * ExternalOperation and rebuilds Steps through GetSteps. SetFirstAvailableStepId then picks the
 * first enabled entry, and the allowable length is read for that Id. GetSteps marks an entry
 * enabled when nothing is connected to it or when this joint, matched by JointProxyId, already
 * holds it. SetDirectionOrLoading finds the joint and the parent in the document by id, and passes
 * their ParentInformation or step modification to the load and direction helpers. In load mode
 * those helpers copy the partner's opposite load into OwnerLoad; in direction mode they give a
 * Neutral partner the opposite direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Класс предоставляющий доступ к информации о родителях для создаваемого соединения, а также к его свойствах.
    /// </summary>
    ///
    /// <remarks>
    /// Полученные элементы-родители не связываются с вузлом или пластиной соединения, 
    /// данная привязка осуществляется отдельно программно или в диалоге.
    /// </remarks>

    public class ParentInformation
    {
        /// <summary>
        /// Флаг был ли выбран родитель.
        /// </summary>
        public bool IsEngaged
        {
            get
            {
                // Depends only on ParentProxyId. Reset sets that id to 0, and SetData,
                // SetLabelData or SetOwnerProxyId give it a value again.
                return ParentProxyId != 0;
            }
        }

        /// <summary>
        /// Название родительского контейнера.
        /// </summary>
        public string FrameLabel { get; set; }

        /// <summary>
        /// Id родительского контейнера.
        /// </summary>
        public ulong ParentProxyId { get; set; }

        /// <summary>
        /// Id контейнера с соединением.
        /// </summary>
        public ulong JointProxyId { get; set; }

        /// <summary>
        /// Название контейнера с соединением.
        /// </summary>
        public string JointProxyName { get; set; }

        /// <summary>
        /// Контейнер дочернего элемента.
        /// </summary>
        public ulong FragmentObjectId { get; set; }

        /// <summary>
        /// Контейнер родительского элемента.
        /// </summary>
        public ulong ParentFragmentObjectId { get; set; }

        /// <summary>
        /// Id механического объекта (ступень вала, отверстие в шкиве, шкив).
        /// </summary>
        public int SelectedId { get; set; } = -1;

        /// <summary>
        /// Номер дочернего элемента соединения.
        /// </summary>
        public int EntityNumber { get; set; }

        /// <summary>
        /// Тип соединения.
        /// </summary>
        public int JointObjectType { get; set; }

        /// <summary>
        /// Тип родителя.
        /// </summary>
        public int ParentObjectType { get; set; }

        /// <summary>
        /// Постановлена ли геометрия.
        /// </summary>
        public bool IsGeometryBuild { get; set; }

        /// <summary>
        /// Вариант создани соединения.
        /// </summary>
        public JointCreationOption CreationOption { get; set; }

        /// <summary>
        /// Наборы для выбора ступеней вала.
        /// </summary>
        public List<StepInfo> Steps { get; set; } = new List<StepInfo>();
        /// <summary>
        /// Вариант привязки к родителю.
        /// </summary>
        public BindingOptions BindingOption { get; set; }
        /// <summary>
        /// Зависимый от родительского вала или нет.
        /// </summary>
        public bool IsDependent { get; set; } = true;

        /// <summary>
        /// К какой части родителя выполнена привязка.
        /// </summary>
        public MachineryLocationTagValues? LocationTag { get; set; }

        /// <summary>
        /// Backing load object. The setter swaps the whole object; the getter refreshes it in
        /// place.
        /// </summary>
        private ComplexLoadInput_Gearing _ownerLoad = new ComplexLoadInput_Gearing();
        /// <summary>
        /// Условия нагружения для родителя.
        /// </summary>
        public ComplexLoadInput_Gearing OwnerLoad
        {
            get
            {
                // Every read runs Update with this instance first, so the load reflects the
                // current fields. Each OwnerLoad access in the helpers below triggers that refresh
                // again.
                _ownerLoad.Update(this);
                return _ownerLoad;
            }
            set
            {
                // Stores the reference as given without calling Update; the next read of OwnerLoad
                // will refresh it.
                _ownerLoad = value;
            }
        }
        /// <summary>
        /// Информация о доступной и занятой ступени.
        /// </summary>
        public DocumentAndFragmentData FragmentData { get; set; } = new DocumentAndFragmentData();

        /// <summary>
        /// Допустимая длина ступени или отверстия на валу, или длина спицы на шкиве.
        /// </summary>
        public RealParameter AllowableGearOrJointLength = new RealParameter(0.0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Контруктор по умолчанию.
        /// </summary>
        public ParentInformation()
        {
        }

        /// <summary>
        /// Поля значениями для указанного соединения.
        /// </summary>
        /// <param name="entityNumber">Какой именно дочерний элемент вала.</param>
        /// <param name="childrenType">Тип соединения.</param>
        public ParentInformation(int entityNumber, int childrenType)
        {
            // EntityNumber selects the side in SetData and in the two-parent load and direction
            // helpers: 0 goes with the first parent (pinion or shaft side), 1 with the second.
            EntityNumber = entityNumber;
            JointObjectType = childrenType;
        }

        /// <summary>
        /// Returns false only for a null operation. Any other operation returns true, but one that
        /// is neither a shaft nor a wheel only updates FrameLabel and ParentProxyId. For a shaft,
        /// Steps and the length are rebuilt only when the EntityNumber and JointObjectType pair
        /// matches a case below. Otherwise Steps, SelectedId and the length keep their previous
        /// values.
        /// </summary>
        internal bool SetData(ExternalOperation exOper)
        {
            if (exOper == null) { return false; }
            if (exOper.ConstObject is ShaftOperation shaftOperation)
            {
                // Set before the switch, so a shaft parent is recorded even when no case below
                // matches.
                ParentObjectType = (int)TFProxyObjectsId.Shaft;

                // Any EntityNumber other than 0 or 1 skips step selection entirely.
                switch (EntityNumber)
                {
                    case 0:
                        // шестерня.
                        switch (JointObjectType)
                        {
                            case PluginClasses.KeyMachinery:
                            case PluginClasses.JointBevel:
                            case PluginClasses.JointSpline:
                            case PluginClasses.JointKey:
                            case PluginClasses.JointFit:
                            case PluginClasses.JointCylinder:
                            case PluginClasses.JointWorm:
                            {
                                        // Only OuterShaftStep picks the outer list; a null tag or
                                        // any other value reads the internal steps.
                                        var stepList = LocationTag == MachineryLocationTagValues.OuterShaftStep ?
                                              shaftOperation.Input.Geometry.OuterShaftSteps : shaftOperation.Input.Geometry.InternalShaftSteps;

                                        var steps = stepList.List;

                                        // The order matters: the list is rebuilt first, then the
                                        // first free step is chosen from it, then the length is
                                        // read for that Id. If no step could be chosen, GetById
                                        // finds nothing, and AllowableGearOrJointLength falls
                                        // back to a zero length.
                                        Steps = GetSteps(exOper);
                                        // Changes SelectedId only while it is -1. A step chosen
                                        // earlier is kept even if the rebuilt list now shows it
                                        // disabled.
                                        SetFirstAvailableStepId();
                                        // The length of the selected step's body, e.g. 40 mm for
                                        // step Id 3. When no step is found for SelectedId, a new
                                        // zero-millimetre parameter replaces the old one.
                                        AllowableGearOrJointLength = stepList.GetById(SelectedId)?.Body.Length ?? new RealParameter(0.0, TFlex.Model.Units.StandardUnits.Length.Millimeter);

                                    }
                                break;
                            // A wheel pair on the first entity uses the same outer-or-internal
                            // choice and the same step selection as the joints above.
                            case PluginClasses.JointWheelPair:
                                var stepList2 = LocationTag == MachineryLocationTagValues.OuterShaftStep ?
                                           shaftOperation.Input.Geometry.OuterShaftSteps : shaftOperation.Input.Geometry.InternalShaftSteps;

                                Steps = GetSteps(exOper);
                                SetFirstAvailableStepId();
                                AllowableGearOrJointLength = stepList2.GetById(SelectedId)?.Body.Length ?? new RealParameter(0.0, TFlex.Model.Units.StandardUnits.Length.Millimeter);
                                break;
                        }
                        break;

                    case 1:
                        // колесо
                        switch (JointObjectType)
                        {
                            // For the second entity, only these gear types and the key, spline and
                            // fit joints below rebuild steps; other joint types leave the previous
                            // selection.
                            case PluginClasses.JointCylinder:
                            case PluginClasses.JointBevel:
                            case PluginClasses.JointWorm:
                                {
                                    var stepList = LocationTag == MachineryLocationTagValues.OuterShaftStep ?
                                    shaftOperation.Input.Geometry.OuterShaftSteps : shaftOperation.Input.Geometry.InternalShaftSteps;

                                    Steps = GetSteps(exOper);
                                    SetFirstAvailableStepId();
                                    AllowableGearOrJointLength = stepList.GetById(SelectedId)?.Body.Length ?? new RealParameter(0.0, TFlex.Model.Units.StandardUnits.Length.Millimeter);
                                }
                                break;
                            case PluginClasses.JointSpline:
                            case PluginClasses.JointKey:
                                // Steps are rebuilt before the list is chosen here. The order
                                // makes no difference, because the list choice depends only on
                                // LocationTag.
                                Steps = GetSteps(exOper);
                                SetFirstAvailableStepId();

                                var st = LocationTag == MachineryLocationTagValues.OuterShaftStep ?
                                shaftOperation.Input.Geometry.OuterShaftSteps : shaftOperation.Input.Geometry.InternalShaftSteps;

                                AllowableGearOrJointLength = st.GetById(SelectedId)?.Body.Length ?? new RealParameter(0.0, TFlex.Model.Units.StandardUnits.Length.Millimeter);
                                break;
                            case PluginClasses.JointFit:
                                Steps = GetSteps(exOper);
                                SetFirstAvailableStepId();
                                var st2 = LocationTag == MachineryLocationTagValues.OuterShaftStep ?
                                shaftOperation.Input.Geometry.OuterShaftSteps : shaftOperation.Input.Geometry.InternalShaftSteps;

                                AllowableGearOrJointLength = st2.GetById(SelectedId)?.Body.Length ?? new RealParameter(0.0, TFlex.Model.Units.StandardUnits.Length.Millimeter);
                                break;
                        }
                        break;
                }

                // Records the shaft's fragment as the parent container. This runs even when the
                // switch above matched nothing.
                Fragment3D frag = shaftOperation.ShaftFragment.Value;
                ParentFragmentObjectId = TFlexUtils.GetObjectId(frag);
            }
            else if (exOper.ConstObject is WheelOperation wheelOperation)
            {
                // For a wheel parent, the steps and SelectedId are refreshed, but
                // AllowableGearOrJointLength keeps whatever value it held before.
                ParentObjectType = (int)TFProxyObjectsId.Wheel;
                Steps = GetSteps(exOper);
                SetFirstAvailableStepId();

                Fragment3D frag = wheelOperation.WheelFragment.Value;
                ParentFragmentObjectId = TFlexUtils.GetObjectId(frag);
            }

            // Runs for every non-null operation after the type-specific branches.
            FrameLabel = exOper.Name;
            ParentProxyId = TFlexUtils.GetObjectId(exOper);

            return true;
        }

        private bool IsShaftStepSuitableForThisJoint(int jointType, ShaftStepInput step, Key.KeyType keyType = Key.KeyType.Parallel)
        {
            return true;
        }

        /// <summary>
        /// A shaft step counts as vacant when no proxy object is connected, i.e. its connected id
        /// is 0.
        /// </summary>
        private bool IsVacantShaftStep(ShaftStepInput step)
        {
            return step.Modification.ConnectedProxyObjectId == 0;
        }

        /// <summary>
        /// True only for a wheel pair on a step whose modification is a key, spline or fit. Such a
        /// step stays selectable for the wheel pair even though another connection occupies it. For
        /// example, a step with a Spline modification and connected id 42 is offered to
        /// JointWheelPair.
        /// </summary>
        private bool IsVacantShaftStepForThisJoint(int jointType, ShaftStepInput step)
        {
            bool connectedKeyFitOrSpline = step.Modification.SelectedProxyType == ShaftStepModification.Key
                                        || step.Modification.SelectedProxyType == ShaftStepModification.Spline
                                        || step.Modification.SelectedProxyType == ShaftStepModification.Fit;

            if (jointType == PluginClasses.JointWheelPair && connectedKeyFitOrSpline)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The JointProxyId != 0 guard stops an unset joint id from matching steps whose connected
        /// id is also 0.
        /// </summary>
        private bool EngagedShaftByThisJoint(ShaftStepInput step)
        {
            return step.Modification.ConnectedProxyObjectId == JointProxyId && JointProxyId != 0;
        }

        /// <summary>
        /// Wheel places use the same rule as shaft steps: a connected id of 0 means free.
        /// </summary>
        private bool IsVacantWheelPlace(ulong id)
        {
            return id == 0;
        }

        /// <summary>
        /// Same guard as for shaft steps: an unset JointProxyId claims nothing.
        /// </summary>
        private bool EngagedWheelByThisJoint(ulong proxyId)
        {
            return proxyId == JointProxyId && JointProxyId != 0;
        }

        /// <summary>
        /// Fills the binding from a clicked shaft label. IsDependent is forced to true. A label
        /// Location of Internal maps to InternalShaftStep, and any other location maps to
        /// OuterShaftStep. ParentObjectType and Steps are not touched.
        /// </summary>
        internal void SetLabelData(ClickedShaftBindingLabel lbl)
        {
            SelectedId = lbl.Owner.Id;
            ParentProxyId = lbl.ShaftOperationId;
            IsDependent = true;
            BindingOption = lbl.Option;
            LocationTag = lbl.Location == Shaft.StepLocation.Internal ? MachineryLocationTagValues.InternalShaftStep : MachineryLocationTagValues.OuterShaftStep;
        }

        /// <summary>
        /// -1 is the "nothing selected" id, the same value SelectedId starts with and Reset
        /// restores.
        /// </summary>
        private bool Error(int id)
        {
            return id == -1;
        }

        private bool IsStepOnceBuind(ShaftStepInput step)
        {
            return true;
        }

        private bool WheelConnectedToShaft(ShaftStepInput step)
        {
            var modification = step.Modification;

            return modification.SelectedProxyType != ShaftStepModification.WormGear 
                && modification.SelectedProxyType != ShaftStepModification.CylinderGear 
                && modification.SelectedProxyType != ShaftStepModification.BevelGear;
        }

        /// <summary>
        /// Returns null for a null operation; the list created above is then discarded. A
        /// ProxyOperation that is not a wheel, or any other operation type, yields an empty list.
        /// Side effects: it refreshes the shaft's references and calls UpdateParentLocation with
        /// this instance. Callers such as IsAllowed therefore also trigger those updates.
        /// </summary>
        internal List<StepInfo> GetSteps(ExternalOperation exOper)
        {
            var result = new List<StepInfo>();
            if (exOper == null) { return null; }

            Document assembly = exOper.Document;

            if (exOper.ConstObject is ShaftOperation shaftOperation)
            {
                // Refreshes the shaft's references against the operation's document before its
                // geometry is read.
                shaftOperation.UpdateReferences(assembly);

                var stepList = LocationTag == MachineryLocationTagValues.OuterShaftStep ?
                                shaftOperation.Input.Geometry.OuterShaftSteps : shaftOperation.Input.Geometry.InternalShaftSteps;

                GearingAndJointHelper.UpdateParentLocation(this, shaftOperation.Input, (int)TFProxyObjectsId.Shaft);

                var steps = stepList.List;

                result.Clear();
                foreach (var itStep in steps)
                {
                    var s = new StepInfo();
                    s.Id = itStep.Id;
                    s.Name = itStep.Name;
                    // Because && binds tighter than ||, an entry is enabled when its Id is nonzero
                    // and it is either (not -1 and free or shareable by a wheel pair) or already
                    // held by this joint. Example: step Id 3 with connected id 7 is enabled when
                    // JointProxyId is 7. With JointProxyId 0, it is enabled only for a wheel pair
                    // on a key, spline or fit step.
                    s.IsEnabled = s.Id != 0 && (
                                                !Error(s.Id) && (IsVacantShaftStep(itStep) || IsVacantShaftStepForThisJoint(JointObjectType, itStep))
                                                || EngagedShaftByThisJoint(itStep)
                                               );
                    result.Add(s);
                }
            }

            else if (exOper.ConstObject is ProxyOperation parent)
            {
                var wheel = parent as WheelOperation;
                if (wheel != null)
                {
                    GearingAndJointHelper.UpdateParentLocation(this, wheel.Input, (int)TFProxyObjectsId.Wheel);

                    // GetDataList returns null for a null or unsupported tag, or when the parallel
                    // lists differ in length. The fallback to an empty sequence then makes the
                    // result an empty list.
                    var list = GetDataList() ?? Enumerable.Empty<DataFromWheel>();

                    result.Clear();
                    foreach (var item in list)
                    {
                        var info = new StepInfo();
                        info.Id = item.Id;
                        info.Name = item.Name;
                        // A group entry starts disabled and becomes enabled once any of its child
                        // places is enabled.
                        info.IsEnabled = false;

                        foreach (var itItem in item.Steps)
                        {
                            var infoChild = new StepInfo();
                            infoChild.Id = itItem.Id;
                            infoChild.Name = itItem.Name;

                            // Again, && binds first: (not -1 and free) or held by this joint.
                            // Unlike the shaft rule, there is no separate check that the Id is
                            // nonzero.
                            infoChild.IsEnabled = !Error(infoChild.Id) && IsVacantWheelPlace(itItem.ProxyId) || EngagedWheelByThisJoint(itItem.ProxyId);

                            if (infoChild.IsEnabled) { info.IsEnabled = true; }
                            info.Infos.Add(infoChild);
                        }

                        result.Add(info);
                    }
                }

                // Local function that captures wheel. It is only called after wheel was checked
                // for null.
                IEnumerable<DataFromWheel> GetDataList()
                {
                    // Only Hub and Rim produce entries; a null tag and every other tag return
                    // null.
                    switch (LocationTag)
                    {
                        case null: break;
                        case MachineryLocationTagValues.Hub:
                            {
                                var lstValue = wheel.Input.Hub.CurrentConnectedCommandIds.Values;
                                var lstString = wheel.Input.Hub.CreateHubNamesList();
                                var lstInt = wheel.Input.Hub.IDs;

                                // The connected ids, the names and the ids are read as parallel
                                // lists. If any count differs, the whole list is rejected rather
                                // than partly read.
                                if (lstValue.Count != lstString.Count || lstString.Count != lstInt.Count)
                                {
                                    return null;
                                }

                                int count = lstString.Count;

                                var dataList = new List<DataFromWheel>();

                                for (int i = 0; i < count; ++i)
                                {
                                    // After the counts match, this stops at the first index any of
                                    // the three lists rejects, keeping the entries built so far.
                                    if (!lstInt.IsValidIndex(i) || !lstString.IsValidIndex(i) || !lstValue.IsValidIndex(i))
                                    {
                                        break;
                                    }

                                    var info = new DataFromWheel();
                                    info.Name = lstString[i];
                                    info.Id = lstInt[i];
                                    // Group entries carry no connection of their own. Their
                                    // enabled state comes only from their child places.
                                    info.ProxyId = 0;

                                    // The inner loop runs once, for j = 0 only. Each hub entry
                                    // therefore gets exactly one child place, read from column 0
                                    // of the two-index tables.
                                    for (int j = 0; j < 1; ++j)
                                    {
                                        var info2 = new DataFromWheel();
                                        info2.Name = wheel.Input.Hub.InnerStepNames.Get(i, j).Name;
                                        info2.Id = wheel.Input.Hub.InnerStepIDs.Get(i, j);
                                        // The connected command id at (i, 0). A nonzero value
                                        // marks the place taken unless it equals this joint's id.
                                        info2.ProxyId = wheel.Input.Hub.CurrentConnectedCommandIds.Get(i, j);

                                        info.Steps.Add(info2);
                                    }

                                    dataList.Add(info);
                                }

                                return dataList;
                            }
                        // Mirrors the hub branch, using the rim's outer step names, outer step ids
                        // and connected gear ids.
                        case MachineryLocationTagValues.Rim:
                            {
                                var lstValue = wheel.Input.Rim.CurrentConnectedGearIds.Values;
                                var lstString = wheel.Input.Rim.CreateRimNamesList();
                                var lstInt = wheel.Input.Rim.IDs;

                                if (lstValue.Count != lstString.Count || lstString.Count != lstInt.Count)
                                {
                                    return null;
                                }

                                int count = lstString.Count;

                                var dataList = new List<DataFromWheel>();

                                for (int i = 0; i < count; ++i)
                                {
                                    if (!lstInt.IsValidIndex(i) || !lstString.IsValidIndex(i) || !lstValue.IsValidIndex(i))
                                    {
                                        break;
                                    }

                                    var info = new DataFromWheel();
                                    info.Name = lstString[i];
                                    info.Id = lstInt[i];
                                    info.ProxyId = 0;

                                    for (int j = 0; j < 1; ++j)
                                    {
                                        var info2 = new DataFromWheel();
                                        info2.Name = wheel.Input.Rim.OuterStepNames.Get(i, j).Name;
                                        info2.Id = wheel.Input.Rim.OuterStepIDs.Get(i, j);
                                        info2.ProxyId = wheel.Input.Rim.CurrentConnectedGearIds.Get(i, j);

                                        info.Steps.Add(info2);
                                    }

                                    dataList.Add(info);
                                }

                                return dataList;
                            }
                    }
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// Копировать параметры родителя.
        /// </summary>
        /// <param name="other">Другой обьект с параметрами.</param>
        public void Assign(ParentInformation other)
        {
            // Copies the fields one by one. OwnerLoad, FragmentData and the length are filled in
            // place through their own Assign, so the existing objects are kept. Reading
            // other.OwnerLoad runs Update on the source first.
            SelectedId = other.SelectedId;
            FrameLabel = other.FrameLabel;
            ParentProxyId = other.ParentProxyId;
            EntityNumber = other.EntityNumber;
            JointObjectType = other.JointObjectType;
            ParentObjectType = other.ParentObjectType;
            IsGeometryBuild = other.IsGeometryBuild;
            IsDependent = other.IsDependent;
            JointProxyId = other.JointProxyId;
            CreationOption = other.CreationOption;
            FragmentObjectId = other.FragmentObjectId;
            ParentFragmentObjectId = other.ParentFragmentObjectId;
            BindingOption = other.BindingOption;
            OwnerLoad.Assign(other.OwnerLoad);
            FragmentData.Assign(other.FragmentData);
            AllowableGearOrJointLength.Assign(other.AllowableGearOrJointLength, false);
            LocationTag = other.LocationTag;

            // Each top-level StepInfo is a new object. Its Infos list is copied by
            // StepInfo.Assign, which shares the child entries.
            Steps.Clear();
            other.Steps.ForEach(it => { var val = new StepInfo(); val.Assign(it); Steps.Add(val); });
        }

        /// <summary>
        /// Получить координаты родителя.
        /// </summary>
        public TFlex.Model.Model3D.LCS GetBindingLCS(Document doc)
        {
            // Looks up the parent by ParentProxyId. The type id 103 branch returns the shaft's
            // binding coordinate system, and the 102 branch returns the wheel's base coordinate
            // system. An unknown id or any other type id returns null.
            if (doc.GetObjectById(ParentProxyId) is ExternalOperation e)
            {
                if (e.TypeID == 103)
                {
                    return ((e.ConstObject as TFlex.Gears.Plugin.ProxyObjects.ShaftOperation)).Binding.Value;
                }
                else if (e.TypeID == 102)
                {
                    return ((e.ConstObject as TFlex.Gears.Plugin.ProxyObjects.WheelOperation)).BaseLCS.Value;
                }
            }
            return null;
        }

        internal void SetSelectedId(int id)
        {
            // Sets the id unconditionally, unlike SetFirstAvailableStepId, which only fills an
            // unset (-1) selection.
            SelectedId = id;
        }

        /// <summary>
        /// Сбросить (переинициализировать) параметры родителя.
        /// </summary>
        public void Reset()
        {
            // Restoring -1 lets the next SetFirstAvailableStepId choose a step again.
            SelectedId = -1;
            FrameLabel = string.Empty;
            ParentProxyId = 0;
            ParentObjectType = 0;
            ParentFragmentObjectId = 0;
            FragmentObjectId = 0;
            JointProxyId = 0;
            CreationOption = JointCreationOption.Creation;
            IsGeometryBuild = false;
            // Reset leaves IsDependent false, while the default value and SetLabelData make it
            // true. LocationTag, BindingOption, EntityNumber, JointObjectType, FragmentData and
            // the allowable length are not reset here.
            IsDependent = false;

            Steps.Clear();
            // Resets the load through the OwnerLoad getter, so Update runs just before the reset.
            ResetLoad();
        }

        internal bool IsAllowed(ExternalOperation exOper, bool checkSelectedId = true)
        {
            // Calling GetSteps here also refreshes the shaft references and the parent location on
            // this instance.
            List<StepInfo> steps = GetSteps(exOper);

            ulong? par = TFlexUtils.GetObjectId(exOper);
            bool isCurrentShaftOper = ParentProxyId == par || !par.HasValue;
            bool existAllowedStep = steps.Any(it => it.IsEnabled);
            bool stepsCount = steps.Count != 0;
            bool isValidJointId = JointProxyId != PluginClasses.JointSpline && ((JointProxyId != PluginClasses.JointKey) || EntityNumber != 0);
            // True only when the operation offers at least one step, at least one of them is
            // enabled, the id check passes, and the operation is not the parent already stored.
            // For example, picking the current parent shaft again gives false.
            return stepsCount && existAllowedStep && isValidJointId && !isCurrentShaftOper;
        }

        internal void SetFirstAvailableStepId()
        {
            // Fills only an unset selection. For steps {5 disabled, 8 enabled, 9 enabled},
            // SelectedId becomes 8. With no enabled step, it stays -1.
            if (SelectedId == -1)
            {
                if (Steps.Exists(it => it.IsEnabled))
                    SelectedId = Steps.Find(it => it.IsEnabled).Id;
            }
        }

        internal static int SetFirstAvailableStepId(IEnumerable<StepInfo> steps)
        {
            // Materialises the sequence once, so the two searches below do not enumerate a lazy
            // source twice.
            List<StepInfo> stepList = steps.ToList();
            if (stepList.Exists(it => it.IsEnabled))
                return stepList.Find(it => it.IsEnabled).Id;

            // -1 means no enabled entry, matching the unset value of SelectedId.
            return -1;
        }

        internal static IEnumerable<StepInfo> GetStepsParentToParentBinding(int currentOperType, MachineryLocationTagValues locationTag, 
                                                                            ExternalOperation exOper)
        {
            // A shaft with the Hub tag, or any tag other than the two shaft tags, falls through to
            // the wheel check below. The wheel check then yields null.
            if (exOper.ConstObject is ShaftOperation shaftOperation)
            {
                if (locationTag == MachineryLocationTagValues.OuterShaftStep)
                    return ToStepInfos(shaftOperation.Input.Geometry.OuterShaftSteps.List);
                else if (locationTag == MachineryLocationTagValues.InternalShaftStep)
                {
                    // Internal steps whose body length is zero in millimetres, by DoublesAreEqual,
                    // are left out. Outer steps are all returned.
                    return ToStepInfos(shaftOperation.Input.Geometry.InternalShaftSteps.List.Where(it => !it.Body.Length.In_mm().DoublesAreEqual(0.0)));
                }
            }

            var wheel = exOper.ConstObject as WheelOperation;
            if (wheel != null && locationTag == MachineryLocationTagValues.Hub)
            {
                // The ids and the names are paired by Zip, which stops at the shorter list. Hub
                // entries made from these tuples keep the default IsEnabled of true.
                var lst = wheel.Input.Hub.IDs;
                var lstName = wheel.Input.Hub.CreateHubNamesList();

                return ToStepInfos(lst.Zip(lstName, Tuple.Create));
            }

            return null;
        }

        internal void SetJointProxyId(ExternalOperation exOper)
        {
            // Sets the joint id that the vacancy checks and the load lookups compare against.
            JointProxyId = TFlexUtils.GetObjectId(exOper);
            // A null operation leaves an empty name.
            JointProxyName = exOper?.Name ?? string.Empty;
        }

        internal void SetOwnerProxyId(ExternalOperation exOper)
        {
            // Only the id is set; ParentObjectType and FrameLabel are left as they were.
            ParentProxyId = TFlexUtils.GetObjectId(exOper);
        }

        /// <summary>
        /// Направление передачи крутящего момента от ведущего к ведомому валу:
        /// в одном направлении от одного вала к другому
        /// или в обратном
        /// или в прямом и в обратном от одного вала к другому.
        /// </summary>
        public void SetDirectionOrLoading(Document assembly, bool isLoad)
        {
            // Two passes. The first uses the joint found by JointProxyId and passes its two
            // parents to the two-parent helpers. The second uses the parent found by ParentProxyId
            // and passes the matching hub information or step modification. In load mode, a copy
            // made in the second pass can replace one made in the first. In direction mode, this
            // object's load is only read and the partners are changed.
            switch (JointObjectType)
            {
                case PluginClasses.JointCylinder:
                    var opCylinder = assembly.GetObjectById(JointProxyId) as ExternalOperation;
                    if (opCylinder != null)
                    {
                        if (opCylinder?.ConstObject is GearPair cylinderGear)
                        {
                            // The pinion parent goes first and the gear parent second, so
                            // EntityNumber 0 pairs with the pinion side and 1 with the gear side.
                            SetInputAndOutputDirectionOrLoad(isLoad, cylinderGear.Parameters.OnPluginBindingParam.PinionParent
                                                            , cylinderGear.Parameters.OnPluginBindingParam.GearParent);
                        }
                    }
                    break;

                case PluginClasses.JointBevel:
                    var opBevel = assembly.GetObjectById(JointProxyId) as ExternalOperation;
                    if (opBevel != null)
                    {
                        if (opBevel?.ConstObject is BevelGearPair bevelGear)
                        {
                            SetInputAndOutputDirectionOrLoad(isLoad,
                                                             bevelGear.Parameters.OnPluginBindingParam.PinionParent,
                                                             bevelGear.Parameters.OnPluginBindingParam.GearParent);
                        }
                    }
                    break;

                case PluginClasses.JointWorm:
                    var opWorm = assembly.GetObjectById(JointProxyId) as ExternalOperation;
                    if (opWorm != null)
                    {
                        if (opWorm?.ConstObject is WormGearPair wormGear)
                        {
                            SetInputAndOutputDirectionOrLoad(isLoad, wormGear.Input.OnPluginBindingParam.PinionParent, wormGear.Input.OnPluginBindingParam.GearParent);
                        }
                    }
                    break;

                case PluginClasses.JointKey:

                    var opKey = assembly.GetObjectById(JointProxyId) as ExternalOperation;
                    if (opKey != null)
                    {
                        if (opKey?.ConstObject is KeyJoint keyJoint)
                        {
                            // For key, spline and fit joints, the shaft side is the first parent
                            // and the hub side the second.
                            SetInputAndOutputDirectionOrLoad(isLoad,
                                                             keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent,
                                                             keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent);
                        }
                    }
                    break;

                // These joint types have no first-pass partner; only the parent pass below can
                // affect them.
                case PluginClasses.KeyMachinery:
                case PluginClasses.KeyTapered:
                case PluginClasses.KeySpline:

                    break;

                case PluginClasses.JointSpline:

                    var opSpline = assembly.GetObjectById(JointProxyId) as ExternalOperation;
                    if (opSpline != null)
                    {
                        if (opSpline?.ConstObject is SplineJoint splineJoint)
                        {
                            SetInputAndOutputDirectionOrLoad(isLoad,
                                                             splineJoint.Input.SplineCreationInfo.ShaftParent,
                                                             splineJoint.Input.SplineCreationInfo.HubParent);
                        }
                    }
                    break;

                case PluginClasses.JointFit:

                    var opFit = assembly.GetObjectById(JointProxyId) as ExternalOperation;
                    if (opFit != null)
                    {
                        if (opFit?.ConstObject is FitJointOperation fitJoint)
                        {
                            SetInputAndOutputDirectionOrLoad(isLoad,
                                                             fitJoint.Input.FitCreationInfo.ShaftParent,
                                                             fitJoint.Input.FitCreationInfo.HubParent);
                        }
                    }
                    break;

                // A wheel pair is handled only through the parent pass.
                case PluginClasses.JointWheelPair:
                    break;
            }

            // Second pass. It needs ParentObjectType as set by SetData; after Reset it is 0 and
            // this switch does nothing.
            switch (ParentObjectType)
            {
                case (int)TFProxyObjectsId.Wheel:
                    var opWheel = assembly.GetObjectById(ParentProxyId) as ExternalOperation;
                    if (opWheel != null)
                    {
                        if (opWheel?.ConstObject is WheelOperation)
                        {
                            // The lookup can return null when the wheel keeps no information for
                            // this joint. The helpers then do nothing beyond the Neutral reset in
                            // load mode.
                            SetInputAndOutputDirectionOrLoad(isLoad,
                                                             GetWheelRelatedParentInformation(assembly));
                        }
                    }
                    break;

                case (int)TFProxyObjectsId.Shaft:
                    var opShaft = assembly.GetObjectById(ParentProxyId) as ExternalOperation;
                    if (opShaft != null)
                    {
                        if (opShaft?.ConstObject is ShaftOperation)
                        {
                            // Passes the shaft step modification whose connected id equals
                            // JointProxyId, or null when there is none.
                            SetInputAndOutputDirectionOrLoad(isLoad,
                                                         this.GetModificationByConnectionId(assembly));
                        }
                    }
                    break;
            }
            
        }

        /// <summary>
        /// The step modification of the parent shaft that holds this connection, outer steps
        /// first; null when the shaft or such a step is not found.
        /// </summary>
        internal ShaftStepModificationInput GetModificationByConnectionId(Document assembly)
        {
            // Any missing link in the chain (no document, no object, a wrong type or no input)
            // leaves the geometry null and returns null.
            var shaft = (assembly?.GetObjectById(ParentProxyId) as ExternalOperation)?.ConstObject as ShaftOperation;
            var geometry = shaft?.Input?.Geometry;
            // With JointProxyId 0, the lookup would match every unconnected step, so it is refused
            // up front.
            if (geometry == null || JointProxyId == 0)
                return null;

            // Because the outer steps are concatenated before the internal ones, an outer match
            // wins if both lists hold this joint.
            return geometry.OuterShaftSteps.List.Concat(geometry.InternalShaftSteps.List)
                .Select(step => step.Modification)
                .FirstOrDefault(modification => modification != null && modification.ConnectedProxyObjectId == JointProxyId);
        }

        /// <summary>
        /// The information the parent wheel keeps about this connection on one of its hub steps,
        /// start side first; null when the wheel or such a hub step is not found.
        /// </summary>
        internal ParentInformation GetWheelRelatedParentInformation(Document assembly)
        {
            var wheel = (assembly?.GetObjectById(ParentProxyId) as ExternalOperation)?.ConstObject as WheelOperation;
            var hub = wheel?.Input?.Hub;
            // The same zero-id guard as the shaft lookup: an unset joint id would match nothing
            // meaningful.
            if (hub == null || JointProxyId == 0)
                return null;

            // Each info value is itself a collection, so they are flattened. Null infos and null
            // parents are skipped, and the start side is searched before the end side.
            return hub.HubStartCreationInfos.Values.Concat(hub.HubEndCreationInfos.Values)
                .SelectMany(steps => steps)
                .Select(info => info?.JointParent)
                .FirstOrDefault(parent => parent != null && parent.JointProxyId == JointProxyId);
        }

        internal void SetInputAndOutputDirectionOrLoad(bool isLoad, ParentInformation firstParent, ParentInformation secondParent)
        {
            // Load mode writes into this object's OwnerLoad; direction mode writes into the
            // parents' loads.
            if (isLoad)
            {
                SetInputAndOutputLoad(firstParent, secondParent);
            }
            else
            {
                SetInputAndOutputDirection(firstParent, secondParent);
            }
        }

        internal void SetInputAndOutputDirectionOrLoad(bool isLoad, ParentInformation parent)
        {
            if (isLoad)
            {
                SetInputAndOutputLoad(parent);
            }
            else
            {
                SetInputAndOutputDirection(parent);
            }
        }

        internal void SetInputAndOutputDirectionOrLoad(bool isLoad, ShaftStepModificationInput stepModification)
        {
            if (isLoad)
            {
                SetInputAndOutputLoad(stepModification);
            }
            else
            {
                SetInputAndOutputDirection(stepModification);
            }
        }
       
       
        /// <summary>
        /// The two checks below cannot both copy, because they need opposite directions on the
        /// partner. Only an opposite partner direction is accepted: Input here takes an Output
        /// partner, and vice versa.
        /// </summary>
        internal void SetInputAndOutputLoad(ShaftStepModificationInput stepModification)
        {
            // A Neutral load is reset to its defaults before the direction checks run.
            if (OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
            {
                ResetLoad();
            }
            
            if ((OwnerLoad.LoadDirection == LoadDirectionType.Input) && stepModification != null)
            {
                if (stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Output)
                {
                    // Copies the partner's load and then marks it as defined in the assembly. The
                    // flag is set after Assign so that the copy cannot overwrite it.
                    OwnerLoad.Assign(stepModification.OwnerLoad);
                    OwnerLoad.IsDefineInAssembly = true;
                }
            }

            if ((OwnerLoad.LoadDirection == LoadDirectionType.Output) && stepModification != null)
            {
                if (stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Input)
                {
                    OwnerLoad.Assign(stepModification.OwnerLoad);
                    OwnerLoad.IsDefineInAssembly = true;
                }
            }
        }

        /// <summary>
        /// Never changes this object's own load and never overrides a partner that already has a
        /// direction. Example: this side Input and partner Neutral turns the partner to Output.
        /// </summary>
        internal void SetInputAndOutputDirection(ShaftStepModificationInput stepModification)
        {
            if ((OwnerLoad.LoadDirection == LoadDirectionType.Input) && stepModification != null)
            {
                if (stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                {
                    stepModification.OwnerLoad.LoadDirection = LoadDirectionType.Output;
                }
            }

            if ((OwnerLoad.LoadDirection == LoadDirectionType.Output) && stepModification != null)
            {
                if (stepModification.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                {
                    stepModification.OwnerLoad.LoadDirection = LoadDirectionType.Input;
                }

            }
        }
        
        /// <summary>
        /// EntityNumber 0 looks only at firstParent and 1 only at secondParent. Any other number
        /// changes nothing beyond the Neutral reset.
        /// </summary>
        internal void SetInputAndOutputLoad(ParentInformation firstParent, ParentInformation secondParent)
        {
            if (OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
            {
                ResetLoad();
            }

            if (OwnerLoad.LoadDirection == LoadDirectionType.Input)
            {
                if (firstParent != null)
                {
                    if (EntityNumber == 0)
                    {
                        if (firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Output)
                        {
                            OwnerLoad.Assign(firstParent.OwnerLoad);
                            OwnerLoad.IsDefineInAssembly = true;
                        }
                    }
                }

                if (secondParent != null)
                {
                    if (EntityNumber == 1)
                    {
                        if (secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Output) 
                        {
                            OwnerLoad.Assign(secondParent.OwnerLoad);
                            OwnerLoad.IsDefineInAssembly = true;
                        }
                    }
                }
            }

            if (OwnerLoad.LoadDirection == LoadDirectionType.Output)
            {
                if (firstParent != null)
                {
                    if (EntityNumber == 0)
                    {
                        if (firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Input)
                        {
                            OwnerLoad.Assign(firstParent.OwnerLoad);
                            OwnerLoad.IsDefineInAssembly = true;
                        }
                    }
                }

                if (secondParent != null)
                {
                    if (EntityNumber == 1)
                    {
                        if (secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Input)
                        {
                            OwnerLoad.Assign(secondParent.OwnerLoad);
                            OwnerLoad.IsDefineInAssembly = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Single-parent form of the rule above, used for a wheel parent's hub information, with no
        /// EntityNumber check.
        /// </summary>
        internal void SetInputAndOutputLoad(ParentInformation parent)
        {
            if (OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
            {
                ResetLoad();
            }

            if (OwnerLoad.LoadDirection == LoadDirectionType.Input)
            {
                if (parent != null)
                {
                    if (parent.OwnerLoad.LoadDirection == LoadDirectionType.Output)
                    {
                        OwnerLoad.Assign(parent.OwnerLoad);
                        OwnerLoad.IsDefineInAssembly = true;
                    }
                }
            }
            if (OwnerLoad.LoadDirection == LoadDirectionType.Output)
            {
                if (parent != null)
                {
                    if (parent.OwnerLoad.LoadDirection == LoadDirectionType.Input)
                    {
                        OwnerLoad.Assign(parent.OwnerLoad);
                        OwnerLoad.IsDefineInAssembly = true;
                    }
                }
            }

        }

        /// <summary>
        /// Direction form for two parents. Only the parent on this entity's side is touched, and
        /// only while it is Neutral.
        /// </summary>
        internal void SetInputAndOutputDirection(ParentInformation firstParent, ParentInformation secondParent)
        {
            if (OwnerLoad.LoadDirection == LoadDirectionType.Input)
            {
                if (firstParent != null)
                {
                    if (EntityNumber == 0)
                    {
                        if (firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                        {
                            firstParent.OwnerLoad.LoadDirection = LoadDirectionType.Output;
                        }
                    }
                }

                if (secondParent != null)
                {
                    if (EntityNumber == 1)
                    {
                        if (secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                        {
                            secondParent.OwnerLoad.LoadDirection = LoadDirectionType.Output;
                        }
                    }
                }
            }

            if (OwnerLoad.LoadDirection == LoadDirectionType.Output)
            {
                if (firstParent != null)
                {
                    if (EntityNumber == 0)
                    {
                        if (firstParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                        {
                            firstParent.OwnerLoad.LoadDirection = LoadDirectionType.Input;
                        }
                    }
                }

                if (secondParent != null)
                {
                    if (EntityNumber == 1)
                    {
                        if (secondParent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                        {
                            secondParent.OwnerLoad.LoadDirection = LoadDirectionType.Input;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-parent direction rule. A Neutral parent gets the opposite of this side's
        /// direction; any other parent is left unchanged.
        /// </summary>
        internal void SetInputAndOutputDirection(ParentInformation parent)
        {
            if (OwnerLoad.LoadDirection == LoadDirectionType.Input)
            {
                if (parent != null)
                {
                    if (parent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                    {
                        parent.OwnerLoad.LoadDirection = LoadDirectionType.Output;
                    }
                }
            }

            if (OwnerLoad.LoadDirection == LoadDirectionType.Output)
            {
                if (parent != null)
                {
                    if (parent.OwnerLoad.LoadDirection == LoadDirectionType.Neutral)
                    {
                        parent.OwnerLoad.LoadDirection = LoadDirectionType.Input;
                    }
                }
            }
        }

        internal void ResetLoad()
        {
            // Goes through the getter, so the load is updated from this object before it is reset
            // to defaults.
            OwnerLoad.ResetToDefaultValues();
        }

        #region convert and additional structures

        /// <summary>
        /// Two-level record built by GetDataList. A group entry has an Id, a name, ProxyId 0 and
        /// its child places in Steps. Each child carries the connected id that GetSteps tests for
        /// vacancy.
        /// </summary>
        private class DataFromWheel
        {
            internal string Name { get; set; }

            internal ulong ProxyId { get; set; }

            internal int Id { get; set; }
            internal List<DataFromWheel> Steps { get; set; } = new List<DataFromWheel>();
        }

        #endregion


        /// <summary>
        /// Select is deferred, so the conversion runs when the caller enumerates the result. The
        /// entries then reflect the step list at that moment.
        /// </summary>
        internal static IEnumerable<StepInfo> ToStepInfos<T>(IEnumerable<T> list)
        {
            return list.Select(it =>
            {
                // A shaft step is enabled only when nothing is connected to it.
                if (it is ShaftStepInput step)
                {
                    return new StepInfo
                    {
                        Id = step.Id,
                        Name = step.Name,
                        IsEnabled = step.Modification.ConnectedProxyObjectId == 0
                    };
                }
                else if (it is Tuple<int, string> tuple)
                {
                    // Tuple entries keep the default IsEnabled of true.
                    return new StepInfo
                    {
                        Id = tuple.Item1,
                        Name = tuple.Item2
                    };
                }

                // Elements of any other type become null entries in the sequence.
                return null;
            });
        }

        /// <summary>
        /// Описывает какую часть родитель которая может указываться для соединения.
        /// </summary>
        public class StepInfo
        {
            /// <summary>
            /// Id части.
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// Имя части
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Доступна ли к указанию эта ступень или она занята.
            /// </summary>
            public bool IsEnabled { get; set; } = true;

            /// <summary>
            /// Id выбранной подчасти.
            /// </summary>
            public int SelectedInfoId { get; set; }

            /// <summary>
            /// Подчасти родителя.
            /// </summary>
            public List<StepInfo> Infos { get; set; } = new List<StepInfo>();
            public void Assign(StepInfo other)
            {
                // The List copy constructor copies references, so the child StepInfo objects are
                // shared with the source rather than duplicated.
                Infos = new List<StepInfo>(other.Infos);
                Id = other.Id;
                Name = other.Name;
                IsEnabled = other.IsEnabled;
                SelectedInfoId = other.SelectedInfoId;
            }
        }
    }
}
