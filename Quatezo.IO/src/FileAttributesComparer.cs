/*
 * Reports two files Equal only when their attribute values match exactly; otherwise it reports
 * NotEqual.
 */
namespace Quatezo.IO
{
    public class FileAttributesComparer : FileComparer
    {
        public override FileComparisonResult Compare(IFileInfo x, IFileInfo y)
        {
            if (x.Attributes != y.Attributes)
                return FileComparisonResult.NotEqual;

            return FileComparisonResult.Equal;
        }
    }
}
