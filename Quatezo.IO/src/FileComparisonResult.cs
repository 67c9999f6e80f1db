namespace Quatezo.IO
{
    /// <summary>
    /// The combinators treat every value other than Equal as a mismatch.
    /// </summary>
    public enum FileComparisonResult
    {
        Equal,
        NotEqual
    }
}
