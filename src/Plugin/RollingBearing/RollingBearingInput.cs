/*
 * Holds every input the rolling bearing operation is built from: operation ids, model choices,
 * performance-calculation data, and the dummy, ring, rolling body, separator and sealing
 * parameters, each in its own sub-object created on construction. The constructor that takes an
 * owner registers parameter holders by walking GetInputParameters and numbering the parameters
 * from a fixed offset, so the order of that list fixes each parameter's reference id. Assign
 * copies another instance one part at a time. The connected-object methods map an object id to the
 * inner or outer ring link in Model.Positioning, and can clear that link together with the
 * positioning.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using System.Collections.Generic;
    using TFlex.Model.Model3D;

    public class RollingBearingInput : IVariableHolder
    {
        public RollingBearingOperationIds RollingBearingOperationIds { get; set; } = new RollingBearingOperationIds();
        public RollingBearingModelInput Model { get; set; } = new RollingBearingModelInput();
        public RollingBearingPerformanceCalculationInput PerformanceCalculationInput { get; set; } = new RollingBearingPerformanceCalculationInput();
        internal DummyInput DummyInput { get; set; } = new DummyInput();
        public RingInput RingInput { get; set; } = new RingInput();
        public RollingBodyInput RollingBodyInput { get; set; } = new RollingBodyInput();
        public SeparatorInput SeparatorInput { get; set; } = new SeparatorInput();
        public SealingInput SealingInput { get; set; } = new SealingInput();

        /// <summary>
        /// Copied by Assign like the sub-inputs. It starts true, so a fresh input counts as
        /// acceptable until something sets it to false.
        /// </summary>
        public bool IsGeometryAcceptable { get; set; } = true;

        /// <summary>
        /// Creates no holders. Call InitializeHolders with an owner if the parameters need them.
        /// </summary>
        public RollingBearingInput()
        { }

        public RollingBearingInput(ProxyOperation owner)
        {
            InitializeHolders(owner);
        }

        #region Realization variable holder
        /// <summary>
        /// First reference id handed out. With the 58 parameters yielded below, the ids run from
        /// 1000 to 1057.
        /// </summary>
        private const int ParametersReferenceIdOffset = 1000;

        /// <summary>
        /// Numbers holders in exactly the order that GetInputParameters yields them. A null entry
        /// gets no holder but still uses up its id, so later parameters keep the same ids whether
        /// or not earlier ones exist. Example: LocalOffsetX gets 1000, RadialForce gets 1001, and
        /// StaticSafetyFactor_S0, the last one, gets 1057.
        /// </summary>
        public void InitializeHolders(ProxyOperation owner)
        {
            var referenceId = ParametersReferenceIdOffset;
            foreach (var inputParameter in GetInputParameters())
            {
                inputParameter?.CreateHolder(referenceId, owner);
                referenceId++;
            }
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        { }

        /// <summary>
        /// The order here fixes the reference id that InitializeHolders gives each parameter.
        /// Inserting or removing an entry shifts the id of every parameter after it. Appending at
        /// the end gives the new parameter 1058 and leaves the existing ids unchanged. Only
        /// GOST18854_2013Input adds performance-calculation parameters; the GOST18855 and ISO
        /// inputs are copied by Assign but get no holders here.
        /// </summary>
        public IEnumerable<IInputParameter> GetInputParameters()
        {
            yield return this.Model.Positioning.LocalOffsetX;
            yield return this.Model.OperatingConditions.RadialForce;
            yield return this.Model.OperatingConditions.AxialForce;
            yield return this.Model.OperatingConditions.RingRotationSpeed;
            yield return this.Model.OperatingConditions.DynamicFactor;
            yield return this.Model.OperatingConditions.OperatingTemperature;
            yield return this.Model.OperatingConditions.ServiceLife;
            yield return this.Model.TypeInput.StaticLoad;
            yield return this.Model.TypeInput.DynamicLoad;
            yield return this.DummyInput.Length;
            yield return this.DummyInput.InnerDiameter;
            yield return this.DummyInput.OuterDiameter;
            yield return this.DummyInput.ManufactoringLinearOffsetX;
            yield return this.DummyInput.ManufactoringLinearOffsetY;
            yield return this.DummyInput.ManufactoringLinearOffsetZ;
            yield return this.DummyInput.ManufactoringAngularOffsetX;
            yield return this.DummyInput.ManufactoringAngularOffsetY;
            yield return this.DummyInput.ManufactoringAngularOffsetZ;
            yield return this.RingInput.Lengths;
            yield return this.RingInput.InnerDiameters;
            yield return this.RingInput.OuterDiameters;
            yield return this.RingInput.ManufactoringLinearOffsetX;
            yield return this.RingInput.ManufactoringLinearOffsetY;
            yield return this.RingInput.ManufactoringLinearOffsetZ;
            yield return this.RingInput.ManufactoringAngularOffsetX;
            yield return this.RingInput.ManufactoringAngularOffsetY;
            yield return this.RingInput.ManufactoringAngularOffsetZ;
            yield return this.RollingBodyInput.PitchDiameters;
            yield return this.RollingBodyInput.ManufactoringLinearOffsetX;
            yield return this.RollingBodyInput.ManufactoringLinearOffsetY;
            yield return this.RollingBodyInput.ManufactoringLinearOffsetZ;
            yield return this.RollingBodyInput.ManufactoringAngularOffsetX;
            yield return this.RollingBodyInput.ManufactoringAngularOffsetY;
            yield return this.RollingBodyInput.ManufactoringAngularOffsetZ;
            yield return this.SeparatorInput.Diameters;
            yield return this.SeparatorInput.ManufactoringLinearOffsetX;
            yield return this.SeparatorInput.ManufactoringLinearOffsetY;
            yield return this.SeparatorInput.ManufactoringLinearOffsetZ;
            yield return this.SeparatorInput.ManufactoringAngularOffsetX;
            yield return this.SeparatorInput.ManufactoringAngularOffsetY;
            yield return this.SeparatorInput.ManufactoringAngularOffsetZ;
            yield return this.SealingInput.Diameters;
            yield return this.SealingInput.ManufactoringLinearOffsetX;
            yield return this.SealingInput.ManufactoringLinearOffsetY;
            yield return this.SealingInput.ManufactoringLinearOffsetZ;
            yield return this.SealingInput.ManufactoringAngularOffsetX;
            yield return this.SealingInput.ManufactoringAngularOffsetY;
            yield return this.SealingInput.ManufactoringAngularOffsetZ;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.BasicStaticAxialLoad_C0a;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.BasicStaticRadialLoad_C0r;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.PitchDiameter_Dpw;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.BallDiameter_Dw;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.RollerDiameter_Dwe;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.EffectiveRolerLength_Lwe;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.ContactAngle_alpha;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.NumberOfRows_i;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.NumberOfRollingElementsInRow_Z;
            yield return this.PerformanceCalculationInput.GOST18854_2013Input.StaticSafetyFactor_S0;
        }

        #endregion

        #region Copy

        /// <summary>
        /// Copies each part through that sub-object's own Assign, so this instance keeps its own
        /// sub-objects instead of taking other's references. Other and every one of its parts must
        /// be non-null.
        /// </summary>
        public void Assign(RollingBearingInput other)
        {
            this.RollingBearingOperationIds.Assign(other.RollingBearingOperationIds);
            this.Model.Assign(other.Model);
            this.PerformanceCalculationInput.Assign(other.PerformanceCalculationInput);
            this.DummyInput.Assign(other.DummyInput);
            this.RingInput.Assign(other.RingInput);
            this.RollingBodyInput.Assign(other.RollingBodyInput);
            this.SeparatorInput.Assign(other.SeparatorInput);
            this.SealingInput.Assign(other.SealingInput);
            this.IsGeometryAcceptable = other.IsGeometryAcceptable;
        }

        #endregion

        #region ConnectedWithRollingBearingObject

        /// <summary>
        /// Resolves an object id to the ring side it is linked to. Zero is rejected first, so it
        /// can never match a link whose Id is zero. The inner link is checked before the outer one,
        /// so if both carry the same id the result is InnerSide. Both found cases report the same
        /// BindingOptions from Positioning; any other id gives DoesExist false.
        /// </summary>
        public ConnectedToRollingBearingObjectAddress GetConnectedObjectAddress(ulong objectId)
        {
            if (objectId == 0)
            {
                return new ConnectedToRollingBearingObjectAddress()
                {
                    DoesExist = false
                };
            }
            if (Model.Positioning.PluginEntityLinkedToInnerRing.Id == objectId)
            {
                return new ConnectedToRollingBearingObjectAddress()
                {
                    DoesExist = true,
                    LinkedEntityPosition = Connector.RollingBearing.LinkedEntityPosition.InnerSide,
                    BindingPosition = this.Model.Positioning.BindingOptions
                };
            }
            if (Model.Positioning.PluginEntityLinkedToOuterRing.Id == objectId)
            {
                return new ConnectedToRollingBearingObjectAddress()
                {
                    DoesExist = true,
                    LinkedEntityPosition = Connector.RollingBearing.LinkedEntityPosition.OuterSide,
                    BindingPosition = this.Model.Positioning.BindingOptions
                };
            }
            return new ConnectedToRollingBearingObjectAddress()
            {
                DoesExist = false
            };
        }

        /// <summary>
        /// Returns false only for an address marked as not existing. For a found side it resets
        /// that side's link and then Positioning itself. A position other than InnerSide or
        /// OuterSide falls through the switch with nothing reset, yet still returns true.
        /// </summary>
        public bool DeleteConnectedObjectByAddress(ConnectedToRollingBearingObjectAddress address)
        {
            if (!address.DoesExist)
            {
                return false;
            }
            switch (address.LinkedEntityPosition)
            {
                case (Connector.RollingBearing.LinkedEntityPosition.InnerSide):
                    {
                        this.Model.Positioning.PluginEntityLinkedToInnerRing.Reset();
                        this.Model.Positioning.Reset();
                        break;
                    }
                case (Connector.RollingBearing.LinkedEntityPosition.OuterSide):
                    {
                        this.Model.Positioning.PluginEntityLinkedToOuterRing.Reset();
                        this.Model.Positioning.Reset();
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Combines the lookup and the delete. An id of zero, or one that matches neither ring
        /// link, returns false and changes nothing.
        /// </summary>
        public bool DeleteConnectedObjectById(ulong objectId)
        {
            var linkedObjectAddress = GetConnectedObjectAddress(objectId);
            return DeleteConnectedObjectByAddress(linkedObjectAddress);
        }
        #endregion
    }
}
