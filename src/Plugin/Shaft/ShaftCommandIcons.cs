using System.Drawing;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary> Класс содержит иконки для команд вала. </summary>
	internal static class ShaftCommandIcons
	{
		/// <summary> Размер иконок в 16х16. </summary>
		private const int IconSize16 = 16;
		/// <summary> Размер иконок в 24х24. </summary>
		private const int IconSize24 = 24;

		/// <summary> Иконка с уведомление для графа параметров. </summary>
		internal static readonly System.Drawing.Icon WarningDrawingIcon = Utils.LoadDrawingIcon("warning", IconSize24, IconSize24);

		/// <summary> Размер для иконок формата 16 * 16. </summary>
		internal static Size Size16 = new Size(IconSize16, IconSize16);
		/// <summary> Размер для иконок формата 24 * 24. </summary>
		internal static Size Size24 = new Size(IconSize24, IconSize24);

		#region UI command icons

		/// <summary> Реверс валов/полувалов. </summary>
		internal static readonly TFlex.Dialogs.Icon Reverse = Utils.LoadIcon("Reverse", IconSize24, IconSize24);
		/// <summary> Реверс валов/полувалов при нажатии. </summary>
		internal static readonly TFlex.Dialogs.Icon ReverseClick = Utils.LoadIcon("ReverseClick", IconSize24, IconSize24);
		/// <summary> Иконка редактирования. </summary>
		internal static readonly TFlex.Dialogs.Icon EditIcon = Utils.LoadIcon("Edit", IconSize24, IconSize24);
		/// <summary> Иконка создания. </summary>
		internal static readonly TFlex.Dialogs.Icon CreateIcon = Utils.LoadIcon("Add", IconSize24, IconSize24);
		/// <summary> Иконка с уведомление. </summary>
		internal static readonly TFlex.Dialogs.Icon WarningIcon = Utils.LoadIcon("warning", IconSize24, IconSize24);
		/// <summary> Иконка с уведомление. </summary>
		internal static readonly TFlex.Dialogs.Icon WarningIcon16 = Utils.LoadIcon("warning", IconSize16, IconSize16);
		/// <summary> Иконка ок. </summary>
		internal static readonly TFlex.Dialogs.Icon StrengthOk = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Checked.svg", Size16));
		/// <summary> Иконка не ок. </summary>
		internal static readonly TFlex.Dialogs.Icon StrengthNotOk = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Unchecked.svg", Size16));
		/// <summary> Иконка рассчёта длины и угла. </summary>
		internal static readonly TFlex.Dialogs.Icon ChamferLengthAngle = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateChamferLengthAngleEdgeBlending.svg", Size24));
		/// <summary> Иконка расчета по смещению. </summary>
		internal static readonly TFlex.Dialogs.Icon ChamferOffsets = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateChamferOffsetsEdgeBlending.svg", Size24));
		/// <summary> Иконка цилиндра. </summary>
		internal static readonly System.Drawing.Icon CylinderIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_Cylinder", IconSize24, IconSize24);
		/// <summary> Иконка левого конуса. </summary>
		internal static readonly System.Drawing.Icon ConeIconLeftIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_ConeLeft", IconSize24, IconSize24);
		/// <summary> Иконка правого конуса. </summary>
		internal static readonly System.Drawing.Icon ConeIconRightIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_ConeLeft", IconSize24, IconSize24);
		/// <summary> Иконка многоугольника. </summary>
		internal static readonly System.Drawing.Icon MultyAngleIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_Prisma", IconSize24, IconSize24);
		/// <summary> Иконка диска. </summary>
		internal static readonly System.Drawing.Icon DiskIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_Disk", IconSize24, IconSize24);
		/// <summary> СОЗДАТЬ КОЛЬЦО ИКОНКА</summary>
		internal static readonly System.Drawing.Icon BevelWorpieceIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_BevelWorpiece", IconSize24, IconSize24);
		/// <summary> Отверстие глухое иконка. </summary>
		internal static readonly System.Drawing.Icon BlindHoleIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_BlindHole", IconSize24, IconSize24);
		/// <summary> Центровое отверстие иконка. </summary>
		internal static readonly System.Drawing.Icon CenterHoleIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_CenterHole", IconSize24, IconSize24);
		/// <summary> Внутренний цилиндр иконка. </summary>
		internal static readonly System.Drawing.Icon CylinderInternalIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_InnerCylinder", IconSize24, IconSize24);
		/// <summary> Конус внутренний иконка. </summary>
		internal static readonly System.Drawing.Icon ConeInternalIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_InnerCone", IconSize24, IconSize24);
		/// <summary> Внутренний многоугольник иконка. </summary>
		internal static readonly System.Drawing.Icon MultyAngleInternalIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_InnerMultyangle", IconSize24, IconSize24);
		/// <summary> Связь иконка. </summary>
		internal static readonly System.Drawing.Icon LinkIco = Utils.LoadDrawingIcon("ShaftIcon.EnableSnaps", IconSize24, IconSize24);
		/// <summary> Иконка с видом выбранного типа фаски отсутствующей. </summary>
		internal static readonly System.Drawing.Icon NoneEdgeIconIco = Utils.LoadDrawingIcon("ShaftIcon.StepType_Cylinder", IconSize24, IconSize24);
		/// <summary> Иконка с видом выбранного типа фаски "Фаска". </summary>
		internal static readonly System.Drawing.Icon ChamferIconIco = Utils.LoadDrawingIcon("ShaftIcon.Edge_Chamfer", IconSize24, IconSize24);
		/// <summary> Иконка с видом выбранного типа фаски "Закругление". </summary>
		internal static readonly System.Drawing.Icon RoundingIconIco = Utils.LoadDrawingIcon("ShaftIcon.Edge_Radius", IconSize24, IconSize24);
		/// <summary> Иконка с видом выбранного типа фаски "Канавка". </summary>
		internal static readonly System.Drawing.Icon TooloutIconIco = Utils.LoadDrawingIcon("ShaftIcon.Edge_Groove_GOST8820_Cil", IconSize24, IconSize24);
		/// <summary> Иконка цилиндра. </summary>
		internal static readonly TFlex.Dialogs.Icon CylinderIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_Cylinder.svg", Size24));
		/// <summary> Иконка левого конуса. </summary>
		internal static readonly TFlex.Dialogs.Icon ConeIconLeft = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ConeStep.svg", Size24));
		/// <summary> Иконка правого конуса. </summary>
		internal static readonly TFlex.Dialogs.Icon ConeIconRight = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ConeRight.svg", Size24));
		/// <summary> Иконка многоугольника. </summary>
		internal static readonly TFlex.Dialogs.Icon MultyAngleIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Multyangle.svg", Size24));
		/// <summary> Иконка цилиндра внутреннего. </summary>
		internal static readonly TFlex.Dialogs.Icon CylinderInternalIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_InnerCylinder.svg", Size24));
		/// <summary> Иконка конуса внутреннего. </summary>
		internal static readonly TFlex.Dialogs.Icon ConeInternalIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_InnerCone.svg", Size24));
		/// <summary> Иконка многоугольника внутреннего. </summary>
		internal static readonly TFlex.Dialogs.Icon MultyAngleInternalIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_InnerMultyangle.svg", Size24));
		/// <summary> Иконка диска. </summary>
		internal static readonly TFlex.Dialogs.Icon DiskIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_Disk.svg", Size24));
		/// <summary> СОЗДАТЬ КОЛЬЦО ИКОНКА </summary>
		internal static readonly TFlex.Dialogs.Icon BevelWorpieceIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_BevelWorpiece.svg", Size24));
		/// <summary> Иконка глухого отверстия. </summary>
		internal static readonly TFlex.Dialogs.Icon BlindHoleIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_BlindHole.svg", Size24));
		/// <summary> Иконка центрового отверстия. </summary>
		internal static readonly TFlex.Dialogs.Icon CenterHoleIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("StepType_CenterHole.svg", Size24));
		/// <summary> Иконка сквозного отверстия. </summary>
		internal static readonly TFlex.Dialogs.Icon InnerFreeStepBrokenIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("InnerFreeStepBroken.svg", Size24));
		/// <summary> Иконка несквозного отверстия. </summary>
		internal static readonly TFlex.Dialogs.Icon InnerFreeStepSolidIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("InnerFreeStepSolid.svg", Size24));

		/// <summary> Иконка внутренних кромок. </summary>
		internal static readonly TFlex.Dialogs.Icon ShaftInnerEdgesIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ShaftInnerEdges.svg", Size16));
		/// <summary> Иконка внешних кромок. </summary>
		internal static readonly TFlex.Dialogs.Icon ShaftOuterEdgesIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ShaftOuterEdges.svg", Size16));
		/// <summary> Иконка внутренних граней. </summary>
		internal static readonly TFlex.Dialogs.Icon DivideInnerEdgesIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("DivideInnerEdges.svg", Size16));
		/// <summary> Иконка внешних граней. </summary>
		internal static readonly TFlex.Dialogs.Icon DivideOuterEdgesIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("DivideOuterEdges.svg", Size16));

		/// <summary> Иконка Закругления. </summary>
		internal static readonly TFlex.Dialogs.Icon RoundingIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("RoundingEdge.svg", Size24));
		/// <summary> Иконка Фаски. </summary>
		internal static readonly TFlex.Dialogs.Icon ChamferIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ChamferEdge.svg", Size24));
		/// <summary> Иконка Канавки. </summary>
		internal static readonly TFlex.Dialogs.Icon GrooveIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Tool_Groove.svg", Size24));
		/// <summary> Иконка отсутствующей фаски. </summary>
		internal static readonly TFlex.Dialogs.Icon NoneEdgeMod = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("NoEdgeModification.svg", Size24));

		/// <summary> Иконка плоской ступени. </summary>
		internal static readonly TFlex.Dialogs.Icon FlatIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("FlatStep.svg", Size24));
		/// <summary> Иконка призматическая. </summary>
		internal static readonly TFlex.Dialogs.Icon KeyIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("KeyJoint.svg", Size24));
		/// <summary> Иконка шлицевой. </summary>
		internal static readonly TFlex.Dialogs.Icon SplineIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("SplineJoint.svg", Size24));
		/// <summary> Иконка сопряжения. </summary>
		internal static readonly TFlex.Dialogs.Icon FitIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("FitJoint.svg", Size24));
		/// <summary> Иконка без соединения. </summary>
		internal static readonly TFlex.Dialogs.Icon NoneStepModIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("NoConnectionElement.svg", Size24));

		//Extensions
		/// <summary> Иконка Зубчатое колесо. </summary>
		internal static readonly TFlex.Dialogs.Icon GearIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Gear.svg", Size24));
		/// <summary> Иконка Колесо конический зубчатый. </summary>
		internal static readonly TFlex.Dialogs.Icon BevelIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("BevelGearing.svg", Size24));
		/// <summary> Иконка Колесо червячное. </summary>
		internal static readonly TFlex.Dialogs.Icon WormIcon = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("WormGearing.svg", Size24));

		//Elements
		/// <summary> Иконка неподвижной опоры. </summary>
		internal static readonly TFlex.Dialogs.Icon FixSupport = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("FixedSupport.svg", Size24));
		/// <summary> Иконка подвижной опоры. </summary>
		internal static readonly TFlex.Dialogs.Icon MovableSupport = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("MovingSupport.svg", Size24));
		/// <summary> Иконка радиальной силы. </summary>
		internal static readonly TFlex.Dialogs.Icon RadialForce = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Radial_Force.svg", Size24));
		/// <summary> Иконка осевой силы. </summary>
		internal static readonly TFlex.Dialogs.Icon AxialForce = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("AxialLoad.svg", Size24));
		/// <summary> Иконка изгибающего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon PointBending = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("BendingMoment.svg", Size24));
		/// <summary> Иконка крутящего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon PointTorque = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Torque.svg", Size24));
		/// <summary> Иконка распределенной осевой нагрузки. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousAxialForce = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size24));
		/// <summary> Иконка распределенной радиальной нагрузки. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousRadialForce = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size24));
		/// <summary> Иконка распределенного крутящего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousTorque = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size24));
		/// <summary> Иконка распределенного изгибающего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousBending = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size24));
		/// <summary> Иконка комплексной нагрузки. </summary>
		internal static readonly TFlex.Dialogs.Icon ComplexLoad = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CombinedLoad.svg", Size24));
		/// <summary> Иконка нагрузка по углу. </summary>
		internal static readonly TFlex.Dialogs.Icon RotationLoad = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("RotationLoad.svg", Size24));

		//Elementsв16
		/// <summary> Иконка неподвижной опоры. </summary>
		internal static readonly TFlex.Dialogs.Icon FixSupport_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("FixedSupport.svg", Size16));
		/// <summary> Иконка подвижной опоры. </summary>
		internal static readonly TFlex.Dialogs.Icon MovableSupport_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("MovingSupport.svg", Size16));
		/// <summary> Иконка радиальной силы. </summary>
		internal static readonly TFlex.Dialogs.Icon RadialForce_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Radial_Force.svg", Size16));
		/// <summary> Иконка осевой силы. </summary>
		internal static readonly TFlex.Dialogs.Icon AxialForce_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("AxialLoad.svg", Size16));
		/// <summary> Иконка изгибающего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon PointBending_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("BendingMoment.svg", Size16));
		/// <summary> Иконка крутящего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon PointTorque_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Torque.svg", Size16));
		/// <summary> Иконка распределенной осевой нагрузки. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousAxialForce_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size16));
		/// <summary> Иконка распределенной радиальной нагрузки. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousRadialForce_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size16));
		/// <summary> Иконка распределенного крутящего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousTorque_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size16));
		/// <summary> Иконка распределенного изгибающего момента. </summary>
		internal static readonly TFlex.Dialogs.Icon ContinuiousBending_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ContiniousLoad.svg", Size16));
		/// <summary> Иконка комплексной нагрузки. </summary>
		internal static readonly TFlex.Dialogs.Icon ComplexLoad_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CombinedLoad.svg", Size16));
		/// <summary> Иконка нагрузка по углу. </summary>
		internal static readonly TFlex.Dialogs.Icon RotationLoad_Size16 = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("RotationLoad.svg", Size16));

		//Граф параметров
		/// <summary> Иконка "Заблокирован". </summary>
		internal static readonly TFlex.Dialogs.Icon Locked = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("Locked.svg", Size16));

		//Видимость созданного объекта в 3D
		/// <summary> Иконка "Скрыт". </summary>
		internal static readonly TFlex.Dialogs.Icon ElementHidden = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ElementHidden.svg", Size16));
		/// <summary> Иконка "Видим". </summary>
		internal static readonly TFlex.Dialogs.Icon ElementVisible = TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ElementVisible.svg", Size16));

		#endregion
	}
}
