/*
 * Base for file comparers that return a FileComparisonResult. Its operators build composite
 * comparers from existing ones, so comparison rules can be written as expressions.
 */
namespace Quatezo.IO
{
    public abstract class FileComparer
    {
        /// <summary>
        /// Builds the same AndFileComparer as the &amp; operator, over both operands in
        /// left-to-right order.
        /// </summary>
        public static FileComparer operator + (FileComparer x, FileComparer y)
        {
            return new AndFileComparer(new[] { x, y });
        }

        public static FileComparer operator & (FileComparer x, FileComparer y)
        {
            return new AndFileComparer(new[] { x, y });
        }

        public static FileComparer operator | (FileComparer x, FileComparer y)
        {
            return new OrFileComparer(new[] { x, y });
        }

        public static FileComparer operator ! (FileComparer x)
        {
            return new NotFileComparer(x);
        }

        public abstract FileComparisonResult Compare(IFileInfo x, IFileInfo y);
    }
}
