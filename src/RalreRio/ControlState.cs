namespace RalreRio
{
    /// <summary>
    /// Mouse and focus state of a painted control. The values are bits, so a state can be tested
    /// with &amp;; Highlight, Highlighted and Down are other names for Hover and Pressed.
    /// </summary>
    public enum ControlState
    {
        Normal = 0,
        Hover = 1,
        Highlight = Hover,
        Highlighted = Hover,
        Pressed = 2,
        Down = Pressed,
        Focused = 4,
        Disable = 8
    }
}
