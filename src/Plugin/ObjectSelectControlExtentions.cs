using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    public static class ObjectSelectControlExtentions
    {
		/// <summary>
		/// Загружает значение из параметра.
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр.</param>
		/// <param name="save">Определяет, является ли операция операцие сохранения (<value>true</value>) или загрузки (<value>false</value>).</param>
        public static void UpdateData(this ObjectSelectControl control, ReferenceHolder parameter, bool save)
		{
            if (save)
            {
                // Only the first selected object is saved; with no selection the parameter
                // receives null.
                var modelObject = control.Objects.FirstOrDefault()?.ModelObject;
                parameter.SetValue(modelObject);

                return;
            }

            using (control.SuppressEvents())
            {
                // The list is cleared before loading, so a null reference leaves the control empty
                // instead of keeping an old selection.
                control.Objects.Clear();

                var modelObject = parameter.GetValue();
                if (modelObject != null)
                {
                    control.Objects.Add(modelObject);
                }
            }
        }

        /// <summary>
        /// Проверяет наличие объекта в удаленных, если в выбранном объекте через свойство IsUnreal был задан фиктивный объект.
        /// </summary>
        /// <param name="args">Аргументы удаления из выбранных объекта из компонентов типа <see cref="ObjectSelectControl"/>.</param>
        /// <returns>Возвращает значение <see cref="true"/>, если выбранный объект на самом деле был удален, иначе возвращает <see cref="false"/>.</returns>
        public static bool HasActuallyRemovedObjects(this ObjectSelectControlStateUpdateEventArgs args)
        {
            // The removal counts only when the first removed object holds a non-empty plain
            // object; placeholder entries give false.
            return args.HasRemovedObjects && args.RemovedObjects.Any()
                ? !args.RemovedObjects.First().PlainObject.IsEmpty
                : false;
        }

        internal static void LoadTopolReference(this ObjectSelectControl control, TopolReference topolReference)
        {
            using (control.SuppressEvents())
            {
                control.Objects.Clear();

                if (topolReference != null)
                {
                    control.Objects.Add(topolReference);
                }
            }
        }

        internal static TopolReference GetTopolReference(this ObjectSelectControl control)
        {
            // Null when nothing is selected or the first selection is not a TopolReference.
            return control.Objects.FirstOrDefault()?.ModelObject as TopolReference;
        }
    }
}
