/*
 * Represents a rolling bearing as a proxy operation built on a RollingBearingInput and a reference
 * to a bearing 3D fragment, and also implements IMaterialParamsHolder. The input alone is
 * serialized and used for equality. Geometry is built only when the input says it is acceptable.
 * Deleting a connected object removes it from the input and drops its binding in the model.
 * CreateEditor checks for changed variables and, if any, passes RollingBearingGenerator a
 * regenerated copy of the external operation instead of the original options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin.RollingBearing;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    internal class RollingBearingOperation : BaseProxyOperation, IMaterialParamsHolder
    {
        internal enum References
        {
            RollingBearingFragment
        }

        public ReferenceHolder<Fragment3D> RollingBearingFragment { get; private set; }
        public RollingBearing.RollingBearingInput Input { get; private set; }

        protected override int Version => 12;

        protected override int TypeID => 120;
        protected override string TypeName => Properties.Resources.IDS_ProxyObjectNames_RollingBearing;

        protected override int IconID => default;

        protected override Commands CommandId => Commands.RollingBearing;

        public RollingBearingOperation() : base()
        {
            Init();
        }

        public RollingBearingOperation(nint ownerHandle) : base(ownerHandle)
        {
            Init();
        }

        private void Init()
        {
            // The slot number is the enum value, which is 0 for RollingBearingFragment.
            RollingBearingFragment = new ReferenceHolder<Fragment3D>((int)References.RollingBearingFragment, this);
            Input = new RollingBearing.RollingBearingInput(this);
        }

        protected override bool Equals(TFlex.Model.ProxyObject obj)
        {
            var op = obj as RollingBearingOperation;
            if (op == null)
                return false;

            // Equality ignores RollingBearingFragment and compares only the serialized inputs.
            if (!ParameterSerializer<RollingBearing.RollingBearingInput>.AreParametersEqual(Input, op.Input))
                return false;

            return true;
        }

        protected override void Read(Stream stream, int version)
        {
            // Version is passed through so the serializer can read the stored layout; a new Input
            // object replaces the old one.
            Input = new ParameterSerializer<RollingBearing.RollingBearingInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            new ParameterSerializer<RollingBearing.RollingBearingInput>().Serialize(stream, Input);
        }

        protected override bool MakeGeometry()
        {
            // Because of &&, base.MakeGeometry is not run at all when the input is not acceptable,
            // and false is returned.
            return Input.IsGeometryAcceptable && base.MakeGeometry();
        }

        public void DeleteConnectedObject(ulong objectId)
        {
            // The same id is first removed from the input's connected objects and then from the
            // model's binding master.
            Input.DeleteConnectedObjectById(objectId);
            Input.Model.BindingMaster.DeleteBinding(objectId);
        }

        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            base.DeepAssign(otherOper, withReferences);

            var other = otherOper as RollingBearingOperation;
            if (other == null)
                return;

            // The whole input is assigned first; the paired parameter copies below then apply
            // withReferences, which Input.Assign does not receive.
            Input.Assign(other.Input);

            // Pairs are matched by position, limited to the shorter list, and skipped when either
            // side is null.
            var inputParameters =
                from pair in Input.GetInputParameters().Zip(other.Input.GetInputParameters(), Tuple.Create)
                where pair.Item1 != null && pair.Item2 != null
                select pair;
            
            foreach (var (thisParam, otherParam) in inputParameters)
            {
                thisParam.Assign(otherParam, withReferences);
            }

            // Only when references are requested is the fragment link copied from the other
            // operation.
            if (withReferences)
            {
                RollingBearingFragment.Assign(other.RollingBearingFragment);
            }
        }

        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            if (!base.CheckVariablesChanged(shouldRewrite))
            {
                // The non-short-circuit | ensures Regenerate runs on each non-null parameter
                // rather than stopping at the first change.
                return Input.GetInputParameters()
                    .Where(param => param != null)
                    .Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
            }
            return true;
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
        }

        internal override IEnumerable<ModelObject> GetSelectableObjects(Document doc)
        {
            // Yields the resolved fragment, or nothing when the holder or its value is null.
            return new []{ RollingBearingFragment }.Select(it => it?.GetValue()).Where(it => it != null);
        }

        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            // The check runs without rewriting, so this operation's own parameters are left as
            // they are.
            var changed = CheckVariablesChanged(false);

            if (changed)
            {
                var newBearingOper = new RollingBearingOperation();

                // The cast happens only on the changed path; the copy is regenerated with
                // rewriting and its flags cleared before it goes into new editor options.
                var bearingOper = options.ExternalOperation.ConstObject as RollingBearingOperation;
                newBearingOper.DeepAssign(bearingOper);
                newBearingOper.CheckVariablesChanged(true);
                newBearingOper.ClearRegenerationFlags();

                return new RollingBearingGenerator(new EditorOptions(options.Document, Operation, newBearingOper));
            }
            
            return new RollingBearingGenerator(options);
        }

        public void LoadMaterialParams(Document document)
        {
        }
    }
}
