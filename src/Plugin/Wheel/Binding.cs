
/*
 * Plain data holders for wheel bindings: XYZ triples for a leading point and an axis direction,
 * addresses that locate a binding or a wheel element, a registry that maps free hub ids to hub
 * indexes, and a record of how a change of leading binding shifted offset, rotation and direction.
 */
using TFlex.Gears.Plugin.Connector.Wheel;


namespace TFlex.Gears.Plugin.Wheel
{
    public class ThreeDimentionalEntity
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// Copies the three components from other; a null other throws NullReferenceException.
        /// </summary>
        public void Assign(ThreeDimentionalEntity other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }
    }

    public class LeadingPoint : ThreeDimentionalEntity
    {
    }

    public class LeadingAxisDirection : ThreeDimentionalEntity
    {
    }

    public class BindingAddress
    {
        public bool DoesExist { get; set; }
        public bool IsLeadingBinding { get; set; }
        /// <summary>
        /// -1 means no trailing slot; the index is meaningful only when DoesExist is true and
        /// IsLeadingBinding is false.
        /// </summary>
        public int TrailingBindingIndex { get; set; } = -1;
    }

    public class ConnectedToWheelObjectAddress
    {
        public bool DoesExist { get; set; }

        // номер записи в соответсующей таблице (ступица, диск и т.д.)
        public int EntityIndex { get; set; }

        public int EntityStep { get; set; } 
        public WheelEntity WheelEntity { get; set; } = WheelEntity.Hub;
        public BindingPosition BindingPosition { get; set; }
    }

    public class WheelMaster
    {
        public System.Collections.Generic.Dictionary<int, int> HubIndexes { get; set; } = new System.Collections.Generic.Dictionary<int, int>();
        public System.Collections.Generic.Dictionary<int, int> RimIds { get; set; } = new System.Collections.Generic.Dictionary<int, int>();

        /// <summary>
        /// Returns the smallest non-negative key absent from HubIndexes, e.g. keys {0, 1, 3} give
        /// 2.
        /// </summary>
        public int GetFreeHubId()
        {
            int id = 0;

            while(true)
            {
                if (!HubIndexes.ContainsKey(id))
                {
                    return id;
                }
                id++;
            }

        }

        public void SetHubId(int hubIndex)
        {
            // Each call stores hubIndex under a fresh id, so the same index can end up under
            // several ids.
            HubIndexes.Add(GetFreeHubId(), hubIndex);
        }

        public void DeleteHubId(int hubIndex)
        {

        }

        public void GetHubIdByIndex(int hubIndex)
        {

        }
        
        public void GetHubIndexById(int hubId)
        {

        }
    }

    public class LeadingBindingChangeHandler
    {
        /// <summary>
        /// MakeBindingLeading sets the flag, offset and reverse fields when it promotes a binding;
        /// Reset returns all four to the no-change state.
        /// </summary>
        public bool IsLeadingBindingChanged { get; set; } = false;
        public double NewLeadingBindingOffsetFromOld { get; set; } = 0;
        public double NewLeadingBindingRotationFromOld { get; set; } = 0;
        public bool NewLeadingBindingReverseFromOld { get; set; } = false;

        public void Reset()
        {
            IsLeadingBindingChanged = false;
            NewLeadingBindingOffsetFromOld = 0;
            NewLeadingBindingRotationFromOld = 0;
            NewLeadingBindingReverseFromOld = false;
        }
    }
}
