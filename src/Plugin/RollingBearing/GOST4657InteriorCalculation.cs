/*
 * Sizes the interior of a needle roller bearing from its catalogue dimensions and builds its ring
 * and roller-row parts. The constructor takes the dataset and derives a design version from its
 * designation. Calculate uses that version to decide whether there is an inner ring and a
 * separator, picks needle diameter and length from standard series, counts the needles and stores
 * the ring sizes in instance fields. GetAssembly reads those fields, so its parts are only
 * meaningful after Calculate has returned true.
 */
using System;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
	class GOST4657InteriorCalculation : RollingBearingInteriorCalculation
	{
		GOST4657Type data;

        internal int designVersion;

		bool hasInnerRing, hasSeparator, calculateAsWithSeparator;

		internal double D, d, B, r, Fw, Dw, Lw, dm;
		internal int z;
		internal double Ew, D1, D2, B1, B2, b1, b2, d1;
		public GOST4657InteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly) : base(modelData, input, assembly)
		{
			data = ModelData.AssemblyModelData.Dataset as GOST4657Type;

			string designation = data.Designation.Value;

			designVersion = Utilities.GetGOSTDesignVersion(designation);
		}

		public override bool Calculate()
		{
			// Versions 24 and 34 are the only ones with both an inner ring and a separator.
			hasInnerRing = designVersion == 7 || designVersion == 24 || designVersion == 34;

			hasSeparator = designVersion == 24 || designVersion == 25 || designVersion == 34 || designVersion == 35;

			D = data.OuterDiameter_D.Value;
			d = data.InnerDiameter_d.Value;
			B = data.Length_B.Value;
			r = data.FilletRadius_r.Value;
			Fw = data.TrackDiameter_Fw.Value;

			double kFw = 0, kd = 0;
			// A bore or Fw of 400 or more ends the calculation with false, leaving the fields set
			// above.
			if (d < 120)
				kd = 0.11;
			else if (d < 250)
				kd = 0.085;
			else if (d < 400)
				kd = 0.06;
			else
				return false;

			if (Fw < 120)
				kFw = 0.175;
			else if (Fw < 250)
				kFw = 0.145;
			else if (Fw < 400)
				kFw = 0.14;
			else
				return false;

			// With an inner ring the needle size comes from the ring section; for example, d = 50
			// and D = 62 give 0.11 * 12 = 1.32 before it is snapped to a standard diameter.
			double DwTemp = hasInnerRing ? kd * (D - d) : kFw * (D - Fw);

			double LwTemp = 0.72 * B;

			Dw = Utilities.FindNearestStandardNeedleDiameter(DwTemp);
			Lw = Utilities.FindNearestStandardNeedleLength(Dw, LwTemp);

			double[,] FwTab = StandardTables.Instance.ChermenskyNeedleBearingFw;

			dm = (D + d) * 0.5;

			double zTemp = 0;
			if (hasSeparator)
			{
				// Pitch circumference divided by a per-needle allowance; for example, dm = 56 and
				// Dw = 2 give pi * 56 / 4.1 ≈ 42.9, which rounds to 43.
				zTemp = Math.PI * dm / (1.2 * Dw + 1.7);
				z = (int)Math.Round(zTemp);

				D1 = dm + Dw;
				D2 = D1;
			}
			else
			{
				if (calculateAsWithSeparator)
				{
					zTemp = Math.PI * dm / (1.2 * Dw + 1.7);
					z = (int)Math.Round(zTemp);
				}
				else
				{
					z = GetNumberOfNeedleRollers(Fw, Dw);
					// -1 means Dw is not a tabulated diameter, so the count falls back to the
					// formula.
					if (z == -1)
					{
						zTemp = Math.PI * dm / (1.2 * Dw + 1.7);
						z = (int)Math.Round(zTemp);
					}
				}

				// The outer track equals the diameter over the needles, and its shoulder is 1.66
				// Dw smaller.
				Ew = Fw + 2 * Dw;

				D1 = Ew;
				D2 = D1 - 1.66 * Dw;
			}

			B1 = Lw + 0.2;
			B2 = 0.5 * (B - B1);

			b1 = 0.78 * B;
			b2 = 0.11 * B;

			double delta2 = 0;

			// Inner track diameter; with zero clearance this is dm - Dw.
			d1 = dm - Dw - delta2;

			return true;
		}

		/// <param name="innerNeedleRowDiameterFw">Диаметр дорожки роликов внутреннего кольца игольчатого подшипника Fw</param>
		private int GetNumberOfNeedleRollers(double innerNeedleRowDiameterFw, double needleDiameterDw)
		{
			const int EXTRA_DIMENSION_SIZE = 1;							//В таблицах в первом столбце будет хранится z

			double[,] chermenskyNeedleBearingFwTable = StandardTables.Instance.ChermenskyNeedleBearingFw;

			int needleDiameterIndex = -1, n = 0;
			double dist = double.MaxValue;

			double[] needleDiameterDwTable = new double[] { 1, 1.5, 2, 2.5, 3, 3.5, 4, 5 };		//Диаметр роликов Dw, для которых составлена таблица
			// The comparison uses double.Epsilon, so Dw must equal a listed value exactly; 2.2,
			// for example, returns -1.
			for (int i = 0; i < needleDiameterDwTable.Length; i++)
				if (Connector.Wheel.Utilities.DoublesAreEqual(needleDiameterDw, needleDiameterDwTable[i], double.Epsilon))
					needleDiameterIndex = i;

			if (needleDiameterIndex == -1)
				return -1;
			needleDiameterIndex += EXTRA_DIMENSION_SIZE;

			dist = Math.Abs(chermenskyNeedleBearingFwTable[n, needleDiameterIndex] - innerNeedleRowDiameterFw);
			// Finds the row whose Fw in this Dw column is nearest; strict less-than keeps the
			// first row on a tie.
			for (int index = 1; index < chermenskyNeedleBearingFwTable.GetLength(0); index++)
				if (Math.Abs(chermenskyNeedleBearingFwTable[index, needleDiameterIndex] - innerNeedleRowDiameterFw) < dist)
				{
					n = index;
					dist = Math.Abs(chermenskyNeedleBearingFwTable[index, needleDiameterIndex] - innerNeedleRowDiameterFw);
				}

			return (int)chermenskyNeedleBearingFwTable[n, 0];
		}

		public override bool GetAssembly()
		{
			// The outer ring is always added; its derived parameters are computed before it joins
			// the assembly.
			Ring ring = new OuterNeedleRadialRollingBearingRing()
            {
				Length_B = B,
				OuterDiameter_D = D,
				FilletRadius_r = r,

                TrackDiameter_D1 = D1,
                ShoulderDiameter_D2 = D2,
                ShoulderWidth_B2 = B2,
            };

			ring.CalculateOutParamenters();
			Assembly.Rings.Add(ring);

			if (hasInnerRing)
            {
				ring = new InnerNeedleRadialRollingBearingRing()
                {
                    Length_B = B,
                    InnerDiameter_d = this.d,
                    FilletRadius_r = this.r,

					TrackDiameter_d1 = d1,
					ShoulderWidth_b2 = b2,
					ShoulderAngle_alpha = 1.5,
                };

				ring.CalculateOutParamenters();
				Assembly.Rings.Add(ring);
            }

			// A single needle row, centred at half the ring width, with end radius Dw / 2.
			RollingBody rollingBody = new NeedleRollerBearingRow() 
            {
				RollerDiameter_Dw = Dw,
                RollerLength_Lw = Lw,
				PitchDiameter_dm = dm,
                SphereRadius_R = Dw / 2,
                OffsetX = B / 2,
                NumberOfBodiesInARow_z = z,
            };
			rollingBody.CalculateOutParamenters();
			Assembly.RollingBodies.Add(rollingBody);

			return true;
		}

		public override bool DoesInteriorExist()
		{
			return true;
		}
	}
}
