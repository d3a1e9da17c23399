/*
 * Defines selector controls for the rolling bearing dialog. Two of them are enum drop-downs that
 * take their item texts from RollingBearingEnumNames. PluginPartSelect lists the steps of the
 * shaft or wheel linked to its ring side, with an enabled flag per item, and selects the currently
 * chosen step. DataStringSelect is a labelled string list.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using System.Linq;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Connector.Wheel;
    using TFlex.Gears.Plugin.KeyJoints;
    using TFlex.Gears.Plugin.Properties;
    using TFlex.Gears.Plugin.SplineJoints;

    internal class PositioningOnShaftSelect : EnumSelectControl<BindingPosition>
    {
        public PositioningOnShaftSelect()
            : base(RollingBearingEnumNames.GetDescription)
        {
            Label = Resources.IDS_RollingBearing_PositioningOnShaft;
        }
    }

    internal class RollingBearingDatabaseTypeSelect : EnumSelectControl<RollingBearingDatabaseType>
    {
        public RollingBearingDatabaseTypeSelect()
            : base(RollingBearingEnumNames.GetDescription)
        {
            Label = Resources.IDS_RollingBearing_DatabaseTypeSelection;
        }
    }

    internal class PluginPartSelect : StringEnumerableSelectControl
    {
        internal PluginPartSelect(string label, RollingBearingBindingSide bindingSide)
        {
            Label = label;
            BindingSide = bindingSide;
        }

        public RollingBearingBindingSide BindingSide { get; }

        /// <summary>
        /// Reads the linked entity for this control's ring side. It returns without changes if the
        /// side is neither Inner nor Outer, if nothing is linked, if the parent is null, or if no
        /// ExternalOperation has the parent's proxy id. When the dialog is saved it writes the
        /// operation's data into the parent and leaves the list unchanged.
        /// </summary>
        public void UpdateData(RollingBearingDialogHandler dialogHandler)
        {
            // Linear search for the position of a step id in Steps, or -1 if no step has it.
            // Example: step ids 10, 20, 30 with id 20 give 1, and id 99 gives -1.
            int getShaftStepIndexById(ParentInformation shaftParent, int id)
            {
                for (var i = 0; i < shaftParent.Steps.Count; i++)
                    if (shaftParent.Steps.ElementAt(i).Id == id)
                        return i;

                return -1;
            };

            int GetWheelHubIndexById(ParentInformation wheelParent, int id)
            {
                for (var i = 0; i < wheelParent.Steps.Count; i++)
                    if (wheelParent.Steps.ElementAt(i).Id == id)
                        return i;

                return -1;
            };

            var document = dialogHandler.Document;
            ParentInformation parent = null;
            // entityList and availabilities are filled in parallel, so item i has the name and
            // enabled flag of Steps element i.
            var entityList = new System.Collections.Generic.List<string>();
            var availabilities = new System.Collections.Generic.List<bool>();

            // These local functions read the captured parent, so it must be assigned before any of
            // them is called. Each one appends every step's name and IsEnabled flag in Steps
            // order.
            void UpdateShaftConnectedAsShaft()
            {
                for (var i = 0; i < parent.Steps.Count; i++)
                {
                    entityList.Add(parent.Steps.ElementAt(i).Name);
                    availabilities.Add(parent.Steps.ElementAt(i).IsEnabled);
                }
            }

            void UpdateShaftConnectedAsHub()
            {
                for (var i = 0; i < parent.Steps.Count; i++)
                {
                    entityList.Add(parent.Steps.ElementAt(i).Name);
                    availabilities.Add(parent.Steps.ElementAt(i).IsEnabled);
                }
            }

            void UpdateWheelConnectedAsShaft()
            {
                for (var i = 0; i < parent.Steps.Count; i++)
                {
                    entityList.Add(parent.Steps.ElementAt(i).Name);
                    availabilities.Add(parent.Steps.ElementAt(i).IsEnabled);
                }
            }

            void UpdateWheelConnectedAsHub()
            {
                for (var i = 0; i < parent.Steps.Count; i++)
                {
                    entityList.Add(parent.Steps.ElementAt(i).Name);
                    availabilities.Add(parent.Steps.ElementAt(i).IsEnabled);
                }
            }

            LinkedPluginEntity bindingData;

            if (BindingSide == RollingBearingBindingSide.Inner)
                bindingData = dialogHandler.RollingBearing.Input.Model.Positioning.PluginEntityLinkedToInnerRing;
            else if (BindingSide == RollingBearingBindingSide.Outer)
                bindingData = dialogHandler.RollingBearing.Input.Model.Positioning.PluginEntityLinkedToOuterRing;
            else
                return;

            if (bindingData.PluginEntityConnectedToRollingBearing == PluginEntityConnectedToRollingBearing.None)
                return;

            if (bindingData.PluginEntityConnectedToRollingBearing == PluginEntityConnectedToRollingBearing.Shaft)
            {
                parent = bindingData.ShaftParent;

                if (parent == null)
                    return;

                if (!(document.GetObjectById(parent.ParentProxyId) is TFlex.Model.Model3D.ExternalOperation operation))
                    return;

                // References are refreshed only when the operation's object is a ShaftOperation.
                // The wheel branch has no such step.
                if (operation.ConstObject is TFlex.Gears.Plugin.ProxyObjects.ShaftOperation)
                    (operation.ConstObject as TFlex.Gears.Plugin.ProxyObjects.ShaftOperation)?.UpdateReferences(document);

                if (BindingSide == RollingBearingBindingSide.Inner)
                    UpdateShaftConnectedAsShaft();
                else
                    UpdateShaftConnectedAsHub();

                // Saved dialogs push the operation into the parent instead of reloading the
                // control, so the names just collected are not loaded.
                if (dialogHandler.IsSaved)
                {
                    parent.SetData(operation);
                    return;
                }

                // The list is loaded with the index of the parent's SelectedId. Then the
                // availability flags and SelectedIndex are set from the same lookup.
                Load(entityList, getShaftStepIndexById(parent, parent.SelectedId));
                LoadAvailability(availabilities);
                SelectedIndex = getShaftStepIndexById(parent, parent.SelectedId);
            }
            else if (bindingData.PluginEntityConnectedToRollingBearing == PluginEntityConnectedToRollingBearing.Wheel)
            {
                parent = bindingData.WheelParent;

                if (parent == null)
                    return;

                // Unlike the shaft branch, the names are collected before checking that the
                // operation exists. If the operation is missing, the method returns and the
                // collected list is not loaded.
                if (BindingSide == RollingBearingBindingSide.Inner)
                    UpdateWheelConnectedAsShaft();
                else
                    UpdateWheelConnectedAsHub();

                if (!(document.GetObjectById(parent.ParentProxyId) is TFlex.Model.Model3D.ExternalOperation operation))
                    return;

                if (dialogHandler.IsSaved)
                {
                    parent.SetData(operation);
                    return;
                }

                Load(entityList, GetWheelHubIndexById(parent, parent.SelectedId));
                LoadAvailability(availabilities);
                SelectedIndex = GetWheelHubIndexById(parent, parent.SelectedId);
            }
        }
    }

    /// <summary>
    /// String list selector whose constructor sets only its label.
    /// </summary>
    internal class DataStringSelect : StringEnumerableSelectControl
    {
        internal DataStringSelect(string label)
        {
            Label = label;
        }

        public void UpdateData(RollingBearingDialogHandler dialogHandler)
        {
        }
    }
}
