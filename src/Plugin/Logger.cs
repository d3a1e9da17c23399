/*
 * Collects integer error codes in order, duplicates included, and later maps each to text with a
 * caller-supplied function, passing non-empty results to AlertUtils.ShowError.
 */
using System;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Класс для обработки логирования ошибок.
	/// </summary>
	internal class Logger
	{
		private readonly bool _silent;
		private readonly List<int> _errorCodes = new List<int>();

		internal bool HasErrors => _errorCodes.Count > 0;

		internal Logger(bool silent = false)
		{
			_silent = silent;
		}

		internal void LogError(int code)
		{
			_errorCodes.Add(code);
		}

		public void PrintMessages(Func<int, string> codeToDescription)
		{
			// A silent logger still records codes, so HasErrors stays accurate even though nothing
			// is shown.
			if (_silent)
				return;
			foreach (int errorCode in _errorCodes)
			{
				string errorDescription = codeToDescription.Invoke(errorCode);
				if (!string.IsNullOrEmpty(errorDescription))
					AlertUtils.ShowError(errorDescription);
			}
		}
	}
}
