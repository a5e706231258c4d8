/*
 * Declares ItemRenderer, an internal class with no members.
 */
namespace RalreRio
{
    internal class ItemRenderer
    {
    }
}
