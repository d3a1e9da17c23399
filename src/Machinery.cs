using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TFlex.Gears.Bevel;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.PropertyManagement;

namespace TFlex.Gears
{
    /// <summary>
    /// Кастомный тип из Machinery для ShaftpMachinery
    /// </summary>
    public class MachineryExternalObjectID
    {
        // Id потомка OperationID
        public ulong BasePartID { get; set; }
        /// <summary>
        /// A value of -1 means the part ID has not been assigned yet.
        /// </summary>
        public int MachineryPartID { get; set; } = -1;
        public string BasePartName { get; set; } = "";
        public int GeneralRow { get; set; }
        /// <summary>
        /// A value of -1 means the part is not yet on any load line.
        /// </summary>
        public int LoadLineNumber { get; set; } = -1;
    }

    /// <summary>
    /// API объект из модели 3D модуля Machinery с внешнего типа
    /// </summary>
    internal class MachineryObject
    {
        /// <summary>
        /// Тип объекта
        /// </summary>
        public TFProxyObjectsId ProxyObjectsType { get; private set; }

        /// <summary>
        /// Способ выбора объекта
        /// </summary>
        public MachineryObjectLoadType ObjectLoadType { get; set; }

        /// <summary>
        /// Id объекта
        /// </summary>
        public ulong ExternalOperationID { get; private set; }

        /// <summary>
        /// Object id из модуля Machinery
        /// </summary>
        public int MachineryObjectID { get; private set; }

        /// <summary>
        /// This parameterless constructor leaves ExternalOperationID and MachineryObjectID at 0,
        /// which callers must not read as real IDs.
        /// </summary>
        public MachineryObject()
        {
        }

        /// <summary>
        /// The ID and type are fixed here, since their setters are private. Only ObjectLoadType can
        /// change later.
        /// </summary>
        public MachineryObject(ulong externalOperationID, int machineryObjectID, TFProxyObjectsId proxyObjectsType)
        {
            ProxyObjectsType = proxyObjectsType;
            MachineryObjectID = machineryObjectID;
            ExternalOperationID = externalOperationID;
        }
    }
    /// <summary>
    /// API объект из модели 3D модуля Machinery с внешнего типа
    /// </summary>
    internal class MachineryConnectObject
    {
        /// <summary>
        /// Основной объект, к которому выполняется поиск связей
        /// </summary>
        public MachineryObject BaseMachineryObject { get; private set; }

        /// <summary>
        /// Тип ProxyObjectsTypes основного объекта
        /// </summary>
        public TFProxyObjectsId ProxyObjectsType { get; private set; }

        /// <summary>
        /// Имя основного объекта
        /// </summary>
        public string BaseProxyObjectName { get; private set; }

        /// <summary>
        /// Id дочернего объекта
        /// </summary>
        public ulong ConnectingPartID { get; set; }

        /// <summary>
        /// Id основного объекта
        /// </summary>
        public ulong BasePartID { get; set; }

        /// <summary>
        /// Имя дочернего объекта
        /// </summary>
        public string ConnectingProxyObjectName { get; private set; }

        /// <summary>
        /// Связанные объекты TO
        /// </summary>
        public List<ulong> ConnectingPartID_To { get; set; } = new List<ulong>();

        /// <summary>
        /// Связанные объекты FROM
        /// </summary>
        public List<ulong> ConnectingPartID_From { get; set; } = new List<ulong>();

        /// <summary>
        /// Номер связанных объектов TO
        /// </summary>
        public List<int> ConnectingMachineryID_To { get; set; } = new List<int>();

        /// <summary>
        /// Номер связанных объектов FROM
        /// </summary>
        public List<int> ConnectingMachineryID_From { get; set; } = new List<int>();

        /// <summary>
        /// Направление связи
        /// </summary>
        public LoadDirectionType LoadDirection { get; set; }

        /// <summary>
        /// Entity объекта
        /// </summary>
        public MachineryObjectEntity ObjectEntity { get; private set; }

        /// <summary>
        /// Является ли нагрузка дочернего объекта прямо указанной в сборке
        /// Если нагрузка указана в сборке, значит, она не придется сборку и не будет учитываться в общих нагрузках
        /// </summary>
        public bool IsLoadHimselfDefineInAssembly { get; set; } = false;

        public MachineryConnectionType ConnectionType { get; set; }

