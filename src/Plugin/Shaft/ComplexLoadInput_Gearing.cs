using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Класс, который является подклассом ComplexLoadInput
	/// и содержит дополнительные свойства и методы, относящиеся к силам и нагрузкам, которые передаются через зубчатые колеса.
	/// </summary>
	public class ComplexLoadInput_Gearing : ComplexLoadInput {
		/// <summary>
		/// Сбрасывает свойства нагрузок
		/// </summary>
		internal override void ResetToDefaultValues() {
			// Вызываем метод ResetToDefaultValues() базового класса ComplexLoadInput для сброса свойств базового класса
			base.ResetToDefaultValues();

			// Сбрасываем свойства LoadDirection и IsDefineInAssembly в значения по умолчанию: Neutral и false соответственно.
			IsDefineInAssembly = false;
			// Rotation is already reset by the base call, which goes through the overridden
			// GetAllLoads.
			LoadDirection = LoadDirectionType.Neutral;
		}
		/// <summary>
		/// Определяет направление нагрузки
		/// </summary>
		public LoadDirectionType LoadDirection { get; set; }

		/// <summary>
		/// Определена ли нагрузка в сборке
		/// </summary>
		public bool IsDefineInAssembly { get; set; }

		/// <summary>
		/// Получает ссылку на иконку
		/// </summary>
		public Icon SourceIcon { get => GearingAndJointHelper.IconForList(SourceType); }

		/// <summary>
		/// Номер типа сущности-источника
		/// </summary>
		public int SourceType { get; set; }

		/// <summary>
		/// Получает или задает имя сущности-источника
		/// </summary>
		public string SourceName { get; set; }

		/// <summary>
		/// Получает или задает номер объекта
		/// </summary>
		public int EntityNumber { get; set; }

		/// <summary>
		/// Получает имя сущности, от которой передается нагрузка
		/// </summary>
		public string EntityName { get => GearingAndJointHelper.GetEntityName(SourceType, EntityNumber); }

		/// <summary>
		/// Получает или задает значение, указывающее, используется ли значение в качестве входного нагрузочного фактора для анализа силового механизма
		/// </summary>
		public bool IsUsedAsMechanismInputLoad { get; set; }

		/// <summary>
		/// Данные для входного комплексного элемента для зубчатых колес
		/// </summary>
		public RotationLoadInput Rotation { get; set; } = new RotationLoadInput(false);

		public ComplexLoadInput_Gearing() {
			IsTypeChangeable = false;
			// The field starts false, so this set goes through the setter and marks all six loads,
			// Rotation included, as provided from outside.
			IsExternalyProvided = true;
		}

		public ComplexLoadInput_Gearing(ComplexLoadInput_Gearing complexGearing) {
			Assign(complexGearing);
			IsTypeChangeable = false;
			// Set after Assign, so a copy is always provided from outside whatever the source
			// held.
			IsExternalyProvided = true;
		}

		internal override void Assign(StrengthInputElement other) {
			if (other is not ComplexLoadInput_Gearing complexGearing) {
				return;
			}

			base.Assign(other);

			Rotation.Assign(complexGearing.Rotation);
			// The base Assign does not copy IsExpandedInList, so it is copied here.
			IsExpandedInList = complexGearing.IsExpandedInList;
			IsDefineInAssembly = complexGearing.IsDefineInAssembly;
			LoadDirection = complexGearing.LoadDirection;
			SourceName = complexGearing.SourceName;
			SourceType = complexGearing.SourceType;
			EntityNumber = complexGearing.EntityNumber;
			IsUsedAsMechanismInputLoad = complexGearing.IsUsedAsMechanismInputLoad;
		}

		internal override void AssigWithExceptions(StrengthInputElement other) {
			if (other is not ComplexLoadInput_Gearing complexGearing) {
				return;
			}

			base.AssigWithExceptions(other);

			Rotation.AssigWithExceptions(complexGearing.Rotation);
			IsExpandedInList = complexGearing.IsExpandedInList;
			IsDefineInAssembly = complexGearing.IsDefineInAssembly;
			LoadDirection = complexGearing.LoadDirection;
			SourceName = complexGearing.SourceName;
			SourceType = complexGearing.SourceType;
			EntityNumber = complexGearing.EntityNumber;
			IsUsedAsMechanismInputLoad = complexGearing.IsUsedAsMechanismInputLoad;
		}

		public override string LocationText() {
			return SourceName;
		}

		internal override System.Collections.Generic.List<LoadInput> GetAllLoads() {
			return new System.Collections.Generic.List<LoadInput> { RadialLoad, AxialLoad, Torque, BendingMoment, ContinuiousRadialLoad, Rotation };
		}
		public override string HintInList() {
			// With an entity name the hint reads "SourceName, EntityName"; otherwise only
			// SourceName is shown.
			if (!string.IsNullOrEmpty(EntityName)) {
				return SourceName + ", " + EntityName;
			} else {
				return SourceName;
			}
		}

		public override Icon IconForList() => ShaftCommandIcons.ComplexLoad;

		/// <summary>
		/// Unlike the base, which returns an empty string, this returns Name.
		/// </summary>
		protected override string GetName() => Name;

		internal override string TypeName() => base.TypeName();

		/// <summary>
		/// Метод возвращает список нагрузок, которые требуется выводить в диалоге для соответсвующего зуба передачи
		/// Это нужно, так как для входных звеньев в силовом анализе изменяется состав нагрузок,
		/// так как подаваемый на вход момент и скорость вращения определяются внешней системой
		/// и мы на него не можем повлиять.
		/// </summary>
		/// <returns></returns>
		internal List<StrengthInputElement> GetAllLoadsForGearingDialog() {
			// For a mechanism input link the radial load and bending moment are left out of the
			// dialog; the continuous load is never shown there.
			if(IsUsedAsMechanismInputLoad) {
				return new List<StrengthInputElement> {AxialLoad, Torque, Rotation};
			}
			return new List<StrengthInputElement> { RadialLoad, AxialLoad, Torque, BendingMoment, Rotation };
		}

		/// <summary>
		/// Обновляет индексы нагрузок, выводимых в диалоге для соответсвующего зуба передачи
		/// </summary>
		internal void UpdateIndicesForGearingDialog() {
			var result = GetAllLoadsForGearingDialog();

			for (var i = 0; i < result.Count; i++) {
				StrengthInputElement load = result[i];
				// Here Index is 0-based while UpdateIndices sets it 1-based on the same loads;
				// whichever runs last decides which numbering holds.
				load.Index = i;
				load.DisplayedIndex = string.Format("{0}", i + 1);
			}
		}

		/// <summary>
		/// Обновляет значение относительной координаты
		/// для всех нагрузок и пересчитывает распределенную нагрузку
		/// </summary>
		/// <param name="param"></param>
		internal void SetRelativeCoordinate(DoubleUnitParameter param) {
			GetAllLoads().ForEach(load => load.RelativeCoordinate.Set(param));
			// Recalculated only after every coordinate is set, since the continuous load is
			// derived from them.
			ContinuiousRadialLoad.Recalculate();
		}

		/// <summary>
		/// Обновляет значение StartCoordinate для всех загрузок сборки нагрузок и координаты начала величины осевой силы
		/// </summary>
		/// <param name="param"></param>
		internal void SetStartCoordinate(DoubleUnitParameter param) {
			// The complex's own start coordinate is set first, then every load's, before the
			// continuous load is recalculated.
			StartPointCoordinate.Set(param);
			AxialLoad.StartPointCoordinate.Set(param);
			GetAllLoads().ForEach(load => load.StartPointCoordinate.Set(param));
			ContinuiousRadialLoad.Recalculate();
        }

		/// <summary>
		/// Обновляет данные об источнике нагрузки по информации о соединении
		/// </summary>
		/// <param name="parentInfo"></param>
		internal void Update(ParentInformation parentInfo) {
			if (parentInfo == null) {
				return;
			}
			SourceName = parentInfo.JointProxyName;
			SourceType = parentInfo.JointObjectType;
			EntityNumber = parentInfo.EntityNumber;
		}

		/// <summary>
		/// Обновляет с проекта модификации вала
		/// </summary>
		/// <param name="mod"></param>
		internal void Update(ShaftStepModificationInput mod) {
			// A zero ConnectedProxyObjectId is taken as no connection and leaves the source data
			// as it was.
			if (mod == null || mod.ConnectedProxyObjectId == 0) {
				return;
			}

			// Without parent information the name becomes null and the type 0.
			SourceName = mod.ConnectionParentInformation?.JointProxyName;
			SourceType = mod.ConnectionParentInformation?.JointObjectType ?? 0;
			EntityNumber = mod.EntityNumber;
			var bindingLCSCoordinate = mod.BindingLCSCoordinate();
			// A new parameter in millimetres replaces the complex's own; loads keep their own
			// parameter objects and are updated through Set.
			StartPointCoordinate = new DoubleDefaultUnitParameter(bindingLCSCoordinate, StandardUnits.Length.Millimeter);
			GetAllLoads().ForEach(it => {
				it.StartPointCoordinate.Set(StartPointCoordinate);
				// The continuous load is marked as having center and length before it
				// recalculates.
				if (it is ContinuiousLoadInput contLoad)
					contLoad.CenterCoordAndLengthDefined = true;
				it.Recalculate();
			});
		}
	}
}
