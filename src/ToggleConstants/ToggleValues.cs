/*
 * Names byte constants 0 and 1 for off and on states.
 */
namespace ToggleConstants
{
    internal static class ToggleValues
    {
        public const byte Off = 0;
        public const byte On = 1;
    }
}
