/*
 * Edits the report setup of a SplineProductStructureSetting through two parameter tables and a
 * report table name. The constructor wraps the stored parameters into StandardParameters and
 * UserAddedParameters and sets each row's report flag from the stored id list. OnClosing writes
 * the rows, the ids of flagged rows and the name back into the same settings object.
 */
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Interface
{
    public class SplineProductStructureSettingsVM : BaseVM
    {
        /// <summary>
        /// True when LorroRex.CurrentInstance reports that the Russian version is not running.
        /// </summary>
        public bool IsEnglishVersion { get; }
        
        private string _reportTableName;
        public string ReportTableName
        {
            get => _reportTableName;
            set
            {
                _reportTableName = value;
                RaiseChanged("ReportTableName");
            }

        }

        public SplinePsParameterTableControlVM StandardParameters { get; private set; }
        public SplinePsParameterTableControlVM UserAddedParameters { get; private set; }
        public SplineProductStructureSetting ProductStructureSettings { get; }

        public SplineProductStructureSettingsVM(SplineProductStructureSetting productStructure,
            IEnumerable<Spline.SplineTableParameter> chosenParams, string splinePart)
        {
            string partType = splinePart;

            IsEnglishVersion = !LorroRex.CurrentInstance.IsRussianVersion;

            ReportTableName = productStructure.SplineReportTableName;
            ProductStructureSettings = productStructure;
            // Rows for the chosen parameters come first, followed by the stored standard
            // parameters, and all are wrapped with the same part type.
            var standardParams = chosenParams.Select(p => new SplinePsTableDefaultParameterVm(p, partType))
                .Concat(productStructure.SplineStandardParameters.Select(p => new SplinePsTableDefaultParameterVm(p, partType))).ToList();

            // The id set is the stored id list plus the ids of standard parameters already flagged
            // IncludeInReport; duplicates do no harm because it is only queried with Contains.
            List<string> includedInReportIds = new List<string>();
            includedInReportIds.AddRange(productStructure.SplineIncludedInReportIds);

            var checkedParams = productStructure.SplineStandardParameters.Select(it =>
            {
                if (it.IncludeInReport)
                {
                    return it.Id;
                }

                return null;
            }).Where(it => it != null).ToList();
            includedInReportIds.AddRange(checkedParams);
            
            // Each flag is overwritten by membership, so a chosen parameter's own flag is ignored
            // and only its id decides.
            foreach (var param in standardParams)
            {
                param.Parameter.IncludeInReport = includedInReportIds.Contains(param.Parameter.Id);

            }
            
            StandardParameters = new SplinePsParameterTableControlVM(standardParams);

            // User-added rows get their flags from the same id set.
            List<SplinePsTableDefaultParameterVm> userParams = productStructure.SplineUserControlParameters.Select(p =>
                new SplinePsTableDefaultParameterVm(p, partType)).ToList();

            foreach (var param in userParams)
            {
                param.Parameter.IncludeInReport = includedInReportIds.Contains(param.Parameter.Id);
            }
            
            UserAddedParameters = new SplinePsParameterTableControlVM(userParams);
        }

        internal void OnClosing()
        {
            // Whatever rows remain in the standard table, including the chosen-parameter rows the
            // constructor put there, replace the stored standard parameters.
            ProductStructureSettings.SplineStandardParameters = StandardParameters.Items.Select(vm => vm.Parameter).ToList();
            ProductStructureSettings.SplineUserControlParameters = UserAddedParameters.Items.Select(vm => vm.Parameter).ToList();

            // The id list is rebuilt from the flags of both tables, so it replaces the stored list
            // rather than extending it.
            ProductStructureSettings.SplineIncludedInReportIds = StandardParameters.Items
                .Concat(UserAddedParameters.Items).Where(vm => vm.Parameter.IncludeInReport).Select(vm => vm.Parameter.Id).ToList();
            ProductStructureSettings.SplineReportTableName = ReportTableName;
        }
    }
}
