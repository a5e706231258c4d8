using System.Runtime.InteropServices;

namespace RalreRio.Win32.Com
{
    /// <summary>
    /// The MSHTML document's hook for the host's UI handler.
    /// </summary>
    [ComImport]
    [Guid("3050F3F0-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface ICustomDoc
    {
        [PreserveSig]
        int SetUIHandler(IDocHostUIHandler pUIHandler);
    }
}
