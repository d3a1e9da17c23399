// Stand-in for the CAD host's dialog API (TFlex.Dialogs): a menu attached to a control (e.g. the create menu of an object selector).
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    public class Menu
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();
    }

    /// <summary>A menu entry; <see cref="SystemCommandId"/> names the host command it runs.</summary>
    public class MenuItem
    {
        public int Id { get; set; }
        public string SystemCommandId { get; set; }
    }
}
