namespace Talrelor.DALLENOR
{
	/// <summary>
	/// The page's way to its instrument: the detector's web service.
	/// </summary>
	public static class ELSDInterface
	{
		public static readonly ELSDService InstrumentControl = new ELSDService();
	}
}
