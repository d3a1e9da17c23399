/*
 * Wraps a loads-diagram input as a proxy operation whose only persisted state is a
 * LoadsDiagramInput. Read, Write and Equals all go through ParameterSerializer for that input.
 * DeepAssign copies the input, its Parameters and each paired input parameter.
 * CheckVariablesChanged reports whether the base or any input parameter needs regeneration.
 * CreateEditor uses that check to give the generator either the incoming options or a freshly
 * regenerated copy of the external operation.
 */
using System;
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    internal class LoadsDiagramOperation : BaseProxyOperation
    {
        protected override int Version => 12;

        protected override int TypeID => 160;

        protected override string TypeName => Properties.Resources.IDS_ProxyObjectNames_LoadsDiagram;

        protected override int IconID => default;

        protected override Commands CommandId => Commands.LoadsDiagram;
        public LoadsDiagram.LoadsDiagramInput Input { get; private set; }

        public LoadsDiagramOperation() : base()
        {
            Init();
        }

        public LoadsDiagramOperation(nint ownerHandle) : base(ownerHandle)
        {
            Init();
        }

        /// <summary>
        /// Both constructors call this, so Input exists before Read, Equals or DeepAssign use it.
        /// </summary>
        private void Init()
        {
            Input = new LoadsDiagram.LoadsDiagramInput(this);
        }

        /// <summary>
        /// Returns false for any other operation type; otherwise the result rests only on the
        /// serializer's comparison of the two inputs.
        /// </summary>
        protected override bool Equals(TFlex.Model.ProxyObject obj)
        {
            var op = obj as LoadsDiagramOperation;
            if (op == null)
                return false;

            if (!ParameterSerializer<LoadsDiagram.LoadsDiagramInput>.AreParametersEqual(Input, op.Input))
                return false;

            return true;
        }

        protected override void Read(Stream stream, int version)
        {
            // Replaces Input with a new deserialized object owned by this operation, passing the
            // stored version through to the serializer.
            Input = new ParameterSerializer<LoadsDiagram.LoadsDiagramInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            new ParameterSerializer<LoadsDiagram.LoadsDiagramInput>().Serialize(stream, Input);
        }

        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            base.DeepAssign(otherOper, withReferences);
            var other = otherOper as LoadsDiagramOperation;
            if (other == null)
                return; 
            
            // Input.Assign does not take withReferences; only the Parameters copy and the
            // per-parameter copies below honour that flag.
            Input.Assign(other.Input);

            var thisParams = Input.Parameters;
            var loadParams = other.Input.Parameters;
            thisParams.Assign(loadParams, withReferences);
            // Zip stops at the shorter list, and pairs with a null on either side are skipped. For
            // example, lists of 3 and 2 parameters give at most 2 copies.
            var inputParameters =
                from pair in Input.GetInputParameters().Zip(other.Input.GetInputParameters(), Tuple.Create)
                where pair.Item1 != null && pair.Item2 != null
                select pair;
            
            foreach (var (thisParam, otherParam) in inputParameters)
                thisParam.Assign(otherParam, withReferences);
        }

        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            // A change reported by the base returns true without regenerating inputs. Otherwise
            // the non-short-circuit | calls Regenerate on every non-null parameter. For example,
            // results false, true, false still run all three and yield true.
            if (!base.CheckVariablesChanged(shouldRewrite))
            {
                return Input.GetInputParameters()
                    .Where(param => param != null)
                    .Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
            }
            return true;
        }

        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            var changed = CheckVariablesChanged(false);

            // The external operation's DocumentChangeHandler is handed to the generator in both
            // branches below.
            var operation = options.ExternalOperation.ConstObject as LoadsDiagramOperation;

            if (changed)
            {
                // The copy takes the external operation's state, regenerates with rewriting and
                // clears its flags. It then goes to the generator in new options, while this
                // operation's Input is still passed.
                var newBearingOper = new LoadsDiagramOperation();

                newBearingOper.DeepAssign(operation);
                newBearingOper.CheckVariablesChanged(true);
                newBearingOper.ClearRegenerationFlags();

                return new LoadsDiagram.LoadsDiagramGenerator(Input, new EditorOptions(options.Document, Operation, newBearingOper), operation.DocumentChangeHandler);
            }
            
            return new LoadsDiagram.LoadsDiagramGenerator(Input, options, operation.DocumentChangeHandler);
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
        }
        internal void UpdateReferences(Document document)
        {
            // Refreshes Input's references against this operation.
            Input.UpdateReferences(this);
        }
    }
}
