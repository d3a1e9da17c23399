/*
 * Gathers the plain values describing one wheel in one object. These include the creation type,
 * element counts and the arrays of hub, rim, inner rim, disk, rib, spoke and slot data. They also
 * cover leading-binding placement, force inputs, preview lists and error messages. The lookup
 * methods scan those arrays linearly and return an array position, or -1 when nothing matches, so
 * the arrays must be assigned before they are called. WheelConstants gathers tolerances, a tool
 * table and part-count limits, and SpecificationGUIDs holds identifiers of specification cells.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Настройки, передаваемые в механизм для построения колеса w. Данные НЕ параметризованы.
    /// </summary>
    internal class WheelTypeModelData
    {
        public LeadingBindingMode LeadingBindingMode { get; set; }
        public bool IsGeometrySimplified { get; set; }
        public TypeOfWheelCreation TypeOfWheelCreation { get; set; }
        public int NumberOfInnerRims { get; set; }
        public int NumberOfDisks { get; set; }
        public int NumberOfDiskRibs { get; set; }
        public int NumberOfSpokeRows { get; set; }
        public int NumberOfSlotRows { get; set; }
        public double RoundingRadiuses { get; set; }
        public double PatternTaper { get; set; }
        public FacetEdgeType FacetEdgeType { get; set; }
        public double FacetEdgeValue { get; set; }
        public bool IsUniversalConstructionEdgeUsed { get; set; }
        public bool IsUniversalConnectionEdgeUsed { get; set; }
        public bool AreWeldSeamsCreated { get; set; }
        public bool IsThereLeadingBinding { get; set; }
        public bool IsLeadingReferenceChanged { get; set; }
        public Point3D LeadingReferenceCenterPoint { get; set; }
        public Direction LeadingDirection { get; set; }
        internal double WheelRotationXValue_wRXV { get; set; }
        internal double WheelRotationYValue_wRYV { get; set; }
        internal double WheelRotationZValue_wRZV { get; set; }
        internal UInt64 LeadingBindingID { get; set; }
        internal UInt64 PreviousLeadingBindingID { get; set; }
        internal double LeadingPositioningRotationValue { get; set; }
        public Point2D OriginPoint { get; set; }
        public double UniversalOffsetX { get; set; }

        public int NumberOfHubSubAssemblies { get; set; }

        public ProfileView ProfileView { get; set; }
        public HubModelData[] HubModelDatas { get; set; }
        public int CurrentHubIndex { get; set; }
        public int CurrentHubStepIndex { get; set; }
        public RimModelData[] RimModelDatas { get; set; }
        public int CurrentRimIndex { get; set; }
        public int CurrentRimStepIndex { get; set; }
        public InnerRimModelData[] InnerRimModelDatas { get; set; }
        public DiskModelData[] DiskModelDatas { get; set; }
        public DiskRibModelData[] DiskRibModelDatas { get; set; }
        public SpokeModelData[] SpokeModelDatas { get; set; }
        public SlotModelData[] SlotModelDatas { get; set; }

        public double[] CircumferentialForce {get;set;}
        public double[] AxialForce { get; set; }
        public double[] CompressiveForce { get; set; }
        public double[] DiameterOfForceOriginPoint { get; set; }

        public double CalculatedSafetyFactor { get; set; }

        public bool IsThereErrors { get; set; }
        public bool AreBooleanConnectionsSuppressed { get; set; }

        /// <summary>
        /// Until a caller changes them, the geometry counts as correct, there is one hub and one
        /// rim, and the preview draws the front view only with the hub selected.
        /// </summary>
        public bool IsGeometryCorrect { get; set; } = true;
        public int NumberOfHubs { get; set; } = 1;
        public int NumberOfRims { get; set; } = 1;
        public List<Interface.Wheel.Preview2DEntity> Preview2DHubs { get; set; } = new List<Interface.Wheel.Preview2DEntity>();
        public List<Interface.Wheel.Preview2DEntity> Preview2DRims { get; set; } = new List<Interface.Wheel.Preview2DEntity>();
        public List<Interface.Wheel.Preview2DEntity> Preview2DDisks { get; set; } = new List<Interface.Wheel.Preview2DEntity>();
        public List<Interface.Wheel.Preview2DEntity> Preview2DSpokes { get; set; } = new List<Interface.Wheel.Preview2DEntity>();
        public List<Interface.Wheel.Preview2DEntity> Preview2DSlots { get; set; } = new List<Interface.Wheel.Preview2DEntity>();
        public Interface.Wheel.PreviewHint PreviewHint { get; set; } = new Interface.Wheel.PreviewHint();
        public WheelFacetEdge UniversalConstructionEdge { get; set; } = new WheelFacetEdge();
        public WheelFacetEdge UniversalConnectionEdge { get; set; } = new WheelFacetEdge();
        public List<int> SortedHubsIndexes { get; set; } = new List<int>();
        public List<int> SortedRimsIndexes { get; set; } = new List<int>();
        public List<int> SortedDisksIndexes { get; set; } = new List<int>();
        public List<int> SortedSpokeRowsIndexes { get; set; } = new List<int>();
        public List<int> SortedRimIds { get; set; } = new List<int>();
        public bool AreBindingLCSsOnSameAxis { get; set; } = true;
        public PreviewDrawingMode PreviewDrawingMode { get; set; } = PreviewDrawingMode.FrontViewOnly;
        public ActiveElementType SelectedEntity { get; set; } = ActiveElementType.Hub;

        /// <summary>
        /// Returns the first disk, in array order, whose left or right rib list contains
        /// diskRibIndex, with the left list checked before the right; -1 means no disk holds that
        /// rib. DiskModelDatas and each disk's rib lists must be non-null, since the loops read
        /// them directly.
        /// </summary>
        public int GetDiskIndexConnectedToDiskRibs(int diskRibIndex)
        {
            for (int i = 0; i < DiskModelDatas.Length; i++)
            {
                for (int j = 0; j < DiskModelDatas[i].ConnectedLeftDiskRibs.Count; j++)
                {
                    if (DiskModelDatas[i].ConnectedLeftDiskRibs[j] == diskRibIndex)
                        return i;
                }
                for (int k = 0; k < DiskModelDatas[i].ConnectedRightDiskRibs.Count; k++)
                {
                    if (DiskModelDatas[i].ConnectedRightDiskRibs[k] == diskRibIndex)
                        return i;
                }
            }                
            return -1;
        }
        
        /// <summary>
        /// If IDs repeat, the first hub in array order wins; -1 means no hub has this ID.
        /// </summary>
        public int GetHubIndexById(int id)
        {
            for(int i = 0; i < HubModelDatas.Length; i++)
            {
                if (HubModelDatas[i].ID == id)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Same linear search as for hubs: the first matching rim wins and -1 means none.
        /// </summary>
        public int GetRimIndexById(int id)
        {
            for (int i = 0; i < RimModelDatas.Length; i++)
            {
                if (RimModelDatas[i].ID == id)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Same linear search over disks; -1 means no disk has this ID.
        /// </summary>
        public int GetDiskIndexById(int id)
        {
            for (int i = 0; i < DiskModelDatas.Length; i++)
            {
                if (DiskModelDatas[i].ID == id)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Starts at 400 unless a caller sets another limit; no unit is fixed here.
        /// </summary>
        public double WheelMaterialStressLimit { get; set; } = 400;

        //Message
        public ErrorMessagesContainer ErrorMessagesContainer { get; set; } = new ErrorMessagesContainer();
    }

    /// <summary>
    /// Static tolerances, a lookup table and limits; the constructor does nothing, so members are
    /// reached through the type itself.
    /// </summary>
    internal class WheelConstants
    {
        public const double CalculationAllowance = 0.000001; // Эпсилон, который позволяет с蔒ливать разницу в округлении.
        public const double PrecisionAllowance = 0.001; //1.0E-05 - нельзя. Будет не чертить - конфликтовать сетка и эта точность
        /// <summary>
        /// Equals int.MaxValue, the largest value an int ID can hold.
        /// </summary>
        public const int IDLimit = 2147483647;

        //Дополнительные константы
        // Добавка к Dout спиц для избежания булевской проблемы = заподлицо, но не вьедается. Здесь 1 %.
        public const double SpokeOuterDiameterSizeFactor = 1.01;

        public WheelConstants()
        {
        }

        /// <summary>
        /// Thirteen rows, sorted by module from 1.5 to 8 and read as [row, column]. Column 0 is the
        /// module, and columns 1 and 2 are the two sizes named in the first row's comment. The
        /// array is static and not readonly, so a change to it is seen by every reader.
        /// </summary>
        public static double[,] InnerGearToolGap =
        {
            {1.5, 54,  5 }, //{ Модуль, Размер канавки, Размер насечки }
            {1.75,56,  5 },
            {2,   56,  5 },
            {2.25,54,  5 },
            {2.5, 55,  6 },
            {2.75,55,  6 },
            {3,   60,  6 },
            {3.5, 56,  6 },
            {4, 112,   7 },
            {5, 110,   7 },
            {6, 120,   8 },
            {7, 126,   8 },
            {8, 128,   9 }
        };

        /// <summary>
        /// These part counts and the spoke range of 3 to 15 are writable statics, not constants, so
        /// a change at run time affects every wheel.
        /// </summary>
        public static int HubPartsNumber = 8;
        public static int RimPartsNumber = 16;
        public static int InnerRimPartsNumber = 8;
        public static int DisksPartsNumber = 4;
        public static int MinSpokesNumber = 3;
        public static int MaxSpokesNumber = 15;
        /// <summary>
        /// Default end-shaft offset mode, positive along the X axis; also a writable static.
        /// </summary>
        public static EndShaftOffsetMode endShaftOffsetMode = EndShaftOffsetMode.PositiveAlongXAxisDirection;
    }

    /// <summary>
    /// Identifier strings for specification cells, kept as static writable fields; the constructor
    /// does nothing.
    /// </summary>
    public class SpecificationGUIDs
    {
        public SpecificationGUIDs()
        {

        }
        public static string parentCellGUID = "1ba41f88-c2a4-45b9-8cdc-68bd5459d7f7";
        public static string sectionCellGUID = "1ba41f88-c2a4-45b9-8cdc-68bd5459d7f7";
        public static string nameCellGUID = "44bb724a-de07-4fd3-9882-ced1c8425057";
        public static string codeCellGUID = "ee9a8bc0-c016-4915-9baa-69b2d8c28786";
        public static string amountCellGUID = "8701aca3-35c7-4d62-92b0-f3e2d4cc4d8a";
        public static string positionCellGUID = "deedcaff-b291-4084-9ef5-12ab39bf3f53";
        public static string isPurchasableCellGUID = "a6616f7f-92b6-493e-8d3e-dbe744325431";
    }
}
