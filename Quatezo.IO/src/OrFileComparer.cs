namespace Quatezo.IO
{
    public class OrFileComparer : FileComparer
    {
        private readonly FileComparer[] _comparers;

        public OrFileComparer(FileComparer[] comparers)
        {
            _comparers = comparers;
        }

        /// <summary>
        /// Stops at the first Equal. An empty array yields NotEqual, the opposite of
        /// AndFileComparer.
        /// </summary>
        public override FileComparisonResult Compare(IFileInfo x, IFileInfo y)
        {
            // Equal as soon as one comparer says Equal.
            foreach (FileComparer comparer in _comparers)
                if (comparer.Compare(x, y) == FileComparisonResult.Equal)
                    return FileComparisonResult.Equal;

            return FileComparisonResult.NotEqual;
        }
    }
}
