/*
 * Wraps a WinForms timer that fires every 50 ms and raises Tick with the real elapsed milliseconds
 * since the previous tick. Its start and stop events are raised only on actual state changes.
 */
using System;
using System.Windows.Forms;

namespace TFlex.Gears.Plugin
{
	internal class AnimationTimer
	{
		private static readonly int TimerInterval = 50;
		private readonly Timer _animationTimer;
		private long _lastTick;

		public delegate void TimerDelegate(double deltaTime);

		public event TimerDelegate Tick;
		public event EventHandler OnAnimationStart;
		public event EventHandler OnAnimationStop;

		public bool Reverse { get; set; }
		public bool IsRunning { get { return _animationTimer.Enabled; } }

		public AnimationTimer()
		{
			_animationTimer = new Timer
			{
				Interval = TimerInterval
			};

			this._lastTick = DateTime.Now.Ticks;

			this._animationTimer.Tick += new EventHandler(OnTick);
		}

		public void OnTick(object sender, EventArgs e)
		{
			long now = DateTime.Now.Ticks;
			// Elapsed time comes from wall-clock ticks at 10,000 per millisecond, e.g. 520,000
			// ticks gives 52 ms, truncated to a whole number before Tick is raised.
			long deltaTicks = now - _lastTick;
			_lastTick = now;

			var deltaTime = (int)new TimeSpan(deltaTicks).TotalMilliseconds;
			if (Tick != null)
				Tick(deltaTime);
		}

		public void Start()
		{
			if (_animationTimer.Enabled == false)
			{
				_animationTimer.Start();
				if (OnAnimationStart != null)
					OnAnimationStart(this, EventArgs.Empty);
				// Resetting here makes the first delta after a restart measure from the start, not
				// from the last tick before stopping.
				this._lastTick = DateTime.Now.Ticks;
			}
		}

		public void StopIfEnabled()
		{
			if (_animationTimer.Enabled == true)
			{
				_animationTimer.Stop();
				if (OnAnimationStop != null)
					OnAnimationStop(this, EventArgs.Empty);
			}
		}
	}
}
