/*
 * Builds and refreshes a spring fragment and keeps the assembly's external operation in step with
 * the spring's data. Run opens one change block on the spring's DocumentChangesHandler and calls
 * RunInternal. RunInternal first calls PrepareSpringPath, which fills SpringPath, then runs
 * SpringFragmentEditor on that path, then calls InsertInAssembly. InsertInAssembly writes the
 * spring into the external operation's volatile object. RefreshFragments repeats the path and
 * editor steps without a change block. RefreshModelData copies the assembly's constant spring into
 * the volatile one. The external operation lives in the shared EditorOptions, so whatever
 * InsertInAssembly creates stays in those options.
 */
using System;
using System.Windows.Documents;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spring
{
	internal class MachinerySpringGenerator : IProxyOperEditor
	{
		private readonly EditorOptions _options;
		/// <summary>
		/// Errors recorded here decide Run's result even when RunInternal itself returns true.
		/// </summary>
		private readonly Logger _logger;
		/// <summary>
		/// Collects the spring fragment found in PrepareSpringPath and moves it into its folder.
		/// </summary>
		private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;

		internal TFlex.Model.Document Document => _options.Document;
		/// <summary>
		/// Null when the options' proxy operation is not a MachinerySpringOperation; most methods
		/// dereference it without a check.
		/// </summary>
		internal MachinerySpringOperation Spring { get; private set; }
		/// <summary>
		/// Reads and writes through _options, so a lazily created operation is stored in the
		/// options object rather than in this generator.
		/// </summary>
		private ExternalOperation Operation
		{
			get => _options.ExternalOperation;
			set => _options.ExternalOperation = value;
		}

		/// <summary>
		/// Set only by PrepareSpringPath, which must run before a SpringFragmentEditor is built
		/// from it.
		/// </summary>
		internal PrototypePath SpringPath;

		public MachinerySpringGenerator(EditorOptions options)
		{
			_options = options;
			_buildingElementsGroupHandler = new BuildingElementsGroupHandler(_options.Document);

			_logger = new Logger(false);
			Spring = _options.ProxyOperation as MachinerySpringOperation;
		}

		/// <summary>
		/// All edits are grouped in one change block. Exceptions from RunInternal are swallowed and
		/// make the result false.
		/// </summary>
		public bool Run()
		{
			DocumentChangesHandler handler = Spring.DocumentChangeHandler;
			// With no handler there is no change block, and InsertInAssembly then returns true
			// without touching the assembly.
			handler?.BeginChanges();

			var result = true;

			try
			{
				result = RunInternal();
			}
			catch (Exception)
			{
				result = false;
			}

			// Any error logged during the run adds a general error and forces a false result.
			if (_logger.HasErrors)
			{
				_logger.LogError((int)Wheel.GeneratorErrorCode.General);
			}

			_options.ExternalOperation = Operation;
			// Closes the block opened above even when RunInternal threw, because the exception is
			// caught first.
			handler?.EndAllChanges("");

			return result && !_logger.HasErrors;
		}

		private bool RunInternal()
		{
			DocumentChangesHandler handler = Spring.DocumentChangeHandler;

			if (!PrepareSpringPath())
				return false;

			var editor = new SpringFragmentEditor(SpringPath, Spring, _options);
			// The editor's bool result is ignored, so a fragment document that fails to open does
			// not fail the run.
			editor.Run();

			if (!InsertInAssembly())
			{
				_logger.LogError((int)Wheel.GeneratorErrorCode.General);
				return false;
			}

			return true;
		}

		public bool DoCalculation()
		{
			throw new NotImplementedException();
		}

		public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
		{
		}

		public void OnBeforeCalculation()
		{
		}

		public void RefreshExternalOperation(MainProgress progress)
		{
			InsertInAssembly();
		}

		private bool InsertInAssembly()
		{
			// The assembly is only written inside an active change block; outside one this counts
			// as success with nothing done.
			if (Spring.DocumentChangeHandler?.IsChanging != true)
				return true;

			// Creates the external operation lazily on first insertion; the setter stores it in
			// _options.
			if (Operation == null)
				Operation = new ExternalOperation(Spring, Document, LorroRex.CurrentInstance);

			// Holders are initialized before DeepAssign copies Spring into the volatile object; if
			// the object is not a spring, both steps are skipped.
			var shaft = Operation.VolatileObject as MachinerySpringOperation;
			shaft?.Input.InitializeHolders(shaft);

			shaft?.DeepAssign(Spring);

			return true;
		}

		public void RefreshFragments(MainProgress progress)
		{
			if (!PrepareSpringPath())
				return;

			var editor = new SpringFragmentEditor(SpringPath, Spring, _options);
			editor.Run();
		}

		public void MoveFragmentsToFolder()
		{

		}

		public void RefreshModelData()
		{
			// Copies the constant spring into a fresh instance, marks its variables changed and
			// clears regeneration flags, then pushes that copy into the volatile object.
			// ExternalOperation must be non-null here.
			var copiedSpring = new MachinerySpringOperation();
			var springInAssembly = _options.ExternalOperation.ConstObject as MachinerySpringOperation;
			copiedSpring.DeepAssign(springInAssembly);
			copiedSpring.CheckVariablesChanged(true);
			copiedSpring.ClearRegenerationFlags();

			var shaft = _options.ExternalOperation.VolatileObject as MachinerySpringOperation;

			shaft?.Input.InitializeHolders(shaft);
			shaft?.DeepAssign(copiedSpring);

			MoveFragmentsToFolder();
		}



		#region Prototype

		internal bool PrepareSpringPath()
		{
			// Prepares the spring's own document as described by Spring.Input.SpringDocumentInfo
			// and exposes its prototype path.
			var helperCreator = new MachineryFragmentPreparerByDocumentCreation(Spring,
						Document,
						Spring.Input.SpringDocumentInfo,
						true);

			SpringPath = helperCreator.PrototypePath;

			// The fragment is looked up by id in the assembly; the cast yields null if that object
			// is not a Fragment3D.
			var fragment = Document.GetObjectById(Spring.Input.SpringDocumentInfo.FragmentId)
						as Fragment3D;

			Spring.SpringFragment.SetReference(fragment);

			_buildingElementsGroupHandler.Fragments.Add(fragment);
			_buildingElementsGroupHandler.MoveObjectsToFolder();


			// The reference and folder move above happen before success is checked, so they also
			// run when preparation failed.
			return helperCreator.IsSuccess;
		}
		#endregion
	}
}
