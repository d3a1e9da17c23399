/*
 * Name input that writes a wheel element name only after the user has typed. Loading a name is not
 * counted as typing.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class WheelNameControl : CompoundStringControl
	{
		private bool isNameInputStarted;

		/// <summary>
		/// This handler is the only place the flag is set, so the owner must attach it to the
		/// text-changed event.
		/// </summary>
		public void NameControl_TextChanged(object sender, BaseEventArgs e)
		{
			isNameInputStarted = true;
		}

		internal void SaveWheelElementName(WheelElementName elementName)
		{
			if (elementName == null)
				return;

			if (isNameInputStarted)
			{
				// Non-empty text becomes a user-defined name. Clearing the text drops the custom
				// name and marks it as not user-defined.
				if (Text != string.Empty)
				{
					elementName.Name = Text;
					elementName.IsUserDefined = true;
				}
				else
				{
					elementName.Name = string.Empty;
					elementName.IsUserDefined = false;
				}

				// The flag is reset so that a later save without new typing leaves the element
				// untouched.
				isNameInputStarted = false;
			}
		}

		internal void LoadWheelElementName(WheelElementName elementName)
		{
			if (elementName == null)
				return;

			// Events are suppressed so that setting Text here does not mark input as started.
			using (SuppressEvents())
			{
				if (elementName.IsUserDefined)
					Text = elementName.Name;
				else
				{
					// A name that is not user-defined shows as an empty box with the placeholder
					// name as hint.
					Text = string.Empty;
					PlaceholderText = elementName.PlaceHolderName;
				}
			}
		}
	}
}
