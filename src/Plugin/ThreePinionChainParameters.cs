/*
 * Holds the input parameter set for a chain of a pinion and two gears: module, standards, center
 * distances, ratios, teeth numbers, offsets, working depths, chamfers and tool contour, in a form
 * XmlSerializer writes under the ThreePinionChainParameters root. Most values are plain properties
 * that Assign copies. The contour and chamfer inputs are InputParameter objects; InitializeHolders
 * binds them to plugin variables, and they are exchanged between instances by position in
 * GetInputParameters through SetInputParameters, ApplyReferences and ReleaseReferences.
 * UpgradeFromOldToLatestVersion adapts data from older proxy versions, and
 * OnIntermediateRecalculation keeps the right chamfer in step with the left when it is
 * symmetrical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Groups the first and second GearPair of the chain. Both are created on construction, so
    /// neither is null unless replaced through the setters.
    /// </summary>
    internal class ThreePinionChainPairs
    {
        #region Properties
        
        public GearPair First { get; set; } = new GearPair();
        
        public GearPair Second { get; set; } = new GearPair();
        #endregion
    }
    
    /// <summary>
    /// New instances keep the defaults given by the property initializers. XmlSerializer builds the
    /// object through the parameterless constructor, so these defaults remain for any element
    /// missing from the XML.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "ThreePinionChainParameters")]
    public class ThreePinionChainParameters : IVariableHolder
    {
        #region Поля и свойства
        
        public ModuleStandard ModuleStandard { get; set; }
        public ContourStandard ContourStandard { get; set; }
        public GeometricCalculationStandard GeometricCalculationStandard { get; set; }
        public double Module { get; set; } = 1;
        
        /// <summary>
        /// Id системы координат, в их локальном пространстве строиться профиль зубца.
        /// </summary>
        public ulong BindingLcsId { get; set; }
        public double ToothLeaningAngle { get; set; }
        public AngleType AngleType { get; set; } = AngleType.Left;
        
        /// <summary>
        /// Рабочая глубина
        /// </summary>
        public double WorkingDepth { get; set; } = 35;

        /// <summary>
        ///MainParametersAnalysis
        /// </summary>
        public double FirstCenterDistance { get; set; } = 100;
        public double SecondCenterDistance { get; set; } = 150;
        public double GeneralCenterDistance { get; set; }
        public double SkewAngle { get; set; }
        public double GeneralRatio { get; set; } = 2;
        public double FirstRatio { get; set; } = 2;
        public double FirstRatioInput { get; set; }
        public double SecondRatio { get; set; } = 2;
        public double PinionTeethNumber { get; set; } = 20;
        public double FirstGearTeethNumber { get; set; } = 25;
        public double SecondGearTeethNumber { get; set; } = 35;
        public double PinionOffset { get; set; } 
        public double FirstGearOffset { get; set; } 
        public double SecondGearOffset { get; set; } 
        public double InputModule { get; set; } = 1;
        public double CorrectionSecondGearAngle { get; set; }
        
        public ContourInput ContourInput { get; set; } = new ContourInput();
        
        public ControlIntersectionParamer ControlIntersectionParamer { get; set; } = ControlIntersectionParamer.NonControl;
        public double ToleranceGeneralRatio { get; set; } = 0.1;
        public IncludeNonToleranceSolution IncludeNonToleranceSolution { get; set; } = IncludeNonToleranceSolution.NonInclude;
        public double LimitGeneralOverlopCoefficient { get; set; } = 1;
        public ThreePinionChainTypeModel ThreePinionChainType { get; set; }
        public UserModuleInTwoTeethNumberModel UserModule { get; set; }
        public UserDepthForEachObj UserDepthForEachObj { get; set; }
        public double WorkingDepthPinion { get; set; } = 35;
        public double WorkingDepthFirstGear { get; set; } = 35;
        public double WorkingDepthSecondGear { get; set; } = 35;

        public ChamferToothParameters ChamferToothParameters { get; set; } = new ChamferToothParameters();
        public ChamferToothSideParameters ChamferToothParametersRight { get; set; } = new ChamferToothSideParameters();

        public bool IsChamferEnabled { get; set; } 
        public bool CenterGearDepth { get; set; } 

        /// <summary>
        /// Дополнительное корректируемое смещение промежуточной Z-колеса 
        /// </summary>
        public double AdditionalGearCorrectedOffsetY { get; set; }
        
        /// <summary>
        /// Дополнительная корректируемый угол поворота Z-колеса 
        /// </summary>
        public double AdditionalRotationCorrection { get; set; } 
        
        /// <summary>
        /// Есть в плагине два флага шеврон он и выемка есть Она тоже скрытая 
        /// </summary>
        public bool HasChevron { get; set; } 
        public double GrooveDepth { get; set; } 

        
        /// <summary>
        /// Если true - тогда блокируется все что может переделать геометрию 3Д модели
        /// Он скрытый на него можно повлиять в Plugins.xml
        /// </summary>
        public bool IsGeometryFrozen { get; set; }
        
        public bool IsBodyPrototypeMode { get; set; }
        #endregion

        #region ob
        /// <summary>
        /// Used by XmlSerializer. It creates no variable holders; they exist only after
        /// InitializeHolders runs.
        /// </summary>
        public ThreePinionChainParameters() { }

        public ThreePinionChainParameters(ProxyOperation owner)
        {
            InitializeHolders(owner);
        }
        #endregion
        
        #region Методы

       
        
        public void InitializeHolders(ProxyOperation owner)
        {
            // Each input parameter gets a holder at a consecutive offset starting at
            // ThreePinionChain.ParametersOffset, in GetInputParameters order: PressureAngle takes
            // the base offset, HfCoefficient base + 4, and the right chamfer Angle base + 10. The
            // offset advances even for a null entry, so later parameters keep their slots.
            var offset = ThreePinionChain.ParametersOffset;
            foreach (var parameter in GetInputParameters())
            {
                parameter?.CreateHolder(offset, owner);
                offset++;
            }
        }

        /// <summary>
        /// Copying values. If the object is associated with plugin variables, it stays associated.
        /// </summary>
        /// <param name="other"></param>
        internal void Assign(ThreePinionChainParameters other)
        {
            // ContourInput and both chamfer objects are not replaced here. Their InputParameter
            // values are copied through SetInputParameters, which keeps the holders bound to this
            // instance.
            Module = other.Module;
            ModuleStandard = other.ModuleStandard;
            ContourStandard = other.ContourStandard;
            GeometricCalculationStandard = other.GeometricCalculationStandard;
            BindingLcsId = other.BindingLcsId;
            ToothLeaningAngle = other.ToothLeaningAngle;
            AngleType = other.AngleType;
            WorkingDepth = other.WorkingDepth;
            FirstCenterDistance = other.FirstCenterDistance;
            SecondCenterDistance = other.SecondCenterDistance;
            GeneralCenterDistance = other.GeneralCenterDistance;
            SkewAngle = other.SkewAngle;
            GeneralRatio = other.GeneralRatio;
            FirstRatio = other.FirstRatio;
            FirstRatioInput = other.FirstRatioInput;
            SecondRatio = other.SecondRatio;
            PinionTeethNumber = other.PinionTeethNumber;
            FirstGearTeethNumber = other.FirstGearTeethNumber;
            SecondGearTeethNumber = other.SecondGearTeethNumber;
            PinionOffset = other.PinionOffset;
            FirstGearOffset = other.FirstGearOffset;
            SecondGearOffset = other.SecondGearOffset;
            InputModule = other.InputModule;
            CorrectionSecondGearAngle = other.CorrectionSecondGearAngle;
            ControlIntersectionParamer = other.ControlIntersectionParamer;
            ToleranceGeneralRatio = other.ToleranceGeneralRatio;
            IncludeNonToleranceSolution = other.IncludeNonToleranceSolution;
            LimitGeneralOverlopCoefficient = other.LimitGeneralOverlopCoefficient;
            ThreePinionChainType = other.ThreePinionChainType;
            UserModule = other.UserModule;
            UserDepthForEachObj = other.UserDepthForEachObj;
            WorkingDepthPinion = other.WorkingDepthPinion;
            WorkingDepthFirstGear = other.WorkingDepthFirstGear;
            WorkingDepthSecondGear = other.WorkingDepthSecondGear;
            
            IsChamferEnabled = other.IsChamferEnabled;
            CenterGearDepth = other.CenterGearDepth;
            AdditionalGearCorrectedOffsetY = other.AdditionalGearCorrectedOffsetY;
            AdditionalRotationCorrection = other.AdditionalRotationCorrection;
            HasChevron = other.HasChevron;
            GrooveDepth = other.GrooveDepth;
            
            // The hidden flags are copied too, so a frozen geometry stays frozen in the copy.
            IsGeometryFrozen = other.IsGeometryFrozen; 
            IsBodyPrototypeMode = other.IsBodyPrototypeMode; 
        }
    
        /// <summary>
        /// The order of this sequence is a contract: InitializeHolders derives each holder's offset
        /// from the position, and the pairwise methods match two instances by position. Reordering
        /// or inserting entries changes the offsets of every entry after them.
        /// </summary>
        private IEnumerable<InputParameter> GetInputParameters()
        {
            yield return ContourInput.PressureAngle;
            yield return ContourInput.RadialBacklashCoefficient;
            yield return ContourInput.BoundaryToothDepthCoefficient;
            yield return ContourInput.FilletRadius;
            yield return ContourInput.HfCoefficient;
            yield return ChamferToothParameters.FirstOffset;
            yield return ChamferToothParameters.SecondOffset;
            yield return ChamferToothParameters.Angle;
            yield return ChamferToothParametersRight.Parameters.FirstOffset;
            yield return ChamferToothParametersRight.Parameters.SecondOffset;
            yield return ChamferToothParametersRight.Parameters.Angle;
        }
        
        internal void SetInputParameters(ThreePinionChainParameters other)
        {
            // Zip pairs entries by position. Both sequences come from the same method, so all
            // eleven pairs are produced, and a pair is skipped when either side is null.
            foreach (Tuple<InputParameter, InputParameter> parameters in GetInputParameters().Zip(other.GetInputParameters(),
                (p1, p2) => Tuple.Create(p1, p2)))
            {
                if (parameters.Item1 != null && parameters.Item2 != null)
                    parameters.Item1.Set(parameters.Item2);
            }
        }
        
        internal void ApplyReferences(ThreePinionChainParameters other)
        {
            foreach (Tuple<InputParameter, InputParameter> parameters in GetInputParameters().Zip(other.GetInputParameters(),
                (p1, p2) => Tuple.Create(p1, p2)))
            {
                // Binds this parameter's holder to the other instance's holder value instead of
                // copying a number; ReleaseReferences undoes the binding.
                if (parameters.Item1 != null && parameters.Item2 != null)
                    parameters.Item1.VariableHolder.SetReference(parameters.Item2.VariableHolder.Value);
            }
        }
        
        internal void ReleaseReferences()
        {
            foreach (InputParameter parameter in GetInputParameters())
            {
                // Null entries are skipped.
                parameter?.VariableHolder.ReleaseReference();
            }
        }
        /// <summary>
        /// Upgrades from versions below this value copy the left chamfer set into the right one.
        /// </summary>
        private const int ChamferLeftRightVersion = 2;

        public void UpgradeFromOldToLatestVersion(GearProxyVersion version,ProxyUpgradeArgs args)
        {
            // For data older than version 2, the right chamfer set starts as a copy of
            // ChamferToothParameters, both values and references, so the two sides begin
            // identical.
            if (version < (GearProxyVersion)ChamferLeftRightVersion)
            {
                ChamferToothParametersRight.Parameters.Assign(ChamferToothParameters);
                ChamferToothParametersRight.Parameters.AssignReferences(ChamferToothParameters);
            }
            

            // Runs for every version, independent of the chamfer check above.
            CommonProxyObjectUpgradeUtils.UpgradeContourInput(version, args, ContourInput);
			
        }

        internal void OnIntermediateRecalculation()
        {
            // While symmetrical, the right side is overwritten from the left on every intermediate
            // recalculation, so edits made to the right parameters in that state do not survive
            // it.
            if (ChamferToothParametersRight.IsSymmetrical)
            {
                ChamferToothParametersRight.Parameters.Assign(ChamferToothParameters);
                ChamferToothParametersRight.Parameters.AssignReferences(ChamferToothParameters);
            }
        }
        #endregion
    }
}
