namespace Quatezo.IO
{
	public interface IFileInfoCollection
	{
		/// <summary>
		/// The number of entries before filtering.
		/// </summary>
		int UnfilteredCount { get; }
	}
}
