/*
 * Material picker made from a read-only text field with a materials button. A click opens the
 * document's material popup near the cursor. On confirmation the name is written without raising
 * the field's TextChanged, and MaterialSelected is raised once instead. SetMaterialName lets code
 * set the name with or without the field's own events.
 */
using System;
using TFlex.ControlService;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class MaterialControl
    {
        public CompoundStringControl CompoundControl { get; }
        public string Label { get => CompoundControl.Label; set => CompoundControl.Label = value; }
        public string MaterialName => CompoundControl.Text;

        public event EventHandler MaterialSelected;

        public MaterialControl()
        {
            CompoundControl = new CompoundStringControl
            {
                LabelPosition = LabelPosition.Top,
                IsReadOnly = true
            };

            var button = new InputControlButton { Icon = Utils.LoadIcon("materials", 16, 16) };
            CompoundControl.Buttons.Add(button);
            button.Clicked += OnSelectMaterial;
        }
        /// <summary>
        /// With suppressEvents true, listeners on the field's text events are not notified, which
        /// suits loading stored values.
        /// </summary>
        internal void SetMaterialName(string name, bool suppressEvents)
        {
            if (suppressEvents)
            {
                using (CompoundControl.SuppressEvents())
                    CompoundControl.Text = name;
            }
            else
                    CompoundControl.Text = name;
        }
        /// <summary>
        /// Does nothing without an active document. The popup anchors on a small 50 by 10 rectangle
        /// at the cursor and lists only materials from that document. Cancelling raises no event.
        /// </summary>
        private void OnSelectMaterial(object sender, BaseEventArgs e)
        {
            var doc = Application.ActiveDocument;
            if (doc == null)
                return;

            var properties = new MaterialPopupProperties { Document = doc };
            var point = System.Windows.Forms.Cursor.Position;
            properties.ControlRectangle = new System.Drawing.Rectangle(point.X, point.Y, 50, 10);
            properties.SelectMode = MaterialSelectMode.FromDocument;

            if (PopupManager.ShowMaterialSelectPopup(properties))
            {
                var name = properties.Material;
                using (CompoundControl.SuppressEvents())
                {
                    CompoundControl.Text = name;
                }
                MaterialSelected?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
