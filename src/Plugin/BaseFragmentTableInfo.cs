/*
 * Builds the per-gearing parameter tables that are reported in a document's product structure.
 * FindAllFromPs collects this plugin's external operations, with shafts and wheels first, and
 * passes each one to NewInstances. NewInstances wraps every gearing or spline joint reached from
 * that operation in a subclass instance. Instances of the same gearing type found under one shaft
 * or wheel are paired and merged by CombineInfo into one two-column table, and unpaired ones go
 * through AddSingleInfo. Both of these call SetElementInfos, which runs the subclass's
 * CalculateData, HasPinion and HasGear and maps each table row to an ElementInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Base for the report table of one gearing or spline joint; subclasses supply the calculation
	/// and say which sides exist.
	/// </summary>
	abstract class BaseFragmentTableInfo
	{
		public int                      TableNumber { get; set; } = 1;
		
		/// <summary>
		/// Rows filled by SetElementInfos; null until it runs, so NewInstances and CombineInfo read
		/// it only after that call.
		/// </summary>
		public          List<ProductStructureUpdatingEventArgs.ElementInfo> Info { get; set; }
		public          string                                              NameFirstObject  { get; set; } = "";
		public          string                                              NameSecondObject { get; set; } = "";
		/// <summary>
		/// Set by CombineInfo when this table also carries the paired gearing's values in
		/// ParameterSecondValue.
		/// </summary>
		public          bool                                                IsSecondColumVisible { get; set; }
		/// <summary>
		/// Set by NewInstances on every result after the first one built for the same operation.
		/// </summary>
		public          bool                                                DifferentGearingTypeInObject { get; set; }
		public          string                                              ReportTableName;
		/// <summary>
		/// Kind of gearing, set by the subclass; AddInfoToListInfos pairs only instances whose
		/// GearingType matches.
		/// </summary>
		protected       GearingModelType                                    GearingType { get; set; }

		/// <summary>
		/// Object ids of the parents bound to the first and second side; ConformСonfiguration
		/// compares them with the owning operation to learn which side that owner holds. They are
		/// zero when unset.
		/// </summary>
		protected ObjectId                 FirstEntityNumberID = 0;
		protected ObjectId                 SecondEntityNumberID = 0;
		protected readonly ExternalOperation Operation;
		protected readonly bool              IsEngVersion;
		protected readonly  MaterialLoader    MaterialLoader;

		/// <summary>
		/// Resolves the two joint object names through Utils.GetJointObjcetName with indices 0 and
		/// 1, and creates a material loader over the operation's document for the subclass's
		/// calculation.
		/// </summary>
		protected BaseFragmentTableInfo(ExternalOperation operation, bool isEngVersion)
		{
			Operation                 = operation;
			IsEngVersion              = isEngVersion;
			MaterialLoader            = new MaterialLoader(operation.Document);
			NameFirstObject           = Utils.GetJointObjcetName(operation, 0);
			NameSecondObject          = Utils.GetJointObjcetName(operation, 1);
		}

		public abstract IEnumerable<FragmentPageItem> GetFragmentPagesInfo();
		public abstract BaseDrawingTable              CalculateData();
		public abstract bool                          HasPinion();
		public abstract bool                          HasGear();

		/// <summary>
		/// Returns the report tables for one external operation. A shaft collects every connected
		/// gearing, a wheel collects the gearing of each rim and the spline joint of each hub, and
		/// anything else is wrapped alone. Data moves through the locals info, listInfos and
		/// listInfoResult, so the helpers must run as GetFragmentInfo then AddInfoToListInfos for
		/// each operation, followed by a single AddInfoToResultListInfo. The list holds one null
		/// when nothing was built.
		/// </summary>
		public static List<BaseFragmentTableInfo> NewInstances(Document document, ExternalOperation op, DocumentPsSettings settings, bool isEngVersion)
		{
			List<List<BaseFragmentTableInfo>> listInfos      = new List<List<BaseFragmentTableInfo>>();
			List<BaseFragmentTableInfo>       listInfoResult = new List<BaseFragmentTableInfo>();
			BaseFragmentTableInfo             info           = null;
			// Side indices chosen by ConformСonfiguration for the current pair and read by
			// CombineInfo; they keep the last values set.
			int  entityNumberFirst  = 0;
			int  entityNumberSecond = 0;
			ulong ownerObjectId = op.ObjectId;
			if (op.ConstObject is ShaftOperation shaftConstObj)
			{
				foreach (var gearOp in shaftConstObj.GetAllConnectedExternalOperatons())
				{
					GetFragmentInfo(gearOp, true, ownerObjectId);
					AddInfoToListInfos();
				}
				AddInfoToResultListInfo();
			} else if (op.ConstObject is WheelOperation wheelConstObj)
			{
				for (int i = 0; i < wheelConstObj.Input.Rim.Count; i++)
				{
					int numParam = 0;
					ExternalOperation gearOp = wheelConstObj.GetGearExternalOperation(document, i, numParam);
					if (gearOp != null)
					{
						GetFragmentInfo(gearOp, true, ownerObjectId);
						AddInfoToListInfos();
					}
				}

				for (int i = 0; i < wheelConstObj.Input.Hub.Count; i++)
				{
					int numParam = 0;
					ExternalOperation connectorOp = wheelConstObj.GetConnectorExternalOperation(document, i, numParam);
					if (connectorOp != null && connectorOp.ConstObject is SplineJoint)
					{
						GetFragmentInfo(connectorOp, true, ownerObjectId);
						AddInfoToListInfos();
					}
				}
				AddInfoToResultListInfo();
			}
			else
			{
				GetFragmentInfo(op);
				AddInfoToListInfos();
				AddInfoToResultListInfo();
			}

			// When one operation yields several tables, all but the first are flagged. Outside the
			// English version, the first row of each table is also forced into the report.
			if (listInfoResult.Count > 1)
			{
				for (int i = 0; i < listInfoResult.Count; i++)
				{
					if (i != 0)
					{
						listInfoResult[i].DifferentGearingTypeInObject = true;
					}
					if (!isEngVersion)
					{
						// Info is already filled here because CombineInfo and AddSingleInfo both
						// call SetElementInfos.
						listInfoResult[i].Info.ElementAt(0).Values[PsParameters.IncludeInReport].Value = true;
					}
				}
			}
			return listInfoResult;

			// Sets info to null when the operation is null, skipped, or of an unknown kind, so
			// the following AddInfoToListInfos adds nothing.
			void GetFragmentInfo(ExternalOperation operation, bool shaftOrWheel = false, ulong ownerId = 0)
			{
				info = null;
				if (operation == null)
					return;
				// Operations for which Utils.IsBothPlugin is true are skipped unless they are
				// reached through a shaft or wheel.
				if (Utils.IsBothPlugin(operation) && !shaftOrWheel)
					return;
				// Only these four kinds produce an instance; any other ConstObject leaves info
				// null.
				switch (operation.ConstObject)
				{
					case GearPair gearPair:
						info = new SpurFragmentTableInfo(
							document,
							operation, 
							gearPair, 
							settings.Spur, 
							isEngVersion,
							shaftOrWheel,
							ownerId);
						break;

					case BevelGearPair bevelGearPair:
						info = new BevelFragmentTableInfo(
							document,
							operation, 
							bevelGearPair, 
							settings.Bevel, 
							isEngVersion,
							shaftOrWheel,
							ownerId);
						break;
					
					case Worm.WormGearPair wormGearPair:
						info = new TFlex.Gears.Worm.FragmentTableInfo(
							document,
							operation, 
							wormGearPair, 
							settings.Worm,
							settings.WormWheel, 
							isEngVersion, 
							shaftOrWheel, 
							ownerId);
						break;

					case SplineJoint splineJoint:
						info = new Spline.FragmentTableInfo(
							operation, 
							splineJoint,
							document,
							settings.StraightShaftSpline,
							settings.InvoluteShaftSpline,
							settings.SerrationShaftSpline,
							settings.StraightHubSpline,
							settings.InvoluteHubSpline,
							settings.SerrationHubSpline,
							isEngVersion,
							shaftOrWheel,
							ownerId);
						break;
				}
			}

			// Turns the groups into results. A pair is merged after ConformСonfiguration picks
			// each table's side, and a single is mapped alone. An empty grouping adds one null,
			// which FindAllFromPs filters out.
			void AddInfoToResultListInfo()
			{
				if (listInfos.Count != 0)
				{
					foreach (var doubleTable in listInfos)
					{
						if (doubleTable.Count == 2)
						{
							ConformСonfiguration(op, doubleTable);
							listInfoResult.Add(CombineInfo(doubleTable, entityNumberFirst, entityNumberSecond));
						} else if (doubleTable.Count == 1)
						{
							listInfoResult.Add(AddSingleInfo(doubleTable[0]));
						}
					}
				}
				else
				{
					listInfoResult.Add(null);
				}
			}

			// Puts info into an earlier group of the same type that still has room, so each group
			// holds at most two. For example, cylindrical, bevel, cylindrical gives the groups
			// [cylindrical, cylindrical] and [bevel]. In the English version every info gets its
			// own group, so nothing is merged.
			void AddInfoToListInfos()
			{
				if (info != null)
				{
					if (listInfos.Count == 0)
					{
						listInfos.Add(new List<BaseFragmentTableInfo> { info });
					}
					else
					{
						for (int i = 0; i < listInfos.Count; i++)
						{
							// The scan stops at the first group that accepts info; otherwise a new
							// group is opened once the last group is reached.
							if (listInfos[i][0].GearingType == info.GearingType && listInfos[i].Count == 1 &&
							    !isEngVersion)
							{
								listInfos[i].Add(info);
								break;
							}
							else if (i == listInfos.Count - 1)
							{
								listInfos.Add(new List<BaseFragmentTableInfo> { info });
								break;
							}
						}
					}
				}
			}

			// Sets entityNumberFirst or entityNumberSecond to 0 when the owning operation is that
			// table's first entity and to 1 when it is its second; if neither id matches, the
			// previous value stays. Example: if the owner is bound as the gear parent of table 0,
			// entityNumberFirst becomes 1, so CombineInfo reads that table's gear rows.
			void ConformСonfiguration(ExternalOperation operation, List<BaseFragmentTableInfo> doubleTable)
			{
				if (doubleTable.Count == 2)
				{
					if (doubleTable[0].FirstEntityNumberID == operation.ObjectId)
					{
						entityNumberFirst = 0;
					}

					if (doubleTable[0].SecondEntityNumberID == operation.ObjectId)
					{
						entityNumberFirst = 1;
					}

					if (doubleTable[1].FirstEntityNumberID == operation.ObjectId)
					{
						entityNumberSecond = 0;
					}

					if (doubleTable[1].SecondEntityNumberID == operation.ObjectId)
					{
						entityNumberSecond = 1;
					}
				}
			}
		}


		/// <summary>
		/// Builds one ElementInfo from a gearing row. The id "{objectId}_{psId}_{parameterId}"
		/// keeps the pinion and gear rows of one operation apart, since psId differs per side.
		/// </summary>
		protected virtual ProductStructureUpdatingEventArgs.ElementInfo MapPsTableParameter(PsTableValueParameter parameter, ModelObject modelObject, string psId, string psName)
		{
			ProductStructureUpdatingEventArgs.ElementInfo elementInfo = new ProductStructureUpdatingEventArgs.ElementInfo($"{modelObject.ObjectId}_{psId}_{parameter.Id}");
			elementInfo.ConnectedModelObjects.Add(modelObject.ObjectId);
				
			elementInfo.Values[PsParameters.GearingName]          = modelObject.DisplayName;
			elementInfo.Values[PsParameters.GearType] 			  = psName;
			elementInfo.Values[PsParameters.ParameterName]        = parameter.Name;
			elementInfo.Values[PsParameters.ParameterSymbol]      = parameter.Symbol;
			elementInfo.Values[PsParameters.ParameterValue]       = parameter.Value;
			elementInfo.Values[PsParameters.ParameterSecondValue] = parameter.SecondValue;
			elementInfo.Values[PsParameters.IsRequired]           = parameter.IsRequired;
			elementInfo.Values[PsParameters.IsControlParameter]   = parameter.IsControlParameter;
			elementInfo.Values[PsParameters.IsReferenceParameter] = parameter.IsReferenceParameter;
			elementInfo.Values[PsParameters.IncludeInReport]      = parameter.IncludeInReport;
			return elementInfo;
		}

		/// <summary>
		/// Spline variant: it has no second value and no control or reference flags, and IsRequired
		/// takes the row's IncludeInReport.
		/// </summary>
		protected virtual ProductStructureUpdatingEventArgs.ElementInfo MapSplineTableParameter(SplineTableParameter parameter, ModelObject modelObject, string psId, string psName)
		{
			ProductStructureUpdatingEventArgs.ElementInfo elementInfo = new ProductStructureUpdatingEventArgs.ElementInfo($"{modelObject.ObjectId}_{psId}_{parameter.Id}");
			elementInfo.ConnectedModelObjects.Add(modelObject.ObjectId);
				
			elementInfo.Values[PsParameters.GearingName]          = modelObject.DisplayName;
			elementInfo.Values[PsParameters.GearType] 			  = psName;
			elementInfo.Values[PsParameters.ParameterName]        = parameter.Name;
			elementInfo.Values[PsParameters.ParameterSymbol]      = parameter.Symbol;
			elementInfo.Values[PsParameters.ParameterValue]       = parameter.Value;
			elementInfo.Values[PsParameters.IsRequired]           = parameter.IncludeInReport;
			elementInfo.Values[PsParameters.IncludeInReport]      = parameter.IncludeInReport;
			return elementInfo;
		}

		/// <summary>
		/// Reads the language flag and the settings once for the product structure, falling back to
		/// defaults when Load fails. Returns tables for every operation of this plugin; the result
		/// is lazy, so NewInstances runs only when it is enumerated.
		/// </summary>
		public static IEnumerable<BaseFragmentTableInfo> FindAllFromPs(ProductStructure productStructure)
		{
			bool isEngVersion = productStructure.GetAttributes().HaveAttribute(ProductStructureGenerator.PsEngVersionAttrib);
			Document document = productStructure.Document;
			DocumentPsSettings settings = new DocumentPsSettings();
			if (!settings.Load(productStructure))
				settings.LoadDefaults();
			bool isDetail;
			var externalOperations = 
				Document3D.GetExternalOperations(document)
				          .Where(op => op.PluginGuid == LorroRex.CurrentInstance.ID)
				          .ToList();
			// Shaft and wheel operations go first and the rest follow, each group keeping its
			// original order.
			List<ExternalOperation> sortedExternalOperations = new List<ExternalOperation>();
			void DefineSurfaceOrDetail(ExternalOperation operation)
			{
				if (operation.ConstObject is ShaftOperation || operation.ConstObject is WheelOperation)
					isDetail = true;
				else
					isDetail = false;
			}
			
			foreach (var op in externalOperations)
			{
				DefineSurfaceOrDetail(op);
				if (isDetail)
					sortedExternalOperations.Add(op);
			}
			
			foreach (var op in externalOperations)
			{
				DefineSurfaceOrDetail(op);
				if (!isDetail)
					sortedExternalOperations.Add(op);
			}
			


			return sortedExternalOperations.SelectMany(op => NewInstances(document, op, settings, isEngVersion))
			                               .Where(it => it != null);
		}

		/// <summary>
		/// Merges two tables into the first. In each table, rows of the chosen side are selected
		/// (pinion for index 0, gear for 1). Each selected row of the first table receives, as its
		/// ParameterSecondValue, the ParameterValue of the second table's row at the same position.
		/// The second table must have at least as many selected rows as the first, since ElementAt
		/// throws otherwise. Any count other than two returns null.
		/// </summary>
		public static BaseFragmentTableInfo CombineInfo(List<BaseFragmentTableInfo> listInfo, int entityNumberFirst = 0, int entityNumberSecond = 0)
		{
			if (listInfo.Count == 2)
			{
				listInfo[0].SetElementInfos();
				listInfo[1].SetElementInfos();
				
				string psNameSuffixFirst = Constants.PinionPsNameSuffix;
				if (entityNumberFirst != 0)
				{
					psNameSuffixFirst = Constants.GearPsNameSuffix;
				}
				
				string psNameSuffixSecond = Constants.PinionPsNameSuffix;
				if (entityNumberSecond != 0)
				{
					psNameSuffixSecond = Constants.GearPsNameSuffix;
				}
				
				var selectedElementInfo = listInfo[0].Info.Where(it=> (string)it.Values[PsParameters.GearType].Value == psNameSuffixFirst);
				var selectedElementInfo2nd = listInfo[1].Info.Where(it=> (string)it.Values[PsParameters.GearType].Value == psNameSuffixSecond);
				// The second table's first row gets a resource text in place of its value, and
				// this happens before the copy, so the first row's second column shows that text.
				// Both first rows are forced into the report.
				if (selectedElementInfo2nd.Count() > 0)
				{
					selectedElementInfo2nd.ElementAt(0).Values[PsParameters.ParameterValue].Value = Resources.IDS_PsTableParameter_GearRing_B;
					selectedElementInfo2nd.ElementAt(0).Values[PsParameters.IncludeInReport].Value = true;
				}
				if (selectedElementInfo.Count() > 0)
					selectedElementInfo.ElementAt(0).Values[PsParameters.IncludeInReport].Value = true;
				
				int i = 0;
				foreach (var elementInfo in selectedElementInfo)
				{
					elementInfo.Values[PsParameters.ParameterSecondValue] =
						selectedElementInfo2nd.ElementAt(i).Values[PsParameters.ParameterValue];
					i++;
				}
				listInfo[0].IsSecondColumVisible = true;
				return listInfo[0];
			} 
			return null;
		}

		/// <summary>
		/// Returns null for null input; otherwise returns the same instance with Info filled.
		/// </summary>
		public static BaseFragmentTableInfo AddSingleInfo(BaseFragmentTableInfo info)
		{
			if (info != null)
			{
				info.SetElementInfos();
				return info;
			}
			return null;
		}

		/// <summary>
		/// Rebuilds Info from scratch on each call. A gearing table adds pinion rows under the
		/// pinion suffixes and gear rows under the gear suffixes, each only if the subclass reports
		/// that side. A spline table uses the gear id suffix with each row's PartType as the name.
		/// CalculateData runs a second time for the spline check, and any other result leaves Info
		/// empty.
		/// </summary>
		public void SetElementInfos()
		{
			Info = new List<ProductStructureUpdatingEventArgs.ElementInfo>();
			if (CalculateData() is GearingDrawingTable gearingDrawingTable)
			{
				if (HasPinion())
				{
					Info.AddRange(gearingDrawingTable.Pinion.Select(row => MapPsTableParameter(row, Operation, Constants.PinionPsIdSuffix, Constants.PinionPsNameSuffix)));
				}
				if (HasGear())
				{
					Info.AddRange(gearingDrawingTable.Gear.Select(row => MapPsTableParameter(row, Operation, Constants.GearPsIdSuffix, Constants.GearPsNameSuffix)));
				}
			}else if (CalculateData() is SplineDrawingTable splineDrawingTable)
			{
				Info.AddRange(splineDrawingTable.Rows.Select(row => MapSplineTableParameter(row, Operation, Constants.GearPsIdSuffix, row.PartType)));
			}
		}
	}


}
