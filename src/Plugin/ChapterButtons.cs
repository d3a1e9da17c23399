/*
 * Wraps report chapter options as WPF controls that are built lazily. Each item keeps its title
 * and state in plain properties, creates its control on the first GetControl call and returns that
 * same instance on later calls. Check boxes copy their checked state back into IsChecked whenever
 * the user checks or unchecks them, so callers can read the choice without touching the control.
 * Labels are display-only.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Base for report chapter entries. Each subclass owns one control and must create it in
    /// InitControl before GetControl returns it.
    /// </summary>
    internal abstract class ReportChapterInfoBase
    {
        internal abstract ContentControl GetControl();

        protected abstract void InitControl();

        /// <summary>
        /// The default does nothing. Subclasses attach it to their control's change events.
        /// </summary>
        protected virtual void LoadDataFromControl(object sender, System.EventArgs e) { }

    }

    internal class ReportChapterCheckBox : ReportChapterInfoBase
    {
        protected CheckBox _checkBox;

        /// <summary>
        /// Nullable to match CheckBox.IsChecked. The value is copied into the control only when the
        /// control is first created, so setting it afterwards does not update an existing control.
        /// </summary>
        internal bool? IsChecked { get; set; }
        internal bool? IsEnabled { get; set; }
        internal string Title { get; set; }

        public ReportChapterCheckBox(string title, bool? isChecked = false, bool? isEnabled = true)
        {
            IsChecked = isChecked;
            IsEnabled = isEnabled;
            Title = title;
        }

        internal override ContentControl GetControl()
        { 
            // The control and its event subscriptions are created once, so repeated calls do not
            // attach duplicate handlers.
            if (_checkBox == null)
                InitControl();
            return _checkBox;
        }

        protected override void InitControl()
        {
            _checkBox = new CheckBox();
            _checkBox.IsChecked = IsChecked;
            // A null IsEnabled becomes false here, which disables the box.
            _checkBox.IsEnabled = IsEnabled.GetValueOrDefault();
            _checkBox.Width = 300;
            _checkBox.Height = 20;
            _checkBox.Content = Title;
            _checkBox.Margin = new Thickness(0);
            _checkBox.Visibility = Visibility.Visible;
            _checkBox.HorizontalAlignment = HorizontalAlignment.Left;
            _checkBox.VerticalAlignment = VerticalAlignment.Top;
            // Both events go to the same handler, so IsChecked follows the box in either
            // direction.
            _checkBox.Checked += LoadDataFromControl;
            _checkBox.Unchecked += LoadDataFromControl;
        }

        protected override void LoadDataFromControl(object sender, System.EventArgs e)
        {
            IsChecked = _checkBox.IsChecked;
        }
    }

    internal class ReportChapterLabel : ReportChapterInfoBase
    {
        public string Title { get; set; }
        /// <summary>
        /// Created on the first GetControl call and reused afterwards.
        /// </summary>
        Label _label;

        public ReportChapterLabel(string text)
        {
            Title = text;
        }

        internal override ContentControl GetControl()
        {
            if (_label == null)
                InitControl();
            return _label;
        }

        protected override void LoadDataFromControl(object sender, System.EventArgs e)
        {
        }

        protected override void InitControl()
        {
            _label = new Label();
            _label.Content = Title;
            _label.Width = 300;
            _label.Margin = new Thickness(0);
            _label.Visibility = Visibility.Visible;
            _label.HorizontalAlignment = HorizontalAlignment.Left;
            _label.VerticalAlignment = VerticalAlignment.Top;
        }

    }
}
