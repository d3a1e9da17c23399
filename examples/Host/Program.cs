using System;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin;

namespace ExampleHost
{
    /// <summary>
    /// Starts the plug-in under the example host and runs one job of jobs.md:
    ///   mono ExampleHost.exe JOB [name=value ...]
    /// Each name=value sets the panel control of that name or label; then OK is pressed, and what
    /// the job left in the document, the files it wrote, its messages and diagnostics, and the
    /// panel's labels and values as the user last saw them are printed.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: ExampleHost JOB [name=value ...]  (JOB: a command id of jobs.md, e.g. Gearing)");
                return 2;
            }

            var job = args[0];
            var inputs = args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0], pair => pair.Length > 1 ? pair[1] : "");
            using (var session = new Session(Path.Combine(Path.GetTempPath(), "gears-example-" + Guid.NewGuid().ToString("N"))))
            {
                // The host asks the plug-in first: its licence stand-in refuses, and the plug-in says so.
                if (Enum.TryParse(job, out Commands command))
                    Console.WriteLine("host runs command {0}: {1}", job, session.RunCommand(command) ? "handled" : "disabled");

                try
                {
                    var running = session.Start(job);
                    if (running != null)
                    {
                        foreach (var problem in Session.Apply(running, inputs))
                            Console.WriteLine(problem);
                        // The panel as the user last saw it: before OK closed it, or after OK if it stays open.
                        var panel = Session.DescribePanel(running);
                        Session.PressOk(running);
                        Console.WriteLine("command {0}", running.IsRunning ? "still running" : "finished");
                        if (running.IsRunning)
                            panel = Session.DescribePanel(running);
                        foreach (var line in panel)
                            Console.WriteLine("panel {0}", line);
                    }
                }
                catch (Exception e) when (Session.NeedsWpf(e))
                {
                    // The panel of this job holds WPF controls, and WPF does not run under Mono.
                    Console.WriteLine("job stopped: its panel needs WPF, which this machine does not run ({0})", e.GetBaseException().Message);
                }

                Console.Write(session.Describe());
            }

            return 0;
        }
    }
}
