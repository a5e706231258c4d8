using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RalreRio.Win32.Com
{
    /// <summary>
    /// MSHTML's host UI callbacks. Every method returns its HRESULT as is.
    /// </summary>
    [ComImport]
    [ComVisible(true)]
    [Guid("BD3F23C0-D43E-11CF-893B-00AA00BDCE1A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocHostUIHandler
    {
        [PreserveSig]
        int ShowContextMenu(uint dwID, ref tagPOINT pt, [MarshalAs(UnmanagedType.IUnknown)] object pcmdtReserved, [MarshalAs(UnmanagedType.IDispatch)] object pdispReserved);

        [PreserveSig]
        int GetHostInfo(ref DOCHOSTUIINFO info);

        [PreserveSig]
        int ShowUI(int dwId, IOleInPlaceActiveObject activeObject, IOleCommandTarget commandTarget, IOleInPlaceFrame frame, IOleInPlaceUIWindow doc);

        [PreserveSig]
        int HideUI();

        [PreserveSig]
        int UpdateUI();

        [PreserveSig]
        int EnableModeless([MarshalAs(UnmanagedType.Bool)] bool fEnable);

        [PreserveSig]
        int OnDocWindowActivate([MarshalAs(UnmanagedType.Bool)] bool fActivate);

        [PreserveSig]
        int OnFrameWindowActivate([MarshalAs(UnmanagedType.Bool)] bool fActivate);

        [PreserveSig]
        int ResizeBorder(ref tagRECT rect, IOleInPlaceUIWindow doc, [MarshalAs(UnmanagedType.Bool)] bool fFrameWindow);

        [PreserveSig]
        int TranslateAccelerator(ref tagMSG msg, ref Guid group, uint nCmdID);

        [PreserveSig]
        int GetOptionKeyPath([MarshalAs(UnmanagedType.LPWStr)] out string pbstrKey, uint dw);

        [PreserveSig]
        int GetDropTarget(IDropTarget pDropTarget, out IDropTarget ppDropTarget);

        [PreserveSig]
        int GetExternal([MarshalAs(UnmanagedType.IDispatch)] out object ppDispatch);

        [PreserveSig]
        int TranslateUrl(uint dwTranslate, [MarshalAs(UnmanagedType.LPWStr)] string strURLIn, [MarshalAs(UnmanagedType.LPWStr)] out string pstrURLOut);

        [PreserveSig]
        int FilterDataObject(System.Runtime.InteropServices.ComTypes.IDataObject pDO, out System.Runtime.InteropServices.ComTypes.IDataObject ppDORet);
    }

    /// <summary>
    /// The host's answer to GetHostInfo: its size in bytes, DOCHOSTUIFLAG bits and the
    /// DOCHOSTUIDBLCLK action.
    /// </summary>
    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct DOCHOSTUIINFO
    {
        public uint cbSize;
        public uint dwFlags;
        public uint dwDoubleClick;
        public uint dwReserved1;
        public uint dwReserved2;
    }

    /// <summary>
    /// Four 32-bit edges laid out like a native RECT.
    /// </summary>
    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct tagRECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// The OLE interfaces below are only handed through ShowUI and ResizeBorder, never called,
    /// so none declares its methods.
    /// </summary>
    [ComImport]
    [Guid("00000117-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceActiveObject
    {
    }

    [ComImport]
    [Guid("B722BCCB-4E68-101B-A2BC-00AA00404770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleCommandTarget
    {
    }

    [ComImport]
    [Guid("00000116-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceFrame
    {
    }

    [ComImport]
    [Guid("00000115-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleInPlaceUIWindow
    {
    }
}
