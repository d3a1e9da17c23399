/*
 * Bindings record a point and two axis directions taken from local coordinate systems (PointsLCS)
 * in the document, along with values measured against a permanent binding. AbstractBinding holds
 * the shared state: the leading point, the own point, the leading and zero-angle directions with
 * their reversal flags, and which LCS axis feeds each direction. Binding.Update looks up the LCS
 * by LCSId, copies and optionally negates the chosen axes, and passes the LCS origin through
 * Utilities.ConvertToMillimeters into LeadingPoint. It then places OwnPoint along the leading
 * axis. Recalculate reads those values, so it relies on Update having filled both bindings, and it
 * stores the distance, same-direction flag and rotation angle relative to a
 * PermanentOriginBinding. PermanentOriginBinding measures its offset from a WheelBinding and can
 * later be moved back along that binding's axis, while WheelBinding adds owner data and can
 * project a Node3D point onto the leading LCS axis.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Update and TemporaryUpdate are no-ops here that return true, so a subclass that does not
    /// override them, such as PermanentOriginBinding, always reports success without reading the
    /// document.
    /// </summary>
    public abstract class AbstractBinding
    {
        public LeadingPoint LeadingPoint { get; set; } = new LeadingPoint();
        /// <summary>
        /// In Binding.Update this is LeadingPoint shifted by OffsetAlongLeadingAxis along
        /// LeadingAxisDirection, and Recalculate measures from this point rather than from
        /// LeadingPoint.
        /// </summary>
        public LeadingPoint OwnPoint { get; set; } = new LeadingPoint();
        /// <summary>
        /// Filled from the LCS axis selected by LeadingAxis and negated when IsLeadingAxisReversed
        /// is set, so the flag takes effect only on the next Update.
        /// </summary>
        public LeadingAxisDirection LeadingAxisDirection { get; set; } = new LeadingAxisDirection();
        public bool IsLeadingAxisReversed { get; set; }
        /// <summary>
        /// Reference direction for the rotation angle in Recalculate; it is chosen by
        /// ZeroAngleAxis, which defaults to Z, independently of the leading axis.
        /// </summary>
        public LeadingAxisDirection ZeroAngleAxisDirection { get; set; } = new LeadingAxisDirection();
        public bool IsZeroAngleAxisReversed { get; set; }
        public LeadingAxis LeadingAxis { get; set; }
        public LeadingAxis ZeroAngleAxis { get; set; } = LeadingAxis.Z;
        /// <summary>
        /// Set by TemporaryUpdate and cleared only by PermanentOriginBinding.Reset; while it is
        /// true, Binding.Update returns before the LCS lookup, so the temporary values survive.
        /// </summary>
        public bool IsBindingTemporary { get; set; }

        /// <summary>
        /// Points and directions are copied into the existing objects through their own Assign
        /// rather than by swapping references, so references to them held elsewhere keep seeing
        /// this binding's values. A null source is ignored.
        /// </summary>
        public void Assign(AbstractBinding other)
        {
            if (other == null)
                return;

            LeadingPoint.Assign(other.LeadingPoint);
            OwnPoint.Assign(other.OwnPoint);
            LeadingAxisDirection.Assign(other.LeadingAxisDirection);
            IsLeadingAxisReversed = other.IsLeadingAxisReversed;
            ZeroAngleAxisDirection.Assign(other.ZeroAngleAxisDirection);
            IsZeroAngleAxisReversed = other.IsZeroAngleAxisReversed;
            LeadingAxis = other.LeadingAxis;
            ZeroAngleAxis = other.ZeroAngleAxis;
            IsBindingTemporary = other.IsBindingTemporary;
        }

        public virtual bool Update(Document document)
        {
            return true;
        }

        public virtual bool TemporaryUpdate(PointsLCS temporaryLCS, Document document)
        {
            return true;
        }
    }

        // Owner - это компонент, для которого будет обеспечиваться соосность по данному постоянному контакту
    public class Binding : AbstractBinding
    {
        /// <summary>
        /// Document id of the PointsLCS that Update reads; zero means there is none, which makes
        /// Binding.Update fail and WheelBinding.Update mark the binding as unable to lead.
        /// </summary>
        public ulong LCSId { get; set; }
        /// <summary>
        /// Id of the Node3D whose point WheelBinding.UpdateProjection projects onto the leading
        /// axis.
        /// </summary>
        public ulong ObjectId { get; set; }
        /// <summary>
        /// Written by Recalculate and copied into OffsetFromWheelOrigin by WheelBinding.Update.
        /// </summary>
        public double DistanceToPermanentBinding { get; set; }
        // По умолчанию считаем, что контакты с одинаковыми направлениями осей, поскольку выравнивание осей включает в себя это направление
        public bool AreDirectionsSameWithPermanentBinding { get; set; } = true;
        /// <summary>
        /// Stored in degrees, since Recalculate converts the angle with Utilities.ToDegrees.
        /// </summary>
        public double RotationAngleWithPermanentBinding { get; set; }
        // Эти значения предназначены для того, чтобы как можно сильнее упростить формулы по расчету положений соединений.
        public double OffsetAlongLeadingAxis { get; set; }
        public double OffsetX { get; set; }

        public Binding() { }

        // Конструктор копирования. Нужен для того, чтобы вынести в отдельную сущность способ обновления PermanentOriginBinding и ClientComponentBinding
        public Binding(Binding binding)
        {
            // The binding argument is dereferenced directly, so it must not be null, unlike the
            // Assign overloads, which ignore null.
            LCSId = binding.LCSId;
            ObjectId = binding.ObjectId;
            LeadingPoint.Assign(binding.LeadingPoint);
            LeadingAxisDirection.Assign(binding.LeadingAxisDirection);
            ZeroAngleAxisDirection.Assign(binding.ZeroAngleAxisDirection);
            DistanceToPermanentBinding = binding.DistanceToPermanentBinding;
            AreDirectionsSameWithPermanentBinding = binding.AreDirectionsSameWithPermanentBinding;
            RotationAngleWithPermanentBinding = binding.RotationAngleWithPermanentBinding;
            OffsetAlongLeadingAxis = binding.OffsetAlongLeadingAxis;
            OffsetX = binding.OffsetX;
            OwnPoint.Assign(binding.OwnPoint);
            IsLeadingAxisReversed = binding.IsLeadingAxisReversed;
            IsZeroAngleAxisReversed = binding.IsZeroAngleAxisReversed;
            LeadingAxis = binding.LeadingAxis;
            ZeroAngleAxis = binding.ZeroAngleAxis;
            IsBindingTemporary = binding.IsBindingTemporary;
        }

        /// <summary>
        /// This is an overload, not an override, so the call is chosen by the argument's static
        /// type: a Binding passed as AbstractBinding reaches only the base copy and these fields
        /// are left alone.
        /// </summary>
        public void Assign(Binding other)
        {
            if (other == null)
                return;

            base.Assign(other);
            LCSId = other.LCSId;
            ObjectId = other.ObjectId;
            DistanceToPermanentBinding = other.DistanceToPermanentBinding;
            AreDirectionsSameWithPermanentBinding = other.AreDirectionsSameWithPermanentBinding;
            RotationAngleWithPermanentBinding = other.RotationAngleWithPermanentBinding;
            OffsetAlongLeadingAxis = other.OffsetAlongLeadingAxis;
            OffsetX = other.OffsetX;
        }

        /// <summary>
        /// Returns false when there is no LCS id or the id does not resolve to a PointsLCS; in both
        /// cases every stored value stays as it was.
        /// </summary>
        public override bool Update(Document document)
        {
            // Update LeadingPoint and LeadingAxisDirection
            if (LCSId == 0)
                return false;

            // Checked before the lookup so that values written by TemporaryUpdate are not replaced
            // by the persistent LCS.
            if (IsBindingTemporary)
                return true;

            // The cast with as yields null both for a missing object and for an object of another
            // type, and both lead to the false return below.
            PointsLCS origin = document.GetObjectById((ObjectId)LCSId) as PointsLCS;
            if (origin == null)
                return false;

            // A LeadingAxis value other than X, Y or Z matches no case and leaves the previous
            // direction in place.
            switch (LeadingAxis)
            {
                case LeadingAxis.X:
                    LeadingAxisDirection.X = origin.Geometry.DirectionX.X;
                    LeadingAxisDirection.Y = origin.Geometry.DirectionX.Y;
                    LeadingAxisDirection.Z = origin.Geometry.DirectionX.Z;
                    break;
                case LeadingAxis.Y:
                    LeadingAxisDirection.X = origin.Geometry.DirectionY.X;
                    LeadingAxisDirection.Y = origin.Geometry.DirectionY.Y;
                    LeadingAxisDirection.Z = origin.Geometry.DirectionY.Z;
                    break;
                case LeadingAxis.Z:
                    LeadingAxisDirection.X = origin.Geometry.DirectionZ.X;
                    LeadingAxisDirection.Y = origin.Geometry.DirectionZ.Y;
                    LeadingAxisDirection.Z = origin.Geometry.DirectionZ.Z;
                    break;
            }

            // Если направление оси нужно инвертировать
            if (IsLeadingAxisReversed)
            {
                LeadingAxisDirection.X *= -1;
                LeadingAxisDirection.Y *= -1;
                LeadingAxisDirection.Z *= -1;
            }

            // This is selected separately from the leading axis, so both directions can come from
            // the same LCS axis if the two enums agree.
            switch (ZeroAngleAxis)
            {
                case LeadingAxis.X:
                    ZeroAngleAxisDirection.X = origin.Geometry.DirectionX.X;
                    ZeroAngleAxisDirection.Y = origin.Geometry.DirectionX.Y;
                    ZeroAngleAxisDirection.Z = origin.Geometry.DirectionX.Z;
                    break;
                case LeadingAxis.Y:
                    ZeroAngleAxisDirection.X = origin.Geometry.DirectionY.X;
                    ZeroAngleAxisDirection.Y = origin.Geometry.DirectionY.Y;
                    ZeroAngleAxisDirection.Z = origin.Geometry.DirectionY.Z;
                    break;
                case LeadingAxis.Z:
                    ZeroAngleAxisDirection.X = origin.Geometry.DirectionZ.X;
                    ZeroAngleAxisDirection.Y = origin.Geometry.DirectionZ.Y;
                    ZeroAngleAxisDirection.Z = origin.Geometry.DirectionZ.Z;
                    break;
            }

            // Если направление нулевой оси нужно инвертировать
            if (IsZeroAngleAxisReversed)
            {
                ZeroAngleAxisDirection.X *= -1;
                ZeroAngleAxisDirection.Y *= -1;
                ZeroAngleAxisDirection.Z *= -1;
            }

            // Only positions go through ConvertToMillimeters; the directions above are copied as
            // they are.
            LeadingPoint.X = Utilities.ConvertToMillimeters(origin.Geometry.Origin.X);
            LeadingPoint.Y = Utilities.ConvertToMillimeters(origin.Geometry.Origin.Y);
            LeadingPoint.Z = Utilities.ConvertToMillimeters(origin.Geometry.Origin.Z);

            // Update OwnPoint
            Point3D leadingPoint = new Point3D(LeadingPoint.X, LeadingPoint.Y, LeadingPoint.Z);
            Direction leadingAxisDirection = new Direction(LeadingAxisDirection.X, LeadingAxisDirection.Y, LeadingAxisDirection.Z);
            // This uses the direction as already reversed, so with IsLeadingAxisReversed set the
            // same positive offset moves OwnPoint to the other side of LeadingPoint.
            Point3D ownPoint = Utilities.GetPointPosition(leadingPoint, leadingAxisDirection, OffsetAlongLeadingAxis);

            OwnPoint.X = ownPoint.X;
            OwnPoint.Y = ownPoint.Y;
            OwnPoint.Z = ownPoint.Z;

            return true;
        }

        /// <summary>
        /// The flag is set before the null check, so even a null LCS makes later Update calls keep
        /// the old values. The X axis always becomes the leading direction and Z the zero-angle
        /// direction, regardless of LeadingAxis, ZeroAngleAxis or the reversal flags, and OwnPoint
        /// is left unchanged.
        /// </summary>
        public override bool TemporaryUpdate(PointsLCS temporaryLCS, Document document)
        {
            IsBindingTemporary = true;

            if (temporaryLCS == null)
                return false;

            LeadingAxisDirection.X = temporaryLCS.Geometry.DirectionX.X;
            LeadingAxisDirection.Y = temporaryLCS.Geometry.DirectionX.Y;
            LeadingAxisDirection.Z = temporaryLCS.Geometry.DirectionX.Z;

            ZeroAngleAxisDirection.X = temporaryLCS.Geometry.DirectionZ.X;
            ZeroAngleAxisDirection.Y = temporaryLCS.Geometry.DirectionZ.Y;
            ZeroAngleAxisDirection.Z = temporaryLCS.Geometry.DirectionZ.Z;

            LeadingPoint.X = Utilities.ConvertToMillimeters(temporaryLCS.Geometry.Origin.X);
            LeadingPoint.Y = Utilities.ConvertToMillimeters(temporaryLCS.Geometry.Origin.Y);
            LeadingPoint.Z = Utilities.ConvertToMillimeters(temporaryLCS.Geometry.Origin.Z);

            return true;
        }

        /// <summary>
        /// Neither argument is null-checked. The method uses this binding's OwnPoint and
        /// directions, the leading binding's two directions and the permanent binding's OwnPoint,
        /// and it always returns true.
        /// </summary>
        public bool Recalculate(Binding leadingBinding, PermanentOriginBinding permanentBinding)
        {
            Point3D leadingPermanentPoint = new Point3D(permanentBinding.OwnPoint.X, permanentBinding.OwnPoint.Y, permanentBinding.OwnPoint.Z);
            Point3D ownPoint = new Point3D(this.OwnPoint.X, this.OwnPoint.Y, this.OwnPoint.Z);
            Direction leadingAxisDirection = new Direction(leadingBinding.LeadingAxisDirection.X, leadingBinding.LeadingAxisDirection.Y, leadingBinding.LeadingAxisDirection.Z);
            Direction ownAxisDirection = new Direction(this.LeadingAxisDirection.X, this.LeadingAxisDirection.Y, this.LeadingAxisDirection.Z);

            Direction leadingZeroAngleDirection = new Direction(leadingBinding.ZeroAngleAxisDirection.X, leadingBinding.ZeroAngleAxisDirection.Y, leadingBinding.ZeroAngleAxisDirection.Z);
            Direction ownZeroAngleDirection = new Direction(this.ZeroAngleAxisDirection.X, this.ZeroAngleAxisDirection.Y, this.ZeroAngleAxisDirection.Z);

            // The distance is measured from this binding's own point to the permanent binding's
            // own point, with the leading binding's axis given as the direction.
            DistanceToPermanentBinding = WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(ownPoint, leadingPermanentPoint, leadingAxisDirection);
            // The host compares the normalized vectors with a small tolerance, so directions that
            // differ only by rounding count as the same.
            AreDirectionsSameWithPermanentBinding = leadingAxisDirection.NormalizedVector() == ownAxisDirection.NormalizedVector();

            // In both branches the angle is taken between the two zero-angle directions, with the
            // leading axis passed as the third argument of GetAngle.
            if (AreDirectionsSameWithPermanentBinding)
                RotationAngleWithPermanentBinding = Utilities.ToDegrees(leadingZeroAngleDirection.GetAngle(ownZeroAngleDirection, leadingAxisDirection));
            else
                RotationAngleWithPermanentBinding = Utilities.ToDegrees(leadingZeroAngleDirection.GetAngle(ownZeroAngleDirection, leadingAxisDirection));

            return true;
        }
    }

    /// <summary>
    /// This binding has no LCS id of its own; its position comes from a WheelBinding through
    /// SetOffsetToLeadingBinding and SetPermanentBindingPosition.
    /// </summary>
    public class PermanentOriginBinding : AbstractBinding
    {
        /// <summary>
        /// Written by SetOffsetToLeadingBinding and used by SetPermanentBindingPosition as a length
        /// along the leading binding's axis.
        /// </summary>
        public double OffsetToLeadingBinding { get; set; }

        /// <summary>
        /// The other argument must not be null: the base call ignores null, but the next line then
        /// dereferences it.
        /// </summary>
        public void Assign(PermanentOriginBinding other)
        {
            base.Assign(other);
            OffsetToLeadingBinding = other.OffsetToLeadingBinding;
        }

        public override bool Update(Document document)
        {
            return base.Update(document);
        }

        /// <summary>
        /// This stores the distance between the two LeadingPoint values along the leading binding's
        /// axis. It is meant to be called while this binding's point is still valid, so that
        /// SetPermanentBindingPosition can later rebuild the point from the stored offset.
        /// </summary>
        public void SetOffsetToLeadingBinding(WheelBinding leadingBinding)
        {
            Point3D leadingBindingPoint = new Point3D(leadingBinding.LeadingPoint.X,
                                                          leadingBinding.LeadingPoint.Y,
                                                          leadingBinding.LeadingPoint.Z);

            Point3D thisBindingPoint = new Point3D(this.LeadingPoint.X,
                                                       this.LeadingPoint.Y,
                                                       this.LeadingPoint.Z);

            Direction thisBindingDirection = new Direction(leadingBinding.LeadingAxisDirection.X,
                                                               leadingBinding.LeadingAxisDirection.Y,
                                                               leadingBinding.LeadingAxisDirection.Z);

            OffsetToLeadingBinding = WheelCommand.CurrentBindingCenterPointDistanceToLeadingCenter(thisBindingPoint,
                                                                                                      leadingBindingPoint,
                                                                                                      thisBindingDirection);
        }

        // Hубы могут находиться в произвольном положении, а значит контакт может не лежать на первоначальной плоскости,
        // независимо от того что он был спроецирован на нее. Поэтому контакт необходимо спроецировать на первоначальных контактах
        public void SetPermanentBindingPosition(WheelBinding leadingBinding)
        {
            Point3D leadingBindingPoint = new Point3D(leadingBinding.LeadingPoint.X,
                                                          leadingBinding.LeadingPoint.Y,
                                                          leadingBinding.LeadingPoint.Z);

            Direction thisBindingDirection = new Direction(leadingBinding.LeadingAxisDirection.X,
                                                               leadingBinding.LeadingAxisDirection.Y,
                                                               leadingBinding.LeadingAxisDirection.Z);

            // With a zero offset the point is put on the leading binding's point, and the axis is
            // taken from the leading binding in both cases.
            if (!Utilities.DoublesAreEqual(OffsetToLeadingBinding, 0))
            {
                // Normalizing makes the offset a length that does not depend on the magnitude of
                // the stored direction. For example, a leading point of (0,0,0), a direction of
                // (0,0,1) and an offset of 5 give (0,0,5).
                Direction offsetDirection = thisBindingDirection.NormalizedVector() * OffsetToLeadingBinding;
                Point3D pointPosition = leadingBindingPoint + offsetDirection;

                LeadingPoint.X = pointPosition.X;
                LeadingPoint.Y = pointPosition.Y;
                LeadingPoint.Z = pointPosition.Z;
            }
            else
            {
                LeadingPoint.X = leadingBindingPoint.X;
                LeadingPoint.Y = leadingBindingPoint.Y;
                LeadingPoint.Z = leadingBindingPoint.Z;
            }

            // The direction is copied as stored and is not normalized, while OwnPoint and
            // ZeroAngleAxisDirection are left unchanged.
            LeadingAxisDirection.X = thisBindingDirection.X;
            LeadingAxisDirection.Y = thisBindingDirection.Y;
            LeadingAxisDirection.Z = thisBindingDirection.Z;
        }

        /// <summary>
        /// OffsetToLeadingBinding and the two reversal flags are not cleared here.
        /// ZeroAngleAxisDirection becomes (1,0,0), while ZeroAngleAxis is set to Z.
        /// </summary>
        public void Reset()
        {
            LeadingPoint.X = 0;
            LeadingPoint.Y = 0;
            LeadingPoint.Z = 0;

            OwnPoint.X = 0;
            OwnPoint.Y = 0;
            OwnPoint.Z = 0;

            LeadingAxisDirection.X = 1;
            LeadingAxisDirection.Y = 0;
            LeadingAxisDirection.Z = 0;

            ZeroAngleAxisDirection.X = 1;
            ZeroAngleAxisDirection.Y = 0;
            ZeroAngleAxisDirection.Z = 0;

            LeadingAxis = LeadingAxis.X;
            ZeroAngleAxis = LeadingAxis.Z;

            IsBindingTemporary = false;
        }
    }

    /// <summary>
    /// Adds which wheel entity and step the binding belongs to, and an Update that tolerates a
    /// missing LCS.
    /// </summary>
    public class WheelBinding : Binding
    {
        // Поля, которые будут отвечать за конкретные объекты, к которым привязывается соответствующий binding.
        public int OwnerIndex { get; set; }
        public int OwnerId { get; set; }
        public int OwnerStepIndex { get; set; }
        public int OwnerStepId { get; set; }
        public bool IsOwnerDependent { get; set; } = true;
        public WheelEntity Owner { get; set; } = WheelEntity.Hub;

        // правильнее было бы назвать OwnerSide, но мне этого не хочется
        public EntitySide SubCommandSide { get; set; } = EntitySide.Outer;
        // смещение определяется по расстоянию между двумя контактами от центра зубчатого колеса
        public double OffsetFromWheelOrigin { get; set; }
        /// <summary>
        /// Starts as true and is turned off by Update when LCSId is zero; Update never turns it
        /// back on.
        /// </summary>
        public bool CanBindingBecomeLeading { get; set; } = true;
        public BindingPosition BindingPosition { get; set; }

        public WheelBinding() { }

        //Конструктор копирования
        public WheelBinding(WheelBinding binding)
        {
            // The base Assign reaches the AbstractBinding copy, so like the Binding copy
            // constructor this one copies OwnPoint and the reversal flags as well.
            base.Assign(binding);
            IsOwnerDependent = binding.IsOwnerDependent;
            Owner = binding.Owner;
            OwnerIndex = binding.OwnerIndex;
            OwnerId = binding.OwnerId;
            OwnerStepIndex = binding.OwnerStepIndex;
            OwnerStepId = binding.OwnerStepId;
            SubCommandSide = binding.SubCommandSide;
            OffsetFromWheelOrigin = binding.OffsetFromWheelOrigin;
            BindingPosition = binding.BindingPosition;
            // Assign(WheelBinding) does not copy this flag, so only the copy constructor carries
            // it over.
            CanBindingBecomeLeading = binding.CanBindingBecomeLeading;
        }

        /// <summary>
        /// CanBindingBecomeLeading is not copied here, so the target keeps its own value.
        /// </summary>
        public void Assign(WheelBinding other)
        {
            if (other == null)
                return;

            base.Assign(other);
            IsOwnerDependent = other.IsOwnerDependent;
            LeadingAxis = other.LeadingAxis;
            Owner = other.Owner;
            OwnerIndex = other.OwnerIndex;
            OwnerId = other.OwnerId;
            OwnerStepIndex = other.OwnerStepIndex;
            OwnerStepId = other.OwnerStepId;
            SubCommandSide = other.SubCommandSide;
            OffsetFromWheelOrigin = other.OffsetFromWheelOrigin;
            BindingPosition = other.BindingPosition;
        }

        /// <summary>
        /// OffsetFromWheelOrigin takes the distance stored by the last Recalculate before anything
        /// else runs. A zero LCS id counts as success here, unlike in Binding.Update: the binding
        /// simply cannot lead.
        /// </summary>
        public override bool Update(Document document)
        {
            OffsetFromWheelOrigin = DistanceToPermanentBinding;

            if (LCSId == 0)
            {
                CanBindingBecomeLeading = false;
                return true;
            }

            return base.Update(document);
        }

        /// <summary>
        /// Returns false without changing anything if the Node3D, the leading binding or the
        /// leading binding's PointsLCS is missing. Otherwise both LeadingPoint and OwnPoint become
        /// the projected point, so OffsetAlongLeadingAxis is not applied.
        /// </summary>
        public bool UpdateProjection(Document document, WheelBinding leadingBinding)
        {
            // ObjectId Node3D
            Node3D speckle = document.GetObjectById((ObjectId)ObjectId) as Node3D;
            if (speckle == null || leadingBinding == null)
                return false;

            // Лидирующий контактв LCS
            PointsLCS leadingLCS = document.GetObjectById((ObjectId)leadingBinding.LCSId) as PointsLCS;
            if (leadingLCS == null)
                return false;

            // Значит проецируем
            // Ось лидирующего контакта
            BaseAxis leadingAxis = null;
            // The leading binding's reversal flag is not consulted, since projecting a point onto
            // the axis line does not depend on the axis's sense.
            switch (leadingBinding.LeadingAxis)
            {
                case LeadingAxis.X:
                    leadingAxis = leadingLCS.Geometry.AxisX;
                    break;
                case LeadingAxis.Y:
                    leadingAxis = leadingLCS.Geometry.AxisY;
                    break;
                case LeadingAxis.Z:
                    leadingAxis = leadingLCS.Geometry.AxisZ;
                    break;
            }

            // The projection is in model units and is converted for both stored points below.
            Point3D projection = leadingAxis.PointProjection(speckle.Geometry.Point);

            LeadingPoint.X = Utilities.ConvertToMillimeters(projection.X);
            LeadingPoint.Y = Utilities.ConvertToMillimeters(projection.Y);
            LeadingPoint.Z = Utilities.ConvertToMillimeters(projection.Z);

            OwnPoint.X = Utilities.ConvertToMillimeters(projection.X);
            OwnPoint.Y = Utilities.ConvertToMillimeters(projection.Y);
            OwnPoint.Z = Utilities.ConvertToMillimeters(projection.Z);

            return true;
        }

        public override bool TemporaryUpdate(PointsLCS temporaryLCS, Document document)
        {
            return base.TemporaryUpdate(temporaryLCS, document);
        }
    }
}
