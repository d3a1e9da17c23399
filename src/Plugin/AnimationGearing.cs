/*
 * Builds an animation assembly for a gear pair in a new document. NewInstance copies the animation
 * prototypes into the temp folder. Initialize then edits the pinion and gear fragments through 2D
 * element changers, which is skipped for racks, and creates the assembly and its external
 * operation. RecreateDocument recopies prototypes and repeats Initialize on a fresh document.
 * ShowIntersection and UpdateGearingPosition delegate to CreateGearingCmd on the current document.
 */
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	internal class AnimationGearing : BaseConstruction
	{
		/// <summary>
		/// Read by Initialize: when true, the copied prototypes are used as they are and the
		/// swept-operation removal in Delete3DOperations is skipped.
		/// </summary>
		private readonly bool _newPrototypes;

		public MaterialLoader MaterialLoader { get; private set; }
		public CalculatedGearData CalculatedGearData { get; private set; }

		internal ExternalOperation ExternalOperation => _operation;

		private AnimationGearing(GearPair pair, FragmentPaths fragmentPaths, TFlex.Plugin owner, bool newPrototypes)
		{
			_newPrototypes = newPrototypes;
			Initialize(pair, fragmentPaths, owner);
		}

		private void Initialize(GearPair pair, FragmentPaths fragmentPaths, TFlex.Plugin owner)
		{
			GearPair = pair;
			_fragmentPaths = fragmentPaths;

			if (pair.Parameters.Type != GeneralUtils.Type.Rack)
			{
				_pinion = new GearDocument(fragmentPaths.Pinion, new[] { new Animation2DElementsChanger(pair, ToothType.Pinion) });
				if (!_newPrototypes)
					Delete3DOperations(fragmentPaths.Pinion.Path);

				_gear = new GearDocument(fragmentPaths.Gear, new[] { new Animation2DElementsChanger(pair, ToothType.Gear) });
				if (!_newPrototypes)
					Delete3DOperations(fragmentPaths.Gear.Path);
			}

			Document = Application.NewDocument(false, false);
			MaterialLoader = new MaterialLoader(Document);
			CalculatedGearData = new CalculatedGearData(GearPair, MaterialLoader);

			_assemblyChanger = new AnimationAssemblyChanger(Document, GearPair, _fragmentPaths, GearingModelTypes.Model2D);
			var gearData = CalculatedGearData.GearData;
			// Intermediate parameters are assigned before the fragments and the assembly are
			// changed, so both are built from the computed values.
			GearPair.Parameters.AssignIntermediateParameters(gearData);
			if (pair.Parameters.Type != GeneralUtils.Type.Rack)
				ChangeGears(gearData);
			_assembly = new AssemblyDocument(Document, owner, pair, _assemblyChanger);
			_operation = _assembly.Create(gearData);
		}

		private void Delete3DOperations(string fragmentPath)
		{
			// Missing files are ignored. Otherwise the file is opened, only its first swept
			// operation is deleted, and it is regenerated and saved. Any exception cancels the
			// edit and skips the save, and the document is closed in either case.
			if (File.Exists(fragmentPath))
			{
				var document = Application.OpenDocument(fragmentPath, false);
				if (document != null)
				{
					try
					{
						document.BeginChanges("");
						var sweptOperation3D = document.GetSweptOperations().FirstOrDefault();
						if (sweptOperation3D != null)
							document.DeleteObjects(new ObjectArray(sweptOperation3D), new DeleteOptions(true));
						document.EndChanges(new EndChangesOptions { Regenerate = true });
						document.Save();
					}
					catch (System.Exception)
					{
						document.CancelChanges();
					}
					document.Close();
				}
			}
		}

		internal static AnimationGearing NewInstance(TFlex.Plugin owner, GearPair gearPair)
		{
			var fragmentPaths = new FragmentPaths(Path.GetTempPath());
			// Works on a new GearPair filled by Assign rather than on the caller's pair, and
			// returns null after an error message if the prototype copy fails.
			var pair = new GearPair();
			pair.Assign(gearPair);
			if (fragmentPaths.CopyPrototypes(PrototypesSourcePaths.CylindricalAnimation, pair.Parameters, BuildType3D.PinionAndGear))
				return new AnimationGearing(pair, fragmentPaths, owner, true);

			AlertUtils.ShowError(Properties.Resources.IDS_FileCopyErrorMessage);
			return null;
		}

		internal void RecreateDocument(GearPair gearPair, TFlex.Plugin owner)
		{
			var pair = new GearPair();
			pair.Assign(gearPair);
			// The old document is closed only after the copy succeeds, so on failure the current
			// animation stays as it was.
			if (_fragmentPaths.CopyPrototypes(pair.Parameters, pair.Parameters.BuildType3D, true))
			{
				Document.Close();
				Initialize(pair, _fragmentPaths, owner);
			}
			else
				AlertUtils.ShowError(Properties.Resources.IDS_FileCopyErrorMessage);
		}

		internal void ShowIntersection(GearData calculatedGearData, GearingIntersection intersection)
		{
			CreateGearingCmd.ShowIntersection(calculatedGearData, intersection, Document, GearPair);
		}

		internal void UpdateGearingPosition(GearData gearData, GearingInfo gearingInfo)
		{
			// Takes the gear ratio from the second entry of GearModelDatas, so gearData must hold
			// at least two model entries.
			CreateGearingCmd.RotateFragments(gearData.GearModelDatas[1].gearData2D.GearRatio, gearingInfo, Document, GearPair);
		}

		public override bool CanBuildPinion()
		{
			return true;
		}

		public override bool CanBuildGear()
		{
			return true;
		}
	}
}
