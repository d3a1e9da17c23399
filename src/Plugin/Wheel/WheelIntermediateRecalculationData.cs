/*
 * Holds the wheel type data between recalculations and a rollback copy of a wheel's binding
 * master. DataForRollback copies the binding master into its own instance with Assign.
 * RetrieveDataForRollback restores it only after a successful BackupDataForRollback.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
  class WheelIntermediateRecalculationData
  {
    internal WheelTypeModelData WheelTypeModelData { get; set; }
  }

  class DataForRollback
  {
    /// <summary>
    /// A private instance receives the copy, so later edits to the wheel's binding master do not
    /// change the backup.
    /// </summary>
    WheelBindingMaster BindingMaster = new WheelBindingMaster();
    bool backup;
    
    internal bool BackupDataForRollback(ProxyObjects.WheelOperation wheel)
    {
      if (wheel == null) { return false; }
      BindingMaster.Assign(wheel.Input.Model.BindingMaster);

      backup = true;
      return true;
    }

    internal bool RetrieveDataForRollback(ProxyObjects.WheelOperation wheel)
    {
      // Without a prior successful backup, the restore returns false and leaves the wheel
      // unchanged.
      if(wheel == null || !backup) { return false; }
      wheel.Input.Model.BindingMaster.Assign(BindingMaster);

      return true;
    }
  }
}
