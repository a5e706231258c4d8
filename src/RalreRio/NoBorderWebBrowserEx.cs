/*
 * Extends WebBrowserEx so that, once a document finishes loading, its MSHTML document object is
 * given this control as its IDocHostUIHandler through ICustomDoc.SetUIHandler. MSHTML then calls
 * the explicit interface methods below for context menus, host info, UI activation, borders,
 * accelerators, drag and drop, external scripting, URL translation and clipboard data. Each method
 * returns a fixed result, sets any out parameter to null or an empty string, and keeps no state
 * between calls. Of the nested HResultCodes constants, only ResultOk is read here; the S_FALSE
 * returns are written as the literal 1.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RalreRio.Win32.Com;

namespace RalreRio
{ 
    /// <summary>
    /// Answers the MSHTML host UI callbacks itself. Most callbacks return S_OK, which MSHTML reads
    /// as handled by the host, so its own default UI is not used; TranslateAccelerator,
    /// TranslateUrl and FilterDataObject return S_FALSE and leave the key, URL and data to MSHTML.
    /// </summary>
    public class NoBorderWebBrowserEx : WebBrowserEx, IDocHostUIHandler
    {

        /// <summary>
        /// Each loaded document is handed this handler; without a document nothing is handed on.
        /// </summary>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            // Document is null before any page is loaded, and the cast uses as, so a DOM object
            // that does not implement ICustomDoc gives null instead of throwing.
            ICustomDoc doc = this.Document != null ? this.Document.DomDocument as ICustomDoc : null;
            if (doc != null)
            {
                // After this call, MSHTML sends its host UI callbacks for this document to the
                // IDocHostUIHandler methods of this control.
                doc.SetUIHandler(this);
            }
        }

        int IDocHostUIHandler.ShowContextMenu(uint dwID, ref  tagPOINT pt, object pcmdtReserved, object pdispReserved)
         
        {

            // S_OK tells MSHTML that the host showed the menu itself, so no context menu appears;
            // dwID, pt and the reserved objects are not read.
            return HResultCodes.ResultOk;

        }
         
         
        int IDocHostUIHandler.GetHostInfo(ref DOCHOSTUIINFO info)
        {

            // The info structure is returned exactly as MSHTML passed it in, with no flags added.
            return HResultCodes.ResultOk;

        }

        
         
        int IDocHostUIHandler.ShowUI(int dwId, IOleInPlaceActiveObject activeObject, IOleCommandTarget commandTarget, IOleInPlaceFrame frame, IOleInPlaceUIWindow doc)
        {

            // S_OK reports the UI as shown by the host, so MSHTML does not add its own menus or
            // toolbars.
            return HResultCodes.ResultOk;

        }

        
         
        int IDocHostUIHandler.HideUI()
        {

            return HResultCodes.ResultOk;

        }

        
         
        int IDocHostUIHandler.UpdateUI()
        {

            return HResultCodes.ResultOk;

        }

        
         
        int IDocHostUIHandler.EnableModeless(bool fEnable)

        {

            return HResultCodes.ResultOk;

        }

        
         
        int IDocHostUIHandler.OnDocWindowActivate(bool fActivate)
        {

            return HResultCodes.ResultOk;


        }

        
         
        int IDocHostUIHandler.OnFrameWindowActivate(bool fActivate)

        {

            return HResultCodes.ResultOk;

        }

         
         
        int IDocHostUIHandler.ResizeBorder(ref  tagRECT rect, IOleInPlaceUIWindow doc, bool fFrameWindow)

        {

            // The border request is accepted without reserving any space.
            return HResultCodes.ResultOk;

        }

         
        int IDocHostUIHandler.TranslateAccelerator(ref tagMSG msg, ref Guid group, uint nCmdID)

        {

            // S_FALSE leaves every accelerator to MSHTML's own processing of the key.
            return 1;

        }

         
        int IDocHostUIHandler.GetOptionKeyPath(out string pbstrKey, uint dw)
        {

            pbstrKey = string.Empty;

            return HResultCodes.ResultOk;

        }

         
         
        int IDocHostUIHandler.GetDropTarget(IDropTarget pDropTarget, out IDropTarget ppDropTarget)

        {

            // The out parameter must be assigned; null here means no replacement drop target is
            // offered.
            ppDropTarget = null;

            return HResultCodes.ResultOk;

        }

         
         
        int IDocHostUIHandler.GetExternal(out object ppDispatch)

        {

            // No dispatch object is handed out, so the page's window.external has no host object
            // behind it.
            ppDispatch = null;

            return HResultCodes.ResultOk;

        }

         
         
        int IDocHostUIHandler.TranslateUrl(uint dwTranslate, string strURLIn, out string pstrURLOut)

        {

            // The out parameter must be assigned before returning; null together with 1 (S_FALSE)
            // leaves the incoming URL unchanged.
            pstrURLOut = null;

            return 1;

        }

         

        int IDocHostUIHandler.FilterDataObject(System.Runtime.InteropServices.ComTypes.IDataObject pDO, out System.Runtime.InteropServices.ComTypes.IDataObject ppDORet)
        {
            // Returning 1 with a null object keeps the data object MSHTML already has.
            ppDORet = null;

            return 1;
        }

        /// <summary>
        /// Named integer results. Several names share a value: ResultOk, ResultNoChange and
        /// ResultEmpty are all 0; ErrorNoSuchObject equals ErrorNoSuchObjectAlt;
        /// ErrorAdviseUnsupported equals ErrorNoAdvise.
        /// </summary>
        private sealed class HResultCodes
        {
            public const int ResultOk = 0;

            public const int ResultNoChange = 0;

            public const int ErrorOutOfMemory = -2147024882;

            public const int ErrorAccessDenied = -2147024891;

            public const int ErrorUnexpected = -2147418113;

            public const int FlagDefault = 4096;

            public const int ErrorInvalidArgument = -2147024809;

            public const int ResultEmpty = 0;

            public const int StateActive = 2;

            public const int StateSelected = 5;

            public const int CodeBufferLimit = 122;

            public const int ResultPending = 259;

            public const int StateTrue = 1;

            public const int ErrorAdviseUnsupported = -2147221504;

            public const int ErrorNotReady = -2147221249;

            public const int FlagHandled = 262144;

            public const int FlagPartial = 262399;

            public const int ErrorNoSuchObject = -2147221248;

            public const int ErrorNoSuchObjectAlt = -2147221248;

            public const int ErrorObjectBusy = -2147221247;

            public const int ErrorNoConnection = -2147221246;

            public const int ErrorDisconnected = -2147221245;

            public const int ErrorInvalidState = -2147221244;

            public const int ErrorAborted = -2147483638;

            public const int ErrorTimeout = -2147221120;

            public const int FlagRetry = 262528;

            public const int FlagSkipped = 262529;

            public const int FlagDeferred = 262530;

            public const int ErrorNotSupported = -2147221400;

            public const int ErrorNoAdvise = -2147221504;

            public const int ErrorNoOpen = -2147221503;

            public const int ErrorNoConnectionPoint = -2147221502;

            public const int ErrorNoLock = -2147221501;

            public const int ErrorNoRegister = -2147221500;

            public const int ErrorInvalidHandle = -2147024890;

            public const int ErrorNoSave = -2147221499;

            public const int ErrorNoDraw = -2147221498;

            public const int ErrorNoHost = -2147221497;

            public const int ErrorNoFrame = -2147221496;

            public const int ErrorNoWindow = -2147221495;

            public const int ErrorNoFocus = -2147221494;

            public const int ErrorNoSite = -2147221493;

            public const int ErrorNoPage = -2147221492;

            public const int ErrorNoMenu = -2147221491;

            public const int ErrorUnexpectedObject = -2147221490;

            public const int ErrorNotImplemented = -2147467263;

            public const int ErrorNoDrop = -2147221489;

            public const int ErrorNoData = -2147221488;

            public const int ErrorNoUrl = -2147221487;

            public const int ErrorNoScript = -2147221486;

            public const int ErrorThreadBusy = -2147417847;

            public const int ErrorNoInterface = -2147467262;

            public const int ErrorPointerInvalid = -2147467261;

            public const int ErrorAbort = -2147467260;

            public const int ErrorFail = -2147467259;

        }

    }

}
