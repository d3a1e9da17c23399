namespace TFlex.Gears.Plugin.Wheel
{
	using Properties;

	/// <summary>
	/// Методы расширения для получения текстового представления перечислений
	/// </summary>
    static class WheelEnumNames
	{
		/// <summary>
		/// Получить описание типа ошибки генератора
		/// </summary>
		public static string GetDescription(this GeneratorErrorCode value)
		{
			// Every GetDescription overload maps each listed member to a resource string and
			// throws ArgumentOutOfRangeException for any other value. A member added to one of
			// these enums must get a case here, or displaying it will throw.
			switch (value)
			{
				case GeneratorErrorCode.None:
					// None maps to an empty string rather than a resource. Callers get no text
					// when there is no error, and this is not an exception.
					return ""; // Ошибки нет, описание не требуется
				case GeneratorErrorCode.General:
					return Resources.IDS_Wheel_Generator_Error_General;
				case GeneratorErrorCode.Calculation:
					return Resources.IDS_Wheel_Generator_Error_Calc;
				default:
					// This also catches integers cast to the enum that match no member, for
					// example a stored value read back as the enum type.
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
		
		/// <summary>
		/// Получить описание активного элемента
		/// </summary>
		public static string GetDescription(this ActiveElementType value)
		{
			// Only these five element kinds have display text. Any other ActiveElementType value
			// throws.
			switch (value)
			{
				case ActiveElementType.Hub:
					return Resources.IDS_Wheel_Model_Hub;
				case ActiveElementType.Rim:
					return Resources.IDS_Wheel_Model_Rim;
				case ActiveElementType.Disk:
					return Resources.IDS_Wheel_Model_Disk;
				case ActiveElementType.Slot:
					return Resources.IDS_Wheel_Model_Slot;
				case ActiveElementType.Spokes:
					return Resources.IDS_Wheel_Model_Spokes;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа окон
		/// </summary>
		public static string GetDescription(this Connector.Wheel.TypeOfSlots value)
		{
			// Each slot type has its own resource. The Tangential case pairs with the separate
			// TangentialSlotsDirection overload below.
			switch (value)
			{
				case Connector.Wheel.TypeOfSlots.Round:
					return Resources.IDS_Wheel_Slot_Type_Round;
				case Connector.Wheel.TypeOfSlots.Segment:
					return Resources.IDS_Wheel_Slot_Type_Segment;
				case Connector.Wheel.TypeOfSlots.Tangential:
					return Resources.IDS_Wheel_Slot_Type_Tangential;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление направления тангенциальных окон
		/// </summary>
		public static string GetDescription(this Connector.Wheel.TangentialSlotsDirection value)
		{
			// Only the two rotation directions are listed, so any other value throws rather than
			// producing empty text.
			switch (value)
			{
				case Connector.Wheel.TangentialSlotsDirection.ClockWise:
					return Resources.IDS_Wheel_SlotDirectionClockwise;
				case Connector.Wheel.TangentialSlotsDirection.AntiClockWise:
					return Resources.IDS_Wheel_SlotDirectionAntiClockwise;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
		
		/// <summary>
		/// Получить представление типа спиц
		/// </summary>
		public static string GetDescription(this Connector.Wheel.TypeOfSpokes value)
		{
			switch (value)
			{
				case Connector.Wheel.TypeOfSpokes.Planar:
					return Resources.IDS_Wheel_Spokes_Type_Planar;
				case Connector.Wheel.TypeOfSpokes.Ellipsoidal:
					return Resources.IDS_Wheel_Spokes_Type_Ellipsoidal;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление ведущей оси
		/// </summary>
		public static string GetDescription(this Connector.Wheel.LeadingAxis value)
		{
			// This is the only overload that neither uses a resource nor throws. The text is the
			// member name in upper case, so renaming a LeadingAxis member changes what is
			// displayed, and the text is the same in every language. Any integer cast to the enum
			// also gets text here: the enum's ToString yields its digits when no member matches.
			return value.ToString().ToUpper();
		}

		/// <summary>
		/// Получить представление типа внутреннего скругления
		/// </summary>
		public static string GetDescription(this Connector.Wheel.EllipseSpokeInnerRadiusType value)
		{
			// The C-shaped and S-shaped inner radius types map to their own resources.
			switch (value)
			{
				case Connector.Wheel.EllipseSpokeInnerRadiusType.CShaped:
					return Resources.IDS_Wheel_EllipseSpokeInnerRadiusTypeC;
				case Connector.Wheel.EllipseSpokeInnerRadiusType.SShaped:
					return Resources.IDS_Wheel_EllipseSpokeInnerRadiusTypeS;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа передачи
		/// </summary>
		/// <param name="value">значение типа передачи</param>
		/// <returns>представление типа передачи</returns>
		public static string GetDescription(this Connector.Wheel.TypeOfGearOnRim value)
		{
			// The display names do not follow the member names. Cylindrical is shown through the
			// external-wheel resource, Bevel through the conical-wheel one, and Chain through the
			// sprocket one. Renaming a resource or a member must keep these pairs in step.
			switch (value)
			{
				case Connector.Wheel.TypeOfGearOnRim.None:
					return Resources.IDS_Wheel_TypeOfGearOnRim_None;
				case Connector.Wheel.TypeOfGearOnRim.Cylindrical:
					return Resources.IDS_Wheel_TypeOfGearOnRim_ExternalWheel;
				case Connector.Wheel.TypeOfGearOnRim.Bevel:
					return Resources.IDS_Wheel_TypeOfGearOnRim_ConicalWheel;
				case Connector.Wheel.TypeOfGearOnRim.Worm:
					return Resources.IDS_Wheel_TypeOfGearOnRim_WormWheel;
				case Connector.Wheel.TypeOfGearOnRim.Chain:
					return Resources.IDS_Wheel_TypeOfGearOnRim_Sprocket;
				case Connector.Wheel.TypeOfGearOnRim.Belt:
					return Resources.IDS_Wheel_TypeOfGearOnRim_Belt;
				case Connector.Wheel.TypeOfGearOnRim.Reel:
					return Resources.IDS_Wheel_TypeOfGearOnRim_Reel;
				case Connector.Wheel.TypeOfGearOnRim.Pulley:
					return Resources.IDS_Wheel_TypeOfGearOnRim_Pulley;
				case Connector.Wheel.TypeOfGearOnRim.Handwheel:
					return Resources.IDS_Wheel_TypeOfGearOnRim_Handwheel;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа соединения на ступице
		/// </summary>
		/// <param name="value">значение типа соединения</param>
		/// <returns>текстовое представление типа соединения.</returns>
		public static string GetDescription(this Connector.Wheel.TypeOfCommandOnHub value)
		{
			// None has its own resource here, so "no connection" shows as text instead of an empty
			// string.
			switch (value)
			{
				case Connector.Wheel.TypeOfCommandOnHub.None:
					return Resources.IDS_Wheel_TypeOfCommandOnHub_None;
				case Connector.Wheel.TypeOfCommandOnHub.Key:
					return Resources.IDS_Wheel_TypeOfCommandOnHub_Key;
				case Connector.Wheel.TypeOfCommandOnHub.Spline:
					return Resources.IDS_Wheel_TypeOfCommandOnHub_Spline;
				case Connector.Wheel.TypeOfCommandOnHub.Fit:
					return Resources.IDS_Wheel_TypeOfCommandOnHub_Fit;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление стороны внутренней шестерни.
		/// </summary>
		/// <param name="value">Значение стороны внутренней шестерни</param>
		/// <returns>Текстовое представление стороны внутренней шестерни </returns>
		public static string GetDescription(this Connector.Wheel.InternalGearSide value)
		{
			switch (value)
			{
				case Connector.Wheel.InternalGearSide.OriginSide:
					return Resources.IDS_Wheel_InternalGearSide_OriginSide;
				case Connector.Wheel.InternalGearSide.OppositeSide:
					return Resources.IDS_Wheel_InternalGearSide_OppositeSide;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление цилиндрической передачи.
		/// </summary>
		/// <param name="value">Значения цилиндрической передачи</param>
		/// <returns>Текстовое представление цилиндрической передачи </returns>
		public static string GetDescription(this Connector.Wheel.CylindricalGearEntity value)
		{
			// Cylindrical, bevel, worm, belt and chain each have their own entity enum and their
			// own resources. Members that share a name, such as Wheel or Driving, are not
			// interchangeable across these overloads.
			switch (value)
			{
				case Connector.Wheel.CylindricalGearEntity.Pinion:
					return Resources.IDS_Wheel_CylindricalGearEntity_Pinion;
				case Connector.Wheel.CylindricalGearEntity.Wheel:
					return Resources.IDS_Wheel_CylindricalGearEntity_Wheel;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление конической передачи.
		/// </summary>
		/// <param name="value">Значения конической передачи</param>
		/// <returns>Текстовое представление конической передачи </returns>
		public static string GetDescription(this Connector.Wheel.BevelGearEntity value)
		{
			switch (value)
			{
				case Connector.Wheel.BevelGearEntity.Pinion:
					return Resources.IDS_Wheel_BevelGearEntity_Pinion;
				case Connector.Wheel.BevelGearEntity.Wheel:
					return Resources.IDS_Wheel_BevelGearEntity_Wheel;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление червячной передачи.
		/// </summary>
		/// <param name="value">Значения червячной передачи</param>
		/// <returns>Текстовое представление червячной передачи </returns>
		public static string GetDescription(this Connector.Wheel.WormGearEntity value)
		{
			switch (value)
			{
				case Connector.Wheel.WormGearEntity.Worm:
					return Resources.IDS_Wheel_WormGearEntity_Worm;
				case Connector.Wheel.WormGearEntity.Wheel:
					return Resources.IDS_Wheel_WormGearEntity_Wheel;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление ременной передачи.
		/// </summary>
		/// <param name="value">Значения ременной передачи</param>
		/// <returns>Текстовое представление ременной передачи </returns>
		public static string GetDescription(this Connector.Wheel.BeltGearEntity value)
		{
			// Belt and chain both use Driving and Driven but read separate resources, so their
			// texts can differ.
			switch (value)
			{
				case Connector.Wheel.BeltGearEntity.Driving:
					return Resources.IDS_Wheel_BeltGearEntity_Driving;
				case Connector.Wheel.BeltGearEntity.Driven:
					return Resources.IDS_Wheel_BeltGearEntity_Driven;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление цепной передачи
		/// </summary>
		/// <param name="value">Значения цепной передачи</param>
		/// <returns>Текстовое представление цепной передачи </returns>
		public static string GetDescription(this Connector.Wheel.ChainGearEntity value)
		{
			switch (value)
			{
				case Connector.Wheel.ChainGearEntity.Driving:
					return Resources.IDS_Wheel_ChainGearEntity_Driving;
				case Connector.Wheel.ChainGearEntity.Driven:
					return Resources.IDS_Wheel_ChainGearEntity_Driven;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа процесса позиционирования элементов передачи
		/// </summary>
		/// <param name="value">значение типа расположения</param>
		/// <returns>текстовое представление типа расположения</returns>
		public static string GetDescription(this Connector.Wheel.GearPositioningType value)
		{
			// RotatePart is shown through the resource named RotateWheel. The member name and the
			// resource name differ.
			switch (value)
			{
				case Connector.Wheel.GearPositioningType.None:
					return Resources.IDS_Wheel_GearPositioningType_None;
				case Connector.Wheel.GearPositioningType.RotatePart:
					return Resources.IDS_Wheel_GearPositioningType_RotateWheel;
				case Connector.Wheel.GearPositioningType.RotateCrown:
					return Resources.IDS_Wheel_GearPositioningType_RotateCrown;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа привязки колеса к передаче.
		/// </summary>
		/// <param name="value">значение типа привязки.</param>
		/// <returns>Текстовое представление типа привязки.</returns>
		public static string GetDescription(this Connector.Wheel.TypeOfBindingWithGear value)
		{
			// The two binding directions map one to one to resources with matching suffixes.
			switch (value)
			{
				case Connector.Wheel.TypeOfBindingWithGear.MoveWheelToGear:
					return Resources.IDS_Wheel_TypeOfBindingWithGear_MoveWheelToGear;
				case Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel:
					return Resources.IDS_Wheel_TypeOfBindingWithGear_MoveGearToWheel;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary> 
		/// Получить представление точки привязки конического зубчатого колеса. 
		/// </summary>
		/// <param name="value">значение точки привязки.</param>
		/// <returns>Текстовое представление точки привязки конического зубчатого колеса. </returns>
		public static string GetDescription(this Connector.Wheel.BevelGearBindingLCS value)
		{
			switch (value)
			{
				case Connector.Wheel.BevelGearBindingLCS.PitchConeTip:
					return Resources.IDS_Wheel_BevelGearBindingLCS_PitchConeTip;
				case Connector.Wheel.BevelGearBindingLCS.PitchConeBaseCenter:
					return Resources.IDS_Wheel_BevelGearBindingLCS_PitchConeBaseCenter;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление стороны, с которой спицы примыкают к диску
		/// </summary>
		/// <param name="value">Значение стороны примыкания.</param>
		/// <returns>Текстовое представление стороны примыкания.</returns>
		public static string GetDescription(this Connector.Wheel.SpokeContactWithDiscSide value)
		{
			// Both is a separate member with its own text. It is not built from Left and Right.
			switch (value)
			{
				case Connector.Wheel.SpokeContactWithDiscSide.None:
					return Resources.IDS_Wheel_SpokeContactWithDiscSideNone;
				case Connector.Wheel.SpokeContactWithDiscSide.Left:
					return Resources.IDS_Wheel_SpokeContactWithDiscSideLeft;
				case Connector.Wheel.SpokeContactWithDiscSide.Right:
					return Resources.IDS_Wheel_SpokeContactWithDiscSideRight;
				case Connector.Wheel.SpokeContactWithDiscSide.Both:
					return Resources.IDS_Wheel_SpokeContactWithDiscSideBoth;
				case Connector.Wheel.SpokeContactWithDiscSide.Up:
					return Resources.IDS_Wheel_SpokeContactWithDiscSideUp;
				case Connector.Wheel.SpokeContactWithDiscSide.Down:
					return Resources.IDS_Wheel_SpokeContactWithDiscSideDown;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа соединения диска с элементом.
		/// </summary>
		/// <param name="value">Значение типа соединения диска с элементом.</param>
		/// <returns>Текстовое представление типа соединения диска с элементом.</returns>
		public static string GetDescription(this Connector.Wheel.TypeOfDiskConnectionToEntity value)
		{
			// None has its own resource, as in the other overloads that list a None member.
			switch (value)
			{
				case Connector.Wheel.TypeOfDiskConnectionToEntity.None:
					return Resources.IDS_Wheel_TypeOfDiskConnection_None;
				case Connector.Wheel.TypeOfDiskConnectionToEntity.BySelection:
					return Resources.IDS_Wheel_TypeOfDiskConnection_BySelection;
				case Connector.Wheel.TypeOfDiskConnectionToEntity.ToNearest:
					return Resources.IDS_Wheel_TypeOfDiskConnection_ToNearest;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление положения геометрии.
		/// </summary>
		/// <param name="value">Значение положения геометрии</param>
		/// <returns>Текстовое представление положения геометрии.</returns>
		public static string GetDescription(this Connector.Wheel.GeometryPositionType value)
		{
			switch (value)
			{
				case Connector.Wheel.GeometryPositionType.Original:
					return Resources.IDS_Wheel_GeometryTypeOriginal;
				case Connector.Wheel.GeometryPositionType.Mirrored:
					return Resources.IDS_Wheel_GeometryTypeMirrored;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// получить представление формы посадочного места ступици
		/// </summary>
		/// <param name="value">значение формы</param>
		/// <returns>текстовое представление формы посадочного места ступици</returns>
		public static string GetDescription(this Connector.Wheel.HubBoreType value)
		{
			switch (value)
			{
				case Connector.Wheel.HubBoreType.Cylinder:
					return Resources.IDS_Wheel_HubBoreType_Cylinder;
				case Connector.Wheel.HubBoreType.Cone:
					return Resources.IDS_Wheel_HubBoreType_Cone;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// получить представление типа фаски
		/// </summary>
		/// <param name="value">текущий тип фаски</param>
		/// <returns>представление значения типа фаски</returns>
		public static string GetDescription(this Connector.Wheel.FacetEdgeType value)
		{
			// These texts come from resources named for the shaft and spline-joint dialogs, not
			// from wheel resources. Editing those strings changes this text too. Rounded is shown
			// with the spline-joint radius resource.
			switch (value)
			{
				case Connector.Wheel.FacetEdgeType.None:
					return Resources.IDS_Shaft_Geometry_EdgeModNone;
				case Connector.Wheel.FacetEdgeType.Chamfered:
					return Resources.IDS_Shaft_Geometry_Chamfer;
				case Connector.Wheel.FacetEdgeType.Rounded:
					return Resources.IDS_SplineJoint_Chamfer_Radius;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// получить представление типа описания параметров фаски
		/// </summary>
		/// <param name="value">текущий тип описания</param>
		/// <returns>представление значения типа описания</returns>
		public static string GetDescription(this Connector.Wheel.FacetParametersType value)
		{
			// Only the length-and-angle and the offsets descriptions are listed.
			switch (value)
			{
				case Connector.Wheel.FacetParametersType.LengthAngle:
					return Resources.IDS_Wheel_Chamfer_LengthAngle;
				case Connector.Wheel.FacetParametersType.Offsets:
					return Resources.IDS_Wheel_Chamfer_Offsets;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление типа режима отображения превью модели
		/// </summary>
		/// <param name="value">значение типа режима отображения.</param>
		/// <returns>представление типа режима отображения.</returns>
		public static string GetDescription(this Connector.Wheel.PreviewDrawingMode value)
		{
			// The preview mode texts use resources without the Wheel prefix. Their keys are not
			// scoped to the wheel.
			switch (value)
			{
				case Connector.Wheel.PreviewDrawingMode.TwoViews:
					return Resources.IDS_PreviewDrawingMode_TwoViews;
				case Connector.Wheel.PreviewDrawingMode.FrontViewOnly:
					return Resources.IDS_PreviewDrawingMode_FrontViewOnly;
				case Connector.Wheel.PreviewDrawingMode.LeftViewOnly:
					return Resources.IDS_PreviewDrawingMode_LeftViewOnly;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление стороны, с которой строится профиль
		/// </summary>
		/// <param name="value">значение стороны, с которой строится профиль</param>
		/// <returns>представление значения стороны, с которой строится профиль</returns>
		public static string GetDescription(this Connector.Wheel.ProfileView value)
		{
			// ProfileView, ViewSelector, SlotPosition and EntitySide also read resources without
			// the Wheel prefix.
			switch (value)
			{
				case Connector.Wheel.ProfileView.Left:
					return Resources.IDS_ProfileView_Left;
				case Connector.Wheel.ProfileView.Right:
					return Resources.IDS_ProfileView_Right;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление поля выбора камеры для отображения модели
		/// </summary>
		/// <param name="value">значение поля выбора камеры для отображения модели</param>
		/// <returns>представление значение поля выбора камеры для отображения модели</returns>
		public static string GetDescription(this Connector.Wheel.ViewSelector value)
		{
			switch (value)
			{
				case Connector.Wheel.ViewSelector.Front:
					return Resources.IDS_ViewSelector_Front;
				case Connector.Wheel.ViewSelector.Side:
					return Resources.IDS_ViewSelector_Side;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получить представление расположения окон
		/// </summary>
		/// <param name="value">текущее расположение окон</param>
		/// <returns>представление текущего расположения окон</returns>
		public static string GetDescription(this Connector.Wheel.SlotPosition value)
		{
			switch (value)
			{
				case Connector.Wheel.SlotPosition.LeftSide:
					return Resources.IDS_SlotPosition_LeftSide;
				case Connector.Wheel.SlotPosition.RightSide:
					return Resources.IDS_SlotPosition_RightSide;
				// Through reads the resource named ThroughSide, whose suffix differs from the
				// member name.
				case Connector.Wheel.SlotPosition.Through:
					return Resources.IDS_SlotPosition_ThroughSide;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Получение описания стороны элемента
		/// </summary>
		/// <param name="value">Сторона элемента</param>
		/// <returns>Описание стороны элемента</returns>
		public static string GetDescription(this Connector.Wheel.EntitySide value)
		{
            // Any value other than Inner or Outer throws.
            switch (value)
            {
				case Connector.Wheel.EntitySide.Inner:
					return Resources.IDS_EntitySide_Inner;
				case Connector.Wheel.EntitySide.Outer:
					return Resources.IDS_EntitySide_Outer;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
			
		}

		/// <summary>
		/// Получение описания типа позиционирования конического колеса
		/// </summary>
		/// <param name="value">Тип позиционирования конического колеса</param>
		/// <returns>Описание типа позиционирования конического колеса</returns>
		public static string GetDescription(this Connector.Wheel.BevelGearPositioningType value)
		{
			switch (value)
			{
				// Only CrownOffset is read from resources in this overload.
				case Connector.Wheel.BevelGearPositioningType.CrownOffset:
					return Resources.IDS_Wheel_CrownOffset;
				case Connector.Wheel.BevelGearPositioningType.PitchConeTop:
					// This text is a literal in the code, not a resource, so it is the same in
					// every UI language, and editing the resource file does not change it.
					return "Расстояние до вершины делительного конуса";
				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
