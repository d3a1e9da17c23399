// Stand-in for the CAD host: the automenu, the row of buttons a running command offers. Pressing a
// button sends the command its key code (see PluginCommand.PressKey).
using System.Collections.Generic;

namespace TFlex.Command
{
    public class Automenu
    {
        public Automenu(Button[] buttons)
        {
            Buttons = buttons ?? new Button[0];
        }

        public IReadOnlyList<Button> Buttons { get; }
    }

    public abstract class Button
    {
        public enum Style
        {
            Default,
            Usual = Default,
            Simple = Default,
            Available = Default,
            BLACK = Default,
            Disabled,
            Disable = Disabled,
            Unavailable = Disabled,
            Selected,
            RED,
        }

        protected Button(KeyCode code, Style style)
        {
            Code = code;
            ButtonStyle = style;
        }

        /// <summary>Key code the button sends when pressed.</summary>
        public KeyCode Code { get; }

        public Style ButtonStyle { get; }
    }

    public class DefaultButton : Button
    {
        public enum Kind
        {
            Enter,
            EnterForCurrentVariant,
            Ok,
            OK = Ok,
            OkKind = Ok,
            Cancel,
            CancelKind = Cancel,
            Escape = Cancel,
            Back,
            Up,
            Settings,
            Pallette,
            Help,
            HelpKind = Help,
        }

        public DefaultButton(Kind kind) : this(kind, StandardCode(kind), Style.Default)
        {
        }

        public DefaultButton(Kind kind, Style style) : this(kind, StandardCode(kind), style)
        {
        }

        public DefaultButton(Kind kind, KeyCode code, Style style = Style.Default) : base(code, style)
        {
            ButtonKind = kind;
        }

        public Kind ButtonKind { get; }

        private static KeyCode StandardCode(Kind kind)
        {
            switch (kind)
            {
                case Kind.Enter:
                case Kind.EnterForCurrentVariant:
                    return KeyCode.Enter;
                case Kind.Ok:
                    return KeyCode.OK;
                case Kind.Cancel:
                case Kind.Back:
                case Kind.Up:
                    return KeyCode.Escape;
                case Kind.Settings:
                case Kind.Pallette:
                    return KeyCode.SETTINGS;
                default:
                    return default(KeyCode);
            }
        }
    }

    public class SingleButton : Button
    {
        public SingleButton(int id, KeyCode code, Style style = Style.Default) : base(code, style)
        {
            Id = id;
        }

        public int Id { get; }
    }

    public class SeparatorButton : Button
    {
        public SeparatorButton() : base(default(KeyCode), Style.Default)
        {
        }
    }
}
