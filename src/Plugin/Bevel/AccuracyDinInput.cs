/*
 * Holds the DIN accuracy inputs for a bevel gear pair. These are the grades for pinion and wheel,
 * two DIN 3967 selections, and two groups of result values stored as unit-tagged pinion/gear pairs
 * or single parameters. AssignDefaults fills both result groups from a
 * BevelStandardAccuracyParametersDin object, and Assign copies the user's choices from another
 * instance. LoadIntermediate reconciles the inputs before use, so it should run after the grades
 * and ChosenParams are set: it overwrites the wheel grade and marks the unchosen DIN 3967 value
 * unused.
 */
using TFlex.Model.Units;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Bevel
{
	/// <summary>
	/// Top-level DIN input object; both result groups are created when the object is constructed,
	/// so callers can call their methods without creating them first.
	/// </summary>
	public class AccuracyDinInput
	{
		public int AccuracyGradePinion { get; set; } = 7;

		public int AccuracyGradeWheel { get; set; } = 7;

		/// <summary>
		/// When true, LoadIntermediate copies the pinion grade over the wheel grade, so a stored
		/// AccuracyGradeWheel value has no effect.
		/// </summary>
		public bool AccuracyGradeSameAsPinion { get; set; } = true;

		public int Din3967Toleranzereiche { get; set; } = 21;

		public Din3967Abmassreiche Din3967Abmassreiche { get; set; }

		public AccuracyDin3965ResultsInput Din3965Results { get; set; } = new AccuracyDin3965ResultsInput();

		public AccuracyDin3967ResultsInput Din3967Results { get; set; } = new AccuracyDin3967ResultsInput();

		/// <summary>
		/// Copies the grades, the same-grade flag and both DIN 3967 selections, and hands the DIN
		/// 3967 results to their own Assign, which copies only ChosenParams. The numeric values in
		/// Din3965Results and Din3967Results keep whatever this instance already held.
		/// </summary>
		internal void Assign(AccuracyDinInput other)
		{
			AccuracyGradePinion = other.AccuracyGradePinion;
			AccuracyGradeWheel = other.AccuracyGradeWheel;
			AccuracyGradeSameAsPinion = other.AccuracyGradeSameAsPinion;
			Din3967Abmassreiche = other.Din3967Abmassreiche;
			Din3967Toleranzereiche = other.Din3967Toleranzereiche;
			Din3967Results.Assign(other.Din3967Results);
		}

		internal void LoadIntermediate(BevelGearData data)
		{
			// Example: pinion 6, wheel 8 and flag true give wheel 6; with the flag false the wheel
			// keeps 8.
			if (AccuracyGradeSameAsPinion)
			{
				AccuracyGradeWheel = AccuracyGradePinion;
			}

			// Runs after the grade sync and depends only on Din3967Results.ChosenParams, not on
			// data.
			Din3967Results.LoadIntermediate();
		}

		/// <summary>
		/// Loads both result groups from the same defaults object; the grades and the DIN 3967
		/// selections are left as they are.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParametersDin accuracyAnalysisDin)
		{
			Din3965Results.AssignDefaults(accuracyAnalysisDin);
			Din3967Results.AssignDefaults(accuracyAnalysisDin);
		}
	}




	public class AccuracyDin3965ResultsInput
	{
		 /// <summary>
		 /// Each XmlElement name differs from its property name, so saved XML is read and written
		 /// under the attribute value; renaming the property alone keeps the format, but changing
		 /// the attribute does not.
		 /// </summary>
		 [XmlElement(ElementName = "Param_fp2")]
		public DoubleDefaultUnitPair Param_fp { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Param_fu2")]
		public DoubleDefaultUnitPair Param_fu { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "ParamFp2")]
		public DoubleDefaultUnitPair ParamFp { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "ParamFr2")]
		public DoubleDefaultUnitPair ParamFr { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "ParamFiDash2")]
		public DoubleDefaultUnitPair ParamFiDash { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "ParamFiDashGearing2")]
		public DoubleDefaultUnitParameter ParamFiDashGearing { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Param_fiDash2")]
		public DoubleDefaultUnitPair Param_fiDash { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "Param_fiDashGearing2")]
		public DoubleDefaultUnitParameter Param_fiDashGearing { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Param_flDash2")]
		public DoubleDefaultUnitPair Param_flDash { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Param_fkDash2")]
		public DoubleDefaultUnitPair Param_fkDash { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Param_fa2")]
		public DoubleDefaultUnitPair Param_fa { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Param_fsumm2")]
		public DoubleDefaultUnitParameter Param_fsumm { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "ParamFrd2")]
		public DoubleDefaultUnitPair ParamFrd { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "ParamFrs2")]
		public DoubleDefaultUnitPair ParamFrs { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		/// <summary>
		/// These two angle pairs have no XmlElement attribute, so they serialize under their
		/// property names and are held in degrees, not micrometres.
		/// </summary>
		public DoubleDefaultUnitPair ParamDeltaAMax { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Angle.Degree);


		public DoubleDefaultUnitPair ParamDeltaAMin { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Angle.Degree);

		/// <summary>
		/// One Load per property, each from the defaults member of the matching name, so adding a
		/// property here needs a matching line.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParametersDin defaults)
		{
			Param_fp.Load(defaults.Param_fp);

			Param_fu.Load(defaults.Param_fu);

			ParamFp.Load(defaults.Param_Fp);

			ParamFr.Load(defaults.Param_Fr);

			ParamFiDash.Load(defaults.Param_FiDash);

			ParamFiDashGearing.Load(defaults.Param_FiDashGearing);

			Param_fiDash.Load(defaults.Param_fiDash);

			Param_fiDashGearing.Load(defaults.Param_fiDashGearing);

			Param_flDash.Load(defaults.Param_flDash);

			Param_fkDash.Load(defaults.Param_fkDash);

			Param_fa.Load(defaults.Param_fa);

			Param_fsumm.Load(defaults.Param_fsumm);

			ParamFrd.Load(defaults.Param_Frd);

			ParamFrs.Load(defaults.Param_Frs);

			ParamDeltaAMax.Load(defaults.Param_Delta_a_max);

			ParamDeltaAMin.Load(defaults.Param_Delta_a_min);
		}
	}


	public class AccuracyDin3967ResultsInput
	{
		/// <summary>
		/// Selects which two of Asne, Asni and Tsn are inputs; LoadIntermediate marks the remaining
		/// one unused.
		/// </summary>
		public AccuracyDin3967ChosenParams ChosenParams { get; set; }


		 [XmlElement(ElementName = "Asne2")]
		public DoubleDefaultUnitPair Asne { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Asni2")]
		public DoubleDefaultUnitPair Asni { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);


		 [XmlElement(ElementName = "Tsn2")]
		public DoubleDefaultUnitPair Tsn { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);

		public void Assign(AccuracyDin3967ResultsInput other)
		{
			ChosenParams = other.ChosenParams;
		}

		/// <summary>
		/// Loads all three values whatever ChosenParams is; the unused one is only marked later by
		/// LoadIntermediate.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParametersDin defaults)
		{
			Asne.Load(defaults.Param_Asne);

			Asni.Load(defaults.Param_Asni);

			Tsn.Load(defaults.Param_Tsn);
		}

		/// <summary>
		/// Handles incompatible input results
		/// </summary>
		public void LoadIntermediate()
		{
			// Example: AsniAndTsn marks only Asne unused. A ChosenParams value matched by no case
			// leaves all three values untouched.
			switch (ChosenParams)
			{
				case AccuracyDin3967ChosenParams.AsneAndAsni:
					Tsn.MarkUnused();
					break;

				case AccuracyDin3967ChosenParams.AsneAndTsn:
					Asni.MarkUnused();
					break;

				case AccuracyDin3967ChosenParams.AsniAndTsn:
					Asne.MarkUnused();
					break;
			}
		}
	}
	
}
