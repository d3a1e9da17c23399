using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Обработчик файлов для группы сборочных единиц
    /// </summary>
    internal class BuildingElementsGroupHandler
    {
        private readonly Document _document;
        
        /// <summary>
        /// Фрагменты преьюшки колес для зубчатой передачи.
        /// </summary>
        public List<Fragment3D> Fragments { get; }

        /// <summary>
        /// Плагины преьюшки колес для зубчатой передачи.
        /// </summary>
        public List<ExternalOperation> Operations { get; }

        public BuildingElementsGroupHandler(Document document)
        {
            _document = document;
            Fragments = new List<Fragment3D>();
            Operations = new List<ExternalOperation>();
        }

        /// <summary>
        ///  Перемещает объекты в группу сборочных единиц.
        /// </summary>
        public void MoveObjectsToFolder()
        {
            // Both fragments and operations go into the machinery group.
            // Both lists are emptied so a second call adds nothing twice.
            if (Fragments.Count > 0 || Operations.Count > 0)
            {
                // The group is fetched only when there is something to move.
                Model3DObjectGroup machineryGroup = TFlex.Gears.GeneralUtils.Utils.GetMachineryGroup(_document);
                foreach (var fragment in Fragments)
                {
                    machineryGroup.Add(fragment);
                }
                foreach (var operation in Operations)
                {
                    machineryGroup.Add(operation);
                }
                Fragments.Clear();
                Operations.Clear();
            }
        }
    }
}
