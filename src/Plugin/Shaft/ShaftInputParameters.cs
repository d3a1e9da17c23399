using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft {
    /// <summary>
    ///     Определяет класс-ключ для хранения параметров модели вала. Состоит из кода перечислителя <see cref="ShaftGeometryParameters"></see> , индекса по имени (сгенерированного в случае если запись для ступени не существует), индекса по типу метода расположения ступени <see cref="StepLocationOnShaft"></see>.
    /// </summary>
    public class ShaftParameterKey {
        /// <summary>
        ///     Получает или задает код перечислителя <see cref="ShaftGeometryParameters"></see>.
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        ///     Получает или задает индекс ступени.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        ///     Получает или задает локационный индекс ступени.
        /// </summary>
        public int Index1 { get; set; }

        public ShaftParameterKey() {
        }

        public ShaftParameterKey(int code, int index, int index1) {
            Code = code;
            Index = index;
            Index1 = index1;
        }

        /// <summary>
        /// Two keys are equal only when Code, Index and Index1 all match. This is value equality,
        /// so keys used in a dictionary must not be modified after insertion.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is ShaftParameterKey other)) {
                return false;
            }

            return Code == other.Code && Index == other.Index && Index1 == other.Index1;
        }

        public override int GetHashCode() {
            // XOR makes the hash independent of field order, so permuted keys collide; this is
            // still correct, because Equals compares every field.
            return Code.GetHashCode() ^ Index.GetHashCode() ^ Index1.GetHashCode();
        }
    }

    /// <summary>
    ///     Определяет класс ввода параметров модели вала.
    /// </summary>
    public class ShaftInputParameters : InputParameterDictionary<ShaftParameterKey, RealParameter> {
        public ShaftInputParameters() {
        }

        public ShaftInputParameters(ProxyOperation owner) : base(owner) {
        }

        public ShaftInputParameters(
            Dictionary<ShaftParameterKey, RealParameter> parameters) {
            AddNew(parameters);
        }

        /// <summary>
        ///     Удаляет все записи по указанным типам геометрии <see cref="ShaftGeometryParameters"></see>.
        /// </summary>
        /// <param name="step">Ступень, для которой безболезненно можно произвести указанное удаление.</param>
        /// <param name="types">Типы удаляемой геометрии.</param>
        public void RemoveByTypes(ShaftStepInput step, params ShaftGeometryParameters[] types) {
            ShaftParameterKey[] paramsToRemove =
                types.Select(it => GenerateKey(it, step)).ToArray();
            RemoveByKeys(paramsToRemove);
        }

        /// <summary>
        ///     Генерирует параметр <see cref="ShaftParameterKey"></see> для типа параметра <see cref="ShaftGeometryParameters"></see>
        ///     , формируя его значение на основе переданной ступени вала.
        /// </summary>
        /// <param name="type">Требуемый тип геометрии.</param>
        /// <param name="step">Ступень вала для которой надо сгенерировать параметр.</param>
        /// <returns><see cref="ShaftParameterKey"></see> </returns>
        internal static ShaftParameterKey GenerateKey(ShaftGeometryParameters type, ShaftStepInput step) {
            // A null step produces the key Index = -1 and Index1 = -1, which is shared by all
            // parameters without a step.
            int index = -1;
            int indexLocation = -1;
            if (step != null) {
                index = step.Id;
                indexLocation = (int)step.StepLocationValue;
            }

            return new ShaftParameterKey((int)type, index, indexLocation);
        }

        /// <summary>
        ///     Осуществляет поиск в массиве ступеней конкретной ступени, перебирая <see cref="ShaftGeometryParameters"></see> со
        ///     всех
        ///     <see cref="RealParameter"></see>, обращаясь к <see cref="ParameterCode"></see>.
        /// </summary>
        /// <param name="type">Код конкретного параметра перечислителя.</param>
        /// <param name="step">Ступень вала, для которой надо найти значение.</param>
        /// <returns>
        ///     Параметр <see cref="RealParameter"></see> или null в случае если вала нет, список пуст, ступень некорректна или
        ///     искомый код не найден в перебираемых кодах.
        /// </returns>
        internal static RealParameter GetParameter(ShaftGeometryParameters type, ShaftStepInput step) {
            ShaftParameterKey key = GenerateKey(type, step);
            return step?.Parameters?.GetParameter(key);
        }

        /// <summary>
        ///     Осуществляет поиск в массиве ступеней конкретной ступени, перебирая <see cref="ShaftGeometryParameters"></see> со
        ///     всех
        ///     <see cref="RealParameter"></see>, обращаясь к <see cref="ParameterCode"></see>.
        /// </summary>
        /// <param name="key">Ключ для поиска.</param>
        /// <param name="step">Ступень вала, для которой надо найти значение.</param>
        /// <returns>
        ///     Параметр <see cref="RealParameter"></see> или новый нулевой параметр в случае если список пуст или искомый код не
        ///     найден в перебираемых кодах.
        /// </returns>
        internal static RealParameter GetParameter(ShaftParameterKey key, ShaftStepInput step) {
            RealParameter parameter = step?.Parameters?.GetParameter(key);

            // A missing parameter returns a fresh 0 with no unit that is not stored anywhere, so
            // changing it has no effect on the step.
            if (parameter == null) {
                parameter = new RealParameter(0, null);
            }

            return parameter;
        }

        /// <summary>
        ///     Создает элемент словаря
        /// </summary>
        /// <param name="defaultValue">Дефолтное значение параметра.</param>
        /// <param name="unit">Единица измерения параметра.</param>
        /// <param name="type">Тип параметра.</param>
        /// <param name="step">Ступень вала.</param>
        /// <returns>Элемент словаря.</returns>
        internal static DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement CreateParameter(
            double defaultValue, Unit unit,
            ShaftGeometryParameters type, ShaftStepInput step) {
            RealParameter realParameter = new RealParameter(defaultValue, unit);
            return new DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement(
                GenerateKey(type, step), realParameter);
        }

        /// <summary>
        ///     Создает элемент словаря
        /// </summary>
        /// <param name="defaultValue">Дефолтное значение параметра.</param>
        /// <param name="unit">Единица измерения параметра.</param>
        /// <param name="key">Ключ параметра.</param>
        /// <returns>Элемент словаря.</returns>
        internal static DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement CreateParameter(
            double defaultValue, Unit unit,
            ShaftParameterKey key) {
            RealParameter realParameter = new RealParameter(defaultValue, unit);
            return new DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement(key, realParameter);
        }

        /// <summary>
        ///     Обновляет данные для параметров типа <see cref="RealParameter"></see>.
        /// </summary>
        /// <returns>Необходимо ли перерегенерировать модель.</returns>
        public override bool Regenerate(bool shouldRewrite) {
            bool changeState = false;
            // Every parameter is regenerated, with no early exit, and the result is true if any of
            // them reports a change.
            foreach (KeyValuePair<ShaftParameterKey, RealParameter> data in Data) {
                RealParameter value = data.Value;
                if (value != null) {
                    changeState |= value.Regenerate(shouldRewrite);
                }
            }

            return changeState;
        }

        /// <summary>
        ///     Генерирует элементы объекта-хранилища значений массива.
        /// </summary>
        /// <param name="id">Идентификатор <see cref="ReferenceArrayHolder{T}"></see></param>
        /// <param name="owner">Хранилище</param>
        public override void CreateHolder(int id, ProxyOperation owner) {
            foreach (KeyValuePair<ShaftParameterKey, RealParameter> data in Data) {
                ShaftParameterKey key = data.Key;
                data.Value.CreateHolder(key.Code, owner, key.Index, key.Index1);
            }
        }

        public override void Assign(IInputParameter other, bool withReferences) {
            if (other is ShaftInputParameters parameters) {
                // Existing entries are dropped and each one is rebuilt with its own holder under
                // this instance's owner. A different parameter type is ignored, and the current
                // data is then kept.
                Data.Clear();
                foreach (KeyValuePair<ShaftParameterKey, RealParameter> keyValuePair in parameters.Data) {
                    ShaftParameterKey key = keyValuePair.Key;
                    RealParameter value = keyValuePair.Value;
                    RealParameter parameter = new RealParameter();
                    parameter.CreateHolder(key.Code, _owner, key.Index, key.Index1);
                    parameter.Assign(value, withReferences);
                    Data.Add(key, parameter);
                }
            }
        }

        public override void CreateHolder(
            DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement element) {
            // An element with a null key or null value is silently skipped.
            ShaftParameterKey key = element?.Key;
            if (key == null) {
                return;
            }

            RealParameter value = element?.Value;
            if (value == null) {
                return;
            }

            value.CreateHolder(key.Code, _owner, key.Index, key.Index1);
        }
    }
}
