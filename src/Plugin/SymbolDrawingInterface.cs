/*
 * Builds a vertical group of controls for a symbol drawing: a single projection picker, a
 * multi-fragment picker and two toggles. It moves their state to and from
 * SymbolDrawingInterfaceData. Load fills every control with its events suppressed and then shows
 * either the fragment picker, when it holds fragments, or the different-part toggle. Save reads
 * back the projection, the selected fragment rows and both toggles. The swap toggle is shown only
 * while the different-part toggle is checked.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	internal class SymbolDrawingInterface
	{
		public GroupControl Parent { get; private set; }
		public ObjectSelectControl ProjectionSelect { get; private set; }
		public ObjectSelectControl FragmentsSelect { get; private set; }
		public ToggleControl DifferentPartInDetailToggle { get; private set; }
		public ToggleControl SwapToggle { get; private set; }

		public SymbolDrawingInterface()
		{
			Parent = new GroupControl
			{
				Orientation = GroupControlOrientation.Vertical
			};

			ProjectionSelect = Parent.Add(new ObjectSelectControl
			{
				Mode = ObjectSelectControlMode.One,
				Label = Resources.IDS_SymbolDrawing_Form_ProjectionSelect
			});

			FragmentsSelect = Parent.Add(new ObjectSelectControl
			{
				Mode = ObjectSelectControlMode.Multiple,
				Label = Resources.IDS_SymbolDrawing_Form_Fragments
			});

			DifferentPartInDetailToggle = Parent.Add(new ToggleControl
			{
				Text = Resources.IDS_SymbolDrawing_Form_DifferentPartInDetail
			});

			SwapToggle = Parent.Add(new ToggleControl
			{
				Text = Resources.IDS_SymbolDrawing_Form_Swap,
				IsVisible = false
			});

			DifferentPartInDetailToggle.CheckedChanged += OnDifferentPartInDetailToggleCheckedChanged;
		}

		private void OnDifferentPartInDetailToggleCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			// An indeterminate (null) state counts as unchecked and hides the swap toggle.
			SwapToggle.IsVisible = DifferentPartInDetailToggle.IsChecked ?? false;
			// Сбрасываем состояние если был скрыт
			if (DifferentPartInDetailToggle.IsChecked == false && SwapToggle.IsChecked == true)
			{
				// Events are suppressed so that clearing the hidden swap toggle raises no change
				// of its own.
				using (SwapToggle.SuppressEvents())
				{
					SwapToggle.IsChecked = false;
				}
			}
		}

		public void Load(SymbolDrawingInterfaceData data)
		{
			using (ProjectionSelect.SuppressEvents())
			{
				ProjectionSelect.Objects.Clear();
				if (data.Projection != null)
				{
					ProjectionSelect.Objects.Add(data.Projection);
				}
			}

			using (FragmentsSelect.SuppressEvents())
			{
				FragmentsSelect.Objects.Clear();
				foreach (var fragment in data.SelectedFragments)
				{
					FragmentsSelect.Objects.Add(fragment);
				}

				if (data.SelectedFragments.Any())
				{
					// Selects every loaded row from 0 to count minus one; for example, three
					// fragments select rows 0, 1 and 2.
					FragmentsSelect.SelectedRows.Replace(Enumerable.Range(0, data.SelectedFragments.Count).ToList());
				}
			}

			using (DifferentPartInDetailToggle.SuppressEvents())
			{
				DifferentPartInDetailToggle.IsChecked = data.DifferentPartInDetail;
			}

			using (SwapToggle.SuppressEvents())
			{
				SwapToggle.IsChecked = data.SwapPart;
				SwapToggle.IsVisible = data.DifferentPartInDetail;
			}

			// Visibility depends only on whether fragments were loaded, so the fragment picker and
			// the different-part toggle are never shown together.
			var isFragmentAllowed = FragmentsSelect.Objects.Count != 0;
			FragmentsSelect.IsVisible = isFragmentAllowed;
			DifferentPartInDetailToggle.IsVisible = !isFragmentAllowed;
		}

		public void Save(SymbolDrawingInterfaceData data)
		{
			// The projection is null when nothing is picked or when the first pick is not a
			// Projection.
			data.Projection = ProjectionSelect.Objects.FirstOrDefault()?.ModelObject as Projection;
			// Only selected rows are saved, and items with no model object or that are not a
			// Fragment3D are skipped.
			data.SelectedFragments = FragmentsSelect.SelectedRows
				.Select(row => FragmentsSelect.Objects[row])
				.Where(item => item.ModelObject != null)
				.Select(item => item.ModelObject)
				.OfType<Fragment3D>().ToList();
			data.DifferentPartInDetail = DifferentPartInDetailToggle.IsChecked ?? false;
			data.SwapPart = SwapToggle.IsChecked ?? false;
		}
	}
}
