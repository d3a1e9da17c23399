/*
 * Holds the GOST backlash norm inputs for a bevel gear pair. These are a minimum backlash value, a
 * summed value, and three alternative pairs of pinion/gear values, one pair for each way of
 * stating normal backlash. AssignDefaults loads all of them from the Backlash member of a
 * BevelStandardAccuracyParameters object, and Assign copies just ChosenParams. LoadIntermediate
 * marks the pairs not selected by ChosenParams unused.
 */
using TFlex.Model.Units;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Bevel
{
	public class BevelAccuracyGostBacklashNorms
	{
		/// <summary>
		/// Chooses which of the three pair groups in regions 4, 5 or 6 is the input; JnminParam and
		/// Esumm are never affected by it.
		/// </summary>
		public BevelAccuracyGostBacklashChosenParams ChosenParams { get; set; }

		[XmlElement(ElementName = "JnminParam2")]
		public DoubleDefaultUnitParameter JnminParam { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Micrometer);

		#region 3. Normal backlash in the calculating plane

		[XmlElement(ElementName = "Esumm2")]
		public DoubleDefaultUnitParameter Esumm { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Micrometer);
		#endregion

		#region 4. Normal backlash expressed by shortest arc length

		[XmlElement(ElementName = "Escs2")]
		public DoubleDefaultUnitPair Escs { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		[XmlElement(ElementName = "TH2")]
		public DoubleDefaultUnitPair TH { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);
		#endregion

		#region 5. Normal backlash measured at outer end of teeth

		[XmlElement(ElementName = "EscseOuter2")]
		public DoubleDefaultUnitPair EscseOuter { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		[XmlElement(ElementName = "THsceOuter2")]
		public DoubleDefaultUnitPair THsceOuter { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);
		#endregion

		#region 6. Designed normal backlash measured at outer end of teeth

		[XmlElement(ElementName = "EssxMeasured2")]
		public DoubleDefaultUnitPair EssxMeasured { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		[XmlElement(ElementName = "THsxMeasured2")]
		public DoubleDefaultUnitPair THsxMeasured { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);
		#endregion



		internal void Assign(BevelAccuracyGostBacklashNorms other)
		{
			ChosenParams = other.ChosenParams;
		}

		/// <summary>
		/// Reads everything through the Backlash member, so that member must be non-null or the
		/// first access throws.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParameters accuracyAnalysisGost)
		{
			var backlash = accuracyAnalysisGost.Backlash;
			JnminParam.Load(backlash.jnminParam);
			Esumm.Load(backlash.Esumm);
			Escs.Load(backlash.Escs);
			TH.Load(backlash.TH);
			EscseOuter.Load(backlash.Escse_Outer);
			THsceOuter.Load(backlash.THsce_Outer);
			EssxMeasured.Load(backlash.Essx_Measured);
			THsxMeasured.Load(backlash.THsx_Measured);
		}

		/// <summary>
		/// Handles incompatible input results
		/// </summary>
		public void LoadIntermediate()
		{
			// Each case keeps its own two pairs and marks the other four unused; for example,
			// EsceAndTsce keeps EscseOuter and THsceOuter. A value matched by no case marks
			// nothing.
			switch (ChosenParams)
			{
				case BevelAccuracyGostBacklashChosenParams.EscsAndTsc:
					foreach (var unused in new[] { EscseOuter, THsceOuter, EssxMeasured, THsxMeasured })
					{
						unused.MarkUnused();
					}
					break;

				case BevelAccuracyGostBacklashChosenParams.EsceAndTsce:
					foreach (var unused in new[] { Escs, TH, EssxMeasured, THsxMeasured })
					{
						unused.MarkUnused();
					}
					break;

				case BevelAccuracyGostBacklashChosenParams.EssxAndTsx:
					foreach (var unused in new[] { Escs, TH, EscseOuter, THsceOuter })
					{
						unused.MarkUnused();
					}
					break;
			}
		}




	}
}
