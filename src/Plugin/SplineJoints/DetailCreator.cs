/*
 * Saves the body of an operation as a separate part document, with a path built from the root
 * document's file path and a prefix. It then returns the 3D fragment in the root document whose
 * file path matches the new part.
 */
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.SplineJoints
{
    class DetailCreator
    {
        private readonly Operation _operation;

        internal DetailCreator(Operation operation)
        {
            _operation = operation;
        }

        /// <summary>
        /// Returns null when there is no operation, when part creation fails, or when no fragment
        /// matches the part's file name; the part document is closed once the lookup is done.
        /// </summary>
        internal Fragment3D UnloadOperationToPart(string detailPrefix)
        {
            if (_operation == null)
            {
                return null;
            }

            var root = _operation.Document;
            string fileName = FileCopyUtils.GeneratePath(root.FilePath, detailPrefix);
            var createPartOptions = new CreatePartOptions
            {
                SilentMode = true,
                Mode = CreatePartMode.Save,
                DocumentPath = fileName
            };

            Document partDocument = _operation.Body.CreatePart(createPartOptions);
            if (partDocument == null)
            {
                return null;
            }
            var fragment3D = Document3D.GetFragments3D(root).FirstOrDefault(it => it.FullFilePath == partDocument.FileName);
            partDocument.Close();
            return fragment3D;
        }
    }
}
