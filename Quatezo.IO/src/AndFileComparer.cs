namespace Quatezo.IO
{
    /// <summary>
    /// Combines comparers with a logical AND over their results.
    /// </summary>
    public class AndFileComparer : FileComparer
    {
        private readonly FileComparer[] _comparers;

        public AndFileComparer(FileComparer[] comparers)
        {
            _comparers = comparers;
        }

        /// <summary>
        /// Stops at the first comparer that is not Equal. An empty array always yields Equal.
        /// </summary>
        public override FileComparisonResult Compare(IFileInfo x, IFileInfo y)
        {
            // Equal only when every comparer says Equal.
            foreach (FileComparer comparer in _comparers)
                if (comparer.Compare(x, y) != FileComparisonResult.Equal)
                    return FileComparisonResult.NotEqual;

            return FileComparisonResult.Equal;
        }
    }
}
