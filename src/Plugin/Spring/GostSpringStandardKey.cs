/*
 * Key pairing a spring class with a grade. Two keys are equal when both enum values match, and the
 * hash XORs the two enum hashes so equal keys hash alike, which lets the key work in hashed
 * collections. GetText renders both values as text. StandardTables reads the pair to pick one
 * table.
 */
namespace TFlex.Gears.Plugin.Spring
{
    internal class GostSpringStandardKey
    {
        #region Fields

        public GostSpringClass Class { get; set; }

        public GostSpringGrade Grade { get; set; }
        #endregion

        #region Constructor

        public GostSpringStandardKey(GostSpringClass @class, GostSpringGrade grade)
        {
            @Class = @class;
            Grade = grade;
        }
        #endregion

        #region Helpers

        internal string GetText()
        {
            return $"Class:{this.Class} Grade:{this.Grade}";
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a GostSpringStandardKey, including null, compares unequal.
            if (obj == null || !(obj is GostSpringStandardKey key)) return false;

            return this.Class == key.Class && this.Grade == key.Grade;
        }

        public override int GetHashCode()
        {
            return this.Class.GetHashCode() ^ this.Grade.GetHashCode();
        }

        #endregion
    }
}
