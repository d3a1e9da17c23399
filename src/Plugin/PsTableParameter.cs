/*
 * Defines the descriptor for a single table parameter: an Id, a display Name, a Symbol and four
 * flags. It also provides a fixed catalogue of predefined descriptors as static read-only fields.
 * The XML attributes and the public parameterless constructor let XmlSerializer read and write
 * instances as elements. The copy constructor copies all seven properties. Equals and GetHashCode
 * both compare by those same seven values, so equal instances hash alike and two separately built
 * descriptors with matching data are interchangeable in collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
   /// <summary>
   /// With no ElementName given, the root element takes the class name, PsTableParameter.
   /// </summary>
   [XmlRoot]
   public class PsTableParameter : IEquatable<PsTableParameter>
   {
      /// <summary>
      /// The constructor receives isRequired false, but the object initializer runs afterwards and
      /// sets IsRequired to true, so the final value is true. IncludeInReport is set to false here,
      /// which is the only place among these fields that it differs from its default of true.
      /// </summary>
      public static readonly PsTableParameter GearRing = new PsTableParameter("gear_ring", Resources.IDS_PsTableParameter_GearRing, "", false) { IsRequired = true, IncludeInReport = false };
      /// <summary>
      /// The required base parameters below set IsRequired through the initializer. The
      /// constructor's isRequired argument is left at its default of false and then overwritten.
      /// </summary>
      public static readonly PsTableParameter Module = new PsTableParameter("module", Resources.IDS_PsTableParameter_Module, Resources.IDS_ModuleSymbol) { IsRequired = true };
      public static readonly PsTableParameter TeethNumber = new PsTableParameter( "teeth_number", Resources.IDS_PsTableParameter_TeethNumber, Resources.IDS_TeethNumberSymbol ) { IsRequired = true };
      public static readonly PsTableParameter TiltAngle = new PsTableParameter( "tilt_angle", Resources.IDS_PsTableParameter_TiltAngle, Resources.IDS_LeaningAngleSymbol ) { IsRequired = true };
      public static readonly PsTableParameter ToothLineDirection = new PsTableParameter("tooth_line_direction", Resources.IDS_PsTableParameter_ToothLineDirection, "") { IsRequired = true };
      public static readonly PsTableParameter SourceContourStandard = new PsTableParameter("source_contour_standard", Resources.IDS_PsTableParameter_SourceContourStandard, "") { IsRequired = true };
      public static readonly PsTableParameter ShiftCoeff = new PsTableParameter( "shift_coeff", Resources.IDS_PsTableParameter_ShiftCoeff, Resources.IDS_ShiftSymbol ) { IsRequired = true };
      public static readonly PsTableParameter PrecisionDegree = new PsTableParameter("precision_degree", Resources.IDS_PsTableParameter_PrecisionDegree , "") { IsRequired = true };
      public static readonly PsTableParameter PressureAngle = new PsTableParameter( "pressure_angle", Resources.IDS_PsTableParameter_PressureAngle, Resources.IDS_PressureAngleLabel ) { IsRequired = true };
      public static readonly PsTableParameter TipHeightCoeff = new PsTableParameter( "tip_height_coeff", Resources.IDS_PsTableParameter_TipHeightCoeff, Resources.IDS_TipDepthCoeffLabel ) { IsRequired = true };
      public static readonly PsTableParameter BorderHeightCoeff = new PsTableParameter( "border_height_coeff", Resources.IDS_PsTableParameter_BorderHeightCoeff, Resources.IDS_BorderDepthCoeffLabel ) { IsRequired = true };
      /// <summary>
      /// Equality and serialization use the Id string "fillet_radius_coeff", not this field's name.
      /// </summary>
      public static readonly PsTableParameter FillerRadiusCoeff = new PsTableParameter( "fillet_radius_coeff", Resources.IDS_PsTableParameter_FillerRadiusCoeff, Resources.IDS_FilletCoeffLabel ) { IsRequired = true };
      public static readonly PsTableParameter RadialBacklashCoeff = new PsTableParameter( "radial_backlash_coeff", Resources.IDS_PsTableParameter_RadialBacklashCoeff, Resources.IDS_RadialBacklashCoeffLabel ) { IsRequired = true };
      /// <summary>
      /// The symbol literals here and in the next field are passed through unchanged as display
      /// text.
      /// </summary>
      public static readonly PsTableParameter ConstantToothChord = new PsTableParameter( "constant_tooth_chord", Resources.IDS_PsTableParameter_ConstantToothChord, "s̅" ) { IsRequired = true, IsControlParameter = true };
      public static readonly PsTableParameter ToothChordHeight = new PsTableParameter( "tooth_chord_height", Resources.IDS_PsTableParameter_ToothChordHeight, "h̅" ) { IsRequired = true, IsControlParameter = true };
      public static readonly PsTableParameter GeneralNormalLength = new PsTableParameter( "general_normal_length", Resources.IDS_PsTableParameter_GeneralNormalLength, Resources.IDS_GeneralNormalLengthLabel ) { IsRequired = true, IsControlParameter = true };
      public static readonly PsTableParameter SizeByRoller = new PsTableParameter( "size_by_roller", Resources.IDS_PsTableParameter_SizeByRoller, Resources.IDS_RollerDimensionLabel ) { IsRequired = true, IsControlParameter = true };
      public static readonly PsTableParameter RollerDiameter = new PsTableParameter( "roller_diameter", Resources.IDS_PsTableParameter_RollerDiameter, Resources.IDS_RollerDiameterSizeLabel ) { IsRequired = true, IsControlParameter = true };
      /// <summary>
      /// The reference parameters from here on are grouped by IsReferenceParameter. The first two
      /// are also required, while those from SectorTeethNumber onward keep IsRequired false.
      /// </summary>
      public static readonly PsTableParameter ReferenceDiameter = new PsTableParameter( "reference_diameter", Resources.IDS_PsTableParameter_ReferenceDiameter, Resources.IDS_PitchDiameterLabel ) { IsRequired = true, IsReferenceParameter = true };
      public static readonly PsTableParameter MatingGearDrawingSymbol = new PsTableParameter("mating_gear_drawing_symbol", Resources.IDS_PsTableParameter_MatingGearDrawingSymbol, "") { IsRequired = true, IsReferenceParameter = true, };
      public static readonly PsTableParameter SectorTeethNumber = new PsTableParameter("sector_teeth_number", Resources.IDS_PsTableParameter_SectorTeethNumber, "z<<^s>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter MainDiameter = new PsTableParameter("main_diameter", Resources.IDS_PsTableParameter_MainDiameter, "d<<^b>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter BotPointCurveRadius = new PsTableParameter("bot_point_curv_radius", Resources.IDS_PsTableParameter_BotPointCurveRadius, "ρ<<^p>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter RadToothLeaningAngle = new PsTableParameter("rad_tooth_leaning_angle", Resources.IDS_PsTableParameter_RadToothLeaningAngle, "β<<^b>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter MeshingStep = new PsTableParameter("meshing_step", Resources.IDS_PsTableParameter_MeshingStep, "p<<^α>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter AxialStep = new PsTableParameter("axial_step", Resources.IDS_PsTableParameter_AxialStep, "p<<^x>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter ToothMovement = new PsTableParameter("tooth_movement", Resources.IDS_PsTableParameter_ToothMovement, "p<<^z>>") { IsReferenceParameter = true, };
      public static readonly PsTableParameter CenterDistance = new PsTableParameter("center_distance", Resources.IDS_PsTableParameter_CenterDistance, "a") { IsReferenceParameter = true, };

      /// <summary>
      /// From here to the end of the catalogue, each entry is a control parameter that is not
      /// required. Its Id equals the field name, and its name text comes from the accuracy analysis
      /// resource strings.
      /// </summary>
      public static readonly PsTableParameter FDashI = new PsTableParameter("FDashI", Resources.IDS_AccuracyAnalysis_Kinematic_FDashI, "F'<<^i>>") { IsControlParameter = true };
      public static readonly PsTableParameter Fr = new PsTableParameter("Fr", Resources.IDS_AccuracyAnalysis_Kinematic_Fr, "F'<<^r>>") { IsControlParameter = true };
      public static readonly PsTableParameter Fc = new PsTableParameter("Fc", Resources.IDS_AccuracyAnalysis_Kinematic_Fc, "F'<<^c>>")  { IsControlParameter = true };
      public static readonly PsTableParameter FdoubleDashi = new PsTableParameter("FdoubleDashi", Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi, "F''<<^i>>") { IsControlParameter = true };
      public static readonly PsTableParameter FupsilonW = new PsTableParameter("FupsilonW", Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW, "F<<^υw>>") { IsControlParameter = true };
      public static readonly PsTableParameter Fpk = new PsTableParameter("Fpk", Resources.IDS_AccuracyAnalysis_Kinematic_Fpk, "F<<^pk>>") { IsControlParameter = true };
      public static readonly PsTableParameter Fp = new PsTableParameter("Fp", Resources.IDS_AccuracyAnalysis_Kinematic_Fp, "F<<^p>>") { IsControlParameter = true };

      /// <summary>
      /// Second control group. Its Ids carry a "Parameter_" prefix and its names come from the
      /// OperNorm resource strings.
      /// </summary>
      public static readonly PsTableParameter Parameter_fdashi = new PsTableParameter( "Parameter_fdashi", Resources.IDS_AccuracyAnalysis_OperNorm_fdashi, "f'<<^i>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fpb = new PsTableParameter( "Parameter_fpb", Resources.IDS_AccuracyAnalysis_OperNorm_fpb, "f<<^pb>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fpt = new PsTableParameter( "Parameter_fpt", Resources.IDS_AccuracyAnalysis_OperNorm_fpt, "f<<^pt>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_ff = new PsTableParameter( "Parameter_ff", Resources.IDS_AccuracyAnalysis_OperNorm_ff, "f<<^f>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fDoubledashi = new PsTableParameter( "Parameter_fDoubledashi", Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi, "f''<<^i>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fzz0 = new PsTableParameter( "Parameter_fzz0", Resources.IDS_AccuracyAnalysis_OperNorm_fzz0, "F<<^zz0>>" ) { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fzz = new PsTableParameter( "Parameter_fzz", Resources.IDS_AccuracyAnalysis_OperNorm_fzz, "f<<^zz>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fzk = new PsTableParameter( "Parameter_fzk", Resources.IDS_AccuracyAnalysis_OperNorm_fzk, "f<<^zk>>") { IsControlParameter = true };

      /// <summary>
      /// Third control group, whose names come from the ContactsNorm resource strings.
      /// </summary>
      public static readonly PsTableParameter ParameterFpxn = new PsTableParameter( "ParameterFpxn", Resources.IDS_AccuracyAnalysis_ContactsNorm_Fpxn, "F<<^pxn>>") { IsControlParameter = true };
      public static readonly PsTableParameter ParameterFk = new PsTableParameter( "ParameterFk", Resources.IDS_AccuracyAnalysis_ContactsNorm_Fk, "F<<^k>>") { IsControlParameter = true };
      public static readonly PsTableParameter ParameterFbeta = new PsTableParameter( "ParameterFbeta", Resources.IDS_AccuracyAnalysis_ContactsNorm_Fbeta, "F<<^β>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fx = new PsTableParameter( "Parameter_fx", Resources.IDS_AccuracyAnalysis_ContactsNorm_fx, "f<<^x>>") { IsControlParameter = true };
      public static readonly PsTableParameter Parameter_fy = new PsTableParameter( "Parameter_fy", Resources.IDS_AccuracyAnalysis_ContactsNorm_fy, "f<<^y>>") { IsControlParameter = true };


      /// <summary>
      /// XmlSerializer omits this element only when Id equals "default_id". When the element is
      /// absent on read, the property keeps its initializer value "".
      /// </summary>
      [XmlElement( ElementName = "Id" )]
      [DefaultValue("default_id")]
      public string Id { get; set; } = "";

      /// <summary>
      /// The Name element is likewise omitted only when its value is "default_parameter". A missing
      /// element leaves "" in place.
      /// </summary>
      [XmlElement( ElementName = "Name" )]
      [DefaultValue("default_parameter")]
      public string Name { get; set; } = "";

      /// <summary>
      /// Here the DefaultValue matches the initializer, so an empty Symbol is not written and reads
      /// back as "".
      /// </summary>
      [XmlElement( ElementName = "Symbol" )]
      [DefaultValue("")]
      public string Symbol { get; set; } = "";

      /// <summary>
      /// The flags carry no DefaultValue, so XmlSerializer writes all four on every serialization.
      /// </summary>
      [XmlElement( ElementName = "IsRequired" )]
      public bool IsRequired { get; set; }

      [XmlElement( ElementName = "IsControlParameter" )]
      public bool IsControlParameter { get; set; }

      [XmlElement( ElementName = "IsReferenceParameter" )]
      public bool IsReferenceParameter { get; set; }

      /// <summary>
      /// Defaults to true so that descriptors built by either constructor, or deserialized without
      /// this element, are included.
      /// </summary>
      [XmlElement( ElementName = "IncludeInReport" )]
      public bool IncludeInReport { get; set; } = true;


      /// <summary>
      /// Required by XmlSerializer, which creates the instance and then assigns each property from
      /// its element.
      /// </summary>
      public PsTableParameter() { }

      /// <summary>
      /// Sets only the first four properties. The control and reference flags stay false and
      /// IncludeInReport stays true unless an object initializer changes them.
      /// </summary>
      public PsTableParameter( string id, string name, string symbol = "", bool isRequired = false )
      {
         Id = id;
         Name = name;
         Symbol = symbol;
         IsRequired = isRequired;
      }

      /// <summary>
      /// Dereferences other immediately, so passing null throws a NullReferenceException before any
      /// property is set.
      /// </summary>
      public PsTableParameter( PsTableParameter other )
         : this( other.Id, other.Name, other.Symbol, other.IsRequired )
      { 
         // These three flags are not parameters of the chained constructor and must be copied
         // here. Without these lines, a copy of a control parameter would compare unequal to its
         // source.
         IsControlParameter = other.IsControlParameter; 
         IsReferenceParameter = other.IsReferenceParameter; 
         IncludeInReport = other.IncludeInReport; 
      }

      /// <summary>
      /// The as cast yields null for null or a non-PsTableParameter argument, and the typed
      /// overload then returns false.
      /// </summary>
      public override bool Equals( object obj )
      {
         return Equals( obj as PsTableParameter );
      }

      /// <summary>
      /// Value equality over all seven properties, compared in the same order that GetHashCode
      /// combines them.
      /// </summary>
      public bool Equals( PsTableParameter other )
      {
         // String == compares contents and treats two null strings as equal. An instance created
         // with a null Name therefore still equals a copy of itself.
         return
            other != null &&
            Id == other.Id &&
            Name == other.Name &&
            Symbol == other.Symbol &&
            IsRequired == other.IsRequired &&
            IsControlParameter == other.IsControlParameter &&
            IsReferenceParameter == other.IsReferenceParameter &&
            IncludeInReport == other.IncludeInReport;
      }

      /// <summary>
      /// Must combine exactly the properties that Equals compares. Adding a property to one method
      /// without the other would break dictionary and set lookups.
      /// </summary>
      public override int GetHashCode()
      {
         // Each step multiplies the running value by a fixed prime-like constant and adds the next
         // member's hash. In C#'s default unchecked context these products wrap around instead of
         // throwing.
         var hashCode = 1660715507;

         // EqualityComparer<string>.Default returns 0 for a null string, so null Id, Name or
         // Symbol values hash without throwing.
         hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Id );
         hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Name );
         hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Symbol );
         // bool.GetHashCode gives 1 for true and 0 for false. Flipping a single flag therefore
         // changes the final hash.
         hashCode = hashCode * -1521134295 + IsRequired.GetHashCode();

         hashCode = hashCode * -1521134295 + IsControlParameter.GetHashCode();
         hashCode = hashCode * -1521134295 + IsReferenceParameter.GetHashCode();
         hashCode = hashCode * -1521134295 + IncludeInReport.GetHashCode();

         // The result depends on the current values of mutable properties. An instance changed
         // after being added to a hash-based collection will be looked up under a different hash.
         return hashCode;
      }
   }
}