        /// <summary>
        /// MachineryID объекта
        /// </summary>
        public int MachineryID { get; private set; }

        /// <summary>
        /// Успешен ли расчет
        /// </summary>
        public bool AreResultsValid { get; set; } = true;

        /// <summary>
        /// Порядок ячеек шестерни
        /// </summary>
        public int CellNumber { get; set; } = 0;

        /// <summary>
        /// Является ли объект начальным для данной линии узлов
        /// </summary>
        public bool IsStartObject { get; set; } = false;

        /// <summary>
        /// Является ли данный объект, указанным для объединения линий
        /// </summary>
        public bool IsPartOfMergeObject { get; set; } = false;

        public MachineryStrengthCalcStatus StrengthCalcStatus { get; set; }

        /// <summary>
        /// Информация об объекте, с которым соединяется основной объект
        /// </summary>
        public ParentInformation ContactingPart { get; set; } = new ParentInformation();

        /// <summary>
        /// The MachineryObject passed in must not be null, because its fields are read straight
        /// away. The assembly must be the document that owns the operation ID.
        /// </summary>
        public MachineryConnectObject(Document assembly, MachineryObject machineryObject, ParentInformation сontactingPart, MachineryObjectEntity objectEntity, int machineryPartID)
        {
            BaseMachineryObject = machineryObject;
            // BasePartID starts equal to the base object's ExternalOperationID, but it has a
            // public setter and may differ afterwards.
            BasePartID = BaseMachineryObject.ExternalOperationID;
            ProxyObjectsType = BaseMachineryObject.ProxyObjectsType;
            // BaseProxyObjectName is set only when the ID resolves to an ExternalOperation.
            // Otherwise it stays null, not empty.
            var operation = assembly.GetObjectById(machineryObject.ExternalOperationID) as ExternalOperation;
            if (operation != null)
            {
                BaseProxyObjectName = operation.GetName();
            }

            // The contact data is copied into this object's own ParentInformation through Assign,
            // not shared by reference. Later changes to the argument therefore do not show up
            // here.
            ContactingPart.Assign(сontactingPart);

            ObjectEntity = objectEntity;
            MachineryID = machineryPartID;

            // For shafts and wheels the connected part is the joint between them, taken from
            // JointProxyId. For every other type it is the parent object from ParentProxyId. A
            // change to this split changes which objects are linked on the load line.
            if (BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.Shaft ||
               BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.Wheel)
            {
                ConnectingPartID = ContactingPart.JointProxyId;
            }
            else
            {
                ConnectingPartID = ContactingPart.ParentProxyId;
            }

            // The name stays null when no object exists with ConnectingPartID, for example when
            // the ID is zero or unset, so callers must allow for a null name.
            ConnectingProxyObjectName = assembly.GetObjectById(ConnectingPartID)?.GetName();
        }
    }

    /// <summary>
    /// Объект Деталь модуля Machinery
    /// </summary>
    internal class MachineryVisualDetail
    {
        /// <summary>
        /// Связанные объекты
        /// </summary>
        public List<MachineryConnectObject> ConnectObjects { get; set; } = new List<MachineryConnectObject>();

        /// <summary>
        /// Тип основного объекта
        /// </summary>
        public TFProxyObjectsId BaseProxyObjectsType { get; private set; }

        /// <summary>
        /// Visual ID объекта
        /// </summary>
        public int VisualDetailID { get; private set; }

        /// <summary>
        /// The list is stored by reference, not copied, so changes made by the caller show up in
        /// ConnectObjects.
        /// </summary>
        public MachineryVisualDetail(
            List<MachineryConnectObject> listMachineryConnectObject,
            TFProxyObjectsId baseProxyObjectsType, int visualDetailID)
        {
            ConnectObjects = listMachineryConnectObject;
            BaseProxyObjectsType = baseProxyObjectsType;
            VisualDetailID = visualDetailID;
        }
    }

    /// <summary>
    /// Линия для схемы нагружения модуля Machinery
    /// </summary>
    internal class MachineryLoadLine
    {
        /// <summary>
        /// Номер линии. Предварительно линии считаются с 0 и заново фиксируются в привязке 
        /// к обновленным StrengthCalcFile
        /// </summary>
        public int LineNumber { get; set; } = -1;
        /// <summary>
        /// A value of -1 means no source line is set. LineNumber may be renumbered, so this keeps
        /// the earlier line for mapping.
        /// </summary>
        public int SourceLineNumber { get; set; } = -1;
        /// <summary>
        /// Линия
        /// </summary>
        public List<LoadDiagramSchemeObject> Line { get; set; } = new List<LoadDiagramSchemeObject>();
    }

