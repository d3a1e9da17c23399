/*
 * A composite key of five integers with value equality, so that equal field sets act as the same
 * key in a dictionary or hash set.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelParameterKey
    {
        public int Code { get; set; }
        public int WheelEntity { get; set; }
        public int EntityId { get; set; }
        public int StepId { get; set; }
        public int Location { get; set; }
        /// <summary>
        /// The parameterless constructor leaves all five fields at zero, and the settable
        /// properties are filled in afterwards.
        /// </summary>
        public WheelParameterKey()
        { }
        public WheelParameterKey(
            int code,
            int wheelEntity,
            int entityId,
            int stepId,
            int location)
        {
            Code = code;
            WheelEntity = wheelEntity;
            EntityId = entityId;
            StepId = stepId;
            Location = location;
        }
        /// <summary>
        /// Two keys are equal only when all five fields match; null, or an object of another type,
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is WheelParameterKey autoKeys)) return false;
            return
                Code == autoKeys.Code &&
                WheelEntity == autoKeys.WheelEntity &&
                EntityId == autoKeys.EntityId &&
                StepId == autoKeys.StepId &&
                Location == autoKeys.Location;
        }

        /// <summary>
        /// XOR keeps equal keys hashing alike but lets different keys collide. For example, Code 1
        /// with WheelEntity 2 and Code 2 with WheelEntity 1, with the other fields equal, both give
        /// 3, and Equals then separates them. Changing a field while the key is stored in a hash
        /// collection changes its hash, so lookups no longer find it.
        /// </summary>
        public override int GetHashCode()
        {
            return
                Code.GetHashCode() ^
                WheelEntity.GetHashCode() ^
                EntityId.GetHashCode() ^
                StepId.GetHashCode() ^
                Location.GetHashCode();
        }

    }
}
