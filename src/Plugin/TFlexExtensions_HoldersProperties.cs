/*
 * Moves a single object reference between an object-select control and a reference holder, chosen
 * by isSaved. True copies the control's first selected object into the holder; false loads the
 * holder's value back into the control.
 */
using System.Linq;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal static partial class TFlexExtensions
	{
		internal static void Update<T>(this ObjectSelectControl objSelect, ProxyObjects.ReferenceHolder<T> sourceHolder, bool isSaved)
			where T : TFlex.Model.Model3D.Object3D
		{
			if (isSaved)
			{
				T selectedObj = objSelect.GetObject<T>();
				sourceHolder.SetReference(selectedObj);
			}
			else
			{
				TFlex.Model.ModelObject modelObj = sourceHolder.GetValue();
				// The cast gives null when the stored object is not a T, and SetObject then leaves
				// the control empty.
				objSelect.SetObject(modelObj as T);
			}
		}

		internal static void Update<T>(this ObjectSelectControl objSelect, int keyId, ProxyObjects.ReferenceArrayHolder<T> sourceArray, bool isSaved)
			where T : TFlex.Model.ModelObject
		{
			// keyId picks the slot in the array holder; the value read here is used only on the
			// loading branch.
			var storedObject = sourceArray.GetValue(keyId);
			if (isSaved)
				sourceArray.SetReference(objSelect.Objects.FirstOrDefault()?.ModelObject as T, keyId);
			else
				objSelect.SetObject(storedObject);
		}

		internal static void SetObject<T>(this ObjectSelectControl objSelect, T value) where T : TFlex.Model.ModelObject
		{
			// Events are suppressed while the selection is cleared and refilled, so this
			// programmatic change does not reach the change handlers.
			using (objSelect.SuppressEvents())
			{
				objSelect.Objects.Clear();
				if (value != null)
					objSelect.Objects.Add(value);
			}
		}

		internal static T GetObject<T>(this ObjectSelectControl objSelect) where T : TFlex.Model.Model3D.Object3D
		{
			return objSelect
				   .Objects
				   .FirstOrDefault()
				   ?.ModelObject as T;
		}

		internal static T GetObject<T>(this ProxyObjects.ReferenceHolder<T> holder) where T : TFlex.Model.ModelObject
		{
			return holder
					.GetValue() as T;
		}
	}
}
