/*
 * Builds the editable parameter tables for one gear kind's product structure settings and writes
 * the edits back on close. Each gear subclass only supplies the fixed control parameters for its
 * kind; the spur list depends on whether the running instance is the Russian version. The base
 * class merges those fixed parameters with the user's control parameters into one table and puts
 * the additional parameters into a second table. It then ticks the report flag of every parameter
 * whose id is in the included list. OnClosing reverses this: it keeps only editable rows, tags
 * their role and rebuilds the included-id list from both tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears;
using TFlex.Gears.Bevel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Interface
{
    public class SpurPSSettingsVM : ProductStructureSettingsVM
    {
        public SpurPSSettingsVM(ProductStructureSettings productStructure) : base(productStructure, GetChosenParams()) { }

        private static IEnumerable<PsTableParameter> GetChosenParams()
        {
            if (LorroRex.CurrentInstance.IsRussianVersion)
            {
                return GostDrawingTable.GetContourChosenParameters();
            }

            return IsoDrawingTable.GetContourChosenParameters();
        }
    }

    public class BevelPSSettingsVM : ProductStructureSettingsVM
    {
        public BevelPSSettingsVM(ProductStructureSettings productStructure) : base(productStructure, BevelGostDrawingTable.GetContourChosenParameters()) { }
    }

    public class WormPSSettingsVM : ProductStructureSettingsVM
    {
        public WormPSSettingsVM(ProductStructureSettings productStructure) : base(productStructure, WormDrawingTable.GetWormControlChosenParameters()) { }
    }

    public class WormWheelPSSettingsVM : ProductStructureSettingsVM
    {
        public WormWheelPSSettingsVM(ProductStructureSettings productStructure) : base(productStructure, WormDrawingTable.GetWheelControlChosenParameters()) { }
    }

    public class ProductStructureSettingsVM : BaseVM
    {
        /// <summary>
        /// True when the running instance is not the Russian version; set once at construction.
        /// </summary>
        public bool IsEnglishVersion { get; }

        private string _reportTableName;

        public string ReportTableName
        {
            get { return _reportTableName; }
            set
            {
                _reportTableName = value;
                RaiseChanged(nameof(ReportTableName));
            }
        }

        public PsParameterTableControlVM ControlParametersVm { get; private set; }
        public PsParameterTableControlVM AdditionalParametersVm { get; private set; }
        public ProductStructureSettings ProductStructureSettings { get; }

        public ProductStructureSettingsVM(ProductStructureSettings productStructure, IEnumerable<PsTableParameter> chosenParams)
        {
            IsEnglishVersion = !LorroRex.CurrentInstance.IsRussianVersion;
            ReportTableName = productStructure.ReportTableName;

            ProductStructureSettings = productStructure;

            // Fixed parameters become read-only rows placed ahead of the user rows, so the remove
            // command can never take them out of the table.
            var controlParameters = chosenParams.Select(p => new PsTableDefaultParameterVm(p) { IsReadOnly = true })
                .Concat(productStructure.UserControlParameters.Select(p => new PsTableDefaultParameterVm(p) { IsReadOnly = false }))
                .ToList();

            // A parameter counts as included only if its Id appears in this list. Rows that share
            // an id all get the same flag.
            var includedInReport = productStructure.IncludedInReportIds;

            foreach (var controlParameter in controlParameters)
            {
                controlParameter.Parameter.IncludeInReport = includedInReport.Contains(controlParameter.Parameter.Id);
            }

            ControlParametersVm = new PsParameterTableControlVM(controlParameters);

            // These rows get no IsReadOnly value, so they stay editable and removable.
            var additionalParameters = productStructure.AdditionalParameters.Select(p => new PsTableDefaultParameterVm(p)).ToList();

            foreach (var additionalParameter in additionalParameters)
            {
                additionalParameter.Parameter.IncludeInReport = includedInReport.Contains(additionalParameter.Parameter.Id);
            }

            AdditionalParametersVm = new PsParameterTableControlVM(additionalParameters);
        }

        /// <summary>
        /// Only editable rows are written back, so the fixed parameters never enter
        /// UserControlParameters. The included list is rebuilt from both tables, so a row removed
        /// in the window also drops out of the report. Example: with fixed rows A and B, user row
        /// C, and B and C ticked, UserControlParameters becomes [C] and IncludedInReportIds becomes
        /// [B.Id, C.Id].
        /// </summary>
        internal void OnClosing()
        {
            ProductStructureSettings.UserControlParameters = ControlParametersVm.Items.Where(vm => vm.IsReadOnly == false)
                .Select(vm =>
                {
                    vm.Parameter.IsControlParameter = true;
                    return vm.Parameter;
                })
                .ToList();

            ProductStructureSettings.AdditionalParameters = AdditionalParametersVm.Items.Where(vm => vm.IsReadOnly == false)
                .Select(vm =>
                {
                    vm.Parameter.IsReferenceParameter = true;
                    return vm.Parameter;
                })
                .ToList();

            ProductStructureSettings.IncludedInReportIds = ControlParametersVm.Items.Concat(AdditionalParametersVm.Items)
                .Where(vm => vm.Parameter.IncludeInReport)
                .Select(vm => vm.Parameter.Id)
                .ToList();

            ProductStructureSettings.ReportTableName = ReportTableName;
        }
    }
}
