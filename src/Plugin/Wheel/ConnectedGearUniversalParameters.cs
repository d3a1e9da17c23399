using System.Xml.Serialization;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// Коннектор для подключения всех типов колес.
	/// </summary>
	public class ConnectedGearUniversalParameters
	{
		/// <summary>
		/// Тип контура цилиндрического колеса.
		/// </summary>
		public TypeOfGearOnRim TypeOfGearOnRims { get; set; }

		/// <summary>
		/// Выбор спобаба привязки колеса к текущей нагрузке.
		/// </summary>
		public TypeOfBindingWithGear TypeOfBindingWithGears { get; set; } = TypeOfBindingWithGear.MoveGearToWheel;

		/// <summary>
		/// Модуль цилиндрического зубчатого колеса.
		/// </summary>
		public double CylindricalGearModule { get; set; }

		/// <summary>
		/// Положение колеса относительно следующего элемента в кинематике.
		/// </summary>
		public GearPositioningType GearPositioningTypes { get; set; }

		/// <summary>
		/// Привязка нагрузки к реверсивному ребру зубчатого колеса.
		/// </summary>
		public bool IsGearCrownReversed { get; set; }

		/// <summary>
		/// Идентификатор геометрического элемента, к которому привязывается ведомый элемент.
		/// </summary>
		public ulong GearEntityIds { get; set; }

		/// <summary>
		/// Смещение расположения слоёв материала червяка для глобоидной передачи.
		/// </summary>
		public double GearCrownOffset { get; set; }

		/// <summary>
		/// Шаг слоёв материала червяка для глобоидной передачи.
		/// </summary>
		public double DistanceFromTipToBottom { get; set; }

		/// <summary>
		/// Радиус закругления материала червячного колеса для глобоидной передачи.
		/// </summary>
		public double GloboidWormThroatFormRadiuses { get; set; }

		/// <summary>
		/// Диаметр вершин витка червяка в нормальном сечении для глобоидной передачи.
		/// </summary>
		public double GloboidWormTipDiameters { get; set; }

		/// <summary>
		/// Диаметр делительной цилиндрической поверхности в нормальном сечении для глобоидной передачи.
		/// </summary>
		public double GloboidWormPitchDiameters { get; set; }

		/// <summary>
		/// Диаметр впадин червяка в нормальном сечении для глобоидной передачи.
		/// </summary>
		public double GloboidWormFootDiameters { get; set; }

		/// <summary>
		/// Длина перекрытия червяка с червячным колесом для глобоидной передачи.
		/// </summary>
		public double GloboidWormWidths { get; set; }

		/// <summary>
		/// Максимальный диаметр впадин червяка для глобоидной передачи.
		/// </summary>
		public double GloboidWormMaxRootDiameters { get; set; }

		/// <summary>
		/// Флаг, указывающий, что колесо было присоединено к цилиндрическому геометрическому элементу модели.
		/// </summary>
		public bool IsCylindricalGearExternal { get; set; } = true;

		/// <summary>
		/// Флаг, указывающий, что колесо было присоединено к какому-то геометрическому элементу модели.
		/// </summary>
		public bool IsGearConnected { get; set; }

		/// <summary>
		/// Дистанция между валом и внутренним зубчатым колесом.
		/// </summary>
		public RealParameter ToolGap { get; set; } =
			new RealParameter(8.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр окружности вершин витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public double InnerToothTipDiameter { get; set; } = 420;
		
		/// <summary>
		/// Диаметр делительной окружности витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public double InnerToothPitchDiameter { get; set; } = 430;

		/// <summary>
		/// Диаметр окружности впадин витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public double InnerToothFootDiameter { get; set; } = 440;

		/// <summary>
		/// Длина зуба внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public double ToothFaceLength { get; set; } = 50;

		/// <summary>
		/// Диаметр окружности вершин витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public double ToolOuterDiameter { get; set; } = 440;
		
		/// <summary>
		/// Смещение расположения слоя материала.
		/// </summary>
		public RealParameter CrownOffsets { get; set; } =
			new RealParameter(10.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Угол вершины зуба (между образущей конуса и углом вершин).
		/// </summary>
		public double ConeTipAngles { get; set; } = 140;
		
		/// <summary>
		/// Угол делительного конуса зуба (между образующей конуса и делительным углом).
		/// </summary>
		public double ConePitchAngles { get; set; } = 130;

		/// <summary>
		/// Угол ножки зуба (между образующей конуса и углом впадин).
		/// </summary>
		public double ConeFootAngles { get; set; } = 120;

		/// <summary>
		/// Диаметр малого основания конуса шестерни.
		/// </summary>
		public double InnerInsideConeDiameters { get; set; } = 170;
		
		/// <summary>
		/// Диаметр большого основания конуса шестерни.
		/// </summary>
		public double InnerOutsideConeDiameters { get; set; } = 190;

		/// <summary>
		/// Диаметр малого основания конуса колеса.
		/// </summary>
		public double OuterInsideConeDiameters { get; set; } = 250;

		/// <summary>
		/// Диаметр большого основания конуса колеса.
		/// </summary>
		public double OuterOutsideConeDiameters { get; set; } = 310;
		
		/// <summary>
		/// Длина зуба конического зубчатого колеса.
		/// </summary>
		public double CrownWidths { get; set; } = 75;
		
		/// <summary>
		/// Тип червячного колеса.
		/// </summary>
		public WormGearEntity WormGearEntity { get; set; }

		/// <summary>
		/// Тип червячной передачи.
		/// </summary>
		public bool IsWormGearGloboid { get; set; }
		
		/// <summary>
		/// Фактический радиус закругления материала червячного колеса.
		/// </summary>
		public double WormWheelTroatFormRadiuses { get; set; } = 14;
		
		/// <summary>
		/// Диаметр вершин зубьев червячного колеса.
		/// </summary>
		public double WormWheelTipDiameters { get; set; } = 86;

		/// <summary>
		/// Диаметр делительной окружности червячного колеса.
		/// </summary>
		public double WormWheelPitchDiameters { get; set; } = 88;

		/// <summary>
		/// Диаметр впадин червячного колеса.
		/// </summary>
		public double WormWheelFootDiameters { get; set; } = 90;

		/// <summary>
		/// Диаметр делительной окружности червяка.
		/// </summary>
		public double WormPitchDiameters { get; set; } = 88;

		/// <summary>
		/// Диаметр окружности впадин червяка.
		/// </summary>
		public double WormFootDiameters { get; set; } = 90;

		/// <summary>
		/// Сторона внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public InternalGearSide InternalGearSides { get; set; }

		/// <summary>
		/// Расположение геометрического элемента для шестерни зубчатого колеса.
		/// </summary>
		public CylindricalGearEntity CylindricalGearEntities { get; set; }
		
		/// <summary>
		/// Габарит посадки наступки зубчатого колеса. Шестерня имеет имеет жесткую посадку на валу.
		/// </summary>
		public bool HasGroove { get; set; }

		/// <summary>
		/// Диаметр впадин зуба.
		/// </summary>
		public double ToothFootDiameter { get; set; }
			
		/// <summary>
		/// Диаметр делительной окружности зуба.
		/// </summary>
		public double ToothPitchDiameter { get; set; }

		/// <summary>
		/// Глубина наступки зубчатого колеса.
		/// </summary>
		public double GrooveDepth { get; set; }

		/// <summary>
		/// Диаметр зубчатого колеса в наступке (диаметр отверстия в зубчатом колесе).
		/// </summary>
		public double GrooveDiameter { get; set; }
		
		/// <summary>
		/// Расположение геометрического элемента для конического зубчатого колеса.
		/// </summary>
		public BevelGearEntity BevelGearEntities { get; set; }

		/// <summary>
		/// Тип конической передачи.
		/// </summary>
		public bool IsBevelGearHypoid { get; set; }

		/// <summary>
		/// Сброс параметров соединения к значениям по умолчанию.
		/// </summary>
		public void ResetGearConnectionData()
		{
			// Only these four type flags go back to their initializer values.
			// IsCylindricalGearExternal returns to true and the other three return to false.
			// Diameters, angles, the entity id and IsGearConnected keep whatever values they hold.
			IsCylindricalGearExternal = true;
			HasGroove = false;
			IsBevelGearHypoid = false;
			IsWormGearGloboid = false;
		}

		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров зубчатых колёс.</param>
		public void Assign(ConnectedGearUniversalParameters other)
		{
			// Copies member by member from other, which must not be null or the first access
			// throws NullReferenceException. All members copied here are enums, bools or numbers,
			// or real parameters whose values are copied into this instance's own ones, so this
			// instance shares no state with other afterwards.
			TypeOfGearOnRims = other.TypeOfGearOnRims;
			CylindricalGearModule = other.CylindricalGearModule;
			GearPositioningTypes = other.GearPositioningTypes;
			TypeOfBindingWithGears = other.TypeOfBindingWithGears;
			IsGearCrownReversed = other.IsGearCrownReversed;
			// After this copy, both instances carry the same geometric element identifier, so both
			// refer to the same model element.
			GearEntityIds = other.GearEntityIds;
			IsCylindricalGearExternal = other.IsCylindricalGearExternal;
			// The connected flag is copied as a plain value; this method attaches nothing to the
			// model.
			IsGearConnected = other.IsGearConnected;
			ToothFootDiameter = other.ToothFootDiameter;
			ToothPitchDiameter = other.ToothPitchDiameter;
			GrooveDepth = other.GrooveDepth;
			GrooveDiameter = other.GrooveDiameter;
			// The internal-gear tip, pitch and foot diameters are copied as one set. Their
			// defaults run 420, 430 and 440, and nothing here checks that order in the source.
			InnerToothTipDiameter = other.InnerToothTipDiameter;
			InnerToothPitchDiameter = other.InnerToothPitchDiameter;
			InnerToothFootDiameter = other.InnerToothFootDiameter;
			ToothFaceLength = other.ToothFaceLength;
			ToolOuterDiameter = other.ToolOuterDiameter;
			ToolGap.Assign(other.ToolGap);
			InternalGearSides = other.InternalGearSides;
			CylindricalGearEntities = other.CylindricalGearEntities;
			HasGroove = other.HasGroove;
			BevelGearEntities = other.BevelGearEntities;
			IsBevelGearHypoid = other.IsBevelGearHypoid;
			// The three cone angles are copied together. Their defaults descend from tip 140 to
			// pitch 130 to foot 120 degrees, and nothing here checks that order in the source.
			ConeTipAngles = other.ConeTipAngles;
			ConePitchAngles = other.ConePitchAngles;
			ConeFootAngles = other.ConeFootAngles;
			// The four cone base diameters are copied as a group. The defaults give a pinion cone
			// of 170 to 190 and a wheel cone of 250 to 310.
			InnerInsideConeDiameters = other.InnerInsideConeDiameters;
			InnerOutsideConeDiameters = other.InnerOutsideConeDiameters;
			OuterInsideConeDiameters = other.OuterInsideConeDiameters;
			OuterOutsideConeDiameters = other.OuterOutsideConeDiameters;
			CrownOffsets.Assign(other.CrownOffsets);
			CrownWidths = other.CrownWidths;
			WormGearEntity = other.WormGearEntity;
			IsWormGearGloboid = other.IsWormGearGloboid;
			// The worm wheel values and the globoid values below are copied whether or not
			// IsWormGearGloboid is set. Both groups therefore travel with the instance regardless
			// of the worm type.
			WormWheelTroatFormRadiuses = other.WormWheelTroatFormRadiuses;
			WormWheelTipDiameters = other.WormWheelTipDiameters;
			WormWheelPitchDiameters = other.WormWheelPitchDiameters;
			WormWheelFootDiameters = other.WormWheelFootDiameters;
			WormPitchDiameters = other.WormPitchDiameters;
			WormFootDiameters = other.WormFootDiameters;
			// GearCrownOffset, a plain double for the globoid worm, is copied here. It is a
			// separate member from the RealParameter CrownOffsets.
			GearCrownOffset = other.GearCrownOffset;
			DistanceFromTipToBottom = other.DistanceFromTipToBottom;
			GloboidWormThroatFormRadiuses = other.GloboidWormThroatFormRadiuses;
			GloboidWormTipDiameters = other.GloboidWormTipDiameters;
			GloboidWormPitchDiameters = other.GloboidWormPitchDiameters;
			GloboidWormFootDiameters = other.GloboidWormFootDiameters;
			GloboidWormWidths = other.GloboidWormWidths;
			GloboidWormMaxRootDiameters = other.GloboidWormMaxRootDiameters;
		}
	}

	/// <summary>
	/// Базовые параметры подключения элемента к модели.
	/// </summary>
	[XmlInclude(typeof(ConnectedKeyJointParameters))]
	[XmlInclude(typeof(ConnectedSplineJointParameters))]
	[XmlInclude(typeof(ConnectedCylindricalGearParameters))]
	[XmlInclude(typeof(ConnectedBevelGearParameters))]
	[XmlInclude(typeof(ConnectedWormGearParameters))]
	[XmlInclude(typeof(ConnectedBeltGearParameters))]
	[XmlInclude(typeof(ConnectedChainGearParameters))]
	public class ConnectedEntityParameters
	{
		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров.</param>
		public void Assign(ConnectedEntityParameters other)
		{
		}
	}

	/// <summary>
	/// Параметры для ключевой шпонки и ленточного шлицеблягера.
	/// </summary>
	public class ConnectedCommandParameters : ConnectedEntityParameters
	{
		/// <summary>
		/// Выбор спобаба привязки ключевой шпонки и ленточного шлицеблягера к текущей нагрузке.
		/// </summary>
		public TypeOfCommandOnHub TypeOfCommandOnHub { get; set; }

		/// <summary>
		/// Параметры для ключевой шпонки и ленточного шлицеблягера.
		/// </summary>
		public KeyJoints.KeyJointConnectionData KeyJointConnectionData { get; set; } = new KeyJoints.KeyJointConnectionData();
		
		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров зубчатых колёс.</param>
		public new void Assign(ConnectedCommandParameters other)
		{
			// Every Assign in this hierarchy hides its base with "new" instead of overriding it,
			// so the method that runs depends on the compile-time type of the reference. Through a
			// ConnectedEntityParameters reference only the empty base method runs, and nothing is
			// copied. This call binds to that empty method, so its position in the sequence has no
			// effect.
			base.Assign(other);
			// TypeOfCommandOnHub is an enum, so it is copied by value and later changes to other
			// do not reach this instance.
			TypeOfCommandOnHub = other.TypeOfCommandOnHub;
			// This call copies into the KeyJointConnectionData object this instance already holds,
			// and the property keeps its reference rather than taking other's. If this instance's
			// KeyJointConnectionData is null, for example after a setter or deserializer assigns
			// null, the call throws NullReferenceException.
			KeyJointConnectionData.Assign(other.KeyJointConnectionData);
		}
	}
	
	/// <summary>
	/// Коннектор для ключевой шпонки.
	/// </summary>
	public class ConnectedKeyJointParameters : ConnectedCommandParameters
	{
		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров цилиндрических зубчатых колёс.</param>
		public new void Assign(ConnectedKeyJointParameters other)
		{
			// ConnectedKeyJointParameters adds no members of its own, so this call to
			// ConnectedCommandParameters.Assign copies everything the type holds.
			base.Assign(other);
		}
	}
	
	/// <summary>
	/// Коннектор для ленточного шлицеблягера. 
	/// </summary>
	public class ConnectedSplineJointParameters : ConnectedCommandParameters
	{
		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров цилиндрических зубчатых колёс.</param>
		public new void Assign(ConnectedSplineJointParameters other)
		{
			// ConnectedSplineJointParameters adds no members of its own, so this call to
			// ConnectedCommandParameters.Assign copies everything the type holds.
			base.Assign(other);
		}
	}
		
	
	/// <summary>
	/// Параметры для соединения с каким либо видом зубчатого колеса.
	/// </summary>
	public class ConnectedGearParameters : ConnectedEntityParameters
	{
		/// <summary>
		/// Тип контура цилиндрического колеса.
		/// </summary>
		public TypeOfGearOnRim TypeOfGearOnRims { get; set; }

		/// <summary>
		/// Выбор спобаба привязки колеса к текущей нагрузке.
		/// </summary>
		public TypeOfBindingWithGear TypeOfBindingWithGears { get; set; } = TypeOfBindingWithGear.MoveGearToWheel;

		/// <summary>
		/// Модуль цилиндрического зубчатого колеса.
		/// </summary>
		public double CylindricalGearModule { get; set; }

		/// <summary>
		/// Положение колеса относительно следующего элемента в кинематике.
		/// </summary>
		public GearPositioningType GearPositioningTypes { get; set; }

		/// <summary>
		/// Привязка нагрузки к реверсивному ребру зубчатого колеса.
		/// </summary>
		public bool IsGearCrownReversed { get; set; }

		/// <summary>
		/// Идентификатор геометрического элемента, к которому привязывается ведомый элемент.
		/// </summary>
		public ulong GearEntityIds { get; set; }

		/// <summary>
		/// Флаг, указывающий, что колесо было присоединено к цилиндрическому геометрическому элементу модели.
		/// </summary>
		public bool IsCylindricalGearExternal { get; set; } = true;

		/// <summary>
		/// Флаг, указывающий, что колесо было присоединено к какому-то геометрическому элементу модели.
		/// </summary>
		public bool IsGearConnected { get; set; }

		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров зубчатых колёс.</param>
		public new void Assign(ConnectedGearParameters other)
		{
			// This resolves to the empty ConnectedEntityParameters.Assign. The gear fields below
			// are the first values actually copied, and a null other throws on the next line.
			base.Assign(other);
			TypeOfGearOnRims = other.TypeOfGearOnRims;
			CylindricalGearModule = other.CylindricalGearModule;
			GearPositioningTypes = other.GearPositioningTypes;
			TypeOfBindingWithGears = other.TypeOfBindingWithGears;
			IsGearCrownReversed = other.IsGearCrownReversed;
			GearEntityIds = other.GearEntityIds;
			// IsCylindricalGearExternal is copied along with the rest, so the target's default of
			// true is replaced by whatever the source holds.
			IsCylindricalGearExternal = other.IsCylindricalGearExternal;
			// The connected flag is copied as a plain value; Assign itself attaches nothing to the
			// model.
			IsGearConnected = other.IsGearConnected;
		}
	}

	/// <summary>
	/// Коннектор для цилиндрического зубчатого колеса.
	/// </summary>
	public class ConnectedCylindricalGearParameters : ConnectedGearParameters
	{
		/// <summary>
		/// Сторона внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public InternalGearSide InternalGearSides { get; set; }

		/// <summary>
		/// Расположение геометрического элемента для шестерни зубчатого колеса.
		/// </summary>
		public CylindricalGearEntity CylindricalGearEntities { get; set; }

		/// <summary>
		/// Габарит посадки наступки зубчатого колеса. Шестерня имеет имеет жесткую посадку на валу.
		/// </summary>
		public bool HasGroove { get; set; }

		/// <summary>
		/// Диаметр впадин зуба.
		/// </summary>
		public RealParameter ToothFootDiameter { get; set; } =
			new RealParameter(0.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр делительной окружности зуба.
		/// </summary>
		public RealParameter ToothPitchDiameter { get; set; } =
			new RealParameter(0.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Глубина наступки зубчатого колеса.
		/// </summary>
		public RealParameter GrooveDepth { get; set; } = 
			new RealParameter(0.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр зубчатого колеса в наступке (диаметр отверстия в зубчатом колесе).
		/// </summary>
		public RealParameter GrooveDiameter { get; set; } =
			new RealParameter(0.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр окружности вершин витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public RealParameter InnerToothTipDiameter { get; set; } =
			new RealParameter(420, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр делительной окружности витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public RealParameter InnerToothPitchDiameter { get; set; } =
			new RealParameter(430, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр окружности впадин витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public RealParameter InnerToothFootDiameter { get; set; } =
			new RealParameter(440, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Длина зуба внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public RealParameter ToothFaceLength { get; set; } =
			new RealParameter(50, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр окружности вершин витка для внутреннего цилиндрического зубчатого колеса.
		/// </summary>
		public RealParameter ToolOuterDiameter { get; set; } =
			new RealParameter(440, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Дистанция между валом и внутренним зубчатым колесом.
		/// </summary>
		public RealParameter ToolGap { get; set; } =
			new RealParameter(8.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров цилиндрических зубчатых колёс.</param>
		public new void Assign(ConnectedCylindricalGearParameters other)
		{
			// The shared gear fields from ConnectedGearParameters are copied first, then the enum,
			// flag, diameter, groove, tooth length and tool fields specific to cylindrical gears.
			base.Assign(other);
			InternalGearSides = other.InternalGearSides;
			CylindricalGearEntities = other.CylindricalGearEntities;
			HasGroove = other.HasGroove;
			ToothFootDiameter = other.ToothFootDiameter;
			ToothPitchDiameter = other.ToothPitchDiameter;
			GrooveDepth = other.GrooveDepth;
			GrooveDiameter = other.GrooveDiameter;
			InnerToothTipDiameter = other.InnerToothTipDiameter;
			InnerToothPitchDiameter = other.InnerToothPitchDiameter;
			InnerToothFootDiameter = other.InnerToothFootDiameter;
			ToothFaceLength = other.ToothFaceLength;
			ToolOuterDiameter = other.ToolOuterDiameter;
			ToolGap = other.ToolGap;
		}
	}

	/// <summary>
	/// Коннектор для конического зубчатого колеса.
	/// </summary>
	public class ConnectedBevelGearParameters : ConnectedGearParameters
	{
		/// <summary>
		/// Расположение геометрического элемента для конического зубчатого колеса.
		/// </summary>
		public BevelGearEntity BevelGearEntities { get; set; }

		/// <summary>
		/// Тип конической передачи.
		/// </summary>
		public bool IsBevelGearHypoid { get; set; }

		/// <summary>
		/// Угол вершины зуба (между образущей конуса и углом вершин).
		/// </summary>
		public RealParameter ConeTipAngles { get; set; } =
			new RealParameter(140, StandardUnits.Angle.Degree);

		/// <summary>
		/// Угол делительного конуса зуба (между образующей конуса и делительным углом).
		/// </summary>
		public RealParameter ConePitchAngles { get; set; } = 
			new RealParameter(130, StandardUnits.Angle.Degree);

		/// <summary>
		/// Угол ножки зуба (между образующей конуса и углом впадин).
		/// </summary>
		public RealParameter ConeFootAngles { get; set; } =
			new RealParameter(120, StandardUnits.Angle.Degree);

		/// <summary>
		/// Диаметр малого основания конуса шестерни.
		/// </summary>
		public RealParameter InnerInsideConeDiameters { get; set; } = 
			new RealParameter(170, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр большого основания конуса шестерни.
		/// </summary>
		public RealParameter InnerOutsideConeDiameters { get; set; } =
			new RealParameter(190, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр малого основания конуса колеса.
		/// </summary>
		public RealParameter OuterInsideConeDiameters { get; set; } =
			new RealParameter(250, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Диаметр большого основания конуса колеса.
		/// </summary>
		public RealParameter OuterOutsideConeDiameters { get; set; } =
			new RealParameter(310, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Смещение расположения слоя материала.
		/// </summary>
		public RealParameter CrownOffsets { get; set; } =
			new RealParameter(10.0, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Длина зуба конического зубчатого колеса.
		/// </summary>
		public RealParameter CrownWidths { get; set; } =
			new RealParameter(75, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Текущее значение всех параметров.
		/// </summary>
		/// <param name="other"> Входные данные для присваивания параметров конических зубчатых колёс. </param>
		public new void Assign(ConnectedBevelGearParameters other)
		{
			// The shared gear fields from ConnectedGearParameters are copied first, then the
			// bevel-specific entity, hypoid flag, cone angles, cone diameters, crown offset and width.
			base.Assign(other);
			BevelGearEntities = other.BevelGearEntities;
			IsBevelGearHypoid = other.IsBevelGearHypoid;
			ConeTipAngles = other.ConeTipAngles;
			ConePitchAngles = other.ConePitchAngles;
			ConeFootAngles = other.ConeFootAngles;
			InnerInsideConeDiameters = other.InnerInsideConeDiameters;
			InnerOutsideConeDiameters = other.InnerOutsideConeDiameters;
			OuterInsideConeDiameters = other.OuterInsideConeDiameters;
			OuterOutsideConeDiameters = other.OuterOutsideConeDiameters;
			CrownOffsets = other.CrownOffsets;
			CrownWidths = other.CrownWidths;
		}
	}
}
