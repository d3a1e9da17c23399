using System.Linq;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class KeyJointJobTests : JobTest
    {
        [Fact]
        public void HostFindsTheCommandDisabledWithoutALicence()
        {
            Assert.False(Session.RunCommand(Commands.KeyJoint));
        }
    }
}
