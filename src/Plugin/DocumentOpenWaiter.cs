/*
 * Polls the application's active document on a WinForms timer until it is the document at the
 * given path, then calls back once with that document. Run starts or restarts polling every 100
 * ms. OnTick gives up after 5000 ms unless WaitForever is set. On the first tick where the active
 * document is undisposed and has a matching file name, it stops the timer and invokes the
 * callback.
 */
using System;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	class DocumentOpenWaiter
	{
		private const int TimerIntervalInMs = 100;
		private const int MaxWaitTimeInMs = 5000;

        private readonly System.Windows.Forms.Timer _timer;
        private readonly string _documentPath;
        private readonly Action<Document> _callback;
        private long _startTick;
        internal bool WaitForever { get; set; }

        public DocumentOpenWaiter(string documentFullPath, Action<Document> callback)
		{
            _timer = new System.Windows.Forms.Timer {Interval = TimerIntervalInMs};
            _documentPath = documentFullPath;
            _callback = callback;

            _timer.Tick += OnTick;
        }

	    internal void Run()
        {
            if (string.IsNullOrEmpty(_documentPath))
				return;
			if(_timer.Enabled)
				_timer.Stop();
            // Each Run resets the start time, so the 5000 ms limit counts from the latest call.
            _startTick = DateTime.Now.Ticks;
            _timer.Start();
        }
	
        private void OnTick(object sender, EventArgs e)
        {
            if (!WaitForever)
			{
				TimeSpan timeOfWaiting = new TimeSpan(DateTime.Now.Ticks - _startTick);
				if (timeOfWaiting.TotalMilliseconds > MaxWaitTimeInMs)
				{
                    if(_timer.Enabled)
                        _timer.Stop();
                    return;
				}
            }

            Document document = Application.ActiveDocument;
			// FileName must equal the path exactly, because string != is ordinal and
			// case-sensitive; a difference in case or separators keeps the timer waiting.
			if (document == null || document.IsDisposed || document.FileName != _documentPath)
				return;
            _timer.Stop();
            _callback?.Invoke(document);
        }
    }
}
