namespace Quatezo.IO
{
	/// <summary>
	/// A condition an entry must meet to be selected.
	/// </summary>
	public abstract class SearchCondition
	{
		public abstract bool Matches(IFileInfo file);
	}
}
