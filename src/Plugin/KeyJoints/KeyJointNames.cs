/*
 * Turns the key-joint plugin's enum values into display text, mostly taken from the localized
 * resources. Each GetDescription overload is an extension method, and the compiler picks it from
 * the enum type, so callers write value.GetDescription(). Most overloads switch over the listed
 * members and throw ArgumentOutOfRangeException for anything else. The others build the text with
 * string.Format from a resource pattern and either the enum's integer value plus one or its
 * upper-cased member name, and these accept any value. Several enums share resource keys, so
 * editing one resource changes the text of every list that uses it.
 */
using System;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Holds only static extension methods and no fields, so the methods keep no shared state and
	/// can be called in any order. Being internal, the class is visible only inside this assembly.
	/// </summary>
	internal static class KeyJointNames
	{
		#region Описания перечислений

		#region Тип шпонок

		/// <summary>
		/// Maps the five key kinds to their localized names. The switch lists members by name, so a
		/// KeyType member added later, or an integer cast to KeyType, reaches the default branch
		/// and throws instead of returning a wrong label.
		/// </summary>
		public static string GetDescription( this KeyType value )
		{
			switch( value )
			{
				case KeyType.Parallel:
					return Properties.Resources.IDS_KeyJoint_Model_KeyType_Parallel;

				case KeyType.Woodruff:
					return Properties.Resources.IDS_KeyJoint_Model_KeyType_Woodruff;

				case KeyType.Taper:
					return Properties.Resources.IDS_KeyJoint_Model_KeyType_Taper;

				case KeyType.Tangential:
					return Properties.Resources.IDS_KeyJoint_Model_KeyType_Tangential;

				case KeyType.Cylindrical:
					return Properties.Resources.IDS_KeyJoint_Model_KeyType_Cylindrical;

				default:
					// The exception carries the parameter name and the offending value but a null
					// message, so the runtime supplies its standard text. Code that fills a list
					// from every enum value needs a case here for each new member, or building the
					// list throws.
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип создания шпонок

		/// <summary>
		/// A two-way choice between standard and custom keys, and any other value throws. The text
		/// comes from the generated resource class, so it follows the culture that class resolves
		/// resources with.
		/// </summary>
		public static string GetDescription( this KeyCreationType value )
		{
			switch( value )
			{
				case KeyCreationType.Standard:
					return Properties.Resources.IDS_KeyJoint_Model_KeyCreationType_Standard;

				case KeyCreationType.Custom:
					return Properties.Resources.IDS_KeyJoint_Model_KeyCreationType_Custom;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Стандарты для шпоночных соединений с призматической шпонкой

		/// <summary>
		/// Nine parallel-key standards, each with its own resource key. The resource key names
		/// follow the enum member names, so a missing case shows up when the two are compared side
		/// by side.
		/// </summary>
		public static string GetDescription( this StandardForParallelKey value )
		{
			switch( value )
			{
				case StandardForParallelKey.GOST23360:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_GOST23360;

				case StandardForParallelKey.GOST10748:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_GOST10748;

				case StandardForParallelKey.GOST29175:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_GOST29175;

				case StandardForParallelKey.GOST8790:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_GOST8790;

				case StandardForParallelKey.ISOR773:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_ISOR773;

				case StandardForParallelKey.ISO2491:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_ISO2491;

				case StandardForParallelKey.DIN6885_1:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_DIN6885_1;

				case StandardForParallelKey.DIN6885_2:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_DIN6885_2;

				case StandardForParallelKey.DIN6885_3:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard_DIN6885_3;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип посадки

		/// <summary>
		/// Three fit classes for parallel keys: free, normal and close. Each has a resource of its
		/// own, and the Woodruff and cylindrical fit overloads below reuse these same keys.
		/// </summary>
		public static string GetDescription( this TypeOfFit value )
		{
			switch( value )
			{
				case TypeOfFit.Free:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Free;

				case TypeOfFit.Normal:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Normal;

				case TypeOfFit.Close:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Close;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип посадки для сегментной шпонки по ISO 3912:1977 - DIN 6888:1987

		/// <summary>
		/// This Woodruff fit enum has only normal and close members. Both cases reuse the
		/// parallel-key fit resources, so the Woodruff list shows the same words as the matching
		/// entries of the parallel-key list, and changing those resources changes both lists.
		/// </summary>
		public static string GetDescription( this TypeOfFitForWoodruffISO3912DIN6888 value )
		{
			switch( value )
			{
				case TypeOfFitForWoodruffISO3912DIN6888.Normal:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Normal;

				case TypeOfFitForWoodruffISO3912DIN6888.Close:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Close;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип посадки для шпоночных соединений с цилиндрическими шпонками

		/// <summary>
		/// The cylindrical-key fit offers free and normal, again through the parallel-key fit
		/// resources. Any other value, including a cast integer, throws.
		/// </summary>
		public static string GetDescription( this TypeOfFitForCylindricalGOST3128Version2 value )
		{
			switch( value )
			{
				case TypeOfFitForCylindricalGOST3128Version2.Free:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Free;

				case TypeOfFitForCylindricalGOST3128Version2.Normal:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Normal;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Количество закрепляемых призматических шпонок

		/// <summary>
		/// Returns plain digits rather than resources, so the text is the same in every language.
		/// For example, Two yields "2". The digits are written out per case and not derived from
		/// the enum's integer value, so reordering the members cannot shift them.
		/// </summary>
		public static string GetDescription( this NumberOfKeyAssembles value )
		{
			switch( value )
			{
				case NumberOfKeyAssembles.One:
					return "1";

				case NumberOfKeyAssembles.Two:
					return "2";

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Привязка призматической шпонки

		/// <summary>
		/// Tells whether the key is positioned relative to the shaft or to the hub. The two cases
		/// map to two resources in the parallel-key model section.
		/// </summary>
		public static string GetDescription( this KeyBinding value )
		{
			switch( value )
			{
				case KeyBinding.ToShaft:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_KeyBinding_ToShaft;

				case KeyBinding.ToHub:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_KeyBinding_ToHub;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Привязка направления установки призматической шпонки

		/// <summary>
		/// The direction binding is either to the axis or to a surface, and each has a resource in
		/// the assembly section.
		/// </summary>
		public static string GetDescription( this KeyDirectionBinding value )
		{
			switch( value )
			{
				case KeyDirectionBinding.ToAxis:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding_ToAxis;

				case KeyDirectionBinding.ToSurface:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding_ToSurface;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип соединения

		/// <summary>
		/// Fixed versus sliding connection. Any other value throws.
		/// </summary>
		public static string GetDescription( this TypeOfConnection value )
		{
			switch( value )
			{
				case TypeOfConnection.Fixed:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Fixed;

				case TypeOfConnection.Sliding:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Sliding;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип пользовательской шпонки

		/// <summary>
		/// The custom key shape is chosen by its number of radiuses: two, one or none. Each maps to
		/// its own resource.
		/// </summary>
		public static string GetDescription( this KeyFormTypeCustom value )
		{
			switch( value )
			{
				case KeyFormTypeCustom.TwoRadiuses:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_TwoRadiuses;

				case KeyFormTypeCustom.OneRadius:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_OneRadius;

				case KeyFormTypeCustom.NoRadiuses:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_NoRadiuses;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип призматической шпонки из ГОСТ 23360-78

		/// <summary>
		/// No switch here: the text is the resource pattern with the enum's integer value plus one
		/// in its placeholder. If the first member has underlying value 0, it displays as 1, the
		/// next as 2, and so on. Any integer cast to the enum is formatted as well, with no
		/// exception, so the shown number depends only on the underlying values and their order.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST23360 value )
		{
			// Only one argument is passed, so string.Format throws FormatException if the resource
			// pattern refers to a placeholder index above 0.
			return string.Format( Properties.Resources.IDS_KeyJoint_Parallel_Key_Version_Gost23360, (int)value + 1 );
		}

		#endregion

		#region Тип призматической шпонки по ГОСТ 29175, ISO R773 и ISO 2491

		/// <summary>
		/// Uses the member name itself. ToString gives the identifier, ToUpper capitalizes it, and
		/// the result fills the pattern. A member named with lowercase letters therefore appears in
		/// capitals, and renaming a member changes the visible text. An undefined cast value prints
		/// as its number, because Enum.ToString falls back to digits.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST29175ISOR773ISO2491 value )
		{
			// ToUpper with no arguments applies the current culture's casing rules to the member
			// name.
			return string.Format( Properties.Resources.IDS_KeyJoint_Parallel_Key_Version_IsoR773, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип призматической шпонки по ДИН 6885-1

		/// <summary>
		/// Uses the same name-based scheme as the ISO overload, but with the DIN 6885 pattern. The
		/// three DIN 6885 overloads share this one resource and differ only in which enum supplies
		/// the name.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6885_1 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Parallel_Key_Version_Din6885, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип призматической шпонки

		/// <summary>
		/// DIN 6885-2 forms are formatted exactly like the part 1 forms. Equal member names in the
		/// two enums therefore give identical labels.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6885_2 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Parallel_Key_Version_Din6885, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип призматической шпонки по ДИН 6885-3

		/// <summary>
		/// DIN 6885-3 forms use the same pattern and casing as parts 1 and 2, with no range check,
		/// so any value formats.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6885_3 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Parallel_Key_Version_Din6885, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип призматической шпонки из ГОСТ 10748-79

		/// <summary>
		/// Numbered like the GOST 23360 forms: the integer value plus one goes into the GOST 10748
		/// pattern, with no range check.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST10748 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Parallel_Key_Version_Gost10748, (int)value + 1 );
		}

		#endregion

		#region Тип геометрии шпоночного боковика

		/// <summary>
		/// Edge geometry of the key, rounded or chamfered. Its resources sit under the
		/// connection-type part of the resource names, so look for them there when editing the
		/// wording.
		/// </summary>
		public static string GetDescription( this KeyEdgeType value )
		{
			switch( value )
			{
				case KeyEdgeType.Rounded:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Rounded;

				case KeyEdgeType.Chamfered:
					return Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Chamfered;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип инструмента для фрезерования шпоночного паза для призматической шпонки

		/// <summary>
		/// Four milling-tool options for the parallel-key shaft keyway: an end mill or a face
		/// cutter, each in a WithWayout and a WithoutWayout variant. Each option maps to its own
		/// resource.
		/// </summary>
		public static string GetDescription( this KeywayToolType value )
		{
			switch( value )
			{
				case KeywayToolType.EndmillCutterWithoutWayout:
					return Properties.Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutterWithoutWayout;

				case KeywayToolType.EndmillCutterWithWayout:
					return Properties.Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutterWithWayout;

				case KeywayToolType.FaceCutterWithoutWayout:
					return Properties.Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutterWithoutWayout;

				case KeywayToolType.FaceCutterWithWayout:
					return Properties.Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutterWithWayout;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип инструмента для фрезерования шпоночного паза для тангенциальной шпонки

		/// <summary>
		/// Tangential keys have just the two cutter kinds, without the Wayout variants. They use
		/// resource keys separate from the parallel-key tool list.
		/// </summary>
		public static string GetDescription( this TangentialKeywayToolType value )
		{
			switch( value )
			{
				case TangentialKeywayToolType.EndmillCutter:
					return Properties.Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutter;

				case TangentialKeywayToolType.FaceCutter:
					return Properties.Resources.IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutter;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Пазы создаваемые в модели

		/// <summary>
		/// Says which keyways the model gets: the shaft one, the hub one or both. Three cases,
		/// three resources.
		/// </summary>
		public static string GetDescription( this KeywaysToCreate value )
		{
			switch( value )
			{
				case KeywaysToCreate.ShaftKeyway:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Shaft;

				case KeywaysToCreate.HubKeyway:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Hub;

				case KeywaysToCreate.Both:
					return Properties.Resources.IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Both;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Выбор размера для расчета, при расчете допускаемой нагрузки

		/// <summary>
		/// Chooses which size the allowable-load calculation takes from a toleranced dimension:
		/// nominal, lower limit, middle of the range or upper limit. Each of the four cases has its
		/// own resource.
		/// </summary>
		public static string GetDescription( this GeometryCalculationWithTolerances value )
		{
			switch( value )
			{
				case GeometryCalculationWithTolerances.ByNominal:
					return Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation_Nominal;

				case GeometryCalculationWithTolerances.ByLowerLimit:
					return Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation_Lower;

				case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
					return Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation_Middle;

				case GeometryCalculationWithTolerances.ByUpperLimit:
					return Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation_Upper;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Стандарты для шпоночных соединений с тангенциальной шпонкой

		/// <summary>
		/// Five tangential-key standards, one resource each. Any other value throws.
		/// </summary>
		public static string GetDescription( this StandardForTangentialKey value )
		{
			switch( value )
			{
				case StandardForTangentialKey.GOST24069:
					return Properties.Resources.IDS_KeyJoint_Tangential_Model_Standard_Gost24069;

				case StandardForTangentialKey.GOST24070:
					return Properties.Resources.IDS_KeyJoint_Tangential_Model_Standard_Gost24070;

				case StandardForTangentialKey.ISO3117:
					return Properties.Resources.IDS_KeyJoint_Tangential_Model_Standard_Iso3117;

				case StandardForTangentialKey.DIN268:
					return Properties.Resources.IDS_KeyJoint_Tangential_Model_Standard_Din268;

				case StandardForTangentialKey.DIN271:
					return Properties.Resources.IDS_KeyJoint_Tangential_Model_Standard_Din271;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Угол между тангенциальными шпонками

		/// <summary>
		/// The angle labels are literal strings with a degree sign rather than resources, so they
		/// are not localized. They are written per case, not computed from the enum's value.
		/// </summary>
		public static string GetDescription( this AngleBetweenTangentialkeys value )
		{
			switch( value )
			{
				case AngleBetweenTangentialkeys.Angle120:
					return "120°";

				case AngleBetweenTangentialkeys.Angle180:
					return "180°";

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип стандарта шпонок

		/// <summary>
		/// Two cylindrical-key standards. Other values throw.
		/// </summary>
		public static string GetDescription( this StandardForCylindricalKey value )
		{
			switch( value )
			{
				case StandardForCylindricalKey.GOST3128:
					return Properties.Resources.IDS_KeyJoint_Cylindrical_Model_Standard_Gost3128;

				case StandardForCylindricalKey.GOST12207:
					return Properties.Resources.IDS_KeyJoint_Cylindrical_Model_Standard_Gost12207;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип цилиндрической шпонки по ГОСТ 3128-70

		/// <summary>
		/// The cylindrical key version number is the integer value plus one, put into the GOST 3128
		/// item pattern. There is no range check, so undefined cast values still format.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST3128 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Cylindrical_Key_Version_Gost3128_Item, (int)value + 1 );
		}

		#endregion

		#region Тип цилиндрической шпонки по ГОСТ 12207-66

		/// <summary>
		/// Mixes both schemes. The two numbered versions are formatted with a computed number,
		/// while the variant member gets a fixed resource string of its own, and anything else
		/// throws.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST12207 value )
		{
			switch( value )
			{
				case KeyFormTypeForGOST12207.Version_1:
				case KeyFormTypeForGOST12207.Version_2:
					// Both numbered versions share one format string, and the number comes from
					// the enum value plus one. So Version_1 and Version_2 get different numbers
					// only because their underlying values differ; reordering these members
					// changes what is displayed.
					return string.Format( Properties.Resources.IDS_KeyJoint_Cylindrical_Key_Version_Gost12207_Item, (int)value + 1 );

				// The variant is a separate member rather than a third number, so its label comes
				// from its own resource and not from the numbered pattern.
				case KeyFormTypeForGOST12207.Version_2variant:
					return Properties.Resources.IDS_KeyJoint_Cylindrical_Key_Version_Gost12207_Item2Variant;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип стандарта шпонок

		/// <summary>
		/// Three Woodruff standards, each mapped to its own resource.
		/// </summary>
		public static string GetDescription( this StandardForWoodruffKey value )
		{
			switch( value )
			{
				case StandardForWoodruffKey.GOST24071:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Model_Standard_Gost24071;

				case StandardForWoodruffKey.ISO3912:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Model_Standard_ISO3912;

				case StandardForWoodruffKey.DIN6888:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Model_Standard_DIN6888;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Вид сегментной шпонки из ГОСТ 24071-97

		/// <summary>
		/// The Woodruff type series uses the integer value plus one in the type-series pattern. If
		/// the first member is 0, the third member shows as 3.
		/// </summary>
		public static string GetDescription( this WoodruffKeyTypeSeries value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_TypeSeries_Item, (int)value + 1 );
		}

		#endregion

		#region Ряд сегментной шпонки из ДИН 6888-87

		/// <summary>
		/// The DIN 6888 row label is the upper-cased member name put into the row pattern. Renaming
		/// a member changes the text.
		/// </summary>
		public static string GetDescription( this DIN6888KeyRow value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row_Item, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип сегментной шпонки

		/// <summary>
		/// GOST 24071 offers a normal and a low form, each with a resource of its own.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST24071 value )
		{
			switch( value )
			{
				case KeyFormTypeForGOST24071.NormalForm:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Key_Version_Gost_Normal;

				case KeyFormTypeForGOST24071.LowForm:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Key_Version_Gost_Low;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип сегментной шпонки

		/// <summary>
		/// ISO 3912 offers two forms, normal and one more, drawn from a resource set separate from
		/// the GOST and DIN forms.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForISO3912 value )
		{
			switch( value )
			{
				case KeyFormTypeForISO3912.NormalForm:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Key_Version_ISO_Normal;

				case KeyFormTypeForISO3912.WhitneyForm:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Key_Version_ISO_Whitney;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип сегментной шпонки

		/// <summary>
		/// Only the normal DIN 6888 form is handled, so every other value throws. A list built from
		/// this enum can hold only that one entry until more cases are added.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6888 value )
		{
			switch( value )
			{
				case KeyFormTypeForDIN6888.NormalForm:
					return Properties.Resources.IDS_KeyJoint_Woodruff_Key_Version_DIN_Normal;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Стандарты для шпоночных соединений с конической шпонкой

		/// <summary>
		/// Ten taper-key standards, one resource each. An unlisted value throws.
		/// </summary>
		public static string GetDescription( this StandardForTaperKey value )
		{
			switch( value )
			{
				case StandardForTaperKey.GOST24068:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_GOST24068;

				case StandardForTaperKey.GOSTR50536:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_GOSTR50536;

				case StandardForTaperKey.ISOR774:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_ISOR774;

				case StandardForTaperKey.ISO2492:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_ISO2492;

				case StandardForTaperKey.DIN6881:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_DIN6881;

				case StandardForTaperKey.DIN6883:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_DIN6883;

				case StandardForTaperKey.DIN6884:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_DIN6884;

				case StandardForTaperKey.DIN6886:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_DIN6886;

				case StandardForTaperKey.DIN6887:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_DIN6887;

				case StandardForTaperKey.DIN6889:
					return Properties.Resources.IDS_KeyJoint_Taper_Model_Standard_DIN6889;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип клиновой шпонки по ГОСТ 24068-88

		/// <summary>
		/// Numbered taper-key forms: the integer value plus one goes into the GOST item pattern,
		/// with no range check.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOST24068 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Taper_Key_Version_Gost_Item, (int)value + 1 );
		}

		#endregion

		#region Тип клиновой шпонки по ГОСТ Р 50536-93 и ISO 774

		/// <summary>
		/// Shares the GOST item pattern with the numbered overload above but passes the upper-cased
		/// member name. The same placeholder therefore gets a name here and a number there.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForGOSTR50536ISOR774 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Taper_Key_Version_Gost_Item, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип клиновой шпонки по ДИН 6886

		/// <summary>
		/// DIN 6886 forms are shown as the upper-cased member name in the DIN item pattern. That
		/// pattern is shared with the DIN 6887 and 6889 overloads.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6886 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Taper_Key_Version_Din_Item, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип клиновой шпонки по ДИН 6887

		/// <summary>
		/// DIN 6887 forms are formatted like DIN 6886, so equal member names give identical labels.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6887 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Taper_Key_Version_Din_Item, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип клиновой шпонки по ДИН 6889

		/// <summary>
		/// DIN 6889 forms use the same DIN item pattern and upper-casing. Undefined values print as
		/// digits.
		/// </summary>
		public static string GetDescription( this KeyFormTypeForDIN6889 value )
		{
			return string.Format( Properties.Resources.IDS_KeyJoint_Taper_Key_Version_Din_Item, value.ToString().ToUpper() );
		}

		#endregion

		#region Тип расчета длины шпоночного паза на валу для шпонки DIN (ISO) 6886/6887/6889

		/// <summary>
		/// How the shaft keyway length is computed: the full length, or only the length in the
		/// positive direction.
		/// </summary>
		public static string GetDescription( this ShaftKeywayLengthCalculationType value )
		{
			switch( value )
			{
				case ShaftKeywayLengthCalculationType.FullLength:
					return Properties.Resources.IDS_KeyJoint_Taper_ShaftKeyway_FullLength;

				case ShaftKeywayLengthCalculationType.UseOnlyPositiveDirectionLength:
					return Properties.Resources.IDS_KeyJoint_Taper_ShaftKeyway_OnlyPositiveDirectionLength;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Цель расчета

		/// <summary>
		/// Calculation target for the general case: maximum torque, maximum stress or key length.
		/// </summary>
		public static string GetDescription( this CalculationTarget value )
		{
			switch( value )
			{
				case CalculationTarget.MaximumTorque:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_MaximumTorque;

				case CalculationTarget.MaximumStress:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_MaximumStress;

				case CalculationTarget.KeyLength:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_KeyLength;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Цель расчета.
		/// </summary>
		public static string GetDescription( this CalculationTargetForWoodruffKey value )
		{
			// The Woodruff target has no key-length option. Its two cases reuse the general target
			// resources, so the labels match.
			switch( value )
			{
				case CalculationTargetForWoodruffKey.MaximumTorque:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_MaximumTorque;

				case CalculationTargetForWoodruffKey.MaximumStress:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_MaximumStress;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Цель расчета для шпонок DIN271/ISO3117.
		/// </summary>
		public static string GetDescription( this CalculationTargetForTangentialKey value )
		{
			// The tangential target replaces key length with hub width and keeps the shared torque
			// and stress labels.
			switch( value )
			{
				case CalculationTargetForTangentialKey.MaximumTorque:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_MaximumTorque;

				case CalculationTargetForTangentialKey.MaximumStress:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_MaximumStress;

				case CalculationTargetForTangentialKey.HubWidth:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget_HubWidth;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Метод расчета шпоночного соединения на прочность

		/// <summary>
		/// Six strength calculation methods for parallel keys, each with its own resource. The
		/// per-key method enums below reuse these same resources.
		/// </summary>
		public static string GetDescription( this CalculationMethodForParallelKey value )
		{
			switch( value )
			{
				case CalculationMethodForParallelKey.Anuriev:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Anuriev;

				case CalculationMethodForParallelKey.Acherkan:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Acherkan;

				case CalculationMethodForParallelKey.DIN6892B:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_DIN6892B;

				case CalculationMethodForParallelKey.DIN6892C:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_DIN6892C;

				case CalculationMethodForParallelKey.Niemann4:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Niemann4;

				case CalculationMethodForParallelKey.Niemann5:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Niemann5;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Метод расчета шпоночного соединения на прочность для шпонки ISO3912/DIN6888
		/// </summary>
		public static string GetDescription( this CalculationMethodForWoodruffKey value )
		{
			// The Woodruff methods are the parallel-key list without the two DIN 6892 options,
			// mapped to the same resources.
			switch( value )
			{
				case CalculationMethodForWoodruffKey.Anuriev:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Anuriev;

				case CalculationMethodForWoodruffKey.Acherkan:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Acherkan;

				case CalculationMethodForWoodruffKey.Niemann4:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Niemann4;

				case CalculationMethodForWoodruffKey.Niemann5:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Niemann5;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Two taper-key methods. One resource is shared with the parallel-key list, and the other
		/// appears only in the taper and cylindrical lists.
		/// </summary>
		public static string GetDescription( this CalculationMethodForTaperKey value )
		{
			switch( value )
			{
				case CalculationMethodForTaperKey.Acherkan:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Acherkan;

				case CalculationMethodForTaperKey.Avdonchenkova:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Avdonchenkova;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// The cylindrical methods are the same pair as the taper ones and map to the same two
		/// resources.
		/// </summary>
		public static string GetDescription( this CalculationMethodForCylindricalKey value )
		{
			switch( value )
			{
				case CalculationMethodForCylindricalKey.Acherkan:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Acherkan;

				case CalculationMethodForCylindricalKey.Avdonchenkova:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Avdonchenkova;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		/// <summary>
		/// Метод расчета шпоночного соединения на прочность для шпонки ISO3117/DIN271 .
		/// </summary>
		public static string GetDescription( this CalculationMethodForTangentialKey value )
		{
			// Two tangential methods. One resource is shared with the other lists, and the second
			// is used only here.
			switch( value )
			{
				case CalculationMethodForTangentialKey.Acherkan:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Acherkan;

				case CalculationMethodForTangentialKey.Kulick:
					return Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod_Kulick;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Способ вычисления T при максимальном натяге

		/// <summary>
		/// How the torque under maximum interference is found: from the current fit or from the
		/// largest possible fit.
		/// </summary>
		public static string GetDescription( this MaxInterferenceFitCalculationPrinciple value )
		{
			switch( value )
			{
				case MaxInterferenceFitCalculationPrinciple.UsingCurrentFit:
					return Properties.Resources.IDS_KeyJoint_Strength_FrictionTViaCurrentFit;

				case MaxInterferenceFitCalculationPrinciple.UsingMaxPossibleFit:
					return Properties.Resources.IDS_KeyJoint_Strength_FrictionTViaMaxPossibleFit;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип нагрузки для ведущей машины

		/// <summary>
		/// Load type of the driving machine, in four levels from uniform to heavy shocks.
		/// </summary>
		public static string GetDescription( this TypeOfLoadOfDrivingMachine value )
		{
			switch( value )
			{
				case TypeOfLoadOfDrivingMachine.Uniform:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_Uniform;

				case TypeOfLoadOfDrivingMachine.LightShocks:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_LightShocks;

				case TypeOfLoadOfDrivingMachine.ModerateShocks:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_ModerateShocks;

				case TypeOfLoadOfDrivingMachine.HeavyShocks:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_HeavyShocks;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип нагрузки для ведомой машины

		/// <summary>
		/// The driven machine has its own enum but uses the same four resources, so both lists show
		/// identical wording. The two enums are distinct types, which is why each needs its own
		/// overload.
		/// </summary>
		public static string GetDescription( this TypeOfLoadOfDrivenMachine value )
		{
			switch( value )
			{
				case TypeOfLoadOfDrivenMachine.Uniform:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_Uniform;

				case TypeOfLoadOfDrivenMachine.LightShocks:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_LightShocks;

				case TypeOfLoadOfDrivenMachine.ModerateShocks:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_ModerateShocks;

				case TypeOfLoadOfDrivenMachine.HeavyShocks:
					return Properties.Resources.IDS_KeyJoint_Strength_MachineLoadType_HeavyShocks;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип нагрузки

		/// <summary>
		/// Load with or without reversal. Any other value throws.
		/// </summary>
		public static string GetDescription( this TypeOfLoad value )
		{
			switch( value )
			{
				case TypeOfLoad.WithoutReverse:
					return Properties.Resources.IDS_KeyJoint_Strength_TypeOfLoad_WithoutReverse;

				case TypeOfLoad.WithReverse:
					return Properties.Resources.IDS_KeyJoint_Strength_TypeOfLoad_WithReverse;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип материала шпонки

		/// <summary>
		/// Six key materials, each with its own resource from the shared material set.
		/// </summary>
		public static string GetDescription( this KeyMaterialType value )
		{
			switch( value )
			{
				case KeyMaterialType.RawSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_RawSteel;

				case KeyMaterialType.BrightSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_BrightSteel;

				case KeyMaterialType.QuenchedSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_QuenchedSteel;

				case KeyMaterialType.CarburizedSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_CarburizedSteel;

				case KeyMaterialType.DuctileIron:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_DuctileIron;

				case KeyMaterialType.CastSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_CastSteel;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип материала вала

		/// <summary>
		/// The shaft materials share five resources with the key list but have flake graphite iron
		/// where the key list has bright steel.
		/// </summary>
		public static string GetDescription( this ShaftMaterialType value )
		{
			switch( value )
			{
				case ShaftMaterialType.RawSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_RawSteel;

				case ShaftMaterialType.QuenchedSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_QuenchedSteel;

				case ShaftMaterialType.CarburizedSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_CarburizedSteel;

				case ShaftMaterialType.DuctileIron:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_DuctileIron;

				case ShaftMaterialType.CastSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_CastSteel;

				case ShaftMaterialType.FlakeGraphiteIron:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_FlakeGraphiteIron;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип материала ступицы

		/// <summary>
		/// The hub material list matches the shaft list case by case and uses the same resources,
		/// so both show the same names.
		/// </summary>
		public static string GetDescription( this HubMaterialType value )
		{
			switch( value )
			{
				case HubMaterialType.RawSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_RawSteel;

				case HubMaterialType.QuenchedSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_QuenchedSteel;

				case HubMaterialType.CarburizedSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_CarburizedSteel;

				case HubMaterialType.DuctileIron:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_DuctileIron;

				case HubMaterialType.CastSteel:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_CastSteel;

				case HubMaterialType.FlakeGraphiteIron:
					return Properties.Resources.IDS_KeyJoint_Strength_Material_FlakeGraphiteIron;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип пластичности материала

		/// <summary>
		/// Plastic versus brittle material. Other values throw.
		/// </summary>
		public static string GetDescription( this MaterialPlasticityType value )
		{
			switch( value )
			{
				case MaterialPlasticityType.Plastic:
					return Properties.Resources.IDS_KeyJoint_Strength_MaterialPlasticityType_Plastic;

				case MaterialPlasticityType.Brittle:
					return Properties.Resources.IDS_KeyJoint_Strength_MaterialPlasticityType_Brittle;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#region Тип описаний квалитетов размера для допусков на размеры

		/// <summary>
		/// Whether tolerances are shown as deviations or as limits, each with its own resource.
		/// </summary>
		public static string GetDescription( this ToleranceViewingMode value )
		{
			switch( value )
			{
				case ToleranceViewingMode.Deviations:
					return Properties.Resources.IDS_KeyJoint_ToleranceViewDeviations;

				case ToleranceViewingMode.Limits:
					return Properties.Resources.IDS_KeyJoint_ToleranceViewLimits;

				default:
					throw new ArgumentOutOfRangeException( nameof( value ), value, null );
			}
		}

		#endregion

		#endregion
	}
}
