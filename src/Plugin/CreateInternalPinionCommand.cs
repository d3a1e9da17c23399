/*
 * Internal-meshing counterpart of the external command: reports its own command ID and hands the
 * internal gear type to the shared single-gear creation command.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Command Create pinion - Create pinion - internal meshing.
    /// </summary>
    class CreateInternalPinionCommand : CreatePinionCommand
    {
        public override int ID
        {
            get { return (int)Commands.CreateInternalPinion; }
        }

        public CreateInternalPinionCommand(LorroRex ownerPlugin, Document document)
            : base(ownerPlugin, document, GeneralUtils.Type.Internal)
        {
        }
    }
};
