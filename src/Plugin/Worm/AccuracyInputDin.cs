/*
 * Collects the DIN accuracy settings: an accuracy grade for the worm and for the wheel, a link
 * flag between them, two DIN 3967 selections and the results block. Assign copies the settings and
 * passes the results copy down to Din3967Results. LoadIntermediate only forwards computed data to
 * that results block.
 */
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
    public class AccuracyInputDin
    {
        /// <summary>
        /// Both grades default to 7, and the link flag defaults to true.
        /// </summary>
        public int AccuracyGradeWorm { get; set; } = 7;
        public int AccuracyGradeWheel { get; set; } = 7;
        public bool AccuracyGradeSameAsWorm { get; set; } = true;
        public Din3967Abmassreiche Din3967Abmassreiche { get; set; }
        public int Din3967Toleranzereiche { get; set; } = 21;
        public AccuracyDin3967ResultsInput Din3967Results { get; set; } = new AccuracyDin3967ResultsInput();
        public void Assign(AccuracyInputDin other)
        {
            AccuracyGradeWorm = other.AccuracyGradeWorm;
            AccuracyGradeWheel = other.AccuracyGradeWheel;
            AccuracyGradeSameAsWorm = other.AccuracyGradeSameAsWorm;
            Din3967Abmassreiche = other.Din3967Abmassreiche;
            Din3967Toleranzereiche = other.Din3967Toleranzereiche;
            Din3967Results.Assign(other.Din3967Results);
        }
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Din3967Results.LoadIntermediate(computedWormData);
        }
        /// <summary>
        /// Call this before recalculating so the wheel grade follows the worm grade. For example,
        /// worm grade 8 with the flag set gives wheel grade 8. With the flag cleared, the wheel
        /// grade keeps its own value.
        /// </summary>
        public void OnBeforeRecalculate()
        {
            if (AccuracyGradeSameAsWorm)
                AccuracyGradeWheel = AccuracyGradeWorm;
        }
    }
}
