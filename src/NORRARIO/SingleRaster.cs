namespace NORRARIO
{
    /// <summary>
    /// Empty static class with no members.
    /// </summary>
    internal static class SingleRaster
    {
    }
}
