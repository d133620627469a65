namespace NORRARIO
{
    /// <summary>
    /// Static and without members, so it holds nothing and cannot be instantiated.
    /// </summary>
    static class RasterRaster
    {
    }
}
