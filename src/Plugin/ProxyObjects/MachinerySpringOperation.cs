/*
 * Represents a machinery spring as a proxy operation holding a MachinerySpringInput plus a
 * reference to a spring 3D fragment. Only the input is serialized and compared for equality.
 * DeepAssign copies the input and its paired parameters, and copies the fragment reference only
 * when references are requested. CheckVariablesChanged combines the base result with regeneration
 * of every input parameter. The resolved fragment is the only selectable object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin.Spring;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    internal class MachinerySpringOperation : BaseProxyOperation
    {
        /// <summary>
        /// Each member's integer value serves as the reference slot number given to a
        /// ReferenceHolder; SpringFragment is 0.
        /// </summary>
        internal enum References
        {
            SpringFragment
        }

        public ReferenceHolder<Fragment3D> SpringFragment { get; private set; }
        public MachinerySpringInput Input { get; private set; }
        protected override int Version => 12;

        protected override int TypeID => 140;

        protected override string TypeName => Properties.Resources.IDS_GroupName_MachinerySpring;

        protected override int IconID => default;

        protected override Commands CommandId => Commands.MachinerySpring;

        public MachinerySpringOperation() : base()
        {
            Init();
        }

        public MachinerySpringOperation(nint ownerHandle) : base(ownerHandle)
        {
            Init();
        }

        private void Init()
        {
            // The slot number comes from the enum, so adding references means adding enum members
            // to keep slots distinct.
            SpringFragment = new ReferenceHolder<Fragment3D>((int)References.SpringFragment, this);
            Input = new MachinerySpringInput(this);
        }

        protected override bool Equals(TFlex.Model.ProxyObject obj)
        {
            var op = obj as MachinerySpringOperation;
            if (op == null)
                return false;

            // SpringFragment takes no part in equality; two operations with equal inputs are equal
            // even if they point at different fragments.
            if (!ParameterSerializer<MachinerySpringInput>.AreParametersEqual(Input, op.Input))
                return false;

            return true;
        }

        protected override void Read(Stream stream, int version)
        {
            // The stream carries only Input; SpringFragment is neither read nor written here.
            Input = new ParameterSerializer<MachinerySpringInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            new ParameterSerializer<MachinerySpringInput>().Serialize(stream, Input);
        }

        protected override bool MakeGeometry()
        {
            return base.MakeGeometry();
        }

        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            base.DeepAssign(otherOper, withReferences);

            var other = otherOper as MachinerySpringOperation;
            if (other == null)
                return;

            Input.Assign(other.Input);

            // Zip pairs parameters by position up to the shorter list and drops pairs containing a
            // null.
            var inputParameters =
                from pair in Input.GetInputParameters().Zip(other.Input.GetInputParameters(), Tuple.Create)
                where pair.Item1 != null && pair.Item2 != null
                select pair;

            foreach (var (thisParam, otherParam) in inputParameters)
            {
                thisParam.Assign(otherParam, withReferences);
            }

            // The fragment is copied last and only when withReferences is true. With false, this
            // operation keeps its own fragment reference.
            if (withReferences)
            {
                SpringFragment.Assign(other.SpringFragment);
            }
        }

        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            if (!base.CheckVariablesChanged(shouldRewrite))
            {
                // The | operator keeps evaluating, so every non-null parameter is regenerated even
                // after one reports a change.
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
            // A null holder or an unresolved fragment is filtered out, so this yields zero or one
            // object.
            return new []{ SpringFragment }.Select(it => it?.GetValue()).Where(it => it != null);
        }
        
        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            return null;
        }
    }
}
