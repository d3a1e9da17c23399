using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Wheel
{
	/// <summary>
	/// Класс построения отчета о введенной конструкции (необходим для автоматического заполнения полей соединений)
	/// </summary>
	public class WheelConstructionReport
	{
		/// <summary>
		/// Result of the last AnalyseConstruction call; IsOk and DetailWithErrors are overwritten
		/// on every run.
		/// </summary>
		public WheelConstructionReportOutput OutputReport { get; set; } = new WheelConstructionReportOutput();
		private WheelInput _input;
		private Connector.Wheel.WheelTypeModelData _modelData;

		internal WheelConstructionReport()
		{
			
		}

		/// <summary>
		/// The input is cast with "as", so a BaseWheelInput that is not a WheelInput leaves _input
		/// null and later calls that read it throw.
		/// </summary>
		internal WheelConstructionReport(BaseWheelInput input,
			Connector.Wheel.WheelTypeModelData modelData)
		{
			// Null when input is not a WheelInput; FillWheelPartDetailList and the hub list
			// alignment both dereference it.
			_input = input as WheelInput;
			_modelData = modelData;
		}

		/// <summary>
		/// Анализ конструкции колеса
		/// Заполняем максимальное количество производимых подсборок
		/// </summary>
		internal void AnalyseConstruction()
		{
			// DetailWithErrors is the part where the walk got stuck, and null on success.
			void FillReport(bool isOk, WheelPartDetail wheelPart)
			{
				OutputReport.DetailWithErrors = wheelPart;
				OutputReport.IsOk = isOk;
			}

			//Сначала сбросим счетчики числа производимых подсборок
			ResetAnalyse();

			//Составим список деталей
			var wheelPartDetailList = FillWheelPartDetailList(true);
			//Возьмем первую деталь из списка с тем, чтобы рекурсивно построить все элементы построения
			var wheelPart = wheelPartDetailList.FirstOrDefault();

			// Список деталей, у которых нет связей
			var notConnectedParts = new List<WheelPartDetail>();
			//Список деталей, у которых есть связи, но все их обработали - эти детали можно возможно построить отдельно
			var notConnectedPartsButNotAnalyzed = new List<WheelPartDetail>();

			// Picks the first neighbour before the loop, so each pass works on the current part
			// while already holding the next one.
			var wheelPartDetail = FindConnectedDetail(wheelPartDetailList, notConnectedParts, wheelPart, null);
			bool analysisFailed = false;

			while (wheelPartDetailList.Count > 0) {
				// Once NumberOfHubSubAssemblies reaches 1, DoAnalyse returns at once, so later
				// parts in the walk change nothing.
				DoAnalyse(wheelPart);

				// FindConnectedDetail removes each link it follows from both ends, so
				// ConnectedNode shrinks as the walk goes on and zero means every link of this part
				// has been used.
				if (wheelPart.ConnectedNode.Count == 0)
				{
					//Есть деталь без связей - нет смысла ей присваивать производитель
					notConnectedParts.Add(wheelPart);
					// Only parts with no links left leave the work list, and the loop ends when
					// that list is empty.
					DeleteFromDetailList(wheelPartDetailList, wheelPart);
				}
				else
				{
					// Kept so the walk can restart from it when the current chain runs out; it may
					// still have links to parts not yet reached.
					notConnectedPartsButNotAnalyzed.Add(wheelPart);
				}
				var prewWheelPart = wheelPart;
				// Shifts the walk one step; the old part is passed as previous so the next search
				// does not step straight back to it.
				wheelPart = wheelPartDetail;
				wheelPartDetail = FindConnectedDetail(wheelPartDetailList, notConnectedParts, wheelPart, prewWheelPart);
				// A null current part means the chain ended, because the held neighbour was null.
				if (wheelPart == null)
				{
					//У собранной детали нет больше необработанных связей
					//Попробуем еще одну деталь, у которой все связи обработаны
					if (notConnectedPartsButNotAnalyzed.Count > 0)
					{
						// Restarts from the oldest part that still had links, first in, first out.
						wheelPart = notConnectedPartsButNotAnalyzed.FirstOrDefault();
						notConnectedPartsButNotAnalyzed.RemoveAt(0);
						wheelPartDetail = FindConnectedDetail(wheelPartDetailList, notConnectedParts, wheelPart, null);

						// The restart part has no reachable unvisited neighbour, so the analysis
						// stops and reports this part as the failing one.
						if (wheelPartDetail == null)
						{
							FillReport(false, wheelPart);
							analysisFailed = true;
							break;
						}
					}
					else
					{
						//Детали кончились
						break;
					}
				}
			}
			// Success is reported only when the loop did not stop at the failure branch.
			if (!analysisFailed)
			{
				FillReport(true, null);
			}

			//После анализа конструкции выровняем набранные массивы до числа созданных подсборок
			//Если чего-то построили - нам этого не отконфигурировать
			int missingCount = _modelData.NumberOfHubSubAssemblies - _input.HubSubAssembly.Count;
			for (int i = 0; i < missingCount; i++)
			{
				// New slots start as empty prototype paths, to be filled in later.
				_input.HubSubAssembly.PrototypePathString.Add(string.Empty);
			}
			//Если насоздавали лишних - удаляем их
			int excessCount = _input.HubSubAssembly.Count - _modelData.NumberOfHubSubAssemblies;
			for (int i = 0; i < excessCount; i++)
			{
				// Count is read again on each pass because every RemoveAt shrinks the list.
				int lastElement = _input.HubSubAssembly.Count - 1;
				_input.HubSubAssembly.PrototypePathString.RemoveAt(lastElement);
			}
		}

		/// <summary>
		/// Сброс анализа
		/// </summary>
		internal void ResetAnalyse()
		{
			// The count is rebuilt from zero on each analysis; DoAnalyse only ever raises it to 1.
			this._modelData.NumberOfHubSubAssemblies = 0;
		}

		/// <summary>
		/// Действие в ходе анализа
		/// </summary>
		/// <param name="wheelPartDetail">Деталь колесах</param>
		internal void DoAnalyse(WheelPartDetail wheelPartDetail)
		{
			// Only one hub subassembly is ever assigned, so once it is set the rest of the walk
			// cannot change the assignment.
			if (this._modelData.NumberOfHubSubAssemblies == 1)
			{
				//Если подсборка уже назначена - больше ничего не проверяем
				return;
			}

			// Finding any inner rim puts the whole wheel into one hub subassembly, index 0.
			if (wheelPartDetail.Self.Part == Connector.Wheel.WheelEntity.InnerRim) {
				//Если это внутренний обод - его надо делать сразу вместе с обычным ободом
				this._modelData.NumberOfHubSubAssemblies = 1;
				//Надо записать для всех деталей с ним и для самого обода образующую подсборку
				for (int i = 0; i < _modelData.HubModelDatas.Length; i++)
				{
					SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Hub, i, 0);
				}

				// Rims with an inner part are built in subassembly 0; solid rims get -1, which
				// keeps them out of the hub subassembly.
				for (int i = 0; i < _modelData.RimModelDatas.Length; i++)
				{
					//Если у обода еще есть внутренняя часть, то в любом случае он производится первой подборкой
					if (this._modelData.RimModelDatas[i].TypeOfRim == Connector.Wheel.TypeOfRim.Compound)
					{
						SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Rim, i, 0);
					}
					else 
					{
						SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Rim, i, -1);
					}
				}

				for (int i = 0; i < _modelData.InnerRimModelDatas.Length; i++)
				{
					SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.InnerRim, i, 0);
				}

				for (int i = 0; i < _modelData.DiskModelDatas.Length; i++)
				{
					SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Disk, i, 0);
				}

				for (int i = 0; i < _modelData.DiskRibModelDatas.Length; i++)
				{
					SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Rib, i, 0);
				}

				for (int i = 0; i < _modelData.SpokeModelDatas.Length; i++)
				{
					SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Spoke, i, 0);
				}

				for (int i = 0; i < _modelData.SlotModelDatas.Length; i++)
				{
					SetMasterHubSubAssembly(Connector.Wheel.WheelEntity.Slot, i, 0);
				}
			}
		}

		/// <summary>
		/// Выставление параметра MasterHubSubAssembly геометрии детали
		/// </summary>
		/// <param name="wheelEntity">Тип геометрии</param>
		/// <param name="entityIndex">Индекс геометрии</param>
		/// <param name="subAssemblyIndex">Индекс сборки</param>
		internal void SetMasterHubSubAssembly(Connector.Wheel.WheelEntity wheelEntity,
			int entityIndex, int subAssemblyIndex)
		{
			// Entity types not listed here are ignored and nothing is written.
			switch (wheelEntity)
			{
				case Connector.Wheel.WheelEntity.Hub:
					this._modelData.HubModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				case Connector.Wheel.WheelEntity.Rim:
					this._modelData.RimModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				case Connector.Wheel.WheelEntity.InnerRim:
					this._modelData.InnerRimModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				case Connector.Wheel.WheelEntity.Disk:
					this._modelData.DiskModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				case Connector.Wheel.WheelEntity.Rib:
					this._modelData.DiskRibModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				case Connector.Wheel.WheelEntity.Spoke:
					this._modelData.SpokeModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				case Connector.Wheel.WheelEntity.Slot:
					this._modelData.SlotModelDatas[entityIndex].IndexOfMasterHubSubAssembly = subAssemblyIndex;
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// Заполнение списка деталей
		/// </summary>
		internal List<WheelPartDetail> FillWheelPartDetailList(bool addOnlyUniqueParts = false)
		{
			//Индекс шага
			//Он нужен для сравнения типа обода - вдруг это составной обод
			int stepIndex = 0;

			/// <summary>
			/// Список деталей
			/// </summary>
			var returnList = new List<WheelPartDetail>();

			/// <summary>
			/// Непроанализированные диски
			/// В них нашли не все связи
			/// </summary>
			var notUnique = new List<WheelPartDetail>();

			/// <summary>
			/// Получение детали ступицы
			/// </summary>
			/// <param name="hubIndex">Индекс ступицы</param>
			void GetHubPartDetail(int hubIndex)
			{
				//Деталь ступицы
				WheelPartDetail hubDetail = new WheelPartDetail();
				//Что это?
				hubDetail.Self.Part = Connector.Wheel.WheelEntity.Hub;
				//Индекс детали
				hubDetail.Self.PartIndex = hubIndex;

				//Ободы, приложенные к этой ступице
				for (int i = 0; i < this._modelData.HubModelDatas[hubIndex].ConnectedRims.Count; i++)
				{
					WheelPartNode hubConnectedRimNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Rim,
						PartIndex = this._modelData.HubModelDatas[hubIndex].ConnectedRims[i]
					};

					hubDetail.ConnectedNode.Add(hubConnectedRimNode);
				}

				//Внутренние ободы, приложенные к этой ступице
				for (int i = 0; i < this._modelData.HubModelDatas[hubIndex].ConnectedInnerRims.Count; i++)
				{
					WheelPartNode hubConnectedInnerRimNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.InnerRim,
						PartIndex = this._modelData.HubModelDatas[hubIndex].ConnectedInnerRims[i]
					};

					hubDetail.ConnectedNode.Add(hubConnectedInnerRimNode);
				}

				//Диски, приложенные к этой ступице
				for (int i = 0; i < this._modelData.HubModelDatas[hubIndex].ConnectedDisks.Count; i++)
				{
					WheelPartNode hubConnectedDiskNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Disk,
						PartIndex = this._modelData.HubModelDatas[hubIndex].ConnectedDisks[i]
					};

					hubDetail.ConnectedNode.Add(hubConnectedDiskNode);
				}

				//Спицы, приложенные к этой ступице
				for (int i = 0; i < this._modelData.HubModelDatas[hubIndex].ConnectedSpokes.Count; i++)
				{
					WheelPartNode hubConnectedSpokeNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Spoke,
						PartIndex = this._modelData.HubModelDatas[hubIndex].ConnectedSpokes[i]
					};

					hubDetail.ConnectedNode.Add(hubConnectedSpokeNode);
				}

				returnList.Add(hubDetail);
			}

			/// <summary>
			/// Получение детали обода
			/// </summary>
			/// <param name="rimIndex">Индекс обода</param>
			void GetRimPartDetail(int rimIndex)
			{
				// A compound rim is entered as an InnerRim part, not a Rim part, so lookups by
				// type must expect InnerRim.
				if (this._input.Rim.IsCompoundRim.Get(rimIndex, stepIndex))
				{
					//Обод составной - это внутренний обод -рамка
					WheelPartDetail rimInnerPartDetail = new WheelPartDetail();
					//Это
					rimInnerPartDetail.Self.Part = Connector.Wheel.WheelEntity.InnerRim;
					// Its index is the first linked inner rim (0 if there is none), and the links
					// below are read from InnerRimModelDatas at that same index.
					int innerRimIndex = this._modelData.RimModelDatas[rimIndex].ConnectedInnerRims.FirstOrDefault();
					rimInnerPartDetail.Self.PartIndex = innerRimIndex;

					//Связанные ступицы
					for (int i = 0; i < this._modelData.InnerRimModelDatas[innerRimIndex].ConnectedHubs.Count; i++)
					{
						WheelPartNode innerRimHubNode = new WheelPartNode
						{
							Part = Connector.Wheel.WheelEntity.Hub,
							PartIndex = this._modelData.InnerRimModelDatas[innerRimIndex].ConnectedHubs[i]
						};

						rimInnerPartDetail.ConnectedNode.Add(innerRimHubNode);
					}

					//Диски,связанные с обулом
					for (int i = 0; i < this._modelData.InnerRimModelDatas[innerRimIndex].ConnectedDisks.Count; i++)
					{
						WheelPartNode innerRimDiskNode = new WheelPartNode
						{
							Part = Connector.Wheel.WheelEntity.Disk,
							PartIndex = this._modelData.InnerRimModelDatas[innerRimIndex].ConnectedDisks[i]
						};

						rimInnerPartDetail.ConnectedNode.Add(innerRimDiskNode);
					}

					//Спицы, связанные с ободом
					for (int i = 0; i < this._modelData.InnerRimModelDatas[innerRimIndex].ConnectedSpokes.Count; i++)
					{
						WheelPartNode innerRimSpokeNode = new WheelPartNode
						{
							Part = Connector.Wheel.WheelEntity.Spoke,
							PartIndex = this._modelData.InnerRimModelDatas[innerRimIndex].ConnectedSpokes[i]
						};

						rimInnerPartDetail.ConnectedNode.Add(innerRimSpokeNode);
					}

					returnList.Add(rimInnerPartDetail);
				}
				else
				{
					//Обод цельный
					WheelPartDetail rimDetail = new WheelPartDetail();
					//Это
					rimDetail.Self.Part = Connector.Wheel.WheelEntity.Rim;
					rimDetail.Self.PartIndex = rimIndex;

					//Связанные ступицы
					for (int i = 0; i < this._modelData.RimModelDatas[rimIndex].ConnectedHubs.Count; i++)
					{
						WheelPartNode rimHubNode = new WheelPartNode
						{
							Part = Connector.Wheel.WheelEntity.Hub,
							PartIndex = this._modelData.RimModelDatas[rimIndex].ConnectedHubs[i]
						};

						rimDetail.ConnectedNode.Add(rimHubNode);
					}

					//Связанные диски
					for (int i = 0; i < this._modelData.RimModelDatas[rimIndex].ConnectedDisks.Count; i++)
					{
						WheelPartNode rimDiskNode = new WheelPartNode
						{
							Part = Connector.Wheel.WheelEntity.Disk,
							PartIndex = this._modelData.RimModelDatas[rimIndex].ConnectedDisks[i]
						};

						rimDetail.ConnectedNode.Add(rimDiskNode);
					}

					//Связанные спицы
					for (int i = 0; i < this._modelData.RimModelDatas[rimIndex].ConnectedSpokes.Count; i++)
					{
						WheelPartNode rimSpokeNode = new WheelPartNode
						{
							Part = Connector.Wheel.WheelEntity.Spoke,
							PartIndex = this._modelData.RimModelDatas[rimIndex].ConnectedSpokes[i]
						};

						rimDetail.ConnectedNode.Add(rimSpokeNode);
					}

					returnList.Add(rimDetail);
				}
			}

			/// <summary>
			/// Получение детали диска
			/// </summary>
			/// <param name="diskIndex">Индекс диска</param>
			void GetDiskPartDetail(int diskIndex)
			{
				//Деталь диска
				WheelPartDetail diskDetail = new WheelPartDetail();
				//Что это?
				diskDetail.Self.Part = Connector.Wheel.WheelEntity.Disk;
				//Индекс детали
				diskDetail.Self.PartIndex = diskIndex;

				//Ступицы, приложенные к этому диску
				for (int i = 0; i < this._modelData.DiskModelDatas[diskIndex].ConnectedHubs.Count; i++)
				{
					WheelPartNode diskConnectedHubNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Hub,
						PartIndex = this._modelData.DiskModelDatas[diskIndex].ConnectedHubs[i].EntityIndex
					};

					diskDetail.ConnectedNode.Add(diskConnectedHubNode);
				}

				//Ободы, приложенные к этой ступице
				for (int i = 0; i < this._modelData.DiskModelDatas[diskIndex].ConnectedRims.Count; i++)
				{
					WheelPartNode diskConnectedRimNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Rim,
						PartIndex = this._modelData.DiskModelDatas[diskIndex].ConnectedRims[i]
					};

					diskDetail.ConnectedNode.Add(diskConnectedRimNode);
				}

				//Внутренние ободы, приложенные к этой ступице
				for (int i = 0; i < this._modelData.DiskModelDatas[diskIndex].ConnectedInnerRims.Count; i++)
				{
					WheelPartNode diskConnectedInnerRimNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.InnerRim,
						PartIndex = this._modelData.DiskModelDatas[diskIndex].ConnectedInnerRims[i]
					};

					diskDetail.ConnectedNode.Add(diskConnectedInnerRimNode);
				}

				// With addOnlyUniqueParts, a disk with exactly two links that another part already
				// shares is dropped and queued for removal from links.
				if (!IsDetailUnique(diskDetail))
				{
					//Если это не уникальная деталь, на этом мы заканчиваем - т.к. она уже есть в массиве
					return;
				}
				returnList.Add(diskDetail);
			}

			/// <summary>
			/// Получение детали спицы
			/// </summary>
			/// <param name="spokeIndex">Индекс спицы</param>
			void GetSpokePartDetail(int spokeIndex)
			{
				//Деталь спицы
				WheelPartDetail spokeDetail = new WheelPartDetail();
				//Что это?
				spokeDetail.Self.Part = Connector.Wheel.WheelEntity.Spoke;
				//Индекс детали
				spokeDetail.Self.PartIndex = spokeIndex;

				//Ступицы, приложенные к этому диску
				for (int i = 0; i < this._modelData.SpokeModelDatas[spokeIndex].ConnectedHubs.Count; i++)
				{
					WheelPartNode spokeConnectedHubNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Hub,
						PartIndex = this._modelData.SpokeModelDatas[spokeIndex].ConnectedHubs[i]
					};

					spokeDetail.ConnectedNode.Add(spokeConnectedHubNode);
				}

				//Ободы, приложенные к этой спице
				for (int i = 0; i < this._modelData.SpokeModelDatas[spokeIndex].ConnectedRims.Count; i++)
				{
					WheelPartNode diskConnectedRimNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.Rim,
						PartIndex = this._modelData.SpokeModelDatas[spokeIndex].ConnectedRims[i]
					};

					spokeDetail.ConnectedNode.Add(diskConnectedRimNode);
				}

				//Внутренние ободы, приложенные к этой спице
				for (int i = 0; i < this._modelData.SpokeModelDatas[spokeIndex].ConnectedInnerRims.Count; i++)
				{
					WheelPartNode spokeConnectedInnerRimNode = new WheelPartNode
					{
						Part = Connector.Wheel.WheelEntity.InnerRim,
						PartIndex = this._modelData.SpokeModelDatas[spokeIndex].ConnectedInnerRims[i]
					};

					spokeDetail.ConnectedNode.Add(spokeConnectedInnerRimNode);
				}
				if (!IsDetailUnique(spokeDetail))
				{
					//Если это не уникальная деталь, на этом мы заканчиваем - т.к. она уже есть в массиве
					return;
				}
				returnList.Add(spokeDetail);
			}

			/// <summary>
			/// Функция возвращает флаг уникальности детали
			/// </summary>
			/// <returns>Флаг уникальности детали</returns>
			bool IsDetailUnique(WheelPartDetail wheelPartDetail)
			{
				// When uniqueness is not requested every part is unique. When it is requested, a
				// part whose link count is not exactly 2 is always reported as unique.
				if (addOnlyUniqueParts)
				{
					//Если к спице или диску присоединено что-то кроме двух частей - это значит, что дубликата нам не найдется
					if (wheelPartDetail.ConnectedNode.Count != 2)
					{
						return true;
					}
					//Проанализируем массив - найдем ли мы дубликат к нашей детали
					foreach (var item in returnList)
					{
						// Only earlier parts with exactly two links are compared. Both links of
						// the new part must appear in the earlier part, in either order.
						if (item.ConnectedNode.Count == 2)
						{
							bool presence1 = false;
							//Сравниваем первый присоединенный к детали элемент нового массива
							foreach (var connectedNode in item.ConnectedNode)
							{
								if (wheelPartDetail.ConnectedNode[0].Part == connectedNode.Part && wheelPartDetail.ConnectedNode[0].PartIndex == connectedNode.PartIndex)
								{
									presence1 = true;
								}
							}
							bool presence2 = false;
							//Сравниваем второй присоединенный к детали элемент нового массива
							foreach (var connectedNode in item.ConnectedNode)
							{
								if (wheelPartDetail.ConnectedNode[1].Part == connectedNode.Part && wheelPartDetail.ConnectedNode[1].PartIndex == connectedNode.PartIndex)
								{
									presence2 = true;
								}
							}
							//Если все элементы совпадают - деталь неуникальна
							if (presence1 & presence2)
							{
								notUnique.Add(wheelPartDetail);
								return false;
							}
						}
					}
				}
				return true;
			}

			/// <summary>
			/// Удаление неуникальных деталей
			/// </summary>
			void DeleteNotUnique()
			{
				// Removes links to the dropped duplicates from every remaining part so the walk
				// never looks for a part that is not in the list.
				foreach (var item in notUnique)
				{
					foreach (var detailItem in returnList)
					{
						detailItem.DeleteNode(item.Self);
					}
				}
			}

			//Сначала составляем список деталей по ступицам
			for (int i = 0; i < this._input.Hub.Count; i++)
			{
				GetHubPartDetail(i);
			}

			//Потом - по ободам
			for (int i = 0; i < this._input.Rim.Count; i++)
			{
				GetRimPartDetail(i);
			}

			//Потом - по едискам
			for (int i = 0; i < this._input.Disk.Count; i++)
			{
				GetDiskPartDetail(i);
			}

			//Потом - по спицам
			for (int i = 0; i < this._input.Spokes.Count; i++)
			{
				GetSpokePartDetail(i);
			}
			DeleteNotUnique();

			return returnList;
		}

		/// <summary>
		/// Поиск элемента колеса в массиве связей
		/// </summary>
		/// <param name="list">Массив связей</param>
		/// <param name="wheelPart">NodePath от детали</param>
		/// <returns>Флаг наличия детали в массиве связей</returns>
		internal bool FindWheelPartDetail(List<WheelPartDetail> list, WheelPartDetail wheelPart)
		{
			foreach (var item in list)
			{
				//Элемент массива
				//Сначала посмотрим на себя
				if (item.Self.Part == wheelPart.Self.Part && item.Self.PartIndex == wheelPart.Self.PartIndex)
				{
					return true;
				}
			}
			//Элемент не найден
			return false;
		}

		/// <summary>
		/// Получение детали в массиве
		/// </summary>
		/// <param name="list">Массив связей</param>
		/// <param name="wheelPart">тип детали для поиска</param>
		/// <param name="wheelPartIndex">Индекс детали для поиска</param>
		/// <returns>Найденная деталь или null</returns>
		internal WheelPartDetail GetWheelPartDetail(List<WheelPartDetail> list, Connector.Wheel.WheelEntity wheelPart, int wheelPartIndex)
		{
			foreach (var item in list)
			{
				//Элемент массива
				//Сначала посмотрим на себя
				if (item.Self.Part == wheelPart && item.Self.PartIndex == wheelPartIndex)
				{
					return item;
				}
			}
			//Элемент не найден
			return null;
		}

		/// <summary>
		/// Удаление детали из массива
		/// </summary>
		/// <param name="list">Массив</param>
		/// <param name="detail">Деталь</param>
		public bool DeleteFromDetailList(List<WheelPartDetail> list, WheelPartDetail detail)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// Only the first match is removed; duplicate entries with the same type and index
				// would stay.
				if (list[i].Self.Part == detail.Self.Part && list[i].Self.PartIndex == detail.Self.PartIndex)
				{
					list.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Удаление детали из связей
		/// </summary>
		/// <param name="detail">Базовая деталь</param>
		/// <param name="detailToDelete">Деталь, которую надо удалить из связей</param>
		public bool DeleteDetailFromConnected(WheelPartDetail detail, WheelPartDetail detailToDelete)
		{
			// Only the first matching link is removed.
			for (int i = 0; i < detail.ConnectedNode.Count; i++)
			{
				if (detail.ConnectedNode[i].Part == detailToDelete.Self.Part && detail.ConnectedNode[i].PartIndex == detailToDelete.Self.PartIndex)
				{
					detail.ConnectedNode.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Поиск связанной с текущей детали
		/// </summary>
		/// <param name="parts">Массив деталей с связями</param>
		/// <param name="eliminatedParts">Массив деталей</param>
		/// <param name="detail">Деталь, для которой необходимо произвести поиск</param>
		/// <param name="previous">Предыдущая деталь</param>
		/// <returns>Найденная деталь или null</returns>
		public WheelPartDetail FindConnectedDetail(List<WheelPartDetail> parts, List<WheelPartDetail> eliminatedParts, WheelPartDetail detail, WheelPartDetail previous)
		{
			/// <summary>
			/// Найти следующую неиспользованную деталь от связанных индексов
			/// </summary>
			/// <param name="wheelParts">Массив деталей, в которых необходимо искать</param>
			/// <param name="connectedIndexes">Массив индексов</param>
			/// <param name="entity">Тип геометрии</param>
			/// <returns></returns>
			WheelPartDetail FindNextNonEliminatedDetail(List<WheelPartDetail> wheelParts,
				List<int> connectedIndexes, Connector.Wheel.WheelEntity entity, WheelPartDetail previousDetail)
			{
				// Order of connectedIndexes sets which neighbour is chosen first. Candidates must
				// still be in the work list, must not be in the eliminated list, and must not be
				// the same object as the previous part.
				foreach (var hubRimModelData in connectedIndexes)
				{
					var detailElement = GetWheelPartDetail(wheelParts, entity, hubRimModelData);
					if (detailElement != null)
					{
						if (!FindWheelPartDetail(eliminatedParts, detailElement))
						{
							if (detailElement != previousDetail)
							{
								return detailElement;
							}
						}
					}
				}
				return null;
			}

			/// <summary>
			/// Найти следующую неиспользованную деталь от связанных индексов
			/// </summary>
			/// <param name="wheelParts">Массив деталей, в которых необходимо искать</param>
			/// <param name="connectedIndexes">Массив индексов</param>
			/// <param name="entity">Тип геометрии</param>
			/// <returns></returns>
			WheelPartDetail FindNextNonEliminatedDetailByAddress(List<WheelPartDetail> wheelParts,
				List<StepAddress> connectedAddresses, Connector.Wheel.WheelEntity entity, WheelPartDetail previousDetail)
			{
				foreach (var address in connectedAddresses)
				{
					// Disk-to-hub links carry step addresses; only EntityIndex is used, so several
					// steps on one hub lead to the same hub part.
					var detailElement = GetWheelPartDetail(wheelParts, entity, address.EntityIndex);
					if (detailElement != null)
					{
						if (!FindWheelPartDetail(eliminatedParts, detailElement))
						{
							if (detailElement != previousDetail)
							{
								return detailElement;
							}
						}
					}
				}
				return null;
			}

			if (detail == null)
			{
				return null;
			}

			// Each branch tries neighbour types in a fixed order and takes the first hit. The link
			// is removed from both sides so it is never walked twice.
			WheelPartDetail returnObject;

			switch (detail.Self.Part)
			{
				case Connector.Wheel.WheelEntity.Hub:
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.HubModelDatas[detail.Self.PartIndex].ConnectedRims, Connector.Wheel.WheelEntity.Rim, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.HubModelDatas[detail.Self.PartIndex].ConnectedInnerRims, Connector.Wheel.WheelEntity.InnerRim, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.HubModelDatas[detail.Self.PartIndex].ConnectedDisks, Connector.Wheel.WheelEntity.Disk, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.HubModelDatas[detail.Self.PartIndex].ConnectedSpokes, Connector.Wheel.WheelEntity.Spoke, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					break;
				case Connector.Wheel.WheelEntity.Rim:
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.RimModelDatas[detail.Self.PartIndex].ConnectedHubs, Connector.Wheel.WheelEntity.Hub, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.RimModelDatas[detail.Self.PartIndex].ConnectedDisks, Connector.Wheel.WheelEntity.Disk, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.RimModelDatas[detail.Self.PartIndex].ConnectedSpokes, Connector.Wheel.WheelEntity.Spoke, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					break;
				case Connector.Wheel.WheelEntity.InnerRim:
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.InnerRimModelDatas[detail.Self.PartIndex].ConnectedHubs, Connector.Wheel.WheelEntity.Hub, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.InnerRimModelDatas[detail.Self.PartIndex].ConnectedDisks, Connector.Wheel.WheelEntity.Disk, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.InnerRimModelDatas[detail.Self.PartIndex].ConnectedSpokes, Connector.Wheel.WheelEntity.Spoke, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					break;
				case Connector.Wheel.WheelEntity.Disk:
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.DiskModelDatas[detail.Self.PartIndex].ConnectedRims, Connector.Wheel.WheelEntity.Rim, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.DiskModelDatas[detail.Self.PartIndex].ConnectedInnerRims, Connector.Wheel.WheelEntity.InnerRim, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					// For disks, hubs are tried last, unlike the order used for rims, inner rims
					// and spokes.
					returnObject = FindNextNonEliminatedDetailByAddress(parts, _modelData.DiskModelDatas[detail.Self.PartIndex].ConnectedHubs, Connector.Wheel.WheelEntity.Hub, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					break;
				case Connector.Wheel.WheelEntity.Spoke:
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.SpokeModelDatas[detail.Self.PartIndex].ConnectedRims, Connector.Wheel.WheelEntity.Rim, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.SpokeModelDatas[detail.Self.PartIndex].ConnectedInnerRims, Connector.Wheel.WheelEntity.InnerRim, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					returnObject = FindNextNonEliminatedDetail(parts, _modelData.SpokeModelDatas[detail.Self.PartIndex].ConnectedHubs, Connector.Wheel.WheelEntity.Hub, previous);
					if (returnObject != null)
					{
						DeleteDetailFromConnected(detail, returnObject);
						DeleteDetailFromConnected(returnObject, detail);
						return returnObject;
					}
					break;
				default:
					return null;
			}

			// Reached when no neighbour of any type is left.
			return null;
		}
	}

	/// <summary>
	/// Класс детали колеса - с информацией о связях
	/// </summary>
	public class WheelPartDetail
	{
		/// <summary>
		/// Информация о детали
		/// </summary>
		public WheelPartNode Self { get; set; } = new WheelPartNode();
		/// <summary>
		/// Информация по детали, с которой нашли эту
		/// Нужно, чтобы не было зацикливания
		/// </summary>
		public WheelPartNode Previous { get; set; }
		/// <summary>
		/// Информация по присоединенным деталям
		/// </summary>
		public List<WheelPartNode> ConnectedNode { get; set; } = new List<WheelPartNode>();
		/// <summary>
		/// Удаление связи из детали
		/// </summary>
		/// <param name="node"></param>
		public void DeleteNode(WheelPartNode node)
		{
			// Rebuilds the list from copies, so the kept nodes are new objects and not the ones
			// held before.
			List<WheelPartNode> copyList = new List<WheelPartNode>();
			foreach (WheelPartNode item in ConnectedNode)
				copyList.Add(new WheelPartNode(item.Part, item.PartIndex));
			ConnectedNode.Clear();
			foreach (var item in copyList)
			{
				// Every node matching both type and index is removed, not just the first.
				if (item.Part != node.Part || item.PartIndex != node.PartIndex)
					ConnectedNode.Add(item);
			}
		}
	}

	/// <summary>
	/// Информация о компонента колеса
	/// </summary>
	public class WheelPartNode
	{
		/// <summary>
		/// Тип детали
		/// </summary>
		public Connector.Wheel.WheelEntity Part { get; set; }
		/// <summary>
		/// Индекс детали
		/// </summary>
		public int PartIndex { get; set; }

		public WheelPartNode()
		{ }

		public WheelPartNode(Connector.Wheel.WheelEntity part, int partIndex)
		{
			Part = part;
			PartIndex = partIndex;
		}
	}
}
