/*
 * When normal assembly probing fails, loads the requested assembly from this assembly's own
 * folder, matching by simple name plus .dll.
 */
using System;
using System.Reflection;

namespace TFlex.Gears.Plugin
{
	internal class AssemblyResolver
	{
		private static string _folder;

		public static void Initialize()
		{
			// A set folder means the handler is already subscribed.
			if (_folder != null)
				return;
			_folder = System.IO.Path.GetDirectoryName(typeof(AssemblyResolver).Assembly.Location) + System.IO.Path.DirectorySeparatorChar;
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolve);
		}

		private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
		{
			try
			{
				string name = new AssemblyName(args.Name).Name;
				string path = _folder + name + ".dll";
				if (System.IO.File.Exists(path))
				{
					return Assembly.LoadFrom(path);
				}
			}
			catch (Exception) { }
			// Returning null lets probing fail as usual.
			return null;
		}
	}
}
