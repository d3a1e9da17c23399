/*
 * Bundles the fit joint's inputs (main parameters, creation info and operating characteristics)
 * and lists its five numeric input parameters in a fixed order. InitializeHolders walks that order
 * to give each parameter a holder on the owning proxy operation, with consecutive reference ids.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.FitJoints
{
    public class FitJointInput : IVariableHolder
    {
        private const int ParametersReferenceIdOffset = 1_000;


        public FitMainParameters MainParameters { get; set; } = new FitMainParameters();
        public FitCreationInfo FitCreationInfo { get; set; } = new FitCreationInfo();
        public FitOperatingCharacteristics OperatingCharacteristics { get; set; } = new FitOperatingCharacteristics();

        public FitJointInput()
        {
        }

        public FitJointInput(ProxyOperation proxyOperation)
        {
            InitializeHolders(proxyOperation);
        }

        public void InitializeHolders(ProxyOperation owner)
        {
            // Ids start at 1000 and follow the order of GetInputParameters: MainDiameter 1000,
            // ActiveLength 1001, Power 1002, RotationSpeed 1003, Torque 1004. Reordering that list
            // changes which id each parameter gets.
            var id = ParametersReferenceIdOffset;

            foreach (var parameter in GetInputParameters())
            {
                // A null parameter is skipped but still uses up its id, so the ids after it do not
                // shift.
                parameter?.CreateHolder(id, owner);
                ++id;
            }
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        {
        }

        /// <summary>
        /// Copies each of the three parts of other through that part's own Assign.
        /// </summary>
        public void Assign(FitJointInput other)
        {
            MainParameters.Assign(other.MainParameters);
            this.FitCreationInfo.Assign(other.FitCreationInfo);
            this.OperatingCharacteristics.Assign(other.OperatingCharacteristics);
        }

        public IEnumerable<InputParameter> GetInputParameters()
        {
            yield return MainParameters.MainDiameter;
            yield return MainParameters.ActiveLength;
            yield return OperatingCharacteristics.Power;
            yield return OperatingCharacteristics.RotationSpeed;
            yield return OperatingCharacteristics.Torque;
        }
    }
}
