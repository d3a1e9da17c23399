using System;
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using OxyPlot.Series;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Holds one ShaftInput and derives every result from it on demand. Each result property builds
    /// its value on first read and keeps it in the matching field, so reading one result can pull
    /// in several others; for example, Epures_XY reads SupportsXY (reactions solved), then
    /// SupportLoadsXY, then builds RadialEpures. The two change setters reset these fields to null
    /// so the next read recomputes from the current input.
    /// </summary>
    public class ShaftStrengthCalculator
    {
        /// <summary>
        /// Backing field of the IsGeometryChanged trigger; the setter always ends by writing false
        /// here, so the getter reads false after any assignment.
        /// </summary>
        private bool isGeometryChanged;
        private bool _isLoadsOrSupportChanged;
        /// <summary>
        /// Cached converter; null means the next PreparedData read creates a fresh one from _input.
        /// </summary>
        private ShaftInputConverter _prepatedData;

        /// <summary>
        /// Per-plane radial results for XY and XZ; each is built from that plane's solved supports
        /// and from the user loads plus reaction loads.
        /// </summary>
        private RadialEpures _epures_XY;
        private RadialEpures _epures_XZ;
        /// <summary>
        /// Combination of the two plane results, built from Epures_XY and Epures_XZ.
        /// </summary>
        private RadialEpuresSummed _radial_Summed;
        /// <summary>
        /// Reaction force at the fixed support that is added to the axial load list; built from the
        /// converter's unsplit axial loads.
        /// </summary>
        private AxialForce _axialResistance;
        private AxialEpures _axialEpure;
        private TorsionEpures _torsionEpure;

        /// <summary>
        /// Solved supports per plane; these are the same list objects the converter holds, not
        /// copies.
        /// </summary>
        private List<Support> _supportsXY;
        private List<Support> _supportsXZ;
        /// <summary>
        /// Reaction loads made from the solved supports, one per support, which are merged into the
        /// radial load lists of each plane.
        /// </summary>
        private List<ShaftLoad> _supportLoadsXY;
        private List<ShaftLoad> _supportLoadsXZ;
        /// <summary>
        /// Axial user loads plus the reaction, already split along the rods.
        /// </summary>
        private List<ShaftLoad> _axialLoads;
            
        private readonly ShaftInput _input;

        /// <summary>
        /// Builds a new display object on every read, using the type and plane currently selected
        /// in _input.Strength. Nothing is kept here, so each read redoes the point list and series,
        /// while the underlying epure arrays stay cached in the calculator.
        /// </summary>
        internal EpureDisplayInformation EpureToDisplay
        {
            get
            {
                return new EpureDisplayInformation(this, CurrentEpurePlane, CurrentEpureType);
            }
        }

        /// <summary>
        /// Behaves as a command rather than a stored flag: assigning true drops the converter and
        /// every cached result, and the field is then set back to false.
        /// </summary>
        internal bool IsGeometryChanged
        {
            set
            {
                isGeometryChanged = value;
                if (isGeometryChanged == true)
                {
                    // Dropping the converter first makes the getters below, and the LoadsChanged
                    // call at the end, work against a new converter created from _input, with
                    // fresh sections, coordinates and geometry arrays.
                    PreparedData = null;

                    Epures_XY = null;
                    Epures_XZ = null;
                    Radial_Summed = null;

                    AxialEpure = null;
                    TorsionEpure = null;

                    // Only the calculator's references are nulled here; the converter's own
                    // support lists are cleared through LoadsChanged at the end of this block.
                    SupportsXZ = null;
                    SupportsXY = null;

                    SupportLoadsXY = null;
                    SupportLoadsXZ = null;
                    AxialResistance = null;

                    AxialResistance = null;
                    AxialLoads = null;

                    // Reading PreparedData here goes through the lazy getter and creates the new
                    // converter; setting LoadsChanged on it clears its support, rod and load
                    // lists.
                    PreparedData.LoadsChanged = true;
                }

                // Resetting to false makes each later assignment of true act as a new reset.
                isGeometryChanged = false;
                
            }
            get
            {
                return isGeometryChanged;
            }
        }

        /// <summary>
        /// Same trigger pattern as IsGeometryChanged, but PreparedData is kept, so sections,
        /// coordinates, areas and inertia arrays survive and only the results that depend on loads
        /// or supports are dropped.
        /// </summary>
        internal bool IsLoadsOrSupportChanged
        {
            set
            {
                _isLoadsOrSupportChanged = value;
                if (_isLoadsOrSupportChanged == true)
                {
                    Epures_XY = null;
                    Epures_XZ = null;
                    Radial_Summed = null;

                    AxialEpure = null;
                    TorsionEpure = null;

                    SupportsXZ = null;
                    SupportsXY = null;

                    SupportLoadsXY = null;
                    SupportLoadsXZ = null;
                    AxialResistance = null;

                    AxialResistance = null;
                    AxialLoads = null;

                    // Required because the calculator's support lists are the converter's list
                    // objects: without clearing the converter too, the next SupportsXY read would
                    // hand back the old, already solved supports and the old load lists.
                    PreparedData.LoadsChanged = true;
                }
                _isLoadsOrSupportChanged = false;
            }
            get
            {
                return _isLoadsOrSupportChanged;
            }
        }

        /// <summary>
        /// Lazily creates the converter from _input; the setter accepts null so the next read
        /// builds a new one.
        /// </summary>
        internal ShaftInputConverter PreparedData
        {
            get
            {
                if (_prepatedData == null)
                {
                    _prepatedData = new ShaftInputConverter(_input);
                }
                return _prepatedData;
            }
            set { _prepatedData = value; }
        }

        /// <summary>
        /// Read from _input on each access, so a new selection takes effect on the next
        /// EpureToDisplay read.
        /// </summary>
        private EpureTypeResult CurrentEpureType
        {
            get { return _input.Strength.DisplayedEpure; }
        }

        private StrengthResultPlane CurrentEpurePlane
        {
            get { return _input.Strength.StrengthResultPlane; }
        }

        #region Epures

        /// <summary>
        /// XY result: the plane's radial user loads split at rod boundaries, followed by the
        /// reaction loads of the solved XY supports. Reading SupportLoadsXY solves SupportsXY first
        /// if it is not cached.
        /// </summary>
        internal RadialEpures Epures_XY
        {
            get
            {
                if (_epures_XY == null)
                {
                    // PrepareLoads may turn one user load into several pieces; loads whose split
                    // returns null are dropped.
                    var prepareLoads = PrepareLoads(RadialLoadsXY, PreparedData.Rods);
                    // Reaction loads are appended as they are, without splitting along the rods.
                    var summed = MergeLoadLists(prepareLoads, SupportLoadsXY);
                    _epures_XY = new RadialEpures(SupportsXY, PreparedData, summed);
                }
                return _epures_XY;
            }
            set { _epures_XY = value; }
        }

        /// <summary>
        /// XZ counterpart of Epures_XY, using the XZ loads and supports; the XZ load list has
        /// already had point forces that sit on a support moved to that support.
        /// </summary>
        internal RadialEpures Epures_XZ
        {
            get
            {
                if (_epures_XZ == null)
                {
                    var prepareLoads = PrepareLoads(RadialLoadsXZ, PreparedData.Rods);
                    var summed = MergeLoadLists(prepareLoads, SupportLoadsXZ);
                    _epures_XZ = new RadialEpures(SupportsXZ, PreparedData, summed);
                }
                return _epures_XZ;
            }
            set { _epures_XZ = value; }
        }

        /// <summary>
        /// Reading this forces both plane results, so both support sets get solved.
        /// </summary>
        internal RadialEpuresSummed Radial_Summed
        {
            get
            {
                if (_radial_Summed == null)
                {
                    _radial_Summed = new RadialEpuresSummed(PreparedData.Coordinates, Epures_XY, Epures_XZ, PreparedData);
                }
                return _radial_Summed;
            }
            set { _radial_Summed = value; }
        }

        /// <summary>
        /// Built from the converter's unsplit axial loads, before the reaction is part of any list.
        /// </summary>
        internal AxialForce AxialResistance
        {
            get
            {
                if (_axialResistance == null)
                {
                    _axialResistance = AddAxialResistanceForce(PreparedData.AxialLoads);
                }
                return _axialResistance;
            }
            set { _axialResistance = value; }
        }

        /// <summary>
        /// Uses AxialLoads, which already holds the reaction and is split along the rods.
        /// </summary>
        internal AxialEpures AxialEpure
        {
            get
            {
                if (_axialEpure == null)
                {
                    _axialEpure = new AxialEpures(PreparedData, AxialLoads);
                }
                return _axialEpure;
            }
            set { _axialEpure = value; }
        }

        /// <summary>
        /// Torsion loads are split along the rods; no support reaction is added for torque.
        /// </summary>
        internal TorsionEpures TorsionEpure
        {
            get
            {
                if (_torsionEpure == null)
                {
                    var prepareLoads = PrepareLoads(TorsionLoads, PreparedData.Rods);
                    _torsionEpure = new TorsionEpures(PreparedData, prepareLoads);
                }
                return _torsionEpure;
            }
            set { _torsionEpure = value; }
        }
        #endregion

        /// <summary>
        /// Takes the converter's sorted XY support list and passes it, with the XY radial loads, to
        /// SupportResistanceCalculator.
        /// </summary>
        internal List<Support> SupportsXY
        {
            get
            {
                if (_supportsXY == null)
                {
                    _supportsXY = PreparedData.SupportsXY;
                    // The new instance is not stored; any result reaches callers only through the
                    // support list and loads passed to its constructor.
                    new SupportResistanceCalculator(PreparedData, RadialLoadsXY, _supportsXY);
                }
                return _supportsXY;
            }
            set { _supportsXY = value; }
        }

        /// <summary>
        /// XZ counterpart of SupportsXY, working on the converter's separate XZ Support objects.
        /// </summary>
        internal List<Support> SupportsXZ
        {
            get
            {
                if (_supportsXZ == null)
                {
                    _supportsXZ = PreparedData.SupportsXZ;
                    new SupportResistanceCalculator(PreparedData, RadialLoadsXZ, _supportsXZ);
                }
                return _supportsXZ;
            }
            set { _supportsXZ = value; }
        }

        /// <summary>
        /// One reaction load per solved XY support, in support order, which is ascending
        /// coordinate.
        /// </summary>
        private List<ShaftLoad> SupportLoadsXY
        {
            get
            {
                if (_supportLoadsXY == null)
                {
                    _supportLoadsXY = GetSupportResistanceForces(SupportsXY);
                }
                return _supportLoadsXY;
            }
            set { _supportLoadsXY = value; }
        }

        private List<ShaftLoad> SupportLoadsXZ
        {
            get
            {
                if (_supportLoadsXZ == null)
                {
                    _supportLoadsXZ = GetSupportResistanceForces(SupportsXZ);
                }
                return _supportLoadsXZ;
            }
            set { _supportLoadsXZ = value; }
        }

        /// <summary>
        /// User axial loads first, then the reaction; reading this builds AxialResistance if
        /// needed, and the whole list is split along the rods.
        /// </summary>
        private List<ShaftLoad> AxialLoads
        {
            get
            {
                if (_axialLoads == null)
                {
                    var list = new List<ShaftLoad>();
                    list.AddRange(PreparedData.AxialLoads);
                    list.Add(AxialResistance);
                    _axialLoads = PrepareLoads(list, PreparedData.Rods);
                }
                return _axialLoads;
            }
            set { _axialLoads = value; }
        }

        /// <summary>
        /// Pass-throughs to the converter's cached, unsplit lists; resetting them happens only
        /// through the converter's LoadsChanged.
        /// </summary>
        private List<ShaftLoad> RadialLoadsXY { get { return PreparedData.RadialLoadsXY; } }
        private List<ShaftLoad> RadialLoadsXZ { get { return PreparedData.RadialLoadsXZ; } }
        private List<ShaftLoad> TorsionLoads { get { return PreparedData.TorsionLoads; } }

        public ShaftStrengthCalculator() { }
         
        /// <summary>
        /// Both triggers fire so the caches start empty; the LoadsChanged access inside the setters
        /// creates the converter here already.
        /// </summary>
        public ShaftStrengthCalculator(ShaftInput input)
        {
            _input = input;
            IsGeometryChanged = true;
            IsLoadsOrSupportChanged = true;
        }

        /// <summary>
        /// Looks up the solved XY support by Id and returns its total resistance, or 0 for an
        /// unknown Id; reading SupportsXY solves the reactions if they are not cached.
        /// </summary>
        internal double GetXYResistance(int id)
        {
            var supps = _input.Strength.Supports.List;
            var resistanceSupp = SupportsXY.Find(it => it.Id == id);
            if (resistanceSupp != null) { return resistanceSupp.TotalResistance; }
            else { return 0; }
        }

        /// <summary>
        /// XZ counterpart of GetXYResistance.
        /// </summary>
        internal double GetXZResistance(int id)
        {
            var supps = _input.Strength.Supports.List;
            var resistanceSupp = SupportsXZ.Find(it => it.Id == id);
            if (resistanceSupp != null) { return resistanceSupp.TotalResistance; }
            else { return 0; }
        }

        /// <summary>
        /// Magnitude of the axial reaction at the fixed support; reading AxialResistance builds it
        /// on first use.
        /// </summary>
        internal double GetAxialResistance()
        {
            return AxialResistance.FullLoad;
        }

        /// <summary>
        /// Turns each solved support into its reaction load and tags it with RodType.Support, so
        /// the reaction can be told apart from user loads; an empty support list gives an empty
        /// result.
        /// </summary>
        private List<ShaftLoad> GetSupportResistanceForces(List<Support> sprts)
        {
            var ret = new List<ShaftLoad>();
            foreach(var supp in sprts)
            {
                var newLoad = supp.GetResistanceLoad();
                newLoad.RodType = SupportResistanceCalculator.SingleRod.RodType.Support;
                ret.Add(newLoad);
            }
            return ret;
        }

        /// <summary>
        /// Суммирование нагрузок для распределения на части согласно стержням
        /// </summary>
        /// <param name="initial">Нагрузки, которые необходимо распределить по стержням</param>
        /// <param name="rods">Стержни</param>
        /// <returns>Все распределенные нагрузки по стержням</returns>
        private List<ShaftLoad> PrepareLoads(List<ShaftLoad> initial, List<SupportResistanceCalculator.SingleRod> rods)
        {
            // Each load is split against the rods; all returned pieces are appended in input
            // order, and a null result drops that load entirely.
            var ret = new List<ShaftLoad>();
            foreach(var load in initial)
            {
                var res = load.LoadsInRespectToRods(rods);
                if (res != null)
                {
                    ret.AddRange(res);
                }
            }
            return ret;
        }

        /// <summary>
        /// Evaluates one diagram at a single coordinate directly from the load objects instead of
        /// reading the grid arrays, so any coordinate can be queried. The radial cases use the
        /// plane's unsplit user loads plus the reaction loads; an epure type not handled below
        /// returns 0.
        /// </summary>
        internal double GetValuesForGraphIllustration(EpureTypeResult epure, StrengthResultPlane plane, double coord)
        {
            var ret = 0d;
            // Sums the shear contribution of every load at coord; an empty list gives 0.
            double Shear(List<ShaftLoad> loads)
            {
                double shLoad = 0;
                foreach (var load in loads)
                {
                    shLoad += load.FindShearByCoordinate(coord);
                }
                return shLoad;
            }
            // Same sum for bending but returned negated; for example loads giving 5 and -2 yield
            // -3.
            double Bending(List<ShaftLoad> loads)
            {
                double bendLoad = 0;
                foreach (var load in loads)
                {
                    bendLoad += load.FindBendingByCoordinate(coord);
                }
                return -bendLoad;
            }

            switch (epure)
            {
                case EpureTypeResult.ShearForce:
                    // Lists are rebuilt on each call; MergeLoadLists creates new lists, so the
                    // cached load lists are not modified.
                    var loadsFirstPlane = MergeLoadLists(SupportLoadsXY, RadialLoadsXY);
                    var loadsSecondPlane = MergeLoadLists(SupportLoadsXZ, RadialLoadsXZ);
                    switch (plane)
                    {
                        case StrengthResultPlane.XY:
                            ret = Shear(loadsFirstPlane);
                            break;
                        case StrengthResultPlane.XZ:
                            ret = Shear(loadsSecondPlane);
                            break;
                        case StrengthResultPlane.Summed:
                            // Plane values are combined as a vector magnitude, so XY = 3 and XZ =
                            // -4 give 5 and the sign is lost.
                            ret = RadialEpuresSummed.HypothenuseLength(Shear(loadsFirstPlane), Shear(loadsSecondPlane));
                            break;
                    }
                    break;
                case EpureTypeResult.BendingMoment:
                    var loadsFirstPlaneB = MergeLoadLists(SupportLoadsXY, RadialLoadsXY);
                    var loadsSecondPlaneB = MergeLoadLists(SupportLoadsXZ, RadialLoadsXZ);
                    switch (plane)
                    {
                        case StrengthResultPlane.XY:
                            ret = Bending(loadsFirstPlaneB);
                            break;
                        case StrengthResultPlane.XZ:
                            ret = Bending(loadsSecondPlaneB);
                            break;
                        case StrengthResultPlane.Summed:
                            ret = RadialEpuresSummed.HypothenuseLength(Bending(loadsFirstPlaneB), Bending(loadsSecondPlaneB));
                            break;
                    }
                    break;
                case EpureTypeResult.TensionForce:
                    // AxialLoads is already split along the rods and holds the reaction, and it is
                    // summed here with the same sign flip that AxialEpures applies.
                    ret = -Shear(AxialLoads);
                    break;
                case EpureTypeResult.Torque:
                    // Uses the converter's unsplit torsion loads, summed with the same shear
                    // lookup.
                    ret = Shear(TorsionLoads);
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns the cached reaction object itself, not a copy.
        /// </summary>
        internal AxialForce GetAxialResistanceValue()
        {
            return AxialResistance;
        }

        /// <summary>
        /// A support missing from one plane counts as 0 there; for Summed, XY = 30 and XZ = 40 give
        /// 50.
        /// </summary>
        internal double GetRadialResistanceValue(int id, StrengthResultPlane plane)
        {
            var sprXY = SupportsXY.Find(it => it.Id == id);
            var sprXZ = SupportsXZ.Find(it => it.Id == id);
            switch (plane)
            {
                case StrengthResultPlane.XY:
                    return sprXY?.RadialResistance ?? 0d;
                case StrengthResultPlane.XZ:
                    return sprXZ?.RadialResistance ?? 0d;
                case StrengthResultPlane.Summed:
                    double d1 = sprXY?.RadialResistance ?? 0d;
                    double d2 = sprXZ?.RadialResistance ?? 0d;
                    return RadialEpuresSummed.HypothenuseLength(d1, d2);
                default:
                    return 0d;
            }
        }

        /// <summary>
        /// Looks up the user load by Id in the unsplit plane lists. A load whose component in a
        /// plane was zero was dropped by the splitter, so it reads 0 for that plane.
        /// </summary>
        internal double GetRadialLoadsValue(int id, StrengthResultPlane plane)
        {
            var lXY = RadialLoadsXY.Find(it => it.Id == id);
            var lXZ = RadialLoadsXZ.Find(it => it.Id == id);
            switch (plane)
            {
                case StrengthResultPlane.XY:
                    return lXY?.FullLoad ?? 0d;
                case StrengthResultPlane.XZ:
                    return lXZ?.FullLoad ?? 0d;
                case StrengthResultPlane.Summed:
                    var f1 = lXY?.FullLoad ?? 0d;
                    var f2 = lXZ?.FullLoad ?? 0d;
                    return RadialEpuresSummed.HypothenuseLength(f1, f2);
                default:
                    return 0d;
            }
        }

        /// <summary>
        /// The plane is not used; torque is looked up by Id only, and an unknown Id gives 0.
        /// </summary>
        internal double GetTorqueLoadsValue(int id, StrengthResultPlane plane)
        {
            return TorsionLoads.Find(it => it.Id == id)?.FullLoad ?? 0d;
        }

        /// <summary>
        /// FillAxialLoads negates FullLoad after constructing each AxialForce, so negating again
        /// here returns the sign the AxialForce constructor produced; an unknown Id gives 0.
        /// </summary>
        internal double GetAxialLoadsValue(int id, StrengthResultPlane plane)
        {
            return -(PreparedData.AxialLoads.Find(it => it.Id == id)?.FullLoad ?? 0d);
        }

        /// <summary>
        /// Creates one message per failed range flag, in a fixed order: tension, torsion, bending
        /// summed, XY and XZ, then shear summed, XY and XZ. When all flags pass the list is empty.
        /// Each text joins the overage resource, the stress name and, for per-plane checks, the
        /// plane name with spaces.
        /// </summary>
        internal static List<ShaftStrengthMessage> GenerateMessages(ShaftStrengthInput input)
        {
            var res = new List<ShaftStrengthMessage>();
            if (!input.IsTensionStressInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage+" "+ Properties.Resources.IDS_Shaft_Strength_TensionStress;
                // Tension and torsion are not split by plane, so their messages carry
                // StrengthResultPlane.XY.
                var mes = new ShaftStrengthMessage(EpureTypeResult.TensionStress, StrengthResultPlane.XY, str);
                res.Add(mes);
            }
            if (!input.IsTorsionalStressInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_TorsionalStress;
                var mes = new ShaftStrengthMessage(EpureTypeResult.TorsionalStress, StrengthResultPlane.XY, str);
                res.Add(mes);
            }
            if (!input.IsBendingStressSummedInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_BendingStress + " "+Properties.Resources.IDS_Shaft_Strength_SummedEpure;
                var mes = new ShaftStrengthMessage(EpureTypeResult.BendingStress, StrengthResultPlane.Summed, str);
                res.Add(mes);
            }
            if (!input.IsBendingStressXYInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_BendingStress + " "+ Properties.Resources.IDS_Shaft_Strength_PlaneXY;
                var mes = new ShaftStrengthMessage(EpureTypeResult.BendingStress, StrengthResultPlane.XY, str);
                res.Add(mes);
            }
            if (!input.IsBendingStressXZInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_BendingStress + " "+ Properties.Resources.IDS_Shaft_Strength_PlaneXZ;
                var mes = new ShaftStrengthMessage(EpureTypeResult.BendingStress, StrengthResultPlane.XZ, str);
                res.Add(mes);
            }
            if (!input.IsShearStressSummedInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_ShearStress + " "+ Properties.Resources.IDS_Shaft_Strength_SummedEpure;
                var mes = new ShaftStrengthMessage(EpureTypeResult.ShearStress, StrengthResultPlane.Summed, str);
                res.Add(mes);
            }
            if (!input.IsShearStressXYInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_ShearStress + " "+ Properties.Resources.IDS_Shaft_Strength_PlaneXY;
                var mes = new ShaftStrengthMessage(EpureTypeResult.ShearStress, StrengthResultPlane.XY, str);
                res.Add(mes);
            }
            if (!input.IsShearStressXZInRange)
            {
                var str = Properties.Resources.IDS_Shaft_StrengthMessageOverage + " " + Properties.Resources.IDS_Shaft_Strength_ShearStress + " "+ Properties.Resources.IDS_Shaft_Strength_PlaneXZ;
                var mes = new ShaftStrengthMessage(EpureTypeResult.ShearStress, StrengthResultPlane.XZ, str);
                res.Add(mes);
            }
            return res;
        }

        /// <summary>
        /// Adds up FixedSupportResistanceValue of every AxialForce in the list and ignores other
        /// load types; for example contributions 40 and -15 give a 25 reaction placed at the fixed
        /// support. With no axial loads the reaction is 0.
        /// </summary>
        private AxialForce AddAxialResistanceForce(List<ShaftLoad> forces)
        {
            double fixedSupportLoadValue = 0;
            foreach (var force in forces)
            {
                var axial = force as AxialForce;
                if (axial != null)
                {
                    fixedSupportLoadValue += axial.FixedSupportResistanceValue();
                }
            }
            return new AxialForce(fixedSupportLoadValue, PreparedData.FixedSupport, true);
        }

        /// <summary>
        /// Concatenates the lists in argument order into a new list without removing duplicates;
        /// the source lists are not changed, and a null list makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        private List<ShaftLoad> MergeLoadLists(params List<ShaftLoad>[] lists)
        {
            List<ShaftLoad> merged = new List<ShaftLoad>();
            foreach (var list in lists)
            {
                merged.AddRange(list);
            }
            return merged;
        }

        /// <summary>
        /// Класс, который преобразует вводные данные для расчета в формате ввода (StrengthInput) в формат расчета (StrengthCalculationClasses)
        /// </summary>
        internal class ShaftInputConverter
        {
            #region Questionable variables
            /// <summary>
            /// Holds the last value assigned through LoadsChanged; unlike the calculator's triggers
            /// it is not reset afterwards.
            /// </summary>
            internal bool _loadsChanged;

            /// <summary>
            /// Sections and _shaftSections are filled by the same SectionCalculation call but
            /// cached separately, so each holds its own list.
            /// </summary>
            private List<ShaftSection> _sections;

            /// <summary>
            /// The XY and XZ support lists are built from the same input entries but hold separate
            /// Support objects, so solving one plane does not touch the other.
            /// </summary>
            private List<Support> _supportsXY;
            private List<Support> _supportsXZ;

            private List<ShaftLoad> _radialLoadsXY;
            private List<ShaftLoad> _radialLoadsXZ;
            private List<ShaftLoad> _axialLoads;
            private List<ShaftLoad> _torsionLoads;

            private List<ShaftSection> _shaftSections;
            /// <summary>
            /// Rods cut at the XZ support coordinates plus the console rods up to the shaft length;
            /// every load split uses these.
            /// </summary>
            private List<SupportResistanceCalculator.SingleRod> _rods;
            /// <summary>
            /// The arrays below line up index by index with Coordinates: entry i describes the
            /// cross-section at Coordinates[i].
            /// </summary>
            private double[] _coordinates;
            private double[] _inertiaMoment;
            private double[] _twistResistanceMoment;
            private double[] _bendResistanceMoment;
            private double[] _polarInertiaMoment;
            private double[] _areas;
            #endregion

            private readonly ShaftInput _input;

            /// <summary>
            /// Clears the support and load lists and the rods cut at the supports. Sections,
            /// coordinates and geometry arrays stay cached until the whole converter is replaced.
            /// </summary>
            internal bool LoadsChanged
            {
                set
                {
                    // Only true clears anything; assigning false just records the value.
                    _loadsChanged = value;
                    if (_loadsChanged == true)
                    {
                        SupportsXY = null;
                        SupportsXZ = null;
                        Rods = null;

                        RadialLoadsXY = null;
                        RadialLoadsXZ = null;
                        AxialLoads = null;
                        TorsionLoads = null;
                    }
                }
                get { return _loadsChanged; }
            }
             
            /// <summary>
            /// Total shaft length converted from millimetres into the calculation length unit on
            /// every read.
            /// </summary>
            internal double ShaftLength
            {
                get
                {
                    return Unit.Convert(
                        StandardUnits.Length.Millimeter,
                        ShaftUnitsConverter.Length,
                        _input.Geometry.TotalShaftLength);
                }
            }

            /// <summary>
            /// Grid spacing, identical to the step used in RecalcCoordinates; a 100 shaft with 4
            /// points gives 25.
            /// </summary>
            public double DrawingStep { get { return ShaftLength / PointNumber; } }

            /// <summary>
            /// Read live from the input, while Coordinates and the section arrays are cached; a new
            /// point count reaches those arrays only after the converter is rebuilt through
            /// IsGeometryChanged.
            /// </summary>
            public int PointNumber { get { return _input.Strength.PointNumber; } }

            internal ResultDisplayUnits DisplayUnits { get { return ShaftStrengthInput.DisplayUnits; } }

            internal List<ShaftSection> Sections
            {
                get
                {
                    if (_sections == null)
                    {
                        _sections = SectionCalculation(_input.Geometry);
                    }
                    return _sections;

                }
                set { _sections = value; }
            }

            /// <summary>
            /// Support objects for the used input entries, sorted by ascending coordinate; later
            /// code relies on this order, for example DeflectionEq takes the first two.
            /// </summary>
            internal List<Support> SupportsXY
            {
                get
                {
                    if (_supportsXY == null)
                    {
                        _supportsXY = AddSupports(_input.Strength.Supports.List);
                        _supportsXY = SortSupportsByCoordinate(_supportsXY);
                    }
                    return _supportsXY;
                }
                set { _supportsXY = value; }
            }

            internal List<Support> SupportsXZ
            {
                get
                {
                    if (_supportsXZ == null)
                    {
                        _supportsXZ = AddSupports(_input.Strength.Supports.List);
                        _supportsXZ = SortSupportsByCoordinate(_supportsXZ);
                    }
                    return _supportsXZ;
                }
                set { _supportsXZ = value; }
            }

            /// <summary>
            /// Radial loads projected into the XY plane (isVertical false).
            /// </summary>
            internal List<ShaftLoad> RadialLoadsXY
            {
                get
                {
                    if (_radialLoadsXY == null)
                    {
                        _radialLoadsXY = FillRadialLoads(false);
                    }
                    return _radialLoadsXY;
                }
                set { _radialLoadsXY = value; }
            }

            internal List<ShaftLoad> RadialLoadsXZ
            {
                get
                {
                    if (_radialLoadsXZ == null)
                    {
                        // Radial loads projected into the XZ plane (isVertical true).
                        _radialLoadsXZ = FillRadialLoads(true);
                        // Point radial forces that sit on a support coordinate are handed to that
                        // support and removed from this list; the call also builds SupportsXZ if
                        // needed.
                        RemovePointForcesOnSupports(_radialLoadsXZ, SupportsXZ);
                    }
                    return _radialLoadsXZ;
                }
                set { _radialLoadsXZ = value; }
            }

            internal List<ShaftLoad> AxialLoads
            {
                get
                {
                    if (_axialLoads == null)
                    {
                        _axialLoads = FillAxialLoads();
                    }
                    return _axialLoads;
                }
                set { _axialLoads = value; }
            }

            internal List<ShaftLoad> TorsionLoads
            {
                get
                {
                    if (_torsionLoads == null)
                    {
                        _torsionLoads = FillTorsionLoads();
                    }
                    return _torsionLoads;
                }
                set { _torsionLoads = value; }
            }

            internal List<ShaftSection> ShaftSections
            {
                get
                {
                    if (_shaftSections == null)
                    {
                        _shaftSections = SectionCalculation(_input.Geometry);
                    }
                    return _shaftSections;
                }
            }

            /// <summary>
            /// Rods are created from the XZ supports; since both planes are built from the same
            /// input entries, their support coordinates match, so the same rods serve both planes.
            /// </summary>
            internal List<SupportResistanceCalculator.SingleRod> Rods
            {
                get
                {
                    if (_rods == null)
                    {
                        _rods = SupportResistanceCalculator.CreateRods(SupportsXZ);
                        SupportResistanceCalculator.AddConsoleRods(_rods, ShaftLength);
                    }
                    return _rods;
                }
                set { _rods = value; }
            }

            /// <summary>
            /// Grid of PointNumber coordinates starting at 0; every per-point array in this
            /// document is indexed against it.
            /// </summary>
            internal double[] Coordinates
            {
                get
                {
                    if (_coordinates == null)
                    {
                        _coordinates = RecalcCoordinates(PointNumber);
                    }
                    return _coordinates;
                }
            }

            internal double[] InertiaMoment
            {
                get
                {
                    if (_inertiaMoment == null)
                    {
                        _inertiaMoment = RecalcInertiaMoment();
                    }
                    return _inertiaMoment;
                }
            }

            internal double[] TwistResistanceMoment
            {
                get
                {
                    if (_twistResistanceMoment == null)
                    {
                        _twistResistanceMoment = RecalcTwistResistanceMoment();
                    }
                    return _twistResistanceMoment;
                }
            }

            internal double[] BendResistanceMoment
            {
                        get
                        {
                            if (_bendResistanceMoment == null)
                            {
                                _bendResistanceMoment = RecalcBendingResistanceMoment();
                            }
                            return _bendResistanceMoment;
                        }

            }

            internal double[] PolarInertiaMoment
            {
                        get
                        {
                            if (_polarInertiaMoment == null)
                            {
                                _polarInertiaMoment = RecalcPolarIneriaMoment();
                            }
                            return _polarInertiaMoment;
                        }
            }


            internal double[] Areas
            {
                        get
                        {
                            if (_areas == null)
                            {
                                _areas = RecalcAreas();
                            }
                            return _areas;
                        }
            }

            /// <summary>
            /// Elasticity modulus converted from the input unit into the calculation unit on every
            /// read.
            /// </summary>
            private double _materialPropertyE
            {
                get { return ShaftUnitsConverter.Convert(UnitType.ElastityModulus, _input.Strength.ElasticityModulus); }
            }

            internal double MaterialPropertyE
            {
                get { return _materialPropertyE; }
            }

            /// <summary>
            /// Shear (rigidity) modulus converted the same way; TorsionEpures uses it for the twist
            /// angle.
            /// </summary>
            private double _rigidityModulus
            {
                get { return ShaftUnitsConverter.Convert(UnitType.RigidityModulus, _input.Strength.RigidityModulus); }
            }

            internal double RigidityModulus
            {
                get { return _rigidityModulus; }
            }

            /// <summary>
            /// First XY support whose type is Fixed, or null when there is none; reading it builds
            /// SupportsXY if needed.
            /// </summary>
            internal Support FixedSupport
            {
                get
                {
                    return SupportsXY.Find(x => x.Type == SupportType.Fixed);
                }
            }

            /// <summary>
            /// Every user load entry, including ones switched off; the Fill methods skip entries
            /// whose IsUsedInCalculation is false.
            /// </summary>
            internal List<StrengthInputElement> UserLoads
            {
                get
                {
                    return _input.Strength.Loads.FullList;
                }
            }

            /// <summary>
            /// One splitter instance reused for every radial load projection.
            /// </summary>
            private readonly LoadsSpliter _splitter = new LoadsSpliter();

            public ShaftInputConverter(ShaftInput input)
            {
                _input = input;
                _splitter = new LoadsSpliter();
            }

            /// <summary>
            /// Collects axial forces from point loads of type AxialForce and from gearing
            /// composites' axial component, each tied to FixedSupport; the stored sign is flipped
            /// after construction. Other entries are ignored, and unused entries are skipped.
            /// </summary>
            private List<ShaftLoad> FillAxialLoads()
            {
                var ret = new List<ShaftLoad>();
                foreach (var uLoad in UserLoads)
                {
                    if (uLoad.IsUsedInCalculation)
                    {
                        var pointLoad = uLoad as PointLoadInput;
                        if (pointLoad != null && pointLoad.Type == LoadTypes.AxialForce)
                        {
                            var axialLoad = new AxialForce(pointLoad, FixedSupport);
                            axialLoad.FullLoad *= -1;
                            ret.Add(axialLoad);
                            continue;
                        }
                        var composite = uLoad as ComplexLoadInput_Gearing;
                        if (composite != null)
                        {
                            var axialLoad = new AxialForce(composite.AxialLoad, FixedSupport);
                            axialLoad.FullLoad *= -1;
                            ret.Add(axialLoad);
                            continue;
                        }
                    }
                }
                return ret;
            }

            /// <summary>
            /// Collects torques from point loads of type Torque and from gearing composites'
            /// torque, without any sign change.
            /// </summary>
            private List<ShaftLoad> FillTorsionLoads()
            {
                var ret = new List<ShaftLoad>();
                foreach (var uLoad in UserLoads)
                {
                    if (uLoad.IsUsedInCalculation)
                    {
                        var pointLoad = uLoad as PointLoadInput;
                        if (pointLoad != null && pointLoad.Type == LoadTypes.Torque)
                        {
                            var torsionLoad = new TorsionMoment(pointLoad);
                            ret.Add(torsionLoad);
                            continue;
                        }
                        var composite = uLoad as ComplexLoadInput_Gearing;
                        if (composite != null)
                        {
                            var torsionLoad = new TorsionMoment(composite.Torque);
                            ret.Add(torsionLoad);
                            continue;
                        }
                    }
                }
                return ret;
            }
             
            /// <summary>
            /// Projects radial forces and moments into one plane. Point and continuous loads each
            /// give at most one load; a ComplexLoadInput gives up to three: continuous radial,
            /// point radial and bending moment. Any projection that comes back null, because its
            /// component is zero or the kind is not handled, is dropped.
            /// </summary>
            private List<ShaftLoad> FillRadialLoads(bool isVertical)
            {
                var ret = new List<ShaftLoad>();
                foreach (var uLoad in UserLoads)
                {
                    if (uLoad.IsUsedInCalculation)
                    {
                        var pointLoad = uLoad as PointLoadInput;
                        if (pointLoad != null && (pointLoad.Type == LoadTypes.RadialForce || pointLoad.Type == LoadTypes.Moment))
                        {
                            var load = _splitter.Calculate(pointLoad, isVertical);
                            if (load != null) { ret.Add(load); }
                            continue;
                        }
                        var continiousLoad = uLoad as ContinuiousLoadInput;
                        // A continuous load of type Moment passes this filter, but the splitter
                        // only handles continuous RadialForce and returns null, so such a load
                        // ends up dropped.
                        if (continiousLoad != null && (continiousLoad.Type == LoadTypes.RadialForce || continiousLoad.Type == LoadTypes.Moment))
                        {
                            // Recalculate runs before splitting so the splitter reads the load's
                            // recalculated state.
                            continiousLoad.Recalculate();
                            var load = _splitter.Calculate(continiousLoad, isVertical);
                            if (load != null) { ret.Add(load); }
                            continue;
                        }
                        var composite = uLoad as ComplexLoadInput;
                        if (composite != null)
                        {
                            composite.ContinuiousRadialLoad.Recalculate();
                            var conRadialLoad = _splitter.Calculate(composite.ContinuiousRadialLoad, isVertical);
                            if (conRadialLoad != null) { ret.Add(conRadialLoad); }
                            var pointRadialLoad = _splitter.Calculate(composite.RadialLoad, isVertical);
                            if (pointRadialLoad != null) { ret.Add(pointRadialLoad); }
                            var bendingLoad = _splitter.Calculate(composite.BendingMoment, isVertical);
                            if (bendingLoad != null) { ret.Add(bendingLoad); }
                            continue;
                        }
                    }
                }
                return ret;
            }

            /// <summary>
            /// External step bodies contribute their sections first, then internal ones; the
            /// per-point properties later sum over all of them.
            /// </summary>
            internal List<ShaftSection> SectionCalculation(ShaftGeometryInput input)
            {
                List<ShaftSection> Calculate(StepLocation location)
                {
                    List<ShaftSection> res = new List<ShaftSection>();
                    var shaftSteps = location == StepLocation.External
                        ? input.OuterShaftSteps.List
                        : input.InternalShaftSteps.List;
                    shaftSteps.ForEach(it=> res.AddRange(it.Body.GetSectionForStrengthCalculation()));
                    return res;
                }

                List<ShaftSection> result = new List<ShaftSection>();

                     
                List<ShaftSection> externalSection = Calculate(StepLocation.External);
                List<ShaftSection> internalSection = Calculate(StepLocation.Internal);

                result.AddRange(externalSection);
                result.AddRange(internalSection);

                return result;
            }

            /// <summary>
            /// Builds a Support for each used entry and skips the rest; the input order is kept
            /// until SortSupportsByCoordinate runs.
            /// </summary>
            private List<Support> AddSupports(List<StrengthInputElement> sprts)
            {
                var ret = new List<Support>();
                foreach (var s in sprts)
                {
                    if (s.IsUsedInCalculation)
                    {
                        ret.Add(new Support(s as SupportInput));
                    }
                }
                return ret;
            }

            /// <summary>
            /// Rebuilds the list in place, so references already held to it see the result. Point
            /// radial forces that sit on a support are registered on that support and left out;
            /// every other load is kept in its original order.
            /// </summary>
            private void RemovePointForcesOnSupports(List<ShaftLoad> loads, List<Support> supports)
            {
                var tmp = new List<ShaftLoad>();
                foreach (var load in loads)
                {
                    if (load.LoadInputType == LoadInputType.Pointed && load.LoadType == LoadType.RadialForce)
                    {
                        if (!IsPointForceOnSupport(supports, load as RadialForce))
                        {
                            tmp.Add(load);
                        }
                    }
                    else if (load.LoadInputType != LoadInputType.Pointed || load.LoadType != LoadType.RadialForce)
                    {
                        tmp.Add(load);
                    }
                }
                loads.Clear();
                loads.AddRange(tmp);
            }

            /// <summary>
            /// Keeps the first support at each exact coordinate, in original order, and rewrites
            /// the list in place; coordinates 0, 50, 50, 100 become 0, 50, 100. The list must not
            /// be empty, since supports[0] is read first.
            /// </summary>
            private void RemoveDuplicateSupports(List<Support> supports)
            {
                var temp = new List<Support>();
                temp.Add(supports[0]);
                foreach (var one in supports)
                {
                    if (!temp.Exists(dupl => one.Coordinate == dupl.Coordinate))
                    {
                        temp.Add(one);
                    }
                }
                supports.Clear();
                supports.AddRange(temp);
            }

            /// <summary>
            /// Copies point radial forces, continuous radial forces and point bending moments
            /// through Assign; loads of any other kind are left out of the result.
            /// </summary>
            public static List<ShaftLoad> CopyLoads(List<ShaftLoad> origin)
            {
                var ret = new List<ShaftLoad>();
                foreach (var load in origin)
                {
                    if (load.LoadInputType == LoadInputType.Pointed && load.LoadType == LoadType.RadialForce)
                    {
                        var newLoad = new RadialForce();
                        newLoad.Assign(load as RadialForce);
                        ret.Add(newLoad);
                    }
                    else if (load.LoadInputType == LoadInputType.Continious && load.LoadType == LoadType.RadialForce)
                    {
                        var newLoad = new ContinuiousRadialForce();
                        newLoad.Assign(load as ContinuiousRadialForce);
                        ret.Add(newLoad);
                    }
                    else if (load.LoadInputType == LoadInputType.Pointed && load.LoadType == LoadType.BendingMoment)
                    {
                        var newLoad = new BendingMoment();
                        newLoad.Assign(load as BendingMoment);
                        ret.Add(newLoad);
                    }
                }
                return ret;
            }

            /// <summary>
            /// Evenly spaced grid from 0: length 100 with 4 points gives 0, 25, 50, 75, so the
            /// shaft end itself is not a grid point. Rounding to 7 decimals limits the drift from
            /// adding the step repeatedly.
            /// </summary>
            private double[] RecalcCoordinates(int number)
            {
                double step = ShaftLength / number;
                double[] res = new double[number];
                double curr = 0;

                for (var i = 0; i < number; i++)
                {
                    res[i] = Math.Round(curr, 7);
                    curr += step;
                }

                return res;
            }

            /// <summary>
            /// Area at each grid point is the sum of the areas of all sections that return a value
            /// there; a point covered by no section gets 0.
            /// </summary>
            private double[] RecalcAreas()
            {
                var temp = Coordinates;
                var res = new List<double>();
                foreach (var i in temp)
                {
                    double tmp = 0;
                    foreach (var sect in Sections)
                    {
                        var s = sect.GetAreaByCoordinate(i);
                        if (s != null) { tmp += (double)s; }
                    }
                    res.Add(tmp);
                }
                return res.ToArray();
            }

            /// <summary>
            /// Inertia moment per grid point, summed over the sections that cover it, 0 where none
            /// does.
            /// </summary>
            private double[] RecalcInertiaMoment()
            {
                var temp = Coordinates;
                var res = new List<double>();
                foreach (var i in temp)
                {
                    double t = 0;
                    foreach (var section in Sections)
                    {
                        var value = section.GetInertiaMomentByCoordinate(i);
                        if (value != null) { t += (double)value; }
                    }
                    res.Add(t);
                }
                return res.ToArray();
            }

             
            /// <summary>
            /// For each grid point, takes the max measure from the first section that returns one.
            /// Points with no covering section are skipped, so the result can be shorter than
            /// PointNumber and its indices then no longer match Coordinates.
            /// </summary>
            internal double[] GetDiameters()
            {
                var res = new List<double>();
                var temp = Coordinates;
                var sections = Sections;
                for (int i = 0; i < PointNumber; i++)
                {
                    double? tmp = null;
                    var coord = temp[i];
                    foreach (var section in sections)
                    {
                        tmp = section.GetMaxMeasureByCoordinate(coord);
                        if (tmp != null) { break; }
                    }
                    if (tmp != null) { res.Add((double)tmp); }

                }
                return res.ToArray();
            }

            /// <summary>
            /// Twist resistance per point is the polar inertia divided by the first section max
            /// measure found there, e.g. 200 / 10 = 20; it is 0 where no section covers the point
            /// or the measure is 0, and TorsionEpures turns that into zero stress.
            /// </summary>
            private double[] RecalcTwistResistanceMoment()
            {
                double[] Coordinates = this.Coordinates;
                double[] polarInertia = this.PolarInertiaMoment;
                var Sections = this.Sections;
                var list = new List<double>();
                for (int i = 0; i < PointNumber; i++)
                {
                    double? dia = null;
                    double coord = Coordinates[i];
                    foreach (var sect in Sections)
                    {
                        dia = sect.GetMaxMeasureByCoordinate(coord);
                        if (dia != null) { break; }
                    }
                    if ((dia != null) && dia != 0)
                    {
                        list.Add(polarInertia[i] / (double)dia);
                        continue;
                    }
                    list.Add(0);
                }
                return list.ToArray();
            }

            /// <summary>
            /// Bending resistance per point is inertia divided by the first max measure found, 0
            /// where there is none or it is 0; RadialEpures uses this to get bending stress.
            /// </summary>
            private double[] RecalcBendingResistanceMoment()
            {
                double[] coordinates =this.Coordinates;
                double[] inertiaMoment = this.InertiaMoment;
                var sections = this.Sections;
                var list = new List<double>();
                for (int i = 0; i < PointNumber; i++)
                {
                    double? dia = null;
                    double coord = coordinates[i];
                    foreach (var sect in sections)
                    {
                        dia = sect.GetMaxMeasureByCoordinate(coord);
                        if (dia != null) { break; }
                    }
                    if ((dia != null) && dia != 0)
                    {
                        list.Add(inertiaMoment[i] / (double)dia);
                        continue;
                    }
                    list.Add(0);
                }
                return list.ToArray();
            }

            /// <summary>
            /// Polar inertia per grid point, summed over the covering sections, 0 where none covers
            /// the point.
            /// </summary>
            private double[] RecalcPolarIneriaMoment()
            {
                var temp = this.Coordinates;
                var secs = this.Sections;
                var list = new List<double>();
                for (int i = 0; i < PointNumber; i++)
                {
                    var coord = temp[i];
                    double tmp = 0;
                    foreach (var sect in secs)
                    {
                        var s = sect.GetPolarInertiaMomentByCoordinate(coord);
                        if (s != null)
                        {
                            tmp += (double)s;
                        }
                    }
                    list.Add(tmp);
                }
                return list.ToArray();
            }
            #region Support Functions

            /// <summary>
            /// Compares the force's nominal coordinate with each support using
            /// Utils.DoublesAreEqual; on the first match the force is registered on that support as
            /// a side effect and the search stops.
            /// </summary>
            private bool IsPointForceOnSupport(List<Support> supports, RadialForce pForce)
            {
                bool ret = false;
                foreach (var sup in supports)
                {
                    if (Utils.DoublesAreEqual(pForce.NominalCoordinate, sup.Coordinate))
                    {
                        sup.AddEqualCoordForce(pForce);
                        ret = true;
                        break;
                    }
                }
                return ret;
            }

            /// <summary>
            /// OrderBy is a stable sort, so supports with equal coordinates keep their input order;
            /// the result is a new list.
            /// </summary>
            private List<Support> SortSupportsByCoordinate(List<Support> supports)
            {
                var temp = supports.OrderBy(s => s.Coordinate);
                List<Support> res = new List<Support>();
                res.AddRange(temp);
                return res;
            }
            #endregion

            /// <summary>
            /// Projects one user load into a single radial plane and wraps it in the matching
            /// calculation load type.
            /// </summary>
            private class LoadsSpliter
            {
                public LoadsSpliter() { }
                 
                public ShaftLoad Calculate(LoadInput load, bool isVertical)
                {
                    var pload = load as PointLoadInput;
                    if (pload != null)
                    {
                        if (pload.Type == LoadTypes.RadialForce)
                        {
                            var ret = new RadialForce(pload);
                            // The input angle is converted to radians and, with the plane flag,
                            // selects which component of the load this plane receives.
                            ret.PlaneValuesByAngle(pload.Angle.In_Rad(), isVertical);
                            // A component that is zero within the default precision returns null,
                            // so a load acting only in the other plane is absent from this plane's
                            // list.
                            if (Utils.DoublesAreEqual(ret.FullLoad, 0, Utils.DefaultPrecision)) { return null; }
                            return ret;
                        }

                        if (pload.Type == LoadTypes.Moment)
                        {
                            var ret = new BendingMoment(pload);
                            ret.PlaneValuesByAngle(pload.Angle.In_Rad(), isVertical);
                            if (Utils.DoublesAreEqual(ret.FullLoad, 0, Utils.DefaultPrecision)) { return null; }
                            return ret;
                        }
                    }
                    // Only continuous loads of type RadialForce are handled; any other input falls
                    // through to null.
                    var continiousLoad = load as ContinuiousLoadInput;
                    if (continiousLoad != null && continiousLoad.Type == LoadTypes.RadialForce)
                    {
                        var ret = new ContinuiousRadialForce(continiousLoad);
                        ret.PlaneValuesByAngle(continiousLoad.Angle.In_Rad(), isVertical);
                        if (Utils.DoublesAreEqual(ret.FullLoad, 0, Utils.DefaultPrecision)) { return null; }
                        return ret;
                    }
                    return null;
                }
            }

            /// <summary>
            /// A shaft segment between two global coordinates; its Length is computed once in the
            /// constructor and the coordinates have private setters, so the two stay consistent.
            /// </summary>
            internal class SingleRod
            {
                #region Variables
                public double StartGlobalCoord { get; private set; }
                public double EndGlobalCoord { get; private set; }

                public double Length { get; private set; }

                public List<ShaftLoad> UserLoads { get; private set; } = new List<ShaftLoad>();
                public List<ShaftLoad> SingleForces { get; set; } = new List<ShaftLoad>();


                public int? SupportIndexLeft { get; set; }
                public int? SupportIndexRight { get; set; }
                public RodType Type;
                #endregion
                public SingleRod(double startCoord, double endCoord, RodType type)
                {
                    StartGlobalCoord = startCoord;
                    EndGlobalCoord = endCoord;

                    LengthCalc();
                    Type = type;
                }

                #region Functions

                private void LengthCalc()
                {
                    Length = EndGlobalCoord - StartGlobalCoord;
                }

                #endregion

                internal enum RodType
                {
                    NoConsole,
                    LeftConsole,
                    RightConsole,
                    Support
                }

                internal enum SupportType
                {
                    Fixed,
                    Movable,
                    None
                }
            }
        }


        //--------------------------------------------------------------//
        //Расчет для Эпюр на нагрузки в поперечных вертикальной и горизонтальной плоскостях
        internal class RadialEpures
        {
            /// <summary>
            /// Cached result arrays, each PointNumber long and indexed like the converter's
            /// Coordinates.
            /// </summary>
            private double[] _bendingMoment;
            private double[] _bendingStress;
            private double[] _shearForce;
            private double[] _shearStress;
            private double[] _deflectionAngle;
            private double[] _deflection;
            private double[] _bendingFirstIntegrals;
            private double[] _bendingSecondIntegrals;

            /// <summary>
            /// Loads already hold the reaction loads; supports arrive sorted by coordinate from the
            /// converter.
            /// </summary>
            private readonly List<ShaftLoad> _loads;
            private readonly List<Support> _supports;
            private readonly ShaftInputConverter _preparedData;

            /// <summary>
            /// Extremes of each array; each is computed once from the array it reads on first
            /// access.
            /// </summary>
            private MinMaxRange _bendingMomentRange;
            private MinMaxRange _bendingStressRange;
            private MinMaxRange _shearForceRange;
            private MinMaxRange _shearStressRange;
            private MinMaxRange _deflectionAngleRange;
            private MinMaxRange _deflectionRange;

            /// <summary>
            /// Cached deflection solution built from the first two supports; see DeflectionEq.
            /// </summary>
            private DeflectionEquations deflectionEq;

            #region Private Properties

            /// <summary>
            /// Grid data is read through the converter on each access, so the results follow
            /// whichever converter this object was built with.
            /// </summary>
            private int _pointNumber { get { return _preparedData.PointNumber; } }

            private double[] _coordinates { get { return _preparedData.Coordinates; } }
            private double _elastity { get { return _preparedData.MaterialPropertyE; } }
            private double[] _inertia { get { return _preparedData.InertiaMoment; } }
            private double[] _bendResistanceMoment { get { return _preparedData.BendResistanceMoment; } }
            private double[] _areas { get { return _preparedData.Areas; } }

            private ResultDisplayUnits _displayUnits { get { return _preparedData.DisplayUnits; } }
            #endregion

            #region Getters and Setters
            /// <summary>
            /// Bending moment per grid point, the plain sum of every load's contribution.
            /// </summary>
            internal double[] BendingMoment
            {
                get
                {
                    if (_bendingMoment == null)
                    {
                        _bendingMoment = CalculateBendingEpure();
                    }
                    return _bendingMoment;
                }
                set { _bendingMoment = value; }
            }

            internal MinMaxRange BendingMomentRange
            {
                get
                {
                    if (_bendingMomentRange == null)
                    {
                        _bendingMomentRange = new MinMaxRange(this.BendingMoment, _coordinates, ShaftUnitsConverter.BendingMoment,
                            _displayUnits.Moments);
                    }
                    return _bendingMomentRange;
                }
                set { _bendingMomentRange = value; }
            }

            internal double[] BendingStress
            {
                get
                {
                    if (_bendingStress == null)
                    {
                        _bendingStress = CalculateBendingStressEpure();
                    }
                    return _bendingStress;
                }
                set { _bendingStress = value; }
            }

            internal MinMaxRange BendingStressRange
            {
                get
                {
                    if (_bendingStressRange == null)
                    {
                        _bendingStressRange = new MinMaxRange(this.BendingStress, _coordinates, ShaftUnitsConverter.Stress, _displayUnits.Stress);
                    }
                    return _bendingStressRange;
                }
                set { _bendingStressRange = value; }
            }

            /// <summary>
            /// Shear force per grid point, the plain sum of every load's contribution.
            /// </summary>
            internal double[] ShearForce
            {
                get
                {
                    if (_shearForce == null)
                    {
                        _shearForce = CalculateShearEpure();
                    }
                    return _shearForce;
                }
                set
                {
                    _shearForce = value;
                }
            }

            internal MinMaxRange ShearForceRange
            {
                get
                {
                    if (_shearForceRange == null)
                    {
                        _shearForceRange = new MinMaxRange(this.ShearForce, _coordinates, ShaftUnitsConverter.ShearForce, _displayUnits.Forces);
                    }
                    return _shearForceRange;
                }
                set { _shearForceRange = value; }
            }

            internal double[] ShearStress
            {
                get
                {
                    if (_shearStress == null)
                    {
                        _shearStress = CalculateShearStressEpure();
                    }
                    return _shearStress;
                }
                set { _shearStress = value; }
            }

            internal MinMaxRange ShearStressRange
            {
                get
                {
                    if (_shearStressRange == null)
                    {
                        _shearStressRange = new MinMaxRange(this.ShearStress, _coordinates, ShaftUnitsConverter.Stress, _displayUnits.Stress);
                    }
                    return _shearStressRange;
                }
                set { _shearStressRange = value; }
            }

            /// <summary>
            /// Slope per grid point, derived from BendingFirstIntegrals through DeflectionEq.
            /// </summary>
            internal double[] DeflectionAngle
            {
                set { _deflectionAngle = value; }

                get
                {
                    if (_deflectionAngle == null)
                    {
                        _deflectionAngle = CalculateDeflectionAngleEpure();
                    }
                    return _deflectionAngle;
                }
            }

            internal MinMaxRange DeflectionAngleRange
            {
                get
                {
                    if (_deflectionAngleRange == null)
                    {
                        _deflectionAngleRange = new MinMaxRange(this.DeflectionAngle, _coordinates, ShaftUnitsConverter.Angle,
                            _displayUnits.Angle);
                    }
                    return _deflectionAngleRange;
                }
                set { _deflectionAngleRange = value; }
            }

            /// <summary>
            /// Deflection per grid point, derived from BendingSecondIntegrals and the coordinate
            /// through DeflectionEq.
            /// </summary>
            internal double[] Deflection
            {
                set { _deflection = value; }

                get
                {
                    if (_deflection == null)
                    {
                        _deflection = CalculateDeflectionEpure();
                    }
                    return _deflection;
                }
            }

            internal MinMaxRange DeflectionRange
            {
                get
                {
                    if (_deflectionRange == null)
                    {
                        _deflectionRange = new MinMaxRange(this.Deflection, _coordinates, ShaftUnitsConverter.Deflection,
                            _displayUnits.Deflection);
                    }
                    return _deflectionRange;
                }
                set { _deflectionRange = value; }
            }


            internal double[] BendingFirstIntegrals
            {
                get
                {
                    if (_bendingFirstIntegrals == null)
                    {
                        _bendingFirstIntegrals = BendingMomentFirstIntegrals();
                    }
                    return _bendingFirstIntegrals;
                }
                set { _bendingFirstIntegrals = value; }
            }

            internal double[] BendingSecondIntegrals
            {
                get
                {
                    if (_bendingSecondIntegrals == null)
                    {
                        _bendingSecondIntegrals = BendingMomentSecondIntegrals();
                    }
                    return _bendingSecondIntegrals;
                }
                set { _bendingSecondIntegrals = value; }
            }

            /// <summary>
            /// Needs at least two supports, because the first two list entries are read, which
            /// after sorting are the two leftmost. Each support is mapped to the first grid point
            /// at or after it, and the second integral there feeds DeflectionEquations together
            /// with the two support coordinates.
            /// </summary>
            private DeflectionEquations DeflectionEq
            {
                set { deflectionEq = value; }
                get
                {
                    if (deflectionEq == null)
                    {
                        Support first = _supports[0];
                        Support second = _supports[1];
                        var firstCoord = first.Coordinate;
                        var secondCoord = second.Coordinate;
                        var firstIndex = FindIndexByCoordinate(firstCoord);
                        var secondIndex = FindIndexByCoordinate(secondCoord);
                        var integrals = BendingSecondIntegrals;
                        var integrFirst = integrals[firstIndex];
                        var integrSecond = integrals[secondIndex];
                        deflectionEq = new DeflectionEquations(firstCoord, secondCoord, integrFirst, integrSecond);
                    }
                    return deflectionEq;
                }
            }

            #endregion

            /// <summary>
            /// Only stores references; nothing is computed until a result property is read.
            /// </summary>
            public RadialEpures(List<Support> supports, ShaftInputConverter inputData, List<ShaftLoad> userLoads)
            {
                _preparedData = inputData;
                _loads = userLoads;
                _supports = supports;
            }

            #region Epures Calculation
            /// <summary>
            /// Расчет Эпюры Изгибающего Момента
            /// </summary>
            /// <returns>Массив со значениями Эпюры</returns>
            private double[] CalculateBendingEpure()
            {
                // For each grid point x, adds FindBendingByCoordinate of every load; with no loads
                // the diagram is all zeros.
                var res = new double[_pointNumber];
                for (int i = 0; i < _pointNumber; i++)
                {
                    var x = _coordinates[i];
                    var val = 0d;
                    foreach (var load in _loads)
                    {
                        val += load.FindBendingByCoordinate(x);
                    }
                    res[i] = val;
                }
                return res;
            }

            /// <summary>
            /// Расчет Эпюры Поперечной Силы
            /// </summary>
            /// <returns>Массив со значениями Эпюры</returns>
            private double[] CalculateShearEpure()
            {
                // For each grid point x, adds FindShearByCoordinate of every load.
                var res = new double[_pointNumber];
                for (int i = 0; i < _pointNumber; i++)
                {
                    var x = _coordinates[i];
                    var val = 0d;
                    foreach (var load in _loads)
                    {
                        val += load.FindShearByCoordinate(x);
                    }
                    res[i] = val;
                }
                return res;
            }

            /// <summary>
            /// Расчет Эпюры Прогиба
            /// </summary>
            /// <returns>Массив со значениями Эпюры</returns>
            private double[] CalculateDeflectionEpure()
            {
                // Each point's deflection comes from the second integral at that index and the
                // coordinate, solved through DeflectionEq.
                double[] res = new double[_pointNumber];
                var coords = _coordinates;
                var doubleInt = BendingSecondIntegrals;
                for (int i = 0; i < _pointNumber; i++)
                {
                    var x = coords[i];
                    var di = doubleInt[i];
                    var def = DeflectionEq.FindDeflection(di, x);
                    res[i] = def;
                }
                return res;
            }

            /// <summary>
            /// Расчет Эпюры Угла Наклона
            /// </summary>
            /// <returns>Массив со значениями Эпюры</returns>
            private double[] CalculateDeflectionAngleEpure()
            {
                // Each point's slope comes from the first integral at that index through
                // DeflectionEq.
                double[] res = new double[_pointNumber];
                var fiF = BendingFirstIntegrals;
                for (int i = 0; i < _pointNumber; i++)
                {
                    var int1 = fiF[i];
                    var defA = DeflectionEq.FindDeflectionAngle(int1);
                    res[i] = defA;
                }
                return res;
            }

            /// <summary>
            /// Расчет Эпюры Напряжений от Изгибающего Момента
            /// </summary>
            /// <returns>Массив со значениями Эпюры</returns>
            private double[] CalculateBendingStressEpure()
            {
                // Stress is moment divided by bending resistance, e.g. 500 / 20 = 25; points with
                // zero resistance, meaning no section or zero measure, are set to 0.
                double[] res = new double[_pointNumber];
                var bendMoment = this.BendingMoment;
                var bendMR = _bendResistanceMoment;
                for (int i = 0; i < _pointNumber; i++)
                {
                    var resistance = bendMR[i];
                    if (resistance == 0)
                    {
                        res[i] = 0;
                        continue;
                    }
                    var st = bendMoment[i] / resistance;
                    res[i] = st;
                }
                return res;
            }

            /// <summary>
            /// Расчет Эпюры Напряжений от Поперечной Силы
            /// </summary>
            /// <returns>Массив со значениями Эпюры</returns>
            private double[] CalculateShearStressEpure()
            {
                // Stress is shear force divided by the area at the same grid index.
                double[] res = new double[_pointNumber];
                var shEp = ShearForce;
                var areas = _areas;
                for (int i = 0; i < _pointNumber; i++)
                {
                    var sh = shEp[i];
                    var area = areas[i];
                    double st = sh / area;
                    res[i] = st;
                }
                return res;
            }

            /// <summary>
            /// Выбор необходимого типа Эпюры
            /// </summary>
            /// <param name="type">Тип требуемой Эпюры</param>
            /// <returns>Массив со значениями Эпюры</returns>
            internal double[] SelectEpure(EpureTypeResult type)
            {
                // Picks the radial array for the type and converts it from its calculation unit
                // into the user's display unit; types that are not radial return null.
                var res = new double[_pointNumber];
                double[] convertFrom;
                Unit convertInto;
                Unit display;
                switch (type)
                {
                    case EpureTypeResult.ShearForce:
                        convertInto = ShaftUnitsConverter.PointForce;
                        display = _displayUnits.Forces;
                        convertFrom = ShearForce;
                        break;
                    case EpureTypeResult.BendingMoment:
                        convertInto = ShaftUnitsConverter.Moment;
                        display = _displayUnits.Moments;
                        convertFrom = BendingMoment;
                        break;
                    case EpureTypeResult.DeflectionAngle:
                        convertInto = StandardUnits.Angle.Radian;
                        display = _displayUnits.Angle;
                        convertFrom = DeflectionAngle;
                        break;
                    case EpureTypeResult.Deflection:
                        convertInto = ShaftUnitsConverter.Length;
                        display = _displayUnits.Deflection;
                        convertFrom = Deflection;
                        break;
                    case EpureTypeResult.BendingStress:
                        convertInto = StandardUnits.Pressure.Pascal;
                        display = _displayUnits.Stress;
                        convertFrom = BendingStress;
                        break;
                    case EpureTypeResult.ShearStress:
                        convertInto = StandardUnits.Pressure.Pascal;
                        display = _displayUnits.Stress;
                        convertFrom = ShearStress;
                        break;
                    default:
                        return null;
                }
                // The result is sized by _pointNumber and filled up to convertFrom's length, which
                // is the same grid size.
                for (int i = 0; i < convertFrom.Length; i++)
                {
                    res[i] = Unit.Convert(convertInto, display, convertFrom[i]);
                }
                return res;
            }
            #endregion

            #region Integrals Definitions
            /// <summary>
            /// Returns the first grid index whose coordinate is not less than coord. A coordinate
            /// beyond the last grid point falls back to the last index.
            /// </summary>
            private int FindIndexByCoordinate(double coord)
            {
                // With grid 0, 25, 50, 75: coordinate 30 gives index 2, 25 gives index 1, and 80
                // lies past the grid and gives 3.
                var coords = _coordinates;
                for (int i = 0; i < _pointNumber; i++)
                {
                    if (coord <= coords[i]) { return i; }
                }

                return _pointNumber - 1;
            }

            /// <summary>
            /// Running rectangle sum of -M / (E * I) times the grid step; for example M = 10, E * I
            /// = 5 and step 2 add -4 at each point. The integral starts at 0 before the first
            /// point.
            /// </summary>
            private double[] BendingMomentFirstIntegrals()
            {
                double[] res = new double[_pointNumber];
                double[] bMom = this.BendingMoment;
                double[] inert = _inertia;
                double elast = _elastity;
                double step = _preparedData.DrawingStep;
                double tmp = 0;
                for (int i = 0; i < _pointNumber; i++)
                {
                    tmp += (-(bMom[i] / (inert[i] * elast)) * step);
                    res[i] = tmp;
                }
                return res;
            }

            /// <summary>
            /// Running rectangle sum of the first integral times the grid step, giving the second
            /// integral used for deflection.
            /// </summary>
            private double[] BendingMomentSecondIntegrals()
            {
                double[] res = new double[_pointNumber];
                double[] intF = BendingFirstIntegrals;
                double step = _preparedData.DrawingStep;
                double tmp = 0;
                for (int i = 0; i < _pointNumber; i++)
                {
                    tmp += (intF[i] * step);
                    res[i] = tmp;
                }
                return res;
            }
            #endregion
        }


        /// <summary>
        /// Combines the XY and XZ results point by point as vector magnitudes, so its values are
        /// never negative.
        /// </summary>
        internal class RadialEpuresSummed
        {
            private double[] _bendingMoment;
            private double[] _bendingStress;
            private double[] _shearForce;
            private double[] _shearStress;
            private double[] _deflectionAngle;
            private double[] _deflection;

            private readonly double[] _coordinates;
            private readonly RadialEpures _firstPlane;
            private readonly RadialEpures _secondPlane;
            private readonly ShaftInputConverter _preparedData;

            private MinMaxRange _shearForceRange;
            private MinMaxRange _bendingStressRange;
            private MinMaxRange _bendingMomentRange;
            private MinMaxRange _shearStressRange;
            private MinMaxRange _deflectionAngleRange;
            private MinMaxRange _deflectionRange;

            #region Properties

            /// <summary>
            /// Point count comes from the coordinate array given to the constructor.
            /// </summary>
            private int PointNumber { get { return _coordinates.Length; } }
            private ResultDisplayUnits _displayUnits { get { return _preparedData.DisplayUnits; } }

            #endregion

            #region Getters and Setters
            internal double[] BendingMoment
            {
                get
                {
                    if (_bendingMoment == null)
                    {
                        // Each combined array is built on first read from the two plane arrays,
                        // which are themselves built lazily.
                        _bendingMoment = SumEpures(_firstPlane.BendingMoment, _secondPlane.BendingMoment);
                    }
                    return _bendingMoment;
                }
                set { _bendingMoment = value; }
            }

            internal MinMaxRange BendingMomentRange
            {
                get
                {
                    if (_bendingMomentRange == null)
                    {
                        _bendingMomentRange = new MinMaxRange(this.BendingMoment, _coordinates,
                            ShaftUnitsConverter.BendingMoment, _displayUnits.Moments);
                    }
                    return _bendingMomentRange;
                }
                set { _bendingMomentRange = value; }
            }

            internal double[] BendingStress
            {
                get
                {
                    if (_bendingStress == null)
                    {
                        // Stresses are combined from the plane stresses, not recomputed from a
                        // combined moment.
                        _bendingStress = SumEpures(_firstPlane.BendingStress, _secondPlane.BendingStress);
                    }
                    return _bendingStress;
                }
                set { _bendingStress = value; }
            }

            internal MinMaxRange BendingStressRange
            {
                get
                {
                    if (_bendingStressRange == null)
                    {
                        _bendingStressRange = new MinMaxRange(BendingStress, _coordinates, ShaftUnitsConverter.Stress,
                            _displayUnits.Stress);
                    }
                    return _bendingStressRange;
                }
                set { _bendingStressRange = value; }
            }

            internal double[] ShearForce
            {
                get
                {
                    if (_shearForce == null)
                    {
                        _shearForce = SumEpures(_firstPlane.ShearForce, _secondPlane.ShearForce);
                    }
                    return _shearForce;
                }
                set { _shearForce = value; }
            }

            internal MinMaxRange ShearForceRange
            {
                get
                {
                    if (_shearForceRange == null)
                    {
                        _shearForceRange = new MinMaxRange(ShearForce, _coordinates, ShaftUnitsConverter.ShearForce,
                            _displayUnits.Forces);
                    }
                    return _shearForceRange;
                }
                set { _shearForceRange = value; }
            }

            internal double[] ShearStress
            {
                get
                {
                    if (_shearStress == null)
                    {
                        _shearStress = SumEpures(_firstPlane.ShearStress, _secondPlane.ShearStress);
                    }
                    return _shearStress;
                }
                set { _shearStress = value; }
            }

            internal MinMaxRange ShearStressRange
            {
                get
                {
                    if (_shearStressRange == null)
                    {
                        _shearStressRange = new MinMaxRange(ShearStress, _coordinates, ShaftUnitsConverter.Stress,
                            _displayUnits.Stress);
                    }
                    return _shearStressRange;
                }
                set { _shearStressRange = value; }
            }

            internal double[] DeflectionAngle
            {
                get
                {
                    if (_deflectionAngle == null)
                    {
                        _deflectionAngle = SumEpures(_firstPlane.DeflectionAngle, _secondPlane.DeflectionAngle);
                    }
                    return _deflectionAngle;
                }
                set { _deflectionAngle = value; }
            }

            internal MinMaxRange DeflectionAngleRange
            {
                get
                {
                    if (_deflectionAngleRange == null)
                    {
                        _deflectionAngleRange = new MinMaxRange(DeflectionAngle, _coordinates, ShaftUnitsConverter.Angle,
                            _displayUnits.Angle);
                    }
                    return _deflectionAngleRange;
                }
                set { _deflectionAngleRange = value; }
            }

            internal double[] Deflection
            {
                get
                {
                    if (_deflection == null)
                    {
                        _deflection = SumEpures(_firstPlane.Deflection, _secondPlane.Deflection);
                    }
                    return _deflection;
                }
                set { _deflection = value; }
            }

            internal MinMaxRange DeflectionRange
            {
                get
                {
                    if (_deflectionRange == null)
                    {
                        _deflectionRange = new MinMaxRange(Deflection, _coordinates, ShaftUnitsConverter.Deflection,
                            _displayUnits.Deflection);
                    }
                    return _deflectionRange;
                }
                set { _deflectionRange = value; }
            }

            #endregion

            /// <summary>
            /// Only stores references; the plane results are read lazily.
            /// </summary>
            public RadialEpuresSummed(
                double[] coordinates,
                RadialEpures firstPlane,
                RadialEpures secondPlane,
                ShaftInputConverter inputData)
            {
                _preparedData = inputData;
                _firstPlane = firstPlane;
                _secondPlane = secondPlane;
                _coordinates = coordinates;
            }

            private double[] SumEpures(double[] first, double[] second)
            {
                // Arrays of different length give null instead of a combined array.
                if (first.Length != second.Length) { return null; }
                var length = first.Length;
                double[] res = new double[length];
                for (int i = 0; i < length - 1; i++)
                {
                    res[i] = HypothenuseLength(first[i], second[i]);
                }
                return res;
            }

            /// <summary>
            /// Vector magnitude of two plane components: 3 and -4 give 5.
            /// </summary>
            internal static double HypothenuseLength(double first, double second)
            {
                var sqr1 = Math.Pow(first, 2);
                var sqr2 = Math.Pow(second, 2);
                return Math.Sqrt(sqr1 + sqr2);
            }


            /// <summary>
            /// Same unit conversion as RadialEpures.SelectEpure, applied to the combined arrays;
            /// types that are not radial return null.
            /// </summary>
            internal double[] SelectEpure(EpureTypeResult type, bool convertToDisplay = false)
            {
                var res = new double[PointNumber];
                double[] convertFrom;
                Unit convertInto;
                Unit display;
                switch (type)
                {
                    case EpureTypeResult.ShearForce:
                        convertInto = ShaftUnitsConverter.PointForce;
                        display = _displayUnits.Forces;
                        convertFrom = ShearForce;
                        break;
                    case EpureTypeResult.BendingMoment:
                        convertInto = ShaftUnitsConverter.Moment;
                        display = _displayUnits.Moments;
                        convertFrom = BendingMoment;
                        break;
                    case EpureTypeResult.DeflectionAngle:
                        convertInto = StandardUnits.Angle.Radian;
                        display = _displayUnits.Angle;
                        convertFrom = DeflectionAngle;
                        break;
                    case EpureTypeResult.Deflection:
                        convertInto = ShaftUnitsConverter.Length;
                        display = _displayUnits.Deflection;
                        convertFrom = Deflection;
                        break;
                    case EpureTypeResult.BendingStress:
                        convertInto = StandardUnits.Pressure.Pascal;
                        display = _displayUnits.Stress;
                        convertFrom = BendingStress;
                        break;
                    case EpureTypeResult.ShearStress:
                        convertInto = StandardUnits.Pressure.Pascal;
                        display = _displayUnits.Stress;
                        convertFrom = ShearStress;
                        break;
                    default: return null;
                }
                for (int i = 0; i < convertFrom.Length; i++)
                {
                    res[i] = Unit.Convert(convertInto, display, convertFrom[i]);
                }

                return res;
            }
        }
        //--------------------------------------------------------------//
        //Расчет для Эпюр на нагрузки в осевом направлении
        internal class AxialEpures
        {
            /// <summary>
            /// Cached axial force and stress arrays, indexed like Coordinates.
            /// </summary>
            private double[] _shearStress;
            private double[] _shearForce;

            private MinMaxRange _shearForceRange;
            private MinMaxRange _shearStressRange;

            private readonly ShaftInputConverter _inputData;

            private double[] _coordinates { get { return _inputData.Coordinates; } }
            private double[] _areas { get { return _inputData.Areas; } }
            private int _pointNumber { get { return _coordinates.Length; } }
            private ResultDisplayUnits _displayUnits { get { return _inputData.DisplayUnits; } }

            internal double[] ShearForce
            {
                get
                {
                    if (_shearForce == null)
                    {
                        _shearForce = CalculateLoadShearEpure();
                    }
                    return _shearForce;
                }
                set { _shearForce = value; }
            }

            internal MinMaxRange ShearForceRange
            {
                get
                {
                    if (_shearForceRange == null)
                    {
                        _shearForceRange = new MinMaxRange(ShearForce, _coordinates, ShaftUnitsConverter.ShearForce, _displayUnits.Forces);
                    }
                    return _shearForceRange;
                }
                set { _shearForceRange = value; }
            }

            internal double[] ShearStress
            {
                get
                {
                    if (_shearStress == null)
                    {
                        _shearStress = CalculateShearStressEpure();
                    }
                    return _shearStress;
                }
                set { _shearStress = value; }
            }

            internal MinMaxRange ShearStressRange
            {
                get
                {
                    if (_shearStressRange == null)
                    {
                        _shearStressRange = new MinMaxRange(ShearStress, _coordinates, ShaftUnitsConverter.Stress, _displayUnits.Stress);
                    }
                    return _shearStressRange;
                }
                set { _shearStressRange = value; }
            }

            /// <summary>
            /// Axial loads already split along the rods and including the fixed-support reaction.
            /// </summary>
            private List<ShaftLoad> _axial { get; }

            public AxialEpures(ShaftInputConverter inputData, List<ShaftLoad> loads)
            {
                _axial = loads;
                _inputData = inputData;
            }

            /// <summary>
            /// At each grid point sums FindShearByCoordinate of the axial loads and stores the
            /// negated sum, the same sign flip GetValuesForGraphIllustration applies.
            /// </summary>
            private double[] CalculateLoadShearEpure()
            {
                var res = new double[_pointNumber];
                var coords = _coordinates;
                for (int i = 0; i < _pointNumber; i++)
                {
                    double tmp = 0;
                    var x = coords[i];

                    foreach (var force in _axial)
                    {
                        tmp += force.FindShearByCoordinate(x);
                    }
                    res[i] = (-tmp);
                }
                return res;
            }

            /// <summary>
            /// Tension stress is axial force divided by the area at the same index.
            /// </summary>
            private double[] CalculateShearStressEpure()
            {
                double[] res = new double[_pointNumber];
                var areas = _areas;
                var loud = ShearForce;
                for (int i = 0; i < _pointNumber; i++)
                {
                    var val = loud[i] / areas[i];
                    res[i] = val;
                }
                return res;
            }

            /// <summary>
            /// Handles only TensionStress and TensionForce; any other type returns null.
            /// </summary>
            internal double[] SelectEpure(EpureTypeResult type)
            {
                var res = new double[_pointNumber];
                double[] convertFrom;
                Unit convertInto;
                Unit display;
                switch (type)
                {
                    case EpureTypeResult.TensionStress:
                        convertInto = StandardUnits.Pressure.Pascal;
                        display = _displayUnits.Stress;
                        convertFrom = ShearStress;
                        break;
                    case EpureTypeResult.TensionForce:
                        convertInto = ShaftUnitsConverter.PointForce;
                        display = _displayUnits.Forces;
                        convertFrom = ShearForce;
                        break;
                    default:
                        return null;
                }

                for (int i = 0; i < convertFrom.Length; i++)
                {
                    res[i] = Unit.Convert(convertInto, display, convertFrom[i]);
                }

                return res;
            }

        }
        //--------------------------------------------------------------//
        //Расчет для Эпюр на Крутящий Момент
        internal class TorsionEpures
        {
            /// <summary>
            /// Cached torque, torsional stress and twist angle arrays, indexed like Coordinates.
            /// </summary>
            private double[] _torsionForce;
            private double[] _torsionStress;
            private double[] _twistAngle;

            private MinMaxRange _torsionForceRange;
            private MinMaxRange _torsionStressRange;
            private MinMaxRange _twistAngleRange;

            private readonly ShaftInputConverter _inputData;
            /// <summary>
            /// Torsion loads already split along the rods; no reaction is included.
            /// </summary>
            private readonly List<ShaftLoad> _torsionLoads;

            #region Private Properties

            private int _pointNumber { get { return _inputData.PointNumber; } }

            private double[] _coordinates { get { return _inputData.Coordinates; } }
            private double[] _inertiaMoment { get { return _inputData.InertiaMoment; } }
            private double _rigidity { get { return _inputData.RigidityModulus; } }
            private double[] _resistanceMoment { get { return _inputData.TwistResistanceMoment; } }
            private double[] _polarInertiaMoment { get { return _inputData.PolarInertiaMoment; } }

            private ResultDisplayUnits _displayUnits { get { return _inputData.DisplayUnits; } }

            #endregion

            #region Getters and Setters

            internal double[] TorsionForce
            {
                get
                {
                    if (_torsionForce == null)
                    {
                        _torsionForce = CalculateTorsionLoadEpure();
                    }
                    return _torsionForce;
                }
                set { _torsionForce = value; }
            }

            internal MinMaxRange TorsionForceRange
            {
                get
                {
                    if (_torsionForceRange == null)
                    {
                        _torsionForceRange = new MinMaxRange(TorsionForce, _coordinates, ShaftUnitsConverter.PointForce,
                            _displayUnits.Forces);
                    }
                    return _torsionForceRange;
                }
                set { _torsionForceRange = value; }
            }

            internal double[] TorsionStress
            {
                get
                {
                    if (_torsionStress == null)
                    {
                        _torsionStress = CalculateTorsionStressEpure();
                    }
                    return _torsionStress;
                }
                set { _torsionStress = value; }
            }

            internal MinMaxRange TorsionStressRange
            {
                get
                {
                    if (_torsionStressRange == null)
                    {
                        _torsionStressRange = new MinMaxRange(TorsionStress, _coordinates, ShaftUnitsConverter.Stress,
                            _displayUnits.Stress);
                    }
                    return _torsionStressRange;
                }
                set { _torsionStressRange = value; }
            }

            internal double[] TwistAngle
            {
                get
                {
                    if (_twistAngle == null)
                    {
                        _twistAngle = CalculateTorsionTwistAngleEpure();
                    }
                    return _twistAngle;
                }
                set { _twistAngle = value; }
            }

            internal MinMaxRange TwistAngleRange
            {
                get
                {
                    if (_twistAngleRange == null)
                    {
                        _twistAngleRange = new MinMaxRange(TwistAngle, _coordinates, ShaftUnitsConverter.Angle,
                            _displayUnits.Angle);
                    }
                    return _twistAngleRange;
                }
                set { _twistAngleRange = value; }
            }

            #endregion
            public TorsionEpures(ShaftInputConverter inputData, List<ShaftLoad> torsion)
            {
                _inputData = inputData;
                _torsionLoads = torsion;
            }

            /// <summary>
            /// Running sum of -T / (Ip * G) times the grid step, with each term converted to
            /// degrees before it is added; for example T = 10, Ip * G = 5 and step 0.1 add -0.2
            /// rad, about -11.46 degrees, per point.
            /// </summary>
            private double[] CalculateTorsionTwistAngleEpure()
            {
                double[] res = new double[_pointNumber];
                double[] torsion = TorsionForce;
                double[] pInertia = _polarInertiaMoment;
                double rigidity = _rigidity;
                double step = _inputData.DrawingStep;
                var coords = _inputData.Coordinates;
                double tmp = 0;
                for (int i = 0; i < _pointNumber; i++)
                {
                    var q = (-(torsion[i] / (pInertia[i] * rigidity)) * step);
                    tmp += (Utils.RadiansToDegree(q));
                    res[i] = tmp;
                }

                return res;
            }

            /// <summary>
            /// Stress is torque divided by twist resistance; points with zero resistance are set to
            /// 0.
            /// </summary>
            private double[] CalculateTorsionStressEpure()
            {
                double[] res = new double[_pointNumber];
                double[] resist = _resistanceMoment;
                double[] torque = TorsionForce;
                for (int i = 0; i < _pointNumber; i++)
                {
                    double denom = resist[i];
                    if (denom == 0)
                    {
                        res[i] = 0;
                        continue;
                    }
                    var val = torque[i] / denom;
                    res[i] = val;
                }
                return res;
            }

            /// <summary>
            /// Torque per grid point, summed with the same shear lookup the radial and axial
            /// diagrams use.
            /// </summary>
            private double[] CalculateTorsionLoadEpure()
            {
                var res = new double[_pointNumber];

                var coords = _coordinates;
                for (int i = 0; i < _pointNumber; i++)
                {
                    double tmp = 0;
                    var x = coords[i];
                    foreach (var force in _torsionLoads)
                    {
                        tmp += force.FindShearByCoordinate(x);
                    }
                    res[i] = tmp;
                }
                return res;
            }

            /// <summary>
            /// Torque is converted with the moment unit, matching the label on the vertical axis.
            /// </summary>
            internal double[] SelectEpure(EpureTypeResult type)
            {
                var res = new double[_pointNumber];
                double[] convertFrom;
                Unit convertInto;
                Unit display;
                switch (type)
                {
                    case EpureTypeResult.TwistAngle:
                        // Twist angle is built in degrees, so it is turned back into radians
                        // here. The display conversion therefore starts from the radian unit.
                        convertInto = StandardUnits.Angle.Radian;
                        display = _displayUnits.Angle;
                        // TwistAngle stays in degrees in the cache; only this converted copy is in
                        // radians.
                        convertFrom = TwistAngle.Select(a => a * Math.PI / 180d).ToArray();
                        break;
                    case EpureTypeResult.TorsionalStress:
                        convertInto = StandardUnits.Pressure.Pascal;
                        display = _displayUnits.Stress;
                        convertFrom = TorsionStress;
                        break;
                    case EpureTypeResult.Torque:
                        convertInto = ShaftUnitsConverter.Moment;
                        display = _displayUnits.Moments;
                        convertFrom = TorsionForce;
                        break;
                    default:
                        return null;
                }
                for (int i = 0; i < convertFrom.Length; i++)
                {
                    res[i] = Unit.Convert(convertInto, display, convertFrom[i]);
                }

                return res;
            }
        }

        #region Outer Classes

        /// <summary>
        /// Turns one selected diagram into OxyPlot data: points in display units, thinned, then
        /// split into filled series of one sign each, with zero-height points added so each area
        /// closes on the axis.
        /// </summary>
        internal class EpureDisplayInformation
        {
            private readonly ShaftStrengthCalculator _calculator;

            internal List<DataPoint> Points { get; set; }
            internal EpureTypeResult CurrentEpureType;
            internal StrengthResultPlane CurrentEpurePlane;
            internal List<LineSeries> NegativeSerie { get; } = new List<LineSeries>();
            internal List<LineSeries> PositiveSerie { get; } = new List<LineSeries>();

            /// <summary>
            /// Positive areas are red and negative areas blue, both drawn with alpha 100 for line
            /// and fill.
            /// </summary>
            private OxyColor _positiveGraphLinesColour = OxyColor.FromAColor(100, OxyColors.Red);
            private OxyColor _negativeGraphLinesColour = OxyColor.FromAColor(100, OxyColors.Blue);

            /// <summary>
            /// Tracker text shows the X and Y values of the hovered point with up to two decimals.
            /// </summary>
            private string _trackerFormatString = @"({2:0.##}; {4:0.##})";
            /// <summary>
            /// Keeps every tenth point: 1000 points become indices 0, 10, ..., 990, 100 points in
            /// all.
            /// </summary>
            internal int DisplayPrecision = 10;
            private ShaftInputConverter _preparedData { get { return _calculator.PreparedData; } }

            internal string VerticalAxisName
            {
                get
                {
                    return GetNameOfVerticalAxis(CurrentEpureType);
                }
            }

            internal string HorizontalAxisName
            {
                get
                {
                    return GetNameOfHorizontalAxis();
                }
            }

            /// <summary>
            /// Order matters: points are fetched, thinned, then split into series; a null point
            /// list, meaning an empty or all-zero diagram, leaves both series lists empty.
            /// </summary>
            public EpureDisplayInformation(ShaftStrengthCalculator calculator, StrengthResultPlane plane, EpureTypeResult epureType)
            {
                _calculator = calculator;
                CurrentEpureType = epureType;
                CurrentEpurePlane = plane;
                Points = GetDataPoints(CurrentEpureType, CurrentEpurePlane);
                LigthenPointArray();
                AllocatePointsToSeries(Points);
            }

            /// <summary>
            /// Keeps only the points whose index is a multiple of DisplayPrecision; the first point
            /// is always kept.
            /// </summary>
            private void LigthenPointArray()
            {
                if (Points == null) { return; }
                var tmp = new List<DataPoint>();
                for (int i = 0; i < Points.Count; i++)
                {
                    if (i % DisplayPrecision == 0) { tmp.Add(Points[i]); }
                }

                Points = tmp;
            }

            /// <summary>
            /// Walks the points ordered by X and starts a new area series at each sign change, with
            /// zero counted as positive. Values 1, 2, -1, -3, 4 give three series: [1, 2], [-1,
            /// -3], [4]. The series are then closed on the axis, sorted into PositiveSerie or
            /// NegativeSerie by Tag, and the Tag is cleared.
            /// </summary>
            private void AllocatePointsToSeries(List<DataPoint> points)
            {
                if (points == null) { return; }
                NegativeSerie.Clear();
                PositiveSerie.Clear();
                var res = new List<LineSeries>();
                var pointsOrdered = points.OrderBy(p => p.X).ToList();
                // The first series takes the sign of the leftmost point.
                var next = pointsOrdered.First().Y >= 0;
                bool finish = false;
                for (int i = 0; i < points.Count;)
                {
                    var temp = CreateAreaSerie(next);
                    while (!finish)
                    {
                        if (i == points.Count) { break; }
                        if (i == 0)
                        {
                            temp.Points.Add(pointsOrdered[0]);
                            i++;
                            continue;
                        }
                        if (next)
                        {
                            // On a positive run, the run ends at the first negative Y.
                            finish = (next != pointsOrdered[i].Y >= 0);
                        }
                        else
                        {
                            // On a negative run, the run ends at the first Y at or above zero.
                            finish = (next == pointsOrdered[i].Y < 0);
                        }
                        if (finish) { break; }
                        temp.Points.Add(pointsOrdered[i]);
                        i++;
                    }
                    // The point that ended a run is not consumed, so it becomes the first point of
                    // the next series, which has the opposite sign.
                    finish = false;

                    if (temp.Points.Count != 0) { res.Add(temp); }
                    next = !next;
                }
                // Closing points are added before sorting into the two lists, so both lists
                // receive closed shapes.
                CloseSeries(res);
                foreach (var line in res)
                {
                    if (line.Tag.Equals("positive"))
                    {
                        PositiveSerie.Add(line);
                    }
                    else if (line.Tag.Equals("negative"))
                    {
                        NegativeSerie.Add(line);
                    }
                    line.Tag = string.Empty;
                }
            }

            /// <summary>
            /// Builds points of section max measure against display-unit coordinate, indexed by
            /// grid point; the epure type and plane are not read.
            /// </summary>
            private List<DataPoint> GetDataPointTest(EpureTypeResult epureType, StrengthResultPlane plane)
            {
                List<DataPoint> ret = new List<DataPoint>();
                var coords = _preparedData.Coordinates;
                var diameters = _preparedData.GetDiameters();
                for (int i = 0; i < _preparedData.PointNumber; i++)
                {
                    double coord = coords[i];
                    coord = Unit.Convert(ShaftUnitsConverter.Length, _preparedData.DisplayUnits.Length, coord);
                    double diam = diameters[i];
                    DataPoint newPoint = new DataPoint(coord, diam);
                    ret.Add(newPoint);
                }

                return ret;
            }

            /// <summary>
            /// Returns null when the diagram is missing or every value is exactly 0; otherwise one
            /// point per grid coordinate, with X converted into the display length unit.
            /// </summary>
            private List<DataPoint> GetDataPoints(EpureTypeResult epureType, StrengthResultPlane plane)
            {
                double[] coords = _preparedData.Coordinates;
                double[] epure = GetEpureData(epureType, plane);
                if (epure == null || !epure.ToList().Exists(it => it != 0)) { return null; }

                List<DataPoint> ret = new List<DataPoint>();
                for (int i = 0; i < _preparedData.PointNumber; i++)
                {
                    double coord = coords[i];
                    coord = Unit.Convert(ShaftUnitsConverter.Length, _preparedData.DisplayUnits.Length, coord);
                    double epur = epure[i];
                    DataPoint newPoint = new DataPoint(coord, epur);
                    ret.Add(newPoint);
                }

                return ret;
            }

            /// <summary>
            /// Radial types are taken from the selected plane's result; torsion and axial types
            /// ignore the plane; any other type leaves null.
            /// </summary>
            private double[] GetEpureData(EpureTypeResult epureType, StrengthResultPlane plane)
            {
                double[] epure = null;
                switch (epureType)
                {
                    case EpureTypeResult.ShearForce:
                    case EpureTypeResult.BendingMoment:
                    case EpureTypeResult.DeflectionAngle:
                    case EpureTypeResult.Deflection:
                    case EpureTypeResult.BendingStress:
                    case EpureTypeResult.ShearStress:
                        switch (plane)
                        {
                            case StrengthResultPlane.XY:
                                epure = _calculator.Epures_XY.SelectEpure(epureType);
                                break;
                            case StrengthResultPlane.XZ:
                                epure = _calculator.Epures_XZ.SelectEpure(epureType);
                                break;
                            case StrengthResultPlane.Summed:
                                epure = _calculator.Radial_Summed.SelectEpure(epureType);
                                break;
                        }

                        break;
                    case EpureTypeResult.TwistAngle:
                    case EpureTypeResult.TorsionalStress:
                    case EpureTypeResult.Torque:
                        epure = _calculator.TorsionEpure.SelectEpure(epureType);
                        break;
                    case EpureTypeResult.TensionStress:
                    case EpureTypeResult.TensionForce:
                        epure = _calculator.AxialEpure.SelectEpure(epureType);
                        break;
                }

                return epure;
            }

            /// <summary>
            /// Short name of the display unit that matches the diagram's quantity; an unknown type
            /// gives an empty name.
            /// </summary>
            private string GetNameOfVerticalAxis(EpureTypeResult epureType)
            {
                string name;
                var disp = _preparedData.DisplayUnits;
                switch (epureType)
                {
                    case EpureTypeResult.ShearForce:
                    case EpureTypeResult.TensionForce:
                        name = disp.Forces.ShortName;
                        break;
                    case EpureTypeResult.BendingMoment:
                    case EpureTypeResult.Torque:
                        name = disp.Moments.ShortName;
                        break;
                    case EpureTypeResult.DeflectionAngle:
                    case EpureTypeResult.TwistAngle:
                        name = disp.Angle.ShortName;
                        break;
                    case EpureTypeResult.Deflection:
                        name = disp.Deflection.ShortName;
                        break;
                    case EpureTypeResult.BendingStress:
                    case EpureTypeResult.ShearStress:
                    case EpureTypeResult.TorsionalStress:
                    case EpureTypeResult.TensionStress:
                        name = disp.Stress.ShortName;
                        break;
                    default:
                        name = string.Empty;
                        break;
                }
                return name;
            }

            private string GetNameOfHorizontalAxis()
            {
                var name = _preparedData.DisplayUnits.Length.ShortName;

                return name;
            }

            /// <summary>
            /// With fewer than two series nothing is added. Otherwise the outer ends get points at
            /// Y = 0 and every sign change gets the interpolated crossing on both neighbouring
            /// series. For [(0,1),(1,2)] and [(2,-2)]: (0,0) goes first, (2,0) last, and both
            /// series share the crossing (1.5,0).
            /// </summary>
            private void CloseSeries(List<LineSeries> series)
            {
                if (series.Count == 0 || series.Count == 1)
                {
                    return;
                }

                var first = series.First().Points.First();
                if (first.Y != 0)
                {
                    DataPoint closing = new DataPoint(first.X, 0);
                    series.First().Points.Insert(0, closing);
                }
                var last = series.Last().Points.Last();
                if (last.Y != 0)
                {
                    DataPoint closing = new DataPoint(last.X, 0);
                    series.Last().Points.Add(closing);
                }
                // Middle series get a crossing at each end, computed against the neighbouring
                // series' last or first point.
                if (series.Count >= 3)
                {
                    for (int i = 1; i < series.Count - 1; i++)
                    {
                        var prevFirst = series[i - 1].Points.Last();
                        var nextFirst = series[i + 1].Points.First();

                        series[i].Points.Insert(0, IntersectionPoint(prevFirst, series[i].Points.First()));
                        series[i].Points.Add(IntersectionPoint(series[i].Points.Last(), nextFirst));
                    }
                }

                // The first series' end and the last series' start get their crossings here; when
                // an end already holds a zero point, the interpolation gives back the same X, so
                // neighbours share one crossing.
                var toClose1 = IntersectionPoint(series.First().Points.Last(), series[1].Points.First());
                var toClose2 = IntersectionPoint(series[series.Count - 2].Points.Last(), series.Last().Points.First());
                series.First().Points.Add(toClose1);
                series.Last().Points.Insert(0, toClose2);
            }

            /// <summary>
            /// Line version of CreateAreaSerie with the same colour and tag scheme.
            /// </summary>
            private LineSeries CreateLineSerie(bool isPositive)
            {
                var res = new LineSeries { TrackerFormatString = _trackerFormatString };
                if (isPositive)
                {
                    res.Color = _positiveGraphLinesColour;
                    res.Tag = "positive";
                }
                else
                {
                    res.Color = _negativeGraphLinesColour;
                    res.Tag = "negative";
                }
                return res;
            }

            /// <summary>
            /// Tags the series positive or negative so AllocatePointsToSeries can sort it after
            /// closing; the tag is cleared afterwards.
            /// </summary>
            private AreaSeries CreateAreaSerie(bool isPositive)
            {
                var res = new AreaSeries { TrackerFormatString = _trackerFormatString };
                if (isPositive)
                {
                    res.Color = _positiveGraphLinesColour;
                    res.Fill = _positiveGraphLinesColour;
                    res.Tag = "positive";
                }
                else
                {
                    res.Color = _negativeGraphLinesColour;
                    res.Fill = _negativeGraphLinesColour;
                    res.Tag = "negative";
                }
                return res;
            }

            /// <summary>
            /// X where the straight line between two points crosses Y = 0, written for non-negative
            /// X: (2,3) and (4,-1) give 4 - 1 * (4 - 2) / (1 + 3) = 3.5. Points with the same X
            /// return that X.
            /// </summary>
            private DataPoint IntersectionPoint(DataPoint first, DataPoint next)
            {
                DataPoint zero;
                if (first.X != next.X)
                {
                    double denom = Math.Abs(next.Y) * Math.Abs(next.X);
                    denom -= (Math.Abs(next.Y) * Math.Abs(first.X));
                    denom /= (Math.Abs(next.Y) + Math.Abs(first.Y));

                    double coord = next.X - denom;
                    zero = new DataPoint(coord, 0);
                }
                else
                {
                    zero = new DataPoint(first.X, 0);
                }
                return zero;
            }
        }

        /// <summary>
        /// Extremes of one diagram with their grid index and coordinate, in calculation units and
        /// converted into display units.
        /// </summary>
        public class MinMaxRange
        {
            #region Variables

            public double Max;
            public double MaxDisplayed;
            public int MaxIndex;
            public double MaxCoordinate;

            public double Min;
            public double MinDisplayed;
            public int MinIndex;
            public double MinCoordinate;

            private readonly double[] _array;
            private readonly double[] _coords;

            #endregion

            internal Unit CalculationUnit;
            internal Unit DisplayUnit;

            public MinMaxRange() { }

            /// <summary>
            /// Stores the data and computes the extremes at once; the arrays are kept by reference.
            /// </summary>
            public MinMaxRange(double[] array, double[] coords, Unit calcUnit, Unit displayUnit)
            {
                _array = array;
                _coords = coords;
                DisplayUnit = displayUnit;
                CalculationUnit = calcUnit;
                Calculate();
            }

            private void Calculate()
            {
                // An empty array leaves every field at its default.
                var length = _array.Length;
                if (length == 0) { return; }
                // Both extremes start from index 0, the indices' default value; later points
                // replace them only when strictly larger or smaller, so the first occurrence of an
                // extreme wins.
                Max = _array[MaxIndex];
                Min = _array[MinIndex];

                for (int i = 0; i < length; i++)
                {
                    var current = _array[i];
                    if (current > Max)
                    {
                        Max = current;
                        MaxIndex = i;
                        MaxCoordinate = _coords[i];
                    }
                    if (current < Min)
                    {
                        Min = current;
                        MinIndex = i;
                        MinCoordinate = _coords[i];
                    }
                }

                // Displayed values are converted once here; changing the units afterwards does not
                // update them.
                MinDisplayed = Unit.Convert(CalculationUnit, DisplayUnit, Min);
                MaxDisplayed = Unit.Convert(CalculationUnit, DisplayUnit, Max);
            }

            /// <summary>
            /// Copies values, displayed values, units and indices from another range; null leaves
            /// this one unchanged.
            /// </summary>
            public void Assign(MinMaxRange other)
            {
                if (other == null) { return; }

                Max = other.Max;
                Min = other.Min;
                CalculationUnit = other.CalculationUnit;
                DisplayUnit = other.DisplayUnit;
                MaxDisplayed = other.MaxDisplayed;
                MinDisplayed = other.MinDisplayed;
                MaxIndex = other.MaxIndex;
                MinIndex = other.MinIndex;
            }

        }

        /// <summary>
        /// One overage notice, carrying the diagram type and plane it refers to and the text built
        /// in GenerateMessages.
        /// </summary>
        internal class ShaftStrengthMessage
        {
            internal int Index;
            internal EpureTypeResult EpureType;
            internal StrengthResultPlane Plane;
            internal string Text;

            public ShaftStrengthMessage(EpureTypeResult type, StrengthResultPlane plane, string message)
            {
                EpureType = type;
                Plane = plane;
                Text = message;
            }
        }
        #endregion

       
    }

}
