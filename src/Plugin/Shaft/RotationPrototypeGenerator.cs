/*
 * Edits a rotation prototype fragment for a shaft by rewriting the profile path found in the
 * fragment document. The constructor hands the prototype source to the base editor.
 * SetElementsParameters runs the base step first and then replaces the path's segments with copies
 * of the input segments.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model.Model3D;
using PipePath = TFlex.Model.Model3D.PipePath3D;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class RotationPrototypeGenerator : BaseGearFragmentEditor
	{
		#region Private Fields
		
		private readonly ShaftRotationGeneratorInput _input;
		private const string ProfilePathAttribute = "TFLEX_GearsPlugin_RotationProfilePath";
		private const string RotationAttribute = "TFLEX_GearsPlugin_RotationProfilePath";

		#endregion Private Fields

		#region Constructors

		public RotationPrototypeGenerator(ShaftRotationGeneratorInput input) : base(input.BooleanData.PrototypeSource)
		{
			_input = input;
		}

		#endregion Constructors

		protected override bool SetElementsParameters()
		{
			if (!base.SetElementsParameters())
				return false;

			if (!EditPath(ProfilePathAttribute, _input.PipePathData))
				return false;

			return true;
		}

		/// <summary>
		/// The copies carry Points and PipePath only, and they are built lazily, at the point where
		/// the editor enumerates them.
		/// </summary>
		protected bool EditPath(string attribName, List<PipePathSegment> routeSections)
		{
			PipePath piePath = FragmentDocument.GetObjectByAttribute<PipePath>(attribName);
			var routeSectionsCopy = routeSections.Select(it => new PipePathSegment { Points = it.Points, PipePath = it.PipePath });
			var pipePathEditor = new PipePathEditor(piePath);

			return pipePathEditor.EditPath(routeSectionsCopy);
		}

		/// <summary>
		/// Only checks that a Rotation with the given attribute exists; it changes nothing.
		/// </summary>
		private bool EditRotation(string attribName)
		{
			var Rot3D = FragmentDocument.GetObjectByAttribute<Rotation>(attribName);
			if (Rot3D == null)
				return false;
			return true;
		}
	}
}
