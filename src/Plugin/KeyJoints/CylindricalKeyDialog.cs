/*
 * Shows the key form selection for whichever cylindrical key standard the model uses. On save,
 * both form selections are written to the key input, whether visible or not. On load, each list is
 * filled from the input and shown only when its standard is chosen and the key is standard, so
 * custom keys hide both.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Параметры шпонки
    /// </summary>
    class CylindricalKeyDialog : KeyJointAbstractDialog
    {
        internal CylindricalKeyFormGost3128Select KeyFormGost3128Select { get; }

        internal CylindricalKeyFormGost12207Select KeyFormGost12207Select { get; }

        internal CylindricalKeyDialog(DialogEvents dialogEvents)
        {
            //Тип формы шпоночной канавки
            KeyFormGost3128Select = Parent.Add(new CylindricalKeyFormGost3128Select());
            // Both lists report changes; FillOptions in the main dialog treats a change in either
            // one as a key form change.
            dialogEvents.SubscribeToChanges(KeyFormGost3128Select);
            KeyFormGost12207Select = Parent.Add(new CylindricalKeyFormGost12207Select());
            dialogEvents.SubscribeToChanges(KeyFormGost12207Select);
        }

        internal void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input.Cylindrical;
            var isStandardKey = handler.Input.Cylindrical.Model.KeyCreationType == KeyCreationType.Standard;

            if (handler.IsSaved)
            {
                input.Key.GOST3128Vesion = KeyFormGost3128Select.SelectedEnum;
                input.Key.GOST12207Vesion = KeyFormGost12207Select.SelectedEnum;
            }
            else
            {
                KeyFormGost3128Select.Load(input.Key.GOST3128Vesion);
                KeyFormGost3128Select.IsVisible = input.Model.Standard == StandardForCylindricalKey.GOST3128 & isStandardKey;

                KeyFormGost12207Select.Load(input.Key.GOST12207Vesion);
                KeyFormGost12207Select.IsVisible = input.Model.Standard == StandardForCylindricalKey.GOST12207 & isStandardKey;
            }
        }
    }
}    
