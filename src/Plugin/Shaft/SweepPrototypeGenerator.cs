/*
 * Edits a sweep prototype fragment for a shaft by rewriting two paths in the fragment document,
 * the profile path and the sweep path, from the generator input. The base step runs first, then
 * the profile path, then the sweep path. The first step that fails stops the rest and returns
 * false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using TFlex.Gears.Plugin.Bevel;
using PipePath = TFlex.Model.Model3D.PipePath3D;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class SweepPrototypeGenerator : BaseGearFragmentEditor
	{
		#region Private Fields

		private readonly ShaftSweepGeneratorInput _input;
		private const string SweepPathAttribute = "TFLEX_GearsPlugin_SweepPath";
		private const string ProfilePathAttribute = "TFLEX_GearsPlugin_SweepProfilePath";

		#endregion Private Fields

		#region Constructors

		public SweepPrototypeGenerator(ShaftSweepGeneratorInput input) : base(input.BooleanData.PrototypeSource)
		{
			_input = input;
		}

		#endregion Constructors

		#region Protected Methods

		protected override bool SetElementsParameters()
		{
			if (!base.SetElementsParameters())
				return false;

			if (!EditPath(ProfilePathAttribute, _input.ProfilePathData))
				return false;

			if (!EditPath(SweepPathAttribute, _input.SweepPathData))
				return false;

			return true;
		}

		/// <summary>
		/// Unlike the rotation editor's copies, these also carry Rounding; they are built lazily,
		/// as the editor enumerates them.
		/// </summary>
		protected bool EditPath(string attribName, List<PipePathSegment> routeSections)
		{
			PipePath piePath = FragmentDocument.GetObjectByAttribute<PipePath>(attribName);
			var routeSectionsCopy = routeSections.Select(it => new PipePathSegment { Points = it.Points, Rounding = it.Rounding, PipePath = it.PipePath });
			var pipePathEditor = new PipePathEditor(piePath);

			return pipePathEditor.EditPath(routeSectionsCopy);
		}

		#endregion Protected Methods
	}
}
