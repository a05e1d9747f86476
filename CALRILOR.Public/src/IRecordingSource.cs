namespace CALRILOR.Public
{
	/// <summary>
	/// Summary description for IRecordingSource.
	/// </summary>
	public interface IRecordingSource
	{
	}
}
