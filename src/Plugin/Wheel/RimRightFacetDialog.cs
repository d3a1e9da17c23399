/*
 * Extends the shared rim facet dialog with the right-facet settings of the selected rim, adding a
 * toggle that takes the parameters from the left facet. UpdateData first runs the base and facet
 * refresh. It then either writes control states into RimInput when the handler is saved or loads
 * them from RimInput otherwise. If the mirror flag is set, it fills the shared numeric controls
 * with left and right values and locks them; otherwise it fills them with right values and enables
 * them unless the rim is toothed. A final check hides the type and orientation controls when
 * universal settings are used.
 */
using TFlex.Dialogs;

using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Interface.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class RimRightFacetDialog : RimFacetDialog
  {
    public ToggleControl AreParametersGotFronLeftFacetToggle { get; }
    /// <summary>
    /// The toggle is appended to the base Parent group and registered with dialogEvents like the
    /// other controls.
    /// </summary>
    public RimRightFacetDialog(DialogEvents dialogEvents) : base(dialogEvents)
    {
      AreParametersGotFronLeftFacetToggle = Parent.Add(new ToggleControl()
      {
        Text = Resources.IDS_Wheel_Hub_Facet_Simmetrical
      });

      dialogEvents.SubscribeToChanges(AreParametersGotFronLeftFacetToggle);
    }

    public override void UpdateData(WheelDialogHandler handler)
    {
      base.UpdateData(handler);

      bool isSaved = handler.IsSaved;

      int currentRim = handler.SelectionData.Rim.SelectedElementIndex;
      // Every per-rim accessor below is read and written at object index 0.
      int currentObject = 0;

      RimInput rimInput = handler.Input.Rim;

      int itemId = handler.Input.Rim.IDs[currentRim];

      // A rim counts as toothed when a binding starts at its item ID or a gear is connected. For
      // example, with no binding but IsGearConnected true, isToothed is true, and both the mirror
      // toggle and the numeric fields are disabled.
      bool isToothed =
      handler.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Rim, itemId, BindingPosition.Start) != null || rimInput.IsGearConnected.Get(currentRim, currentObject);

      if (isToothed)
        AreParametersGotFronLeftFacetToggle.IsEnabled = false;
      else
        AreParametersGotFronLeftFacetToggle.IsEnabled = true;

      // The facet controls are refreshed with false before this method loads or saves its own
      // right-facet states.
      FacetDialog.UpdateData(handler, false);

      // Если обработчик сохранен, то получить данные от элемента пользовательского интерфейса, иначе загрузить данные.
      if (isSaved)
      {
        // Saved mode: the three check states go from the controls into RimInput, so the mirror
        // test below sees the value the user just set.
        rimInput.AreParametersGotFromLeftFacet.Set(currentRim, currentObject,
          AreParametersGotFronLeftFacetToggle.CheckState == CheckState.Checked);
        rimInput.AreUniversalRightFacetSettingsUsed.Set(currentRim, currentObject,
          FacetDialog.AreUniversalSettingsUsedToggle.CheckState == CheckState.Checked);
        rimInput.IsFacetEdgeRightReversed.Set(currentRim, currentObject,
          FacetDialog.IsFacetReversed.CheckState == CheckState.Checked);

      }
      else
      {
        // Load mode: the controls take the stored values, and the mirror test below reads that
        // same stored flag.
        AreParametersGotFronLeftFacetToggle.Load(rimInput.AreParametersGotFromLeftFacet.Get(currentRim, currentObject));
        FacetDialog.AreUniversalSettingsUsedToggle.Load(rimInput.AreUniversalRightFacetSettingsUsed.Get(currentRim, currentObject));
        FacetDialog.IsFacetReversed.Load(rimInput.IsFacetEdgeRightReversed.Get(currentRim, currentObject));
      }

      // When mirrored, the right facet takes the left facet's values read-only, and the edge,
      // parameter-type, numeric and orientation controls are hidden.
      if (rimInput.AreParametersGotFromLeftFacet.Get(currentRim, currentObject))
      {
        FacetDialog.FacetEdgeTypeSelect.IsVisible = false;
        FacetDialog.FacetParametersTypeSelect.IsVisible = false;
        FacetDialog.ChamferValueNumeric.IsVisible = false;
        FacetDialog.AngleValueNumeric.IsVisible = false;
        FacetDialog.Chamfer1ValueNumeric.IsVisible = false;
        FacetDialog.Chamfer2ValueNumeric.IsVisible = false;
        FacetDialog.RadiusValueNumeric.IsVisible = false;
        FacetDialog.IsFacetReversed.IsVisible = false;

        // Установить левые параметры.
        FacetDialog.ChamferValueNumeric.UpdateData(rimInput.OuterStepFacetValuesLeft.GetParameter(currentRim, currentObject), false, true);
        FacetDialog.AngleValueNumeric.UpdateData(rimInput.OuterStepFacetAnglesLeft.GetParameter(currentRim, currentObject), false, true);
        FacetDialog.Chamfer1ValueNumeric.UpdateData(rimInput.OuterStepFacet1ValuesLeft.GetParameter(currentRim, currentObject), false, true);
        FacetDialog.Chamfer2ValueNumeric.UpdateData(rimInput.OuterStepFacet2ValuesLeft.GetParameter(currentRim, currentObject), false, true);
        FacetDialog.RadiusValueNumeric.UpdateData(rimInput.OuterStepRadiusValuesLeft.GetParameter(currentRim, currentObject), false, true);

        // Установить правые параметры.
        FacetDialog.ChamferValueNumeric.UpdateData(rimInput.OuterStepFacetValuesRight.GetParameter(currentRim, currentObject), true, true);
        // The same five controls that just took the left parameters with false now get the right
        // ones with true; in the non-mirrored branch this argument is isSaved.
        FacetDialog.AngleValueNumeric.UpdateData(rimInput.OuterStepFacetAnglesRight.GetParameter(currentRim, currentObject), true, true);
        FacetDialog.Chamfer1ValueNumeric.UpdateData(rimInput.OuterStepFacet1ValuesRight.GetParameter(currentRim, currentObject), true, true);
        FacetDialog.Chamfer2ValueNumeric.UpdateData(rimInput.OuterStepFacet2ValuesRight.GetParameter(currentRim, currentObject), true, true);
        FacetDialog.RadiusValueNumeric.UpdateData(rimInput.OuterStepRadiusValuesRight.GetParameter(currentRim, currentObject), true, true);

        if (!isSaved)
        {
          // The selectors are loaded from the left facet's type, parameters and reversal, so the
          // hidden controls hold the left settings.
          FacetDialog.FacetEdgeTypeSelect.Load(rimInput.FacetEdgeLeftTypes.Get(currentRim, currentObject));
          FacetDialog.FacetParametersTypeSelect.Load(rimInput.FacetEdgeLeftParameters.Get(currentRim, currentObject));
          FacetDialog.IsFacetReversed.Load(rimInput.IsFacetEdgeLeftReversed.Get(currentRim, currentObject));
        }
        else
        {
          // In saved mode the right reversal flag is written again from the shared orientation
          // control.
          rimInput.IsFacetEdgeRightReversed.Set(currentRim, currentObject,
          FacetDialog.IsFacetReversed.CheckState == CheckState.Checked);
        }

        // Mirrored values stay read-only, and the universal-settings toggle is hidden because the
        // left facet supplies the settings.
        FacetDialog.ChamferValueNumeric.IsEnabled = false;
        FacetDialog.AngleValueNumeric.IsEnabled = false;
        FacetDialog.Chamfer1ValueNumeric.IsEnabled = false;
        FacetDialog.Chamfer2ValueNumeric.IsEnabled = false;
        FacetDialog.RadiusValueNumeric.IsEnabled = false;
        FacetDialog.AreUniversalSettingsUsedToggle.IsVisible = false;
      }
      else
      {
        // Установить правые параметры.
        FacetDialog.ChamferValueNumeric.UpdateData(rimInput.OuterStepFacetValuesRight.GetParameter(currentRim, currentObject), isSaved, true);
        // Here the numerics load or save the right values according to isSaved.
        FacetDialog.AngleValueNumeric.UpdateData(rimInput.OuterStepFacetAnglesRight.GetParameter(currentRim, currentObject), isSaved, true);
        FacetDialog.Chamfer1ValueNumeric.UpdateData(rimInput.OuterStepFacet1ValuesRight.GetParameter(currentRim, currentObject), isSaved, true);
        FacetDialog.Chamfer2ValueNumeric.UpdateData(rimInput.OuterStepFacet2ValuesRight.GetParameter(currentRim, currentObject), isSaved, true);
        FacetDialog.RadiusValueNumeric.UpdateData(rimInput.OuterStepRadiusValuesRight.GetParameter(currentRim, currentObject), isSaved, true);

        // Editing is allowed only on a rim that is not toothed.
        FacetDialog.ChamferValueNumeric.IsEnabled = !isToothed;
        FacetDialog.AngleValueNumeric.IsEnabled = !isToothed;
        FacetDialog.Chamfer1ValueNumeric.IsEnabled = !isToothed;
        FacetDialog.Chamfer2ValueNumeric.IsEnabled = !isToothed;
        FacetDialog.RadiusValueNumeric.IsEnabled = !isToothed;
        // Unlike the mirrored branch, this branch shows the universal-settings toggle again.
        FacetDialog.AreUniversalSettingsUsedToggle.IsVisible = true;

        // Если обработчик сохранен, то получить данные от элемента пользовательского интерфейса, иначе загрузить данные.
        if (isSaved)
        {
          // Edge type and parameter type go from the selectors into the right-facet arrays only
          // outside mirror mode, so the left values loaded into the selectors are not stored as
          // right values by this method.
          rimInput.FacetEdgeRightTypes.Set(currentRim, currentObject, FacetDialog.FacetEdgeTypeSelect.SelectedEnum);
          rimInput.FacetEdgeRightParameters.Set(currentRim, currentObject, FacetDialog.FacetParametersTypeSelect.SelectedEnum);
        }
        else
        {
          FacetDialog.FacetEdgeTypeSelect.Load(rimInput.FacetEdgeRightTypes.Get(currentRim, currentObject));
          FacetDialog.FacetParametersTypeSelect.Load(rimInput.FacetEdgeRightParameters.Get(currentRim, currentObject));
        }
      }

      // Если для правой фаски выбраны универсальные настройки, то скрываем кнопки тип фаски и ориентацию.
      if (rimInput.AreUniversalRightFacetSettingsUsed.Get(currentRim, currentObject))
      {
        // Runs after both branches, so the type selector and orientation are hidden whether or not
        // the facet is mirrored.
        FacetDialog.FacetEdgeTypeSelect.IsVisible = false;
        FacetDialog.IsFacetReversed.IsVisible = false;
      }
    }
  }
}
