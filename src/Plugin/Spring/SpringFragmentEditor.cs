/*
 * Opens the spring's fragment document from its prototype path and, inside a change scope, updates
 * it according to the spring type. Compression springs refresh their linked native operation; the
 * other types make no changes.
 */
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spring
{
	internal class SpringFragmentEditor
	{
		#region params
		private readonly MachinerySpringOperation _springOper;
		private readonly PrototypePath _path;
		private readonly EditorOptions _editorOptions;

		private Document _assembly => _editorOptions.Document;

		#endregion

		internal SpringFragmentEditor(PrototypePath path, MachinerySpringOperation springOper, EditorOptions editorOptions)
		{
			_path = path;
			_springOper = springOper;
			_editorOptions = editorOptions;
		}

		internal bool Run()
		{
			// Disposing the holder at the end of the block releases the fragment document; an
			// invalid holder makes the method return false.
			using (var holder = new DocumentHolder(_path, true))
			{
				if (!holder.IsValid)
					return false;

				Document fragmentDoc = holder.Document;

				// CompressionSpringInput.UpdateOperation writes nothing unless the document
				// reports changes in progress, so the update runs inside this scope.
				using (new DocumentChangesHolder(fragmentDoc))
				{
					switch (_springOper.Input.Type)
					{
						case SpringType.Compression:
						{
							_springOper.Input.Data.UpdateLinkedOperations(fragmentDoc);
							break;
						}
						case SpringType.Extension:
							break;
						case SpringType.Leg:
							break;
						case SpringType.Plate:
							break;
						case SpringType.Spiral:
							break;
						case SpringType.Rotation:
							break;
					}
				}
			}

			// Returns true for every type that reaches the switch, including types that changed
			// nothing.
			return true;
		}

		private void CompressionSpringHandle()
		{
		}
	}
}
