/*
 * Refreshes the cylindrical, bevel and worm gear pairs held by an external operation. Each path
 * first copies the operation's stored object into a new pair, and some paths let a caller delegate
 * edit that copy by reference. The Save methods then write the result into the operation's
 * volatile object. The Update and Run methods hand it to the matching builder to regenerate, and
 * they return at once unless a change handler is given and reports IsChanging. The Save methods
 * take no handler and skip the write when the volatile object is not of the expected type.
 */
namespace TFlex.Gears.Plugin
{
    using Cylindrical;
    using Bevel;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using Worm;

    internal class GearUpdater
    {
        /// <summary>
        /// The pair is passed by ref, so a delegate may replace the copy with another instance, and
        /// that instance is what gets saved or built.
        /// </summary>
        public delegate void UpdateGearPair(ref GearPair gearPair);

        public void UpdateCylindricalGear(UpdateGearPair update, ExternalOperation externalOperation,
            Document document, DocumentChangesHandler docHandler)
        {
            // The null-conditional comparison returns in both cases: when there is no handler, and
            // when the handler is not changing.
            if (docHandler?.IsChanging != true)
                return;

            GearPair constObject = externalOperation.ConstObject as GearPair;
            GearPair constObject2 = new GearPair();

            // The cylindrical pair is copied with Assign plus ApplyReferences rather than
            // DeepAssign. The stored object's references are then revoked, so from here on the
            // copy carries them.
            constObject2.Assign(constObject);
            constObject2.ApplyReferences(constObject);
            constObject.RevokeReferences();

            update?.Invoke(ref constObject2);

            GearPair volatileObject = externalOperation.VolatileObject as GearPair;
            // The edited copy is pushed into the volatile object the same way, and the copy's
            // references are revoked in turn. The volatile object ends up holding the references
            // and is the object the generator is built from.
            volatileObject.Assign(constObject2);
            volatileObject.ApplyReferences(constObject2);
            constObject2.RevokeReferences();

            CylindricalGearGenerator cylindricalGearGenerator =
                new CylindricalGearGenerator(volatileObject, document, externalOperation, false);

            // The handler is attached to all three pair objects before Run, including the two
            // whose references were revoked.
            constObject2.UpdateChangeHandler(docHandler);
            constObject.UpdateChangeHandler(docHandler);
            volatileObject.UpdateChangeHandler(docHandler);
            cylindricalGearGenerator.Run(false);
        }

        public delegate void UpdateBevelPair(ref BevelGearPair bevelGearPair);

        public void UpdateBevelGear(UpdateBevelPair update, 
            ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (docHandler?.IsChanging != true)
                return;
            BevelGearPair constObject = externalOperation.ConstObject as BevelGearPair;
            BevelGearPair gearPair = new BevelGearPair();

            // The bevel paths call DeepAssign without the second argument, while the worm paths
            // pass true.
            gearPair.DeepAssign(constObject);
            update?.Invoke(ref gearPair);

            BevelGearPair volatileObject = externalOperation.VolatileObject as BevelGearPair;
            volatileObject.DeepAssign(gearPair);

            // The builder takes the stored object's Plugin, cast to LorroRex. The explicit cast
            // throws if Plugin holds an object of another type.
            BevelGearsBuilder bevelGearsBuilder =
                new BevelGearsBuilder(volatileObject, document, (LorroRex)constObject.Plugin);

            volatileObject.UpdateChangeHandler(docHandler);
            // The bevel builder regenerates through EditGearing with the operation, not through a
            // Run call.
            bevelGearsBuilder.EditGearing(externalOperation);
        }

        public delegate void UpdateWormPair(ref WormGearPair wormGearPair);
        public void UpdateWormGear(UpdateWormPair update,
            ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (docHandler?.IsChanging != true)
                return;

            WormGearPair constObject = externalOperation.ConstObject as WormGearPair;
            WormGearPair gearPair = new WormGearPair();

            gearPair.DeepAssign(constObject, true);
            update?.Invoke(ref gearPair);

            WormGearPair volatileObject = externalOperation.VolatileObject as WormGearPair;
            // The volatile object receives the edited copy before the builder is created from it
            // and before it gets the handler.
            volatileObject.DeepAssign(gearPair, true);

            WormGearBuilder wormParam = new WormGearBuilder(volatileObject, document, externalOperation);

            volatileObject.UpdateChangeHandler(docHandler);
            wormParam.Run(false);
        }

