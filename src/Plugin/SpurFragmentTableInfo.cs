/*
 * Report table source for a cylindrical gear pair. The constructor records the pinion and gear
 * parent ids, which the base class uses to pair and orient tables. GetFragmentPagesInfo yields a
 * page item for each side, taken either from the pair's own fragments or, when the pair is reached
 * through a shaft or wheel, from that owner's fragment. CalculateData recalculates the gear data
 * under ISO/DIN or GOST options and builds the drawing table that SetElementInfos maps into rows.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	class SpurFragmentTableInfo : BaseFragmentTableInfo
	{
		private readonly GearPair                 _gearPair;
		private readonly ProductStructureSettings _settings;
		private readonly Document                 _document;
		/// <summary>
		/// Set when the pair was reached from a shaft or wheel; _ownerId is that owner's object id
		/// and limits page items to the side it carries.
		/// </summary>
		private          bool                     _shaftOrWheel;
		private          ulong                    _ownerId;

		public SpurFragmentTableInfo(Document document, ExternalOperation operation, GearPair gearPair, ProductStructureSettings settings, bool isEngVersion, bool shaftOrWheel = false, ulong ownerId = 0)
			: base(operation, isEngVersion)
		{
			_document               = document;
			_settings               = settings;
			_gearPair               = gearPair;
			ReportTableName         = _settings.ReportTableName;
			_shaftOrWheel           = shaftOrWheel;
			_ownerId                = ownerId;
			// ParentProxyId is zero when a side is not bound to a parent, which HasPinion, HasGear
			// and GetFragmentPagesInfo test.
			FirstEntityNumberID     = (ObjectId)gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId;
			SecondEntityNumberID    = (ObjectId)gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId;
			GearingType             = GearingModelType.Сylindrical;
		}

		/// <summary>
		/// Yields the pinion, then the gear. Standalone, each side yields its own fragment when
		/// present. Through an owner, a side yields only if its parent id equals _ownerId, and it
		/// then uses the shaft's or wheel's fragment and passes that owner operation. Example: with
		/// ownerId 42, pinion parent 42 and gear parent 17, only the pinion item is yielded. A null
		/// item from NewInstance is dropped.
		/// </summary>
		public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
		{
			string operationName = _gearPair.Operation.DisplayName;
			Fragment3D pinionFragment = _gearPair.Pinion.Value;
			if (pinionFragment != null && !_shaftOrWheel)
			{
				var name = operationName + " " + Constants.PinionPsNameSuffix;
				var fragmentItem = FragmentPageItem.NewInstance(pinionFragment, name, ToothType.Pinion, null, this);
				if (fragmentItem != null)
					yield return fragmentItem;
			} else if (_gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0 && _shaftOrWheel)
			{
				if (_gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId == _ownerId)
				{
					var shaftOrWheelExtOper = _document.GetObjectById((ObjectId)_gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId) as ExternalOperation;
					var shaftOperation = shaftOrWheelExtOper.ConstObject as ShaftOperation;
					if (shaftOperation != null)
					{
						var name = operationName + " " + Constants.PinionPsNameSuffix;
						var fragmentItem = FragmentPageItem.NewInstance(shaftOperation.ShaftFragment.Value, name, ToothType.Pinion, shaftOrWheelExtOper, this);
						if (fragmentItem != null)
							yield return fragmentItem;
					}
					var wheelOperation = shaftOrWheelExtOper.ConstObject as WheelOperation;
					if (wheelOperation != null)
					{
						var name = operationName + " " + Constants.PinionPsNameSuffix;
						var fragmentItem = FragmentPageItem.NewInstance(wheelOperation.WheelFragment.Value, name, ToothType.Pinion, shaftOrWheelExtOper, this);
						if (fragmentItem != null)
							yield return fragmentItem;
					}
				}
			}
			
			Fragment3D gearFragment = _gearPair.Gear.Value;
			if (gearFragment != null && !_shaftOrWheel)
			{
				var name = operationName + " " + Constants.GearPsNameSuffix;
				var fragmentItem = FragmentPageItem.NewInstance(gearFragment, name, ToothType.Gear, null, this);
				if (fragmentItem != null)
					yield return fragmentItem;
			}
			else if (_gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0 && _shaftOrWheel)
			{
				if (_gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId == _ownerId)
				{
					var shaftOrWheelExtOper = _document.GetObjectById((ObjectId)_gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId) as ExternalOperation;
					var shaftOperation = shaftOrWheelExtOper.ConstObject as ShaftOperation;
					if (shaftOperation != null)
					{
						var name = operationName + " " + Constants.GearPsNameSuffix;
						var fragmentItem = FragmentPageItem.NewInstance(shaftOperation.ShaftFragment.Value, name, ToothType.Gear, shaftOrWheelExtOper, this);
						if (fragmentItem != null)
							yield return fragmentItem;
					}
					var wheelOperation = shaftOrWheelExtOper.ConstObject as WheelOperation;
					if (wheelOperation != null)
					{
						var name = operationName + " " + Constants.GearPsNameSuffix;
						var fragmentItem = FragmentPageItem.NewInstance(wheelOperation.WheelFragment.Value, name, ToothType.Gear, shaftOrWheelExtOper, this);
						if (fragmentItem != null)
							yield return fragmentItem;
					}
				}
			}
		}

		/// <summary>
		/// A side counts when it has its own fragment or is bound to a parent, so SetElementInfos
		/// also includes rows for sides held by a shaft or wheel.
		/// </summary>
		public override bool HasPinion()
		{
			return _gearPair.Pinion.Value != null || _gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0;
		}

		public override bool HasGear()
		{
			return _gearPair.Gear.Value != null || _gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0;
		}

		/// <summary>
		/// Tags contour input rows, and the source contour standard row, with attributes holding
		/// the parameter id.
		/// </summary>
		protected override ProductStructureUpdatingEventArgs.ElementInfo MapPsTableParameter(PsTableValueParameter parameter, ModelObject modelObject, string psId, string psName)
		{
			var info = base.MapPsTableParameter(parameter, modelObject, psId, psName);

			if (GostDrawingTable.GetContourInputParameters().Any(param => param.Id == parameter.Id))
				info.Attributes.Add(ProductStructureGenerator.ContourInputAttr, parameter.Id);

			if (parameter.Id == PsTableParameter.SourceContourStandard.Id) {
				info.Attributes.Add(ProductStructureGenerator.ContourInputStandardAttr, parameter.Id);
			}
				
			return info;
		}

		/// <summary>
		/// The English version forces ISO accuracy and DIN/ISO geometry analysis. Otherwise the
		/// calculation uses GOST accuracy with norms, GOST geometry and GOST control-parameter
		/// deviations.
		/// </summary>
		public override BaseDrawingTable CalculateData()
		{
			var calculatedGearData = new CalculatedGearData(_gearPair, MaterialLoader);

			if (IsEngVersion)
			{
				calculatedGearData.Recalculate(new CalculationOptions
				{
					Current =
						CalculationOption.ForceAccuracyIsoAnalysis |
						CalculationOption.ForceDinIsoGeomAnalysis
				});
			}
			else
			{
				calculatedGearData.Recalculate(new CalculationOptions
				{
					Current =
						CalculationOption.ForceAccuracyGostAnalysis |
						CalculationOption.ComputeAccuracyWithNorms |
						CalculationOption.ForceGostGeomAnalysis |
						CalculationOption.ForceGostControlParameterDeviations
				});
			}
			var gearData = calculatedGearData.GearData;

			DialogData dialogData = _gearPair.Parameters;
			// The computed gear data is assigned into the pair's dialog parameters before
			// StraightDrawingTable.NewInstance reads them.
			dialogData.AssignIntermediateParameters(gearData);
			
			
			var table = StraightDrawingTable.NewInstance(dialogData, calculatedGearData.ComputedData, _settings, IsEngVersion);
			// NewInstance may return null; in that case null is returned and SetElementInfos adds
			// no rows.
			table?.FillTable();

			return table;
		}
	}
}
