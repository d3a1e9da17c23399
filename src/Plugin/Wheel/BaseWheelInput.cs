using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Connector.Wheel;
using TypeOfCommandOnHub = TFlex.Gears.Plugin.Connector.Wheel.TypeOfCommandOnHub;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read WheelInput and WheelInputPostRelease through a
    /// BaseWheelInput-typed member or list.
    /// </summary>
    [XmlInclude(typeof(WheelInput))]
    [XmlInclude(typeof(WheelInputPostRelease))]
    public class BaseWheelInput
    {
        protected const int ParametersReferenceIdOffset = 1000;

        public BaseWheelInput()
        {
            IsGeometryAcceptable = true;
            PreviewGraphics = new PreviewGraphics2DInput();
            WheelOperationIds = new WheelOperationIds();
            SpecificationStructure = new WheelElementStructure();
            WheelLCSIds = new WheelLCSIds();
            ProxiesOnHubsToDelete = new List<WheelPartModificationInput>();
            ProxiesOnRimsToDelete = new List<WheelPartModificationInput>();
            RuntimeErrors = new RuntimeErrors();
            AreLCSsOnSameAxis = true;
        }

        public bool HasToRecalculateConnectedProxies { get; set; }
        public WheelOperationIds WheelOperationIds { get; set; }
        public WheelLCSIds WheelLCSIds { get; set; }
        public PreviewGraphics2DInput PreviewGraphics { get; set; }
        public List<WheelPartModificationInput> ProxiesOnHubsToDelete { get; set; }
        public List<WheelPartModificationInput> ProxiesOnRimsToDelete { get; set; }
        public WheelElementStructure SpecificationStructure { get; set; }

        /// <summary>
        /// Устанавливается на форме, если невозможно произвести расчет зубьев (вызов GearBuilder3d.calculation).
        /// </summary>
        public bool IsGeometryAcceptable { get; set; }

        /// <summary>
        /// Runtime errors are not serialized, so a deserialized input starts with a new empty
        /// RuntimeErrors.
        /// </summary>
        [XmlIgnore]
        public RuntimeErrors RuntimeErrors { get; set; }

        /// <summary>
        /// Если заблокированы LCS обоих зубчатых колес, то становится True,
        /// если они не заблокированы, то центры колес изменяются, оставляя LCS на месте.
        /// </summary>
        public bool AreLCSsOnSameAxis { get; set; }

        /// <summary>
        /// Nested objects are updated in place through their own Assign, so references held
        /// elsewhere stay valid. RuntimeErrors and HasToRecalculateConnectedProxies are not copied.
        /// </summary>
        public void Assign(BaseWheelInput other)
        {
            WheelOperationIds.Assign(other.WheelOperationIds);
            WheelLCSIds.Assign(other.WheelLCSIds);
            PreviewGraphics.Assign(other.PreviewGraphics);
            SpecificationStructure.Assign(other.SpecificationStructure);
            // Copies the lists rather than sharing them, so adding to this input's deletion queues
            // never changes the other input. The items themselves are still shared.
            ProxiesOnHubsToDelete = new List<WheelPartModificationInput>(other.ProxiesOnHubsToDelete);
            ProxiesOnRimsToDelete = new List<WheelPartModificationInput>(other.ProxiesOnRimsToDelete);
            IsGeometryAcceptable = other.IsGeometryAcceptable;
            AreLCSsOnSameAxis = other.AreLCSsOnSameAxis;
        }

        /// <summary>
        /// Queues a hub or rim part for deletion only when it has a connected proxy object. An id
        /// of 0 means none, so nothing is queued.
        /// </summary>
        internal void AddProxiesToDelete(WheelPartModificationInput toDelete)
        {
            if (toDelete.ConnectedProxyObjectId == 0)
                return;

            switch (toDelete.WheelPart)
            {
                case WheelPart.Hub:
                    // Only key, spline and fit joints on the hub are queued, as on a shaft step.
                    // Duplicates are not checked, so the same input can be queued twice.
                    if (toDelete.TypeOfCommandOnHub == TypeOfCommandOnHub.Key
                        || toDelete.TypeOfCommandOnHub == TypeOfCommandOnHub.Spline
                        || toDelete.TypeOfCommandOnHub == TypeOfCommandOnHub.Fit)
                        ProxiesOnHubsToDelete.Add(toDelete);
                    break;
                case WheelPart.Rim:
                    if (toDelete.TypeOfGearOnRim == TypeOfGearOnRim.Cylindrical || toDelete.TypeOfGearOnRim == TypeOfGearOnRim.Bevel
                        || toDelete.TypeOfGearOnRim == TypeOfGearOnRim.Worm)
                        ProxiesOnRimsToDelete.Add(toDelete);
                    break;
                // Parts other than Hub and Rim are never queued.
                default:
                    break;
            }
        }

        /// <summary>
        /// Получить объект графики для двухмерного предпросмотра.
        /// </summary>
        /// <returns>Объект графики для двухмерного предпросмотра.</returns>
        public PreviewGraphics2DInput GetPreviewGraphics() { return null; }
    }
}
