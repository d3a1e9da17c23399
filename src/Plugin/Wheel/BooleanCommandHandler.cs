/*
 * Tracks which boolean operations of a document are still wanted across a regeneration. The
 * constructor records the id of each BooleanOperation present. Callers then mark the ids they
 * reuse through UpdateCommand. DeleteUnusedCommands finally deletes every recorded operation left
 * unmarked, so all marking must finish before deletion.
 */
using System.Collections.Generic;
using TFlex.Model;
using System.Linq;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
    class BooleanCommand
    {
        public ulong Id { get; set; }
        public bool isUpdated { get; set; }
        public BooleanCommand(ulong id)
        {
            Id = id;
        }
    }
    class BooleanCommandHandler
    {
        public List<BooleanCommand> currentBooleans = new List<BooleanCommand>();
        public BooleanCommandHandler(Document document)
        {
            var booleanOperations = document.GetObjects().Where(it => it is BooleanOperation);
            foreach (var v in booleanOperations)
            {
                var boolean = (BooleanOperation)v;
                currentBooleans.Add(new BooleanCommand((ulong)boolean.ObjectId));
            }
        }
        /// <summary>
        /// Marks the first record with a matching id and returns true. It returns false for an id
        /// that was not recorded at construction, such as one for an operation created afterwards.
        /// </summary>
        public bool UpdateCommand(ulong id)
        {
            var command = currentBooleans.Where(it => it.Id == id);
            foreach(var comm in command)
            {
                comm.isUpdated = true;
                return true;
            }
            return false;
        }
        public void DeleteUnusedCommands(Document document)
        {
            var commandsToDelete = new ObjectArray();
            foreach (var command in currentBooleans.Where(it => !it.isUpdated))
            {
                var boolean = document.GetObjectById((ObjectId)command.Id) as BooleanOperation;
                commandsToDelete.Add(boolean);
            }
            document.DeleteObjects(commandsToDelete, new DeleteOptions(true));
        }
    }
}
