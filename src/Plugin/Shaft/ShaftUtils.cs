using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft {
    internal static class ShaftUtils {
        #region Параметры ступенек вала

        /// <summary>
        /// Copies the standard value into the model parameter while keeping the parameter's own
        /// UseValue flag, so applying a standard does not switch it between default and user value.
        /// </summary>
        public static void AssignStandardDimensions(this DoubleDefaultUnitParameter modelData, DoubleUnitParameter standardData) {
            modelData.Assign(standardData, modelData.UseValue);
        }

        public static void AssignStandardDimensions(this DoubleDefaultVarParameter modelData, DoubleParameter standardData) {
            modelData.Assign(standardData, modelData.UseValue);
        }

        #endregion

        #region Типы валов

        /// <summary>
        /// Whatever was in oldIds but is absent from newIds is appended to toDelete, then oldIds is
        /// replaced with newIds in their given order. newIds is materialised once so a lazy
        /// sequence is not enumerated twice. Duplicates in newIds are kept.
        /// </summary>
        public static void UpdateIds<T>(ref List<T> toDelete, List<T> oldIds, IEnumerable<T> newIds) {
            List<T> newIdsList = newIds.ToList();
            toDelete.AddRange(oldIds.Except(newIdsList));
            oldIds.Clear();
            oldIds.AddRange(newIdsList);
        }

        /// <summary>
        ///     Для указанного значения из параметров валов возвращает размерность.
        /// </summary>
        public static Unit GetDefaultUnit(this ShaftGeometryParameters param) {
            // Every shaft parameter listed except the cone and rotation angles is reported in
            // millimetres, including SideNumber. Any value not listed gets null, so callers must
            // allow for a parameter with no unit.
            switch (param) {
                case ShaftGeometryParameters.StepLength:
                case ShaftGeometryParameters.StartBindingOffset:
                case ShaftGeometryParameters.EndBindingOffset:
                case ShaftGeometryParameters.DiameterConeRight:
                case ShaftGeometryParameters.DiamterConeLeft:
                case ShaftGeometryParameters.OuterDiameter:
                case ShaftGeometryParameters.InternalDiameter:
                case ShaftGeometryParameters.SideNumber:
                case ShaftGeometryParameters.EntityLength:
                case ShaftGeometryParameters.GeometryBeginOffset:
                    return StandardUnits.Length.Millimeter;
                case ShaftGeometryParameters.ConeAngle:
                case ShaftGeometryParameters.RotationAngle:
                    return StandardUnits.Angle.Degree;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Sums the contribution of every section that covers coord; sections that return null for
        /// that coordinate add nothing. With an empty list, or no section covering coord, the
        /// result is 0.
        /// </summary>
        public static double InertiaMoment(List<ShaftSection> sections, double coord) {
            double moment = 0;
            foreach (ShaftSection header in sections) {
                double? headerMoment = header.GetInertiaMomentByCoordinate(coord);
                if (headerMoment != null) {
                    moment += headerMoment.Value;
                }
            }

            return moment;
        }

        /// <summary>
        /// Очищает поле ввода пользовательских данных, если оно неактивно.
        /// </summary>
        /// <param name="numeric">Поле ввода численных данных</param>
        public static void CheckUserParameter(this NumericInputControl numeric, InputParameter parameter,
            bool releaseReference = false) {
            // The variable reference is released when the field is disabled or when a release is
            // forced. The field's own variable is cleared only when forced, with events suppressed
            // so clearing it does not fire change handlers.
            if (!numeric.IsEnabled || releaseReference) {
                parameter?.VariableHolder?.ReleaseReference();
            }

            if (releaseReference) {
                using (numeric.SuppressEvents()) {
                    numeric.Variable = null;
                }
            }
        }

        /// <summary>
        /// Builds interval text such as "[0;10)" from 0, 10, true, false. An infinite bound always
        /// gets a round bracket, even when it is marked as included. The numbers go through
        /// Convert.ToString, so the decimal separator follows the current culture.
        /// </summary>
        internal static string NumericHintGeneration(double startValue, double endValue, bool startIncluded, bool endIncluded) {
            char startLimit = '(';
            char endLimit = ')';
            char divider = ';';

            if (startIncluded) {
                if (startValue != double.PositiveInfinity && startValue != double.NegativeInfinity) {
                    startLimit = '[';
                }
            }

            if (endIncluded) {
                if (endValue != double.PositiveInfinity && endValue != double.NegativeInfinity) {
                    endLimit = ']';
                }
            }

            return startLimit + System.Convert.ToString(startValue) + divider + System.Convert.ToString(endValue) + endLimit;
        }

        /// <summary>
        /// Generates hints as strings using provided Range object instead of min and max values.
        /// </summary>
        /// <param name="rng">Returns Range object to proceed the literalNumeric builder with.</param>
        /// <param name="startIncluded">Indicates whether or not the left limit is included </param>
        /// <param name="endIncluded">Indicates whether or not the right limit is included</param>
        /// <returns>String representation of valid range.</returns>
        internal static string NumericHintGeneration(Range rng, bool startIncluded, bool endIncluded) {
            // Same rule as the min/max overload, with the bounds taken from rng.Min and rng.Max.
            double startValue = rng.Min;
            double endValue = rng.Max;
            char startLimit = '(';
            char endLimit = ')';
            char divider = ';';

            if (startIncluded) {
                if (startValue != double.PositiveInfinity && startValue != double.NegativeInfinity) {
                    startLimit = '[';
                }
            }

            if (endIncluded) {
                if (endValue != double.PositiveInfinity && endValue != double.NegativeInfinity) {
                    endLimit = ']';
                }
            }

            return startLimit + System.Convert.ToString(startValue) + divider + System.Convert.ToString(endValue) + endLimit;
        }

        /// <summary>
        /// Makes literalNumerics and lockedValues for steps. Shifts values by provided actualNumericValue.
        /// </summary>
        /// <param name="startValue">Left limit of the range which later will be builded.</param>
        /// <param name="endValue">Right limit of the range which later will be builded.</param>
        /// <param name="startIncluded">Indicates whether or not the left limit is included </param>
        /// <param name="endIncluded">Indicates whether or not the right limit is included</param>
        /// <param name="actualNumericValue">Value added to the right limit</param>
        /// <param name="excludePrecision">Maximum value to exclude included enddpoints</param>
        internal static (Range, string) NumericHintRangeGenerationForInternalSteps(double actualNumericValue, double startValue, double endValue, bool startIncluded, bool endIncluded, double excludePrecision = 0.0001) {
            char startLimit = '(';
            char endLimit = ')';
            char divider = ';';

            if (startIncluded) {
                if (startValue != double.PositiveInfinity && startValue != double.NegativeInfinity) {
                    startLimit = '[';
                }
            }

            if (endIncluded) {
                if (endValue != double.PositiveInfinity && endValue != double.NegativeInfinity) {
                    endLimit = ']';
                }
            }

            // The upper bound is shifted by actualNumericValue in both the text and the range. For
            // example, start 2, end 5, shift 3, both ends excluded: the text is "(2;8)" and the
            // range is 2.0001 to 7.9999.
            string builder = startLimit + System.Convert.ToString(startValue) + divider + System.Convert.ToString(endValue + actualNumericValue) + endLimit;
            double rangeMin = startValue;
            double rangeMax = endValue + actualNumericValue;
            // An open end is narrowed by excludePrecision so that a closed Range check rejects the
            // boundary value itself. An infinite bound stays infinite.
            if (!startIncluded) {
                rangeMin += excludePrecision;
            }

            if (!endIncluded) {
                rangeMax -= excludePrecision;
            }

            return (new Range(rangeMin, rangeMax), builder);
        }

        /// <summary>
        /// Makes literalNumerics and range for steps.
        /// </summary>
        /// <param name="startValue">Left limit of the range which later will be builded.</param>
        /// <param name="endValue">Right limit of the range which later will be builded.</param>
        /// <param name="startIncluded">Indicates whether or not the left limit is included </param>
        /// <param name="endIncluded">Indicates whether or not the right limit is included</param>
        /// <param name="excludePrecision">Maximum value to exclude included enddpoints</param>
        internal static (Range, string) NumericHintRangeGeneration(double startValue, double endValue, bool startIncluded, bool endIncluded, double excludePrecision = 0.00001) {
            char startLimit = '(';
            char endLimit = ')';
            char divider = ';';

            if (startIncluded) {
                if (startValue != double.PositiveInfinity && startValue != double.NegativeInfinity) {
                    startLimit = '[';
                }
            }

            if (endIncluded) {
                if (endValue != double.PositiveInfinity && endValue != double.NegativeInfinity) {
                    endLimit = ']';
                }
            }

            // With both ends excluded and the default precision, 0 and 10 give "(0;10)" and a
            // range of 0.00001 to 9.99999. An interval narrower than twice the precision ends up
            // with Min above Max.
            string builder = startLimit + System.Convert.ToString(startValue) + divider + System.Convert.ToString(endValue) + endLimit;
            double rangeMin = startValue;
            double rangeMax = endValue;
            if (!startIncluded) {
                rangeMin += excludePrecision;
            }

            if (!endIncluded) {
                rangeMax -= excludePrecision;
            }

            return (new Range(rangeMin, rangeMax), builder);
        }

        /// <summary>
        ///     Привязывает начало ступени вала к заданному узлу.
        /// </summary>
        /// <param name="currentStep">Ступень для привязки</param>
        /// <param name="objectValue">Объект для привязки</param>
        /// <typeparam name="T">Тип узла</typeparam>
        internal static void HandleStartNodeOnShaftSteps<T>(ShaftStepInput currentStep, T objectValue)
            where T : Node3D {
            ulong objectId = TFlexUtils.GetObjectId(objectValue);
            ShaftEdgeBindingInfoBase edgeInfo = currentStep.Body.StartBindingInfo;

            // An object with id 0 is ignored and the binding stays as it was.
            if (objectId == 0) {
                return;
            }

            // Rebinding the edge to the LCS it is already bound to only refreshes the binding
            // instead of creating a new one. The same check is used for node bindings, where it
            // compares the node's id with BindingLCSId.
            if (edgeInfo is ShaftEdgeBindingInfo_ToLCS { BindingLCSId: var lcsId } && lcsId == objectId) {
                edgeInfo.Update();
                return;
            }

            ShaftStepEdgeBindingManager.InitNodeEdgeBind(objectValue, currentStep, EdgeOfShaftStep.Start);
        }

        /// <summary>
        ///     Привязывает конец ступени вала к заданному узлу.
        /// </summary>
        /// <param name="currentStep">Ступень для привязки</param>
        /// <param name="objectValue">Объект для привязки</param>
        /// <typeparam name="T">Тип узла</typeparam>
        internal static void HandleEndNodeOnShaftSteps<T>(ShaftStepInput currentStep, T objectValue) where T : Node3D {
            ulong objectId = TFlexUtils.GetObjectId(objectValue);
            ShaftEdgeBindingInfoBase edgeInfo = currentStep.Body.EndBindingInfo;

            if (objectId == 0) {
                return;
            }

            if (edgeInfo is ShaftEdgeBindingInfo_ToLCS { BindingLCSId: var lcsId } && lcsId == objectId) {
                edgeInfo.Update();
                return;
            }

            ShaftStepEdgeBindingManager.InitNodeEdgeBind(objectValue, currentStep, EdgeOfShaftStep.End);
        }

        /// <summary>
        ///     Привязывает начало ступени вала к указанной ЛСК.
        /// </summary>
        /// <param name="currentStep">Ступень для привязки</param>
        /// <param name="objectValue">Объект для привязки</param>
        /// <typeparam name="T">Тип ЛСК</typeparam>
        internal static void HandleStartLCSOnShaftSteps<T>(ShaftStepInput currentStep, T objectValue) where T : LCS {
            ulong objectId = TFlexUtils.GetObjectId(objectValue);
            ShaftEdgeBindingInfoBase edgeInfo = currentStep.Body.StartBindingInfo;

            if (objectId == 0) {
                return;
            }

            if (edgeInfo is ShaftEdgeBindingInfo_ToLCS { BindingLCSId: var lcsId } && lcsId == objectId) {
                edgeInfo.Update();
                return;
            }

            ShaftStepEdgeBindingManager.InitLCSBind(objectValue, currentStep, EdgeOfShaftStep.Start);
        }

        /// <summary>
        ///     Привязывает конец ступени вала к указанной ЛСК.
        /// </summary>
        /// <param name="currentStep">Ступень для привязки</param>
        /// <param name="objectValue">Объект для привязки</param>
        /// <typeparam name="T">Тип ЛСК</typeparam>
        internal static void HandleEndLCSOnShaftSteps<T>(ShaftStepInput currentStep, T objectValue) where T : LCS {
            ulong objectId = TFlexUtils.GetObjectId(objectValue);
            ShaftEdgeBindingInfoBase edgeInfo = currentStep.Body.EndBindingInfo;

            if (objectId == 0) {
                return;
            }

            if (edgeInfo is ShaftEdgeBindingInfo_ToLCS { BindingLCSId: var lcsId } && lcsId == objectId) {
                edgeInfo.Update();
                return;
            }

            ShaftStepEdgeBindingManager.InitLCSBind(objectValue, currentStep, EdgeOfShaftStep.End);
        }

        /// <summary>
        ///     Меняет ключ ссылки в БД для объектов вала.
        /// </summary>
        /// <param name="array">Обновляемый массив</param>
        /// <param name="oldId">Старый ключ</param>
        /// <param name="newId">Новый ключ</param>
        /// <typeparam name="T">Тип объекта</typeparam>
        public static void ShaftStepIdChanged<T>(this ReferenceArrayHolder<T> array, int oldId, int newId)
            where T : Object3D {
            T buffer = array.GetValue(oldId);
            array.SetReference(null, oldId);
            array.SetReference(buffer, newId);
        }

        internal static void SaveObjectToHolder(Object3D object3D, ShaftStepModificationInput modificationInput, ReferenceArrayHolder<ExternalOperation> arrayHolder, int stepId, DocumentChangesHandler docHandler)
        {
            // Only reads the change state; the method changes nothing.
            bool isChanging = docHandler?.IsChanging == true;
        }

        /// <summary>
        ///     Обрабатывает ситуацию привязки к исходному профилю численными параметрами начала ступени вала.
        /// </summary>
        /// <param name="numeric">Поле ввода численных параметров</param>
        /// <param name="currentStep">Ступень вала</param>
        /// <param name="isSaved">Флаг, сообщающий о завершенности операции "Вал" и заполнении обязательных полей формы вала</param>
        internal static void HandleStartNumericData(NumericInputControl numeric, ShaftStepInput currentStep, bool isSaved) {
            // The step's own start offset is always refreshed. The previous step's end offset is
            // refreshed only once the shaft is saved, because both offsets describe the same joint
            // between the steps.
            numeric.UpdateData(currentStep.Body.StartBindingInfo.BindingOffset, isSaved, true);
            if (!isSaved) {
                return;
            }

            ShaftStepInput previousStep = currentStep.Previous;
            if (previousStep != null) {
                numeric.UpdateData(previousStep.Body.EndBindingInfo.BindingOffset, isSaved, true);
            }
        }

        /// <summary>
        ///     Обрабатывает ситуацию привязки к исходному профилю численными параметрами конца ступени вала.
        /// </summary>
        /// <param name="numeric">Поле ввода численных параметров</param>
        /// <param name="currentStep">Ступень вала</param>
        /// <param name="isSaved">Флаг, сообщающий о завершенности операции "Вал" и заполнении обязательных полей формы вала</param>
        internal static void HandleEndNumericData(NumericInputControl numeric, ShaftStepInput currentStep, bool isSaved) {
            // The step's own end offset is always refreshed. Once the shaft is saved, the next
            // step's start offset is refreshed as well, because both describe the same shared
            // edge.
            numeric.UpdateData(currentStep.Body.EndBindingInfo.BindingOffset, isSaved, true);

            if (!isSaved) {
                return;
            }

            ShaftStepInput nextStep = currentStep.Next;
            if (nextStep != null) {
                numeric.UpdateData(nextStep.Body.StartBindingInfo.BindingOffset, isSaved, true);
            }
        }

        internal static T GetObjectByAttribute<T>(string attributeName, Document doc) where T : ModelObject {
            return doc?.GetObjectByAttribute<T>(attributeName);
        }

        #region Для валов

        #region Логические операции

        internal static void FillBooleanSecondOperandsForExternalOperations(Document document, Document assembly,
            ShaftOperation shaftOper, BooleanOperation boolOper) {
            // Collects the fragment of every step whose connected proxy object is an
            // ExternalOperation. Steps with no such operation, or no resolvable fragment, are
            // skipped.
            List<Fragment3D> FindAllExternalOperationFragments(Document shaftDoc, StepList steps) {
                List<Fragment3D> fragments = new List<Fragment3D>();
                foreach (ShaftStepInput step in steps.List) {
                    ExternalOperation externalOperation = shaftDoc.GetObjectById((ObjectId)step.Modification.ConnectedProxyObjectId) as ExternalOperation;
                    if (externalOperation != null) {
                        ParentInformation parentInformation =
                            GearingAndJointHelper.GetParentInformationToBuild(externalOperation, step.Modification.EntityNumber);
                        Fragment3D fragmentOperation = shaftDoc.GetObjectById((ObjectId)parentInformation.FragmentObjectId) as Fragment3D;
                        if (fragmentOperation != null) {
                            fragments.Add(fragmentOperation);
                        }
                    }
                }
                return fragments;
            }

            StepList outerSteps = shaftOper.Input.Geometry.OuterShaftSteps;
            StepList internalSteps = shaftOper.Input.Geometry.InternalShaftSteps;

            List<Fragment3D> operationsOuter = FindAllExternalOperationFragments(document, outerSteps);
            List<Fragment3D> operationsInternal = FindAllExternalOperationFragments(document, internalSteps);

            // The operand list is rebuilt from scratch: outer steps first, then internal steps.
            boolOper.SecondOperands.Clear();
            foreach (Fragment3D opOuter in operationsOuter)
            {
                boolOper.SecondOperands.Add(CreateBoolOperand(boolOper, opOuter));
            }

            foreach (Fragment3D opInternal in operationsInternal)
            {
                boolOper.SecondOperands.Add(CreateBoolOperand(boolOper, opInternal));
            }
        }

        /// <summary>
        /// Searches the body's operation chain from its end down to index 1 for booleanOperation.
        /// If it is found, the operation just before it becomes the operand, so the boolean does
        /// not take its own result as input. If it is not found, TopOperation is used, or the
        /// operation itself when that is null.
        /// </summary>
        internal static BooleanOperation.OperandsArray.Operand CreateBoolOperand(BooleanOperation booleanOperation,
            Operation operation) {
            using (BodyPart body = operation?.Body) {
                if (body != null && body.CountOperationChain != 0) {
                    // The loop stops at index > 0 so that index - 1 never drops below zero. If the
                    // boolean sits at chain position 0, the fallback operand is used.
                    for (uint index = body.CountOperationChain - 1; index > 0; index--) {
                        if (body.GetOperationChain(index) == booleanOperation) {
                            return new BooleanOperation.OperandsArray.Operand(body.GetOperationChain(index - 1),
                                withoutRollback: false);
                        }
                    }
                }
            }

            return new BooleanOperation.OperandsArray.Operand(
                operation.TopOperation ?? operation, false);
        }
        #endregion

        /// <summary>
        /// Получает координату точки на ЛСК
        /// </summary>
        /// <param name="lcs">ЛСК для определения координаты</param>
        /// <param name="point">Точка</param>
        /// <param name="axis">Ось ЛСК, вдоль которой определить координату</param>
        internal static double? GetPointCoordinateOnLCS(LCS lcs, ModelPoint3D point, LeadingAxis axis) {
            var projPoint = TFlexUtils.ProjectionOnAxis(lcs, point, axis);
            // A missing projection coordinate becomes 0 because of GetValueOrDefault, so this
            // method never returns null.
            return TFlexUtils.GetProjectionCoordinate(lcs, projPoint).GetValueOrDefault();
        }

        /// <summary>
        /// Обновляет привязку вала в том случае, если привязка осуществляется к образующему объекту, например, к методам обработки.
        /// </summary>
        /// <param name="operation">Образующий объект вала</param>
        /// <param name="shaftOper">Операция вала</param>
        /// <param name="step">Ступень вала</param>
        /// <param name="doc">Документ вала</param>
        internal static bool UpdateShaftBindingByOperation(ExternalOperation operation, ShaftOperation shaftOper, ShaftStepInput step, Document doc) {
            LCS prevBinding = shaftOper.Binding.GetObject();
            DocumentChangesHandler transaction = shaftOper.DocumentChangeHandler;
            // A base LCS is created from the operation only when the shaft has no binding yet. The
            // binding is applied before UpdateShaftBaseLCS so that the update sees the new LCS.
            transaction?.BeginChanges();
            //При повторном создании не создаем новую ЛСК, а просто пользуемся старой в прошлый раз
            //При включении этого раза ЛСК определяется неправильно, необходимо было восстановить путь и создать новую, чтоб всё ок - не будем подчищать
            if (prevBinding == null) {
                LCS baseLCS = GearingAndJointHelper.GetBaseLCS(step.Modification.EntityNumber, operation);
                shaftOper.Binding.SetValue(baseLCS);
                transaction?.ApplyChanges();
                shaftOper.UpdateShaftBaseLCS(doc, transaction);
                transaction?.ApplyChanges();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Обновляет привязку вала в том случае, если привязка осуществляется к ЛСК.
        /// </summary>
        /// <param name="lcs">ЛСК, к который обновляется привязка</param>
        /// <param name="edge">Край вала</param>
        /// <param name="shaftOper">Операция вала</param>
        /// <param name="doc">Документ вала</param>
        internal static bool UpdateShaftBindingByLCS(PointsLCS lcs, EdgeOfShaftStep edge, ShaftOperation shaftOper, Document doc) {
            LCS prevBinding = shaftOper.Binding.GetObject();
            DocumentChangesHandler transaction = shaftOper.DocumentChangeHandler;
            //При повторном создании не создаем новую ЛСК, а просто пользуемся старой в прошлый раз
            //При включении этого раза ЛСК определяется неправильно, необходимо было восстановить путь и создать новую, чтоб всё ок - не будем подчищать
            if (prevBinding == null && transaction?.IsChanging == true) {
                ShaftStepInput selectedStep = shaftOper.Input.Geometry.SelectedStep;
                if (selectedStep == null) {
                    return false;
                }
                switch (edge) {
                    case EdgeOfShaftStep.Start:
                        selectedStep.Body.StartBindingInfo.IsMainBindingSource = true;
                        break;
                    case EdgeOfShaftStep.End:
                        selectedStep.Body.EndBindingInfo.IsMainBindingSource = true;
                        break;
                }
                shaftOper.Binding.SetValue(lcs);
                // Coordinates are recalculated from the step lengths before the shaft is moved and
                // its base LCS is updated, since the later steps rely on those coordinates.
                shaftOper.RecalculateCoordinatesByLengths();
                //Здесь если не перенести новую ЛСК к ноде привязки, то диаметры прибитых к ней объектов, например, подшипников, будут определяться от старой ЛСК,
                //т.е. в точке, где была ЛСК в прошлый раз. По умолчанию стоит и всё нормально работает, но вообще это место требует внимания
                ShaftBindingManager.UpdateShaftLocation(shaftOper, transaction);
                shaftOper.UpdateShaftBaseLCS(doc, transaction);
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Размещает ЛСК по оси вращения вала.
        ///     <br></br>
        ///     <em>
        ///         Функция является адаптером от значения, полученного из словаря <see cref="FilterNameValues.TargetAxis"></see>
        ///         , до ЛСК с вложением перемещения по оси, от которой определяется вращение.
        ///     </em>
        /// </summary>
        /// <param name="tr">ЛСК для размещения на оси.</param>
        /// <param name="targetAxis">Ось с которой надо совпадить ЛСК.</param>
        internal static void LocateByLeadindAxis(ref Transformations tr, LeadingAxis targetAxis) {
            switch (targetAxis) {
                case LeadingAxis.X:
                    // Rotating 0 about X keeps the X axis as it is. Y is reached by 90 degrees
                    // about Z, and Z by 90 degrees about X.
                    tr.AddRotation(0, LeadingAxis.X);
                    break;
                case LeadingAxis.Y:
                    tr.AddRotation(90, LeadingAxis.Z);
                    break;
                case LeadingAxis.Z:
                    tr.AddRotation(90, LeadingAxis.X);
                    break;
            }
        }

        internal static ExternalOperation FindExternalOperationById(this ReferenceArrayHolder<ExternalOperation> refArray, ulong operationId) {
            List<ExternalOperation> operations = new List<ExternalOperation>();
            foreach (ExternalOperation operation in refArray) {
                if (operation != null) {
                    ExternalOperation buffer = operation;
                    operations.Add(buffer);
                }
            }

            // Null entries are skipped. When several operations match, the first one wins, and the
            // result is null if none match.
            if (!operations.Exists(it => it.ObjectId == (ObjectId)operationId)) {
                return null;
            }

            return operations.Find(it => it.ObjectId == (ObjectId)operationId);
        }

        internal static ExternalOperation FindExternalOperationByName(this ReferenceArrayHolder<ExternalOperation> refArray, string name) {
            List<ExternalOperation> operations = new List<ExternalOperation>();
            foreach (ExternalOperation operation in refArray) {
                if (operation != null) {
                    ExternalOperation buffer = operation;
                    operations.Add(buffer);
                }
            }

            // Matches on exact, case-sensitive name. The first match is returned, and null if
            // nothing matches.
            if (!operations.Exists(it => it.Name == name)) {
                return null;
            }

            return operations.Find(it => it.Name == name);
        }
        #endregion
        /// <summary>
        /// Проверяет коллекцию на наличие элементов.
        /// </summary>
        /// <param name="list">Проверяемая коллекция.</param>
        internal static bool IsEmpty(this IList list) {
            if (list.Count == 0) {
                return true;
            }

            return false;
        }

        #region Контролы
        internal static StaticTextControl AddStaticTextControl(string labelText, bool addColon = true) {
            // The control id is the label text with "Id" appended, so two controls with the same
            // label get the same id.
            return new StaticTextControl(labelText + "Id") {
                Label = labelText,
                AutoAddLabelColon = addColon
            };
        }

        internal static void SetNumericLock(this NumericInputControl numeic, bool hasLock) {
            using (numeic.SuppressEvents()) {
                numeic.LockMode = hasLock ? ToolVisibility.AlwaysVisible : ToolVisibility.AlwaysInvisible;
            }
        }
        #endregion
        #region Переразмещение ступеней после разреза.
        /// <summary>
        /// Метод определения направления по оси разреза для начальной уступки.
        /// </summary>
        /// <param name="step">Оцениваемая ступень.</param>
        /// <returns>Положительное или отрицательное смещение оси разреза от начала ступени.</returns>
        internal static int ReverseStartOffset(ShaftStepInput step) {
            bool reverse = false;
            if (step == null) {
                return 1;
            }

            ShaftStepModificationInput stepModification = step.Modification;
            // The start is reversed when the step binds a gear to the shaft, or when its start
            // shows a displayed object. The previous step can also force reversal: when it binds a
            // gear, it always does, and otherwise it does only when its end shows a displayed
            // object. Here nextStep is the previous step. A null DisplayedInstance compares as not
            // equal to 0, so it counts as reversing.
            reverse = !stepModification.IsEmpty() && stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft ||
                      step.Body.StartBindingInfo.DisplayedInstance?.DisplayedObjectId != 0;

            ShaftStepInput nextStep = step.Previous;
            if (nextStep != null) {
                bool rev2 = nextStep.Modification.IsEmpty() ||
                            nextStep.Modification.RelationByBindingAlongAxis != ShaftGearRelations.BindGearToShaft
                    ? nextStep.Body.EndBindingInfo.DisplayedInstance?.DisplayedObjectId != 0
                    : true;

                reverse |= rev2;
            }

            if (!reverse) {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Метод определения направления по оси разреза для конечной уступки.
        /// </summary>
        /// <param name="step">Оцениваемая ступень.</param>
        /// <returns>Положительное или отрицательное смещение оси разреза от начала ступени.</returns>
        internal static int ReverseEndOffset(ShaftStepInput step) {
            // A null step, or a next step that binds a gear to the shaft, gives +1.
            if (step == null) {
                return 1;
            }

            var nextStep = step.Next;
            ShaftStepModificationInput stepModification = step.Modification;

            if (nextStep?.Modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft) {
                return 1;
            }

            ShaftEdgeBindingInfoBase endInfo = step.Body.EndBindingInfo;

            // The end takes -1 only when it shows the next step's connected object and not the
            // step's own object. A zero id never counts as a match.
            if (endInfo.DisplayedObjectId == stepModification.ConnectedProxyObjectId &&
                stepModification.ConnectedProxyObjectId != 0) {
                return 1;
            }

            if (endInfo.DisplayedObjectId == nextStep?.Modification.ConnectedProxyObjectId &&
                endInfo.DisplayedObjectId != 0) {
                return -1;
            }

            return 1;
        }
        #endregion


        #region Мин/макс описания
        /// <summary>
        /// Расчет контекстного максимального значения из массива.
        /// </summary>
        /// <param name="values">Массив значений.</param>
        /// <returns>Максимальное из переданных значений.</returns>
        internal static double FindMaxDouble(params double[] values) {
            // An empty argument list throws InvalidOperationException.
            return values.Max();
        }

        /// <summary>
        /// Расчет контекстного минимального значения из массива.
        /// </summary>
        /// <param name="values">Массив значений.</param>
        /// <returns>Минимальное из переданных значений.</returns>
        internal static double FindMinDouble(params double[] values) {
            // An empty argument list throws InvalidOperationException.
            return values.Min();
        }
        #endregion

        internal static void IsControlsEnabled(bool isEnable, Collection<BaseControl> controls) {
            foreach (BaseControl control in controls) {
                // Events are suppressed so that changing the state does not trigger the control's
                // handlers.
                using (control.SuppressEvents()) {
                    control.IsEnabled = isEnable;
                }
            }
        }

        internal static void IsControlsEnabled(bool isEnable, params BaseControl[] controls) {
            foreach (BaseControl control in controls) {
                using (control.SuppressEvents()) {
                    control.IsEnabled = isEnable;
                }
            }
        }

        internal static void IsControlsVisible(bool isVisible, params BaseControl[] controls) {
            foreach (BaseControl control in controls) {
                using (control.SuppressEvents()) {
                    control.IsVisible = isVisible;
                }
            }
        }
    }
}
