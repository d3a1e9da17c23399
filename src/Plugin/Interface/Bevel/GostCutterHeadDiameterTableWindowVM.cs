/*
 * Exposes one cutter head diameter table to the window for binding. The rows and header values
 * come from the table passed to the constructor, and the header symbols are fixed parameter names.
 * The selected row raises a change notification so that the binding sees each new choice.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Таблица диаметра режущей головки
	/// </summary>
	internal class GostCutterHeadDiameterTableWindowVM : BaseVM
	{
		private BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow _selectedItem;

		public IEnumerable<BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow> Items { get; private set; }

		/// <summary>
		/// Created once per view model and holds only constant parameter names.
		/// </summary>
		public TableHeaderSymbols HeaderSymbols { get; private set; } = new TableHeaderSymbols();

		public BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.TableHeaderValues HeaderWtihValues { get; private set; }

		/// <summary>
		/// Each assignment raises a change notification, even when the same row is assigned again.
		/// </summary>
		public BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow SelectedItem
		{
			get => _selectedItem;
			set
			{
				_selectedItem = value;
				RaiseChanged(nameof(SelectedItem));
			}
		}

		public GostCutterHeadDiameterTableWindowVM(BevelStandardGeometricalParameters.GostCutterHeadDiameterTable table)
		{
			Items = table.TableRows;
			HeaderWtihValues = table.HeaderWtihValues;
		}

		/// <summary>
		/// Обозначения заголовков таблицы
		/// </summary>
		internal class TableHeaderSymbols
		{
			/// <summary>
			/// Each column header symbol is taken from a bevel nominal parameter name.
			/// LimitConeDistance is filled from the MeanPitchConeDistance entry.
			/// </summary>
			public Constants.ParameterNameInfo MeanSpiraleAngle { get; private set; } = Constants.BevelNominal.MeanSpiralAngle;

			public Constants.ParameterNameInfo LimitConeDistance { get; private set; } = Constants.BevelNominal.MeanPitchConeDistance;

			public Constants.ParameterNameInfo CutterDiameter { get; private set; } = Constants.BevelNominal.GostCutterHeadDiameter;

			public Constants.ParameterNameInfo OuterToothDepth { get; private set; } = Constants.BevelNominal.OuterWholeDepth;

			public Constants.ParameterNameInfo FaceWidth { get; private set; } = Constants.BevelNominal.FaceWidth;

			public Constants.ParameterNameInfo NormalModule { get; private set; } = Constants.BevelNominal.MeanNormalModule;
		}
	}
}
