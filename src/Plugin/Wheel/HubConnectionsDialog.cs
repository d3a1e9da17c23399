/*
 * Keeps the hub connection block of the wheel dialog in step with the data of the selected hub.
 * UpdateData works in one of two directions, chosen by handler.IsSaved. In one it writes the
 * chosen command type and the picked external operation into the hub input and the wheel
 * connector. In the other it loads them back into the controls. It then caches the connector's
 * operation in a field, which HasConnection reads together with the picker's contents, so
 * HasConnection reflects the last UpdateData call.
 */
using System;
using System.Linq;

using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class HubConnectionsDialog : WheelEntityAbstractDialog
    {
        /// <summary>
        /// Connector operation of the selected hub as cached by the last UpdateData. It stays null
        /// until the first call and is null for an index out of range.
        /// </summary>
        private ExternalOperation commandExternalOperation;

        #region Controls
        #region Connection block
        internal TypeOfCommandOnHubSelect TypeOfCommandOnHubSelect { get; }
        internal ConnectedCommandMasterFrame ConnectedCommandMasterGroup { get; }
        #endregion
        #endregion

        #region Constructors
        public HubConnectionsDialog(DialogEvents dialogEvents)
        {
            TypeOfCommandOnHubSelect = Parent.Add(new TypeOfCommandOnHubSelect());
            dialogEvents.SubscribeToChanges(TypeOfCommandOnHubSelect);

            ConnectedCommandMasterGroup = new ConnectedCommandMasterFrame(Parent, dialogEvents)
            {
                Parent = { HeaderText = Properties.Resources.IDS_Wheel_Connected_Command_Block }
            };
        }
        #endregion

        #region Methods
        #region General Methods
        /// <summary>
        /// The order matters: the saving or loading of the picker has to finish before the type
        /// select is locked and the connection is cached from the connector.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            bool isSaved = handler.IsSaved;

            int index = handler.SelectionData.Hub.SelectedElementIndex;
            // Per-hub values are always read and written at side 0.
            const int side = 0;

            var hubInput = handler.Input.Hub;

            // With no valid hub selected the method leaves every control as it was and changes
            // nothing in the data.
            if (!Utils.InRange(index, 0, hubInput.Count))
                return;

            // Reads the select's current value, which at this point still comes before the load
            // further down.
            ConnectedCommandMasterGroup.Parent.IsVisible = Utils.InRange(index, 0, hubInput.Count) && TypeOfCommandOnHubSelect.SelectedEnum != TypeOfCommandOnHub.None;

            ConnectedCommandMasterGroup.UpdateData(handler);

            // The frame can be edited only when the wheel command itself carries an external
            // operation.
            ConnectedCommandMasterGroup.Parent.IsEnabled = handler.WheelCommand.ExternalOperation != null;

            TypeOfCommandOnHubSelect.SetEnumItemEnabled(TypeOfCommandOnHub.Key, true);
            TypeOfCommandOnHubSelect.SetEnumItemEnabled(TypeOfCommandOnHub.Spline, true);
            TypeOfCommandOnHubSelect.SetEnumItemEnabled(TypeOfCommandOnHub.Fit, true);

            // Key, Spline and Fit are always enabled, but Fit is shown only when handler.IsDebug
            // is set.
            TypeOfCommandOnHubSelect.SetEnumItemVisible(TypeOfCommandOnHub.Fit, handler.IsDebug);

            if (isSaved)
            {
                hubInput.TypeOfCommandOnHubs.Set(index, side, TypeOfCommandOnHubSelect.SelectedEnum);
                // The first picked object is attached to the connector. If the picker is empty or
                // holds something other than an ExternalOperation, null is passed.
                handler.Wheel.SetConnectorExternalOperation(ConnectedCommandMasterGroup.CommandProxySelect.Objects.FirstOrDefault()?.ModelObject as ExternalOperation, index, side);
            }
            else
            {
                 TypeOfCommandOnHubSelect.Load( hubInput.TypeOfCommandOnHubs.Get(index, side));

                // Clearing happens with events suppressed, so emptying the picker fires none of
                // its change notifications.
                using (ConnectedCommandMasterGroup.CommandProxySelect.SuppressEvents())
                {
                    ConnectedCommandMasterGroup.CommandProxySelect.Objects.Clear();
                }

                // Puts back the operation stored on the connector, so the picker shows at most
                // that one object after loading.
                if (handler.Wheel.GetConnectorExternalOperation(handler.Document, index, side) != null)
                {
                    ConnectedCommandMasterGroup.CommandProxySelect.Objects.Add(handler.Wheel.GetConnectorExternalOperation(handler.Document, index, side));
                }
            }

            ConnectedCommandMasterGroup.ConnectedEntityGroup.SetControl(0, 1, ConnectedCommandMasterGroup.UpdateConnectedEntityButton);
            // The command type can be changed only while no command is picked. With one object
            // picked, the select is locked.
            TypeOfCommandOnHubSelect.IsEnabled = ConnectedCommandMasterGroup.CommandProxySelect.Objects.Count() == 0;

            var hubCount = handler.Wheel.Input.Hub.Count;

            if (Utils.InRange(index, 0, hubCount))
            {
                // Read from the connector after the save above, so in saving mode the cache holds
                // the operation that was just assigned.
                commandExternalOperation = handler.Wheel.GetConnectorExternalOperation(handler.Document, index, side);
            }
            else
            {
                commandExternalOperation = null;
            }

            if (commandExternalOperation != null)
            {
                if (commandExternalOperation.ConstObject is KeyJoint keyJoint)
                {

                    Key.KeyType keyType = keyJoint.Input.CommonParameters.KeyType;

                    switch (keyType)
                    {
                        case Key.KeyType.Taper:
                            break;
                        default:
                            break;
                    }
                }
            }

            // Dispatches only when an object is picked and the cache is non-null. Any TypeID other
            // than 101, 100 or 130 throws ArgumentOutOfRangeException after the data above has
            // already been written.
            if (HasConnection())
            {
                switch (commandExternalOperation.TypeID)
                {
                    case 101:
                        GetKeyJointData();
                        break;
                    case 100:
                        GetSplineJointData();
                        break;
                    case 130:
                        GetFitJointData();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(commandExternalOperation.TypeID.ToString(), commandExternalOperation.TypeID, null);
                }
            }


            void GetKeyJointData()
            {

            }

            void GetSplineJointData()
            {

            }

            void GetFitJointData()
            {

            }

        }

        /// <summary>
        /// Needs both a picked object and the cached operation. Before any UpdateData call it
        /// returns false because the cache is null.
        /// </summary>
        public bool HasConnection()
        {
            return ConnectedCommandMasterGroup.CommandProxySelect.Objects.Count() != 0 && commandExternalOperation != null;
        }
        #endregion
        #endregion
    }
}
