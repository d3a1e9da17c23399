/*
 * Holds GOST 1643 accuracy results: norm sets for kinematics, smooth operation, contacts and
 * diameters, plus center distance classes and backlash types for both GOST 1643 and 9178, and
 * accuracy numbers. Every property starts with a default, so an instance that was never computed
 * can still be read.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Plugin
{
	internal class GostStandardizedAccuracyAnalysisData
	{
		public Gost1643KinematicsNorm Gost1643KinematicsNorm { get; set; } = new Gost1643KinematicsNorm();
		public Gost1643SmoothOperationsNorm Gost1643SmoothOperationsNorm { get; set; } = new Gost1643SmoothOperationsNorm();
		public Gost1643ContactsNorm Gost1643ContactsNorm { get; set; } = new Gost1643ContactsNorm();
		public Gost1643DiametersNorm Gost1643DiametersNorm { get; set; } = new Gost1643DiametersNorm();

		public CenterDistanceAccuracyClassGost1643 CenterDistanceAccuracyClassGost1643 { get; set; } = CenterDistanceAccuracyClassGost1643.IV;
		public BacklashAccuracyTypeGost1643 BacklashAccuracyTypeGost1643 { get; set; } = BacklashAccuracyTypeGost1643.c;

		/// <summary>
		/// The GOST 9178 defaults match GOST 1643 in class IV and differ only in backlash type, f
		/// instead of c.
		/// </summary>
		public CenterDistanceAccuracyClassGost9178 CenterDistanceAccuracyClassGost9178 { get; set; } = CenterDistanceAccuracyClassGost9178.IV;
		public BacklashAccuracyTypeGost9178 BacklashAccuracyTypeGost9178 { get; set; } = BacklashAccuracyTypeGost9178.f;

		public StandardAccuracyNumbers StandardAccuracyNumbers { get; set; } = new StandardAccuracyNumbers();
	}
}
