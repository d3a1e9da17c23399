/*
 * Small data holders for the wheel plugin: 2D preview profiles made of point lists, per-slot
 * connection flags, a set-like list of connected disk ids, and a list of command element ids. Each
 * Assign replaces the target's list with a new list built from the source, so later adds or
 * removes on one instance do not change the other.
 */
using System;
using System.Collections.Generic;
using TFlex.Drawing;

namespace TFlex.Gears.Plugin.Wheel
{
	public class PreviewGraphics2DInput
	{
        public List<PreviewProfile2D> Profiles = new List<PreviewProfile2D>();

        /// <summary>
        /// The new list holds new profile objects, each with a copy of the matching profile's point
        /// list.
        /// </summary>
        public void Assign(PreviewGraphics2DInput other)
        {
			List<PreviewProfile2D> source = other.Profiles;
			Profiles = new List<PreviewProfile2D>(source.Count);
			for (int i = 0; i < source.Count; i++)
			{
				Profiles.Add(new PreviewProfile2D());
				Profiles[i].Assign(source[i]);
			}
        }
	}

	public class PreviewProfile2D
	{
        public List<Point> Points = new List<Point>();
        public void Assign(PreviewProfile2D other)
        {
			Points = new List<Point>(other.Points);
        }
    }

	public class ConnectedSlots
	{
		public List<bool> AreSlotsConnected { get; set; } = new List<bool>();

		public void Assign(ConnectedSlots other)
		{
			AreSlotsConnected = new List<bool>(other.AreSlotsConnected);
		}
	}

	public class ConnectedDisks
	{
		public List<int> ConnectedDiskIds { get; set; } = new List<int>();

		/// <summary>
		/// Linear search from the front; returns the first position of id, or -1 when id is absent
		/// or the list is empty.
		/// </summary>
		public int GetIdIndex(int id)
		{
			for (int i = 0; i < ConnectedDiskIds.Count; i++)
			{
				if (ConnectedDiskIds[i] == id)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Skips ids already present, so the list holds each id at most once as long as it is
		/// filled only through Add.
		/// </summary>
		public void Add(int diskId)
		{
			if (GetIdIndex(diskId) != -1)
			{
				return;
			}
			ConnectedDiskIds.Add(diskId);
		}

		/// <summary>
		/// An unknown id is ignored rather than treated as an error.
		/// </summary>
		public void Remove(int diskId)
		{
			int idIndex = GetIdIndex(diskId);

			if (idIndex == -1)
			{
				return;
			}
			ConnectedDiskIds.RemoveAt(idIndex);
		}

		public void Assign(ConnectedDisks other)
		{
			ConnectedDiskIds = new List<int>(other.ConnectedDiskIds);
		}
	}

	public class ConnectedCommandIDs
	{
		public List<UInt64> CommandElementIds { get; set; } = new List<UInt64>();
	}
}
