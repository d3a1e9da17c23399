/*
 * Holds conversion values for a pinion and wheel pair. Nearly every property is a BevelDoublePair
 * with separate Pinion and Wheel values, plus one scalar Ratio and a nested HypoidParameters group
 * split by flank. Every pair and the nested group are created at construction, so a caller can
 * write Pinion or Wheel straight away and unset values read 0. The class stores values only and
 * computes none of them.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// 　　Параметры преобразования
    /// </summary>
    class BevelTregoldsСonvertibleParameters
    {
        /// <summary>
        /// Like every pair below, this starts with both members at 0. The type enforces no units or
        /// ranges, so nothing here says whether an angle is in radians or degrees.
        /// </summary>
        public BevelDoublePair LinearToothAngle { get; set; } = 
                                                    new BevelDoublePair();  
        public BevelDoublePair RotationAngleToothToSpaceLeft { get; set; } = 
                                                      new BevelDoublePair();
        public BevelDoublePair RotationAngleToothToSpaceRight { get; set; } = 
                                                      new BevelDoublePair();
        public BevelDoublePair CorrectionAlongEquivalentToothVertical { get; set; } = 
                                                    new BevelDoublePair(); 
        public BevelDoublePair TransverseModule { get; set; } =
                                                    new BevelDoublePair();
        public BevelDoublePair TransversePressureAngle { get; set; } = 
                                                      new BevelDoublePair();
        public BevelDoublePair TransversePitchDiameter { get; set; } =
                                                        new BevelDoublePair(); 
        /// <summary>
        /// This is the only scalar in the class: one value for the pair as a whole, defaulting to
        /// 0, with no pinion or wheel split.
        /// </summary>
        public double Ratio { get; set; }
        public BevelDoublePair TransversetBasicDiameter { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair TeethNumber { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair Offset { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair TransverseDa { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair TransverseDaReal { get; set; } =
                                                        new BevelDoublePair(); 
        public BevelDoublePair TransverseDf { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair ActiveDiameter { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair PitchTicknessAngle { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair BasicTicknessAngle { get; set; } =
                                                        new BevelDoublePair();
        public BevelDoublePair EquivalentPitchCircularToothThickness { get; set; } =
                                              new BevelDoublePair(); 
        public BevelDoublePair EquivalentPitchCircularSpaceThickness { get; set; } =
                                              new BevelDoublePair();

        /// <summary>
        /// Holds the values that differ between drive and coast flanks. It is created with the
        /// parent, but its public setter lets a caller replace it, null included.
        /// </summary>
        public HypoidParameters HypoidParam { get; set; } = 
                                                          new HypoidParameters();

        internal class HypoidParameters
        {
            /// <summary>
            /// Each of these pairs, for pressure angle, active diameter and basic diameter, comes
            /// in a drive and a coast version, and both members start at 0.
            /// </summary>
            public BevelDoublePair TransversePressureAngleDrive { get; set; } =
                                                          new BevelDoublePair();
            public BevelDoublePair TransversePressureAngleCoast { get; set; } =
                                                          new BevelDoublePair();
            public BevelDoublePair ActiveDiameterDrive{ get; set; } =
                                                          new BevelDoublePair();
            public BevelDoublePair ActiveDiameterCoast { get; set; } =
                                                          new BevelDoublePair();
            public BevelDoublePair TransversetBasicDiameterDrive { get; set; } =
                                                          new BevelDoublePair();
            public BevelDoublePair TransversetBasicDiameterCoast { get; set; } =
                                                          new BevelDoublePair();
        }
    }
}
