namespace Quatezo.IO
{
    public class NotFileComparer : FileComparer
    {
        private readonly FileComparer _comparer;

        public NotFileComparer(FileComparer comparer)
        {
            _comparer = comparer;
        }

        /// <summary>
        /// Inverts the wrapped result, so NotEqual from the inner comparer becomes Equal here.
        /// </summary>
        public override FileComparisonResult Compare(IFileInfo x, IFileInfo y)
        {
            if (_comparer.Compare(x, y) == FileComparisonResult.Equal)
                return FileComparisonResult.NotEqual;

            return FileComparisonResult.Equal;
        }
    }
}
