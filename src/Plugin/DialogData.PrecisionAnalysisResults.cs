/*
 * Four result tables for the GOST precision analysis page: kinematic and smooth-operation norms,
 * each in a pinion/gear pair layout and in a pinion/rack layout. Each constructor builds the rows
 * and keeps the returned controls in properties. LoadFromData fills each row from two sources:
 * per-parameter settings in dialogData and computed values in gearData. SaveToDialogData writes
 * the rows back into the same dialogData settings objects, and UpdateAvailability hides rows by
 * edit mode after the base table has run. The fpb rows in both smooth-operation tables read and
 * write the standardized operating parameters instead of the accuracy-analysis result parameters,
 * so that storage is shared with another part of the dialog data.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
  #region GOST

  /// <summary>
  /// Kinematic norm table in the pinion/gear pair layout: seven rows, each created by AddPair with
  /// a resource caption, a constant from Constants.AccuracyAnalysis and a false flag.
  /// </summary>
  internal class GostPrecisionAnalysisResultsKinematic : BaseResultsTable
  {
    /// <summary>
    /// Each pair is assigned once in the constructor, and the private setter keeps it from being
    /// replaced, so loading, saving and visibility updates all act on the same row instances.
    /// </summary>
    public NumericControlPair FDashI { get; private set; }
    public NumericControlPair Fr { get; private set; }
    public NumericControlPair Fc { get; private set; }
    public NumericControlPair FdoubleDashi { get; private set; }
    public NumericControlPair FupsilonW { get; private set; }
    public NumericControlPair Fpk { get; private set; }
    public NumericControlPair Fp { get; private set; }

    /// <summary>
    /// Storing the AddPair result lets the later methods address each row directly instead of
    /// looking it up.
    /// </summary>
    public GostPrecisionAnalysisResultsKinematic()
    {
      FDashI = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_FDashI, Constants.AccuracyAnalysis.FDashI, false);
      Fr = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_Fr, Constants.AccuracyAnalysis.Fr, false);
      Fc = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_Fc, Constants.AccuracyAnalysis.Fc, false);
      FdoubleDashi = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi, Constants.AccuracyAnalysis.FdoubleDashi, false);
      FupsilonW = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW, Constants.AccuracyAnalysis.FupsilonW, false);
      Fpk = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_Fpk, Constants.AccuracyAnalysis.Fpk, false);
      Fp = AddPair(Resources.IDS_AccuracyAnalysis_Kinematic_Fp, Constants.AccuracyAnalysis.Fp, false);
    }


    /// <summary>
    /// Runs the base load first, then matches each row with the same-named setting in the GOST
    /// result parameters and the same-named computed value in the 1643 kinematic norm. Unlike the
    /// rack tables, these Set calls pass no unit argument.
    /// </summary>
    internal override void LoadFromData(DialogData dialogData, GearData gearData)
    {
      base.LoadFromData(dialogData, gearData);

      // Settings come from dialogData and results from gearData. Keeping the two sources separate
      // lets SaveToDialogData write back only the settings and never touch the computed results.
      GostAccuracyAnalysisResultParameters resParamData = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

      Gost1643KinematicsNorm resultParameters = gearData.AccuracyAnalysisResults.Gost.Gost1643KinematicsNorm;
      Set(FDashI, resParamData.ParameterFdashi, resultParameters.ParameterFdashi);
      Set(Fr, resParamData.ParameterFr, resultParameters.ParameterFr);
      Set(Fc, resParamData.ParameterFc, resultParameters.ParameterFc);
      Set(FdoubleDashi, resParamData.ParameterFdoubleDashi, resultParameters.ParameterFdoubleDashi);
      Set(FupsilonW, resParamData.ParameterFupsilonW, resultParameters.ParameterFupsilonW);
      Set(Fpk, resParamData.ParameterFpk, resultParameters.ParameterFpk);
      Set(Fp, resParamData.ParameterFp, resultParameters.ParameterFp);
    }
    /// <summary>
    /// Mirrors LoadFromData row for row, writing into the same setting objects LoadFromData read
    /// from, so any row added to one method needs the matching line in the other to keep load and
    /// save symmetric.
    /// </summary>
    internal override void SaveToDialogData(DialogData dialogData)
    {
      GostAccuracyAnalysisResultParameters resParamData = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
      UpdateParameter(FDashI, resParamData.ParameterFdashi);
      UpdateParameter(Fr, resParamData.ParameterFr);
      UpdateParameter(Fc, resParamData.ParameterFc);
      UpdateParameter(FdoubleDashi, resParamData.ParameterFdoubleDashi);
      UpdateParameter(FupsilonW, resParamData.ParameterFupsilonW);
      UpdateParameter(Fpk, resParamData.ParameterFpk);
      UpdateParameter(Fp, resParamData.ParameterFp);
    }


    /// <summary>
    /// Base availability runs first, and the FdoubleDashi line below then overrides its visibility
    /// for that one row. Example: with _mode set to anything other than GearEditMode.Full, isFull
    /// is false and that row is hidden while the other six keep what the base set.
    /// </summary>
    internal override void UpdateAvailability()
    {
      base.UpdateAvailability();

      bool isFull = _mode == GearEditMode.Full;
      FdoubleDashi.IsVisible = isFull;
    }
  }

  /// <summary>
  /// Kinematic norm table in the pinion/rack layout: single-value rows under two framed groups
  /// rather than side-by-side pairs. Pinion rows carry resource captions; rack rows are created
  /// from rack constants only.
  /// </summary>
  internal class Gost10242PrecisionAnalysisResultsKinematic : BaseResultsTable
  {
    /// <summary>
    /// The frames are only group headers added through AddBaseControl; the numeric rows are stored
    /// in separate properties.
    /// </summary>
    public FrameControl Pinion { get; private set; }
    public FrameControl Rack { get; private set; }

    public NumericInputControl FDashI_Pinion { get; private set; }
    public NumericInputControl Fr_Pinion { get; private set; }
    public NumericInputControl Fc_Pinion { get; private set; }
    public NumericInputControl FdoubleDashi_Pinion { get; private set; }
    public NumericInputControl FupsilonW_Pinion { get; private set; }
    public NumericInputControl Fpk_Pinion { get; private set; }
    public NumericInputControl Fp_Pinion { get; private set; }
    public NumericInputControl Fdashi_Rack { get; private set; }
    public NumericInputControl Fp_Rack { get; private set; }
    public NumericInputControl Fpg_Rack { get; private set; }
    public NumericInputControl FdoubleDashi_Rack { get; private set; }
    public NumericInputControl Fr_Rack { get; private set; }
    public NumericInputControl Fdashi0_Rack { get; private set; }

    public Gost10242PrecisionAnalysisResultsKinematic()
    {
      // Column header labels are turned off here, since every row holds one value instead of a
      // pinion/gear pair.
      HeaderLabelsVisible = false;

      Pinion = new FrameControl() { HeaderText = Resources.IDS_AccuracyAnalysis_BacklashNorm_Pinion };
      Rack = new FrameControl() { HeaderText = Resources.IDS_AccuracyAnalysis_BacklashNorm_Rack };

      // Each frame is added immediately before its group of rows, so the Pinion header precedes
      // the seven pinion rows and the Rack header precedes the six rack rows.
      AddBaseControl(Pinion);
      FDashI_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_FDashI, Constants.AccuracyAnalysis.FDashI);
      Fr_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_Fr, Constants.AccuracyAnalysis.Fr);
      Fc_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_Fc, Constants.AccuracyAnalysis.Fc);
      FdoubleDashi_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi, Constants.AccuracyAnalysis.FdoubleDashi);
      FupsilonW_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW, Constants.AccuracyAnalysis.FupsilonW);
      Fpk_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_Fpk, Constants.AccuracyAnalysis.Fpk);
      Fp_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_Kinematic_Fp, Constants.AccuracyAnalysis.Fp);

      AddBaseControl(Rack);
      // Rack rows use the AddSingleParameter overload taking a constant from
      // Constants.AccuracyAnalysisGostRack, two false flags, an empty string and
      // ColumnPosition.BothColumns, instead of a resource caption.
      Fdashi_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fdashi, false, false, "", ColumnPosition.BothColumns);
      Fp_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fp, false, false, "", ColumnPosition.BothColumns);
      Fpg_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fpg, false, false, "", ColumnPosition.BothColumns);
      FdoubleDashi_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.FdoubleDashi, false, false, "", ColumnPosition.BothColumns);
      Fr_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fr, false, false, "", ColumnPosition.BothColumns);
      Fdashi0_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fdashi0, false, false, "", ColumnPosition.BothColumns);
    }

    /// <summary>
    /// Settings come from the RackGost result parameters, and computed values from two separate
    /// objects: one for the pinion and one for the rack. Every Set call here passes
    /// StandardUnits.Length.Micrometer.
    /// </summary>
    internal override void LoadFromData(DialogData dialogData, GearData gearData)
    {
      base.LoadFromData(dialogData, gearData);

      GostAccuracyAnalysisResultParametersRack resParamData = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
      // The pinion and rack results are distinct norm objects, so the pinion and rack rows with
      // similar names (Fp, Fr, FdoubleDashi) show independent values.
      var resultPinion = gearData.AccuracyAnalysisResults.RackGost.Gost10242KinematicsNormPinion;
      var resultRack = gearData.AccuracyAnalysisResults.RackGost.Gost10242KinematicsNormRack;

      Set(FDashI_Pinion, resParamData.ParameterFdashi_Pinion, resultPinion.ParameterFdashi, StandardUnits.Length.Micrometer);
      Set(Fr_Pinion, resParamData.ParameterFr_Pinion, resultPinion.ParameterFr, StandardUnits.Length.Micrometer);
      Set(Fc_Pinion, resParamData.ParameterFc_Pinion, resultPinion.ParameterFc, StandardUnits.Length.Micrometer);
      Set(FdoubleDashi_Pinion, resParamData.ParameterFdoubleDashi_Pinion, resultPinion.ParameterFdoubleDashi, StandardUnits.Length.Micrometer);
      Set(FupsilonW_Pinion, resParamData.ParameterFupsilonW_Pinion, resultPinion.ParameterFupsilonW, StandardUnits.Length.Micrometer);
      Set(Fpk_Pinion, resParamData.ParameterFpk_Pinion, resultPinion.ParameterFpk, StandardUnits.Length.Micrometer);
      Set(Fp_Pinion, resParamData.ParameterFp_Pinion, resultPinion.ParameterFp, StandardUnits.Length.Micrometer);

      // Rack settings and rack results use property names without the Parameter prefix, unlike the
      // pinion rows above.
      Set(Fdashi_Rack, resParamData.Fdashi_Rack, resultRack.Fdashi, StandardUnits.Length.Micrometer);
      Set(Fp_Rack, resParamData.Fp_Rack, resultRack.Fp, StandardUnits.Length.Micrometer);
      Set(Fpg_Rack, resParamData.Fpg_Rack, resultRack.Fpg, StandardUnits.Length.Micrometer);
      Set(FdoubleDashi_Rack, resParamData.FdoubleDashi_Rack, resultRack.FdoubleDashi, StandardUnits.Length.Micrometer);
      Set(Fr_Rack, resParamData.Fr_Rack, resultRack.Fr, StandardUnits.Length.Micrometer);
      Set(Fdashi0_Rack, resParamData.Fdashi0_Rack, resultRack.Fdashi0, StandardUnits.Length.Micrometer);
    }

    /// <summary>
    /// Writes all thirteen rows back into the RackGost result parameters, in the same pairing
    /// LoadFromData used.
    /// </summary>
    internal override void SaveToDialogData(DialogData dialogData)
    {
      GostAccuracyAnalysisResultParametersRack resParamData = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
      UpdateParameter(FDashI_Pinion, resParamData.ParameterFdashi_Pinion);
      UpdateParameter(Fr_Pinion, resParamData.ParameterFr_Pinion);
      UpdateParameter(Fc_Pinion, resParamData.ParameterFc_Pinion);
      UpdateParameter(FdoubleDashi_Pinion, resParamData.ParameterFdoubleDashi_Pinion);
      UpdateParameter(FupsilonW_Pinion, resParamData.ParameterFupsilonW_Pinion);
      UpdateParameter(Fpk_Pinion, resParamData.ParameterFpk_Pinion);
      UpdateParameter(Fp_Pinion, resParamData.ParameterFp_Pinion);

      UpdateParameter(Fdashi_Rack, resParamData.Fdashi_Rack);
      UpdateParameter(Fp_Rack, resParamData.Fp_Rack);
      UpdateParameter(Fpg_Rack, resParamData.Fpg_Rack);
      UpdateParameter(FdoubleDashi_Rack, resParamData.FdoubleDashi_Rack);
      UpdateParameter(Fr_Rack, resParamData.Fr_Rack);
      UpdateParameter(Fdashi0_Rack, resParamData.Fdashi0_Rack);

    }

    /// <summary>
    /// Only the pinion FdoubleDashi row depends on the edit mode here. The rack FdoubleDashi row
    /// keeps whatever visibility the base availability set.
    /// </summary>
    internal override void UpdateAvailability()
    {
      base.UpdateAvailability();

      bool isFull = _mode == GearEditMode.Full;
      FdoubleDashi_Pinion.IsVisible = isFull;
    }
  }

  /// <summary>
  /// Smooth-operation norm table in the pinion/gear pair layout. The constructor flag switches
  /// three rows off entirely, and the fpb and fpt rows get plus/minus marks.
  /// </summary>
  internal class GostPrecisionAnalysisResultsSmoothOperationsNorm : BaseResultsTable
  {
    /// <summary>
    /// Fixed at construction and read only in UpdateAvailability. The table has to be recreated to
    /// change it.
    /// </summary>
    private readonly bool _isGost9178;

    public NumericControlPair Parameter_fdashi { get; set; }
    public NumericControlPair Parameter_fpb { get; set; }
    public NumericControlPair Parameter_fpt { get; set; }
    public NumericControlPair Parameter_ff { get; set; }
    public NumericControlPair Parameter_fDoubledashi { get; set; }
    public NumericControlPair Parameter_fzz0 { get; set; }
    public NumericControlPair Parameter_fzz { get; set; }
    public NumericControlPair Parameter_fzk { get; set; }

    public GostPrecisionAnalysisResultsSmoothOperationsNorm(bool isGost9178)
    {
      _isGost9178 = isGost9178;

      Parameter_fdashi = AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fdashi, Constants.AccuracyAnalysis._fdashi, false);
      // AddPlusMinus takes the new pair and its result is stored, so the property refers to the
      // pair that carries the plus/minus mark. Only fpb and fpt get this treatment.
      Parameter_fpb = AddPlusMinus(AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fpb, Constants.AccuracyAnalysis._fpb, false));
      Parameter_fpt = AddPlusMinus(AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fpt, Constants.AccuracyAnalysis._fpt, false));
      Parameter_ff = AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_ff, Constants.AccuracyAnalysis._ff, false);
      Parameter_fDoubledashi = AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi, Constants.AccuracyAnalysis._fDoubledashi, false);
      Parameter_fzz0 = AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fzz0, Constants.AccuracyAnalysis._fzz0, false);
      Parameter_fzz = AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fzz, Constants.AccuracyAnalysis._fzz, false);
      Parameter_fzk = AddPair(Resources.IDS_AccuracyAnalysis_OperNorm_fzk, Constants.AccuracyAnalysis._fzk, false);
    }

    /// <summary>
    /// Loads fdashi, fpt, ff, fDoubledashi, fzz0, fzz and fzk from the GOST result parameters and
    /// the 1643 smooth-operation results. The fpb row is the exception (see below).
    /// </summary>
    internal override void LoadFromData(DialogData dialogData, GearData gearData)
    {
      base.LoadFromData(dialogData, gearData);

      GostAccuracyAnalysisResultParameters resParamData = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
      Gost1643SmoothOperationsNorm resultParameters = gearData.AccuracyAnalysisResults.Gost.Gost1643SmoothOperationsNorm;

      Set(Parameter_fdashi, resParamData.Parameter_fdashi, resultParameters.Parameter_fdashi);
      // The fpb settings are not in the accuracy-analysis result parameters; they come from the
      // GOST standardized operating parameters, which hold separate Pinion and Gear objects.
      var gostStandardizedOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
      // The two halves of the fpb pair are set individually, each with its own setting object, the
      // .Value of the matching computed result and a micrometer unit, because no single settings
      // object covers both.
      Set(Parameter_fpb.Pinion, gostStandardizedOperatingParameters.Pinion.ParameterFpb, resultParameters.Parameter_fpb.Pinion.Value, StandardUnits.Length.Micrometer);
      Set(Parameter_fpb.Gear, gostStandardizedOperatingParameters.Gear.ParameterFpb, resultParameters.Parameter_fpb.Gear.Value, StandardUnits.Length.Micrometer);
      Set(Parameter_fpt, resParamData.Parameter_fpt, resultParameters.Parameter_fpt);
      Set(Parameter_ff, resParamData.Parameter_ff, resultParameters.Parameter_ff);
      Set(Parameter_fDoubledashi, resParamData.Parameter_fDoubledashi, resultParameters.Parameter_fDoubledashi);
      Set(Parameter_fzz0, resParamData.Parameter_fzz0, resultParameters.Parameter_fzz0);
      Set(Parameter_fzz, resParamData.Parameter_fzz, resultParameters.Parameter_fzz);
      Set(Parameter_fzk, resParamData.Parameter_fzk, resultParameters.Parameter_fzk);
    }

    /// <summary>
    /// Saves to the same places LoadFromData read, including the pinion and gear halves of fpb into
    /// the operating characteristics. Editing fpb here therefore changes the standardized operating
    /// parameters seen elsewhere.
    /// </summary>
    internal override void SaveToDialogData(DialogData dialogData)
    {
      GostAccuracyAnalysisResultParameters resParamData = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
      UpdateParameter(Parameter_fdashi, resParamData.Parameter_fdashi);

      var gostStandardizedOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
      UpdateParameter(Parameter_fpb.Pinion, gostStandardizedOperatingParameters.Pinion.ParameterFpb);
      UpdateParameter(Parameter_fpb.Gear, gostStandardizedOperatingParameters.Gear.ParameterFpb);
      UpdateParameter(Parameter_fpt, resParamData.Parameter_fpt);
      UpdateParameter(Parameter_ff, resParamData.Parameter_ff);
      UpdateParameter(Parameter_fDoubledashi, resParamData.Parameter_fDoubledashi);
      UpdateParameter(Parameter_fzz0, resParamData.Parameter_fzz0);
      UpdateParameter(Parameter_fzz, resParamData.Parameter_fzz);
      UpdateParameter(Parameter_fzk, resParamData.Parameter_fzk);
    }


    /// <summary>
    /// Starts from the base visibility, then hides fDoubledashi outside Full mode and handles fzz0,
    /// fzz and fzk depending on the constructor flag.
    /// </summary>
    internal override void UpdateAvailability()
    {
      base.UpdateAvailability();

      bool isFull = _mode == GearEditMode.Full;
      Parameter_fDoubledashi.IsVisible = isFull;

      // With the flag true, !_isGost9178 is false, so all three rows are hidden in every mode.
      if (_isGost9178)
      {
        Parameter_fzz0.IsVisible = !_isGost9178;
        Parameter_fzz.IsVisible = !_isGost9178;
        Parameter_fzk.IsVisible = !_isGost9178;
      }
      else
      {
        // Without the flag, each row first takes its visibility from UpdateVisibility using the
        // current mode and build type.
        Parameter_fzz0.UpdateVisibility(_mode, _buildType);
        Parameter_fzz.UpdateVisibility(_mode, _buildType);
        Parameter_fzk.UpdateVisibility(_mode, _buildType);

        // This runs after UpdateVisibility, so it overrides the result for fzz0 only. Example:
        // flag false and mode not Full gives fzz0 hidden, while fzz and fzk keep what
        // UpdateVisibility decided.
        Parameter_fzz0.IsVisible = isFull;
      }
    }
  }

  /// <summary>
  /// Smooth-operation norm table in the pinion/rack layout: eight pinion rows with resource
  /// captions and five rack rows built from rack constants, grouped under two frames like the
  /// kinematic rack table.
  /// </summary>
  internal class Gost10242PrecisionAnalysisResultsSmoothOperationsNorm : BaseResultsTable
  {
    public FrameControl Pinion { get; private set; }
    public FrameControl Rack { get; private set; }

    public NumericInputControl Parameter_fdashi_Pinion { get; set; }
    public NumericInputControl Parameter_fpb_Pinion { get; set; }
    public NumericInputControl Parameter_fpt_Pinion { get; set; }
    public NumericInputControl Parameter_ff_Pinion { get; set; }
    public NumericInputControl Parameter_fDoubledashi_Pinion { get; set; }
    public NumericInputControl Parameter_fzz0_Pinion { get; set; }
    public NumericInputControl Parameter_fzz_Pinion { get; set; }
    public NumericInputControl Parameter_fzk_Pinion { get; set; }

    public NumericInputControl Param_fdashi_Rack { get; set; }
    public NumericInputControl Param_fpt_Rack { get; set; }
    public NumericInputControl Param_ff_Rack { get; set; }
    public NumericInputControl Param_fDoubledashi_Rack { get; set; }
    public NumericInputControl Param_fpb_Rack { get; set; }

    public Gost10242PrecisionAnalysisResultsSmoothOperationsNorm()
    {
      // Header labels are off here for the same reason as in the kinematic rack table: each row is
      // a single value.
      HeaderLabelsVisible = false;

      Pinion = new FrameControl() { HeaderText = Resources.IDS_AccuracyAnalysis_BacklashNorm_Pinion };
      Rack = new FrameControl() { HeaderText = Resources.IDS_AccuracyAnalysis_BacklashNorm_Rack };

      AddBaseControl(Pinion);
      Parameter_fdashi_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fdashi, Constants.AccuracyAnalysis._fdashi);
      // Plus/minus marks go on the pinion fpb and fpt rows only. None of the rack rows get them.
      Parameter_fpb_Pinion = AddPlusMinus(AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fpb, Constants.AccuracyAnalysis._fpb));
      Parameter_fpt_Pinion = AddPlusMinus(AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fpt, Constants.AccuracyAnalysis._fpt));
      Parameter_ff_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_ff, Constants.AccuracyAnalysis._ff);
      Parameter_fDoubledashi_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi, Constants.AccuracyAnalysis._fDoubledashi);
      Parameter_fzz0_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fzz0, Constants.AccuracyAnalysis._fzz0);
      Parameter_fzz_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fzz, Constants.AccuracyAnalysis._fzz);
      Parameter_fzk_Pinion = AddSingleParameter(Resources.IDS_AccuracyAnalysis_OperNorm_fzk, Constants.AccuracyAnalysis._fzk);

      AddBaseControl(Rack);
      Param_fdashi_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Param_fdashi, false, false, "", ColumnPosition.BothColumns);
      Param_fpt_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Param_fpt, false, false, "", ColumnPosition.BothColumns);
      Param_ff_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Param_ff, false, false, "", ColumnPosition.BothColumns);
      Param_fDoubledashi_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Param_fDoubledashi, false, false, "", ColumnPosition.BothColumns);
      // This rack fpb row uses the constant named Parameter_fpb, unlike the other rack constants,
      // which use the Param_ prefix.
      Param_fpb_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Parameter_fpb, false, false, "", ColumnPosition.BothColumns);
    }
    
    /// <summary>
    /// Most rows pair a RackGost setting with a computed value, always in micrometers. The two fpb
    /// rows take their settings from the standardized operating parameters instead.
    /// </summary>
    internal override void LoadFromData(DialogData dialogData, GearData gearData)
    {
      base.LoadFromData(dialogData, gearData);

      GostAccuracyAnalysisResultParametersRack resParamData = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
      var resPinion = gearData.AccuracyAnalysisResults.RackGost.Gost10242SmoothOperationsNormPinion;
      var resRack = gearData.AccuracyAnalysisResults.RackGost.Gost10242SmoothOperationsNormRack;
      var gostStandardizedOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

      Set(Parameter_fdashi_Pinion, resParamData.Parameter_fdashi_Pinion, resPinion.Parameter_fdashi, StandardUnits.Length.Micrometer);
      // The pinion fpb computed result is read through .Value, while the rack fpb result on the
      // last line is passed directly.
      Set(Parameter_fpb_Pinion, gostStandardizedOperatingParameters.Pinion.ParameterFpb, resPinion.Parameter_fpb.Value, StandardUnits.Length.Micrometer);
      Set(Parameter_fpt_Pinion, resParamData.Parameter_fpt_Pinion, resPinion.Parameter_fpt, StandardUnits.Length.Micrometer);
      Set(Parameter_ff_Pinion, resParamData.Parameter_ff_Pinion, resPinion.Parameter_ff, StandardUnits.Length.Micrometer);
      Set(Parameter_fDoubledashi_Pinion, resParamData.Parameter_fDoubledashi_Pinion, resPinion.Parameter_fDoubledashi, StandardUnits.Length.Micrometer);
      Set(Parameter_fzz0_Pinion, resParamData.Parameter_fzz0_Pinion, resPinion.Parameter_fzz0, StandardUnits.Length.Micrometer);
      Set(Parameter_fzz_Pinion, resParamData.Parameter_fzz_Pinion, resPinion.Parameter_fzz, StandardUnits.Length.Micrometer);
      Set(Parameter_fzk_Pinion, resParamData.Parameter_fzk_Pinion, resPinion.Parameter_fzk, StandardUnits.Length.Micrometer);

      Set(Param_fdashi_Rack, resParamData.Param_fdashi_Rack, resRack.Param_fdashi, StandardUnits.Length.Micrometer);
      Set(Param_fpt_Rack, resParamData.Param_fpt_Rack, resRack.Param_fpt, StandardUnits.Length.Micrometer);
      Set(Param_ff_Rack, resParamData.Param_ff_Rack, resRack.Param_ff, StandardUnits.Length.Micrometer);
      Set(Param_fDoubledashi_Rack, resParamData.Param_fDoubledashi_Rack, resRack.Param_fDoubledashi, StandardUnits.Length.Micrometer);
      // The rack fpb setting is the Gear entry of the standardized operating parameters, so the
      // rack occupies the slot the pair table uses for the gear.
      Set(Param_fpb_Rack, gostStandardizedOperatingParameters.Gear.ParameterFpb, resRack.Parameter_fpb, StandardUnits.Length.Micrometer);
    }

    /// <summary>
    /// Writes back to the same destinations LoadFromData read, including both fpb rows into the
    /// operating characteristics.
    /// </summary>
    internal override void SaveToDialogData(DialogData dialogData)
    {
      GostAccuracyAnalysisResultParametersRack resParamData = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
      var gostStandardizedOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

      UpdateParameter(Parameter_fdashi_Pinion, resParamData.Parameter_fdashi_Pinion);
      UpdateParameter(Parameter_fpb_Pinion, gostStandardizedOperatingParameters.Pinion.ParameterFpb);
      UpdateParameter(Parameter_fpt_Pinion, resParamData.Parameter_fpt_Pinion);
      UpdateParameter(Parameter_ff_Pinion, resParamData.Parameter_ff_Pinion);
      UpdateParameter(Parameter_fDoubledashi_Pinion, resParamData.Parameter_fDoubledashi_Pinion);
      UpdateParameter(Parameter_fzz0_Pinion, resParamData.Parameter_fzz0_Pinion);
      UpdateParameter(Parameter_fzz_Pinion, resParamData.Parameter_fzz_Pinion);
      UpdateParameter(Parameter_fzk_Pinion, resParamData.Parameter_fzk_Pinion);

      UpdateParameter(Param_fdashi_Rack, resParamData.Param_fdashi_Rack);
      UpdateParameter(Param_fpt_Rack, resParamData.Param_fpt_Rack);
      UpdateParameter(Param_ff_Rack, resParamData.Param_ff_Rack);
      UpdateParameter(Param_fDoubledashi_Rack, resParamData.Param_fDoubledashi_Rack);
      // This stores into the same Gear.ParameterFpb object that the pair-layout smooth-operation
      // table writes its gear half to.
      UpdateParameter(Param_fpb_Rack, gostStandardizedOperatingParameters.Gear.ParameterFpb);
    }


    /// <summary>
    /// Outside Full mode this hides the pinion fdashi and fzz0 rows. Every rack row, and the other
    /// pinion rows, keep the visibility the base availability set.
    /// </summary>
    internal override void UpdateAvailability()
    {
      base.UpdateAvailability();

      bool isFull = _mode == GearEditMode.Full;
      Parameter_fdashi_Pinion.IsVisible = isFull;
      Parameter_fzz0_Pinion.IsVisible = isFull;
    }
  }
  #endregion
}
