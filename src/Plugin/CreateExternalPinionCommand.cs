/*
 * Registers the external-meshing variant of the single-gear creation command: it supplies its own
 * command ID and passes the external gear type to the shared base command.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Команда CreatePinion - Создание шестерни - внешнее зацепление
    /// </summary>
    class CreateExternalPinionCommand : CreatePinionCommand
    {
        public override int ID
        {
            get
            {
                return (int)Commands.CreateExternalPinion;
            }
        }

        public CreateExternalPinionCommand(LorroRex ownerPlugin, Document document)
            : base(ownerPlugin, document, GeneralUtils.Type.External)
        {
        }
    }
};
