/*
 * Builds a group whose tab control holds gearing, pinion and gear tabs, added in that order, and
 * raises OnControlsSync when the gear tab is selected. Derived classes fill the tabs. They can
 * attach OnGearOperatingGroupChecked to a control to raise the same event, and they call
 * AddButtons to append the coefficients and results buttons.
 */
using System;
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal class BaseOperationalAnalysisControls : GroupControl
	{
		protected readonly StandardValuesLoader _standardValuesLoader;
		protected readonly IControlsData _controlsData;

		protected readonly TabControl tabs;
		protected readonly Tab pinionTab;
		protected readonly Tab gearTab;
		protected readonly Tab gearingTab;

		public ButtonControl ShowCoefficientsButton { get; private set; }
		public ButtonControl ShowResultsButton { get; private set; }

		/// <summary>
		/// Raised with EventArgs.Empty from the two handlers below; nothing else in this class
		/// raises it.
		/// </summary>
		public event EventHandler OnControlsSync;
		
		public BaseOperationalAnalysisControls(StandardValuesLoader loader, IControlsData controlsData)
		{
			_standardValuesLoader = loader;
			_controlsData = controlsData;

			tabs = Add(new TabControl());
			gearingTab = new Tab();
			tabs.Tabs.Add(gearingTab);
			pinionTab = new Tab();
			tabs.Tabs.Add(pinionTab);
			gearTab = new Tab();
			tabs.Tabs.Add(gearTab);
			tabs.SelectedTabChanged += OnStandardizedOperatingTabsSelectionChanged;
		}

		/// <summary>
		/// Only selecting the gear tab raises the sync; switching to the gearing or pinion tab does
		/// nothing.
		/// </summary>
		protected void OnStandardizedOperatingTabsSelectionChanged(object sender, TabControlSelectedTabChangedEventArgs e)
		{
			if (e.SelectedTab == gearTab)
			{
				OnControlsSync?.Invoke(this, EventArgs.Empty);
			}
		}

		protected void OnGearOperatingGroupChecked(object sender, BaseEventArgs e)
		{
			OnControlsSync?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// ShowCoefficientsButton and ShowResultsButton stay null until this runs, so derived
		/// classes must call it before anything reads them.
		/// </summary>
		protected void AddButtons()
		{
			ShowCoefficientsButton = new ButtonControl()
			{
				Text = Resources.IDS_CoefficientsTitle,
			};

			ShowResultsButton = new ButtonControl()
			{
				Text = Resources.IDS_StartStanardizedAnalysis
			};

			var buttonsGrid = Add(TFlexUtils.GetCompactHorizontalGridControl(ShowCoefficientsButton, ShowResultsButton));
			buttonsGrid.HorizontalAlignment = HorizontalAlignment.Right;
		}
	}
}
