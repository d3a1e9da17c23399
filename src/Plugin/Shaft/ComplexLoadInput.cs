using System.Collections.Generic;
using TFlex.Dialogs;
namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Полный параметрический комплект нагрузок, 
	/// описывает параметры скместной нагрузки в системе "Валы и подшипники". 
	/// </summary>
	public class ComplexLoadInput : StrengthInputElement
	{
		private bool _isExternalyProvided;
		private bool _isVisibleOnGraph = true;

		/// <summary>
		/// Полный параметрический комплект радиальной нагрузки
		/// </summary>
		public PointLoadInput RadialLoad { get; set; } = new PointLoadInput(LoadTypes.RadialForce, false);

		/// <summary>
		/// Полная параметрическая осевой нагрузки
		/// </summary>
		public PointLoadInput AxialLoad { get; set; } = new PointLoadInput(LoadTypes.AxialForce, false);

		/// <summary>
		/// Полный параметрический комплект крутящего момента
		/// </summary>
		public PointLoadInput Torque { get; set; } = new PointLoadInput(LoadTypes.Torque, false);

		/// <summary>
		/// Полный параметрический комплект момента изгиба
		/// </summary>
		public PointLoadInput BendingMoment { get; set; } = new PointLoadInput(LoadTypes.Moment, false);

		/// <summary>
		/// Полный параметрический комплект распределенной нагрузки
		/// </summary>
		public ContinuiousLoadInput ContinuiousRadialLoad { get; set; } = new ContinuiousLoadInput(false);

		/// <summary>
		/// Видимость нагрузок комплекта на графике
		/// </summary>
		public override bool IsVisibleOnGraph
		{
			get { return _isVisibleOnGraph; }
			set
			{
				// Loads are updated only on a change; setting the same value again leaves loads
				// with their own visibility as they are.
				if (value != _isVisibleOnGraph)
				{
					_isVisibleOnGraph = value;
					GetAllLoads().ForEach(load => load.IsVisibleOnGraph = _isVisibleOnGraph);
				}
			}
		}
        // Используется ли комплект в расчете; значение передается всем нагрузкам комплекта
        public override bool IsUsedInCalculation { 
			get => _isUsedInCalculation; 
			set {
				// Loads receive the value on every set, even when it is unchanged, so a load
				// switched on its own is brought back in line with the complex.
				var isChanged = _isUsedInCalculation != value;
				_isUsedInCalculation = value;
				GetAllLoads().ForEach(load => {
					load.IsUsedInCalculation = _isUsedInCalculation;
				});
				// Visibility follows the calculation flag only on a real change, so a complex kept
				// in the calculation can stay hidden after it was hidden by hand.
				if (isChanged)
				{
					IsVisibleOnGraph = _isUsedInCalculation;
				}
			}
		}
		/// <summary>
		/// Задается ли нагрузка извне; значение передается всем нагрузкам комплекта
		/// </summary>
		public override bool IsExternalyProvided
		{
			get { return _isExternalyProvided; }
			set
			{
				if (value != _isExternalyProvided)
				{
					_isExternalyProvided = value;
					GetAllLoads().ForEach(load => load.IsExternalyProvided = _isExternalyProvided);
				}
			}
		}
		/// <summary>
		/// Следим за тем какие группы нагрузок развернуты для корректного вывода в UI
		/// </summary>
		public bool IsExpandedInList { get; set; }

		// Конструктор по умолчанию, тип комплекта нагрузок менять нельзя
		public ComplexLoadInput() {
			IsTypeChangeable = false;
		}

		/// <summary>
		/// Сбрасывает все нагрузки комплекта к значениям по умолчанию
		/// </summary>
		internal override void ResetToDefaultValues() => GetAllLoads().ForEach(x => x.ResetToDefaultValues());

		// Конструктор самокопирования
		public ComplexLoadInput(ComplexLoadInput complex) {
			IsTypeChangeable = false;
			Assign(complex);
		}

		/// <summary>
		/// Текстовое описание расположения
		/// </summary>
		/// <returns></returns>
		public override string LocationText() {
			return Name;
		}

		public override string HintInList() {
			return Name;
		}
		public override Icon IconForList() => ShaftCommandIcons.ComplexLoad;
        protected override string GetName() => string.Empty;
        internal override string TypeName() => Properties.Resources.IDS_Shaft_StrengthComplexLoad;

		#region Assign
		internal override void Assign(StrengthInputElement other) {
			// Another element type is ignored and nothing is copied, not even the base data.
			if (other is not ComplexLoadInput complexLoad)
			{
				return;
			}
			base.Assign(other);
			RadialLoad.Assign(complexLoad.RadialLoad);
			AxialLoad.Assign(complexLoad.AxialLoad);
			Torque.Assign(complexLoad.Torque);
			BendingMoment.Assign(complexLoad.BendingMoment);
			ContinuiousRadialLoad.Assign(complexLoad.ContinuiousRadialLoad);
		}

		/// <summary>
		/// Like Assign, an element of another type leaves this complex unchanged.
		/// </summary>
		internal override void AssigWithExceptions(StrengthInputElement other) {
			if (other is not ComplexLoadInput complexLoad)
			{
				return;
			}
			base.AssigWithExceptions(other);

			// A null IsTransferedFurther counts as not transferred; only loads marked true are
			// copied, the others keep their current values.
			if (complexLoad.RadialLoad.IsTransferedFurther != null)
			{
				if ((bool)complexLoad.RadialLoad.IsTransferedFurther)
				{
					RadialLoad.AssigWithExceptions(complexLoad.RadialLoad);
				}
			}

			if (complexLoad.AxialLoad.IsTransferedFurther != null)
			{
				if ((bool)complexLoad.AxialLoad.IsTransferedFurther)
				{
					AxialLoad.AssigWithExceptions(complexLoad.AxialLoad);
				}
			}

			if (complexLoad.Torque.IsTransferedFurther != null)
			{
				if ((bool)complexLoad.Torque.IsTransferedFurther)
				{
					Torque.AssigWithExceptions(complexLoad.Torque);
				}
			}

			if (complexLoad.BendingMoment.IsTransferedFurther != null)
			{
				if ((bool)complexLoad.BendingMoment.IsTransferedFurther)
				{
					BendingMoment.AssigWithExceptions(complexLoad.BendingMoment);
				}
			}

			if (complexLoad.ContinuiousRadialLoad.IsTransferedFurther != null)
			{
				if ((bool)complexLoad.ContinuiousRadialLoad.IsTransferedFurther)
				{
					ContinuiousRadialLoad.AssigWithExceptions(complexLoad.ContinuiousRadialLoad);
				}
			}
		}
        #endregion

        #region Indexes For List Elements
        // Добавляет индексы для каждой нагрузки, чтобы можно было различать номера нагрузок в UI
        internal void UpdateIndices() {
            List<LoadInput> list = GetAllLoads();
            for (int i = 0; i < list.Count; i++) {
                LoadInput item = list[i];
                // Load Index is 1-based, and DisplayedIndex adds one to the complex's own Index:
                // complex Index 2, third load gives "3.3".
                item.Index = i+1;
                item.DisplayedIndex = string.Format("{0}.{1}", Index + 1, i + 1);
            }
        }
        // Создает список всех типов нагрузок и возвращает его для отображения в UI
        internal virtual List<LoadInput> GetAllLoads() {
            // This order fixes the load numbers set by UpdateIndices; a new list is built on each
            // call, so changing it does not change the complex.
            return new List<LoadInput> { RadialLoad, AxialLoad, Torque, BendingMoment, ContinuiousRadialLoad };
        }

		/// <summary>
		/// Возвращает нагрузку комплекта по её индексу в списке
		/// </summary>
		/// <param name="index"></param>
		internal LoadInput GetLoadByListIndex(int index) {
			List<LoadInput> loads = GetAllLoads();
			// Matches IndexInListControl, not Index, and returns null when no load has that value.
			return loads.Find(it => it.IndexInListControl == index);
        }

        #endregion
    }
}
