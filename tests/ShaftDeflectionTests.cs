/*
 * Checks that the deflection equations, built from two support positions and the second load
 * integrals there, give zero deflection at both supports and a fixed slope.
 */
using TFlex.Gears.Plugin.Shaft;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ShaftDeflectionTests : PluginTest
    {
        [Fact]
        public void DeflectionVanishesAtBothSupports()
        {
            // Second load integrals 1.5 and 6 at the supports x = 1 and x = 3.
            var equations = new DeflectionEquations(1, 3, 1.5, 6);

            Assert.Equal(0, equations.FindDeflection(1.5, 1), 9);
            Assert.Equal(0, equations.FindDeflection(6, 3), 9);
            Assert.Equal(2.25 - 0.5, equations.FindDeflectionAngle(0.5), 9);
        }
    }
}
