using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	// Класс LoadInput - базовый класс для всех видов нагрузок в системе "Валы и подшипники"
	// Этот класс наследуется от класса StrengthInputElement, что означает, 
	// что LoadInput - это специализированный вид StrengthInputElement, который предназначен для описания нагрузок
	public abstract class LoadInput : StrengthInputElement
	{
		public abstract string LoadText();
		public abstract string LoadTextFullUnitName();
		// Это свойство переопределяется и возвращает имя нагрузки, используя метод GetName()
		// Метод GetName() - абстрактный и должен быть реализован в дочерних классах
		public override string Name => GetName();

		// Это виртуальное свойство, которое возвращает тип ввода нагрузки
		// Обычно оно будет реализовано в дочерних классах
		public virtual LoadInputType InputType { get; }


		// Вид нагрузки
		// Используется backing field для хранения значения
		public LoadTypes _type { get; set; }
		// Вид нагрузки
		// Является публичным и содержит логику проверок при изменении значения
		public LoadTypes Type { get => _type;
			set {
				// Если новое значение отличается от текущего и изменение типа разрешено,
				// то обновляем тип и вызываем метод UpdateUnits(), чтобы обновить единицы измерения
				if (value != _type && IsTypeChangeable) {
					_type = value;
					UpdateUnits();
				}
			}
		}

		internal void UpdateUnits()
		{
			//В зависимости от типа нагрузки, обновляем единицы измерения для нее
			switch (_type)
			{
				case LoadTypes.Moment:
				case LoadTypes.Torque:
					NominalLoadValue = new DoubleDefaultUnitParameter(NominalLoadValue.Value, DefaultState.Unit.Torque); break;
				case LoadTypes.Rotation:
					NominalLoadValue = new DoubleDefaultUnitParameter(NominalLoadValue.Value, DefaultState.Unit.Rotation); break;
				case LoadTypes.RadialForce:
				case LoadTypes.AxialForce:
				default:
					NominalLoadValue = new DoubleDefaultUnitParameter(NominalLoadValue.Value, DefaultState.Unit.Forces); break;
			}
		}

		// Плоскость действия нагрузки
		public LoadPlane Plane { get; set; }

		#region Начало - Видимость на графике
		private Nullable<bool> IsVisibleBecauseZeroValue
		{
			get
			{
				// Если нагрузка равна 0, то видимость на графике устанавливается в false
				// Если нагрузка не равна 0 и до этого была равна 0, то видимость на графике устанавливается в true
				// В остальных случаях видимость не меняется
				bool wasZero = _wasLoadZero;
				bool zeroLoad = NominalLoadValue.Value == 0;
				if(zeroLoad)
				{
					this._wasLoadZero = zeroLoad;
					return false;
				}
				else if(!zeroLoad && wasZero)
				{
					this._wasLoadZero = zeroLoad;
					return true;
				}

				return null;
			}
		}
		// Это непубличное заполняемое свойство, которое хранит информацию о том, 
		// была нагрузка равна 0 или нет. Нужно для более правильной визуализации нагрузок на графике.
		private bool _wasLoadZero;
		private bool _isVisibleOnGraph = true;
		// Это публичное свойство, которое переопределяет базовое свойство IsVisibleOnGraph 
		// и возвращает видимость на графике для загрузки
		public override bool IsVisibleOnGraph
		{
			get
			{
				// Если нагрузка равна 0, то видимость на графике устанавливается в false
				// Если нагрузка не равна 0 и до этого была равна 0, то видимость на графике устанавливается в true
				var isVis = IsVisibleBecauseZeroValue;
				if (isVis != null)
				{
					_isVisibleOnGraph = (bool)isVis;
				}
				return _isVisibleOnGraph;
			}
			set {
				// Если нагрузка равна 0, то видимость на графике устанавливается в false
				// Если нагрузка не равна 0 и до этого была равна 0, то видимость на графике устанавливается в true
				// В остальных случаях устанавливается значение, переданное в свойство
				var isVis = IsVisibleBecauseZeroValue;
				if (isVis != null)
				{
					_isVisibleOnGraph = (bool)isVis;
					return;
				}

				_isVisibleOnGraph = value;
			}
		}
		#endregion

		// Этот метод переопределяет метод HintInList() из базового класса 
		// и возвращает строку с описанием расположения и значения нагрузки
		public override string HintInList() {
			return $"{LocationText()};\n{LoadText()}";
		}

		#region Угол расположения
		// Это публичное свойство `Angle`, которое хранит угол расположения нагрузки в плоскости.
		// Также оно устанавливает угол в 0 градусов.
		public DoubleUnitParameter Angle { get; set; } = new DoubleUnitParameter(0, DefaultState.Unit.Angles);
		#endregion

		#region Величина нагрузки
		public virtual DoubleDefaultUnitParameter NominalLoadValue { get; set; } = new DoubleDefaultUnitParameter(0, DefaultState.Unit.Forces);
		#endregion

		#region Конструкторы
		// Конструктор по умолчанию
		public LoadInput() { }

		// Конструктор, принимающий координату в виде DoubleUnitParameter
		public LoadInput(DoubleUnitParameter coordinate) : base(coordinate) { }
		#endregion


		#region Assign
		// Метод `Assign` присваивает значения всех свойств и параметров объекта `other` типа `StrengthInputElement` этому объекту.
		internal override void Assign(StrengthInputElement other) {
			// Присваиваем базовые свойства
			base.Assign(other); 

			// Если объект other является LoadInput, то присваиваем свойства Angle, NominalLoadValue, Plane и Type
			LoadInput load = other as LoadInput;
			if (load != null)
			{
				Angle.Assign(load.Angle, false);
				NominalLoadValue.Assign(load.NominalLoadValue);
				Plane = load.Plane;
				Type = load.Type;
			}
		}

		internal override void AssigWithExceptions(StrengthInputElement other)
		{
			base.AssigWithExceptions(other);

			LoadInput loadInput = other as LoadInput;
			if (loadInput != null && !NominalLoadValue.UseValue)
			{
				Angle.Assign(loadInput.Angle, false);
				NominalLoadValue.AssigWithExceptions(loadInput.NominalLoadValue);
				Plane = loadInput.Plane;
				Type = loadInput.Type;
			}
		}

		// Reset all parameters to default
		internal override void ResetToDefaultValues() {
			Angle = new DoubleUnitParameter(0, DefaultState.Unit.Angles);
			NominalLoadValue = new DoubleDefaultUnitParameter(0, DefaultState.Unit.Forces);
			UpdateUnits();
		}
		#endregion
	}

	// Класс PointLoadInput описывает точечные нагрузки в системе "Валы и подшипники", 
	// такие как радиальные, осевые нагрузки, моменты и моменты изгиба
	public class PointLoadInput : LoadInput
	{
		// Это свойство переопределяет базовое свойство InputType и возвращает тип ввода нагрузки "Pointed"
		public override LoadInputType InputType => LoadInputType.Pointed;
		// Пользовательские точечные нагрузки в диаграммах
		public bool IsUserValueInDiagram { get; set; } = false;


        // Конструктор по умолчанию
        public PointLoadInput() { }

		#region Конструкторы PointLoadInput
		// Конструктор класса PointLoadInput, который принимает в качестве параметра объект класса PointLoadInput
		public PointLoadInput(PointLoadInput pLoad) {
			base.Assign(pLoad);

			// Присваиваем относительную координату загрузки, используя Assign, который является методом класса DoubleDefaultUnitParameter.
			RelativeCoordinate.Assign(pLoad.RelativeCoordinate, false);

			// Присваиваем координату начальной точки загрузки, используя Assign, который является методом класса DoubleDefaultUnitParameter.
			StartPointCoordinate.Assign(pLoad.StartPointCoordinate, false);

			// Присваиваем номинальное значение загрузки.
			// Используем метод `Assign` класса `DoubleDefaultUnitParameter`
			NominalLoadValue.Assign(pLoad.NominalLoadValue);

			// Присваиваем угол загрузки, используя `Assign`, который является методом класса `DoubleDefaultUnitParameter`
			Angle.Assign(pLoad.Angle, false);

			// Присваиваем плоскость загрузки.
			Plane = pLoad.Plane;

			// Присваиваем тип загрузки.
			Type = pLoad.Type;

			// Присваиваем свойство IsUserValueInDiagram.
			IsUserValueInDiagram = pLoad.IsUserValueInDiagram;
		}

		// Конструктор класса PointLoadInput, который принимает только координату в качестве параметра
		public PointLoadInput(DoubleDefaultUnitParameter coordinate) : base(coordinate) { }

		// Конструктор класса PointLoadInput, который принимает тип загрузки, координату и объект класса PointLoadInput в качестве параметров
		public PointLoadInput(LoadTypes loadType, PointLoadInput pLoad) : base(pLoad.AbsoluteCoordinate) {
			base.Assign(pLoad);

			// Присваиваем относительную координату загрузки, используя Assign, который является методом класса DoubleDefaultUnitParameter.
			RelativeCoordinate.Assign(pLoad.RelativeCoordinate, false);

			// Присваиваем координату начальной точки загрузки, используя Assign, который является методом класса DoubleDefaultUnitParameter.
			StartPointCoordinate.Assign(pLoad.StartPointCoordinate, false);

			// Присваиваем номинальное значение загрузки.
			// Используем метод Assign класса DoubleDefaultUnitParameter
			NominalLoadValue.Assign(pLoad.NominalLoadValue);

			// Присваиваем угол загрузки, используя Assign, который является методом класса DoubleDefaultUnitParameter
			Angle.Assign(pLoad.Angle, false);

			// Присваиваем плоскость загрузки.
			Plane = pLoad.Plane;

			// Присваиваем тип загрузки
			Type = loadType;
		}

		// Конструктор класса PointLoadInput, который принимает только тип загрузки в качестве параметра
		public PointLoadInput(LoadTypes loadType) {
			Type = loadType;

			// Это метод класса, который обновляет единицы измерения для загрузки. 
			// Он будет вызываться при создании нового объекта класса, чтобы убедиться, 
			// что значения загрузки будут отображаться в правильных единицах измерения
			UpdateUnits();
		}

		// Конструктор класса PointLoadInput, который принимает тип загрузки и значение, указывающее, 
		// можно ли менять тип загрузки в дальнейшем
		public PointLoadInput(LoadTypes loadType, bool isTypeChangable) {
			Type = loadType;
			UpdateUnits();
			IsTypeChangeable = isTypeChangable;
		}

		// Конструктор класса PointLoadInput, который принимает объект класса ContinuiousLoadInput в качестве параметра
		public PointLoadInput(ContinuiousLoadInput cLoad) : base(cLoad.AbsoluteCoordinate) {
			NominalLoadValue.Set(cLoad.NominalLoadValue);
			Angle.Set(cLoad.Angle);
			Plane = cLoad.Plane;
			Type = cLoad.Type;
        }
		#endregion

		// Этот метод переопределяет базовый метод IconForList(), который возвращает иконку для отображения 
		// в списке сил и нагрузок, в зависимости от типа нагрузки.
		public override Icon IconForList() {
			// В зависимости от типа нагрузки возвращается соответствующая иконка
			switch (Type) {
				case LoadTypes.RadialForce:		return ShaftCommandIcons.RadialForce;
				case LoadTypes.AxialForce:		return ShaftCommandIcons.AxialForce;
				case LoadTypes.Moment:			return ShaftCommandIcons.PointBending;
				case LoadTypes.Torque:			return ShaftCommandIcons.PointTorque;
				default:						return ShaftCommandIcons.RadialForce;
			}
		}
		// Этот метод переопределяет базовый метод LocationText(), который возвращает строку с описанием 
		// расположения нагрузки в координатах
		public override string LocationText() {
			double value = Math.Round(AbsoluteCoordinate, 2);
			return string.Format("{0} [{1}]", value, AbsoluteCoordinate.Unit.ShortName);
		}
		// Этот метод переопределяет базовый метод LoadText(), который возвращает строку с описанием величины нагрузки
		public override string LoadText() {
			double value = Math.Round(NominalLoadValue.Value, 2);
			return string.Format("{0} [{1}]", value, NominalLoadValue.Unit?.ShortName);
		}
		public override string LoadTextFullUnitName() {
			double value = Math.Round(NominalLoadValue.Value, 2);
            return string.Format("{0} [{1}]", value, NominalLoadValue.Unit?.FullName);
        }

		// Этот метод переопределяет базовый метод MoveAnnotaionAlongAxis(), который перемещает аннотацию загрузки 
		// по оси, на определенное расстояние
		internal override void MoveAnnotaionAlongAxis(double delta) {
			// Если расстояние перемещения равно 0, то метод немедленно завершается
			if (Utils.DoublesAreEqual(delta, 0)) {
				return;
			}

			// Вызов базового метода, который перемещает аннотацию загрузки по оси
			base.MoveAnnotaionAlongAxis(delta);
		}

		// Этот метод переопределяет базовый метод GetIllustrationForGraph(), который возвращает иллюстрацию 
		// загрузки на графике
		internal override LoadIllustrationOnScheme GetIllustrationForGraph(
			ShaftDialogHandler handler,
			double xAxisMax,
			double yAxisMax,
			double shaftLength,
			OxyPlot.PlotModel plot) {
			// Возвращает объект класса LoadIllustrationOnScheme, который отображает нагрузку на графике
			return new LoadIllustrationOnScheme(handler, this, plot, xAxisMax, yAxisMax, shaftLength);
		}

        // Этот метод переопределяет базовый метод GetName(), который возвращает имя загрузки
        protected override string GetName() {
			return TypeName() + " " + DisplayedIndex;
		}
		// Этот метод переопределяет базовый метод TypeName(), который возвращает название типа загрузки
		internal override string TypeName() {
			return ShaftNames.GetDescription(Type);
		}

        public void Assign(PointLoadInput other)
        {
            base.Assign(other);
			NominalLoadValue.Assign(other.NominalLoadValue);
        } 

		/// <summary>
		/// Метод AssigWithExceptions предназначен для копирования значений параметров из одной нагрузки (other) в текущую нагрузку 
		/// с учетом исключений (например, если какие-то параметры не должны копироваться)
		/// </summary>
		/// <param name="other"></param>
		public void AssigWithExceptions(PointLoadInput other) {

			// Copy base params
			base.AssigWithExceptions(other);
			if (!NominalLoadValue.UseValue) {
				NominalLoadValue.AssigWithExceptions(other.NominalLoadValue);
			}
		}

        public override void Clear()
        {
            base.Clear();
			Assign(new PointLoadInput());
        }
	}

	// Загрузка как скручиваение. Например Маховики
	// Изначально реализовано для корректной работы
	// диалога расчета существующих валов
	public class RotationLoadInput : LoadInput {
		// Пользовательские точечные нагрузки в диаграммах
		public bool IsUserValueInDiagram { get; set; } = false;

		public RotationLoadInput() {
			_type = LoadTypes.Rotation;
		}

		public RotationLoadInput(RotationLoadInput other) {
			_type = LoadTypes.Rotation;

			IsUserValueInDiagram = other.IsUserValueInDiagram;

			NominalLoadValue = new DoubleDefaultUnitParameter(0, DefaultState.Unit.Rotation);
			Assign(other);
		}

		// Общий конструктор для применения в компле загрузок системы как единичной загрузки - без типа
		// инициализируемый вариативно
		public RotationLoadInput(bool isTypeChangable) {
			_type = LoadTypes.Rotation;
			IsTypeChangeable = isTypeChangable;
			NominalLoadValue = new DoubleDefaultUnitParameter(0, DefaultState.Unit.Rotation);
		}

		// Этот метод переопределяет базовый метод IconForList(), который возвращает иконку для отображения 
		// в списке сил и нагрузок
		public override Icon IconForList() => ShaftCommandIcons.RotationLoad;
		public override string LocationText() => string.Empty;
		public override string LocationTextFullUnitName() => string.Empty;
		protected override string GetName() => TypeName() + " " + DisplayedIndex;

		public override string LoadText() {
			double value = Math.Round(NominalLoadValue.Value, 2);
			return string.Format("{0} [{1}]", value, NominalLoadValue.Unit?.ShortName);
		}
		public override string LoadTextFullUnitName() {
			double value = Math.Round(NominalLoadValue.Value, 2);
            return string.Format("{0} [{1}]", value, NominalLoadValue.Unit?.FullName);
        }

		internal override string TypeName() => Resources.IDS_Shaft_RotationLoad ?? "";

		internal override void Assign(StrengthInputElement other) {
			base.Assign(other);
			if (other is not RotationLoadInput roll)
				return;
			_type = roll.Type;
			IsUserValueInDiagram = roll.IsUserValueInDiagram;
		}
		internal override void AssigWithExceptions(StrengthInputElement other) {
			base.AssigWithExceptions(other);
			if (other is not RotationLoadInput roll)
				return;
			_type = roll.Type;
			IsUserValueInDiagram = roll.IsUserValueInDiagram;
		}
	}

	// Класс ContinuiousLoadInput - это класс, который описывает непрерывную (распределенную) нагрузку.
	public class ContinuiousLoadInput : LoadInput
	{
		// Этот класс наследуется от LoadInput, поэтому он (в частности) тоже будет определять 
		// тип ввода нагрузки в InputType (это свойство является общим для всех классов, которые наследуются от LoadInput),
		// только через переопределение, как это сделано ниже
		public override LoadInputType InputType => LoadInputType.Continious;

		// Это свойство указывает тип нагрузки: по всей длине вала или на часть вала
		public ContiniousLoadType ContiniousLoadInput { get; set; }
		// Длина участка распределенной нагрузки
		public DoubleDefaultUnitParameter Length { get; set; } = new DoubleDefaultUnitParameter(0.1, DefaultState.Unit.LoadLengths);
		// Нагрузка на единицу длины вала
		public DoubleDefaultUnitParameter SpecificLoadValue { get; set; } = new DoubleDefaultUnitParameter(0.0, DefaultState.Unit.SpecificForce);
		// Координата начала нагрузки на вал
		public DoubleDefaultUnitParameter StartCoordinate { get; set; } = new DoubleDefaultUnitParameter(0, DefaultState.Unit.LoadLengths);
		// Координата конца нагрузки на вал
		public DoubleDefaultUnitParameter EndCoordinate { get; set; } = new DoubleDefaultUnitParameter(0.5, DefaultState.Unit.LoadLengths);

		// Эти флаги определяют, из каких параметров пересчитывается нагрузка:
		// из координаты центра и длины участка или из координат его концов,
		// из удельной нагрузки или из её числового значения
		public bool CenterCoordAndLengthDefined = false;
		public  bool SpecificLoadDefined = false;

		// Конструктор по умолчанию
		public ContinuiousLoadInput() {
			base.ResetToDefaultValues();
			ContiniousLoadInput = ContiniousLoadType.FullLoad;
			Recalculate();
		}

		/// <summary>
		/// Сбрасывает все табличные и параметрические значения контура
		/// в дефолтное состояние
		/// </summary>
		internal override void ResetToDefaultValues() {
			base.ResetToDefaultValues();
		}

		// Конструктор c указанием, можно ли будет менять тип нагрузки
		public ContinuiousLoadInput(bool isTypeChangable) {
            IsTypeChangeable = isTypeChangable;
		}

		// Конструктор с точечной нагрузкой
		// переводит существующую точечную нагрузку из параметров в параметры контура
		// заполняемого нагрузкой
		public ContinuiousLoadInput(PointLoadInput pLoad) : base(pLoad.AbsoluteCoordinate)	{
			Length.Set(0.1);
			CenterCoordAndLengthDefined = true;

			var force = Unit.Convert(pLoad.NominalLoadValue.Unit, DefaultState.Unit.Forces, pLoad.NominalLoadValue);
			SpecificLoadValue.Set(force / Length);
			NominalLoadValue.Set(force);
			Angle.Set(pLoad.Angle);
			Plane = pLoad.Plane;

            base.Assign(pLoad);

			Recalculate();
        }

		// Полнофункциональный конструктор копирования
		public ContinuiousLoadInput(ContinuiousLoadInput cLoad) : base(cLoad.AbsoluteCoordinate) {
			Assign(cLoad);
		}

		// Этот метод реализует перемещение аннотации загрузки вдоль оси вала
		internal override void MoveAnnotaionAlongAxis(double delta)
		{
			// Если delta равно 0, нет необходимости изменять координаты
			if (Utils.DoublesAreEqual(delta, 0)) {
				return;
			}

			var wasCenterCoordAndLengthDefined = CenterCoordAndLengthDefined;
			base.MoveAnnotaionAlongAxis(delta);
			CenterCoordAndLengthDefined = true;
			Recalculate();
			CenterCoordAndLengthDefined = wasCenterCoordAndLengthDefined;
		}

		// Этот метод реализует перерасчет параметров нагрузки
		public override void Recalculate() {
			// переводим координаты концов нагрузки в миллиметры
			double tempCoordinate_1 = StartCoordinate.In_mm();
			double tempCoordinate_2 = EndCoordinate.In_mm();
			// переводим длину нагрузки в миллиметры
			double tempLength = Length.In_mm();
			// переводим относительную координату нагрузки в миллиметры
			double tempRelCoordinate = RelativeCoordinate.In_mm();
			// переводим номинальную величину нагрузки в Ньютоны
			double tempNominalLoadValue = ShaftUnitsConverter.Convert(UnitType.PointForce, NominalLoadValue);
			// переводим удельную нагрузку в базовые единицы
			double tempSpecificLoadValue = ShaftUnitsConverter.Convert(UnitType.ContiniousForce, SpecificLoadValue);
			// переводим абсолютную координату нагрузки в миллиметры
			double tempAbsolutCoord = AbsoluteCoordinate.In_mm();

			// Если длина и координата контура определены, то здесь координаты концов контура рассчитываются из этого предположения
            if (CenterCoordAndLengthDefined) {
				tempCoordinate_1 = tempAbsolutCoord - tempLength / 2;
				tempCoordinate_2 = tempAbsolutCoord + tempLength / 2;
			} else {
				// иначе координата определяется через уаказанные концевые точки
                double actualLength = Math.Abs(tempCoordinate_2 - tempCoordinate_1);
				tempLength = actualLength;
                tempRelCoordinate = tempCoordinate_1 - StartPointCoordinate.In_mm() + actualLength / 2;
            }

            // если удельная нагрузка определена, значит характеристика нагрузки - её удельное значение, и расчет числового значения ведется от него
            if (SpecificLoadDefined) {
                tempNominalLoadValue = tempSpecificLoadValue * Unit.Convert(StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, tempLength);

            } else
			// иначе характеристика нагрузки - её числовое значение, и расчет удельного значения ведется от него
			{
				tempSpecificLoadValue = tempNominalLoadValue / Unit.Convert(StandardUnits.Length.Millimeter, ShaftUnitsConverter.Length, tempLength);
			}

			// записываем все в нужные свойства с соответствующими конвертациями
			Length.Value = Unit.Convert(StandardUnits.Length.Millimeter, Length.Unit, tempLength);
            EndCoordinate.Value = Unit.Convert(StandardUnits.Length.Millimeter, EndCoordinate.Unit, tempCoordinate_2);
            StartCoordinate.Value = Unit.Convert(StandardUnits.Length.Millimeter, StartCoordinate.Unit, tempCoordinate_1);
			NominalLoadValue.Value = Unit.Convert(ShaftUnitsConverter.PointForce, NominalLoadValue.Unit, tempNominalLoadValue);
			RelativeCoordinate.Value = Unit.Convert(StandardUnits.Length.Millimeter, RelativeCoordinate.Unit, tempRelCoordinate);
			SpecificLoadValue.Value = Unit.Convert(ShaftUnitsConverter.ContiniousForce, SpecificLoadValue.Unit, tempSpecificLoadValue);
		}

		// Этот метод возвращает иконку для отображения непрерывной нагрузки в списке силовых факторов в зависимости от ее типа
		public override Icon IconForList() {
			switch (Type) {
				case LoadTypes.RadialForce:		return ShaftCommandIcons.ContinuiousRadialForce;
				case LoadTypes.AxialForce:		return ShaftCommandIcons.ContinuiousAxialForce;
				case LoadTypes.Moment:			return ShaftCommandIcons.ContinuiousBending;
				case LoadTypes.Torque:			return ShaftCommandIcons.ContinuiousTorque;
				default:						return ShaftCommandIcons.ContinuiousRadialForce;
			}
		}
		// Этот метод возвращает строку с информацией о местоположении непрерывной нагрузки
		public override string LocationText() {
			return string.Format("{0} [{1}];{2} [{3}]",
				Math.Round(StartCoordinate.Value, 2), StartCoordinate.Unit.ShortName,
				Math.Round(EndCoordinate.Value, 2), EndCoordinate.Unit.ShortName);
		}
		public override string LocationTextFullUnitName() {
			return string.Format("{0} [{1}];{2} [{3}]",
				Math.Round(StartCoordinate.Value, 2), StartCoordinate.Unit.FullName,
				Math.Round(EndCoordinate.Value, 2), EndCoordinate.Unit.FullName);
		}
		public override string LoadText() {
			return string.Format("{0} [{1}];", Math.Round(SpecificLoadValue.Value), SpecificLoadValue.Unit?.ShortName) +
				   string.Format("{0} [{1}]", Math.Round(Length.Value), Length.Unit?.ShortName);
		}
		public override string LoadTextFullUnitName() {
			return string.Format("{0} [{1}];", Math.Round(SpecificLoadValue.Value), SpecificLoadValue.Unit?.FullName) +
				   string.Format("{0} [{1}]", Math.Round(Length.Value), Length.Unit?.FullName);
        }

		// Этот метод возвращает иллюстрацию нагрузки на схеме вала для отображения на графике
		internal override LoadIllustrationOnScheme GetIllustrationForGraph(
			ShaftDialogHandler handler,
			double xAxisMax,
			double yAxisMax,
			double shaftLength,
			OxyPlot.PlotModel plot) {
			// Создаем иллюстрацию на схеме вала с использованием переданных аргументов и возвращаем ее объект
			return new LoadIllustrationOnScheme(handler, this, plot, xAxisMax, yAxisMax, shaftLength);
		}

		// Вычисляет, насколько можно сдвинуть нагрузку в определенном направлении
		internal override double CheckLimitsOfMovement(double delta, double shaftLength) {
			// Если смещение равно нулю, ничего не нужно делать
			if (Utils.DoublesAreEqual(delta, 0))
				return 0;

			// Проверяем, является ли смещение положительным
			bool isPositive = delta >= 0;

			// Вычисляем доступное расстояние для смещения в соответствующем направлении
			double distance = isPositive
				? shaftLength - EndCoordinate
				: StartCoordinate;

			// Выбираем минимальное значение между abs(delta) и distance, чтобы определить, насколько можно сдвинуть нагрузку
			double actualMovement = new[] { Math.Abs(delta), Math.Abs(distance) }.Min();

			// Возвращаем результат в соответствии с направлением
			return isPositive ? actualMovement : -actualMovement;
		}
		protected override string GetName() => TypeName() + " " + DisplayedIndex;
		internal override string TypeName() => Resources.IDS_Shaft_Strength_ContinuousLoadNameHint + " " + ShaftNames.GetDescription(Type).ToLower();

		#region Assign
		public void Assign(ContinuiousLoadInput other)
		{
			// Присваиваем базовые параметры
			base.Assign(other);

			ContiniousLoadInput = other.ContiniousLoadInput;
			CenterCoordAndLengthDefined = other.CenterCoordAndLengthDefined;
			SpecificLoadDefined = other.SpecificLoadDefined;
			Length.Assign(other.Length);
			SpecificLoadValue.Assign(other.SpecificLoadValue);
			StartCoordinate.Assign(other.StartCoordinate);
			EndCoordinate.Assign(other.EndCoordinate);
			NominalLoadValue.Assign(other.NominalLoadValue);
		}

        public override void Clear()
        {
            base.Clear();
            Assign(new ContinuiousLoadInput());
        }
		#endregion
	}
}