    /// <summary>
    ///  Объект из схемы нагружения модуля Machinery
    /// </summary>
    internal class LoadDiagramSchemeObject
    {
        /// <summary>
        /// Проходил ли объект расчет на прочность
        /// </summary>
        public bool AreStrengthResultsValid { get; set; } = true;

        public string DetailProxyObjectName { get; set; } = "";

        public int VisualDetailID { get; private set; }

        public TFProxyObjectsId ProxyObjectsType { get; set; }

        /// <summary>
        /// Данные о детали
        /// </summary>
        public MachineryExternalObjectID MachineryExternalObjectID { get; set; } = new MachineryExternalObjectID();

        /// <summary>
        /// Объекты, FROM которых передается нагрузка
        /// </summary>
        public List<VisualConnectionObject> ConnectionObjects_To { get; set; } = new List<VisualConnectionObject>();

        /// <summary>
        /// Объекты, ТО которых передается нагрузка
        /// </summary>
        public List<VisualConnectionObject> ConnectionObjects_From { get; set; } = new List<VisualConnectionObject>();

        /// <summary>
        /// This constructor leaves VisualDetailID at 0. Use it only where the ID is filled in some
        /// other way or is not needed.
        /// </summary>
        public LoadDiagramSchemeObject()
        {
        }

        /// <summary>
        /// MachineryExternalObjectID.MachineryPartID and BasePartName keep their defaults of -1 and
        /// an empty string, because only the base ID, line and row are copied.
        /// </summary>
        public LoadDiagramSchemeObject(LoadDiagram.MachineryObjectID objectID)
        {
            VisualDetailID = objectID.MachineryID;
            MachineryExternalObjectID.BasePartID = objectID.BasePartID;
            MachineryExternalObjectID.LoadLineNumber = objectID.LoadLineNumber;
            MachineryExternalObjectID.GeneralRow = objectID.GeneralRow;
        }

