/*
 * Builds the rows of a drawing table for a spline joint, covering both the shaft side and the hub
 * side, and supplies the standard parameter sets used to seed the spline settings. FillTable reads
 * the joint's geometry and branches on its type: straight, involute or serration. It pairs the
 * chosen standard's parameter definitions with values computed separately for the hub and for the
 * shaft. Whether each row is reported comes from the Id lists held by the six structure settings
 * given to the constructor. Selected standard and user parameters from those settings are then
 * appended, unless a row with the same Id already exists. The static InitializeSettings fills
 * those settings' standard parameter lists from the same three lookup methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Holds the joint and six structure settings, one per joint type and side, and exposes the
    /// built table through Rows. Nothing is computed at construction; FillTable must be called
    /// before Rows has content.
    /// </summary>
    class SplineDrawingTable : BaseDrawingTable
    {
        #region Поля
        /// <summary>
        /// The joint whose Input.GeometricProperties.Geometry decides which branch FillTable takes
        /// and which values fill the rows.
        /// </summary>
        private SplineJoint _spline = null;
        /// <summary>
        /// Expression-bodied, so it reads _spline.Input anew on each access and throws if _spline
        /// is null.
        /// </summary>
        private SplineJointInput _splineInput => _spline.Input;
        /// <summary>
        /// Each of these six properties reads SplineIncludedInReportIds from its structure setting
        /// on every access, so FillTable sees the list as it is at call time. A null structure
        /// setting throws only when the branch that needs it touches it.
        /// </summary>
        private List<string> _selectedStraightShaftUserParameterIds => _straightShaft.SplineIncludedInReportIds;
        private List<string> _selectedStraightHubUserParameterIds => _straightHub.SplineIncludedInReportIds;
        private List<string> _selectedInvoluteShaftUserParameterIds => _involuteShaft.SplineIncludedInReportIds;
        private List<string> _selectedInvoluteHubUserParameterIds => _involuteHub.SplineIncludedInReportIds;
        private List<string> _selectedSerrationHubUserParameterIds => _serrationHub.SplineIncludedInReportIds;
        private List<string> _selectedSerrationShaftUserParameterIds => _serrationShaft.SplineIncludedInReportIds;
        /// <summary>
        /// The six structure settings are stored as given. Each one supplies both the Ids chosen
        /// for the report and the standard and user parameter lists that
        /// SelectUserCreatedParameters draws extra rows from.
        /// </summary>
        private SplineProductStructureSetting _straightShaft = null;
        private SplineProductStructureSetting _straightHub = null;
        private SplineProductStructureSetting _involuteShaft = null;
        private SplineProductStructureSetting _involuteHub = null;
        private SplineProductStructureSetting _serrationShaft = null;
        private SplineProductStructureSetting _serrationHub = null;
        /// <summary>
        /// The output of FillTable. Each call clears the list and refills it in this order: hub
        /// standard rows, shaft standard rows, extra shaft rows, then extra hub rows.
        /// </summary>
        public List<SplineTableParameter> Rows = new List<SplineTableParameter>();
        #endregion Поля
        #region Конструкторы
        /// <summary>
        /// Only stores references, with no null checks or copying. The last parameter fills
        /// _serrationHub, and the parameter order must match the field order when calling, since
        /// all six parameters share one type.
        /// </summary>
        public SplineDrawingTable(SplineJoint spline, SplineProductStructureSetting straightShaft, SplineProductStructureSetting straightHub, SplineProductStructureSetting involuteShaft, SplineProductStructureSetting involuteHub, SplineProductStructureSetting serrationShaft, SplineProductStructureSetting serratioHub)
        {
            // Stored by reference, so later changes to the joint's geometry show up on the next
            // FillTable call.
            _spline = spline;
            _straightShaft = straightShaft;
            _straightHub = straightHub;
            _involuteShaft = involuteShaft;
            _involuteHub = involuteHub;
            _serrationShaft = serrationShaft;
            _serrationHub = serratioHub;
        }
        #endregion Конструкторы
        #region Методы
        /// <summary>
        /// Вычисляет данные для перекрестной таблицы прямобочного соединения
        /// </summary>
        internal static IEnumerable<SplineSettingsStandardDimension> GetStraightStandardData(StrSplineStandard std, JointPart part)
        {
            // Chooses which straight-spline definition set to return for the given side. DIN5471
            // and DIN5472 share one set, and any value not listed, GOST1139 and ISODIN14 included,
            // falls to the GOST1139_ISO14 set.
            switch (std)
            {
                case StrSplineStandard.DIN5464:
                    return SplingSettingTableParameters.Straight.DIN5464.GetAllForSettings(part);
                // Both DIN values fall through to one return, so they produce identical
                // definitions.
                case StrSplineStandard.DIN5471:
                case StrSplineStandard.DIN5472:
                    return SplingSettingTableParameters.Straight.DIN5471_72.GetAllForSettings(part);
                // The default branch is what FillTable's GOST1139 and ISODIN14 case relies on,
                // because it builds its rows from the same GOST1139_ISO14 set.
                default:
                    return SplingSettingTableParameters.Straight.GOST1139_ISO14.GetAllForSettings(part);
            }
        }
        /// <summary>
        /// Вычисляет данные для перекрестной таблицы эвольвентного соединения
        /// </summary>
        internal static IEnumerable<SplineSettingsStandardDimension> GetInvoluteStandardData(InvoluteSplineStandard std, JointPart part)
        {
            // Same mapping pattern as the straight lookup, but these sets are read with GetAll
            // rather than GetAllForSettings. GOST6033 is both its own case here and the fallback
            // for any unlisted value.
            switch (std)
            {
                case InvoluteSplineStandard.OST1_00086:
                    return SplingSettingTableParameters.Involute.OST1_00086.GetAll(part);
                case InvoluteSplineStandard.DIN5480:
                    return SplingSettingTableParameters.Involute.DIN5480.GetAll(part);
                case InvoluteSplineStandard.ISO4156:
                    return SplingSettingTableParameters.Involute.ISO4156.GetAll(part);
                default:
                    return SplingSettingTableParameters.Involute.GOST6033.GetAll(part);
            }
        }
        /// <summary>
        /// Вычисляет данные для перекрестной таблицы треугольного соединения
        /// </summary>
        internal static IEnumerable<SplineSettingsStandardDimension> GetSerrationStandardData(SerrSplineStandard std, JointPart part)
        {
            // Returns the OST1000092 definitions for the given side, whatever value std holds.
            return SplingSettingTableParameters.Serration.OST1000092.GetAll(part);
        }
        /// <summary>
        /// Заполняет таблицу
        /// </summary>
        public override void FillTable()
        {
            // Local helper that picks the extra rows for one side from a structure setting. It
            // concatenates the setting's standard parameters and user-control parameters, and
            // drops any whose Id already appears in Rows. This keeps a standard parameter that
            // FillTable has just built as a row from being added twice. It then keeps only the Ids
            // in selectedIds and stamps each survivor with the side's label. Example: suppose Rows
            // already holds a row with Id A, and selectedIds is {A, U}, where U belongs to a
            // user-control parameter. Then only the U parameter is returned.
            IEnumerable<SplineTableParameter> SelectUserCreatedParameters(SplineProductStructureSetting structureSetting, List<string> selectedIds, JointPart part)
            {
                // The label comes from the localized resource strings, so the text written into
                // PartType depends on the current resource culture.
                var partType = part == JointPart.Shaft ? Resources.IDS_Commands_Shaft : Resources.IDS_SplineJoint_FaceSelection_Hub;
                // ToList forces the filter to run now, against Rows as it stands at this call.
                // Both the shaft and hub calls in each branch run before either result is added to
                // Rows. So the hub call's Id check sees the standard rows, but not the extra shaft
                // rows.
                var candidates = structureSetting.SplineStandardParameters.Concat(structureSetting.SplineUserControlParameters)
                    .Where(it => !Rows.Exists(row => row.Id == it.Id))
                    .Where(it => selectedIds.Contains(it.Id))
                    .ToList();
                // Sets PartType on the returned parameter objects themselves, and these are the
                // objects drawn from the structure setting's lists.
                candidates.ForEach(it => it.PartType = partType);
                // The result can be empty, for example when nothing is selected or every selected
                // Id already has a row. AddRange then adds nothing.
                return candidates;
            }
            // The runtime type of this geometry object picks the branch below. If it is none of
            // the three types tested, Rows stays empty after the Clear.
            var props = _spline.Input.GeometricProperties.Geometry;
            // Clearing first makes FillTable repeatable. It also stops rows from an earlier call
            // from hiding parameters in the Rows.Exists filter of SelectUserCreatedParameters.
            Rows.Clear();
            // The per-side lists are filled by a branch and then copied into Rows. A branch that
            // adds no standard rows leaves them empty.
            var shaftParameters = new List<SplineTableParameter>();
            var hubParameters = new List<SplineTableParameter>();
            // Straight splines: the standard comes from the global Settings.Instance, not from the
            // joint. A standard value with no case below adds nothing at all to Rows.
            if (props is StraightGeometricProperties straightProps)
            {
                // Computes report values for each side separately. The branch then reads
                // TeethNumber, MajorDiameter, MinorDiameter and ToothWidth from these values.
                var straightHubData = new StraightGeometricProperties.DrawingReportData(straightProps, JointPart.Hub);
                var straightShaftData = new StraightGeometricProperties.DrawingReportData(straightProps, JointPart.Shaft);

                // Must pick the same definition set that InitializeSettings gave the straight
                // structure settings. Otherwise the Id checks in SelectUserCreatedParameters and
                // in the IncludeInReport step cannot match rows to the settings' parameters.
                var straightStandard = Settings.Instance.SplineSettings.StrSplineStandard;
                switch (straightStandard)
                {
                    // These two values share the GOST1139_ISO14 definitions, matching the default
                    // branch of GetStraightStandardData.
                    case StrSplineStandard.GOST1139:
                    case StrSplineStandard.ISODIN14:
                        // Each row pairs a definition from the standard set with a value computed
                        // for one side. The shaft's tip row takes MajorDiameter and its root row
                        // takes MinorDiameter.
                        var gostShaftTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.TeethNumberStraightShaft, straightShaftData.TeethNumber);
                        var gostShaftTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.ToothTipDiameterStraightShaft, straightShaftData.MajorDiameter);
                        var gostShaftRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.ToothRootDiameterStraightShaft, straightShaftData.MinorDiameter);
                        var gostShaftToothWidth = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.ToothWidthStraightShaft, straightShaftData.ToothWidth);
                        var gostHubTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.TeethNumberStraightHub, straightHubData.TeethNumber);
                        // For the hub, tip and root are mapped the other way round from the shaft.
                        // The hub's tip row takes MinorDiameter and its root row takes
                        // MajorDiameter, since an internal spline's teeth point inward.
                        var gostHubTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.ToothTipDiameterStraightHub, straightHubData.MinorDiameter);
                        var gostHubRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.ToothRootDiameterStraightHub, straightHubData.MajorDiameter);
                        var gostHubToothWidth = new SplineTableParameter(SplingSettingTableParameters.Straight.GOST1139_ISO14.ToothWidthStraightHub, straightHubData.ToothWidth);
                        // The order of these Add calls sets the order of each side's rows in Rows:
                        // teeth number, tip diameter, root diameter, tooth width.
                        shaftParameters.Add(gostShaftTeethNumber);
                        shaftParameters.Add(gostShaftTipDiameter);
                        shaftParameters.Add(gostShaftRootDiameter);
                        shaftParameters.Add(gostShaftToothWidth);
                        hubParameters.Add(gostHubTeethNumber);
                        hubParameters.Add(gostHubTipDiameter);
                        hubParameters.Add(gostHubRootDiameter);
                        hubParameters.Add(gostHubToothWidth);
                        // Every standard row is kept in Rows whatever this gives. The flag is true
                        // only when the row's Id appears in the matching side's selected list.
                        // Example: if the shaft list holds only the teeth-number Id, the first
                        // shaft row is flagged and the other three are not.
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedStraightShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedStraightHubUserParameterIds.Contains(it.Id));
                        // Hub rows go into Rows before shaft rows, and both go in before
                        // SelectUserCreatedParameters runs, so that its Rows.Exists check can see
                        // them.
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        // Draws from the straight shaft setting's standard and user parameters.
                        // Selected entries whose Id is already a row here are skipped.
                        var gostShaftUserParameters = SelectUserCreatedParameters(_straightShaft, _selectedStraightShaftUserParameterIds, JointPart.Shaft);
                        var gostHubUserParameters = SelectUserCreatedParameters(_straightHub, _selectedStraightHubUserParameterIds, JointPart.Hub);
                        // Extra shaft rows go in before extra hub rows, the reverse of the order
                        // used for the standard rows.
                        Rows.AddRange(gostShaftUserParameters);
                        Rows.AddRange(gostHubUserParameters);
                        break;
                    // Same structure as the GOST case: four rows per side, with the same tip and
                    // root diameter mapping and the same order of steps.
                    case StrSplineStandard.DIN5464:
                        // These rows take their definitions from the DIN5464 set, the same set
                        // that GetStraightStandardData maps DIN5464 to. The Ids in Rows therefore
                        // come from DIN5464.
                        var din5464ShaftTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.TeethNumberStraightShaft, straightShaftData.TeethNumber);
                        // Shaft tip takes MajorDiameter and shaft root takes MinorDiameter, as in
                        // the GOST case.
                        var din5464ShaftTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.ToothTipDiameterStraightShaft, straightShaftData.MajorDiameter);
                        var din5464ShaftRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.ToothRootDiameterStraightShaft, straightShaftData.MinorDiameter);
                        var din5464ShaftToothWidth = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.ToothWidthStraightShaft, straightShaftData.ToothWidth);
                        var din5464HubTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.TeethNumberStraightHub, straightHubData.TeethNumber);
                        // Hub tip takes MinorDiameter and hub root takes MajorDiameter, as in the
                        // GOST case.
                        var din5464HubTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.ToothTipDiameterStraightHub, straightHubData.MinorDiameter);
                        var din5464HubRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.ToothRootDiameterStraightHub, straightHubData.MajorDiameter);
                        var din5464HubToothWidth = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5464.ToothWidthStraightHub, straightHubData.ToothWidth);
                        shaftParameters.Add(din5464ShaftTeethNumber);
                        shaftParameters.Add(din5464ShaftTipDiameter);
                        shaftParameters.Add(din5464ShaftRootDiameter);
                        shaftParameters.Add(din5464ShaftToothWidth);
                        hubParameters.Add(din5464HubTeethNumber);
                        hubParameters.Add(din5464HubTipDiameter);
                        hubParameters.Add(din5464HubRootDiameter);
                        hubParameters.Add(din5464HubToothWidth);
                        // The flags come from the straight settings' Id lists, the same ones the
                        // GOST case uses, because one pair of structure settings serves every
                        // straight standard.
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedStraightShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedStraightHubUserParameterIds.Contains(it.Id));
                        // Standard rows go in before the extra-row selection so that the
                        // Rows.Exists check can exclude them.
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        // The two selections are built before either is added. See the note on the
                        // helper about how this affects duplicate Ids across sides.
                        var din5464ShaftUserParameters = SelectUserCreatedParameters(_straightShaft, _selectedStraightShaftUserParameterIds, JointPart.Shaft);
                        var din5464HubUserParameters = SelectUserCreatedParameters(_straightHub, _selectedStraightHubUserParameterIds, JointPart.Hub);
                        Rows.AddRange(din5464ShaftUserParameters);
                        Rows.AddRange(din5464HubUserParameters);
                        break;
                    // DIN5471 and DIN5472 share one set of definitions, matching the shared return
                    // in GetStraightStandardData.
                    case StrSplineStandard.DIN5471:
                    case StrSplineStandard.DIN5472:
                        // The values are the same computed data as in the other straight cases.
                        // Only the definitions, and so the Ids, differ.
                        var din5471ShaftTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.TeethNumberStraightShaft, straightShaftData.TeethNumber);
                        var din5471ShaftTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.ToothTipDiameterStraightShaft, straightShaftData.MajorDiameter);
                        var din5471ShaftRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.ToothRootDiameterStraightShaft, straightShaftData.MinorDiameter);
                        var din5471ShaftToothWidth = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.ToothWidthStraightShaft, straightShaftData.ToothWidth);
                        var din5471HubTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.TeethNumberStraightHub, straightHubData.TeethNumber);
                        // The hub diameters follow the same reversed mapping as in the other
                        // straight cases.
                        var din5471HubTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.ToothTipDiameterStraightHub, straightHubData.MinorDiameter);
                        var din5471HubRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.ToothRootDiameterStraightHub, straightHubData.MajorDiameter);
                        var din5471HubToothWidth = new SplineTableParameter(SplingSettingTableParameters.Straight.DIN5471_72.ToothWidthStraightHub, straightHubData.ToothWidth);
                        shaftParameters.Add(din5471ShaftTeethNumber);
                        shaftParameters.Add(din5471ShaftTipDiameter);
                        shaftParameters.Add(din5471ShaftRootDiameter);
                        shaftParameters.Add(din5471ShaftToothWidth);
                        hubParameters.Add(din5471HubTeethNumber);
                        hubParameters.Add(din5471HubTipDiameter);
                        hubParameters.Add(din5471HubRootDiameter);
                        hubParameters.Add(din5471HubToothWidth);
                        // Sets each row's flag by testing its Id against the selected lists of the
                        // straight settings.
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedStraightShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedStraightHubUserParameterIds.Contains(it.Id));
                        // Rows now holds four hub rows followed by four shaft rows.
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        // Extra selected parameters are appended after the eight standard rows.
                        var din5471ShaftUserParameters = SelectUserCreatedParameters(_straightShaft, _selectedStraightShaftUserParameterIds, JointPart.Shaft);
                        var din5471HubUserParameters = SelectUserCreatedParameters(_straightHub, _selectedStraightHubUserParameterIds, JointPart.Hub);
                        Rows.AddRange(din5471ShaftUserParameters);
                        Rows.AddRange(din5471HubUserParameters);
                        break;
                }
            }
            else if (props is InvoluteGeometricProperties involuteProps)
            {
                // Involute splines: report values are computed per side from the involute
                // geometry, and the standard is again read from Settings.Instance.
                var involuteHubData = new InvoluteGeometricProperties.DrawingReportData(involuteProps, JointPart.Hub);
                var involuteShaftData = new InvoluteGeometricProperties.DrawingReportData(involuteProps, JointPart.Shaft);
                // Only the GOST6033 case builds standard rows. In the other three cases the
                // per-side lists stay empty, so Rows gets only the extra parameters selected in
                // the involute settings.
                var involuteStandard = Settings.Instance.SplineSettings.InvoluteSplineStandard;
                switch (involuteStandard)
                {
                    // Builds sixteen rows per side from the GOST6033 definitions. Each row pairs
                    // one definition with the matching value for that side.
                    case InvoluteSplineStandard.GOST6033:
                        // The shaft-side rows read their values from involuteShaftData.
                        var shaftTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.TeethNumberShaft, involuteShaftData.TeethNumber);
                        var shaftModule = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ModuleShaft, involuteShaftData.Module);
                        var shaftPressureAngle = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.PressureAngleShaft, involuteShaftData.PressureAngle);
                        var shaftPitch = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.PitchShaft, involuteShaftData.Pitch);
                        var shaftPitchDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.PitchDiameterShaft, involuteShaftData.PitchDiameter);
                        var shaftBaseDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.BaseDiameterShaft, involuteShaftData.BaseDiameter);
                        // The shaft's tip row takes MajorDiameter and its root row takes
                        // MinorDiameter.
                        var shaftTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ToothTipDiameterShaft, involuteShaftData.MajorDiameter);
                        var shaftRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ToothRootDiameterShaft, involuteShaftData.MinorDiameter);
                        // ToothOrSpaceThick fills the tooth-thickness row for both sides, so the
                        // row shows whichever of the two the report data yields for that side.
                        var shaftToothThick = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ToothThickShaft, involuteShaftData.ToothOrSpaceThick);
                        var shaftMeasureBtwBalls = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.MeasureBtwBallShaft, involuteShaftData.MeasureBtwBallsOrPins);
                        var shaftDeviationFactor = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.DeviationFactorShaft, involuteShaftData.DeviationFactor);
                        var shaftMeasureBallDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.MeasureBallDiameterShaft, involuteShaftData.MeasureBallDiameter);
                        var shaftTotalPitchDeviation = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.TotalPitchDeviationShaft, involuteShaftData.TotalPitchDeviation);
                        var shaftTotalProfileDeviation = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.TotalProfileDeviationShaft, involuteShaftData.TotalProfileDeviation);
                        var shaftDeviationAllowance = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.DeviationAllowanceShaft, involuteShaftData.DeviationAllowance);
                        var shaftProfilShift = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ProfilShiftShaft, involuteShaftData.ProfilShift);
                        // The hub-side rows read their values from involuteHubData.
                        var hubTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.TeethNumberHub, involuteHubData.TeethNumber);
                        var hubModule = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ModuleHub, involuteHubData.Module);
                        var hubPressureAngle = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.PressureAngleHub, involuteHubData.PressureAngle);
                        var hubPitch = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.PitchHub, involuteHubData.Pitch);
                        var hubPitchDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.PitchDiameterHub, involuteHubData.PitchDiameter);
                        var hubBaseDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.BaseDiameterHub, involuteHubData.BaseDiameter);
                        // As with straight splines, the hub's tip row takes MinorDiameter and its
                        // root row takes MajorDiameter.
                        var hubTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ToothTipDiameterHub, involuteHubData.MinorDiameter);
                        var hubRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ToothRootDiameterHub, involuteHubData.MajorDiameter);
                        var hubToothThick = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ToothThickHub, involuteHubData.ToothOrSpaceThick);
                        var hubMeasureBtwBalls = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.MeasureBtwBallHub, involuteHubData.MeasureBtwBallsOrPins);
                        var hubDeviationFactor = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.DeviationFactorHub, involuteHubData.DeviationFactor);
                        var hubMeasureBallDiameter = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.MeasureBallDiameterHub, involuteHubData.MeasureBallDiameter);
                        var hubTotalPitchDeviation = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.TotalPitchDeviationHub, involuteHubData.TotalPitchDeviation);
                        var hubTotalProfileDeviation = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.TotalProfileDeviationHub, involuteHubData.TotalProfileDeviation);
                        var hubDeviationAllowance = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.DeviationAllowanceHub, involuteHubData.DeviationAllowance);
                        var hubProfilShift = new SplineTableParameter(SplingSettingTableParameters.Involute.GOST6033.ProfilShiftHub, involuteHubData.ProfilShift);
                        // The Add order sets the order of the shaft rows: base diameter before
                        // pitch diameter, and ball measurement after deviation allowance.
                        shaftParameters.Add(shaftTeethNumber);
                        shaftParameters.Add(shaftModule);
                        shaftParameters.Add(shaftPressureAngle);
                        shaftParameters.Add(shaftPitch);
                        shaftParameters.Add(shaftBaseDiameter);
                        shaftParameters.Add(shaftPitchDiameter);
                        shaftParameters.Add(shaftTipDiameter);
                        shaftParameters.Add(shaftRootDiameter);
                        shaftParameters.Add(shaftToothThick);
                        shaftParameters.Add(shaftDeviationFactor);
                        shaftParameters.Add(shaftMeasureBallDiameter);
                        shaftParameters.Add(shaftTotalPitchDeviation);
                        shaftParameters.Add(shaftTotalProfileDeviation);
                        shaftParameters.Add(shaftDeviationAllowance);
                        shaftParameters.Add(shaftMeasureBtwBalls);
                        shaftParameters.Add(shaftProfilShift);
                        // The hub rows are added in their own order: pitch diameter before base
                        // diameter, and ball measurement straight after tooth thickness. The two
                        // sides' rows therefore do not line up one to one by position.
                        hubParameters.Add(hubTeethNumber);
                        hubParameters.Add(hubModule);
                        hubParameters.Add(hubPressureAngle);
                        hubParameters.Add(hubPitch);
                        hubParameters.Add(hubPitchDiameter);
                        hubParameters.Add(hubBaseDiameter);
                        hubParameters.Add(hubTipDiameter);
                        hubParameters.Add(hubRootDiameter);
                        hubParameters.Add(hubToothThick);
                        hubParameters.Add(hubMeasureBtwBalls);
                        hubParameters.Add(hubDeviationFactor);
                        hubParameters.Add(hubMeasureBallDiameter);
                        hubParameters.Add(hubTotalPitchDeviation);
                        hubParameters.Add(hubTotalProfileDeviation);
                        hubParameters.Add(hubDeviationAllowance);
                        hubParameters.Add(hubProfilShift);
                        // The flags use the involute settings' selected Ids, so a row is reported
                        // only if its Id is in its own side's list.
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteHubUserParameterIds.Contains(it.Id));
                        // Hub standard rows go first, then shaft rows, then the extra selections
                        // below, which skip any Id already present.
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        // Extra parameters come from the involute shaft and hub settings.
                        var gostShaftUserParameters = SelectUserCreatedParameters(_involuteShaft, _selectedInvoluteShaftUserParameterIds, JointPart.Shaft);
                        var gostHubUserParameters = SelectUserCreatedParameters(_involuteHub, _selectedInvoluteHubUserParameterIds, JointPart.Hub);
                        Rows.AddRange(gostShaftUserParameters);
                        Rows.AddRange(gostHubUserParameters);
                        break;
                    // No standard rows are built for this standard. The shaft and hub lists are
                    // empty here, so the ForEach and first AddRange calls change nothing.
                    case InvoluteSplineStandard.OST1_00086:
                        // This runs over an empty list, so no flag is set.
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteHubUserParameterIds.Contains(it.Id));
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        // With no standard rows in Rows, the Exists check has nothing to exclude.
                        // Every selected standard or user parameter from the involute settings is
                        // appended.
                        var ostShaftUserParameters = SelectUserCreatedParameters(_involuteShaft, _selectedInvoluteShaftUserParameterIds, JointPart.Shaft);
                        var ostHubUserParameters = SelectUserCreatedParameters(_involuteHub, _selectedInvoluteHubUserParameterIds, JointPart.Hub);
                        Rows.AddRange(ostShaftUserParameters);
                        Rows.AddRange(ostHubUserParameters);
                        break;
                    // Same handling as OST1_00086: Rows ends up with only the selected entries of
                    // the involute shaft and hub settings.
                    case InvoluteSplineStandard.DIN5480:
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteHubUserParameterIds.Contains(it.Id));
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        var dinShaftUserParameters = SelectUserCreatedParameters(_involuteShaft, _selectedInvoluteShaftUserParameterIds, JointPart.Shaft);
                        var dinHubUserParameters = SelectUserCreatedParameters(_involuteHub, _selectedInvoluteHubUserParameterIds, JointPart.Hub);
                        Rows.AddRange(dinShaftUserParameters);
                        Rows.AddRange(dinHubUserParameters);
                        break;
                    // Same handling as OST1_00086: no fixed rows, only the selected entries of the
                    // involute settings.
                    case InvoluteSplineStandard.ISO4156:
                        shaftParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteShaftUserParameterIds.Contains(it.Id));
                        hubParameters.ForEach(it => it.IncludeInReport = _selectedInvoluteHubUserParameterIds.Contains(it.Id));
                        Rows.AddRange(hubParameters);
                        Rows.AddRange(shaftParameters);
                        var isoShaftUserParameters = SelectUserCreatedParameters(_involuteShaft, _selectedInvoluteShaftUserParameterIds, JointPart.Shaft);
                        var isoHubUserParameters = SelectUserCreatedParameters(_involuteHub, _selectedInvoluteHubUserParameterIds, JointPart.Hub);
                        Rows.AddRange(isoShaftUserParameters);
                        Rows.AddRange(isoHubUserParameters);
                        break;
                }
            }
            else if (props is SerrationGeometricProperties serrationProps)
            {
                // Serration splines have no switch on the standard. The rows always use the
                // OST1000092 definitions, matching GetSerrationStandardData.
                var serrationHubData = new SerrationGeometricProperties.DrawingReportData(serrationProps, JointPart.Hub);
                var serrationShaftData = new SerrationGeometricProperties.DrawingReportData(serrationProps, JointPart.Shaft);
                // Sixteen shaft rows are built, with the same kinds of parameters as the involute
                // GOST6033 case, paired with the serration shaft values.
                var shaftTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.TeethNumberShaft, serrationShaftData.TeethNumber);
                var shaftModule = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ModuleShaft, serrationShaftData.Module);
                var shaftPressureAngle = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.PressureAngleShaft, serrationShaftData.PressureAngle);
                var shaftPitch = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.PitchShaft, serrationShaftData.Pitch);
                var shaftPitchDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.PitchDiameterShaft, serrationShaftData.PitchDiameter);
                var shaftBaseDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.BaseDiameterShaft, serrationShaftData.BaseDiameter);
                // The shaft's tip row takes MajorDiameter and its root row takes MinorDiameter.
                var shaftTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ToothTipDiameterShaft, serrationShaftData.MajorDiameter);
                var shaftRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ToothRootDiameterShaft, serrationShaftData.MinorDiameter);
                var shaftToothThick = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ToothThickShaft, serrationShaftData.ToothOrSpaceThick);
                var shaftMeasureBtwBalls = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.MeasureBtwBallShaft, serrationShaftData.MeasureBtwBallsOrPins);
                var shaftDeviationFactor = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.DeviationFactorShaft, serrationShaftData.DeviationFactor);
                var shaftMeasureBallDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.MeasureBallDiameterShaft, serrationShaftData.MeasureBallDiameter);
                var shaftTotalPitchDeviation = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.TotalPitchDeviationShaft, serrationShaftData.TotalPitchDeviation);
                var shaftTotalProfileDeviation = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.TotalProfileDeviationShaft, serrationShaftData.TotalProfileDeviation);
                var shaftDeviationAllowance = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.DeviationAllowanceShaft, serrationShaftData.DeviationAllowance);
                var shaftProfilShift = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ProfilShiftShaft, serrationShaftData.ProfilShift);
                var hubTeethNumber = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.TeethNumberHub, serrationHubData.TeethNumber);
                var hubModule = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ModuleHub, serrationHubData.Module);
                var hubPressureAngle = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.PressureAngleHub, serrationHubData.PressureAngle);
                var hubPitch = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.PitchHub, serrationHubData.Pitch);
                var hubPitchDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.PitchDiameterHub, serrationHubData.PitchDiameter);
                var hubBaseDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.BaseDiameterHub, serrationHubData.BaseDiameter);
                // The hub's tip row takes MinorDiameter and its root row takes MajorDiameter, as
                // for the other joint types.
                var hubTipDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ToothTipDiameterHub, serrationHubData.MinorDiameter);
                var hubRootDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ToothRootDiameterHub, serrationHubData.MajorDiameter);
                var hubToothThick = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ToothThickHub, serrationHubData.ToothOrSpaceThick);
                var hubMeasureBtwBalls = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.MeasureBtwBallHub, serrationHubData.MeasureBtwBallsOrPins);
                var hubDeviationFactor = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.DeviationFactorHub, serrationHubData.DeviationFactor);
                var hubMeasureBallDiameter = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.MeasureBallDiameterHub, serrationHubData.MeasureBallDiameter);
                var hubTotalPitchDeviation = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.TotalPitchDeviationHub, serrationHubData.TotalPitchDeviation);
                var hubTotalProfileDeviation = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.TotalProfileDeviationHub, serrationHubData.TotalProfileDeviation);
                var hubDeviationAllowance = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.DeviationAllowanceHub, serrationHubData.DeviationAllowance);
                var hubProfilShift = new SplineTableParameter(SplingSettingTableParameters.Serration.OST1000092.ProfilShiftHub, serrationHubData.ProfilShift);
                // The shaft rows are added in the same order as in the involute GOST6033 case.
                shaftParameters.Add(shaftTeethNumber);
                shaftParameters.Add(shaftModule);
                shaftParameters.Add(shaftPressureAngle);
                shaftParameters.Add(shaftPitch);
                shaftParameters.Add(shaftBaseDiameter);
                shaftParameters.Add(shaftPitchDiameter);
                shaftParameters.Add(shaftTipDiameter);
                shaftParameters.Add(shaftRootDiameter);
                shaftParameters.Add(shaftToothThick);
                shaftParameters.Add(shaftDeviationFactor);
                shaftParameters.Add(shaftMeasureBallDiameter);
                shaftParameters.Add(shaftTotalPitchDeviation);
                shaftParameters.Add(shaftTotalProfileDeviation);
                shaftParameters.Add(shaftDeviationAllowance);
                shaftParameters.Add(shaftMeasureBtwBalls);
                shaftParameters.Add(shaftProfilShift);
                // The hub rows are added in the same order as the involute hub rows.
                hubParameters.Add(hubTeethNumber);
                hubParameters.Add(hubModule);
                hubParameters.Add(hubPressureAngle);
                hubParameters.Add(hubPitch);
                hubParameters.Add(hubPitchDiameter);
                hubParameters.Add(hubBaseDiameter);
                hubParameters.Add(hubTipDiameter);
                hubParameters.Add(hubRootDiameter);
                hubParameters.Add(hubToothThick);
                hubParameters.Add(hubMeasureBtwBalls);
                hubParameters.Add(hubDeviationFactor);
                hubParameters.Add(hubMeasureBallDiameter);
                hubParameters.Add(hubTotalPitchDeviation);
                hubParameters.Add(hubTotalProfileDeviation);
                hubParameters.Add(hubDeviationAllowance);
                hubParameters.Add(hubProfilShift);
                // The flags use the serration settings' selected Ids.
                shaftParameters.ForEach(it => it.IncludeInReport = _selectedSerrationShaftUserParameterIds.Contains(it.Id));
                hubParameters.ForEach(it => it.IncludeInReport = _selectedSerrationHubUserParameterIds.Contains(it.Id));
                // Hub rows go in first, then shaft rows, so that the extra selection below can
                // exclude their Ids.
                Rows.AddRange(hubParameters);
                Rows.AddRange(shaftParameters);
                // Extra parameters come from the serration shaft and hub settings. They are
                // appended shaft first, then hub.
                var shaftUserParameters = SelectUserCreatedParameters(_serrationShaft, _selectedSerrationShaftUserParameterIds, JointPart.Shaft);
                var hubUserParameters = SelectUserCreatedParameters(_serrationHub, _selectedSerrationHubUserParameterIds, JointPart.Hub);
                // This is the last step for serration joints. The rows for every type end in this
                // same order: hub standard, shaft standard, shaft extra, hub extra.
                Rows.AddRange(shaftUserParameters);
                Rows.AddRange(hubUserParameters);
            }
        }
        /// <summary>
        /// Инициализирует настройки соединений
        /// </summary>
        /// <param name="settings"></param>
        public static void InitializeSettings(Settings settings)
        {
            // Rebuilds the standard parameter list of all six structure settings from the
            // standards currently stored in these settings. It should run whenever a standard
            // changes, so that the Ids in these lists come from the same sets FillTable builds its
            // rows from.
            var splineSettings = settings.SplineSettings;
            // Each definition is wrapped in a new SplineTableParameter marked IsReadOnly. Each
            // call assigns a new list, replacing the setting's earlier standard list.
            splineSettings.StraightShaftProductStructure.SplineStandardParameters = GetStraightStandardData(splineSettings.StrSplineStandard, JointPart.Shaft).Select(it => new SplineTableParameter(it) { IsReadOnly = true }).ToList();
            splineSettings.StraightHubProductStructure.SplineStandardParameters = GetStraightStandardData(splineSettings.StrSplineStandard, JointPart.Hub).Select(it => new SplineTableParameter(it) { IsReadOnly = true }).ToList();
            // The involute lists use the same lookup as the switch in FillTable. An unlisted
            // standard falls to GOST6033.
            splineSettings.InvoluteShaftProductStructure.SplineStandardParameters = GetInvoluteStandardData(splineSettings.InvoluteSplineStandard, JointPart.Shaft).Select(it => new SplineTableParameter(it) { IsReadOnly = true }).ToList();
            splineSettings.InvoluteHubProductStructure.SplineStandardParameters = GetInvoluteStandardData(splineSettings.InvoluteSplineStandard, JointPart.Hub).Select(it => new SplineTableParameter(it) { IsReadOnly = true }).ToList();
            // Both serration lists get the OST1000092 definitions, matching the rows that
            // FillTable builds for serration joints.
            splineSettings.SerrationShaftProductStructure.SplineStandardParameters = GetSerrationStandardData(splineSettings.SerrSplineStandard, JointPart.Shaft).Select(it => new SplineTableParameter(it) { IsReadOnly = true }).ToList();
            splineSettings.SerrationHubProductStructure.SplineStandardParameters = GetSerrationStandardData(splineSettings.SerrSplineStandard, JointPart.Hub).Select(it => new SplineTableParameter(it) { IsReadOnly = true }).ToList();
        }
        #endregion Методы
    }
}
