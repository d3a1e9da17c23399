/*
 * A modal window for the DIN accuracy parameters, with two tabs. The first holds the nested DIN
 * 3974 worm and wheel tolerance tabs. The second is a DIN 3967 page that combines the allowance
 * grid with a selector for which two allowances are given. Changes from either the selector or the
 * grid are raised again as OnInputChanged. UpdateDataDin3967 syncs the selector with the stored
 * chosen pair, in a direction that depends on the handler's saved flag, and then refreshes the
 * grid.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Interface.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyParametersWindowDin : WormModalDialogBase
	{
		private readonly WormAccuracyDIN3967Tab _controlsDin3967;

		public event EventHandler OnInputChanged;

		public AccuracyDin3967SelectionSelect AccuracyDin3967SelectionSelect { get; }

		internal WormAccuracyParametersWindowDin() : base(Resources.IDS_WormGearing_Accuracy_DinResults_ParamsWindowTitle)
		{
			AddTab(new WormAccuracyDIN3974Tab(DialogEvents));

			// The selector and the grid sit side by side in one horizontal group, which becomes
			// the second tab.
			var din3967Group = new GroupControl()
			{
				Orientation = GroupControlOrientation.Horizontal
			};

			AccuracyDin3967SelectionSelect = din3967Group.Add(new AccuracyDin3967SelectionSelect());
			_controlsDin3967 = new WormAccuracyDIN3967Tab();
			din3967Group.Children.Add(_controlsDin3967.CoeffGrid);

			this.AppendTab(din3967Group, Resources.IDS_WormGearing_Accuracy_DinResults_3967Tab);

			// Both sources raise the same event, with this window as sender and empty arguments.
			_controlsDin3967.OnInputChanged += OnControlsInputChanged;
			AccuracyDin3967SelectionSelect.SelectedItemChanged += OnSelectedItemChanged;
		}

		public void UpdateDataDin3967(WormDialogHandler handler)
		{
			var inputData = handler.Input.AccuracyInput.Din.Din3967Results;
			var isCalculated = handler.IsSaved;

			//Данные модели нет, это нормально
			if (handler.ComputedWormData.AccuracyDin == null)
			{
				return;
			}

			// When saved, the selector's choice is written into the stored input before the grid
			// refresh, so the grid sees the new combination.
			if (isCalculated)
			{
				var selectedEnum = AccuracyDin3967SelectionSelect.SelectedEnum;

				if (selectedEnum == AccuracyDin3967ChosenParams.AsneAndAsni)
				{
					inputData.ChosenParams = TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsneAndAsni;
				}

				if (selectedEnum == AccuracyDin3967ChosenParams.AsneAndTsn)
				{
					inputData.ChosenParams = TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsneAndTsn;
				}

				if (selectedEnum == AccuracyDin3967ChosenParams.AsniAndTsn)
				{
					inputData.ChosenParams = TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsniAndTsn;
				}
			}
			else
			{
				// Defaults to AsneAndAsni when the stored value matches none of the three cases;
				// the result is then loaded into the selector.
				var chosenParams = AccuracyDin3967ChosenParams.AsneAndAsni;

				if (inputData.ChosenParams == TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsneAndAsni)
				{
					chosenParams = AccuracyDin3967ChosenParams.AsneAndAsni;
				}
				if (inputData.ChosenParams == TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsneAndTsn)
				{
					chosenParams = AccuracyDin3967ChosenParams.AsneAndTsn;
				}
				if (inputData.ChosenParams == TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsniAndTsn)
				{
					chosenParams = AccuracyDin3967ChosenParams.AsniAndTsn;
				}

				AccuracyDin3967SelectionSelect.Load(chosenParams);
			}

			_controlsDin3967.UpdateDataDin3967(handler);
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			OnInputChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnControlsInputChanged(object sender, EventArgs e)
		{
			OnInputChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
