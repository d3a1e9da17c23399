using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Key type select.
    /// </summary>
    internal class KeyTypeSelect : EnumSelectControl<KeyType>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyTypeSelect() : base(x => KeyJointNames.GetDescription(x))
        {
            // The base constructor gets only the description function, with no item list, unlike
            // the standard selectors below.
            Label = Properties.Resources.IDS_KeyJoint_Model_KeyType;
        }
    }
    /// <summary>
    /// Standard select for parallel key.
    /// </summary>
    internal class ParallelKeyStandardSelect : EnumSelectControl<StandardForParallelKey>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ParallelKeyStandardSelect() : base(x => KeyJointNames.GetDescription(x), EnumItemUtils.GetParallelKeyStandard())
        {
            // Only the standards returned by EnumItemUtils are offered, not necessarily every
            // value of the enum.
            Label = Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard;
        }
    }
    /// <summary>
    /// Standard select for tangential key.
    /// </summary>
    internal class TangentialKeyStandardSelect : EnumSelectControl<StandardForTangentialKey>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TangentialKeyStandardSelect() : base(x => KeyJointNames.GetDescription(x), EnumItemUtils.GetTangentialKeyStandard())
        {
            // The list of items comes from EnumItemUtils.GetTangentialKeyStandard.
            Label = Properties.Resources.IDS_KeyJoint_Tangential_Model_Standard;
        }
    }
    /// <summary>
    /// Standard select for cylindrical key.
    /// </summary>
    internal class CylindricalKeyStandardSelect : EnumSelectControl<StandardForCylindricalKey>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CylindricalKeyStandardSelect() : base(x => KeyJointNames.GetDescription(x), EnumItemUtils.GetCylindricalKeyStandard())
        {
            // The list of items comes from EnumItemUtils.GetCylindricalKeyStandard.
            Label = Properties.Resources.IDS_KeyJoint_Cylindrical_Model_Standard;
        }
    }
    /// <summary>
    /// Standard select for woodruff key. 
    /// </summary>
    internal class WoodruffKeyStandardSelect : EnumSelectControl<StandardForWoodruffKey>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WoodruffKeyStandardSelect() : base(x => KeyJointNames.GetDescription(x), EnumItemUtils.GetWoodruffKeyStandard())
        {
            // The list of items comes from EnumItemUtils.GetWoodruffKeyStandard.
            Label = Properties.Resources.IDS_KeyJoint_Woodruff_Model_Standard;
        }
    }
    /// <summary>
    /// Standard select for taper key.
    /// </summary>
    internal class TaperKeyStandardSelect : EnumSelectControl<StandardForTaperKey>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TaperKeyStandardSelect() : base(x => KeyJointNames.GetDescription(x), EnumItemUtils.GetTaperKeyStandard())
        {
            // The list of items comes from EnumItemUtils.GetTaperKeyStandard.
            Label = Properties.Resources.IDS_KeyJoint_Taper_Model_Standard;
        }
    }
    /// <summary>
    /// Key creation type select.
    /// </summary>
    internal class KeyCreationTypeSelect : EnumSelectControl<KeyCreationType>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public KeyCreationTypeSelect() : base(x => KeyJointNames.GetDescription(x))
        {
            // Display text for each creation type comes from KeyJointNames.GetDescription, the
            // same helper the other selectors use.
            Label = Properties.Resources.IDS_KeyJoint_Model_KeyCreationType;
        }
    }
}
