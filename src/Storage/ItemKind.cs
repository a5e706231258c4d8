namespace Storage
{
    internal enum ItemKind
    {
    }
}
