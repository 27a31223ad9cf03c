namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Values are implicit from 0 in order, so SpiralNoParameter is 13. Inserting or reordering
	/// members shifts the numbers.
	/// </summary>
	public enum CivAlignmentEntitySCSConstraintType
	{
		Undefined,
		SpiralInRadiusSpiralOut,
		SpiralLenRadiusPassPt,
		SpiralLenRadiusArcLen,
		SpiralLenRadius,
		SpiralLength,
		SpInLenSpOutLen,
		SpInAValSpOutAVal,
		Spiral1AValRadiusSpiral2AVal,
		SpiralAValRadiusPassPt,
		SpiralAValRadiusArcLen,
		SpiralAValRadius,
		SpiralAVal,
		SpiralNoParameter
	}
}
