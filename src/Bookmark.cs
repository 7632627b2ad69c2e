using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Security;
using System.Security.Permissions;

namespace AlnoNo
{
    /// <summary>
    /// Wraps one native bookmark handle. It is usable only after InternalUseOnly has supplied the
    /// wrapper and handle; until then every property and navigation call dereferences a null
    /// wrapper.
    /// </summary>
    [SecuritySafeCritical]
    public class Bookmark : IDisposable
    {
        // The Left Most Argument is a Bookmark Manager
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr m_BookmarkManager = new IntPtr(0);

        /// <summary>
        /// Toolkit handle passed as the first argument of the property get and set calls; the link
        /// setters and navigation calls do not use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr m_Toolkit               = new IntPtr(0);

        /// <summary>
        /// Native bookmark handle; zero until InternalUseOnly assigns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr m_Bookmark              = new IntPtr(0);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ToolkitWrapper m_InternalWrapper = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool   disposed = false;

        /// <summary>
        /// Placeholder handle of -1, used where a native call needs an object pointer but no real
        /// object applies.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr FakePointer = new IntPtr(-1);

        public Bookmark()
        {
            // The parameterless constructor always throws, so every instance has to come from a
            // constructor that takes a toolkit pointer.
            throw (new ArgumentException("Object must be created from Toolkit instance", "Bookmark"));
        }
        public Bookmark(IntPtr ToolkitPtr)
        {
            m_Toolkit = ToolkitPtr;
        }
        // Don't expose this to the user, it's used internally to determine
        // which toolkit is actually being referenced
        internal IntPtr GetBookmark()
        {
            return (m_Bookmark);
        }
        // Special Hack to take care of classes that don't have the Toolkit pointer
        // NOTE: Must don't don't "REAL" work here, it needs to be fast -
        // it's only
        // getting called from within low level API calls that are allocating a NEW
        // reference.
        internal void InternalUseOnly(ToolkitWrapper m_IPtr, IntPtr zField)
        {
            // All three fields are set together. The bookmark manager is read from the wrapper
            // here, so GetNext, GetPrev, GetFirst and GetParent only work after this call.
            m_InternalWrapper = m_IPtr;
            m_Bookmark        = zField;
            // Also set the Bookmark manager
            m_BookmarkManager = m_IPtr.GetBookmarkManager();
        }
        ~Bookmark()
        {
            // The finalizer passes false, so only the disposed flag changes; no native handle is
            // released here.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already run, so the finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(Boolean disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }
        /// <summary>
        /// String: Title
        /// Gets or Sets the Title field.  This is found in the Bookmark/Outlines
        /// area of the PDF.
        /// </summary>
        public String Title
        {
            // Property id 3298 selects the title. The native string is read as UTF-16, so the
            // getter and setter must keep using the same id.
            get { return (Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Bookmark, APConstants.APTK_prop_BOOKMARK_S_Title))); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Bookmark, APConstants.APTK_prop_BOOKMARK_S_Title, value); }
        }
        /// <summary>
        /// String: Color
        /// Gets/Sets the color of the Bookmark/Outline
        /// </summary>
        public String Color
        {
            // Id 3299 selects the colour. It is handled as a string in both directions, so no
            // conversion happens here.
            get { return (Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Bookmark, APConstants.APTK_prop_BOOKMARK_S_Color))); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Bookmark, APConstants.APTK_prop_BOOKMARK_S_Color, value); }
        }
        /// <summary>
        /// FontStyle: FontStyle
        /// Gets/Sets the Font style of the Bookmark/Outline
        /// </summary>
        public FontStyle FontStyle
        {
            // The native long is cast straight to FontStyle. The setter stores the enum's integer
            // value, so the flag bits round-trip unchanged.
            get { return ((FontStyle)m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Bookmark, APConstants.APTK_prop_BOOKMARK_I_Style)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_Bookmark, APConstants.APTK_prop_BOOKMARK_I_Style, Convert.ToInt32(value)); }
        }
        /// <summary>
        /// Int32: ID
        /// Gets the unique Bookmark ID
        /// </summary>
        public Int32 ID
        {
            // Read-only property: this class never sets id 3301.
            get { return (m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Bookmark, APConstants.APTK_prop_BOOKMARK_I_ID)); }
        }
        /// <summary>
        /// Gets the current bookmark (outline) page number
        /// </summary>
        public Int32 GetPageNumber()
        {
            // Reads the page number through id 3302; this class offers no setter for it.
            return (m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Bookmark, APConstants.APTK_prop_BOOKMARK_I_PageNumber));
        }
        /// <summary>
        /// Sets the current bookmark to be an Internal Link to a specific page and location.
        /// </summary>
        /// <param name="DestPage">Destination Page</param>
        /// <param name="LLX">X Coordinate of destination</param>
        /// <param name="LLY">Y coordinate of the destination</param>
        public void SetInternalLink(int DestPage, int LLX, int LLY)
        {
            // Only the bookmark handle is passed; the toolkit pointer is not part of this call.
            m_InternalWrapper.Int_APTK_SetBookmarkInternalLink(m_Bookmark, DestPage, LLX, LLY);
        }
        /// <summary>
        /// Creates a bookmark that is a link to ANOTHER pdf file.  The FileName variable
        /// is a RELATIVE path from the starting PDF file.
        /// </summary>
        /// <param name="FileName">File Name(from root), i.e. test.pdf or ..\test.pdf</param>
        /// <param name="DestPage">Destination Page Number</param>
        /// <param name="LLX">X-Coordinate destination</param>
        /// <param name="LLY">Y-Coordinate destination</param>
        public void SetExternalLink(String FileName, int DestPage, int LLX, int LLY)
        {
            // FileName is passed through as given, with no path normalisation in this method.
            m_InternalWrapper.Int_APTK_SetBookmarkExternalLink(m_Bookmark,FileName, DestPage, LLX, LLY);
        }
        /// <summary>
        /// Execute an arbitrary program.  This allows executing a CMD or EXE file on
        /// another system when aclicked on the Bookmark Link.
        /// </summary>
        public void SetLaunch(String CommandName)
        {
            // CommandName is passed to the native side unchanged.
            m_InternalWrapper.Int_APTK_SetBookmarkLaunch(m_Bookmark, CommandName);
        }
        /// <summary>
        /// Opens a WWW URL with the system default web browser.
        /// </summary>
        /// <param name="URL">URL to open</param>
        public void SetURL(String URL)
        {
            m_InternalWrapper.Int_APTK_SetBookmarkURL(m_Bookmark, URL);
        }
        ///<summary>
        /// Gets the next Bookmark after the Current Bookmark (siblings)
        ///</summary>
        public Bookmark GetNext()
        {
            // Selector 3307 picks the next sibling. The empty string and the trailing 0 are unused
            // for this lookup. A zero handle means there is no sibling, and the method returns
            // null.
            IntPtr Bkm = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, m_Bookmark, "", APConstants.APTK_prop_BOOKMARK_GetNext, 0);
            if (Bkm == (IntPtr)0)
                return (null);
            // Each call wraps the handle in a fresh object, so two calls give different objects
            // for the same native bookmark.
            Bookmark bk = new Bookmark(m_Toolkit);
            bk.InternalUseOnly(m_InternalWrapper, Bkm);
            return (bk);
        }
        ///<summary>
        /// Gets the Previous Bookmark to the Current Bookmark (siblings)
        ///</summary>
        public Bookmark GetPrev()
        {
            // Selector 3308 asks for the previous sibling; a zero handle means this is the first
            // entry.
            IntPtr Bkm = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, m_Bookmark, "", APConstants.APTK_prop_BOOKMARK_GetPrev, 0);
            if (Bkm == (IntPtr)0)
                return (null);
            Bookmark bk = new Bookmark(m_Toolkit);
            bk.InternalUseOnly(m_InternalWrapper, Bkm);
            return (bk);
        }
        ///<summary>
        /// Gets the First Child Bookmark to the Current Bookmark
        ///</summary>
        public Bookmark GetFirst()
        {
            // Selector 3309 asks for the first child; a zero handle means this bookmark has no
            // children.
            IntPtr Bkm = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, m_Bookmark, "", APConstants.APTK_prop_BOOKMARK_GetFirst, 0);
            if (Bkm == (IntPtr)0)
                return (null);
            Bookmark bk = new Bookmark(m_Toolkit);
            bk.InternalUseOnly(m_InternalWrapper, Bkm);
            return (bk);
        }
        /// <summary>
        /// Gets the current Bookmark's Parent
        /// </summary>
        public Bookmark GetParent()
        {
            // Selector 3310 asks for the parent; a zero handle means there is no parent entry.
            IntPtr Bkm = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, m_Bookmark, "", APConstants.APTK_prop_BOOKMARK_GetParent, 0);
            if (Bkm == (IntPtr)0)
                return (null);
            Bookmark bk = new Bookmark(m_Toolkit);
            bk.InternalUseOnly(m_InternalWrapper, Bkm);
            return (bk);
        }
    }
}
