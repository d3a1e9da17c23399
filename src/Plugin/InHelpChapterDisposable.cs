using System;

namespace TFlex.Gears.Plugin
{
	// this class is an IDisposable for command's code body. It is created upon entering body
	// and disposed upon leaving body. Its constructor and Dispose notify Plugin about help chapter modification.
	internal class InHelpChapterDisposable : IDisposable
	{
		private readonly LorroRex _plugin;
		/// <summary>
		/// Use in a using block so that OnCommandExit runs even when the command body throws.
		/// </summary>
		public InHelpChapterDisposable(LorroRex plugin, Commands id)
		{
			_plugin = plugin;
			plugin.OnCommandEnter(id);
		}

		public void Dispose()
		{
			_plugin.OnCommandExit();
		}
	}
}
