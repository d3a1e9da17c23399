using System;
using System.Xml.Serialization;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Operating load of the joint. Two of power, speed and torque are inputs, and the third is
    /// derived according to SelectedAnalysisParameters.
    /// </summary>
    public class KeyJointOperatingCharacteristicsInput
    {
        #region Режимы

        /// <summary>
        /// Параметры эксплуатационных характеристик для отображения
        /// </summary>
        public SelectedAnalysisParameters SelectedAnalysisParameters { get; set; }

        /// <summary>
        /// Наличие активности мощности в зависимости от SelectedAnalysisParameters
        /// </summary>
        internal bool IsPowerEnabled => SelectedAnalysisParameters != SelectedAnalysisParameters.RevolutionsAndTorque;

        /// <summary>
        /// Наличие активности частоты вращения в зависимости от SelectedAnalysisParameters
        /// </summary>
        internal bool IsRotationSpeedEnabled => SelectedAnalysisParameters != SelectedAnalysisParameters.PowerAndTorque;

        /// <summary>
        /// Наличие активности вращающего момента в зависимости от SelectedAnalysisParameters
        /// </summary>
        internal bool IsTorqueEnabled => SelectedAnalysisParameters != SelectedAnalysisParameters.PowerAndRevolutions;

        /// <summary>
        /// По диаграммам или по нагрузке
        /// </summary>
        /// <remarks>Кнопка переключения активности</remarks>
        public bool IsByDiagram { get; set; } = true;

        #endregion Режимы

        #region Параметры эксплуатации

        /// <summary>
        /// Пересчет зависимого параметра по выбранным параметрам анализа
        /// </summary>
        public void SetOperatingCharacteristics()
        {
            // The relation P = π·T·n/30 links power, torque and speed (n in rpm). The defaults
            // satisfy it: 30·5000/(π·120) ≈ 397.887.
            switch(SelectedAnalysisParameters)
            {
                case SelectedAnalysisParameters.PowerAndRevolutions:
                    // With zero speed, torque would be a division by zero. It is set to 0 instead.
                    if(((double)RotationSpeed).DoublesAreEqual(0))
                    {
                        Torque.Set(0);
                        return;
                    }

                    Torque.Set(30 * Power / (Math.PI * RotationSpeed));
                    break;
                case SelectedAnalysisParameters.RevolutionsAndTorque:
                    // This is a product, so no zero guard is needed. With T = 397.887 and n = 120,
                    // it gives about 5000.
                    Power.Set(Math.PI * Torque * RotationSpeed / 30);
                    break;
                case SelectedAnalysisParameters.PowerAndTorque:
                    // With zero torque, speed would be a division by zero. It is set to 0 instead.
                    if (((double)Torque).DoublesAreEqual(0))
                    {
                        RotationSpeed.Set(0);
                        return;
                    }

                    RotationSpeed.Set(30 * Power / (Math.PI * Torque));
                    break;
            }
        }

        /// <summary>
        /// Копирование параметров из другого объекта
        /// </summary>
        /// <param name="other"></param>
        public void Assign(KeyJointOperatingCharacteristicsInput other)
        {
            // Power, RotationSpeed and Torque are not copied. The target keeps its own load values
            // but takes the other object's mode.
            IsByDiagram = other.IsByDiagram;

            SelectedAnalysisParameters = other.SelectedAnalysisParameters;

            // Materials are copied into the existing material objects, so references held
            // elsewhere see the new values.
            KeyMaterial.Assign(other.KeyMaterial);
            ShaftMaterial.Assign(other.ShaftMaterial);
            HubMaterial.Assign(other.HubMaterial);
        }

        /// <summary>
        /// Загрузка параметров материалов из документа
        /// </summary>
        /// <param name="document">Документ, из которого загружаются материалы</param>
        public void LoadMaterials(Document document)
        {
            // The three materials load independently, and a missing library entry affects only its
            // own part.
            KeyMaterial.LoadParameters(document);
            ShaftMaterial.LoadParameters(document);
            HubMaterial.LoadParameters(document);
        }

        #endregion Параметры эксплуатации

        #region Расчеты

        /// <summary>
        /// Установить полезную нагрузку
        /// </summary>
        /// <param name="complexLoad">Сложная нагрузка для передачи</param>
        public void SetLoadByComplexLoadAndRevolutions(ComplexLoadInput_Gearing complexLoad)
        {
            // The mode is switched first so that speed and torque are the inputs. Power is not
            // recomputed here; SetOperatingCharacteristics must run to update it.
            SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            RotationSpeed.Set(complexLoad.Rotation.NominalLoadValue);
            Torque.Set(complexLoad.Torque.NominalLoadValue);
        }

        /// <summary>
        /// Мощность
        /// </summary>
        public DoubleUnitParameter Power { get; set; } = new DoubleUnitParameter(5000, StandardUnits.Power.Watt);

        /// <summary>
        /// Частота вращения
        /// </summary>
        public DoubleUnitParameter RotationSpeed { get; set; } = new DoubleUnitParameter(120, StandardUnits.AngularVelocity.RevolutionsPerMinute);

        /// <summary>
        /// Вращающий момент
        /// </summary>
        public DoubleUnitParameter Torque { get; set; } = new DoubleUnitParameter(397.887358, StandardUnits.Torque.NewtonMeter);

        /// <summary>
        /// Материал шпонки
        /// </summary>
        public KeyJointMaterial KeyMaterial { get; set; } = new KeyJointMaterial();

        /// <summary>
        /// Материал вала
        /// </summary>
        public KeyJointMaterial ShaftMaterial { get; set; } = new KeyJointMaterial();

        /// <summary>
        /// Материал ступицы
        /// </summary>
        public KeyJointMaterial HubMaterial { get; set; } = new KeyJointMaterial();

        #endregion Расчеты
    }
}
