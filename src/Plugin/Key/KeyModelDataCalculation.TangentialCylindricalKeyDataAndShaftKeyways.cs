/*
 * Fills in where tangential and cylindrical keys sit and how they turn, the x centre coordinates
 * of their contact for shaft and hub, and the shaft keyway geometry of one key assembly, all taken
 * from the data models in KeyTypeModelData. The key methods write X, Y and Z translations, axis
 * rotations and gravity coordinates into entries of keyAssembly.Keys. They do this through nested
 * local functions that capture keyAssembly and index. ShaftKeywayDataCalculation walks the shaft
 * keyways and runs the common step before the type-specific step, because the common step stores
 * the keyway sign in the shared ShaftKeywayModelData and the parallel-key step reads it. The
 * parallel-key step branches again on the keyway tool type and ends by rebuilding the list of
 * rotation angles for the repeated keyways.
 */
namespace TFlex.Gears.Plugin.Key
{
	using System;

	/// <summary>
	/// Класс, описывающий вычисление значений свойств между классами моделей данных и классом, описывающим сборку конструкции.
	/// </summary>
	internal partial class KeyModelDataCalculation
	{
		/// <summary>
		/// Провести вычисление данных тангенциальной шпонки.
		/// </summary>
		private void TangentialKeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index, KeyCreationType keyCreationType)
		{
			// A standard tangential assembly takes two entries of Keys and a custom one takes
			// four, starting at index / keyPartitionCount; for example, index 8 in the custom case
			// addresses Keys[2] to Keys[5].
			var keyPartitionCount = 2;

			if (keyCreationType == KeyCreationType.Custom)
			{
				keyPartitionCount = 4;
			}

			// The standard is written to Keys[index], while the positions below go to the slots
			// starting at index / keyPartitionCount.
			keyAssembly.Keys[index].StandardForTangentialKey = keyTypeModelData.GeneralModelData.StandardForTangentialKey;
			
			// The expression reduces to KeyOffsetAgainstBase_kOB + HubLengthAtShaftDiameter_hLAShD
			// / 2, so the key length cancels out; with kL 100, kOB 5 and hub length 80 it gives 50
			// + 5 - 10 = 45.
			keyAssembly.Keys[index / keyPartitionCount].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 +
				keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
				(keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;

			// The second part shares the X position of the first, because in a standard assembly the
			// two wedges lie at the same axial place.
			keyAssembly.Keys[index / keyPartitionCount + 1].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 +
				keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
				(keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;

			if (keyCreationType == KeyCreationType.Custom)
			{
				// The third and fourth custom parts sit TangentialKeyOffset before and after the
				// shared X position; with X 45 and offset 12 they land at 33 and 57.
				keyAssembly.Keys[index / keyPartitionCount + 2].KeyXAxisTransition_kXAT = -keyTypeModelData.KeyModelData.TangentialKeyOffset +
					keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 +
					keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
					(keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;
				keyAssembly.Keys[index / keyPartitionCount + 3].KeyXAxisTransition_kXAT = keyTypeModelData.KeyModelData.TangentialKeyOffset +
					keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 +
					keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB -
					(keyTypeModelData.AssemblyModelData.KeyLength_kL - keyTypeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD) / 2;
			}

			// R = shaft radius + half assembly width - keyway width is the radial distance used by
			// every part below, and angleAlpha = atan2(height, R). For nonzero R, R *
			// tan(angleAlpha) equals TangentialKeyAssemblyHeight, so the custom formulas shift a
			// part by exactly that height along the tangent.
			double angleAlpha = Math.Atan2(keyTypeModelData.KeyModelData.TangentialKeyAssemblyHeight, (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW));

			switch (keyCreationType)
			{
				case KeyCreationType.Standard:

					// The first part lies on radius R at angle aKR: Y = R cos, Z = R sin, so aKR 0
					// puts it at Y = R, Z = 0.
					keyAssembly.Keys[index / 2].KeyYAxisTransition_kYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR));

					// The second part uses φ = aKR - 180 + aTk with a negated radius, which places
					// it at angle aKR + aTk around the shaft; with aKR 0 and aTk 120, φ is -60 and
					// the part lands at Y = -R/2, Z = 0.866R, which is 120 degrees from the first.
					keyAssembly.Keys[index / 2 + 1].KeyYAxisTransition_kYAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk));

					keyAssembly.Keys[index / 2].KeyZAxisTransition_kZAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR));

					keyAssembly.Keys[index / 2 + 1].KeyZAxisTransition_kZAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk));

					keyAssembly.Keys[index / 2].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;

					// The X rotation is φ itself, half a turn away from the angle at which the
					// second part sits, so it is turned to face the opposite way from the first
					// part.
					keyAssembly.Keys[index / 2 + 1].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk;
					
					keyAssembly.Keys[index / 2].KeyYAxisRotation_kYAR = 0;

					keyAssembly.Keys[index / 2 + 1].KeyYAxisRotation_kYAR = 0;

					// The Z rotation is reset on Keys[index], not on the index / 2 slots that
					// receive the other values.
					keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;

					// Only the second part of the pair is marked Right.
					keyAssembly.Keys[index / 2 + 1].KeyModification = KeyModification.Right;

					break;
				
				case KeyCreationType.Custom:
					// Part 0 of the custom assembly is placed exactly like the first standard
					// part.
					keyAssembly.Keys[index / keyPartitionCount].KeyYAxisTransition_kYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR));

					// Part 1 is the point (R, H) rotated by aKR, where H = R * tan(angleAlpha) is
					// the assembly height; with aKR 0 it sits at Y = R, Z = H, one height further
					// along the tangent than part 0.
					keyAssembly.Keys[index / keyPartitionCount + 1].KeyYAxisTransition_kYAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR)) -
						(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR)) * Math.Tan(angleAlpha);

					// Part 2 is placed exactly like the second standard part, at angle aKR + aTk.
					keyAssembly.Keys[index / keyPartitionCount + 2].KeyYAxisTransition_kYAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk));

					// Part 3 is the point (-R, H) rotated by φ, so it is offset from part 2 by the
					// assembly height along the tangent, in the same way part 1 is offset from
					// part 0.
					keyAssembly.Keys[index / keyPartitionCount + 3].KeyYAxisTransition_kYAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk)) -
						(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk)) * Math.Tan(angleAlpha);

					keyAssembly.Keys[index / keyPartitionCount].KeyZAxisTransition_kZAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR));

					// This is the Z counterpart of the part 1 formula; the Y and Z formulas must
					// be changed together, or they no longer describe the same rotated point.
					keyAssembly.Keys[index / keyPartitionCount + 1].KeyZAxisTransition_kZAT = (keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR)) +
						(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR)) * Math.Tan(angleAlpha);

					keyAssembly.Keys[index / keyPartitionCount + 2].KeyZAxisTransition_kZAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk));

					keyAssembly.Keys[index / keyPartitionCount + 3].KeyZAxisTransition_kZAT = -(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk)) +
						(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2 + keyTypeModelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2 - keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW) *
						Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk)) * Math.Tan(angleAlpha);

					// Both parts of a pair share one X rotation: aKR for parts 0 and 1, φ for
					// parts 2 and 3.
					keyAssembly.Keys[index / keyPartitionCount].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;

					keyAssembly.Keys[index / keyPartitionCount + 1].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR;

					keyAssembly.Keys[index / keyPartitionCount + 2].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk;

					keyAssembly.Keys[index / keyPartitionCount + 3].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR - 180 + keyTypeModelData.AssemblyModelData.AngleBetweenTangentialKeys_aTk;

					// The Y rotations run 0, 180, 0, 180, so the second part of each pair is
					// turned half a turn about Y against its partner.
					keyAssembly.Keys[index / keyPartitionCount].KeyYAxisRotation_kYAR = 0;

					keyAssembly.Keys[index / keyPartitionCount + 1].KeyYAxisRotation_kYAR = 180;

					keyAssembly.Keys[index / keyPartitionCount + 2].KeyYAxisRotation_kYAR = 0;

					keyAssembly.Keys[index / keyPartitionCount + 3].KeyYAxisRotation_kYAR = 180;

					keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;

					// Parts 1 and 2, one from each pair, are marked Right.
					keyAssembly.Keys[index / keyPartitionCount + 1].KeyModification = KeyModification.Right;

					keyAssembly.Keys[index / keyPartitionCount + 2].KeyModification = KeyModification.Right;

					break;
			}

			// With both flags false, the shaft coordinate reduces to half the first hub keyway
			// length. It must be computed before the ShaftHubStartOffset addition below, because
			// the local function assigns the value rather than adding to it.
			CalculateShaftXGravityCoordinate(false, false);
			CalculateHubXGravityCoordinate();

			keyAssembly.Keys[index].KeyXGravityCoordinateForShaft += keyTypeModelData.InfoModelData.ShaftHubStartOffset;

			// Captures keyAssembly and index. It reads the length and tangential X offset from
			// Keys[0] and the hub length from HubKeyways[0], so those entries must already exist
			// and be filled in.
			void CalculateShaftXGravityCoordinate(bool hasPreviousStep, bool hasNextStep)
			{
				Key firstKeyAssemby = keyAssembly.Keys[0];
				ShaftKeyway firstShaftKeyway = keyAssembly.ShaftKeyways[0];
				HubKeyway firstHubKeyway = keyAssembly.HubKeyways[0];

				double firstTangentialKeyLength = firstKeyAssemby.KeyLength_kL;
				double firstTangentialKeyXOffset = firstKeyAssemby.TangentialKeyXOffset;

				keyAssembly.Keys[index].KeyXGravityCoordinateForShaft = 0;

				double keyLength = firstTangentialKeyLength;
				double hubLength = firstHubKeyway.HubLength_hL;
				double xOffsetOfTangentialKey = firstTangentialKeyXOffset;

				double xOffset = 0;

				if (hasPreviousStep)
				{
					// d = key length - hub length - tangential offset is the part of the key
					// beyond the hub, and a previous step moves the centre back by d / 4. For
					// example, key 100, hub 80 and offset 10 give d 10, xOffset -2.5 and a result
					// of 37.5.
					hubLength += (keyLength - firstHubKeyway.HubLength_hL - xOffsetOfTangentialKey) / 2;
					xOffset -= (keyLength - firstHubKeyway.HubLength_hL - xOffsetOfTangentialKey) / 4;
				}

				// With only a next step, the shift is half of the extension d / 2 + offset: 7.5 in
				// the example, giving 47.5. With both steps the shift is offset / 2 = 5, giving
				// 45.
				if (hasNextStep)
				{
					if (hasPreviousStep)
					{
						// Because xOffset is assigned here rather than added to, the -d / 4 from
						// the previous-step branch is dropped.
						hubLength = keyLength;
						xOffset = xOffsetOfTangentialKey / 2;
					}
					else
					{
						hubLength += (keyLength - firstHubKeyway.HubLength_hL - xOffsetOfTangentialKey) / 2 + xOffsetOfTangentialKey;
						xOffset = ((keyLength - firstHubKeyway.HubLength_hL - xOffsetOfTangentialKey) / 2 + xOffsetOfTangentialKey) / 2;
					}
				}

				// The result is measured from the hub keyway start: half the hub length plus the
				// shift, which is 40 in the example when neither step exists.
				keyAssembly.Keys[index].KeyXGravityCoordinateForShaft = firstHubKeyway.HubLength_hL / 2 + xOffset;
			}

			void CalculateHubXGravityCoordinate()
			{
				HubKeyway firstHubKeyway = keyAssembly.HubKeyways[0];

				// The hub coordinate is always the middle of the first hub keyway length, with no
				// step adjustment.
				keyAssembly.Keys[index].KeyXGravityCoordinateForHub = firstHubKeyway.HubLength_hL / 2;
			}
		}

		/// <summary>
		/// Провести вычисление данных цилиндрической шпонки.
		/// </summary>
		private void CylindricalKeyDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
		{
			keyAssembly.Keys[index].StandardForCylindricalKey = keyTypeModelData.GeneralModelData.StandardForCylindricalKey;
			
			// ToLeftEdge and any binding other than ToRightEdge give the same position and
			// rotation.
			if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToLeftEdge)
			{
				keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
				keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;
			}
			else if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToRightEdge)
			{
				// Right-edge binding measures from the far end of the shaft step and turns the key
				// half a turn about Z; with step length 200, kL 40 and kOB 5 the centre is at 175
				// instead of 25.
				keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.InfoModelData.ShaftStepLength - keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 - keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
				keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 180;
			}
			else
			{
				keyAssembly.Keys[index].KeyXAxisTransition_kXAT = keyTypeModelData.AssemblyModelData.KeyLength_kL / 2 + keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
				keyAssembly.Keys[index].KeyZAxisRotation_kZAR = 0;
			}

			// r = sqrt(D² - h²) / 2 - h / 2 is the distance from the axis to a chord of length kH,
			// less half of kH; D 40 and h 10 give 19.36 - 5 = 14.36. Because Y = -r sin ψ and Z =
			// r cos ψ, an angle ψ of 0 puts the key on +Z.
			keyAssembly.Keys[index].KeyYAxisTransition_kYAT = -(Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(keyTypeModelData.AssemblyModelData.KeyHeight_kH, 2)) / 2 - keyTypeModelData.AssemblyModelData.KeyHeight_kH / 2) *
				Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index));

			keyAssembly.Keys[index].KeyZAxisTransition_kZAT = (Math.Sqrt(Math.Pow(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, 2) - Math.Pow(keyTypeModelData.AssemblyModelData.KeyHeight_kH, 2)) / 2 - keyTypeModelData.AssemblyModelData.KeyHeight_kH / 2) *
				Math.Cos(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index));
			
			// ψ = aKR + AngleBetweenKeyAssembles * index, so with a spacing of 90 the key at index
			// 2 is turned 180 degrees further than the key at index 0.
			keyAssembly.Keys[index].KeyXAxisRotation_kXAR = keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index;
			
			keyAssembly.Keys[index].KeyYAxisRotation_kYAR = 0;

			// The Z rotation is added to rather than assigned, so GOST12207 combined with
			// right-edge binding gives 180 + 180 = 360.
			if (keyTypeModelData.GeneralModelData.StandardForCylindricalKey != StandardForCylindricalKey.GOST12207)
			{
				keyAssembly.Keys[index].KeyZAxisRotation_kZAR += 0;
			}
			else
			{
				keyAssembly.Keys[index].KeyZAxisRotation_kZAR += 180;
			}

			// When neither keyway is created, the translations and the X and Y rotations are
			// zeroed, but the Z rotation and the gravity coordinates are still computed.
			if (!keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
			{
				keyAssembly.Keys[index].KeyXAxisTransition_kXAT = 0;
				keyAssembly.Keys[index].KeyYAxisTransition_kYAT = 0;
				keyAssembly.Keys[index].KeyZAxisTransition_kZAT = 0;
				keyAssembly.Keys[index].KeyXAxisRotation_kXAR = 0;
				keyAssembly.Keys[index].KeyYAxisRotation_kYAR = 0;
			}

			// With zero contact offsets, the clamps in the local function raise only negative
			// facet values, and they raise them to zero.
			CalculateShaftXGravityCoordinate(0, 0);
			CalculateHubXGravityCoordinate();

			// kOB is added to both coordinates after the hub has copied the shaft value, so each
			// coordinate receives it once.
			keyAssembly.Keys[index].KeyXGravityCoordinateForShaft += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
			keyAssembly.Keys[index].KeyXGravityCoordinateForHub += keyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;

			void CalculateShaftXGravityCoordinate(double contactAreaStartOffsetFromKeyStart, double contactAreaEndOffsetFromKeyEnd)
			{
				if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0)
				{
					return;
				}

				// Reads the facets of Keys[index] and writes that entry's shaft coordinate.
				Key firstKey = keyAssembly.Keys[index];

				double keyFacetValue = 0;
				double keyOppositeFacetValue = 0;

				// Types 1, 4, 5 and 6 use separate facets for the two ends, Type2 uses the same
				// facet at both ends, and any other form leaves both ends at 0.
				switch (firstKey.KeyFormType)
				{
					case KeyFormType.Type1:
					case KeyFormType.Type4:
					case KeyFormType.Type5:
					case KeyFormType.Type6:
					{
						keyFacetValue = firstKey.KeyFacetValue;
						keyOppositeFacetValue = firstKey.KeyOppositeFacetValue;
						break;
					}
					case KeyFormType.Type2:
					{
						keyFacetValue = firstKey.KeyFacetValue;
						keyOppositeFacetValue = firstKey.KeyFacetValue;
						break;
					}
					default: break;
				}

				// When the key is not reversed, the two facet values are swapped before the
				// coordinate is measured.
				if (!firstKey.IsKeyReversed)
				{
					(keyFacetValue, keyOppositeFacetValue) =
						(keyOppositeFacetValue, keyFacetValue);
				}

				// Each facet is raised to at least its contact offset, so the centre is taken over
				// the part of the key that actually makes contact.
				if(keyFacetValue < contactAreaStartOffsetFromKeyStart)
				{
					keyFacetValue = contactAreaStartOffsetFromKeyStart;
				}

				if (keyOppositeFacetValue < contactAreaEndOffsetFromKeyEnd)
				{
					keyOppositeFacetValue = contactAreaEndOffsetFromKeyEnd;
				}

				// The result is the middle of the length left between the two facets: L 40, facets
				// 3 and 5 give (40 - 8) / 2 + 3 = 19.
				firstKey.KeyXGravityCoordinateForShaft = (firstKey.KeyLength_kL - keyFacetValue- keyOppositeFacetValue) / 2 + keyFacetValue;
			}

			void CalculateHubXGravityCoordinate()
			{
				if (keyAssembly.Keys == null || keyAssembly.Keys.Length == 0)
				{
					return;
				}

				var firstKey = keyAssembly.Keys[index];
				// The hub coordinate equals the shaft coordinate; it is copied before the kOB
				// additions in the caller.
				firstKey.KeyXGravityCoordinateForHub = firstKey.KeyXGravityCoordinateForShaft;
			}
		}

		/// <summary>
		/// Провести вычисление данных пазов во всех сборках шпонок.
		/// </summary>
		/// <param name="keyTypeModelData">Модель данных для шпонок</param>
		public void ShaftKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly)
		{
			// If no shaft keyway is to be created, no keyway entry is written at all.
			if (!keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
			{
				return;
			}

			// The loop runs numberOfShaftKeyways times, and the common step comes first because it
			// sets SignOfShaftKeyway, which the parallel step reads.
			for (int i = 0; i < keyAssembly.numberOfShaftKeyways; i++)
			{
				ShaftCommonKeywayDataCalculation(keyTypeModelData, keyAssembly, i);

				// Key types not listed here get only the common data.
				switch (keyTypeModelData.GeneralModelData.KeyType)
				{
					case KeyType.Parallel:
						ShaftParallelKeywayDataCalculation(keyTypeModelData, keyAssembly, i);
						break;
					case KeyType.Woodruff:
						ShaftWoodruffKeywayDataCalculation(keyTypeModelData, keyAssembly, i);
						break;
					case KeyType.Taper:
						ShaftTaperKeywayDataCalculation(keyTypeModelData, keyAssembly, i);
						break;
					case KeyType.Tangential:
						ShaftTangentialKeywayDataCalculation(keyTypeModelData, keyAssembly, i);
						break;
					case KeyType.Cylindrical:
						ShaftCylindricalKeywayDataCalculation(keyTypeModelData, keyAssembly, i);
						break;
				}
			}
		}

		/// <summary>
		/// Провести вычисление общих данных паза.
		/// </summary>
		private void ShaftCommonKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
		{
			//1.Общие для всех шпонок данные
			keyAssembly.ShaftKeyways[index].KeyType = keyTypeModelData.GeneralModelData.KeyType;
			keyAssembly.ShaftKeyways[index].KeywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;
			keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisRotation_shZAR = 0;
			keyAssembly.ShaftKeyways[index].ShaftDiameter_shD = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
			keyAssembly.ShaftKeyways[index].CutterToolDiameter = keyTypeModelData.ShaftKeywayModelData.CutterToolDiameter_cTD;
			keyAssembly.ShaftKeyways[index].CutterToolHeight = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;
			
			//Если вал и ступица направлены противоположно и ведущей является ступица, то знак паза на валу меняется
			bool isKeyReversedAndHubIsMaster = !keyTypeModelData.InfoModelData.AreShaftAndHubCoDirected
				&& (keyTypeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub);

			// The sign is stored on the shared model rather than on the keyway, and the parallel
			// step uses it for both the keyway rotation and RotationAngles.
			keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway = isKeyReversedAndHubIsMaster ? -1 : 1;
		}

		/// <summary>
		/// Провести вычисление данных паза способом простановки параллельной шпонки.
		/// </summary>
		private void ShaftParallelKeywayDataCalculation(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
		{
			keyAssembly.ShaftKeyways[index].StandardForParallelKey = keyTypeModelData.GeneralModelData.StandardForParallelKey;
			keyAssembly.ShaftKeyways[index].ShaftKeyWayEdgeType = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeType;
			keyAssembly.ShaftKeyways[index].ShaftKeywayFacetValue = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV;
			keyAssembly.ShaftKeyways[index].KeyFormType = keyTypeModelData.KeyModelData.KeyFormType;
			keyAssembly.ShaftKeyways[index].IsKeyReversed = keyTypeModelData.AssemblyModelData.IsParallelKeyAssemblyReversed;

			// The Z translation puts the keyway bottom at D / 2 - t1 from the axis; D 40 and t1 5
			// give 15.
			keyAssembly.ShaftKeyways[index].ShaftKeywayZAxisTransition_shZAT = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 
				+ keyTypeModelData.AssemblyModelData.ShaftDiameter_shD / 2;
			keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisTransition_shYAT = 0;
			
			// The keyway angle follows the key angle, stepped by AngleBetweenKeyAssembles for each
			// index and negated when the sign is -1; aKR 30, step 120 and index 1 give 150, or
			// -150.
			keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisRotation_shXAR = keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway 
				* (keyTypeModelData.AssemblyModelData.AngleOfKeyRotation_aKR + keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * index);

			// ToAxis keeps the keyway parallel to the shaft axis; any other binding tilts it by
			// the shaft slope angle.
			if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToAxis)
			{
				keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisRotation_shYAR = 0;
			}
			else
			{
				keyAssembly.ShaftKeyways[index].ShaftKeywayYAxisRotation_shYAR = keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA;
			}

			//Отступ паза шпонки со стороны детали(пустоты шпонки)
			keyAssembly.ShaftKeyways[index].ShaftKeywayOffsetFromSideFace_shKOfSF = -keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1;

			//Смещение глубины паза шпонки по касательной
			keyAssembly.ShaftKeyways[index].ShaftKeywayTangentOffset_shKTO = 0;
			
			//Угол вращения ширины шпоночного паза внутренней цилиндрической поверхности
			keyAssembly.ShaftKeyways[index].ShaftKeywayAngleOfRotation_shKAR = keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisRotation_shXAR;
		
			//Зазор между шпоночным пазом и шпонкой
			keyAssembly.ShaftKeyways[index].ShaftKeywayMinGap_shKMG = 0;

			// Only the four listed tool types set height, width, length and X position; any other
			// value leaves them unchanged by this method.
			KeywayToolType keywayToolType = keyTypeModelData.ShaftKeywayModelData.KeywayToolType;

			switch (keywayToolType)
			{
				case KeywayToolType.EndmillCutterWithoutWayout:
					ShaftParallelKeywayDataCalculationEndmillCutterWithoutWayout(keyTypeModelData, keyAssembly, index);
					break;

				case KeywayToolType.EndmillCutterWithWayout:
					ShaftParallelKeywayDataCalculationEndmillCutterWithWayout(keyTypeModelData, keyAssembly, index);
					break;

				case KeywayToolType.FaceCutterWithoutWayout:
					ShaftParallelKeywayDataCalculationFaceCutterWithoutWayout(keyTypeModelData, keyAssembly, index);
					break;

				case KeywayToolType.FaceCutterWithWayout:
					ShaftParallelKeywayDataCalculationFaceCutterWithWayout(keyTypeModelData, keyAssembly, index);
					break;
			}

			// The list is cleared first so that repeated runs do not pile up entries. The angles
			// are sign * step * i for i from 1 to ShaftKeyways.Length - 1, so three keyways at 120
			// give 120 and 240.
			keyAssembly.ShaftKeyways[index].RotationAngles.Clear();
			for (int i = 1; i < keyAssembly.ShaftKeyways.Length; i++)
			{
				keyAssembly.ShaftKeyways[index].RotationAngles.Add(keyTypeModelData.ShaftKeywayModelData.SignOfShaftKeyway
					* keyTypeModelData.AssemblyModelData.AngleBetweenKeyAssembles * i);
			}
		}

		/// <summary>
		/// Провести вычисление данных параллельного паза концевой фрезы в состав(без выхода фрезы в паз).
		/// </summary>
		private void ShaftParallelKeywayDataCalculationEndmillCutterWithoutWayout(KeyTypeModelData keyTypeModelData, KeyAssembly keyAssembly, int index)
		{
			// The keyway depth is taken from the cutter height, not from the keyway height t1.
			keyAssembly.ShaftKeyways[index].ShaftKeywayHeight_shKWH = keyTypeModelData.ShaftKeywayModelData.CutterToolHeight_cTH;
			keyAssembly.ShaftKeyways[index].ShaftKeywayWidth_shKWW = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
			// The X translation that follows is half of this length plus the base offset, so
			// length 50 and offset 10 give 35; this length must be written first because the
			// translation reads it.
			keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL;
			//Смещение начала прорезки (максимальной ширины) паза
			keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT = keyAssembly.ShaftKeyways[index].ShaftKeywayLength_shKWL / 2
				+ keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB;
			// Surface binding moves the keyway along X by t1 * sin(slope); t1 5 and a slope of 6
			// degrees add about 0.52.
			if (keyTypeModelData.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToSurface)
			{
				keyAssembly.ShaftKeyways[index].ShaftKeywayXAxisTransition_shXAT += keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1
					* Math.Sin(Utilities.ToRadians(keyTypeModelData.AssemblyModelData.ShaftSlopeAngle_shSA));
			}
			
			// The base offset is also stored on the keyway itself, unchanged.
			keyAssembly.ShaftKeyways[index].ShaftKeywayOffset_shKWO = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB;
		}
	}
}
