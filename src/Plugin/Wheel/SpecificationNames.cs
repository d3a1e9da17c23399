/*
 * Holds the shared strings that wheel plugin code uses for specification data. Entries beginning
 * with "$" look like variable names, and the rest are plain text values. Nothing here calls
 * anything or depends on the order of fields.
 */
using System;

namespace TFlex.Gears.Plugin.Wheel
{
    internal static class SpecificationNames
    {
        /// <summary>
        /// These fields are static but not readonly, so any code in the assembly can reassign them
        /// at run time.
        /// </summary>
        internal static String BOMProductStructureSpecification = @"Спецификация";

        internal static String FragmentVariableSpecificationName = @"$НаименованиеСБ";
        internal static String FragmentVariableSpecificationDesignation = @"$ОбозначениеСБ";
        internal static String FragmentVariableSpecifications = @"Спецификации";
        internal static String FragmentVariableSpecificationSectionDocumentation = @"Документация";
        internal static String FragmentVariableVidChertAssembly = @"Сборочный чертеж";
        internal static String FragmentVariableVidChertDetail = @"Чертеж";

        internal static String FragmentVariableSpecificationSection = @"$Раздел_СП";
        internal static String FragmentVariableSpecificationSectionAssembles = @"Сборочные единицы";
        internal static String FragmentVariableSpecificationSectionDetails = @"Детали";
        internal static String FragmentVariableSpecificationSectionStandardItems = @"Стандартные изделия";
        /// <summary>
        /// Unlike the other entries, this name is in Latin letters and is written as a regular
        /// string rather than a verbatim one.
        /// </summary>
        internal static String FragmentVariableSpecificationVidChert = "$Vid_Chert";
    }
}
