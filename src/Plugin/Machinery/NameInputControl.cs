/*
 * Text input for a shaft step's user name. Load, and Update with isSaved false, set the text
 * inside SuppressEvents, so changes made by code raise none of the control's change events. With
 * isSaved true, Update copies the typed text into the step. Otherwise it shows the step's name and
 * uses the step's default name as the placeholder.
 */
namespace TFlex.Gears.Plugin.Machinery
{
    using TFlex.Dialogs;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Gears.Plugin.Shaft;
    using TFlex.Model.Model3D.Visual;

    internal class NameInputControl : CompoundStringControl
    {
        #region Constructors

        public NameInputControl(string label)
        {
            this.Label = label;
        }

        public NameInputControl()
        {
        }
        #endregion

        public void Load(string name)
        {
            using (this.SuppressEvents())
            {
                this.Text = name;
            }
        }

        #region Helpers

        public void Update(ShaftStepInput step, bool isSaved)
        {
            if (isSaved)
            {
                step.UserName = this.Text;
            }
            else
            {
                using (this.SuppressEvents())
                {
                    this.Text = step.UserName;
                    this.PlaceholderText = step.CreateDefaultStepName();
                }
            }
        }
        #endregion
    }
}
