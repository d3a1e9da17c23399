/*
 * Builds the rim part of a wheel assembly and cuts it, together with a mating gear fragment, out
 * of the wheel blank. PrepareInput fills the Rim input from the wheel calculation at RimIndex, and
 * RunGenerator hands that input to HubGenerator. InsertInAssembly inserts the rim fragment and,
 * when a gear external operation is linked to the rim in full mode, also inserts, suppresses and
 * transforms the gear fragment; it then deletes stale fragments. ApplyBoolean subtracts the rim
 * and gear fragments. PrepareInput must fill Rim before the other overrides read it. Gear commands
 * are adjusted through GearUpdater callbacks that read the gear index PrepareGearFragment stores
 * in CurrentGearIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Worm;
namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Класс, который собирает фрагменты ступицы
    /// </summary>
    class RimFragmentEditor : FragmentEditorBase
    {
        /// <summary>
        /// Name given to the single base transformation group that TransformGearFragment rebuilds
        /// on the gear fragment, read from the plugin resources.
        /// </summary>
        protected static readonly string TransfGroupName = Properties.Resources.IDS_Wheel_RimFragmentTransfName;

        /// <summary>
        /// Входные данные генератора компоновок
        /// </summary>
        private GeneratorInput.Hub Rim { get; set; }

        /// <summary>
        /// Shared between PrepareGearFragment and the Prepare*Gear callbacks. PrepareGearFragment
        /// sets it right before calling GearUpdater, and the callbacks use it as the index into
        /// every per-gear list of the rim input. This is needed because the callback signatures
        /// carry only the pair object.
        /// </summary>
        int CurrentGearIndex { get; set; }
        /// <summary>
        /// Индекс ступицы
        /// </summary>
        private int RimIndex { get; set; } = -1;

        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="path">Путь прототипа</param>
        /// <param name="wheelOperation">Операция червячного колеса</param>
        /// <param name="calculation">Концепция червячного колеса</param>
        /// <param name="editorOptions">Опции редактора</param>
        /// <param name="masterDocument">Документ, из которого вызывается этот плагин</param>
        /// <param name="rimIndex">Индекс ступицы</param>
        public RimFragmentEditor(PrototypePath path, WheelOperation wheelOperation, WheelModelDataCalculation calculation, EditorOptions editorOptions, Document masterDocument, int rimIndex)
            : base(path, wheelOperation, calculation, editorOptions, masterDocument)
            => RimIndex = rimIndex;

        /// <summary>
        /// Подготовка ввода данных для генератора с данными спицы
        /// для комманд на плагинах, которых нужно рассчитывать внутри основного плагина
        /// </summary>
        /// <param name="document">Текущий документ</param>
        protected override bool PrepareInput(Document document)
        {
            /// <summary>
            /// Вернуть безопасный Id
            /// </summary>
            /// <param name="idsRims">Массив идентификаторов</param>
            /// <param name="index">Индекс</param>
            DetailID GetSafeId(List<DetailID> idsRims, int index) =>
                idsRims.IsValidIndex(index) ? idsRims[index] : new DetailID();

            // Returns false without building Rim or touching the shared input when the calculation
            // or document is missing.
            if (_calculation == null || document == null)
                return false;

            // The rim parameters come from the calculated assembly, while the fragment ids come
            // from the ids stored on the operation.
            WheelAssembly wheelAssembly = _calculation.WheelAssembly_wA;
            WheelOperationIds wheelOperationIds = _wheelOperation.Input.WheelOperationIds;

            // Id and Input are read with ElementAt, so RimIndex must be a valid index into
            // wheelAssembly.Rims, or ElementAt throws. Only FragmentId goes through GetSafeId,
            // which falls back to an empty DetailID when the stored id list is shorter.
            // HubSubAssemblyIndex -1 keeps the rim outside any hub sub-assembly index.
            Rim = new GeneratorInput.Hub()
            {
                WheelEntity = WheelEntity.Rim,
                EntityIndex = RimIndex,
                Id = wheelAssembly.Rims.ElementAt(RimIndex).Id,
                Input = wheelAssembly.Rims.ElementAt(RimIndex).Parameters,
                HubSubAssemblyIndex = -1,
                FragmentId = GetSafeId(wheelOperationIds.Rims, RimIndex)

            };
            // The rim reuses the hub input type and the hub prototype path; only the rim fragment
            // prefix differs from a hub.
            SetupPrototypePath(Rim, Properties.Resources.IDS_Wheel_FragmentPrefix_Rim, Properties.Resources.IDS_Constants_Wheel_HubPrototypePath, document);

            // Appends to the shared generator input, so each PrepareInput call adds one more rim
            // entry.
            _input.Rims.Add(Rim);
            // Success means Rim is now set, which RunGenerator, InsertInAssembly and ApplyBoolean
            // rely on.
            return true;
        }

        /// <summary>
        /// Запуск генератора компоновки
        /// </summary>
        protected override bool RunGenerator()
        {
            // The generator works on the Rim object filled by PrepareInput, so it edits that same
            // input instance.
            HubGenerator generator = new HubGenerator(Rim);
            generator.Edit();
            // Reports success unconditionally once Edit returns.
            return true;
        }

        //Вставка внешних объектов
        #region Внешние объекты

        /// <summary>
        /// Вставить зубчатое колесо
        /// </summary>
        /// <param name="gearIndex">Индекс зубчатого колеса</param>
        /// <param name="gearExternalOperation">Внешния операция</param>
        /// <param name="gearEntityIndex">Компонент сопряжения</param>
        /// <param name="document">Текущий документ</param>
        internal void InsertGearFragment(int gearIndex, ExternalOperation gearExternalOperation, int gearEntityIndex, Document document)
        {
            // Stays empty unless the switch below picks a relative path for the gear pair type.
            string fragmentPath = string.Empty;
            // Only step 0 is used for the rim; it indexes the per-gear, per-step lists.
            int stepIndex = 0;
            // Holds either an existing fragment found by id or the newly inserted one.
            Fragment3D rimFragment = null;

            // An entity index of -1 means no side of the gear pair is active, so nothing is
            // inserted.
            if (gearExternalOperation == null || gearEntityIndex == -1) return;

            // Вернуть объект фрагмента, если был построен в предыдущей операции
            ulong fragmentObjectId = _wheelOperation.Input.Rim.GearEntityIds.Get(gearIndex, stepIndex);
            // Zero means no gear fragment was recorded for this gear yet.
            if (fragmentObjectId != 0)
            {
                // If the recorded object still exists as a Fragment3D, it is reused as is. If it
                // was deleted or is of another type, execution falls through and a new fragment is
                // inserted.
                rimFragment = document.GetObjectById((ObjectId)fragmentObjectId) as Fragment3D;
                if (rimFragment != null)
                    return;
            }

            // Entity index 0 selects the first member of the pair (pinion or worm), and any other
            // index selects the second member (gear or wheel). For example, type 5 with index 1
            // takes WheelRelativeFragmentPath.
            switch (gearExternalOperation.TypeID)
            {
                case 1: // цилиндрическая передача
                    // The cast assumes ConstObject matches the type id; on a mismatch the
                    // following line dereferences null and throws.
                    GearPair _GearPair = gearExternalOperation.ConstObject as GearPair;
                    fragmentPath = gearEntityIndex == 0 ? _GearPair.Parameters.PinionRelativeFragmentPath : _GearPair.Parameters.GearRelativeFragmentPath;
                    break;

                case 4: // коническая передача
                    BevelGearPair _BevelGearPair = gearExternalOperation.ConstObject as BevelGearPair;
                    fragmentPath = gearEntityIndex == 0 ? _BevelGearPair.Parameters.PinionRelativeFragmentPath : _BevelGearPair.Parameters.WheelRelativeFragmentPath;
                    break;

                case 5: // червячная передача
                    WormGearPair _WormGearPair = gearExternalOperation.ConstObject as WormGearPair;
                    fragmentPath = gearEntityIndex == 0 ? _WormGearPair.Input.WormRelativeFragmentPath : _WormGearPair.Input.WheelRelativeFragmentPath;
                    break;

                default:
                    // Only type ids 1, 4 and 5 are handled; any other id throws.
                    throw new ArgumentOutOfRangeException(gearExternalOperation.TypeID.ToString(), gearExternalOperation.TypeID, null);
            }

            // Перепишем команду в режим только построения
            if (_wheelOperation.DocumentChangeHandler != null)
            {
                // Marks the gear command's parent data as build-only and ties it to the wheel
                // fragment object. This runs only with a change handler present, and it requires
                // WheelFragment to have a value.
                ParentInformation parentInformation = GearingAndJointHelper.GetParentInformationToBuild(
                    gearExternalOperation, gearEntityIndex);
                parentInformation.IsGeometryBuild = true;
                parentInformation.ParentFragmentObjectId = (ulong)_wheelOperation.WheelFragment.Value.ObjectId;
            }

            // If the gear prototype file is not found, no fragment is inserted and GearEntityIds
            // keeps its previous value.
            if (!DoesDocumentExist(GetFullPath(fragmentPath))) return;

            // The fragment is created from the relative path chosen above.
            rimFragment = new Fragment3D(fragmentPath, document);
            // Records the new fragment id for this gear and step. Later calls then reuse it, and
            // TransformGearFragment and ApplyBoolean find it by this id.
            _wheelOperation.Input.Rim.GearEntityIds.Set(gearIndex, stepIndex, (ulong)rimFragment.ObjectId);
        }

        /// <summary>
        /// Делает трансформацию детали, используя массив трансформаций
        /// </summary>
        /// <param name="gearIndex">Индекс зубчатого колеса</param>
        /// <param name="gearExternalOperation">Внешняя операция</param>
        /// <param name="gearEntityIndex">Компонент сопряжения</param>
        /// <param name="document">Текущий документ</param>
        internal void TransformGearFragment(int gearIndex, ExternalOperation gearExternalOperation, int gearEntityIndex, Document document)
        {
            // Step 0 matches the index InsertGearFragment wrote the fragment id under.
            int stepIndex = 0;

            // Same guard as InsertGearFragment, so a fragment is only transformed when one could
            // have been inserted.
            if (gearExternalOperation == null || gearEntityIndex == -1) return;

            // Вернуть фрагмент по ID
            Fragment3D gearFragment = document.GetObjectById((ObjectId)
                _wheelOperation.Input.Rim.GearEntityIds.Get(gearIndex, stepIndex)) as Fragment3D;
            // A zero id or a deleted fragment leaves nothing to transform.
            if (gearFragment == null) return;

            // Установка транформации для спицы
            gearFragment.Transformations.DeleteAllBaseTransfGroups();
            // All existing base groups are removed first, so calling this again replaces the
            // placement instead of stacking a second copy of every move and rotation.
            TransformationGroup transfGroup = gearFragment.Transformations.AddBaseTransfGroup();
            // The group name is taken from the resources so the group can be recognised in the
            // model tree.
            transfGroup.Name = TransfGroupName;

            // коэффициент реверса для коронного колеса
            double reverseCorectionK = _wheelOperation.Input.Rim.IsGearCrownReversed.Get(gearIndex, stepIndex) ? -1d : 1d;

            #region Трансформации детали коронного колеса

            // Starts at 0, so a pair type that does not set it adds no extra rotation.
            double GearRotation = 0;

            // Если колесо привязывается к заготовке с одной стороны, трансформация колеса меняется
            bool isLeadingBinding = _wheelOperation.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Rim, 
                gearIndex, BindingPosition.Start);
            // Вернуть значение опции перемещения колеса. если есть привязка к заготовке
            bool isGearMovedToWheel = 
                _wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(gearIndex, stepIndex) == 
                TypeOfBindingWithGear.MoveGearToWheel ? true : false;
            //При наличии привязки, относительное смещение для зубчатых колес осталось прежним
            double distanceFromTipToBottom =
                _wheelOperation.Input.Rim.DistanceFromTipToBottom.Parameters[gearIndex].Value;

            // Used only by the bevel case, where BevelGearOffset computes it.
            double deltaX = 0;

            // Written as a side effect of BevelGearOffset and used only in its not-moved, reversed
            // branch.
            double additionalReverseOffset = 0;
            // Computes the X shift of a bevel gear from the rim model data in four cases. Example
            // with RimOriginXValue 10, RimLength_rL 40, RimGearCrownXOffset 5, RimOriginGearXValue
            // 3 and ConeTopOriginXValue 2: moved and reversed gives 10+40-5=45; moved and not
            // reversed gives 10+5-3=12; not moved and reversed gives -10-5+2*2=-11; not moved and
            // not reversed gives 10+5=15.
            double BevelGearOffset(bool isBevelGearMovedToWheel, bool isReversed)
            {
                // Чтобы не терять координату относительную к ступице при перемещении, надо перепроверить 
                // дополнительное смещение для конического колеса при перевороте
                additionalReverseOffset = (
                    1 * 2 * _calculation.ModelData.RimModelDatas[gearIndex].ConeTopOriginXValue);

                // When the gear is moved to the wheel, the offset is measured from the rim origin
                // toward the crown on the side the gear faces.
                if (isBevelGearMovedToWheel)
                {
                    // Reversed: the offset is measured from the far end of the rim (origin plus
                    // length) back by the crown offset.
                    if (isReversed)
                    {
                        return _calculation.ModelData.RimModelDatas[gearIndex].RimOriginXValue +
                            _calculation.ModelData.RimModelDatas[gearIndex].RimLength_rL -
                            _calculation.ModelData.RimModelDatas[gearIndex].RimGearCrownXOffset;
                    }
                    else
                    {
                        // Not reversed: the crown offset is applied from the rim origin, minus the
                        // gear's own origin X.
                        return _calculation.ModelData.RimModelDatas[gearIndex].RimOriginXValue +
                            1 * _calculation.ModelData.RimModelDatas[gearIndex].RimGearCrownXOffset -
                            _calculation.ModelData.RimModelDatas[gearIndex].RimOriginGearXValue;
                    }
                }
                else
                {
                    // Without moving the gear to the wheel, reversal mirrors the origin and crown
                    // offset. It then adds twice the cone top X so the cone position relative to
                    // the rim is kept.
                    if (isReversed)
                    {
                        // Uses the additionalReverseOffset assigned at the start of this function.
                        return -1 * _calculation.ModelData.RimModelDatas[gearIndex].RimOriginXValue -
                          1 * _calculation.ModelData.RimModelDatas[gearIndex].RimGearCrownXOffset + additionalReverseOffset;
                    }
                    else
                    {
                        // Plain case: the rim origin plus the crown offset.
                        return _calculation.ModelData.RimModelDatas[gearIndex].RimOriginXValue +
                            _calculation.ModelData.RimModelDatas[gearIndex].RimGearCrownXOffset;
                    }
                }
            }

            // Each pair type builds its own order of moves and rotations; that order matters,
            // because each later step rotates about axes already moved and turned by the earlier
            // ones.
            switch (gearExternalOperation.TypeID)
            {
                // Cylindrical case: move to the rim origin, turn about Z by -90 (or +90 when
                // reversed, through reverseCorectionK), then apply the crown rotation about Y.
                case 1: // цилиндрическая передача
                    // Вернуть дополнительный поворот, чтобы выровнить чистовую деталь
                    GearRotation = _calculation.ModelData.RimModelDatas[gearIndex].AdditionalRotation;
                    // Поворот на 180град
                    if (_wheelOperation.Input.Rim.IsGearCrownReversed.Get(gearIndex, stepIndex))
                        GearRotation *= -1;

                    // Смещение на ширину до линии привязки
                    transfGroup.AddMoveTransf(TransformationCoordinate.X, _calculation.ModelData.RimModelDatas[gearIndex].RimOriginXValue);

                    // Поворот для заголовка зубчатого колеса
                    transfGroup.AddRotateTransf(TransformationCoordinate.Z, reverseCorectionK * -90);

                    // Only the RotateCrown positioning adds the Y rotation. Example with
                    // PositioningRotation 30 and AdditionalRotation 15: not reversed gives 45;
                    // reversed gives 30-15=15, because GearRotation was negated above.
                    if (_calculation.ModelData.RimModelDatas[gearIndex].GearPositioningType == GearPositioningType.RotateCrown)
                        transfGroup.AddRotateTransf(TransformationCoordinate.Y,
                            _calculation.ModelData.RimModelDatas[gearIndex].PositioningRotation + GearRotation);

                    // Cylindrical placement ends here; the bevel and worm cases below use their
                    // own offsets.
                    break;
                // ВАЖНО Посчитаем коронное колесо
                case 4: // коническая передача
                    // Вычисление смещения
                    deltaX = BevelGearOffset(isGearMovedToWheel, _wheelOperation.Input.Rim.IsGearCrownReversed.Get(gearIndex, stepIndex));

                    // Вычисление поворота
                    if (gearEntityIndex == 0)
                    {
                        // Вернуть дополнительный поворот, чтобы выровнить чистовую деталь
                        GearRotation = _calculation.ModelData.RimModelDatas[gearIndex].AdditionalRotation;
                    }
                    else
                    {
                        // Вернуть дополнительный поворот, чтобы выровнить чистовую деталь
                        GearRotation = _calculation.ModelData.RimModelDatas[gearIndex].AdditionalRotation;
                    }
                    // Read once and reused by the RotateCrown branches below.
                    double positioningRotation = _calculation.ModelData.RimModelDatas[gearIndex].PositioningRotation;
                    // Поворот на 180град
                    if (_wheelOperation.Input.Rim.IsGearCrownReversed.Get(gearIndex, stepIndex))
                    {
                        // Смещение на ширину до линии привязки
                        transfGroup.AddMoveTransf(TransformationCoordinate.X, deltaX);

                        //Реверс между зашёркой и фрагментом для отрисоки
                        GearRotation *= -1;
                        // Reversal mirrors the extra rotation and adds a half turn. For example,
                        // AdditionalRotation 15 becomes -15+180=165.
                        GearRotation += 180;

                        // Поворот для заголовка зубчатого колеса
                        transfGroup.AddRotateTransf(TransformationCoordinate.Y, -90);
                    }
                    else
                    {
                        // Смещение на ширину до линии привязки
                        transfGroup.AddMoveTransf(TransformationCoordinate.X, deltaX);
                        // Both branches move by the same deltaX and differ only in the Y turn: +90
                        // here, -90 when reversed.
                        transfGroup.AddRotateTransf(TransformationCoordinate.Y, 90);
                    }

                    // The Z rotation applies only for RotateCrown positioning; other positioning
                    // types keep just the move and the Y turn.
                    if (_calculation.ModelData.RimModelDatas[gearIndex].GearPositioningType == GearPositioningType.RotateCrown)
                    {
                        // Not moved to the wheel: the rotation includes AdditionalRotation,
                        // already adjusted for reversal.
                        if (!isGearMovedToWheel)
                        {
                            // Both branches pass the same angle because GearRotation already
                            // carries the reversal. For example, PositioningRotation 30 reversed
                            // with AdditionalRotation 15 gives 30+165=195.
                            if (_wheelOperation.Input.Rim.IsGearCrownReversed.Get(gearIndex, stepIndex))
                            {
                                // Reversed branch; the angle already includes the 180 degrees
                                // added above.
                                transfGroup.AddRotateTransf(TransformationCoordinate.Z, positioningRotation + GearRotation);
                            }
                            else
                            {
                                // Not reversed branch; the angle is PositioningRotation plus the
                                // unmodified AdditionalRotation.
                                transfGroup.AddRotateTransf(TransformationCoordinate.Z, positioningRotation + GearRotation);
                            }
                        }
                        else
                        {
                            // Moved to the wheel: AdditionalRotation is not used, and only
                            // reversal adds a half turn.
                            if (_wheelOperation.Input.Rim.IsGearCrownReversed.Get(gearIndex, stepIndex))
                            {
                                // For example, PositioningRotation 30 reversed gives 210.
                                transfGroup.AddRotateTransf(TransformationCoordinate.Z, positioningRotation + 180);
                            }
                            else
                            {
                                // Not reversed: only the positioning rotation is applied.
                                transfGroup.AddRotateTransf(TransformationCoordinate.Z, positioningRotation);
                            }
                        }
                    }

                    // Bevel placement ends here; the gear now sits at deltaX with its Y and
                    // optional Z turns applied.
                    break;

                // Worm case: X shift is half the rim length, sign-flipped when reversed, plus the
                // rim origin. With RimLength_rL 40 and RimOriginXValue 10 this gives 30, or -10
                // when reversed.
                case 5: // червячная передача
                    // Используем для младшей оси, т.к. при построении фрагмента на плагине делали поворот на 90
                    transfGroup.AddMoveTransf(TransformationCoordinate.X, reverseCorectionK * _calculation.ModelData.RimModelDatas[gearIndex].RimLength_rL / 2
                        + _calculation.ModelData.RimModelDatas[gearIndex].RimOriginXValue);

                    // Entity index 0 is the worm side (InsertGearFragment picks
                    // WormRelativeFragmentPath for it), so its crown rotation is about X; the
                    // wheel side uses Y after a -90 Z turn.
                    if (gearEntityIndex == 0)
                    {
                        // Вернуть дополнительный поворот, чтобы выровнить чистовую деталь
                        GearRotation = _calculation.ModelData.RimModelDatas[gearIndex].AdditionalRotation;

                        // A zero-degree Z rotation, so the worm side keeps its orientation before
                        // the optional X rotation.
                        transfGroup.AddRotateTransf(TransformationCoordinate.Z, 0);
                        // Only RotateCrown adds the positioning rotation plus AdditionalRotation
                        // about X.
                        if (_calculation.ModelData.RimModelDatas[gearIndex].GearPositioningType == GearPositioningType.RotateCrown)
                            transfGroup.AddRotateTransf(TransformationCoordinate.X,
                                _calculation.ModelData.RimModelDatas[gearIndex].PositioningRotation + GearRotation);
                    }

                    else
                    {
                        // Вернуть дополнительный поворот, чтобы выровнить чистовую деталь
                        GearRotation = _calculation.ModelData.RimModelDatas[gearIndex].AdditionalRotation;
                        // Перевернуть, чтоб черная железка встала на место
                        transfGroup.AddRotateTransf(TransformationCoordinate.Z, -90);

                        // Wheel side: the crown rotation is about Y and applied after the Z turn,
                        // again only for RotateCrown.
                        if (_calculation.ModelData.RimModelDatas[gearIndex].GearPositioningType == GearPositioningType.RotateCrown)
                            transfGroup.AddRotateTransf(TransformationCoordinate.Y,
                                _calculation.ModelData.RimModelDatas[gearIndex].PositioningRotation + GearRotation);
                    }
                    // Worm placement ends here; unlike the cylindrical and bevel cases, reversal
                    // affects only the X shift.
                    break;

                // Same set of supported type ids as InsertGearFragment.
                default:
                    // Any type id other than 1, 4 or 5 throws here, after the base group was
                    // already recreated empty.
                    throw new ArgumentOutOfRangeException(gearExternalOperation.TypeID.ToString(), gearExternalOperation.TypeID, null);
            }
            #endregion
        }

        /// <summary>
        /// Изменить первые плагинные коммнды для сопряжения
        /// </summary>
        /// <param name="gearExternalOperation">Внешняя операция, указывающая на плагинные коммнды в режиме для сопряжения</param>
        /// <param name="rimIndex">Индекс зубчатого колеса</param>
        /// <param name="stepIndex">Компонент сопряжения</param>
        private bool PrepareGearFragment(
            ExternalOperation gearExternalOperation, int rimIndex, int stepIndex)
        {
            // Without an external operation there is no gear command to adjust, so the method
            // reports false.
            if (gearExternalOperation == null) return false;

            // A new updater is created per call; the change handler may be null here unless the
            // caller checks it.
            GearUpdater gearUpdater = new GearUpdater();
            DocumentChangesHandler changeHandler = _wheelOperation.DocumentChangeHandler;

            // Must be set before the updater runs, because the callbacks below read it instead of
            // taking an index. Callers pass RimIndex here.
            CurrentGearIndex = rimIndex;

            // Dispatches on the same type ids as the insertion code, passing the matching callback
            // that edits the pair object in place.
            switch (gearExternalOperation.TypeID)
            {
                case 1: // цилиндрическая передача
                    gearUpdater.UpdateCylindricalGear(PrepareGear, gearExternalOperation, _editorOptions.Document,
                        changeHandler);
                    break;

                case 4: // коническая передача
                    gearUpdater.UpdateBevelGear(PrepareBevelGear, gearExternalOperation, _editorOptions.Document,
                        changeHandler);
                    break;

                case 5: // червячная передача
                    gearUpdater.UpdateWormGear(PrepareWormGear, gearExternalOperation, _editorOptions.Document,
                        changeHandler);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(gearExternalOperation.TypeID.ToString(), gearExternalOperation.TypeID, null);
            }

            // True means the matching update ran; unknown types throw instead of returning false.
            return true;
        }

        /// <summary>
        /// Подготовить зубчатое колесо
        /// </summary>
        /// <param name="gearPair">Передача зубчатым колесом</param>
        public void PrepareGear(ref GearPair gearPair)
        {
            // Step 0 indexes the per-gear binding lists, as in the insertion code.
            int stepIndex = 0;
            // Requires a non-null DocumentChangeHandler; InsertInAssembly calls
            // PrepareGearFragment only when one is set.
            Document document = _wheelOperation.DocumentChangeHandler.Document;

            // A gear already connected, or no request to recalculate connected proxies, leaves the
            // spur command in normal mode without changing its bindings.
            if (_wheelOperation.Input.Rim.IsGearConnected.Get(CurrentGearIndex, stepIndex)
                || !_wheelOperation.Input.HasToRecalculateConnectedProxies)
            {
                gearPair.Parameters.IsInSubcommandMode = false;
                return;
            }

            // The binding coordinate system is looked up by its stored id; the result is null if
            // no object is found or it is not a PointsLCS.
            PointsLCS gearBiPointsLCS = document.GetObjectById((ObjectId)
                _wheelOperation.Input.Rim.GearOnRimBindingLCSIds.Get(CurrentGearIndex, stepIndex)) as PointsLCS;

            // Points to the parent data of whichever pair member is active, so the dependency
            // flags below edit that member.
            ParentInformation parentInformation;
            // Active gear index 0 means the rim carries the pinion: binding, prototype mode and
            // parent data all use the first member. In subcommand mode the original mode is set
            // for the opposite member, the gear.
            if (_wheelOperation.Input.Rim.GetActiveGearIndex(CurrentGearIndex) == 0)
            {
                // Only the MoveGearToWheel binding rebinds the pinion to the rim's coordinate
                // system; other binding types leave the command's own binding.
                if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    gearPair.SetPinionBindingInPluginCommand(gearBiPointsLCS);
                }

                // The first object is switched to tooth-cavities mode.
                gearPair.Parameters.PrototypeMode.SetFirstObjectMode(
                    GearPrototypeMode.ToothCavities);
                parentInformation = gearPair.Parameters.OnPluginBindingParam.PinionParent;

                // In subcommand mode the opposite member, the gear, is returned to its original
                // mode.
                if (gearPair.Parameters.IsInSubcommandMode)
                    gearPair.Parameters.SetByOriginalMode(ToothType.Gear);
            }
            else
            {
                // Mirror of the pinion branch for the second member (the gear).
                if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    gearPair.SetGearBindingInPluginCommand(gearBiPointsLCS);
                }

                // The second object is switched to tooth-cavities mode.
                gearPair.Parameters.PrototypeMode.SetSecondObjectMode(
                    GearPrototypeMode.ToothCavities);
                parentInformation = gearPair.Parameters.OnPluginBindingParam.GearParent;

                // In subcommand mode the opposite member, the pinion, is returned to its original
                // mode.
                if (gearPair.Parameters.IsInSubcommandMode)
                    gearPair.Parameters.SetByOriginalMode(ToothType.Pinion);
            }

            // Hands the pair the operation's change handler after its parameters were edited.
            gearPair?.UpdateChangeHandler(_wheelOperation.DocumentChangeHandler);

            // The active member depends on the wheel only when the gear is moved to the wheel;
            // otherwise the flag is cleared, so a changed binding type is reflected on each pass.
            if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
            {
                parentInformation.IsDependent = true;
            }
            else
            {
                parentInformation.IsDependent = false;
            }

            // Stores the editor's external operation and the gear index in the parent data of the
            // active member.
            parentInformation.SetData(_editorOptions.ExternalOperation);
            // The selected id is the same index written to CurrentGearIndex by
            // PrepareGearFragment.
            parentInformation.SetSelectedId(CurrentGearIndex);
        }

        /// <summary>
        /// Подготовить коническое зубчатое колесо
        /// </summary>
        /// <param name="bevelGearPair">Передача коническими зубчатыми колёсами</param>
        public void PrepareBevelGear(ref BevelGearPair bevelGearPair)
        {
            // Same flow as PrepareGear, with bevel-specific binding calls and tooth types.
            int stepIndex = 0;
            // Again relies on the change handler being present.
            Document document = _wheelOperation.DocumentChangeHandler.Document;

            // A connected gear or no recalculation request only takes the command out of
            // subcommand mode.
            if (_wheelOperation.Input.Rim.IsGearConnected.Get(CurrentGearIndex, stepIndex)
                || !_wheelOperation.Input.HasToRecalculateConnectedProxies)
            {
                // The bevel pair is otherwise left untouched.
                bevelGearPair.Parameters.IsInSubcommandMode = false;
                return;
            }

            // Null when the stored id does not resolve to a PointsLCS.
            PointsLCS gearBiPointsLCS = document.GetObjectById((ObjectId)
                _wheelOperation.Input.Rim.GearOnRimBindingLCSIds.Get(CurrentGearIndex, stepIndex)) as PointsLCS;

            // Always assigned in one of the two branches below before use.
            ParentInformation parentInformation = null;
            // Index 0 makes the pinion the active member; otherwise the wheel is.
            if (_wheelOperation.Input.Rim.GetActiveGearIndex(CurrentGearIndex) == 0)
            {
                // Rebinding to the rim coordinate system happens only for MoveGearToWheel.
                if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) ==
                    TypeOfBindingWithGear.MoveGearToWheel)
                {
                    // Binds the bevel pinion to the rim's binding coordinate system.
                    bevelGearPair.SetPinionBindingInPluginCommand(gearBiPointsLCS);
                }

                // The first object is switched to tooth-cavities mode.
                bevelGearPair.Parameters.PrototypeMode.SetFirstObjectMode(
                    GearPrototypeMode.ToothCavities);
                // The pinion parent data receives the dependency flags below.
                parentInformation = bevelGearPair.Parameters.OnPluginBindingParam.PinionParent;

                // In subcommand mode the opposite member, the bevel wheel, is returned to its
                // original mode.
                if (bevelGearPair.Parameters.IsInSubcommandMode && !_wheelOperation.Input.Rim.IsGearConnected.Get(CurrentGearIndex, stepIndex))
                    bevelGearPair.Parameters.SetByOriginalMode(BevelToothType.Wheel);
            }
            else
            {
                // Mirror branch for the wheel member.
                if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) ==
                    TypeOfBindingWithGear.MoveGearToWheel)
                {
                    // Binds the bevel wheel to the rim's binding coordinate system.
                    bevelGearPair.SetWheelBindingInPluginCommand(gearBiPointsLCS);
                }

                // The second object is switched to tooth-cavities mode.
                bevelGearPair.Parameters.PrototypeMode.SetSecondObjectMode(
                    GearPrototypeMode.ToothCavities);

                // The gear parent data receives the dependency flags below.
                parentInformation = bevelGearPair.Parameters.OnPluginBindingParam.GearParent;

                // In subcommand mode the opposite member, the bevel pinion, is returned to its
                // original mode.
                if (bevelGearPair.Parameters.IsInSubcommandMode && !_wheelOperation.Input.Rim.IsGearConnected.Get(CurrentGearIndex, stepIndex))
                    bevelGearPair.Parameters.SetByOriginalMode(BevelToothType.Pinion);
            }

            // IsDependent is true only for MoveGearToWheel.
            if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
            {
                // The active bevel member now depends on the wheel.
                parentInformation.IsDependent = true;
            }
            else
            {
                // Cleared for any other binding type.
                parentInformation.IsDependent = false;
            }

            // Same parent data update as in PrepareGear.
            parentInformation.SetData(_editorOptions.ExternalOperation);
            // Stores the current gear index as the selected id.
            parentInformation.SetSelectedId(CurrentGearIndex);
        }

        /// <summary>
        /// Подготовить червячное колесо
        /// </summary>
        /// <param name="wormGearPair">Передача червячным колесом</param>
        public void PrepareWormGear(ref WormGearPair wormGearPair)
        {
            // Same flow as PrepareGear; for worm pairs the first member is the worm.
            int stepIndex = 0;
            // Relies on the change handler being present.
            Document document = _wheelOperation.DocumentChangeHandler.Document;

            // Leaves subcommand mode and returns when the gear is connected or no recalculation is
            // requested.
            if (_wheelOperation.Input.Rim.IsGearConnected.Get(CurrentGearIndex, stepIndex)
                || !_wheelOperation.Input.HasToRecalculateConnectedProxies)
            {
                // The worm pair is otherwise left untouched.
                wormGearPair.Input.IsInSubcommandMode = false;
                return;
            }

            // Null when the stored id does not resolve to a PointsLCS.
            PointsLCS gearBiPointsLCS = document.GetObjectById((ObjectId)
                _wheelOperation.Input.Rim.GearOnRimBindingLCSIds.Get(CurrentGearIndex, stepIndex)) as PointsLCS;

            // Always assigned in one of the two branches below before use.
            ParentInformation parentInformation = null;
            // Index 0 makes the worm the active member; otherwise the worm wheel is.
            if (_wheelOperation.Input.Rim.GetActiveGearIndex(CurrentGearIndex) == 0)
            {
                // Rebinding happens only for MoveGearToWheel.
                if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex)
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    // Binds the worm to the rim's binding coordinate system.
                    wormGearPair.SetWormBindingInPluginCommand(gearBiPointsLCS);
                }

                // The first object is switched to tooth-cavities mode.
                wormGearPair.Input.PrototypeMode.SetFirstObjectMode(
                    GearPrototypeMode.ToothCavities);
                // The first member's parent data is stored under PinionParent.
                parentInformation = wormGearPair.Input.OnPluginBindingParam.PinionParent;

                // The opposite member, the worm wheel, is returned to its original mode.
                if (wormGearPair.Input.IsInSubcommandMode)
                    wormGearPair.Input.SetByOriginalMode(TFlex.Gears.Worm.WormToothType.Wheel);
            }
            else
            {
                // Mirror branch for the worm wheel.
                if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex)
                    == TypeOfBindingWithGear.MoveGearToWheel)
                {
                    // Binds the worm wheel to the rim's binding coordinate system.
                    wormGearPair.SetWheelBindingInPluginCommand(gearBiPointsLCS);
                }

                // The second object is switched to tooth-cavities mode.
                wormGearPair.Input.PrototypeMode.SetSecondObjectMode(
                    GearPrototypeMode.ToothCavities);
                // The wheel member's parent data is stored under GearParent.
                parentInformation = wormGearPair.Input.OnPluginBindingParam.GearParent;

                // The opposite member, the worm, is returned to its original mode.
                if (wormGearPair.Input.IsInSubcommandMode)
                    wormGearPair.Input.SetByOriginalMode(TFlex.Gears.Worm.WormToothType.Worm);
            }

            // IsDependent follows the binding type, as for the other pairs.
            if (_wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(CurrentGearIndex, stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
            {
                // The active worm member now depends on the wheel.
                parentInformation.IsDependent = true;
            }
            else
            {
                // Cleared for any other binding type.
                parentInformation.IsDependent = false;
            }

            // Stores the editor's external operation in the parent data.
            parentInformation.SetData(_editorOptions.ExternalOperation);
            // Stores the current gear index as the selected id.
            parentInformation.SetSelectedId(CurrentGearIndex);
        }
        #endregion Внешние объекты

        /// <summary>
        /// Inserts the rim fragment, optionally prepares and inserts the gear fragment, then
        /// deletes every fragment that is no longer wanted. Relies on Rim having been filled by
        /// PrepareInput.
        /// </summary>
        protected override bool InsertInAssembly(Document document)
        {
            // Step 0 is used for all per-gear lists here.
            int stepIndex = 0;
            // Collects the fragments that must survive the cleanup below: the rim fragment and, in
            // full mode, the gear fragment.
            List<Fragment3D> actualFragmentsInDocument = new List<Fragment3D>();
            // Snapshot taken before inserting anything, so fragments created later in this method
            // are never candidates for deletion.
            List<ModelObject> allModelObjectsInDocument = document.GetObjects().Where(o => o is Fragment3D).ToList();
            // Deletions are gathered and applied in one call at the end.
            ObjectArray arrayToDelete = new ObjectArray();
            // The visibility variable later drives the suppression of the gear fragment.
            Variable visibilityVariable = GetVisibilityVariable(document);

            //Внешние объекты
            //Добавить фрагменты зубчатого колеса
            void AddGearFragments()
            {
                // May be null when no gear operation is linked to this rim.
                ExternalOperation externalOperation =
                   _wheelOperation.GetGearExternalOperation(_masterDocument, RimIndex, stepIndex);

                // The active gear index doubles as the pair entity index: 0 inserts the first
                // member's fragment.
                if (externalOperation != null)
                    InsertGearFragment(RimIndex, externalOperation,
                        _wheelOperation.Input.Rim.GetActiveGearIndex(RimIndex), document);

                // Looked up by the stored id, so an existing fragment is kept even when no
                // external operation was found.
                Fragment3D rimGearFragment = document.GetObjectById(
                    (ObjectId)_wheelOperation.Input.Rim.GearEntityIds.Get(RimIndex, stepIndex)) as Fragment3D;
                // Without a gear fragment there is nothing to keep, suppress or transform.
                if (rimGearFragment == null)
                    return;
                // Marks the gear fragment as wanted, so the cleanup does not delete it.
                actualFragmentsInDocument.Add(rimGearFragment);

                // Вместо того чтобы удлять лишние фрагменты, лучше просто скрыть их.
                MachineryFragmentManager.SetAndReturnIntAttribute(ref rimGearFragment, ShaftBooleansManager.FragmentAttributeNameBase, 0, "");

                // Suppression is tied to the visibility variable rather than fixed.
                rimGearFragment.Suppression = new Suppression(visibilityVariable);

                // Placement is rebuilt on each pass; TransformGearFragment replaces the previous
                // transformation group.
                if (externalOperation != null)
                    TransformGearFragment(RimIndex, externalOperation, 
                        _wheelOperation.Input.Rim.GetActiveGearIndex(RimIndex), document);
            }

            //Запись фрагментов на удаление
            void AddToDeleteGearFragments()
            {
                // Если координаты для связанного колеса устанавлены, то значит объект будет
                // построен в этом плагине, поэтому надо найти и удалить
                if (_wheelOperation.GetGearExternalOperation(_masterDocument, RimIndex, stepIndex) == null &&
                    _wheelOperation.Input.Rim.GearEntityIds.Get(RimIndex, stepIndex) != 0)
                {
                    // Reached only when no gear operation is linked but an id is still stored; the
                    // stale fragment is deleted.
                    ModelObject gearRimFragmentObject
                        = document.GetObjectById((ObjectId)_wheelOperation.Input.Rim.GearEntityIds.Get(RimIndex, stepIndex));
                    // The stored object may already be gone; then only the id is reset.
                    if (gearRimFragmentObject != null)
                    {
                        // Queued for deletion together with the other stale fragments.
                        arrayToDelete.Add(gearRimFragmentObject);
                    }
                    // Resetting the id to 0 makes a later InsertGearFragment insert a fresh
                    // fragment.
                    _wheelOperation.Input.Rim.GearEntityIds.Set(RimIndex, stepIndex, 0);
                }

                // Any fragment from the snapshot that is neither the rim fragment nor marked as
                // wanted is deleted. In non-full mode this includes a gear fragment that already
                // existed, because AddGearFragments did not run.
                foreach (ModelObject modelObject in allModelObjectsInDocument)
                {
                    // The snapshot already holds only Fragment3D objects, so this cast succeeds
                    // for every entry.
                    Fragment3D fragment = modelObject as Fragment3D;
                    // Rim.Fragment is excluded explicitly in addition to being in the wanted list.
                    if (fragment != null && fragment != Rim.Fragment && !actualFragmentsInDocument.Contains(fragment))
                        arrayToDelete.Add(fragment);
                }
                
            }

            // The rim fragment is inserted first, so it is in the wanted list before any cleanup
            // runs.
            InsertMainFragment(document, Rim);
            // Keeps the rim fragment out of the deletion list.
            actualFragmentsInDocument.Add(Rim.Fragment);
            // A zero stored id is filled from the rim's fragment id, so later passes keep the
            // first id.
            if (_wheelOperation.Input.WheelOperationIds.Rims.ElementAt(RimIndex).Id == 0)
                _wheelOperation.Input.WheelOperationIds.Rims.ElementAt(RimIndex).Id = Rim.FragmentId.Id;

            // Looked up again here; the local functions above repeat the same lookup.
            ExternalOperation gearExternalOperation =
                _wheelOperation.GetGearExternalOperation(_masterDocument, RimIndex, stepIndex);
            // With no gear operation linked, only the cleanup below runs.
            if (gearExternalOperation != null)
            {
                // Если режим совместимости и колесо неберется из библиотеки, надо изменить первые плагинные операции
                if (_wheelOperation.DocumentChangeHandler != null &&
                    !_wheelOperation.Input.Rim.IsGearConnected.Get(RimIndex, stepIndex))
                {
                    // Если режим совместимости и колесо неберется из библиотеки, надо изменить первые плагинные операции
                    PrepareGearFragment(gearExternalOperation, RimIndex, stepIndex);
                }

                // The gear fragment is inserted only in full mode; otherwise it is handled only by
                // the cleanup.
                if (_wheelOperation.Input.Model.AreConnectedEntitiesInFullMode)
                {
                    // Inserts, suppresses and transforms the gear fragment.
                    AddGearFragments();
                }
            }
            // Запись в массив удаления фрагментов
            AddToDeleteGearFragments();

            // Deletes everything queued above in a single call.
            document.DeleteObjects(arrayToDelete, new DeleteOptions(true));

            // Refreshes file links that are out of date after the fragments were inserted and
            // deleted.
            document.FileLinks.RefreshNonActual();

            // Always reports success once the deletions are issued.
            return true;
        }

        /// <summary>
        /// Subtracts the rim fragment and, in full mode, the gear fragment from the blank through
        /// one boolean operation stored per rim in GearBoolId.
        /// </summary>
        protected override bool ApplyBoolean(Document document)
        {
            // Step 0 matches the index under which the gear fragment id was stored.
            int stepIndex = 0;
            // Created for this document; its DeleteUnusedCommands runs only after the boolean
            // succeeds.
            BooleanCommandHandler commandHandler = new BooleanCommandHandler(document);

            // With no gear operation linked there is nothing to cut, which counts as success.
            if (_wheelOperation.GetGearExternalOperation(_masterDocument, RimIndex, stepIndex) == null)
                return true;

            // Фрагменты для вычитания из заготовки - фрагмент привязки и фрагмент пустого зубчатого колеса
            Fragment3D gearRimFragment = document.GetObjectById(
                (ObjectId)_wheelOperation.Input.Rim.GearEntityIds.Get(RimIndex, stepIndex)) as Fragment3D;
            // The gear id may be 0 when no gear fragment was inserted. Index 1 of this list is
            // always the gear entry, which the next block relies on.
            List<ulong> cutters = new List<ulong>
            {
                Rim.FragmentId.Id,
                _wheelOperation.Input.Rim.GearEntityIds.Get(RimIndex, stepIndex)
            };

            //Если не надо прописывать стандартный КОЗ
            if (!_wheelOperation.Input.Model.AreConnectedEntitiesInFullMode)
            {
                // Outside full mode only the rim fragment is kept as a cutter.
                cutters.RemoveAt(1);
                // The gear fragment is suppressed only if one exists.
                if (gearRimFragment != null)
                {
                    // Suppressing the gear fragment keeps it out of the displayed model.
                    gearRimFragment.Suppression = true;
                }

            }
            // Достать фрагметы из внешнего плагина
            AddExtraFragment(document, cutters, gearRimFragment != null);

            // Вычитание фрагментов ступицы и зубчатого колеса из заготовки
            if (!ApplyBoolean(document, commandHandler, _wheelOperation.Input.WheelOperationIds.GearBoolId, RimIndex,
                    cutters, BooleanOperation.FunctionType.Subtraction, BooleanOperation.FittingType.General, 0, true))
                return false;

            // Changes are applied before diagnostics are read, so errors from the new boolean are
            // visible.
            document.ApplyChanges();

            // Any diagnostic on this rim's boolean operation counts as failure; GearBoolId must
            // have an entry at RimIndex.
            if (document.Diagnostics.Where(it => it.Object.ObjectId ==
                (ObjectId)_wheelOperation.Input.WheelOperationIds.GearBoolId.ElementAt(RimIndex).Id).
                    FirstOrDefault() != null)
                return false;

            // Unused commands are removed only after the boolean succeeded without diagnostics.
            commandHandler.DeleteUnusedCommands(document);
            // Reports success once the cut and cleanup are done.
            return true;
        }
    }
}
