/*
 * Finds the support reactions of a shaft on any number of supports by treating every support after
 * the first two as a redundant unknown and solving for it with the force method. The first two
 * supports form a simply supported base system (DoubleSupportShaft). Each extra support is
 * replaced by a unit radial force, and bending diagrams (EpureCalulator) are sampled at the
 * converter's coordinates, one for the external loads and one for each unit force.
 * ForceMethodCalculator builds compatibility equations from Mohr integrals of pairs of these
 * diagrams and solves them with Cramer's method. The roots are written to the extra supports, and
 * their forces plus the external loads then give the first two reactions; most collections are
 * built lazily, so the constructor's order of steps matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class SupportResistanceCalculator
    {
        /// <summary>
        /// Supplies the sampling coordinates, inertia moments, elastic modulus, point count and
        /// shaft length; every diagram and integral reads these through the properties below.
        /// </summary>
        private readonly ShaftStrengthCalculator.ShaftInputConverter _prepareData;
        private List<EpureCalulator> _epures;

        /// <summary>
        /// The constructor replaces this with the caller's list, so the resistances set later land
        /// on the caller's Support objects.
        /// </summary>
        private readonly List<Support> Supports = new List<Support>();


        private readonly List<ShaftLoad> _userLoads;
        /// <summary>
        /// This field and the next three stay null until their property is first read.
        /// </summary>
        private List<Support> _twoSupport;
        private List<SupportReplacedBySingleForce> _singleLoads;
        private List<ShaftLoad> _externalLoads;
        private List<SingleRod> _rods;

        internal double[] Coordinates => _prepareData.Coordinates;
        internal double[] InertiaMoment => _prepareData.InertiaMoment;
        internal double Elastity => _prepareData.MaterialPropertyE;
        private int PointNumber => _prepareData.PointNumber;

        private double MaxLength => _prepareData.ShaftLength;

        /// <summary>
        /// Number of redundant supports: four supports give 2 unknowns, while two supports give 0
        /// and the force method is skipped.
        /// </summary>
        private int DegreeOfUncertainty => Supports.Count - 2;

        /// <summary>
        /// One diagram per load case: index 0 is the external loads and index k is the unit force
        /// standing in for Supports[k + 1], so there are DegreeOfUncertainty + 1 entries and their
        /// indices match those of ForceMethodIndexHolder.
        /// </summary>
        public List<EpureCalulator> Epures
        {
            get
            {
                if (_epures == null)
                {
                    _epures = new List<EpureCalulator>();
                    for (var i = 0; i < (DegreeOfUncertainty + 1); i++)
                    {
                        _epures.Add(new EpureCalulator(this, i));
                    }
                }
                return _epures;
            }
        }

        /// <summary>
        /// The base system is always the first two supports, so at least two supports are needed or
        /// the indexing throws.
        /// </summary>
        internal List<Support> TwoSupport
        {
            get
            {
                if (_twoSupport == null)
                {
                    _twoSupport = new List<Support>();
                    _twoSupport.Add(Supports[0]);
                    _twoSupport.Add(Supports[1]);
                }
                return _twoSupport;
            }
        }

        /// <summary>
        /// Each support from index 2 on gets ForceIndex i - 1, so with five supports ForceIndex
        /// runs from 1 to 3 and maps back to Supports[ForceIndex + 1]; passing true makes each one
        /// a unit force.
        /// </summary>
        internal List<SupportReplacedBySingleForce> SingleLoads
        {
            get
            {
                if (_singleLoads == null)
                {
                    _singleLoads = new List<SupportReplacedBySingleForce>();
                    for (var i = 2; i < Supports.Count; i++)
                    {
                        _singleLoads.Add(new SupportReplacedBySingleForce(this, i-1, true));
                    }
                }

                return _singleLoads;
            }
        }

        /// <summary>
        /// Splits every user load across the rods; a null result from LoadsInRespectToRods adds
        /// nothing.
        /// </summary>
        internal List<ShaftLoad> ExternalLoads
        {
            get
            {
                if (_externalLoads == null)
                {
                    _externalLoads = new List<ShaftLoad>();

                    foreach (var userLoad in _userLoads)
                    {
                        var loads = userLoad.LoadsInRespectToRods(Rods);
                        if (loads != null)
                        {
                            _externalLoads.AddRange(loads);
                        }
                    }
                }
                return _externalLoads;
            }
        }

        /// <summary>
        /// Rods come from the first two supports only, so there is one span between them plus
        /// consoles out to the shaft ends. AddConsoleRods runs on every read, but after the first
        /// call the end rods are consoles and fail its NoConsole test, so nothing more is added.
        /// </summary>
        private List<SingleRod> Rods
        {
            get
            {
                if (_rods == null)
                {
                    _rods = CreateRods(TwoSupport);
                }
                AddConsoleRods(_rods, MaxLength);

                return _rods;
            }
        }

        /// <summary>
        /// Runs the whole calculation inside the constructor: Supports and _userLoads must be
        /// assigned before any lazy property is read, because SingleLoads, Rods and ExternalLoads
        /// depend on them.
        /// </summary>
        public SupportResistanceCalculator(ShaftStrengthCalculator.ShaftInputConverter prepareData, List<ShaftLoad> loads, List<Support> supports)
        {
            _prepareData = prepareData;

            Supports = supports;

            _userLoads = loads;
            var combinedLoads = new List<ShaftLoad>();
            // With exactly two supports the shaft is statically determinate, and the base shaft
            // alone gives the reactions.
            if (DegreeOfUncertainty != 0)
            {
                var methodCalc = new ForceMethodCalculator(this);

                var roots = methodCalc.FindRoots();


                // The roots come back in ForceIndex order, so roots[0] belongs to ForceIndex 1,
                // which is Supports[2]; each root is stored negated as that support's resistance.
                for (int i = 0; i < SingleLoads.Count; i++)
                {
                    SingleLoads[i].SetSupportResistance(-roots[i]);
                }

                // Once its resistance is known, each redundant support acts on the base shaft as a
                // real radial force opposite to that resistance.
                foreach (var loadReplacedBySingle in SingleLoads)
                {
                    var resistances = loadReplacedBySingle.GetRadialResistanceForce().LoadsInRespectToRods(Rods);
                    if (resistances != null)
                    {
                        combinedLoads.AddRange(resistances);
                    }
                }

            }

            // The base shaft carries both the external loads and the redundant reactions; the true
            // flag makes it write the first two reactions onto Supports[0] and Supports[1], and
            // the object itself is not kept.
            combinedLoads.AddRange(ExternalLoads);
            new DoubleSupportShaft(combinedLoads, TwoSupport, true);

            RecalcTotalResistance(Supports);
        }

        /// <summary>
        /// Makes one rod per pair of neighbouring supports. A support whose type is neither Movable
        /// nor Fixed does not bear load: a rod starting at one is a left console and a rod ending
        /// at one is a right console. After a left console, minusIndex is 1, so later rods store
        /// support indices that skip that point. For [other, Fixed, Movable, other] this gives
        /// LeftConsole (right 0), NoConsole (0, 1) and RightConsole (left 1).
        /// </summary>
        internal static List<SingleRod> CreateRods(List<Support> supports)
        {
            var rods = new List<SingleRod>();

            int minusIndex = 0;


            for (var i = 0; i < supports.Count-1; i++)
            {
                var startRodCoord = supports[i].Coordinate;
                var endRodCoord = supports[i+1].Coordinate;

                SingleRod.RodType type;
                int? leftIndex = 0;
                int? rightIndex = 0;
                if (supports[i].Type != SupportType.Movable && supports[i].Type != SupportType.Fixed)
                {
                    type = SingleRod.RodType.LeftConsole;
                    rightIndex = 0;
                    minusIndex = 1;
                }
                else if (supports[i + 1].Type != SupportType.Movable && supports[i + 1].Type != SupportType.Fixed)
                {
                    type = SingleRod.RodType.RightConsole;
                    leftIndex = i - minusIndex;
                }
                else
                {
                    type = SingleRod.RodType.NoConsole;
                    leftIndex = i - minusIndex;
                    rightIndex = i + 1 - minusIndex;
                }

                var rod = new SingleRod(startRodCoord, endRodCoord, type);
                rod.SupportIndexLeft = leftIndex;
                rod.SupportIndexRight = rightIndex;

                rods.Add(rod);
            }

            return rods;
        }

        /// <summary>
        /// Extends the rods to cover the shaft from 0 to shaftLength. The ends are compared with
        /// Utils.DoublesAreEqual, so an end that already lies there gets no console, and added
        /// consoles keep null support indices. A single span from 20 to 80 on a shaft of length 100
        /// gains consoles 0–20 and 80–100.
        /// </summary>
        internal static void AddConsoleRods(List<SingleRod> rods, double shaftLength)
        {
            var lastRod = rods.Last();
            var firstRod = rods.First();

            if (lastRod.Type == SingleRod.RodType.NoConsole && !Utils.DoublesAreEqual(lastRod.EndGlobalCoord, shaftLength))
            {
                var newlastRod = new SingleRod(lastRod.EndGlobalCoord, shaftLength, SingleRod.RodType.RightConsole);
                rods.Add(newlastRod);
            }

            if (firstRod.Type == SingleRod.RodType.NoConsole && !Utils.DoublesAreEqual(firstRod.StartGlobalCoord, 0))
            {
                var newFirstRod = new SingleRod(0, firstRod.StartGlobalCoord, SingleRod.RodType.LeftConsole);
                rods.Insert(0, newFirstRod);
            }

        }

        internal void RecalcTotalResistance(List<Support> supports)
        {
            foreach (var support in supports)
            {
                support.RecalcTotalResistance();
            }
        }

        /// <summary>
        /// Index 0 returns the ExternalLoads list itself, not a copy. Any other index looks up the
        /// unit force with that ForceIndex and splits it across the rods; with no match, Find
        /// returns null and the next access throws.
        /// </summary>
        internal List<ShaftLoad> GetLoadsByIndex(int index)
        {
            var shaftLoads = new List<ShaftLoad>();

            if (index == 0)
            {
                shaftLoads = ExternalLoads;
            }
            else
            {
                shaftLoads = new List<ShaftLoad>();

                var sipped = SingleLoads.Find(item => item.ForceIndex == index);

                var loads = sipped.SingleForce.LoadsInRespectToRods(Rods);
                if (loads != null)
                {
                    shaftLoads.AddRange(loads);
                }
            }
            return shaftLoads;
        }

        /// <summary>
        /// Axial second moment of a solid round section, πd⁴/64; for d = 20 it is about 7854.
        /// </summary>
        internal double InertiaCalc(double diam)
        {
            return Math.PI * Math.Pow(diam, 4) / 64;
        }

        /// <summary>
        /// Stands in for one redundant support, found as Supports[ForceIndex + 1]. It holds a
        /// radial force at that support's coordinate, of magnitude 1 when built as a unit force or
        /// the support's current resistance otherwise.
        /// </summary>
        internal class SupportReplacedBySingleForce
        {
            private readonly SupportResistanceCalculator preparedData;

            private List<SingleRod> Rods => preparedData.Rods;
            private Support InitialSupport => preparedData.Supports[ForceIndex + 1];

            internal int ForceIndex { get; }
            internal RadialForce SingleForce { get; }

            public SupportReplacedBySingleForce(SupportResistanceCalculator prep, int index, bool isSingleForce)
            {
                preparedData = prep;
                ForceIndex = index;
                var initialSupport = InitialSupport;

                var forceValue = isSingleForce ? 1 :  initialSupport.RadialResistance;
                SingleForce = new RadialForce(forceValue, initialSupport.Coordinate);
                SingleForce.LoadsInRespectToRods(Rods);
            }
            internal void SetSupportResistance(double value)
            {
                InitialSupport.SetResistance(value);
            }

            /// <summary>
            /// Gives a force opposite in sign to the support's stored resistance, meant for use
            /// after the force method has set that resistance.
            /// </summary>
            internal RadialForce GetRadialResistanceForce()
            {
                var support = InitialSupport;
                return new RadialForce(-support.RadialResistance, support.Coordinate);
            }
        }


        /// <summary>
        /// A span between two global coordinates; Length is computed once, as End minus Start, in
        /// the constructor.
        /// </summary>
        internal class SingleRod
        {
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

            public double StartGlobalCoord { get; private set; }
            public double EndGlobalCoord { get; private set; }
            public double Length { get; private set; }
            public List<ShaftLoad> UserLoads { get; private set; } = new List<ShaftLoad>();
            public List<ShaftLoad> SingleForces { get; set; } = new List<ShaftLoad>();

            /// <summary>
            /// Indices into the base supports; they stay null on consoles added by AddConsoleRods
            /// and are 0 wherever CreateRods leaves its default.
            /// </summary>
            public int? SupportIndexLeft { get; set; }
            public int? SupportIndexRight { get; set; }

            public RodType Type;

            public SingleRod(double startCoord, double endCoord, RodType type)
            {
                StartGlobalCoord = startCoord;
                EndGlobalCoord = endCoord;
                LengthCalc();
                Type = type;
            }

            private void LengthCalc()
            {
                Length = EndGlobalCoord - StartGlobalCoord;
            }
        }

        /// <summary>
        /// Bending diagram for one load case, selected by _index, computed on first read and then
        /// cached.
        /// </summary>
        internal class EpureCalulator
        {
            private readonly SupportResistanceCalculator preparedData;
            private readonly int _index;
            private DoubleSupportShaft _doubleSupportShaft;
            private List<ShaftLoad> _loadsWithResistance;
            internal double[] _bendingEpure;

            /// <summary>
            /// Builds the base shaft under this case's loads without the flag, so the shared
            /// Support objects are not changed.
            /// </summary>
            private DoubleSupportShaft DoubleSupportShaft
            {
                get
                {
                    if (_doubleSupportShaft == null)
                    {
                        var resultLoads = preparedData.GetLoadsByIndex(_index);
                        _doubleSupportShaft = new DoubleSupportShaft(resultLoads, preparedData.TwoSupport);
                    }
                    return _doubleSupportShaft;
                }
            }

            /// <summary>
            /// The diagram needs the base reactions as well as the applied loads, so both go into
            /// one list.
            /// </summary>
            private List<ShaftLoad> LoadsWithResistance
            {
                get
                {
                    if (_loadsWithResistance == null)
                    {
                        _loadsWithResistance = new List<ShaftLoad>();
                        _loadsWithResistance.AddRange(DoubleSupportShaft.SupportResist);
                        _loadsWithResistance.AddRange(DoubleSupportShaft.UserLoads);
                    }

                    return _loadsWithResistance;
                }
            }

            internal double[] BendingEpure
            {
                get
                {
                    if (_bendingEpure == null)
                    {
                        _bendingEpure = BendingEpureCalculation();
                    }
                    return _bendingEpure;
                }
            }

            internal EpureCalulator(SupportResistanceCalculator prep, int index)
            {
                preparedData = prep;
                _index = index;
            }


            /// <summary>
            /// At each sample coordinate, sums the bending contribution of every load; the result
            /// has PointNumber entries that line up by index with Coordinates.
            /// </summary>
            private double[] BendingEpureCalculation()
            {
                var coords = preparedData.Coordinates;
                var pointNumber = preparedData.PointNumber;

                var moments = new double[pointNumber];

                var loads = LoadsWithResistance;

                for (int j = 0; j < pointNumber; j++)
                {
                    var coord = coords[j];
                    var epureForce = 0d;
                    foreach (var load in loads)
                    {
                        epureForce += load.FindBendingByCoordinate(coord);
                    }
                    moments[j] = epureForce;
                }
                return moments;
            }
        }
        

        /// <summary>
        /// Builds one equation per redundant support, of the form d(i,0) + sum over j of d(i,j)·Xj
        /// = 0, where each d is a Mohr integral of diagrams i and j. With degree 2 the holders are
        /// (1,0), (1,1), (1,2) and (2,0), (2,1), (2,2).
        /// </summary>
        private class ForceMethodCalculator
        {
            private readonly SupportResistanceCalculator _preparedData;
            private List<ForceMethodIndexHolder> _allIndexHolders;

            /// <summary>
            /// A flat list of every holder from every equation, built once; lookups by index pair
            /// search it.
            /// </summary>
            private List<ForceMethodIndexHolder> AllIndexHolders
            {
                get
                {
                    if (_allIndexHolders == null)
                    {
                        _allIndexHolders = new List<ForceMethodIndexHolder>();
                        foreach (var equation in EquationSystem)
                            _allIndexHolders.AddRange(equation.SingleBendingEquation);
                    }
                    return _allIndexHolders;
                }
            }

            private List<Equation> EquationSystem { get; } = new List<Equation>();

            /// <summary>
            /// The first equation is built directly and the others are copies with FirstIndex
            /// raised, so EquationSystem ends up with degreeOfUncertainty equations.
            /// </summary>
            public ForceMethodCalculator(SupportResistanceCalculator prepData)
            {
                _preparedData = prepData;
                var degreeOfUncertainty = _preparedData.DegreeOfUncertainty;
                EquationSystem.Add(new Equation(degreeOfUncertainty, _preparedData));
                AddEquations(degreeOfUncertainty);
            }


            /// <summary>
            /// A pair involving load case 0 is computed fresh and returned each time. For other
            /// pairs, it takes the first non-null of the exact match and the swapped match, returns
            /// its cached value if it has one, and otherwise computes it.
            /// </summary>
            internal double FindHolderValueByIndices(int firstIndex, int secondIndex)
            {
                if (firstIndex == 0 || secondIndex == 0)
                {
                    var indexHolder = AllIndexHolders.Find(item => item.FirstIndex == firstIndex && item.SecondIndex == secondIndex);
                    indexHolder.MohrIntegral();
                    if (indexHolder.CalculatedValue.HasValue)
                        return indexHolder.CalculatedValue.Value;
                }
                var first = AllIndexHolders.Find(item => item.FirstIndex == firstIndex && item.SecondIndex == secondIndex);
                var second = AllIndexHolders.Find(item => item.FirstIndex == secondIndex && item.SecondIndex == firstIndex);
                var foundIndexHolder = new[] { first, second }.Distinct().Where(it => it != null).ToList().First();

                if (foundIndexHolder != null)
                {
                    if (foundIndexHolder.CalculatedValue.HasValue)
                        return foundIndexHolder.CalculatedValue.Value;
                }
                foundIndexHolder.MohrIntegral();
                return foundIndexHolder.CalculatedValue.Value;
            }

            /// <summary>
            /// Holders with SecondIndex 0 go to the right-hand side negated, and the others fill
            /// the matrix at [FirstIndex - 1, SecondIndex - 1]. With degree 1 this is d11·X1 =
            /// -d10, so X1 = -d10 / d11.
            /// </summary>
            public double[] FindRoots()
            {
                var degreeOfUncertainty = _preparedData.DegreeOfUncertainty;

                var constantValues = new double[degreeOfUncertainty];
                var valuesMatrix = new double[degreeOfUncertainty, degreeOfUncertainty];

                int i = 0;
                foreach (var equation in EquationSystem)
                {
                    foreach (var indexHolder in equation.SingleBendingEquation)
                    {
                        var calcValue = FindHolderValueByIndices(indexHolder.FirstIndex, indexHolder.SecondIndex);
                        if (indexHolder.SecondIndex == 0)
                            constantValues[indexHolder.FirstIndex - 1] = -calcValue;
                        else
                            valuesMatrix[indexHolder.FirstIndex - 1, indexHolder.SecondIndex - 1] = calcValue;
                    }

                    i++;
                }

                var calculator = new Matrix.CramersMethodCalculator(new Matrix(valuesMatrix), constantValues);

                return calculator.Roots;
            }

            /// <summary>
            /// Each copy starts from the previous equation, so FirstIndex climbs 1, 2, … up to
            /// degreeOfUncertainty. The copies are deep, so raising indices leaves earlier
            /// equations unchanged.
            /// </summary>
            private void AddEquations(int degreeOfUncertainty)
            {
                var firstEquation = EquationSystem.First();

                for (var i = 0; i < degreeOfUncertainty - 1; i++)
                {
                    var equation = firstEquation.Copy();
                    equation.AllFirstIndicesUp();
                    EquationSystem.Add(equation);
                    firstEquation = equation;
                }
            }

            /// <summary>
            /// Equation numbers are 1-based; any number below 1 returns null.
            /// </summary>
            internal ForceMethodIndexHolder GetByIndex(int equationNumber, int effectedForceNumber)
            {
                if (equationNumber < 1)
                    return null;
                return EquationSystem[equationNumber - 1].GetSingleBending(effectedForceNumber);
            }

            /// <summary>
            /// Holds one coefficient d(FirstIndex, SecondIndex); FirstIndex starts at 1,
            /// SecondIndex at 0, and CalculatedValue stays null until MohrIntegral runs.
            /// </summary>
            internal class ForceMethodIndexHolder
            {
                private SupportResistanceCalculator _prepData;
                internal int FirstIndex { get; set; } = 1;

                public ForceMethodIndexHolder(SupportResistanceCalculator prepData)
                {
                    _prepData = prepData;
                }

                public ForceMethodIndexHolder(ForceMethodIndexHolder other)
                {
                    Assign(other);
                }

                internal int SecondIndex { get; set; }
                internal double? CalculatedValue { get; private set; }

                /// <summary>
                /// Approximates the integral by summing M1·M2 / (E·I) over the sample points, using
                /// the inertia moment at each point; when both indices are equal it is a sum of
                /// squares. A zero E or inertia value makes a term infinite or NaN.
                /// </summary>
                internal void MohrIntegral()
                {
                    var inertiaMoment = _prepData.InertiaMoment;
                    var E = _prepData.Elastity;

                    var epure1 = _prepData.Epures[FirstIndex].BendingEpure;
                    var epure2 = _prepData.Epures[SecondIndex].BendingEpure;

                    var pointNumber = _prepData.PointNumber;
                    var value = 0d;

                    for (int i = 0; i < pointNumber; i++)
                    {
                        value += +epure1[i] * epure2[i] / (inertiaMoment[i] * E);
                    }
                    CalculatedValue = value;
                }

 

                /// <summary>
                /// Copies the indices and the data reference but not CalculatedValue, so a copy
                /// starts uncomputed.
                /// </summary>
                internal void Assign(ForceMethodIndexHolder other)
                {
                    _prepData = other._prepData;
                    FirstIndex = other.FirstIndex;
                    SecondIndex = other.SecondIndex;
                }

                internal void FirstIndexUp()
                {
                    FirstIndex++;
                }

                internal void SecondIndexUp()
                {
                    SecondIndex++;
                }
            }

            /// <summary>
            /// One row of the system: its holders share a FirstIndex, and their SecondIndex runs
            /// from 0 to the degree.
            /// </summary>
            private class Equation
            {
                internal List<ForceMethodIndexHolder> SingleBendingEquation { get; private set; } = new List<ForceMethodIndexHolder>();
                private SupportResistanceCalculator prepData;

                public Equation(int degree, SupportResistanceCalculator prepData)
                {
                    this.prepData = prepData;
                    CreateFirstEquation(degree);
                }

                internal ForceMethodIndexHolder GetSingleBending(int index)
                {
                    return SingleBendingEquation[index];
                }

                public Equation(Equation other)
                {
                    Assign(other);
                }

                internal void AllFirstIndicesUp()
                {
                    foreach (var holder in SingleBendingEquation)
                        holder.FirstIndexUp();
                }

                /// <summary>
                /// Starts from (1,0); each pass adds the current holder and then prepares a copy
                /// with SecondIndex raised by one. This gives degree + 1 holders with SecondIndex 0
                /// to degree, and the copy prepared on the last pass is dropped.
                /// </summary>
                private void CreateFirstEquation(int degreeOfUncertainty)
                {
                    var holder = new ForceMethodIndexHolder(prepData);
                    SingleBendingEquation.Clear();
                    for (var i = 0; i < degreeOfUncertainty + 1; i++)
                    {
                        SingleBendingEquation.Add(holder);

                        var newHolder = new ForceMethodIndexHolder(prepData);
                        newHolder.Assign(holder);
                        newHolder.SecondIndexUp();
                        holder = newHolder;
                    }
                }

                internal Equation Copy()
                {
                    return new Equation(this);
                }
                /// <summary>
                /// Makes new holder objects, so later index changes on this equation do not touch
                /// the source.
                /// </summary>
                public void Assign(Equation other)
                {
                    SingleBendingEquation.Clear();
                    foreach (var otherHolder in other.SingleBendingEquation)
                    {
                        var newHolder = new ForceMethodIndexHolder(otherHolder);
                        SingleBendingEquation.Add(newHolder);
                    }
                    prepData = other.prepData;
                }
            }
        }

        /// <summary>
        /// Reactions of a beam on the first two supports, with each load reporting its share given
        /// the support distance. SupportResist[0] is the left reaction at coord1 and [1] the right
        /// reaction at coord2, in that order because the left one is calculated first.
        /// </summary>
        internal class DoubleSupportShaft
        {
            internal readonly List<ShaftLoad> UserLoads;
            internal readonly List<ShaftLoad> SupportResist = new List<ShaftLoad>();
            private readonly List<Support> _supports;
            private readonly double coord1, coord2, supportDistance;
            public DoubleSupportShaft(List<ShaftLoad> loads, List<Support> supports, bool setValuesToSupports = false)
            {
                UserLoads = loads;
                _supports = supports;
                coord1 = _supports[0].Coordinate;
                coord2 = _supports[1].Coordinate;
                supportDistance = coord2 - coord1;

                SupportResist.Clear();
                

                CalculateLeftSupport();
                CalculateRightSupport();

                // Only the final pass in the outer constructor sets this; the diagram passes leave
                // the supports untouched.
                if (setValuesToSupports)
                {
                    _supports[0].SetResistance(-SupportResist[0].FullLoad);
                    _supports[1].SetResistance(-SupportResist[1].FullLoad);
                }
            }

            private void CalculateLeftSupport()
            {
                var value = 0.0;
                foreach (var l in UserLoads)
                {
                    value += l.FindLeftResistanceInTwoSupportShaft(supportDistance);
                }

                // The left sum is negated and the right sum is not, which follows the sign
                // convention of the values ShaftLoad returns.
                var radFocre = new RadialForce(-value, coord1);
                SupportResist.Add(radFocre);
            }

            private void CalculateRightSupport()
            {
                var value = 0.0;
                foreach (var l in UserLoads)
                {
                    value += l.FindRightResistanceInTwoSupportShaft(supportDistance);
                }

                var radFocre = new RadialForce(value, coord2);
                SupportResist.Add(radFocre);
            }

            /// <summary>
            /// Uses the same rod rules as CreateRods, but clears the given list first and refills
            /// it in place.
            /// </summary>
            public void SetCoodinatesToRods(List<SingleRod> rods, List<Support> supports)
            {
                rods.Clear();
                int minusIndex = 0;
                for (var i = 0; i < supports.Count - 1; i++)
                {
                    var startRodCoord = supports[i].Coordinate;
                    var endRodCoord = supports[i + 1].Coordinate;

                    SingleRod.RodType type;

                    int? leftIndex = 0;
                    int? rightIndex = 0;
                    if (supports[i].Type != SupportType.Movable && supports[i].Type != SupportType.Fixed)
                    {
                        type = SingleRod.RodType.LeftConsole;
                        rightIndex = 0;
                        minusIndex = 1;
                    }
                    else if (supports[i + 1].Type != SupportType.Movable && supports[i + 1].Type != SupportType.Fixed)
                    {
                        type = SingleRod.RodType.RightConsole;
                        leftIndex = i - minusIndex;
                    }
                    else
                    {
                        type = SingleRod.RodType.NoConsole;
                        leftIndex = i - minusIndex;
                        rightIndex = i + 1 - minusIndex;
                    }

                    var rod = new SingleRod(startRodCoord, endRodCoord, type);
                    rod.SupportIndexLeft = leftIndex;
                    rod.SupportIndexRight = rightIndex;

                    rods.Add(rod);
                }
            }
        }
    }
}
