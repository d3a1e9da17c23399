/*
 * Holds the identity of a shaft boolean source, made of a location, a geometry and a step id, and
 * gives it value equality so that keys built separately for the same step compare equal. GetText
 * joins the three parts into one string, and GetFragmentPrefix returns a fixed resource string.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	internal class BooleanSourceKey
	{
		#region Public Constructors
		internal StepLocation Location { get; set; }
		internal TargetGeometry Geometry { get; set; }
		internal int ProxyTypeId { get; set; }
		/// <summary>
		/// A key built with the parameterless constructor keeps -1 here until a step is assigned.
		/// </summary>
		internal int StepId { get; set; } = -1;
		public BooleanSourceKey()
		{
		}

		public BooleanSourceKey(StepLocation location, int stepId)
		{
			Location = location;
			StepId = stepId;
		}
		#endregion

		#region Internal Methods

		internal string GetFragmentPrefix()
		{
			return Properties.Resources.IDS_Shaft_RotationPrototypePrefix;
		}

		internal string GetText()
		{
			return string.Empty +
				Location.ToString() +
				Geometry.ToString() +
				StepId.ToString();
		}

		#endregion Internal Methods

		#region Public Methods

		public static bool operator ==(BooleanSourceKey first, BooleanSourceKey second)
		{
			return
				first?.Location == second?.Location &&
				first?.StepId == second?.StepId &&
				first?.Geometry == second?.Geometry;
		}

		public static bool operator !=(BooleanSourceKey first, BooleanSourceKey second)
		{
			return
				first?.Location != second?.Location ||
				first?.StepId != second?.StepId ||
				first?.Geometry != second?.Geometry;
		}

		public override bool Equals(object obj)
		{
			var key = obj as BooleanSourceKey;
			if (key == null)
			{
				return false;
			}

			return this == key;
		}

		/// <summary>
		/// XORs the hashes of the same three fields that the equality operators compare, so keys
		/// that compare equal also hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return Location.GetHashCode() ^ StepId.GetHashCode() ^ Geometry.GetHashCode();
		}

		#endregion Public Methods
	}
}
