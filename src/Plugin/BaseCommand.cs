/*
 * Base for the plugin's interactive commands. It wires the command's initialize, key and exit
 * events, builds a properties window and an automenu, and routes keyboard and header-button
 * actions to overridable hooks. Each route sets ClosedUsingHeaderButtons, which the exit handler
 * reads to decide whether document changes are cancelled. A subclass must supply the window and
 * the OK action and may override the other hooks.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	abstract class BaseCommand : BaseMachineryCommand
	{
		protected Document Document { get; }

		/// <summary>
		/// This is null if the owner is not a LorroRex, and the members that use it would then
		/// throw.
		/// </summary>
		protected LorroRex Plugin => Owner as LorroRex;

		internal bool IsSubcommand => Plugin.IsSubcommand;

		/// <summary>
		/// Получает или задает <see cref="TFlex.Model.Model3D.ExternalOperation"/> связанный с данной подкомандой управления
		/// </summary>
		public TFlex.Model.Model3D.ExternalOperation ExternalOperation { get;  protected set; }

		/// <summary>
		/// Закрыто с помощью HeaderButton-ок
		/// </summary>
		internal bool ClosedUsingHeaderButtons { get; set; }


		protected virtual PropertiesWindow.HeaderType HeaderType => PropertiesWindow.HeaderType.OkCancel;

		/// <summary>
		/// Only subscribes the three event handlers; all further setup happens in
		/// OnCommandInitialize.
		/// </summary>
		public BaseCommand(LorroRex plugin, Document document) : base(plugin)
		{
			Document = document;
			Initialize += OnCommandInitialize;
			KeyPressed += OnCommandKeyPressed;
			Exit += OnCommandExit;
		}

		protected virtual void OnCommandKeyPressed(object sender, KeyEventArgs e)
		{
			// Enter and double click clear ClosedUsingHeaderButtons, so an exit right after such a
			// selection cancels the document changes, while the other handled keys set it.
			// Ctrl+Enter follows the same sequence as the OK header button.
			switch (e.Code)
			{
				case KeyCode.Enter:
				case KeyCode.DoubleClick:
					ClosedUsingHeaderButtons = false;
					var selectedObject = e.SelectedObject;
					OnObjectSelected(selectedObject);
					ReinitAutomenuAndButtons();
					e.Handled = true;
					break;
				case KeyCode._P:
					ClosedUsingHeaderButtons = true;
					OnParametersButtonPressed();
					ReinitAutomenuAndButtons();
					e.Handled = true;
					break;
				case KeyCode.Escape:
				case KeyCode.DoubleRightClick:
					ClosedUsingHeaderButtons = true;
					OnCancel();
					ReinitAutomenuAndButtons();
					e.Handled = true;
					break;
				case KeyCode.CtrlEnter:
					ClosedUsingHeaderButtons = true;
					OnBeforeOK();
					OnOk();
					ReinitAutomenuAndButtons();
					UpdateSelection(Document);
					Document.Selection.DeselectAll();
					e.Handled = true;
					break;
			}
		}

		protected virtual void OnCommandPreInitialize(object sender, TFlex.Command.InitializeEventArgs e)
		{

		}

		/// <summary>
		/// The order is the pre-initialize hook, then the plugin is told which command entered (ID
		/// cast to Commands), then the window is built, then the automenu and header buttons are
		/// set from CanExecuteOk, and finally the selection is refreshed.
		/// </summary>
		protected virtual void OnCommandInitialize(object sender, InitializeEventArgs e)
		{
			OnCommandPreInitialize(sender, e);

			Plugin.OnCommandEnter((Commands)ID);

			RebuildPropWindow();
			ReinitAutomenuAndButtons();
			UpdateSelection(Document);
		}

		protected virtual void UpdateLabelGeneratorStateCode(int code)
		{
		}

		/// <summary>
		/// Устанавливает автоменю и перестраивает HeaderButton
		/// </summary>
		internal void ReinitAutomenuAndButtons()
		{
			UpdateHeaderButtons();
			CreateAutoMenu();
		}

		/// <summary>
		/// Пересоздает окно свойств
		/// </summary>
		internal void RebuildPropWindow()
		{
			var propertiesWindow = CreatePropertiesWindow();
			propertiesWindow.Caption = Plugin.GetCommandPrompt((Commands)ID);
			SetupPropertiewWindow(propertiesWindow);
		}

		protected abstract PropertiesWindow CreatePropertiesWindow();

		protected virtual void UpdateHeaderButtons()
		{
			// The null-conditional call skips the update when no window has been assigned.
			PropertiesWindow?.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, CanExecuteOk());
		}

		private void SetupPropertiewWindow(PropertiesWindow propertiesWindow)
		{
			// OK follows CanExecuteOk, Help and Undo are disabled and Cancel is enabled; the
			// window is stored only after the header handler is attached.
			propertiesWindow.PropertiesHeaderType = HeaderType;
			propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, CanExecuteOk());
			propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Help, false);
			propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Undo, false);
			propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Cancel, true);
			propertiesWindow.HeaderButtonPressed += OnHeaderButtonPressed;
			PropertiesWindow = propertiesWindow;
		}

		protected virtual void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
		{
			switch (e.Button)
			{
				case PropertiesWindowHeaderButton.Ok:
					ClosedUsingHeaderButtons = true;
					OnBeforeOK();
					OnOk();
					ReinitAutomenuAndButtons();
					UpdateSelection(Document);
					Document.Selection.DeselectAll();
					break;
				case PropertiesWindowHeaderButton.Cancel:
					ClosedUsingHeaderButtons = true;
					OnCancel();
					break;
			}
		}

		protected void SafeSelectObject(ModelObject obj)
		{
			if (obj != null)
				Document.Selection.Select(obj);
		}

		protected virtual void OnCommandExit(object sender, ExitEventArgs e)
		{
			// Changes are rolled back when ClosedUsingHeaderButtons is false, or when a command
			// that is not a subcommand leaves the document changing. The plugin is notified of the
			// exit in every case.
			if ((!IsSubcommand && Document.IsChanging()) || !ClosedUsingHeaderButtons)
			{
				Document.CancelChanges();
			}
			Plugin.OnCommandExit();
		}

		protected virtual void OnParametersButtonPressed()
		{
		}

		protected virtual void CreateAutoMenu()
		{
			// The Enter button bound to Ctrl+Enter is disabled whenever CanExecuteOk returns
			// false, in step with the OK header button.
			Button.Style enableCancelButtonStyle = CanExecuteOk()
				? Button.Style.Default
				: Button.Style.Disabled;

			var buttons = new List<Button>()
				{
					new DefaultButton(DefaultButton.Kind.Enter, KeyCode.CtrlEnter, enableCancelButtonStyle),
					new SeparatorButton(),
					new DefaultButton(DefaultButton.Kind.Up),
				};
			Automenu = new Automenu(buttons.ToArray());
		}

		protected virtual void OnBeforeOK()
		{

		}

		/// <summary>
		/// Разрешено-ли завершение выполнения команды по <see cref="OnOk"/>
		/// </summary>
		protected virtual bool CanExecuteOk()
		{
			// The default allows OK at all times; both the header OK button and the automenu Enter
			// button follow this result.
			return true;
		}

		protected virtual void OnCancel()
		{
			Terminate();
		}

		protected virtual void OnObjectSelected(ModelObject selectedObject)
		{
			// The Enter and double click key path calls ReinitAutomenuAndButtons once more after
			// this.
			ReinitAutomenuAndButtons();
			UpdateSelection(Document);
		}

		protected virtual void UpdateSelection(Document document)
		{
		}

		protected abstract void OnOk();
	}
}
