namespace NORRARIO.Tools
{
    /// <summary>
    /// Same members as NORRARIO.ToolBoxResult but a distinct type; values of the two do not convert
    /// implicitly.
    /// </summary>
    public enum ToolBoxResult
    {
        OK,
        Defaults,
        Text,
        Help,
        Cancel
    }
}
