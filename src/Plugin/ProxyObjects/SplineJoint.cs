/*
 * Keeps the state of a spline joint operation between a shaft and a hub and turns that state into
 * document actions. Init, called from both constructors, makes the two fragment reference holders
 * and the input set. The input set is what Read, Write, Equals and DeepAssign work on. The
 * has/add/remove methods read and change the same two input fields: the face selection JointPart
 * and the shaft or hub creation mode. Command handling, delete handling and selectable-object
 * lookup use that input and the fragment references.
 */
namespace TFlex.Gears.Plugin.ProxyObjects
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using TFlex.Gears.Plugin.Machinery;
    using TFlex.Gears.Plugin.Properties;
    using TFlex.Gears.Plugin.Spline;
    using TFlex.Gears.Plugin.SplineJoints;
    using TFlex.Model;
    using TFlex.Model.Model3D;

    internal class SplineJoint : BaseProxyOperation
    {
        public SplineJoint()
        {
            Init();
        }

        public SplineJoint(IntPtr ownerHandle) : base(ownerHandle)
        {
            Init();
        }
        
        /// <summary>
        /// Both constructors run this, so the holders and Input exist before any other member is
        /// used; the enum values give each holder its own reference slot.
        /// </summary>
        private void Init()
        {
            ShaftFragment = new ReferenceHolder<Fragment3D>((ushort) References.ShaftFragment, this);
            HubFragment = new ReferenceHolder<Fragment3D>((ushort) References.HubFragment, this);
            Input = new SplineJointInput(this);
        }

        public ReferenceHolder<Fragment3D> ShaftFragment { get; set; }

        public ReferenceHolder<Fragment3D> HubFragment { get; set; }

        public SplineJointInput Input { get; set; }

        /// <summary>
        /// True when a shaft fragment reference is set, or when JointPart covers the shaft and the
        /// shaft parent's relative path is non-empty. For example, JointPart Hub with no shaft
        /// fragment gives false even if a shaft path is stored.
        /// </summary>
        public bool HasShaft()
        {
            bool hasShaftInput = Input.FaceSelectionInput.JointPart == PartOfConnection.Shaft
                                 || Input.FaceSelectionInput.JointPart == PartOfConnection.ShaftAndHub;
            bool hasShaftFragment = Input.SplineCreationInfo.ShaftParent.FragmentData.RelativePath != string.Empty;
            if (hasShaftInput && hasShaftFragment || hasShaftInput && ShaftFragment.Value != null)
            {
                return true;
            }
            return ShaftFragment.Value != null;
        }

        /// <summary>
        /// Mirrors HasShaft for the hub: a set hub fragment, or a hub-side JointPart together with
        /// a non-empty hub parent path.
        /// </summary>
        public bool HasHub()
        {
            bool hasHubInput = Input.FaceSelectionInput.JointPart == PartOfConnection.Hub
                               || Input.FaceSelectionInput.JointPart == PartOfConnection.ShaftAndHub;
            bool hasHubFragment = Input.SplineCreationInfo.HubParent.FragmentData.RelativePath != string.Empty;
            if (hasHubInput && hasHubFragment || hasHubInput && HubFragment.Value != null)
            {
                return true;
            }
            return HubFragment.Value != null;
        }

        /// <summary>
        /// Returns false only when both sides already exist. With neither side, the shaft becomes a
        /// subcommand and JointPart becomes Shaft. With only a hub, JointPart becomes ShaftAndHub.
        /// When the shaft exists and the hub does not, nothing changes but true is still returned.
        /// </summary>
        public bool AddShaftSubPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();

            if (hasShaft && hasHub) return false;

            if (!hasShaft && !hasHub)
            {
                Input.SplineCreationInfo.Shaft = GearingCreationMode.Subcommand;
                Input.FaceSelectionInput.JointPart = PartOfConnection.Shaft;
            }

            if (!hasShaft && hasHub)
            {
                Input.SplineCreationInfo.Shaft = GearingCreationMode.Subcommand;
                Input.FaceSelectionInput.JointPart = PartOfConnection.ShaftAndHub;
            }
            return true;
        }

        /// <summary>
        /// Same scheme as AddShaftSubPart with the roles swapped. For example, shaft present and
        /// hub absent sets the hub to Subcommand and JointPart to ShaftAndHub.
        /// </summary>
        public bool AddHubSubPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();

            if (hasShaft && hasHub) return false;

            if (!hasShaft && !hasHub)
            {
                Input.SplineCreationInfo.Hub = GearingCreationMode.Subcommand;
                Input.FaceSelectionInput.JointPart = PartOfConnection.Hub;
            }

            if (hasShaft && !hasHub)
            {
                Input.SplineCreationInfo.Hub = GearingCreationMode.Subcommand;
                Input.FaceSelectionInput.JointPart = PartOfConnection.ShaftAndHub;
            }
            return true;
        }

        /// <summary>
        /// Returns false whenever no shaft is found. Otherwise JointPart falls back to Hub if a hub
        /// exists, or to Shaft if not, and the shaft creation mode is cleared to None.
        /// </summary>
        public bool RemoveShaftPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();

            if (!hasShaft && !hasHub || !hasShaft) return false;

            if (hasShaft && hasHub) Input.FaceSelectionInput.JointPart = PartOfConnection.Hub;
            if (!hasHub && hasShaft) Input.FaceSelectionInput.JointPart = PartOfConnection.Shaft;

            Input.SplineCreationInfo.Shaft = GearingCreationMode.None;

            return true;
        }

        /// <summary>
        /// Hub counterpart of RemoveShaftPart: no hub gives false; else JointPart falls back to
        /// Shaft or Hub and the hub creation mode is cleared.
        /// </summary>
        public bool RemoveHubPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();

            if (!hasShaft && !hasHub  || !hasHub) return false;

            if (hasShaft && hasHub) Input.FaceSelectionInput.JointPart = PartOfConnection.Shaft;
            if (!hasShaft && hasHub) Input.FaceSelectionInput.JointPart = PartOfConnection.Hub;

            Input.SplineCreationInfo.Hub = GearingCreationMode.None;

            return true;
        }

        protected override int Version => 12;

        protected override int TypeID => 100;

        protected override string TypeName => Resources.IDS_ProxyObjectNames_SplineJoint;

        protected override int IconID => 0;

        protected override Commands CommandId => Commands.SplineJoint;

        /// <summary>
        /// While the calculation lock is set, the base geometry build is not called at all and
        /// false is returned.
        /// </summary>
        protected override bool MakeGeometry()
        {
            return !Input.HintsAndLimitsGeometry.IsLockCalculation && base.MakeGeometry();
        }

        /// <summary>
        /// The base handler gets the first chance; only when it declines is the plugin's own
        /// command id checked.
        /// </summary>
        protected override bool OnCommand(int commandId, View view)
        {
            if (base.OnCommand(commandId, view)) return true;
            const int intCommand = 184;
            if (commandId == intCommand)
            {
                var operationProxy = Operation;
                var doc = operationProxy.Document;
                // The change handler is set up for this document before it is read back, so the
                // update below runs between BeginChanges and EndChanges. EndChanges takes the
                // operation name, or an empty string when there is no name.
                InitChangeHandler(doc, operationProxy);
                var documentChanger = DocumentChangeHandler;
                documentChanger?.BeginChanges();
                var jointUpdater = new JointUpdater();
                // SetPrototypeMode is passed in as a callback rather than called here.
                jointUpdater.SaveToSplineProxy(SetPrototypeMode, operationProxy);
                jointUpdater.RunSplineJointConnector(operationProxy, documentChanger);
                documentChanger.EndChanges(operationProxy?.Name ?? string.Empty);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Flips the body prototype flag on the joint passed in, not on this instance.
        /// </summary>
        private void SetPrototypeMode(ref SplineJoint spline)
        {
            var oldPrototypeMode = spline.IsBodyPrototypeMode;
            spline.IsBodyPrototypeMode = !oldPrototypeMode;
        }

        /// <summary>
        /// Equality depends only on the serialized input parameters; the fragment references are
        /// not compared.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            var other = obj as SplineJoint;

            if (other == null)
            {
                return false;
            }

            return ParameterSerializer<SplineJointInput>.AreParametersEqual(Input, other.Input);
        }

        /// <summary>
        /// Replaces Input as a whole with what is read from the stream, using the version handed in
        /// for the stored data.
        /// </summary>
        protected override void Read(Stream stream, int version)
        {
            Input = new ParameterSerializer<SplineJointInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            new ParameterSerializer<SplineJointInput>().Serialize(stream, Input);
        }

        /// <summary>
        /// "Глубокое" клонирование данных из переданного прокси-объекта в этот
        /// </summary>
        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            // The base part is copied first. When the source is not a spline joint, only that base
            // part is taken.
            base.DeepAssign(otherOper, withReferences);

            var other = otherOper as SplineJoint;
            if (other == null)
            {
                return;
            }

            Input.Assign(other.Input);
            if (withReferences)
            {
                ShaftFragment.Assign(other.ShaftFragment);
                HubFragment.Assign(other.HubFragment);
            }

            // Parameters are paired by position, and Zip stops at the shorter list. Pairs in which
            // either side is null are skipped, and withReferences is passed through to each
            // parameter.
            foreach (var (currentParam, otherParam) in Input.GetInputParameters().Zip(other.Input.GetInputParameters(),
                (input, o) => Tuple.Create(input, o)).Where(pair => pair.Item1 != null && pair.Item2 != null))
            {
                currentParam.Assign(otherParam, withReferences);
            }
        }

        /// <summary>
        /// Обработка события удаления элемента в дереве документа
        /// </summary>
        internal override void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
        {
            // Order matters: the changes are opened, the joint proxy is removed, then the spline
            // or key operation is deleted, the changes are closed, and file links are refreshed
            // last.
            var changesHandler = new DocumentChangesHandler(doc, DocumentChangesHandler.Options.BackByRemoval);
            changesHandler?.BeginChanges();
            GearingAndJointHelper.RemoveJointProxyObject(exOper, doc, changesHandler);
            GearingAndJointHelper.DeleteSplineOrKeyOperationInDocument(exOper);
            changesHandler?.EndChanges((ExternalOperation)null);
            doc?.FileLinks.RefreshAll();
        }

        /// <summary>
        /// Обновляет переменные связи с внешними параметрами
        /// </summary>
        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            // If the base reports a change, the parameters are not regenerated. Otherwise the
            // non-short-circuit | makes every non-null parameter run Regenerate even after one has
            // reported a change.
            return base.CheckVariablesChanged(shouldRewrite) || Input
                       .GetInputParameters().Where(param => param != null)
                       .Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
        }

        internal override IEnumerable<ModelObject> GetSelectableObjects(Document doc)
        {
            var parentInformationFirstParent = GearingAndJointHelper.GetParentInformationToBuild(Input);
            var parentInformationSecondParent =
                GearingAndJointHelper.GetParentInformationToBuild(Input, JointPart.Hub);
            // The shaft parent is resolved from the default connection part and the hub parent
            // from JointPart.Hub.
            var firstParent = doc.GetObjectById(parentInformationFirstParent.ParentFragmentObjectId);
            var secondParent = doc.GetObjectById(parentInformationSecondParent.ParentFragmentObjectId);

            // Up to four objects: both fragment references and both resolved parents, with nulls
            // dropped, so an empty result is possible.
            return new[] {ShaftFragment.GetValue(), HubFragment.GetValue(), firstParent, secondParent}
                .Where(it => it != null);
        }

        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            return new GearingsRefresher.SplineJointOperEditor(Operation, options.Document);
        }


        /// <summary>
        /// Slot numbers given to the ReferenceHolder instances in Init.
        /// </summary>
        internal enum References : ushort
        {
            ShaftFragment = 0,
            HubFragment = 1
        }
    }
}