        /// <summary>
        /// Комбинирует полученный объект с одинаковым объектом их загружаемой схемы
        /// </summary>
        public void CombineSchemeObject(List<LoadDiagramSchemeObject> currentDetailLine)
        {
            // Each connection from the incoming details is added only if no connection with the
            // same MachineryID is already on this object, so the lists act as sets keyed by
            // MachineryID. The first match wins, and a later entry with the same MachineryID but
            // another direction, entity or step number is dropped.
            foreach (var detail in currentDetailLine)
            {
                foreach (var connectObject_To in detail.ConnectionObjects_To)
                {
                    // The empty-list branch gives the same result as the filter below, since an
                    // empty list never holds a match. It only skips the LINQ pass for the first
                    // entry.
                    if (ConnectionObjects_To.Count == 0)
                    {
                        ConnectionObjects_To.Add(connectObject_To);
                        continue;
                    }

                    // Entries added earlier in this same loop are checked as well, so duplicates
                    // inside one incoming detail are also collapsed.
                    var currentObjectToConnections = ConnectionObjects_To
                        .Where(it => it.MachineryObjectID.MachineryID == connectObject_To.MachineryObjectID.MachineryID).ToList();
                    if (currentObjectToConnections.Count == 0)
                    {
                        ConnectionObjects_To.Add(connectObject_To);
                    }
                }

                // The From side is merged on its own, so one MachineryID can end up in both
                // ConnectionObjects_To and ConnectionObjects_From.
                foreach (var connectObject_From in detail.ConnectionObjects_From)
                {
                    if (ConnectionObjects_From.Count == 0)
                    {
                        ConnectionObjects_From.Add(connectObject_From);
                        continue;
                    }

                    var currentObjectFromConnections = ConnectionObjects_From
                        .Where(it => it.MachineryObjectID.MachineryID == connectObject_From.MachineryObjectID.MachineryID).ToList();
                    if (currentObjectFromConnections.Count == 0)
                    {
                        ConnectionObjects_From.Add(connectObject_From);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Вспомогательный объект для схемы нагружения модуля Machinery
    /// </summary>
    internal class VisualConnectionObject
    {
        /// <summary>
        /// Id  объекта модуля Machinery
        /// </summary>
        public LoadDiagram.MachineryObjectID MachineryObjectID { get; set; } = new LoadDiagram.MachineryObjectID(-1);

        /// <summary>
        /// Тип объекта
        /// </summary>
        public TFProxyObjectsId ProxyObjectsType { get; set; }

        /// <summary>
        /// Entity объекта
        /// </summary>
        public MachineryObjectEntity ObjectEntity { get; set; }

        /// <summary>
        /// Направление связи
        /// </summary>
        public LoadDirectionType LoadDirection { get; set; }

        /// <summary>
        /// Тип связи с объектом
        /// </summary>
        public MachineryConnectionType ConnectionType { get; set; }

        /// <summary>
        /// Шаг вала
        /// </summary>
        public int SaftStepNumber { get; set; } = -1;

        /// <summary>
        /// Обод колеса
        /// </summary>
        public int WheelRimNumber { get; set; } = -1;
        /// <summary>
        /// Ступица колеса
        /// </summary>
        public int WheelHubNumber { get; set; } = -1;

        /// <summary>
        /// Проходил ли объект расчет
        /// </summary>
        public bool AreStrengthResultsValid { get; set; } = true;
    }

    /// <summary>
    /// This class holds the default property groups that are registered for gear pairs, key joints
    /// and wheels.
    /// </summary>
    internal sealed class DefaultParameterEnumerators
    {
        internal static IEnumerable<ProxyDescriptorEnumerator> Create()
        {
            // The GUIDs here identify each group. If they change, groups already stored under the
            // old GUIDs will no longer match.
            var gearings = new ProxyDescriptorEnumerator(new Guid("D6EC7C88-644B-4071-A9F2-BD81CB40442E"), -1, Plugin.Properties.Resources.IDS_Gearing)
            {
                Descriptors = new List<ProxyDescriptor>
            {
                new PinionTeethProperty(),
                new GearTeethProperty()
            }
            };

            // Parent links the cylindrical, bevel and worm pairs under the gearing group, so the
            // gearing group's descriptors are shared by all three.
            var gears = new ProxyDescriptorEnumerator(Guid.Parse("C90B8D8E-EFD8-4089-93D5-2153917DB6AA"), 1, Plugin.Properties.Resources.IDS_ProxyObjectNames_GearPair)
            {
                Descriptors = new List<ProxyDescriptor>
            {
                new CenterDistanceProperty(),
                new RatioProperty()
            },
                Parent = gearings
            };

            var bevelGears = new ProxyDescriptorEnumerator(new Guid("1668970E-0FA8-4CBD-87D7-C8A34781C493"), 4, Plugin.Properties.Resources.IDS_ProxyObjectNames_BevelGearPair)
            {
                Descriptors = new List<ProxyDescriptor>
            {
                new ShaftAngleProperty(),
                new MiddleSpiralAngleProperty()
            },
                Parent = gearings
            };

            var wormGears = new ProxyDescriptorEnumerator(new Guid("CBDAD8D2-09C6-44E7-97A6-F3E96B57881D"), 5, Plugin.Properties.Resources.IDS_ProxyObjectNames_WormGearPair)
            {
                Descriptors = new List<ProxyDescriptor>
            {
                new CenterDistanceValueProperty()
            },
                Parent = gearings
            };

            var keyJoint = new ProxyDescriptorEnumerator(new Guid("3CBAF546-8735-4988-B701-FFC57CC980D5"), 101, Plugin.Properties.Resources.IDS_ProxyObjectNames_KeyJoint)
            {
                Descriptors = new List<ProxyDescriptor>
            {
                new AngleOfRotationProperty()
            }
            };

            var wheel = new ProxyDescriptorEnumerator(new Guid("AFB5CA37-A756-4B79-8853-246DBA1F8A6A"), 102, Plugin.Properties.Resources.IDS_ProxyObjectNames_Wheel)
            {
                Descriptors = new List<ProxyDescriptor>
            {
                new WeldConstructionProperty()
            }
            };

            // The parent group is listed before its children, so a consumer that walks the list in
            // order meets a parent before the groups that refer to it.
            return new List<ProxyDescriptorEnumerator>
        {
            gearings,
            gears,
            bevelGears,
            wormGears,
            keyJoint,
            wheel
        };
        }
    }
}
