/*
 * Checks that the plugin's help opens the file named by Constants.HelpFileName. The ShowHelp
 * command opens it at topic 1, and asking help for a single command opens the topic numbered 100
 * times that command's value.
 */
using System;
using System.IO;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ShowHelpJobTests : JobTest
    {
        [Fact]
        public void HelpOpensTheHelpFileAtItsMainPage()
        {
            Session.Start("ShowHelp");

            var help = Application.ShownHelp;
            Assert.NotNull(help);
            Assert.Equal(Constants.HelpFileName, Path.GetFileName(help.HelpFilePath));
            // The path must lead to a file that exists, not only end in the right name.
            Assert.True(File.Exists(help.HelpFilePath));
            Assert.Equal(new IntPtr(1), help.HelpTopic);
        }

        [Fact]
        public void HelpOfAChosenCommandOpensItsChapter()
        {
            var help = Application.OpenHelp(Session.Plugin.ID, (int)Commands.KeyJoint);

            Assert.Equal(Constants.HelpFileName, Path.GetFileName(help.HelpFilePath));
            Assert.Equal(new IntPtr(100 * (int)Commands.KeyJoint), help.HelpTopic);
        }
    }
}
