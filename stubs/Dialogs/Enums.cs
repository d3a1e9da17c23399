// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the enumerations the plug-in's dialogs use.
// Names are the ones the plug-in calls; names that mean the same state share one value.
using System;

namespace TFlex.Dialogs
{
    /// <summary>State of a check box or of a control's lock toggle (checked = the value is fixed by the user).</summary>
    public enum CheckState
    {
        Unchecked = 0,
        UnChecked = Unchecked,
        Uncheck = Unchecked,
        IsUnchecked = Unchecked,
        Off = Unchecked,
        False = Unchecked,
        Unlocked = Unchecked,
        Normal = Unchecked,
        Hidden = Unchecked,
        Undefined = Unchecked,
        Checked = 1,
        IsChecked = Checked,
        On = Checked,
        True = Checked,
        Locked = Checked,
        Visible = Checked,
    }

    /// <summary>Whether a tool of a control (its lock toggle, a create button, ...) is shown.</summary>
    public enum ToolVisibility
    {
        Hidden = 0,
        Hide = Hidden,
        Invisible = Hidden,
        NotVisible = Hidden,
        AlwaysInvisible = Hidden,
        Never = Hidden,
        None = Hidden,
        Disable = Hidden,
        Disabled = Hidden,
        Unavailable = Hidden,
        Visible = 1,
        AlwaysVisible = Visible,
        Always = Visible,
        Enable = Visible,
        Enabled = Visible,
        On = Visible,
        Available = Visible,
        Allowed = Visible,
        LockVisible = Visible,
        ShowLockButton = Visible,
        Auto = 2,
        Automatic = Auto,
        Unspecified = Auto,
        Normal = Auto,
        AboveVisible,
        All,
        Both,
        Button,
        CheckOut,
        DoesntAffect,
        Expanded,
        ExpandedView,
        HelpVisible,
        Immediately,
        InLock,
        LastReadOnly,
        Locked,
        Menu,
        NoChanges,
        OnlyCurrentObject,
        Optional,
        ReadOnly,
        Required,
        SelectionMenu,
        ToolTip,
        WhenLocked,
    }

    /// <summary>How a control's lock toggle acts on the control.</summary>
    public enum ControlLockBehavior
    {
        None = 0,
        Nothing = None,
        Auto,
        AllExceptCurrent,
        AlterNextControlVisibility,
        AutoAssign,
        BetweenValueAndDefault,
        Checkbox,
        ClearOnLock,
        ClickOrVariableChange,
        ColorText,
        ControlledByLock,
        Controlling,
        DefaultValue,
        Disable,
        DisableTextBox,
        Everything,
        ExclusiveControl,
        Explicit,
        Extended,
        Fix,
        Fixed,
        Hide,
        HideOnlyManuallyEnabled,
        InvertLock,
        InvertState,
        Lock,
        Locked,
        LockModeVisibleOnEdit,
        LockOnly,
        LockValue,
        LockWithSiblings,
        ManualUnlock,
        Mutually,
        NotWritable,
        OnChange,
        OnlyWhenMacroEditing,
        Override,
        Permanent,
        Persistent,
        RadioButton,
        Reversed,
        ShowOnLock,
        Sibling,
        Strong,
        Switch,
        Toggle,
        Toggling,
        Uncheck,
        Unlock,
        Unlockable,
        Unlocked,
        UserControl,
        Variable,
        ViaContextMenu,
        VisibilityLockLocksDependentControlValue,
        Weak,
    }

    /// <summary>Where a control's label stands.</summary>
    public enum LabelPosition
    {
        Left = 0,
        LeftWide,
        CenterLeft,
        Top,
        OnTop = Top,
        Above = Top,
        TopLeft,
        Header,
        Right,
        Side,
        Vertical,
        Collapsed,
    }

    /// <summary>Space around a control's label.</summary>
    public enum LabelPadding
    {
        None = 0,
        Small,
        Much,
        Dynamic,
        Inside,
        Left,
        Bottom,
    }

    public enum HorizontalAlignment
    {
        Stretch = 0,
        Left,
        Center,
        Middle = Center,
        Right,
    }

    /// <summary>How a select control shows its items.</summary>
    public enum SelectControlMode
    {
        DropDownList = 0,
        DropdownList = DropDownList,
        Combo,
        Compact,
        Expanding,
        List,
        IconList,
        IconView,
        RadioButtons,
        ToolBar,
        WrapToolBar,
    }

    /// <summary>How the list of proposed values of an input control behaves.</summary>
    public enum ValueListMode
    {
        Normal = 0,
        FixedList,
        FixedOrEditableListMru,
        Editable,
        AutoHide,
        Button,
        Control,
        Labeled,
        ValueListOwnerDraw,
        ValueListWithCustomMenu,
    }

    public enum ValueListItemType
    {
        Separator = 1,
        Divider,
    }

    public enum ObjectSelectControlMode
    {
        One = 0,
        Multiple,
    }

    public enum GroupControlOrientation
    {
        Vertical = 0,
        Horizontal,
    }

    public enum GroupControlFillType
    {
        Horizontal = 0,
        Expanded,
        Maximize,
    }

    public enum ListControlSelectionMode
    {
        One = 0,
        SingleCell,
    }

    [Flags]
    public enum ListControlEditMode
    {
        Enabled = 1,
        StartOnUserContent = 2,
    }

    /// <summary>The standard buttons of a list control.</summary>
    public enum ListControlStandardButton
    {
        Insert = 0,
        InsertAfter,
        AddBefore,
        AddAfter,
        Delete,
        Remove,
        MoveUp,
        Up,
        MoveDown,
        Down,
    }

    public enum ListItemAlignment
    {
        Left = 0,
        Center,
    }

    public enum ToggleControlType
    {
        CheckBox = 0,
    }
}
