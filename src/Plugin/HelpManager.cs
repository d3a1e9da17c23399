/*
 * Fills a help request with the plugin's help file and a topic. The topic is the main page or a
 * command's chapter, chosen from the running command or, when no command is running, from the
 * command selected in the host.
 */
using System;
using System.IO;
using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	///     Этот класс обслуживает вызовы справки
	/// </summary>
	internal class HelpManager
	{
		public static HelpManager Instance { get; } = new HelpManager();
		private string _helpFilePath = Utils.GetApplicationDirectoryPath(Constants.HelpFileName);
		/// <summary>
		/// Topic id of the main page.
		/// </summary>
		private int _defaultChapterId = 1;

		private HelpManager() { }

		internal void OpenHelp(LorroRex plugin, HelpWindowOpeningEventArgs args)
		{
			// Without the file, args are left unchanged and the host's default help applies.
			if (!File.Exists(_helpFilePath))
			{
				return;
			}

			var command = plugin.CurrentCommand;
			if (command == Commands.ShowHelp)
			{
				ShowMainPage(args);
				return;
			}

			if (command != Commands.End)
			{
				ShowCommandChapter(args, command);
				return;
			}

			// Commands.End here means no command is running. Only this plugin's positive command
			// ids are then handled, and unknown ids get the main page.
			if (plugin.ID == args.SelectedCommandAppId && args.SelectedCommandId > 0)
			{
				if (Enum.IsDefined(typeof(Commands), args.SelectedCommandId))
				{
					ShowCommandChapter(args, (Commands)args.SelectedCommandId);
				}
				else
				{
					ShowMainPage(args);
				}
			}
		}

		public void ShowHelp()
		{
			Application.ShowHelp();
		}

		private void ShowMainPage(HelpWindowOpeningEventArgs args)
		{
			args.HelpFilePath = _helpFilePath;
			args.HelpTopic = new IntPtr(_defaultChapterId);
		}

		private void ShowCommandChapter(HelpWindowOpeningEventArgs args, Commands command)
		{
			args.HelpFilePath = _helpFilePath;
			// The chapter id is the command's value times 100, for example a command of value 3
			// opens topic 300.
			args.HelpTopic = new IntPtr(100 * (int)command);
		}
	}
}
