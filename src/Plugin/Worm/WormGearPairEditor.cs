/*
 * Adapts WormGearBuilder to the proxy-operation editor stages used when an existing worm pair is
 * regenerated: calculation, fragment refresh, operation refresh, model data refresh and moving
 * fragments into the machinery folder. The builder is created in edit mode with the operation's
 * ConstObject as its pair. In this path, that pair and ExternalOperation.ConstObject are therefore
 * the same object.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormGearPairEditor : IProxyOperEditor
    {
        private readonly WormGearBuilder _builder;
        private ExternalOperation _operation;
        private Document _document;
        private WormGearPair _wormGearPair;

        public WormGearPairEditor(Document document, ExternalOperation externalOperation)
        {
            this._document = document;
            this._operation = externalOperation;
            this._wormGearPair = _operation.ConstObject as WormGearPair;
            this._builder = new WormGearBuilder(_wormGearPair, document, externalOperation);
        }

        public void OnBeforeCalculation()
        {
            this._builder.OnBeforeCalculation();
        }

        public bool DoCalculation()
        {
            return this._builder.Recalculate();
        }

        /// <summary>
        /// Runs the full machinery recalculation for this operation. Linked external operations are
        /// updated only when this call is not itself part of a full recalculation.
        /// </summary>
        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            MachineryFullRecalculation machineryFullRecalculation = new MachineryFullRecalculation(this._operation, this._document, docHandler);
            machineryFullRecalculation.Run();

            if(isFullRecalulation == false)
            {
                GearingAndJointHelper.UpdateLinkedExternalOperations(this._operation, this._document, docHandler);
            }
        }

        //этап перестройки
        public void RefreshFragments(MainProgress progress)
        {
            this._builder.EditFragments();
        }

        //этап перестройки
        public void MoveFragmentsToFolder()
        {
            // Moves the worm and wheel fragments into the document's machinery group folder.
            Model3DObjectGroup machineryGroup = _document.GetMachineryGroup();

            machineryGroup.MoveFragmentsToMachineryFolder(_wormGearPair.WormFragment.Value);
            machineryGroup.MoveFragmentsToMachineryFolder(_wormGearPair.WheelFragment.Value);
        }

        //этап перестройки
        public void RefreshExternalOperation(MainProgress progress)
        {
            this._builder.EditOperation();
        }

        //Этап перестройки. 
        public void RefreshModelData()
        {
            //отрезаем ссылку на 3д объекты
            WormGearPair oldWorm = new WormGearPair();
            WormGearPair volatileWorm;

            // Copies the stored pair into a new object, marks its variables as changed and clears
            // its regeneration flags. The copy is then assigned into the volatile object and the
            // fragments are moved; when the volatile object is not a WormGearPair, neither step
            // happens.
            WormGearPair constData = this._operation.ConstObject as WormGearPair;
            oldWorm.DeepAssign(constData, true);

            //эвристики что бы объект нормально перестроился
            oldWorm.CheckVariablesChanged(true);
            oldWorm.ClearRegenerationFlags();

            volatileWorm = _operation.VolatileObject as WormGearPair;

            if (volatileWorm != null)
            {
                volatileWorm.DeepAssign(oldWorm, true);

                this.MoveFragmentsToFolder();
            }
        }
    }
}
