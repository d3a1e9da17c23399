/*
 * Declares the contracts for wheel input data. They cover copying a parameter from another
 * instance, editing an indexed element list, and reading counts, ids, per-step sizes, facets,
 * creation info and linked entity ids for a wheel's hubs, rims, disks, spokes and slots.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Assign takes another instance and returns nothing, while Create takes one and returns an
    /// instance of the same contract.
    /// </summary>
    public interface IAssignedParameter
    {
        void Assign(IAssignedParameter other);
        IAssignedParameter Create(IAssignedParameter other);
    }

    /// <summary>
    /// Insert and Remove each take a position in the list, Resize takes a total count, and Count
    /// reports the current size.
    /// </summary>
    public interface IElementInput
    {
        void Insert(int index);
        void Remove(int index);
        void Resize(int newCount);
        int Count { get; }
    }

    public interface IWheelInput
    {
        int GetNumberOfHubs();
        int GetNumberOfRims();
        int GetNumberOfDisks();
        int GetNumberOfSpokes();
        int GetNumberOfSlots();
        int GetNumberOfHubSubAssemblies();

        /// <summary>
        /// Each id lookup takes only an element index. The step getters below add a step index, and
        /// the facet, creation-info and linked-entity getters also take a binding position.
        /// </summary>
        int GetHubId(int hubIndex);
        int GetRimId(int rimIndex);
        int GetDiskId(int diskIndex);
        int GetSpokeId(int spokeIndex);
        int GetSlotId(int slotIndex);

        RealParameter GetStepLength(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex);

        RealParameter GetStepDiameter(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex);

        GeneralEntityStepFacet GetStepFacetParameters(WheelEntity wheelEntity, StepSide stepSide, BindingPosition bindingPosition, int entityIndex, int stepIndex);

        GeneralEntityUniversalStep GetStepParameters(WheelEntity wheelEntity, StepSide stepSide, int entityIndex, int stepIndex);

        HubCreationInfo GetHubCreationInfo(BindingPosition bindingPosition, int hubIndex, int stepIndex);

        RimCreationInfo GetRimCreationInfo(BindingPosition bindingPosition, int rimIndex, int stepIndex);

        KeyJoints.ConnectedPluginEntity GetConnectedPluginEntity(WheelEntity wheelEntity, BindingPosition bindingPosition, int entityIndex, int stepIndex);

        /// <summary>
        /// These entity ids are unsigned 64-bit values, unlike the int ids returned by the element
        /// lookups above.
        /// </summary>
        ulong GetConnectorEntityId(WheelEntity wheelEntity, int entityIndex, int stepIndex);

        ulong GetGearEntityId(WheelEntity wheelEntity, int entityIndex, int stepIndex);

        /// <summary>
        /// Despite the Set prefix, both methods return a string.
        /// </summary>
        string SetWheelElementDefaultName(WheelEntity wheelEntity, int index);

        string SetWheelElementStepDefaultName(int stepIndex);

    }

}
