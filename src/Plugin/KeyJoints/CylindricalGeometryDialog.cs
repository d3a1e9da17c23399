/*
 * Builds the geometry page for a cylindrical key joint: a tab control with a key tab and a
 * shaft-and-hub tab, each holding read-only millimetre fields. The outer UpdateData runs the base
 * update and then each tab's UpdateData. Each tab reads the cylindrical tolerance parameters from
 * the handler input and shows their current values, rounded by general precision. The
 * shaft-and-hub tab is hidden when only the key is to be created. Both tabs are created and added
 * in the constructor, so they exist before any update.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	using TFlex.Gears.GeneralUtils;
	using TFlex.Gears.Plugin.Key;
	using TFlex.Gears.Plugin.Properties;

	/// <summary>
	/// Конструктор цилиндрического соединения.
	/// </summary>
	class CylindricalGeometryDialog : KeyJointGeometryDialog
	{
		/// <summary>
		/// Шпонка.
		/// </summary>
		public CylindricalKeyGeometryDialog KeyDialog { get; }

		/// <summary>
		/// Вал и ступица.
		/// </summary>
		public CylindricalShaftAndHubGeometryDialog ShaftAndHubDialog { get; }

		internal CylindricalGeometryDialog(
			DialogEvents dialogEvents
			)
			: base(
				dialogEvents
			)
		{
			// Each sub-dialog supplies its own GroupControl as Parent, which becomes the content
			// of one tab.
			KeyDialog = new CylindricalKeyGeometryDialog();
			KeyDialog.Parent.Label = Resources.IDS_KeyJoint_Key_Title;
			ShaftAndHubDialog = new CylindricalShaftAndHubGeometryDialog();
			ShaftAndHubDialog.Parent.Label = Resources.IDS_KeyJoint_ShaftAndHub_Title;

			// The tags let UpdateData find tabs later; the shaft-and-hub tab is tagged with
			// ShaftTabTag, and the check in UpdateData compares against that tag.
			TabControl.Tabs.Add(new Tab { Control = KeyDialog.Parent, Tag = CommonData.KeyTabTag });
			TabControl.Tabs.Add(new Tab { Control = ShaftAndHubDialog.Parent, Tag = CommonData.ShaftTabTag });
			Parent.Add(TabControl);
		}

		/// <summary>
		/// Обновить данные.
		/// </summary>
		public override void UpdateData(
			KeyJointDialogHandler handler
			)
		{
			// The create-only-key flag is read from the ParallelKey model section of the input.
			var commonInput = handler.Input.ParallelKey.Model;

			// The base update runs first, then the key tab, then the shaft-and-hub tab.
			base.UpdateData(handler);
			KeyDialog.UpdateData(handler);
			ShaftAndHubDialog.UpdateData(handler);

			ShaftAndHubDialog.Parent.IsVisible = !commonInput.CreateOnlyKey;
			// If the tab just hidden was the selected one, the selection moves to the key tab;
			// FirstOrDefault yields null if no tab carries KeyTabTag.
			if ((string)TabControl.SelectedTab.Tag == CommonData.ShaftTabTag && commonInput.CreateOnlyKey)
			{
				TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.KeyTabTag).FirstOrDefault();
			}
		}
	}

	/// <summary>
	/// Шпонка.
	/// </summary>
	class CylindricalKeyGeometryDialog : KeyJointAbstractDialog
	{
		/// <summary>
		/// Диаметр.
		/// </summary>
		public NumericInputControl DiameterNumeric { get; }

		/// <summary>
		/// Длина.
		/// </summary>
		public NumericInputControl LengthNumeric { get; }

		public CylindricalKeyGeometryDialog()
		{
			DiameterNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Diameter, StandardUnits.Length.Millimeter);
			LengthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Length, StandardUnits.Length.Millimeter);
		}

		public void UpdateData(
			KeyJointDialogHandler handler
			)
		{
			// The flag from the parallel-key tolerances is passed to every GetCurrentValue call,
			// so both fields use the same tolerance setting.
			var geometryTolerance = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
			var parameters = handler.Input.Cylindrical.Tolerances.Parameters;

			DiameterNumeric.SetValue(parameters.KeyDiameter.GetCurrentValue(geometryTolerance).RoundByGeneralPrecision());
			LengthNumeric.SetValue(parameters.KeyLength.GetCurrentValue(geometryTolerance).RoundByGeneralPrecision());
		}
	}

	/// <summary>
	/// Вал и ступица.
	/// </summary>
	class CylindricalShaftAndHubGeometryDialog : KeyJointAbstractDialog
	{
		/// <summary>
		/// Диаметр.
		/// </summary>
		public NumericInputControl DiameterNumeric { get; }

		/// <summary>
		/// Длина шпоночного паза вала.
		/// </summary>
		public NumericInputControl ShaftLengthNumeric { get; }

		/// <summary>
		/// Длина шпоночного паза ступицы.
		/// </summary>
		public NumericInputControl HubLengthNumeric { get; }

		public CylindricalShaftAndHubGeometryDialog()
		{
			DiameterNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Diameter, StandardUnits.Length.Millimeter);
			ShaftLengthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Length, StandardUnits.Length.Millimeter);
			// Both length fields share one label; their order of adding (diameter, shaft length,
			// hub length) is their order on screen.
			HubLengthNumeric = AddReadonlyNumeric(Resources.IDS_KeyJoint_Geometry_Length, StandardUnits.Length.Millimeter);
		}

		public void UpdateData(
			KeyJointDialogHandler handler
			)
		{
			var geometryTolerance = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
			var parameters = handler.Input.Cylindrical.Tolerances.Parameters;

			DiameterNumeric.SetValue(parameters.ShaftHubKeywayDiameter.GetCurrentValue(geometryTolerance).RoundByGeneralPrecision());
			ShaftLengthNumeric.SetValue(parameters.ShaftKeywayLength.GetCurrentValue(geometryTolerance).RoundByGeneralPrecision());
			HubLengthNumeric.SetValue(parameters.HubKeywayLength.GetCurrentValue(geometryTolerance).RoundByGeneralPrecision());
		}
	}
}
