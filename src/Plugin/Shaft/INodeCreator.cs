using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Makes and places the 3D node to which a shaft step edge is bound.
    /// </summary>
    public interface INodeCreator
    {
        /// <summary>
        /// Finds the node with the given id, or creates it when there is none, and moves it to its
        /// place; null when the node cannot be made.
        /// </summary>
        Node3D UpdateNode(ulong id);

        /// <summary>
        /// True when the creator has what it needs to make the node.
        /// </summary>
        bool IsValid();
    }
}