        /// <summary>
        /// Stores an edited copy in the volatile object without building anything.
        /// </summary>
        public void SaveToCylinderProxy(UpdateGearPair update,
            ExternalOperation externalOperation, Document document)
        {
            GearPair constObject = externalOperation.ConstObject as GearPair;
            GearPair gearPair = new GearPair();

            gearPair.DeepAssign(constObject);
            update?.Invoke(ref gearPair);

            GearPair volatileObject = externalOperation.VolatileObject as GearPair;
            // The ?. skips the write when VolatileObject is null or not a GearPair, so this step
            // does not throw.
            volatileObject?.DeepAssign(gearPair);
        }
        public void SaveToWormProxy(UpdateWormPair update, ExternalOperation externalOperation)
        {
            WormGearPair constObject = externalOperation.ConstObject as WormGearPair;
            WormGearPair gearPair = new WormGearPair();

            gearPair.DeepAssign(constObject, true);
            update?.Invoke(ref gearPair);

            WormGearPair volatileObject = externalOperation.VolatileObject as WormGearPair;
            volatileObject?.DeepAssign(gearPair, true);
        }
        public void SaveToBevelProxy(UpdateBevelPair update, ExternalOperation externalOperation, Document document)
        {
            BevelGearPair constObject = externalOperation.ConstObject as BevelGearPair;
            BevelGearPair gearPair = new BevelGearPair();

            gearPair.DeepAssign(constObject);
            update?.Invoke(ref gearPair);

            BevelGearPair volatileObject = externalOperation.VolatileObject as BevelGearPair;
            volatileObject?.DeepAssign(gearPair);
        }
        /// <summary>
        /// Regenerates from the stored parameters as they are: there is no delegate, and nothing is
        /// written to the volatile object.
        /// </summary>
        public void RunCylinderGenerator(ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (docHandler?.IsChanging != true)
                return;

            GearPair constObject = externalOperation.ConstObject as GearPair;
            GearPair gearPair = new GearPair();

            gearPair.Assign(constObject);
            gearPair.ApplyReferences(constObject);

            // As in UpdateCylindricalGear, the references move to the copy before the copy gets
            // the handler and is passed to the generator.
            constObject.RevokeReferences();
            gearPair.UpdateChangeHandler(docHandler);
            CylindricalGearGenerator cylindricalGearGenerator =
                new CylindricalGearGenerator(gearPair, document, externalOperation, false);

            cylindricalGearGenerator.Run(false);
        }
        /// <summary>
        /// Worm counterpart of RunCylinderGenerator: a deep copy with the handler attached is built
        /// directly.
        /// </summary>
        public void RunWormGear(ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (docHandler?.IsChanging != true)
                return;

            WormGearPair constObject = externalOperation.ConstObject as WormGearPair;
            WormGearPair wormGearPair = new WormGearPair();

            wormGearPair.DeepAssign(constObject, true);
            wormGearPair.UpdateChangeHandler(docHandler);
            WormGearBuilder wormParam = new WormGearBuilder(wormGearPair, document, externalOperation);

            wormParam.Run(false);
        }
        /// <summary>
        /// Bevel counterpart: a deep copy with the handler goes to EditGearing, with the stored
        /// object's Plugin as the LorroRex argument.
        /// </summary>
        public void RunBevelGear(ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (docHandler?.IsChanging != true)
                return;

            BevelGearPair constObject = externalOperation.ConstObject as BevelGearPair;
            BevelGearPair bevelParam = new BevelGearPair();

            bevelParam.DeepAssign(constObject);
            bevelParam.UpdateChangeHandler(docHandler);
            BevelGearsBuilder bevelGearsBuilder = new BevelGearsBuilder(bevelParam,
                                                                    document,
                                                                    (LorroRex)constObject.Plugin);

            bevelGearsBuilder.EditGearing(externalOperation);
        }
    }
}
