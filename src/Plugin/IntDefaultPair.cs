/*
 * Pairs a pinion and a gear IntDefaultParameter, both starting at 0; Assign copies each one into
 * this instance's own objects.
 */
namespace TFlex.Gears.Plugin
{
    using System;

    [Serializable]
    public class IntDefaultPair
    {
        public void Assign( IntDefaultPair other )
        {
            Pinion.Assign( other.Pinion );
            Gear.Assign( other.Gear );
        }

        public IntDefaultParameter Pinion = new IntDefaultParameter( 0 );
        public IntDefaultParameter Gear = new IntDefaultParameter( 0 );
    }
}
