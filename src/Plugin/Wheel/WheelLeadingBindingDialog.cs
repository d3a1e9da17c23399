/*
 * Read-only group that shows the model's leading binding. It shows either a note that there is
 * none, or the bound object together with the name of the hub or rim element that owns it. The
 * display controls are disabled at construction, and each call to UpdateData switches visibility
 * and reloads them from the handler's input.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class WheelLeadingBindingDialog
	{
		internal GroupControl Parent { get; } = new GroupControl();

		public StaticTextControl ThereIsNoLeadingBinding { get; }
		internal ObjectSelectControl ObjectSelected { get; set; }
		internal WheelPartEnumerableSelectControl LeadingBindingWheelEntity { get; set; }


		internal WheelLeadingBindingDialog(DialogEvents dialogEvents)
		{
			// This note is visible only when there is no leading binding, and UpdateData shows it
			// opposite the other two controls.
			ThereIsNoLeadingBinding = Parent.Add(new StaticTextControl
			{
				Text = Resources.IDS_Wheel_ThereIsNoLeadingBinding
			});

			ObjectSelected = Parent.Add(new ObjectSelectControl
			{
				Label = Resources.IDS_Shaft_Geometry_BindingObject,
				IsRequired = false
			});
			ObjectSelected.IsEnabled = false;

			// This selector only displays one name and is disabled so it cannot be changed.
			LeadingBindingWheelEntity = Parent.Add(new WheelPartEnumerableSelectControl(WheelPart.Hub, Resources.IDS_Wheel_LeadingBindingWheelEntity));
			LeadingBindingWheelEntity.IsEnabled = false;
		}

		internal void UpdateData(WheelDialogHandler handler)
		{
			var isSaved = handler.IsSaved;
			var input = handler.Input;
			ModelObject selectedModelObject = null;

			if (input.Model.BindingMaster.HasLeadingBinding())
			{
				ThereIsNoLeadingBinding.IsVisible = false;
				ObjectSelected.IsVisible = true;
				LeadingBindingWheelEntity.IsVisible = true;

				// The object looked up by id is kept for the SetObject call at the end.
				selectedModelObject = handler.Document.GetObjectById(input.Model.BindingMaster.LeadingBinding.ObjectId);
				var index = input.Model.BindingMaster.LeadingBinding.OwnerIndex;

				string name = string.Empty;
				// Any owner other than WheelEntity.Hub reads from the rim names.
				if (input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Hub)
				{
					// An index outside the names range leaves the name empty. For example,
					// OwnerIndex 5 with three hub names shows an empty entry.
					if (Utils.InRange(index, 0, input.Hub.Names.Count))
						name = input.Hub.Names[index].GetName();
				}
				else
				{
					if (Utils.InRange(index, 0, input.Rim.Names.Count))
						name = input.Rim.Names[index].GetName();
				}

				// A one-item list loaded with index 0 makes the selector show only the owner's
				// name.
				var names = new System.Collections.Generic.List<string>();
				names.Add(name);
				LeadingBindingWheelEntity.Load(names, 0);
			}
			else
			{
				ThereIsNoLeadingBinding.IsVisible = true;
				ObjectSelected.IsVisible = false;
				LeadingBindingWheelEntity.IsVisible = false;
			}

			// This runs in both branches, and with no leading binding it receives null, which
			// clears any earlier object.
			ObjectSelected.SetObject(selectedModelObject);
		}
	}
}
