/*
 * Resolves the four symbol drawing prototype paths once, at type initialisation, under the
 * prototypes folder relative to the application directory. HasPrototypes is true only when all
 * four files exist.
 */
using System;
using System.IO;

using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
	internal class SymbolDrawingGearFile
	{
		public static String Gear { get; } = GetPrototypePath(Constants.SymbolDrawingGearFileName);
		public static String InternalGear { get; } = GetPrototypePath(Constants.SymbolDrawingGearInternalFileName);
		public static String Gearing { get; } = GetPrototypePath(Constants.SymbolDrawingGearingFileName);
		public static String InternalGearing { get; } = GetPrototypePath(Constants.SymbolDrawingGearingInternalFileName);

		public static Boolean HasPrototypes()
		{
			return File.Exists(Gear) && File.Exists(InternalGear) && File.Exists(Gearing) && File.Exists(InternalGearing);
		}

		private static String GetPrototypePath(String filePath)
		{
			return Utils.GetApplicationDirectoryPath(Path.Combine(Constants.SourcePrototypesRelativePath, filePath));
		}
	}
}
