/*
 * Builds numbered .grb file paths in a folder and copies a source file to the first free one.
 */
using System.IO;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class FileCopyUtils
	{
		public static string Copy(string targetFolder, string fileName, string source)
		{
			string generatedPath = GeneratePath(targetFolder, fileName);
			if (!File.Exists(generatedPath))
			{
				File.Copy(source, generatedPath);
			}
			return generatedPath;
		}

		public static string GeneratePath(string folder, string baseName)
		{
			string originName = Path.Combine(folder, baseName);
			// Tries name1.grb, name2.grb and so on up to 999999; if gear1.grb exists, "gear"
			// yields gear2.grb. When all are taken, a GUID suffix is used.
			for (int i = 1; i < 1000000; i++)
			{
				string path = $"{originName}{i}.grb";
				if (!File.Exists(path))
				{
					return path;
				}
			}
			return $"{originName}{System.Guid.NewGuid()}.grb";
		}

		public static string GenerateTempPath(string folder)
		{
			return Path.Combine(folder, System.Guid.NewGuid().ToString()) + ".grb";
		}
	}
}
