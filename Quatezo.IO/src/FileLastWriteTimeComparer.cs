/*
 * Reports two files Equal only when their LastWriteTime values are equal with no tolerance;
 * otherwise it reports NotEqual.
 */
namespace Quatezo.IO
{
    public class FileLastWriteTimeComparer : FileComparer
    {
        public override FileComparisonResult Compare(IFileInfo x, IFileInfo y)
        {
            if (x.LastWriteTime != y.LastWriteTime)
                return FileComparisonResult.NotEqual;

            return FileComparisonResult.Equal;
        }
    }
}
