/*
 * Computes section properties of a spoke cross-section for four shapes. The constructor stores the
 * dimensions and fixes Area once, while the moduli and moments of inertia are recomputed from the
 * stored dimensions on every call. Length and Width give the main rectangle or ellipse, and the
 * perpendicular pair gives the second bar of the T and X shapes. A shape value missing from a
 * switch leaves Area at 0 and makes each getter return 0.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
	internal class Section
	{
		private SpokeSection SpokeSection { get; set; }
		private double Length { get; set; }
		private double Width { get; set; }
		private double Rounding { get; set; }
		private double PerpendicularLength { get; set; }
		private double PerpendicularWidth { get; set; }

		public double Area { get; set; }

		public Section(SpokeSection spokeSection, double length, double width, double rounding, double perpendicularLength, double perpendicularWidth)
		{
			SpokeSection = spokeSection;
			Length = length;
			Width = width;
			Rounding = rounding;
			PerpendicularLength = perpendicularLength;
			PerpendicularWidth = perpendicularWidth;
			// Area has a public setter and is never recomputed, so a value assigned later replaces
			// the formula result.
			switch (spokeSection)
			{
				case SpokeSection.Parallelogram:
					Area = length * width;
					break;
				case SpokeSection.Ellipse:
					// With length 2 and width 1 this gives π/2, so length and width act as
					// full diameters here, as in the ellipse moduli below.
					Area = (Math.PI * length * width / 4);
					break;
				case SpokeSection.TSection:
					// Flange plus web, with the web lying fully below the flange as in the centroid
					// and inertia formulas; e.g. 10x2 flange and 8x2 web give 20 + 2*8 =
					// 36.
					Area = ((length * width) + (perpendicularWidth * perpendicularLength));
					break;
				case SpokeSection.XSection:
					// The bars overlap in a Width by PerpendicularWidth patch, so only the cross
					// bar's part outside the main bar is added; e.g. 10x2 and 8x2 give 20 +
					// 2*(8-2) = 32.
					Area = ((length * width) + (perpendicularWidth * (perpendicularLength - width)));
					break;
			}
		}

		public double GetZSecantModulus(SpokeSectionPart spokeSectionPart)
		{
			switch (SpokeSection)
			{
				case SpokeSection.Parallelogram:
					return Width * Math.Pow(Length, 3) / 6;
				case SpokeSection.Ellipse:
					return Math.PI * Width * Math.Pow(Length, 2) / 32;
				case SpokeSection.TSection:
					// e is the centroid's distance from the flange's outer edge: the flange
					// centroid sits at Width/2 and the web's at Width + PerpendicularLength/2,
					// weighted by area; e.g. a 10x2 flange and 8x2 web give (40 + 16*12)/72 ≈
					// 3.22.
					double e = (Length * Math.Pow(Width, 2) + PerpendicularWidth * PerpendicularLength * (2 * Width + PerpendicularLength)) / (2 * (Length * Width + PerpendicularLength * PerpendicularWidth));
					// f is the inertia about that centroid by the parallel-axis rule, the same
					// value as GetZMomentOfInertia; for the example, 92 + 98.8 + 123.5 ≈ 314.
					double f = (Length * Math.Pow(Width, 3) + PerpendicularWidth * Math.Pow(PerpendicularLength, 3)) / 12 + Length * Width * Math.Pow(e - Width / 2, 2) + PerpendicularWidth * PerpendicularLength * Math.Pow(PerpendicularLength / 2 + Width - e, 2);
					// The T centroid is off-centre, so Top divides by e (314/3.22 ≈ 97.5), and any
					// other part divides by the distance to the web's far end (314/6.78 ≈ 46.4).
					if (spokeSectionPart == SpokeSectionPart.Top)
					{
						return f / e;
					}
					return f / (PerpendicularLength + Width - e);
				case SpokeSection.XSection:
					// Equals GetZMomentOfInertia for the X shape divided by PerpendicularLength/2.
					return (PerpendicularWidth * Math.Pow(PerpendicularLength, 3) + (Length - PerpendicularWidth) * Math.Pow(Width, 3)) / (6 * PerpendicularLength);
				default:
					return 0;
			}
		}

		public double GetYSecantModulus()
		{
			switch (SpokeSection)
			{
				case SpokeSection.Parallelogram:
					return Length * Math.Pow(Width, 3) / 6;
				case SpokeSection.Ellipse:
					return Math.PI * Length * Math.Pow(Width, 2) / 32;
				case SpokeSection.TSection:
					// The T and X results here equal the matching GetYMomentOfInertia values
					// divided by Length/2.
					return (PerpendicularLength * Math.Pow(PerpendicularWidth, 3) + Width * Math.Pow(Length, 3)) / (6 * Length);
				case SpokeSection.XSection:
					return (Width * Math.Pow(Length, 3) + ((PerpendicularLength - Width) * Math.Pow(PerpendicularWidth, 3))) / (6 * Length);
				default:
					return 0;
			}
		}

		public double GetZMomentOfInertia()
		{
			switch (SpokeSection)
			{
				case SpokeSection.Parallelogram:
					return Width * Math.Pow(Length, 3) / 12;
				case SpokeSection.Ellipse:
					return Math.PI * Width * Math.Pow(Length, 3) / 64;
				case SpokeSection.TSection:
					double e = (Length * Math.Pow(Width, 2) + PerpendicularWidth * PerpendicularLength * (2 * Width + PerpendicularLength)) / (2 * (Length * Width + PerpendicularLength * PerpendicularWidth));
					return (Length * Math.Pow(Width, 3) + PerpendicularWidth * Math.Pow(PerpendicularLength, 3)) / 12 + Length * Width * Math.Pow(e - Width / 2, 2) + PerpendicularWidth * PerpendicularLength * Math.Pow(PerpendicularLength / 2 + Width - e, 2);
				case SpokeSection.XSection:
					return (PerpendicularWidth * Math.Pow(PerpendicularLength, 3) + (Length - PerpendicularWidth) * Math.Pow(Width, 3)) / 12;
				default:
					return 0;
			}
		}

		public double GetYMomentOfInertia()
		{
			switch (SpokeSection)
			{
				case SpokeSection.Parallelogram:
					return Length * Math.Pow(Width, 3) / 12;
				case SpokeSection.Ellipse:
					return Math.PI * Length * Math.Pow(Width, 3) / 64;
				case SpokeSection.TSection:
					return (PerpendicularLength * Math.Pow(PerpendicularWidth, 3) + Width * Math.Pow(Length, 3)) / 12;
				case SpokeSection.XSection:
					return (Width * Math.Pow(Length, 3) + (PerpendicularLength - Width) * Math.Pow(PerpendicularWidth, 3)) / 12;
				default:
					return 0;
			}
		}
	}
}
