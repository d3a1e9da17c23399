using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// An input of an object of the plug-in that can be tied to a document variable: it gets its
    /// reference holder from the owner, follows the variable on regeneration and is copied from
    /// another input of its kind.
    /// </summary>
    public interface IInputParameter
    {
        void CreateHolder(int id, ProxyOperation owner);

        /// <summary>
        /// True when the linked variable differs from the value; with shouldRewrite the value is
        /// taken from it.
        /// </summary>
        bool Regenerate(bool shouldRewrite);

        void Assign(IInputParameter other, bool withReferences);
    }
}
