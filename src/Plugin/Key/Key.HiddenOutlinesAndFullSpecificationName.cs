/*
 * Extends the partial Key class with code that fills the output point lists on a KeyOutParameters
 * object and builds the text that names the key in a specification.
 * SetHiddenCylinderForVerticalAdditionalPlane and SetHiddenRotationBodyForHubBorePlane compute
 * coordinates from the class fields KeyLength_kL and verticalPlaneDiameter (and Elevation for
 * taper keys), then append them with Add. Neither method clears or checks the lists first, so the
 * caller controls whether they start empty. SetKeyFullNameForSpecification reads KeyCreationType,
 * KeyType, the matching standard field and KeyFormType, and concatenates resource strings, form
 * markers, dimensions and the standard number into one returned string. None of the methods call
 * one another or share state beyond the class fields they read.
 */
using System.Threading.Tasks;
using System.Windows.Media.Media3D;
using System.Windows;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Key
{
    partial class Key
    {
        /// <summary>
        /// Writes four polylines into the vertical additional plane lists, all with Y = 0, that
        /// together form a closed rectangle in the XZ plane: the end point of each list is the
        /// start point of the next, in the order top, left, bottom, right. Example: KeyLength_kL =
        /// 40 and verticalPlaneDiameter = 20 give X = ±10 and Z from 0 to 10. Top runs from
        /// (10,0,10) to (-10,0,10), left goes down through (-10,0,5) to (-10,0,0), bottom runs to
        /// (10,0,0), and right climbs back up to (10,0,10).
        /// </summary>
        private void SetHiddenCylinderForVerticalAdditionalPlane(KeyOutParameters KeyOutParameters)
        {
            // The top edge sits at half the diameter and spans a quarter of the key length on each
            // side of X = 0, running from +X to -X.
            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(KeyLength_kL / 4, 0, verticalPlaneDiameter / 2));
            KeyOutParameters.VerticalAdditionalPlaneTopPoints.Add(new PipePathPoint(-KeyLength_kL / 4,0, verticalPlaneDiameter/2));

            // The left side starts where the top edge ends. The middle point at a quarter of the
            // diameter splits the side into two equal segments.
            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 4, 0, verticalPlaneDiameter / 2));
            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 4, 0, verticalPlaneDiameter /4));
            KeyOutParameters.VerticalAdditionalPlaneLeftPoints.Add(new PipePathPoint(-KeyLength_kL / 4, 0, 0));
            // Only the left and right lists get a radius here, and it is zero. The top and bottom
            // lists get no radius assignment in this method.
            KeyOutParameters.VerticalAdditionalPlaneLeftRadius= 0;

            // The bottom edge lies at Z = 0 and runs from -X to +X, picking up where the left side
            // ends.
            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(-KeyLength_kL / 4, 0, 0));
            KeyOutParameters.VerticalAdditionalPlaneBottomPoints.Add(new PipePathPoint(KeyLength_kL / 4, 0, 0));

            // The right side rises from the bottom edge's end back to the top edge's start point,
            // closing the loop.
            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 4, 0, 0));
            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 4, 0, verticalPlaneDiameter / 4));
            KeyOutParameters.VerticalAdditionalPlaneRightPoints.Add(new PipePathPoint(KeyLength_kL / 4, 0, verticalPlaneDiameter / 2));
            KeyOutParameters.VerticalAdditionalPlaneRightRadius = 0;
        }

        /// <summary>
        /// Appends a six-point closed profile to HubBorePlanePoints, with Y = 0 throughout.
        /// WidthInMM is the base Z of the profile, LevelInMM is its extra height above that base,
        /// and HeightInMM is its half-span in X. Example for a Woodruff key with KeyLength_kL = 40
        /// and verticalPlaneDiameter = 20: Width = 10, Height = 5 and Level = 20, giving (0,0,30),
        /// (5,0,30), (5,0,10), (-5,0,10), (-5,0,30), (0,0,30).
        /// </summary>
        private void SetHiddenRotationBodyForHubBorePlane(KeyOutParameters KeyOutParameters)
        {
            // Half the diameter is the base Z for every key type except Taper, which overrides it
            // below. Height and Level start at zero and are always replaced by one of the
            // branches.
            double WidthInMM = verticalPlaneDiameter/2;
            double HeightInMM = 0;
            double LevelInMM= 0;

            // The branches pick the span and height of the profile from KeyType.
            if (KeyType == KeyType.Woodruff)
            {
                // For Woodruff the roles swap compared with the other branches: the X half-span
                // comes from the diameter and the extra height from half the key length.
                HeightInMM=verticalPlaneDiameter/4;
                LevelInMM=KeyLength_kL / 2;
            }
            else
            if (KeyType == KeyType.Taper)
            {
                // For Taper the base Z is raised by half of Elevation. Example:
                // verticalPlaneDiameter = 20 and Elevation = 2 give WidthInMM = 10 + 1 = 11.
                double ID =verticalPlaneDiameter / 2;
                double VD = Elevation;
                WidthInMM = ID + VD / 2;
                HeightInMM=KeyLength_kL / 4;
                LevelInMM=verticalPlaneDiameter / 4;
            }
            else
            if (KeyType == KeyType.Cylindrical)
            {
                // Cylindrical sets the same values as the final else branch, so every type other
                // than Woodruff and Taper ends up with Height = KeyLength_kL / 4 and Level =
                // verticalPlaneDiameter / 4.
                HeightInMM=KeyLength_kL / 4;
                LevelInMM=verticalPlaneDiameter / 4;
            }else
            {
                HeightInMM=KeyLength_kL / 4;
                LevelInMM=verticalPlaneDiameter / 4;
            }


            // The path starts at the top centre, goes right, drops to the base, crosses to
            // -Height, rises again and returns to the first point. Repeating the first point as
            // the sixth closes the outline.
            KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, LevelInMM + WidthInMM));
            KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(HeightInMM, 0, LevelInMM + WidthInMM));
            KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(HeightInMM, 0, WidthInMM));
            KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(-HeightInMM, 0, WidthInMM));
            KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(-HeightInMM, 0, LevelInMM + WidthInMM));
            KeyOutParameters.HubBorePlanePoints.Add(new PipePathPoint(0, 0, LevelInMM + WidthInMM));
        }

        /// <summary>
        /// Установить полное имя шпонки для спецификации
        /// </summary>
        public string SetKeyFullNameForSpecification()
        {
            // The name stays empty when the creation type is Standard but KeyType or the standard
            // value matches no case below. In that case the method returns an empty string.
            var specificationNameFull = "";
            // Only standard keys get a designation built from dimensions. Any other creation type
            // gets the single generic key name resource from the final else.
            if (KeyCreationType == KeyCreationType.Standard)
            {
                switch (KeyType)
                {
                    case KeyType.Parallel:
                        switch (StandardForParallelKey)
                        {
                            case StandardForParallelKey.GOST23360:

                                // GOST names are built as name resource, space, optional form
                                // marker, then width, height and length joined by
                                // Utilities.xSymbol, then the GOST resource and standard number.
                                // Type1 and any other unlisted form add no marker. Example: Type2
                                // with 8, 7, 40 gives the name, then "2─", then 8, 7 and 40 joined
                                // by xSymbol, then the GOST label and 23360-78.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " ";

                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameFull += $"{2}─";
                                if (KeyFormType == KeyFormType.Type3)
                                    specificationNameFull += $"{3}─";

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"23360-78"}";

                                break;

                            case StandardForParallelKey.GOST8790:

                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " ";
                                // Under this standard the printed digit does not match the enum
                                // name: Type10 prints 2 and Type14 prints 3.
                                if (KeyFormType == KeyFormType.Type10)
                                    specificationNameFull += $"{2}─";
                                if (KeyFormType == KeyFormType.Type14) 
                                    specificationNameFull += $"{3}─";

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"8790-79"}";
                                break;

                            case StandardForParallelKey.GOST10748:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " ";
                                // Only Type2 gets a form marker under this standard. The
                                // concatenation yields the same "2─" text as the interpolated form
                                // used in the other cases.
                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameFull = specificationNameFull + 2.ToString() + "─";

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"10748-79"}";
                                break;

                            case StandardForParallelKey.GOST29175:

                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " ";

                                // Each form gets a letter. Type2 and Type3 also get the digit and
                                // separator, while Type1 gets the letter and a space only.
                                // Unlisted forms add nothing, leaving the dimensions directly
                                // after the name and its space.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type1:
                                        specificationNameFull += "А ";
                                        break;
                                    case KeyFormType.Type2:
                                        specificationNameFull += "B 2─";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "C 3─";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"29175-91"}";
                                break;

                            case StandardForParallelKey.ISOR773:

                                // ISO names place the standard number before the dimensions and
                                // end with " ─ ". After the form letter comes the dimension
                                // triple, and nothing follows it, unlike the GOST and DIN cases.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " + Resources.IDS_KeyJoint_Specification_Param_ISO + " " + "R773" + " ─ ";


                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type1:
                                        specificationNameFull += "А ";
                                        break;
                                    case KeyFormType.Type2:
                                        specificationNameFull += "B ";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "C ";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}";
                                break;

                            case StandardForParallelKey.ISO2491:
                                // Same layout as the R773 case, differing only in the standard
                                // number text.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " + Resources.IDS_KeyJoint_Specification_Param_ISO + " " + "2491" + " ─ ";


                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type1:
                                        specificationNameFull += "А ";
                                        break;
                                    case KeyFormType.Type2:
                                        specificationNameFull += "B ";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "C ";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}";
                                break;

                            case StandardForParallelKey.DIN6885_1:
                            case StandardForParallelKey.DIN6885_2:
                            case StandardForParallelKey.DIN6885_3:

                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Parallel_Key_DIN_Name + " ";

                                // The form letter is appended with no trailing space, so the space
                                // before the dimensions at the end of this case is the separator.
                                // Unlisted forms leave just the name and two spaces before the
                                // dimensions.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type1:
                                        specificationNameFull += "А";
                                        break;
                                    case KeyFormType.Type2:
                                        specificationNameFull += "B";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "AB";
                                        break;
                                    case KeyFormType.Type5:
                                        specificationNameFull += "C";
                                        break;
                                    case KeyFormType.Type6:
                                        specificationNameFull += "D";
                                        break;
                                    case KeyFormType.Type7:
                                        specificationNameFull += "E";
                                        break;
                                    case KeyFormType.Type9:
                                        specificationNameFull += "F";
                                        break;
                                    case KeyFormType.Type11:
                                        specificationNameFull += "G";
                                        break;
                                    case KeyFormType.Type12:
                                        specificationNameFull += "H";
                                        break;
                                    case KeyFormType.Type13:
                                        specificationNameFull += "J";
                                        break;
                                }
                                // The suffix is attached straight after the form letter when no
                                // jacking screw is used. It applies only to DIN6885_1 and
                                // DIN6885_2. Example: DIN6885_1, Type1, no jacking screw gives the
                                // form letter followed by oS, then a space and the dimensions.
                                // DIN6885_3 never gets the suffix.
                                if (!IsJackingScrewUsed)
                                {
                                    if (StandardForParallelKey == StandardForParallelKey.DIN6885_1|| StandardForParallelKey == StandardForParallelKey.DIN6885_2)
                                    {
                                        specificationNameFull += "oS";
                                    }
                                }

                                // All three DIN 6885 variants print the same number 6885, so only
                                // the form letter and suffix tell them apart in the text.
                                specificationNameFull += $" {KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_DIN} {6885}";
                                break;
                        }
                        break;

                    case KeyType.Woodruff:
                        switch (StandardForWoodruffKey)
                        {
                            case StandardForWoodruffKey.GOST24071:
                                // Woodruff names print length and height only, with no width. The
                                // height is reduced by KeyWhitneyOffset_kWO. Example: KeyLength_kL
                                // = 22, KeyHeight_kH = 10 and offset 1 print 22 and 9.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " + $"{KeyLength_kL}{Utilities.xSymbol}{KeyHeight_kH - KeyWhitneyOffset_kWO} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"24071-97"}";
                                break;
                            case StandardForWoodruffKey.ISO3912:
                                // The ISO Woodruff variant follows the ISO layout, with the
                                // standard number and " ─ " before the two dimensions.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " + Resources.IDS_KeyJoint_Specification_Param_ISO + " 3912" + " ─ " + $"{KeyLength_kL}{Utilities.xSymbol}{KeyHeight_kH - KeyWhitneyOffset_kWO}";
                                break;
                            case StandardForWoodruffKey.DIN6888:
                                // The DIN Woodruff variant puts its own name resource first and
                                // the DIN label and number after the dimensions.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Woodruff_Key_DIN_Name + " " + $"{KeyLength_kL}{Utilities.xSymbol}{KeyHeight_kH - KeyWhitneyOffset_kWO}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 6888";
                                break;
                        }
                        break;

                    case KeyType.Taper:
                        switch (StandardForTaperKey)
                        {
                            case StandardForTaperKey.GOST24068:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " ";
                                // Types 2 to 4 print their own digit plus separator. Type1 and
                                // other forms print no marker.
                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameFull = specificationNameFull + 2.ToString() + "─";
                                if (KeyFormType == KeyFormType.Type3)
                                    specificationNameFull = specificationNameFull + 3.ToString() + "─";
                                if (KeyFormType == KeyFormType.Type4)
                                    specificationNameFull = specificationNameFull + 4.ToString() + "─";

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"24068-80"}";
                                break;

                            case StandardForTaperKey.GOSTR50536:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " ";

                                // Under this standard Type1 maps to the fourth letter and Types 2
                                // to 4 map to the first three. The standard label comes from the
                                // GOSTR resource rather than GOST.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type2:
                                        specificationNameFull += "А─";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "B─";
                                        break;
                                    case KeyFormType.Type4:
                                        specificationNameFull += "C─";
                                        break;
                                    case KeyFormType.Type1:
                                        specificationNameFull += "D─";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOSTR} {"50536-93"}";
                                break;

                            case StandardForTaperKey.ISO2492:
                                // The ISO taper variants use the same form-to-letter mapping as
                                // the GOST R case, but with a space instead of the separator and
                                // no trailing standard.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " + Resources.IDS_KeyJoint_Specification_Param_ISO + " " + "2492" + " ─ ";

                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type2:
                                        specificationNameFull += "А ";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "B ";
                                        break;
                                    case KeyFormType.Type4:
                                        specificationNameFull += "C ";
                                        break;
                                    case KeyFormType.Type1:
                                        specificationNameFull += "D ";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}";
                                break;

                            case StandardForTaperKey.ISOR774:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " + Resources.IDS_KeyJoint_Specification_Param_ISO + " " + "R774" + " ─ ";

                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type2:
                                        specificationNameFull += "А ";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "B ";
                                        break;
                                    case KeyFormType.Type4:
                                        specificationNameFull += "C ";
                                        break;
                                    case KeyFormType.Type1:
                                        specificationNameFull += "D ";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}";
                                break;

                            case StandardForTaperKey.DIN6881:
                                // Each DIN taper standard without form markers uses its own name
                                // resource. The DIN label and number follow the dimensions.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Taper_FrictionKey_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 6881";
                                break;

                            case StandardForTaperKey.DIN6883:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Taper_LowKey_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 6883";
                                break;

                            case StandardForTaperKey.DIN6884:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Taper_GibHeadedLowKey_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 6884";
                                break;

                            case StandardForTaperKey.DIN6886:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Taper_Key_DIN_Name + " ";
                                // Only Type2 and Type3 get a letter under DIN 6886. Other forms
                                // leave the name followed directly by the dimensions.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type2:
                                        specificationNameFull += "А ";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameFull += "B ";
                                        break;
                                }

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_DIN} {6886}";
                                break;

                            case StandardForTaperKey.DIN6887:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Taper_GibHeadedKey_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 6887";
                                break;

                            case StandardForTaperKey.DIN6889:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Taper_GibHeadedFrictionKey_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyHeight_kH}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 6889";
                                break;
                        }

                        break;

                    case KeyType.Tangential:
                        switch (StandardForTangentialKey)
                        {
                            case StandardForTangentialKey.GOST24069:
                                // Tangential names use TangentialKeyAssemblyHeight in place of
                                // KeyHeight_kH as the middle dimension.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{TangentialKeyAssemblyHeight}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"24069-97"}";
                                break;

                            case StandardForTangentialKey.ISO3117:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " + Resources.IDS_KeyJoint_Specification_Param_ISO + " " + "3117" + " ─ " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{TangentialKeyAssemblyHeight}{Utilities.xSymbol}{KeyLength_kL}";
                                break;

                            case StandardForTangentialKey.DIN268:
                                // DIN 268 and DIN 271 share one name resource, so only the
                                // trailing number distinguishes them.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Tangential_Key_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{TangentialKeyAssemblyHeight}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 268";
                                break;

                            case StandardForTangentialKey.DIN271:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Tangential_Key_DIN_Name + " " + $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{TangentialKeyAssemblyHeight}{Utilities.xSymbol}{KeyLength_kL}" + " " + Resources.IDS_KeyJoint_Specification_Param_DIN + " 271";
                                break;
                        }
                        break;

                    case KeyType.Cylindrical:
                        switch (StandardForCylindricalKey)
                        {
                            case StandardForCylindricalKey.GOST3128:
                                // Cylindrical names print only width and length, and use a dot
                                // rather than the separator after the form digit. Example: Type3
                                // with 6 and 30 gives the pin name, "3.", then 6 and 30 joined by
                                // xSymbol, then the GOST label and 3128-70.
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Pin_GOST_Name + " ";

                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameFull += "2.";
                                if (KeyFormType == KeyFormType.Type3)
                                    specificationNameFull += "3.";

                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"3128-70"}";

                                break;

                            case StandardForCylindricalKey.GOST12207:
                                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Pin_GOST_Name + " ";
                                // Both Type5 and Type6 print the marker 2. Every other form prints
                                // no marker.
                                if (KeyFormType == KeyFormType.Type5 || KeyFormType == KeyFormType.Type6)
                                    specificationNameFull += "2.";
                                specificationNameFull += $"{KeyAssemblyWidth_kAW}{Utilities.xSymbol}{KeyLength_kL} {Resources.IDS_KeyJoint_Specification_Param_GOST} {"12207-79"}";
                                break;
                        }
                        break;
                }
            }
            else
                specificationNameFull = Resources.IDS_KeyJoint_Specification_Param_Key_Name;

            // The result is one of three things: the assembled designation, the generic key name
            // for non-standard keys, or an empty string when no case matched.
            return specificationNameFull;
        }
    }
}
