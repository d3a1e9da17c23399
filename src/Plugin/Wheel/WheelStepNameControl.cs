namespace TFlex.Gears.Plugin.Wheel
{
	using TFlex.Dialogs;

	/// <summary>
	/// Пользовательский элемент управления, отображающий и обрабатывающий поля составной строки
	/// </summary>
	/// <seealso cref="TFlex.Dialogs.CompoundStringControl" />
	class WheelStepNameControl : CompoundStringControl
	{
		/// <summary>
		/// Set by NameControl_TextChanged and cleared by each save that finds it set. While it is
		/// false, saving leaves the stored name untouched, so a field the user never typed in keeps
		/// its default placeholder name.
		/// </summary>
		private bool isNameInputStarted;

		/// <summary>
		/// Any text change raised through this handler counts as the start of user input. Loads
		/// therefore assign Text with events suppressed, so a programmatic assignment does not
		/// count as typing.
		/// </summary>
		public void NameControl_TextChanged(object sender, BaseEventArgs e)
		{
			isNameInputStarted = true;
		}

		/// <summary>
		/// Сохранить имя элемента
		/// </summary>
		/// <param name="elementName">Имя элемента</param>
		/// <param name="index">Индекс типоразмера</param>
		/// <param name="stepIndex">Индекс шага</param>
		internal void SaveWheelElementName(WheelEntityStepAssignedParameter<WheelElementName> elementName, int index, int stepIndex)
		{
			// The current entry is read before it is overwritten so that its PlaceHolderName
			// carries over into the replacement in both branches.
			WheelElementName elementNameTmp = elementName.Get(index, stepIndex);

			// проверка на наличие ввода
			// Если начался ввод, то считается кастомное имя, иначе считается обычное имя
			if (isNameInputStarted)
			{
				// Сохранение имени
				if (Text != string.Empty)
				{
					// Если пользователь выбрал свое имя
					isNameInputStarted = false;
					// Non-empty text replaces the stored entry and is marked user-defined, so a
					// later load shows it as the field's text instead of a placeholder.
					elementName.Set(index, stepIndex, new WheelElementName(Text, elementNameTmp.PlaceHolderName, true));
				}
				else
				{
					// Если был запущен ввод, но ничего не ввел, то возвращается обычное имя
					isNameInputStarted = false;
					// Clearing the field after typing reverts to the default. The name becomes
					// empty and IsUserDefined false, while the placeholder is kept.
					elementName.Set(index, stepIndex, new WheelElementName(string.Empty, elementNameTmp.PlaceHolderName, false));
				}
			}
		}

		/// <summary>
		/// Сохранить имя элемента
		/// </summary>
		/// <param name="elementName">элемент</param>
		internal void SaveWheelElementName(WheelElementName elementName)
		{
			// A null element is ignored, and isNameInputStarted stays set for the next save.
			if (elementName == null)
			{
				return;
			}

			// проверка на наличие ввода
			// Если начался ввод, то считается кастомное имя, иначе считается обычное имя
			if (isNameInputStarted)
			{
				// Сохранение имени
				if (Text != string.Empty)
				{
					// Если пользователь выбрал свое имя
					isNameInputStarted = false;
					elementName.Assign(new WheelElementName(Text, elementName.PlaceHolderName, true));
				}
				else
				{
					// Если был запущен ввод, но ничего не ввел, то возвращается обычное имя
					isNameInputStarted = false;
					elementName.Assign(new WheelElementName(string.Empty, elementName.PlaceHolderName, false));
				}
			}
		}

		/// <summary>
		/// Загрузить имя элемента
		/// </summary>
		/// <param name="elementName">Имя элемента</param>
		/// <param name="index">Индекс типоразмера</param>
		/// <param name="stepIndex">Индекс шага</param>
		internal void LoadWheelElementName(WheelEntityStepAssignedParameter<WheelElementName> elementName, int index, int stepIndex)
		{
			// Events are suppressed while Text is assigned, so loading a name does not set
			// isNameInputStarted. Otherwise the next save would treat the loaded value as user
			// input.
			using (SuppressEvents())
			{
				// The entry is fetched again on each access. The branches therefore see whatever
				// Get returns at that moment.
				if (elementName.Get(index, stepIndex).IsUserDefined)
				{
					Text = elementName.Get(index, stepIndex).Name;
				}
				else
				{
					// Text is cleared so the placeholder shows. Also, if the user starts typing
					// and then empties the field, a save stores the non-user-defined default.
					this.Text = string.Empty;
					this.PlaceholderText = elementName.Get(index, stepIndex).PlaceHolderName;
				}
			}
		}

		/// <summary>
		/// Загрузить имя элемента
		/// </summary>
		/// <param name="elementName">элемент</param>
		internal void LoadWheelElementName(WheelElementName elementName)
		{
			// A null element leaves the field's current text and placeholder as they are.
			if (elementName == null)
			{
				return;
			}

			// As in the indexed overload, assignments made here must not count as the start of
			// user input.
			using (SuppressEvents())
			{
				if (elementName.IsUserDefined)
				{
					Text = elementName.Name;
				}
				else
				{
					this.Text = string.Empty;
					this.PlaceholderText = elementName.PlaceHolderName;
				}
			}
		}
	}
}
