/*
 * Keeps a wheel's bindings: one leading binding, a list of trailing ones, and a permanent origin
 * binding derived from the leader. BindingMaster supplies do-nothing defaults that report success
 * or not-found, and WheelBindingMaster stores the bindings and overrides them. UpdateBindings runs
 * ChangeBindingPositions, which refreshes bindings from the document, and then
 * RecalculateBindings, which zeroes the leader against the permanent origin and recomputes the
 * trailing bindings against both. Lookups return a BindingAddress (the leader, or an index into
 * TrailingBindings) that DeleteBinding consumes, so an address holds only until the list changes.
 * Promoting a trailing binding moves the old leader to the end of TrailingBindings and records the
 * shift in LeadingBindingChangeHandler.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Wheel
{
    public class BindingMaster
    {
        /// <summary>
        /// Reference frame the bindings measure distance, rotation and direction against;
        /// WheelBindingMaster rebuilds it from the leader in SetPermanentOriginBindingPosition.
        /// </summary>
        public PermanentOriginBinding PermanentOriginBinding { get; set; }

        public BindingMaster()
        {
            // Until a leader exists the origin sits at (0, 0, 0) with its leading axis along +X,
            // matching the fallbacks used when LeadingBinding is null.
            PermanentOriginBinding = new PermanentOriginBinding()
            {
                LeadingPoint = new LeadingPoint()
                {
                    X = 0,
                    Y = 0,
                    Z = 0,
                },
                LeadingAxisDirection = new LeadingAxisDirection()
                {
                    X = 1,
                    Y = 0,
                    Z = 0,
                }
            };
        }

        /// <summary>
        /// The base class stores no bindings yet answers true here and in HasTrailingBinding; only
        /// the WheelBindingMaster overrides check real state.
        /// </summary>
        public virtual bool HasLeadingBinding()
        {
            return true;
        }

        public virtual bool HasTrailingBinding()
        {
            return true;
        }

        /// <summary>
        /// Positions must be refreshed before recalculation, because RecalculateBindings reads the
        /// leader and origin that ChangeBindingPositions has just updated; the first step that
        /// fails stops the chain and false is returned.
        /// </summary>
        public bool UpdateBindings(Document document)
        {
            if (!ChangeBindingPositions(document))
                return false;

            if (!RecalculateBindings(document))
                return false;

            return true;
        }

        public virtual bool CheckIfExists(Document document)
        {
            return true;
        }

        public virtual bool ChangeBindingPositions(Document document)
        {
            return true;
        }

        /// <summary>
        /// Both base lookups always answer not-found with TrailingBindingIndex -1, so DeleteBinding
        /// on their result does nothing.
        /// </summary>
        public virtual BindingAddress GetBindingAddressByObjectId(ulong objectId)
        {
            return new BindingAddress() 
            { 
                DoesExist = false,
                IsLeadingBinding = false,
                TrailingBindingIndex = -1
            };
        }

        public virtual BindingAddress GetBindingAddressByLCSId(ulong lcsId)
        {
            return new BindingAddress()
            {
                DoesExist = false,
                IsLeadingBinding = false,
                TrailingBindingIndex = -1
            };
        }

        public virtual bool RecalculateBindings(Document document)
        {
            return true;
        }

        public virtual bool DeleteBinding(BindingAddress bindingAddress)
        {
            return true;
        }

        public virtual bool DeleteBinding(ulong objectId)
        {
            return true;
        }
    }

    /// <summary>
    /// AddBinding fills LeadingBinding first, so trailing bindings are added only once a leader
    /// exists, and deleting the leader promotes a trailing one when any remain.
    /// </summary>
    public class WheelBindingMaster : BindingMaster
    {
        public WheelBinding LeadingBinding { get; set; }
        public List<WheelBinding> TrailingBindings { get; set; }
        public LeadingBindingChangeHandler LeadingBindingChangeHandler { get; set; } = new LeadingBindingChangeHandler();

        public WheelBindingMaster()
        {
            TrailingBindings = new List<WheelBinding>();
        }

        public override bool HasLeadingBinding()
        {
            return (LeadingBinding != null);
        }

        public override bool HasTrailingBinding()
        {
            // Count() is the LINQ extension; on a List it gives the same value as the Count
            // property.
            return (TrailingBindings.Count() > 0);
        }

        /// <summary>
        /// Without a leader this falls back to the origin point, as GetLeadingBindingDirection
        /// falls back to +X and GetLeadingAxis to LeadingAxis.X.
        /// </summary>
        public Point3D GetLeadingBindingCenterPoint()
        {
            if (LeadingBinding == null)
                return new Point3D(0, 0, 0);

            return new Point3D(LeadingBinding.LeadingPoint.X, LeadingBinding.LeadingPoint.Y, LeadingBinding.LeadingPoint.Z);
        }

        public Direction GetLeadingBindingDirection()
        {
            if (LeadingBinding == null)
                return new Direction(1, 0, 0);

            return new Direction(LeadingBinding.LeadingAxisDirection.X, LeadingBinding.LeadingAxisDirection.Y, LeadingBinding.LeadingAxisDirection.Z);
        }

        public LeadingAxis GetLeadingAxis()
        {
            if (LeadingBinding == null)
                return LeadingAxis.X;

            return LeadingBinding.LeadingAxis;
        }

        /// <summary>
        /// True when every trailing binding with an active LCS lies on the leader's axis, judged by
        /// GearingAndJointHelper without forced recalculation; with no leader there is nothing to
        /// compare, so the answer is true.
        /// </summary>
        public bool AreBindingsOnSameAxis(Document document)
        {
            if (LeadingBinding == null)
                return true;

            // The "as" cast yields null when the id does not resolve to a PointsLCS.
            PointsLCS leadingLCS = document.GetObjectById(LeadingBinding.LCSId) as PointsLCS;
            foreach (Binding el in TrailingBindings)
            {
                PointsLCS trailingLCS = document.GetObjectById(el.LCSId) as PointsLCS;
                // A trailing binding with LCSId 0 has no active LCS and is skipped, so it never
                // makes the result false; its lookup on the line above still runs.
                if (el.LCSId != 0 && !GearingAndJointHelper.AreLCSsOnSameAxis(leadingLCS, LeadingBinding.LeadingAxis, trailingLCS, el.LeadingAxis, recalculateForcibly: false))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Produces independent copies, so later edits to other do not reach this master; the
        /// permanent origin is copied into the existing instance rather than replaced.
        /// </summary>
        public void Assign(WheelBindingMaster other)
        {
            PermanentOriginBinding.Assign(other.PermanentOriginBinding);

            if (other.LeadingBinding != null)
            {
                LeadingBinding = new WheelBinding();
                LeadingBinding.Assign(other.LeadingBinding);
            }
            else
            {
                LeadingBinding = null;
            }

            // The list and the trailing WheelBinding instances are copied, like the leader.
            TrailingBindings = other.TrailingBindings.Select(el =>
            {
                WheelBinding copy = new WheelBinding();
                copy.Assign(el);
                return copy;
            }).ToList();
        }

        /// <summary>
        /// Returns false for a binding already held; otherwise the first binding becomes the leader
        /// and later ones become trailing, each stored as a new WheelBinding built from the
        /// argument.
        /// </summary>
        public bool AddBinding(WheelBinding binding)
        {
            if (!IsBindingNew(binding))
            {
                return false;
            }
            if (LeadingBinding == null)
            {
                LeadingBinding = new WheelBinding(binding);
                // The origin is rebuilt right away so that later trailing bindings measure their
                // distance against the new leader.
                SetPermanentOriginBindingPosition();
            }
            else
            {
                WheelBinding newBinding = new WheelBinding(binding);
                // Distance is fixed at add time against the current origin; RecalculateBindings
                // may change it later.
                newBinding.DistanceToPermanentBinding = GetDistanceToPermanentBinding(newBinding);
                TrailingBindings.Add(newBinding);
            }
            return true;
        }

        /// <summary>
        /// Signed distance between the binding's own point and the origin's own point. Example:
        /// origin at (0, 0, 0), binding at (3, 4, 0) gives 5; if the two leading-axis directions
        /// compare equal with == the result is -5, otherwise 5.
        /// </summary>
        public double GetDistanceToPermanentBinding(WheelBinding currentBinding)
        {
            double DistanceBetweenBindings = System.Math.Sqrt(System.Math.Pow(currentBinding.OwnPoint.X-PermanentOriginBinding.OwnPoint.X, 2) +
                                                              System.Math.Pow(currentBinding.OwnPoint.Y-PermanentOriginBinding.OwnPoint.Y, 2) +
                                                              System.Math.Pow(currentBinding.OwnPoint.Z-PermanentOriginBinding.OwnPoint.Z, 2));


            TFlex.Model.Model3D.Geometry.Direction perBindingDirection = new Direction(PermanentOriginBinding.LeadingAxisDirection.X, PermanentOriginBinding.LeadingAxisDirection.Y, PermanentOriginBinding.LeadingAxisDirection.Z);
            TFlex.Model.Model3D.Geometry.Direction currentBindingDirection = new Direction(currentBinding.LeadingAxisDirection.X, currentBinding.LeadingAxisDirection.Y, currentBinding.LeadingAxisDirection.Z);

            return -((perBindingDirection==currentBindingDirection) ? 1 : -1)*DistanceBetweenBindings;
        }

        /// <summary>
        /// The leader is matched on object id, LCS id, owner, owner index and position; trailing
        /// bindings are matched on the same keys except the LCS id.
        /// </summary>
        public bool IsBindingNew(WheelBinding binding)
        {
            if(LeadingBinding != null)
            {
                if(LeadingBinding.ObjectId == binding.ObjectId && LeadingBinding.LCSId == binding.LCSId && LeadingBinding.Owner == binding.Owner && LeadingBinding.OwnerIndex == binding.OwnerIndex && LeadingBinding.BindingPosition == binding.BindingPosition)
                {
                    return false;
                }
            }
            foreach(WheelBinding el in TrailingBindings)
            {
                if(el.ObjectId == binding.ObjectId && el.Owner == binding.Owner && el.OwnerIndex == binding.OwnerIndex && el.BindingPosition == binding.BindingPosition)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the leader first, then the trailing list in order, and returns the stored
        /// instance rather than a copy, so edits to the result change this master. The ?. operators
        /// make every comparison false when there is no leader.
        /// </summary>
        public WheelBinding GetBindingByItemData(WheelEntity wheelEntity, int id, BindingPosition position)
        {
            if (LeadingBinding?.Owner == wheelEntity)
                if (LeadingBinding?.OwnerId == id)
                    if (LeadingBinding?.BindingPosition == position)
                    {
                        return LeadingBinding;
                    }

            foreach (var el in TrailingBindings)
            {
                if (el.Owner == wheelEntity)
                    if (el.OwnerId == id)
                        if (el.BindingPosition == position)
                        {
                            return el;
                        }
            }
            return null;
        }

        /// <summary>
        /// Same search as the overload above, with the owner's step id also required to match.
        /// </summary>
        public WheelBinding GetBindingByItemData(WheelEntity wheelEntity, int id, int stepId, BindingPosition position)
        {
            if (LeadingBinding?.Owner == wheelEntity)
                if (LeadingBinding?.OwnerId == id)
                    if (LeadingBinding?.OwnerStepId == stepId)
                        if (LeadingBinding?.BindingPosition == position)
                        {
                            return LeadingBinding;
                        }

            foreach (var el in TrailingBindings)
            {
                if (el.Owner == wheelEntity)
                    if (el.OwnerId == id)
                        if (el.OwnerStepId == stepId)
                            if (el.BindingPosition == position)
                            {
                                return el;
                            }
            }
            return null;
        }

        /// <summary>
        /// Uses the same key and order as GetBindingByItemData but returns a position; for the
        /// leader, TrailingBindingIndex keeps its default -1.
        /// </summary>
        public BindingAddress GetBindingAddressByItemData(WheelEntity wheelEntity, int id, BindingPosition position)
        {
            if (LeadingBinding?.Owner == wheelEntity)
                if (LeadingBinding?.OwnerId == id)
                    if (LeadingBinding?.BindingPosition == position)
                    {
                        return new BindingAddress() 
                        { 
                            DoesExist = true,
                            IsLeadingBinding = true,
                        };
                    }

            for (int i = 0; i < TrailingBindings.Count(); i++)
            {
                if (TrailingBindings[i].Owner == wheelEntity)
                    if (TrailingBindings[i].OwnerId == id)
                        if (TrailingBindings[i].BindingPosition == position)
                        {
                            return new BindingAddress()
                            {
                                DoesExist = true,
                                IsLeadingBinding = false,
                                TrailingBindingIndex = i
                            };
                        }
            }
            // A miss also keeps TrailingBindingIndex at -1, so DeleteBinding rejects it through
            // DoesExist.
            return new BindingAddress()
            {
                DoesExist = false,
                IsLeadingBinding = false,
            };
        }

        /// <summary>
        /// Id 0 is treated as no object, so a binding whose ObjectId is 0 is never found this way;
        /// when the leader and trailing bindings share the id, the leader wins.
        /// </summary>
        public override BindingAddress GetBindingAddressByObjectId(ulong objectId)
        {
            if (objectId == 0)
            {
                return new BindingAddress()
                {
                    DoesExist = false,
                    IsLeadingBinding = false,
                };
            }

            if (LeadingBinding?.ObjectId == objectId)
            {
                return new BindingAddress()
                {
                    DoesExist = true,
                    IsLeadingBinding = true,
                };
            }

            for (int i = 0; i < TrailingBindings.Count(); i++)
            {
                if (TrailingBindings[i].ObjectId == objectId)
                {
                    return new BindingAddress()
                    {
                        DoesExist = true,
                        IsLeadingBinding = false,
                        TrailingBindingIndex = i
                    };
                }
            }

            return new BindingAddress()
            {
                DoesExist = false,
                IsLeadingBinding = false,
            };
        }

        /// <summary>
        /// As with object ids, LCS id 0 means no active LCS and never matches; the leader is
        /// checked before the trailing list.
        /// </summary>
        public override BindingAddress GetBindingAddressByLCSId(ulong lcsId)
        {
            if (lcsId == 0)
            {
                return new BindingAddress()
                {
                    DoesExist = false,
                    IsLeadingBinding = false,
                };
            }

            if (LeadingBinding?.LCSId == lcsId)
            {
                return new BindingAddress()
                {
                    DoesExist = true,
                    IsLeadingBinding = true,
                };
            }

            for (int i = 0; i < TrailingBindings.Count(); i++)
            {
                if (TrailingBindings[i].LCSId == lcsId)
                {
                    return new BindingAddress()
                    {
                        DoesExist = true,
                        IsLeadingBinding = false,
                        TrailingBindingIndex = i
                    };
                }
            }

            return new BindingAddress()
            {
                DoesExist = false,
                IsLeadingBinding = false,
            };
        }

        /// <summary>
        /// Removes every binding whose object no longer resolves to an Object3D in the document,
        /// and always returns true.
        /// </summary>
        public override bool CheckIfExists(Document document)
        {
            if (LeadingBinding != null)
            {
                if (!(document.GetObjectById(LeadingBinding.ObjectId) is Object3D))
                {
                    // Deleting the leader can promote the first trailing binding, so the trailing
                    // scan below runs on the list as it stands afterwards.
                    DeleteBinding(LeadingBinding.Owner, LeadingBinding.OwnerId, LeadingBinding.BindingPosition);
                }
            }
            // Missing bindings are collected first because removing from TrailingBindings inside
            // its own foreach would throw InvalidOperationException.
            List<WheelBinding> bindingsToDelete = new List<WheelBinding>();
            foreach (WheelBinding el in TrailingBindings)
            {
                if (!(document.GetObjectById(el.ObjectId) is Object3D))
                {
                    bindingsToDelete.Add(el);
                }
            }
            foreach (WheelBinding el in bindingsToDelete)
            {
                DeleteBinding(el.Owner, el.OwnerId, el.BindingPosition);
            }
            return true;
        }

        /// <summary>
        /// Applies the same Object3D test as CheckIfExists but only reports the bindings, leaving
        /// the master unchanged.
        /// </summary>
        public List<WheelBinding> GetBindingsToDelete(Document document)
        {
            List<WheelBinding> bindingsToDelete = new List<WheelBinding>();

            if (LeadingBinding != null)
            {
                if (!(document.GetObjectById(LeadingBinding.ObjectId) is Object3D))
                {
                    bindingsToDelete.Add(LeadingBinding);
                }
            }

            foreach (WheelBinding el in TrailingBindings)
            {
                if (!(document.GetObjectById(el.ObjectId) is Object3D))
                {
                    bindingsToDelete.Add(el);
                }
            }
            return bindingsToDelete;
        }

        /// <summary>
        /// Updates the leader from the document before any trailing binding; the first Update that
        /// fails returns false and leaves the later bindings un-updated.
        /// </summary>
        public override bool ChangeBindingPositions(Document document)
        {
            if (LeadingBinding != null)
            {
                if (!LeadingBinding.Update(document))
                    return false;

                // Keeps the permanent origin on the leader's new position.
                SetPermanentOriginBindingPosition();
            }

            foreach (WheelBinding el in TrailingBindings)
            {
                if (!el.Update(document))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The leader is reset to zero distance, rotation and offset because it defines the origin;
        /// each trailing binding is then recomputed against the leader and the origin, stopping
        /// with false at the first failure. LeadingBinding may be null when it reaches Recalculate.
        /// </summary>
        public override bool RecalculateBindings(Document document)
        {
            if (LeadingBinding != null)
            {
                LeadingBinding.DistanceToPermanentBinding = 0;
                LeadingBinding.RotationAngleWithPermanentBinding = 0;
                LeadingBinding.AreDirectionsSameWithPermanentBinding = true; // если это ведущая привязка - значит заранее всё определено
                LeadingBinding.OffsetFromWheelOrigin = 0;

                SetPermanentOriginBindingPosition();
            }

            foreach (WheelBinding el in TrailingBindings)
            {
                if (!el.Recalculate(LeadingBinding, PermanentOriginBinding))
                    return false;

                // если у привязки LCS не активна, то надо скорректировать смещение
                if (el.LCSId == 0)
                {
                    if (!el.CanBindingBecomeLeading)
                    {
                        // Only trailing bindings without an active LCS that cannot become leading
                        // get their projection onto the leader refreshed.
                        el.UpdateProjection(document, LeadingBinding);
                    }

                    // A binding without an LCS has no direction of its own, so it is always
                    // treated as aligned with the origin.
                    el.AreDirectionsSameWithPermanentBinding = true;
                }
            }
            return true;
        }

        /// <summary>
        /// With a leader, the origin takes the leader's axis directions and leading point, and its
        /// own point is computed from the leader's point with GetPointPosition along the leading
        /// axis. Without one, the axes go back to +X and +Z and the leading point to (0, 0, 0);
        /// OwnPoint and OffsetToLeadingBinding are left as they were.
        /// </summary>
        public void SetPermanentOriginBindingPosition()
        {
            if (LeadingBinding != null)
            {
                PermanentOriginBinding.LeadingAxisDirection.X = LeadingBinding.LeadingAxisDirection.X;
                PermanentOriginBinding.LeadingAxisDirection.Y = LeadingBinding.LeadingAxisDirection.Y;
                PermanentOriginBinding.LeadingAxisDirection.Z = LeadingBinding.LeadingAxisDirection.Z;

                PermanentOriginBinding.ZeroAngleAxisDirection.X = LeadingBinding.ZeroAngleAxisDirection.X;
                PermanentOriginBinding.ZeroAngleAxisDirection.Y = LeadingBinding.ZeroAngleAxisDirection.Y;
                PermanentOriginBinding.ZeroAngleAxisDirection.Z = LeadingBinding.ZeroAngleAxisDirection.Z;

                // Извлекаем вектор оси
                TFlex.Model.Model3D.Geometry.Direction axisVector = new TFlex.Model.Model3D.Geometry.Direction(
                    LeadingBinding.LeadingAxisDirection.X,
                    LeadingBinding.LeadingAxisDirection.Y,
                    LeadingBinding.LeadingAxisDirection.Z);

                // Вычисляем смещение относительно привязки по оси
                Point3D PermanentPosition =
                    TFlex.Gears.Plugin.Connector.Wheel.Utilities.GetPointPosition(
                    TFlex.Gears.Plugin.Connector.Wheel.Utilities.GetPointPosition(
                    new Point3D(LeadingBinding.LeadingPoint.X, LeadingBinding.LeadingPoint.Y, LeadingBinding.LeadingPoint.Z),
                        axisVector,
                        LeadingBinding.OffsetAlongLeadingAxis),
                        axisVector,
                        -LeadingBinding.OffsetAlongLeadingAxis);

                PermanentOriginBinding.OwnPoint.X = PermanentPosition.X;
                PermanentOriginBinding.OwnPoint.Y = PermanentPosition.Y;
                PermanentOriginBinding.OwnPoint.Z = PermanentPosition.Z;

                PermanentOriginBinding.LeadingPoint.X = LeadingBinding.LeadingPoint.X;
                PermanentOriginBinding.LeadingPoint.Y = LeadingBinding.LeadingPoint.Y;
                PermanentOriginBinding.LeadingPoint.Z = LeadingBinding.LeadingPoint.Z;

                // Example: after RecalculateBindings the leader's distance is 0, so an OffsetX of
                // 4 gives an offset of -4.
                PermanentOriginBinding.OffsetToLeadingBinding = -LeadingBinding.DistanceToPermanentBinding - LeadingBinding.OffsetX;
            }
            else
            {
                PermanentOriginBinding.LeadingAxisDirection.X = 1;
                PermanentOriginBinding.LeadingAxisDirection.Y = 0;
                PermanentOriginBinding.LeadingAxisDirection.Z = 0;

                PermanentOriginBinding.ZeroAngleAxisDirection.X = 0;
                PermanentOriginBinding.ZeroAngleAxisDirection.Y = 0;
                PermanentOriginBinding.ZeroAngleAxisDirection.Z = 1;

                PermanentOriginBinding.LeadingPoint.X = 0;
                PermanentOriginBinding.LeadingPoint.Y = 0;
                PermanentOriginBinding.LeadingPoint.Z = 0;
            }
        }

        /// <summary>
        /// Deletes the first binding matching owner, owner id and position, using the same search
        /// as GetBindingAddressByItemData.
        /// </summary>
        public bool DeleteBinding(WheelEntity owner, int ownerId, BindingPosition position)
        {
            BindingAddress address = GetBindingAddressByItemData(owner, ownerId, position);
            return DeleteBinding(address);
        }

        /// <summary>
        /// Returns false only for a not-found address. Deleting the leader promotes the first
        /// trailing binding when one exists; otherwise the origin is reset and the master is left
        /// with no bindings.
        /// </summary>
        public override bool DeleteBinding(BindingAddress bindingAddress)
        {
            if (!bindingAddress.DoesExist)
                return false;

            if (bindingAddress.IsLeadingBinding)
            {
                // сначала надо надо сделать привязку ведомой, чтобы не удалить LCS
                if (TrailingBindings.Count > 0)
                {
                    WheelBinding bindingForTransfer = new WheelBinding();
                    // The candidate is copied before promotion, because MakeBindingLeading
                    // reorders TrailingBindings.
                    bindingForTransfer.Assign(TrailingBindings.ElementAt(0));
                    BindingAddress address = new BindingAddress()
                    {
                        DoesExist = true,
                        IsLeadingBinding = false,
                        TrailingBindingIndex = 0
                    };

                    // сделать привязку ведущей
                    if (MakeBindingLeading(bindingForTransfer.Owner, bindingForTransfer.OwnerId, bindingForTransfer.BindingPosition))
                    {
                        // и удалить её
                        address.TrailingBindingIndex = TrailingBindings.Count - 1;
                        // MakeBindingLeading appended the old leader to the end of the list, so
                        // index Count - 1 removes exactly that old leader.
                        DeleteBinding(address);
                    }

                    return true;
                }
                else
                {
                    PermanentOriginBinding.Reset();
                    LeadingBinding = null;
                    return true;
                }
            }
            else
            {
                // An index outside the list, such as one from an address taken before the list
                // changed, makes RemoveAt throw ArgumentOutOfRangeException.
                TrailingBindings.RemoveAt(bindingAddress.TrailingBindingIndex);
                return true;
            }
        }

        /// <summary>
        /// Returns true once a binding with this object id has been removed; an id of 0 or one that
        /// matches nothing returns false.
        /// </summary>
        public override bool DeleteBinding(ulong objectId)
        {
            bool bindingDeleted = false;
            BindingAddress bindingAddress;

            do
            {
                bindingAddress = GetBindingAddressByObjectId(objectId);
                if (DeleteBinding(bindingAddress))
                {
                    bindingDeleted = true;
                    break;
                }
            } while (bindingAddress.DoesExist == true);

            return bindingDeleted;
        }

        /// <summary>
        /// Swaps the named trailing binding with the current leader and returns true; a leader
        /// candidate is already leading and also returns true. False is returned when the candidate
        /// is not found or its CanBindingBecomeLeading is false.
        /// </summary>
        public bool MakeBindingLeading(WheelEntity ownerCandidate, int ownerCandidateId, BindingPosition ownerCandidatePosition)
        {
            BindingAddress address = GetBindingAddressByItemData(ownerCandidate, ownerCandidateId, ownerCandidatePosition);

            if (!address.DoesExist)
                return false;

            if (address.IsLeadingBinding)
                return true;

            if (!TrailingBindings.ElementAt(address.TrailingBindingIndex).CanBindingBecomeLeading)
                return false;


            // The old leader is appended at the end, so the candidate's index from the lookup
            // above still points at the candidate when it is copied and removed.
            WheelBinding tempLeadingBinding = new WheelBinding();
            tempLeadingBinding.Assign(LeadingBinding);

            TrailingBindings.Add(tempLeadingBinding);

            LeadingBinding = new WheelBinding();
            LeadingBinding.Assign(TrailingBindings.ElementAt(address.TrailingBindingIndex));
            TrailingBindings.RemoveAt(address.TrailingBindingIndex);

            LeadingBindingChangeHandler.IsLeadingBindingChanged = true;
            // Offset of the new leader relative to the old one. Example: a distance of 10 and an
            // old leader offset along the axis of 2 give 8; for a hub leader with an axis offset
            // of 3 this becomes 5 when its direction matches the origin, 11 when it does not.
            LeadingBindingChangeHandler.NewLeadingBindingOffsetFromOld = LeadingBinding.DistanceToPermanentBinding + (-tempLeadingBinding.OffsetAlongLeadingAxis);

            if (LeadingBinding.Owner == WheelEntity.Hub)
            {
                if (LeadingBinding.AreDirectionsSameWithPermanentBinding)
                {
                    LeadingBindingChangeHandler.NewLeadingBindingOffsetFromOld -= LeadingBinding.OffsetAlongLeadingAxis;
                }
                else
                {
                    LeadingBindingChangeHandler.NewLeadingBindingOffsetFromOld += LeadingBinding.OffsetAlongLeadingAxis;
                }
            }

            // The reverse flag is only ever set here; clearing it is left to
            // LeadingBindingChangeHandler.Reset.
            if (!LeadingBinding.AreDirectionsSameWithPermanentBinding)
            {
                LeadingBindingChangeHandler.NewLeadingBindingReverseFromOld = true;
            }

            return true;
        }

        /// <summary>
        /// Demotes the named leader by promoting the first trailing binding that can become
        /// leading. A trailing candidate returns true unchanged; a missing candidate, or no
        /// suitable replacement, returns false.
        /// </summary>
        public bool MakeBindingTrailing(WheelEntity ownerCandidate, int ownerCandidateId, BindingPosition ownerCandidatePosition)
        {
            WheelBinding FindSuitableBiding()
            {
                return TrailingBindings.Where(it => it.CanBindingBecomeLeading).FirstOrDefault();
            }

            BindingAddress address = GetBindingAddressByItemData(ownerCandidate, ownerCandidateId, ownerCandidatePosition);
            if (!address.DoesExist)
                return false;

            if (!address.IsLeadingBinding)
                return true;

            if (TrailingBindings.Count == 0)
                return false;

            WheelBinding newLeadingBinding = FindSuitableBiding();
            if (newLeadingBinding == null)
                return false;

            // The promotion moves the former leader, the candidate, to the end of
            // TrailingBindings.
            return MakeBindingLeading(newLeadingBinding.Owner, newLeadingBinding.OwnerId, newLeadingBinding.BindingPosition);
        }

        /// <summary>
        /// Matches the leader on owner, owner id and position; false when there is no leader.
        /// </summary>
        public bool IsLeadingBinding(WheelEntity ownerCandidate, int ownerCandidateId, BindingPosition ownerCandidateposition)
        {
            if (LeadingBinding == null)
                return false;

            if (ownerCandidate == LeadingBinding.Owner && ownerCandidateId == LeadingBinding.OwnerId && ownerCandidateposition == LeadingBinding.BindingPosition)
                return true;

            return false;
        }

        /// <summary>
        /// Also requires the owner's step id to match.
        /// </summary>
        public bool IsLeadingBinding(WheelEntity ownerCandidate, int ownerCandidateId, int ownerCandidateStepId, BindingPosition ownerCandidateposition)
        {
            if (LeadingBinding == null)
                return false;

            if (ownerCandidate == LeadingBinding.Owner && ownerCandidateId == LeadingBinding.OwnerId && ownerCandidateStepId == LeadingBinding.OwnerStepId && ownerCandidateposition == LeadingBinding.BindingPosition)
                return true;

            return false;
        }

        /// <summary>
        /// HasLeadingBinding here is the WheelBindingMaster override, so the leader is touched only
        /// when it exists.
        /// </summary>
        public void SetBindingsAsNotTemporary()
        {
            if(HasLeadingBinding())
            {
                LeadingBinding.IsBindingTemporary = false;
            }
            foreach(WheelBinding el in TrailingBindings)
            {
                el.IsBindingTemporary = false;
            }
        }

        public void AddOffsetXForAllBindings(double offset)
        {
            if (LeadingBinding != null)
            {
                LeadingBinding.OffsetX -= offset;
            }
            foreach (WheelBinding el in TrailingBindings)
            {
                el.OffsetX = 0;
            }
        }

        /// <summary>
        /// Adds the same angle to the leader and to every trailing binding.
        /// </summary>
        public void AddRotationForAllBindings(double angle)
        {
            if (LeadingBinding != null)
            {
                LeadingBinding.RotationAngleWithPermanentBinding += angle;
            }
            foreach (WheelBinding el in TrailingBindings)
            {
                el.RotationAngleWithPermanentBinding += angle;
            }
        }

        /// <summary>
        /// Flips the direction flag of every binding, so calling it twice restores the original
        /// state.
        /// </summary>
        public void AddReverseForAllBindings()
        {
            if (LeadingBinding != null)
            {
                LeadingBinding.AreDirectionsSameWithPermanentBinding = !LeadingBinding.AreDirectionsSameWithPermanentBinding;
            }
            foreach (WheelBinding el in TrailingBindings)
            {
                el.AreDirectionsSameWithPermanentBinding = !el.AreDirectionsSameWithPermanentBinding;
            }
        }

        /// <summary>
        /// OwnerIndex is a position in the input's hub or rim list and OwnerId a stable id; each
        /// stale index is replaced by the current position of that id, or -1 if the id is gone.
        /// </summary>
        public void UpdateBindingIndexes(WheelInput input)
        {
            if (LeadingBinding != null)
            {
                if (!IsIndexCorrect(input, LeadingBinding.Owner, LeadingBinding.OwnerId, LeadingBinding.OwnerIndex))
                {
                    LeadingBinding.OwnerIndex = GetNewIndex(input, LeadingBinding.Owner, LeadingBinding.OwnerId);
                }
            }
            for(int i = 0; i < TrailingBindings.Count; i++)
            {
                if (!IsIndexCorrect(input, TrailingBindings[i].Owner, TrailingBindings[i].OwnerId, TrailingBindings[i].OwnerIndex))
                {
                    TrailingBindings[i].OwnerIndex = GetNewIndex(input, TrailingBindings[i].Owner, TrailingBindings[i].OwnerId);
                }
            }
        }

        /// <summary>
        /// Linear search of the matching IDs list. Example: hub IDs [7, 3, 9] and id 3 give 1; an
        /// absent id, or an owner that is neither hub nor rim, gives -1.
        /// </summary>
        public int GetNewIndex(WheelInput input, WheelEntity wheelEntity, int id)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                for(int i = 0; i < input.Hub.Count; i++)
                {
                    if (input.Hub.IDs[i] == id)
                        return i;
                }
            }
            if (wheelEntity == WheelEntity.Rim)
            {
                for (int i = 0; i < input.Rim.Count; i++)
                {
                    if (input.Rim.IDs[i] == id)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// An index out of range counts as wrong, so IDs is never read outside its bounds. Example:
        /// hub IDs [7, 3, 9], id 3 and index 2 read 9, so the index is wrong.
        /// </summary>
        public bool IsIndexCorrect(WheelInput input, WheelEntity wheelEntity, int id, int index)
        {
            if (wheelEntity == WheelEntity.Hub)
            {
                if (index < 0 || index >= input.Hub.Count)
                    return false;
                return (input.Hub.IDs[index] == id);
            }
            if (wheelEntity == WheelEntity.Rim)
            {
                if (index < 0 || index >= input.Rim.Count)
                    return false;
                return (input.Rim.IDs[index] == id);
            }

            // Owners other than hub or rim always count as wrong, so UpdateBindingIndexes sets
            // their index to -1.
            return false;
        }

        /// <summary>
        /// True when the leader's object is itself its LCS, that is, both ids are equal.
        /// </summary>
        public bool IsLeadingBindingLCS()
        {
            if (LeadingBinding == null)
                return false;

            if (LeadingBinding.LCSId == LeadingBinding.ObjectId)
                return true;

            return false;
        }
    }
}
