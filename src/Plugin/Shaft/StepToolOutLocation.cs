namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Tool outlet place: the cylinder, the face end, or both.
	/// </summary>
	public enum StepToolOutLocation
	{
		Cylinder,
		FaceEnd,
		CylinderAndFaceEnd
	}
}
