// Stand-in for the CAD host: the main window with its ribbon and status bar. Nothing is drawn; the
// ribbon keeps its tabs and the status bar its prompt and progress.
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class MainWindow
    {
        public RibbonBar RibbonBar { get; } = new RibbonBar();

        public StatusBar StatusBar { get; } = new StatusBar();
    }

    public class RibbonBar
    {
        private readonly List<RibbonTab> _tabs = new List<RibbonTab>();
        private readonly List<string> _stateFiles = new List<string>();

        public IEnumerable<RibbonTab> Tabs => _tabs;

        /// <summary>Remembers a saved ribbon layout to apply; the stand-in has no layout to change.</summary>
        public void LoadTabsFromFile(string path)
        {
            _stateFiles.Add(path);
        }

        internal void AddTab(RibbonTab tab)
        {
            _tabs.RemoveAll(t => t.GUID == tab.GUID);
            _tabs.Add(tab);
        }
    }

    public class RibbonTab
    {
        public RibbonTab(Guid guid, string name, int[] commandIds)
        {
            GUID = guid;
            Name = name;
            CommandIds = commandIds ?? new int[0];
        }

        public Guid GUID { get; }

        public string Name { get; }

        public IReadOnlyList<int> CommandIds { get; }

        public bool Visible { get; set; } = true;
    }

    public class StatusBar
    {
        private bool _locked;

        public string Prompt { get; set; } = string.Empty;

        public uint ProgressTotal { get; private set; }

        public uint ProgressStep { get; private set; }

        public uint ProgressPosition { get; private set; }

        public bool InProgress { get; private set; }

        public void StartProgress(uint total, uint step)
        {
            ProgressTotal = total;
            ProgressStep = step;
            ProgressPosition = 0;
            InProgress = true;
        }

        /// <summary>Moves the bar by one step unless locked.</summary>
        public void StepProgress()
        {
            if (InProgress && !_locked)
                ProgressPosition = Math.Min(ProgressTotal, ProgressPosition + ProgressStep);
        }

        public void LockProgress()
        {
            _locked = true;
        }

        public void UnlockProgress()
        {
            _locked = false;
        }

        public void EndProgress()
        {
            InProgress = false;
            _locked = false;
        }
    }
}
