namespace PriviZo.AutoScale
{
    /// <summary>
    /// How a control keeps its place against its container's right edge when the form scales.
    /// </summary>
    public enum AlignStyle
    {
        NONE
    }
}
