/*
 * Names the attribute bases and integer codes that mark a shaft document's fragments and boolean
 * operations, and exposes each lookup as a property that scans the document again on every read.
 * Fragment lists come from GetFragmentsByBaseNameAndValue under FragmentAttributeNameBase, and
 * single operations from GetBooleanByBaseNameAndValue under BooleanOperationNameBase, with 0
 * meaning none found.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
    public class ShaftBooleansManager : MachineryFragmentManager
    {
        #region Namebases and BooleanOperationsTypes

        internal const string FragmentsFromOtherProxies = "TFMachineryPartsFromOtherProxies";
        internal const string FragmentAttributeNameBase = "TFMachineryPartsForBoolean";
        internal const string BooleanOperationNameBase = "TFMachineryBooleanOperation";
        internal const string ShaftRotationNameBase = "TFMachineryRotationOperation";

        #endregion

        //Булевые операции 
        internal enum BooleanOption
        {
            /// <summary>
            /// These numbers are the attribute values the lookups match. A fragment whose attribute
            /// name has the segment TFMachineryPartsForBoolean and whose value is 1 is listed by
            /// FragmentsToSubtract.
            /// </summary>
            MainBodyMergeBoolean = 0,
            MainBodySubtractBoolean = 1,
            OtherOperationsFragmentMergeBoolean = 2,
            OtherOperationsFragmentSubtractBoolean= 3,
        }
        public ShaftBooleansManager(Document shaft) : base(shaft)
        {

        }


        #region Properties

        public List<ulong> FragmentsToMerge => GetFragmentsByBaseNameAndValue(FragmentAttributeNameBase, (int)BooleanOption.MainBodyMergeBoolean);
        public List<ulong> FragmentsToSubtract => GetFragmentsByBaseNameAndValue(FragmentAttributeNameBase, (int)BooleanOption.MainBodySubtractBoolean);
        public List<ulong> FragmentsFromOtherProxieToMerge => GetFragmentsByBaseNameAndValue(FragmentAttributeNameBase, (int)BooleanOption.OtherOperationsFragmentMergeBoolean);
        public List<ulong> FragmentsFromOtherProxieToSubtract => GetFragmentsByBaseNameAndValue(FragmentAttributeNameBase, (int)BooleanOption.OtherOperationsFragmentSubtractBoolean);

        public ulong MergeBooleanOperation => GetBooleanByBaseNameAndValue(BooleanOperationNameBase, (int)BooleanOption.MainBodyMergeBoolean);
        public ulong SubtractBooleanOperation => GetBooleanByBaseNameAndValue(BooleanOperationNameBase, (int)BooleanOption.MainBodySubtractBoolean);
        public ulong SubtractOtherProxiesBooleanOperation => GetBooleanByBaseNameAndValue(BooleanOperationNameBase, (int)BooleanOption.OtherOperationsFragmentMergeBoolean);

        public ulong ShaftRotationOperation => GetShaftRotationOperation();
        /// <summary>
        /// Unlike the properties above, this returns the matching attributes themselves, matched on
        /// FragmentsFromOtherProxies with value 3.
        /// </summary>
        public List<IntAttribute> AttributesForFragmentsFromOtherProxies => FindAllSuitableAttributes(FragmentsFromOtherProxies, (int)BooleanOption.OtherOperationsFragmentSubtractBoolean);
        #endregion

        //Поиск операции поворота
        private ulong GetShaftRotationOperation()
        { 
            // The rotation operation is looked up among the 3D fragments rather than the boolean
            // operations, with value 0. The first match wins, and 0 means none was found.
            var objects = Document3D.GetFragments3D(_document);
            var booleans = GetOperationsIdsByAttributeBaseNameAndValue(ShaftRotationNameBase, 0, objects);
            
            if(booleans == null || 
                booleans.Count == 0)
                return 0;

            return booleans.First();
        }
    }
}
