namespace RalreRio
{
    /// <summary>
    /// Skin styles: Default and Styler choose the renderer's colour table; Rgb and Color are the
    /// picker's and the skinned controls' own styles.
    /// </summary>
    public enum SkinStyle
    {
        Default,
        Styler,
        Rgb,
        Color
    }

    /// <summary>
    /// Keys of the colours a colour table can be asked for by name.
    /// </summary>
    public enum SkinColorTable
    {
        BaseColor
    }

    /// <summary>
    /// Which corners of a rectangle are rounded.
    /// </summary>
    public enum RoundStyle
    {
        None = 0,
        All = 1,
        Left = 2,
        Right = 3,
        Top = 4,
        Bottom = 5
    }
}
