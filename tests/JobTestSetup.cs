using System;
using System.IO;
using ExampleHost;
using Xunit;

// The host stand-in keeps its documents and plug-ins in static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// A test of a job runs it under the example host, in a session of its own.
    /// </summary>
    public abstract class JobTest : IDisposable
    {
        protected JobTest()
        {
            Session = new Session(Path.Combine(Path.GetTempPath(), "gears-tests-" + Guid.NewGuid().ToString("N")));
        }

        protected Session Session { get; }

        public void Dispose() => Session.Dispose();
    }

    /// <summary>
    /// A test of the plug-in's code without a job still runs after the host has loaded the
    /// plug-in, as it has before any command: the settings' first-run upgrade reads the plug-in's
    /// edition.
    /// </summary>
    public abstract class PluginTest
    {
        static PluginTest() => new Session(Path.Combine(Path.GetTempPath(), "gears-tests-" + Guid.NewGuid().ToString("N"))).Dispose();
    }
}
