/*
 * Keeps the bindings that attach a rolling bearing to model objects: one leading binding plus an
 * ordered list of trailing bindings. The first binding added becomes the leading one and later
 * ones are appended as trailing bindings. Each binding is found either by its ObjectId or by its
 * owner side and owner index, and these lookups give a BindingAddress that the DeleteBinding
 * overloads act on. ChangeBindingPositions refreshes every binding from the document and mirrors
 * the leading binding's point and axis into the inherited PermanentOriginBinding, while
 * RecalculateBindings computes each trailing binding from the leading binding and that permanent
 * origin binding.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RollingBearing
{
    public class RollingBearingBindingMaster : BindingMaster
    {

        /// <summary>
        /// Null until the first binding is added, and null again after it is deleted;
        /// HasLeadingBinding and IsLeadingBinding test it before use.
        /// </summary>
        public RollingBearingBinding LeadingBinding { get; set; }
        /// <summary>
        /// The constructor sets this to an empty list, so its Count can be read without a null
        /// check; Assign replaces it with a new list.
        /// </summary>
        public List<RollingBearingBinding> TrailingBindings { get; set; }

        public RollingBearingBindingMaster () : base ()
        {
            TrailingBindings = new List<RollingBearingBinding>();
        }

        public override bool HasLeadingBinding ()
        {
            return LeadingBinding != null;
        }

        public override bool HasTrailingBinding ()
        {
            return TrailingBindings.Count > 0;
        }

        /// <summary>
        /// Compares the leading binding's LCS with each trailing binding's LCS along their leading
        /// axes and returns false at the first pair not on one axis; with no trailing bindings it
        /// returns true. LeadingBinding is dereferenced, so a leading binding must exist. The
        /// lookups use "as", so an object that is not a PointsLCS reaches AreLCSsOnSameAxis as
        /// null.
        /// </summary>
        public bool AreBindingsOnSameAxis (Document document)
        {
            PointsLCS lcs0 = document.GetObjectById(LeadingBinding.LCSId) as PointsLCS;
            PointsLCS lcs1;
            foreach(RollingBearingBinding trailingBinding in TrailingBindings)
            {
                lcs1 = document.GetObjectById(trailingBinding.LCSId) as PointsLCS;
                if(!GearingAndJointHelper.AreLCSsOnSameAxis(lcs0, LeadingBinding.LeadingAxis, lcs1, trailingBinding.LeadingAxis))
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Copies the permanent origin binding and the leading binding into this instance's own
        /// objects, creating a leading binding when needed and clearing it when the source has
        /// none. The trailing list is a new List built from the source's, so adding or removing
        /// entries leaves the source list alone, but the binding objects in it are the same objects
        /// the source holds.
        /// </summary>
        public void Assign (RollingBearingBindingMaster other)
        {
            PermanentOriginBinding.Assign (other.PermanentOriginBinding);
            if (other.LeadingBinding != null)
            {
                if (LeadingBinding == null)
                {
                    LeadingBinding = new RollingBearingBinding ();
                }
                LeadingBinding.Assign (other.LeadingBinding);
            } else
            {
                LeadingBinding = null;
            }
            TrailingBindings = new List<RollingBearingBinding>(other.TrailingBindings);
        }

        #region CHANGING BINDING LIST
        /// <summary>
        /// Rejects a binding whose ObjectId is already held; otherwise stores a new
        /// RollingBearingBinding built from it rather than the caller's object. Example: adding ids
        /// 5, 7, 5 makes 5 leading and 7 trailing, and the second 5 returns false.
        /// </summary>
        public bool AddBinding (RollingBearingBinding binding)
        {
            if (!IsBindingNew (binding))
            {
                return false;
            }

            if (LeadingBinding == null)
            {
                LeadingBinding = new RollingBearingBinding (binding);
            } else
            {
                TrailingBindings.Add (new RollingBearingBinding (binding));
            }
            return true;
        }

        /// <summary>
        /// Uniqueness is by ObjectId only; owner side and owner index are not compared.
        /// </summary>
        public bool IsBindingNew (RollingBearingBinding binding)
        {
            if (LeadingBinding != null && LeadingBinding.ObjectId == binding.ObjectId)
            {
                return false;
            }
            foreach (RollingBearingBinding trailingBinding in TrailingBindings)
            {
                if (trailingBinding.ObjectId == binding.ObjectId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Matches on both owner side and owner index, checking the leading binding before the
        /// trailing ones; returns null when nothing matches, including when no bindings are held.
        /// </summary>
        public RollingBearingBinding GetBindingByItemData (RollingBearingBindingSide bearingSide, int index)
        {
            if (LeadingBinding?.Owner == bearingSide)
            {
                if (LeadingBinding?.OwnerIndex == index)
                {
                    return LeadingBinding;
                }
            }
            foreach(RollingBearingBinding trailingBinding in TrailingBindings)
            {
                if (trailingBinding.Owner == bearingSide && trailingBinding.OwnerIndex == index)
                {
                    return trailingBinding;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as GetBindingByItemData but returns a position:
        /// TrailingBindingIndex is the index in TrailingBindings, so a match on the second trailing
        /// binding gives 1. A miss gives DoesExist false.
        /// </summary>
        public BindingAddress GetBindingAddressByItemData (RollingBearingBindingSide bearingSide, int index)
        {
            if (LeadingBinding?.Owner == bearingSide)
            {
                if (LeadingBinding?.OwnerIndex == index)
                {
                    return new BindingAddress
                    {
                        DoesExist = true,
                        IsLeadingBinding = true,
                    };
                }
            }
            for (int i = 0; i < TrailingBindings.Count(); i++)
            {
                if (TrailingBindings[i].Owner == bearingSide && TrailingBindings[i].OwnerIndex == index)
                {
                    return new BindingAddress
                    {
                        DoesExist = true,
                        IsLeadingBinding = false,
                        TrailingBindingIndex = i,
                    };
                }
            }
            return new BindingAddress { DoesExist = false, IsLeadingBinding = false };
        }

        /// <summary>
        /// An object id of zero never matches. The leading binding is searched first, then the
        /// trailing bindings.
        /// </summary>
        public override BindingAddress GetBindingAddressByObjectId (ulong objectId)
        {
            if (objectId == 0)
            {
                return new BindingAddress { DoesExist = false, IsLeadingBinding = false };
            }
            if(LeadingBinding?.ObjectId == objectId)
            {
                return new BindingAddress
                {
                    DoesExist = true,
                    IsLeadingBinding = true,
                };
            }
            for (int i = 0; i < TrailingBindings.Count; i++)
            {
                if (TrailingBindings[i].ObjectId == objectId)
                {
                    return new BindingAddress
                    {
                        DoesExist = true,
                        IsLeadingBinding = false,
                        TrailingBindingIndex = i,
                    };
                }
            }
            return new BindingAddress { DoesExist = false, IsLeadingBinding = false };
        }

        /// <summary>
        /// Updates the leading binding from the document, then copies its leading point and axis
        /// direction component by component into PermanentOriginBinding and marks its directions as
        /// matching that binding. Trailing bindings are then updated in list order; the first
        /// failed Update returns false and leaves the bindings before it already updated. With no
        /// leading binding only the trailing bindings are updated.
        /// </summary>
        public override bool ChangeBindingPositions (Document document)
        {
            if (LeadingBinding != null)
            {
                if (!LeadingBinding.Update (document))
                {
                    return false;
                }
                PermanentOriginBinding.LeadingAxisDirection.X = LeadingBinding.LeadingAxisDirection.X;
                PermanentOriginBinding.LeadingAxisDirection.Y = LeadingBinding.LeadingAxisDirection.Y;
                PermanentOriginBinding.LeadingAxisDirection.Z = LeadingBinding.LeadingAxisDirection.Z;
                PermanentOriginBinding.ZeroAngleAxisDirection.X = LeadingBinding.LeadingAxisDirection.X;
                PermanentOriginBinding.ZeroAngleAxisDirection.Y = LeadingBinding.LeadingAxisDirection.Y;
                PermanentOriginBinding.ZeroAngleAxisDirection.Z = LeadingBinding.LeadingAxisDirection.Z;
                PermanentOriginBinding.LeadingPoint.X = LeadingBinding.LeadingPoint.X;
                PermanentOriginBinding.LeadingPoint.Y = LeadingBinding.LeadingPoint.Y;
                PermanentOriginBinding.LeadingPoint.Z = LeadingBinding.LeadingPoint.Z;
                LeadingBinding.AreDirectionsSameWithPermanentBinding = true;
            }

            foreach (RollingBearingBinding trailingBinding in TrailingBindings)
            {
                if (!trailingBinding.Update (document))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Recalculates each trailing binding against the leading binding and
        /// PermanentOriginBinding in list order, returning false at the first failure; with no
        /// trailing bindings it returns true.
        /// </summary>
        public override bool RecalculateBindings (Document document)
        {
            foreach (RollingBearingBinding trailingBinding in TrailingBindings)
            {
                if (!trailingBinding.Recalculate(LeadingBinding, PermanentOriginBinding))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Refuses to delete the leading binding while trailing bindings exist, since
        /// RecalculateBindings passes it to each of them. Otherwise the binding is looked up by
        /// owner side and index, and a miss still returns true without changing anything.
        /// </summary>
        public bool DeleteBinding (RollingBearingBindingSide owner, int onwerIndex)
        {
            if(TrailingBindings.Count > 0 && LeadingBinding.Owner == owner && LeadingBinding.OwnerIndex == onwerIndex)
            {
                return false;
            }
            BindingAddress bindingAdress = GetBindingAddressByItemData (owner, onwerIndex);
            return DeleteBinding (bindingAdress);
        }

        /// <summary>
        /// A leading address clears the leading binding and a trailing address removes that trailing
        /// binding; for a non-existent address nothing changes and true is still returned.
        /// </summary>
        public override bool DeleteBinding (BindingAddress bindingAddress)
        {
            if (bindingAddress == null)
            {
                return false;
            }
            if (bindingAddress.IsLeadingBinding)
            {
                LeadingBinding = null;
            }
            else if (bindingAddress.DoesExist)
            {
                // TrailingBindingIndex is set by the lookups only for trailing matches, which is
                // the case that reaches this branch.
                TrailingBindings.RemoveAt ((int)bindingAddress.TrailingBindingIndex);
            }
            return true;
        }

        /// <summary>
        /// A zero or unknown id gives a non-existent address, so nothing is deleted and true is
        /// returned.
        /// </summary>
        public override bool DeleteBinding (ulong objectId)
        {
            BindingAddress bindingAdress = GetBindingAddressByObjectId (objectId);
            return DeleteBinding (bindingAdress);
        }
        

        /// <summary>
        /// True only when a leading binding exists and both its owner side and owner index equal
        /// the candidate's.
        /// </summary>
        public bool IsLeadingBinding(RollingBearingBindingSide ownerCandidate, int ownerCandidateIndex)
        {
            if(LeadingBinding == null)
            {
                return false;
            }
            if(ownerCandidate == LeadingBinding.Owner && ownerCandidateIndex == LeadingBinding.OwnerIndex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the leading binding's ObjectId equals its LCSId, meaning the bound object is
        /// that LCS itself; false when there is no leading binding.
        /// </summary>
        public bool IsLeadingBIndingLCS()
        {
            if(!HasLeadingBinding())
            {
                return false;
            }
            return LeadingBinding.ObjectId == LeadingBinding.LCSId;
        }
        #endregion
    }
}
