/*
 * Shaft page for a tangential key joint. It holds a toggle that ties the keyway to the key's
 * dimensions, keyway length and offset from the shaft base, keyway depth, the edge chamfer, and a
 * keyway length field that is always hidden here. An update first sets depth and chamfer by
 * creation type: standard keys get the slider group and a hidden depth, custom keys get the plain
 * chamfer field and a visible depth. It then saves or loads the toggle and the slider lock, and
 * finally passes length and offset through UpdateData. On load passes, length and offset are
 * locked while the keyway follows the key dimensions.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Диалог окна вала под тангенциальную шпонку
    /// </summary>
    internal class TangentialShaftDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Контрол: Параметры шпоночного паза вала как у шпонки
        /// </summary>
        public ToggleControl IsKeywaySameAsKeyDimentionsToggle { get; }

        /// <summary>
        /// Контрол: Длина вала
        /// </summary>
        public NumericInputControl LengthNumeric { get; }
        
        /// <summary>
        /// Контрол: Расстояние до базы вала
        /// </summary>
        public NumericInputControl OffsetAgainstBaseNumeric { get; }

        /// <summary>
        /// Контрол: Глубина шпоночного паза
        /// </summary>
        public NumericInputControl ShaftKeywayHeightNumeric { get; set; }

        /// <summary>
        /// Slider form of the keyway edge chamfer, shown only for standard keys.
        /// </summary>
        internal SliderNumericGroup EdgeRemovalGroup { get; }

        /// <summary>
        /// Plain numeric form of the same chamfer value, shown only for custom keys; while the
        /// slider is in use it is loaded but not saved.
        /// </summary>
        public NumericInputControl EdgeRemovalCustomValue{ get; }

        /// <summary>Длина шпоночного паза вала
        ///
        /// </summary>
        public NumericInputControl ShaftKeywayLengthNumeric { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        internal TangentialShaftDialog(DialogEvents dialogEvents)
        {
            IsKeywaySameAsKeyDimentionsToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Shaft_IsKeywaySameAsKeyDimentions
            });
            dialogEvents.SubscribeToChanges(IsKeywaySameAsKeyDimentionsToggle);

            LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_Length);
            LengthNumeric.AllowVariable = false;

            OffsetAgainstBaseNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Shaft_OffsetAgainstBase);
            OffsetAgainstBaseNumeric.AllowVariable = false;
            ShaftKeywayHeightNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyWidth);

            EdgeRemovalGroup = AddSliderNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            EdgeRemovalCustomValue = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Key_EdgeChamferRadius);
            
            // Added here, but hidden at the start of every UpdateData.
            ShaftKeywayLengthNumeric = AddNumeric(dialogEvents, Resources.IDS_KeyJoint_ShaftKeyway_Length);
        }

        /// <summary>
        /// Обновляет данные для контролов
        /// </summary>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var tangentialInput = handler.Input.Tangential;
            var isSmthStandard = handler.Input.Tangential.Model.KeyCreationType == KeyCreationType.Standard;

            ShaftKeywayLengthNumeric.IsVisible = false;

            // The depth is passed through for both creation types; only its visibility depends on
            // the type below.
            ShaftKeywayHeightNumeric.UpdateData(tangentialInput.ShaftKeyway.CustomShaftKeywayThickness, handler.IsSaved);

            if (isSmthStandard)
            {
                EdgeRemovalCustomValue.IsVisible = false;
                EdgeRemovalGroup.SetGroupVisibility(true);
                // The slider bounds are the stored minimum and maximum chamfer of the shaft
                // keyway.
                EdgeRemovalGroup.UpdateData(
                    isSaved: handler.IsSaved,
                    parameter: tangentialInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue,
                    range: new Range(tangentialInput.ShaftKeyway.MinShaftKeywayEdgeRemovalValue,
                        tangentialInput.ShaftKeyway.MaxShaftKeywayEdgeRemovalValue));
                // Passing false keeps the hidden plain field from saving the chamfer while the
                // slider group handles it.
                if (!handler.IsSaved)
                {
                    EdgeRemovalCustomValue.UpdateData(tangentialInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
                }

                ShaftKeywayHeightNumeric.IsVisible = false;
            }
            else
            {
                EdgeRemovalCustomValue.IsVisible = true;
                EdgeRemovalGroup.SetGroupVisibility(false);
                EdgeRemovalCustomValue.UpdateData(tangentialInput.ShaftKeyway.ShaftKeywayEdgeRemovalValue, handler.IsSaved);

                ShaftKeywayHeightNumeric.IsVisible = true;
            }

            // Saved pass: the toggle state is stored, and an Unchecked lock stores
            // IsShaftSliderVisible as true.
            if (handler.IsSaved)
            {
                tangentialInput.ShaftKeyway.IsKeywaySameAsKeyDimentions =
                    IsKeywaySameAsKeyDimentionsToggle.IsChecked.GetValueOrDefault();
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    tangentialInput.ShaftKeyway.IsShaftSliderVisible = EdgeRemovalGroup.ParameterValueNumeric.LockState ==
                                                                 CheckState.Unchecked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }
            else
            {
                using (IsKeywaySameAsKeyDimentionsToggle.SuppressEvents())
                {
                    IsKeywaySameAsKeyDimentionsToggle.IsChecked = tangentialInput.ShaftKeyway.IsKeywaySameAsKeyDimentions;
                }

                // The enabled state comes from the stored input value, not from the toggle. It is
                // left untouched on a saved pass, so a toggle change reaches these fields on the
                // next load pass.
                LengthNumeric.IsEnabled = !tangentialInput.ShaftKeyway.IsKeywaySameAsKeyDimentions;
                OffsetAgainstBaseNumeric.IsEnabled = !tangentialInput.ShaftKeyway.IsKeywaySameAsKeyDimentions;
                using (EdgeRemovalGroup.ParameterValueNumeric.SuppressEvents())
                {
                    // Visible loads as Unchecked and hidden as Checked, the reverse of the save
                    // mapping above.
                    EdgeRemovalGroup.ParameterValueNumeric.LockState = tangentialInput.ShaftKeyway.IsShaftSliderVisible
                                                                           ? CheckState.Unchecked
                                                                           : CheckState.Checked;
                    EdgeRemovalGroup.ChangeSliderVisibility();
                }
            }

            // Length and offset are updated after the branch, so on a load pass their enabled
            // state is already set; their values go through whatever the toggle state is.
            LengthNumeric.UpdateData(tangentialInput.ShaftKeyway.ShaftKeywayLength, handler.IsSaved);
            OffsetAgainstBaseNumeric.UpdateData(tangentialInput.ShaftKeyway.ShaftKeywayOffsetAgainstBase, handler.IsSaved);
        }
    }
}
