/*
 * Holds three translations and three rotations, one of each per axis, which the transformation
 * helpers turn into move and rotate steps. The axis-keyed methods add to or overwrite a single
 * component chosen by LeadingAxis. The reset methods set groups of components to zero. The +
 * operator builds a new instance whose components are the sums of the operands' components.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin
{
	public class Transformations
	{
		public double XAxisTranslation { get; set; }
		public double YAxisTranslation { get; set; }
		public double ZAxisTranslation { get; set; }

		public double XAxisRotation { get; set; }
		public double YAxisRotation { get; set; }
		public double ZAxisRotation { get; set; }

		/// <summary>
		/// Copies all six values into this instance, so later changes to other do not affect it. A
		/// null other throws before any value is copied.
		/// </summary>
		public void Assign(Transformations other)
		{
			XAxisTranslation = other.XAxisTranslation;
			YAxisTranslation = other.YAxisTranslation;
			ZAxisTranslation = other.ZAxisTranslation;

			XAxisRotation = other.XAxisRotation;
			YAxisRotation = other.YAxisRotation;
			ZAxisRotation = other.ZAxisRotation;
		}

		/// <summary>
		/// Accumulates rather than overwrites: an X rotation of 30 followed by AddRotation(15, X)
		/// gives 45. An axis value outside X, Y and Z changes nothing.
		/// </summary>
		public void AddRotation(double value_deg, LeadingAxis axis)
		{
			switch (axis)
			{
				case LeadingAxis.X:
					XAxisRotation += value_deg;
					return;

				case LeadingAxis.Y:
					YAxisRotation += value_deg;
					return;

				case LeadingAxis.Z:
					ZAxisRotation += value_deg;
					return;
			}
		}

		public void AddTranslation(double value_mm, LeadingAxis axis)
		{
			switch (axis)
			{
				case LeadingAxis.X:
					XAxisTranslation += value_mm;
					return;

				case LeadingAxis.Y:
					YAxisTranslation += value_mm;
					return;

				case LeadingAxis.Z:
					ZAxisTranslation += value_mm;
					return;
			}
		}

		/// <summary>
		/// Overwrites: SetTranslation(5, Y) after a Y translation of 10 leaves 5. Unlike
		/// AddTranslation, the previous value is discarded.
		/// </summary>
		public void SetTranslation(double value_mm, LeadingAxis axis)
		{
			switch (axis)
			{
				case LeadingAxis.X:
					XAxisTranslation = value_mm;
					return;

				case LeadingAxis.Y:
					YAxisTranslation = value_mm;
					return;

				case LeadingAxis.Z:
					ZAxisTranslation = value_mm;
					return;
			}
		}

		public void SetRotation(double value_deg, LeadingAxis axis)
		{
			switch (axis)
			{
				case LeadingAxis.X:
					XAxisRotation = value_deg;
					return;

				case LeadingAxis.Y:
					YAxisRotation = value_deg;
					return;

				case LeadingAxis.Z:
					ZAxisRotation = value_deg;
					return;
			}
		}

		public void ResetRotations()
		{
			XAxisRotation = 0;
			YAxisRotation = 0;
			ZAxisRotation = 0;
		}

		public void ResetTranslations()
		{
			XAxisTranslation = 0;
			YAxisTranslation = 0;
			ZAxisTranslation = 0;
		}

		/// <summary>
		/// Equivalent to calling ResetRotations and then ResetTranslations.
		/// </summary>
		public void Reset()
		{
			XAxisRotation = 0;
			YAxisRotation = 0;
			ZAxisRotation = 0;
			XAxisTranslation = 0;
			YAxisTranslation = 0;
			ZAxisTranslation = 0;
		}

		/// <summary>
		/// Returns a new object and leaves both operands unchanged. For example, X translations of
		/// 1 and 2 give 3. Rotations are also added axis by axis. A null operand throws.
		/// </summary>
		public static Transformations operator +(Transformations first, Transformations second) => new Transformations()
		{
			XAxisTranslation = first.XAxisTranslation + second.XAxisTranslation,
			YAxisTranslation = first.YAxisTranslation + second.YAxisTranslation,
			ZAxisTranslation = first.ZAxisTranslation + second.ZAxisTranslation,
			XAxisRotation = first.XAxisRotation + second.XAxisRotation,
			YAxisRotation = first.YAxisRotation + second.YAxisRotation,
			ZAxisRotation = first.ZAxisRotation + second.ZAxisRotation,
		};
	}
}
