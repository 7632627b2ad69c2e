/*
 * Wraps one native toolkit instance in a managed, disposable object: most public members pass the
 * handle from ToolkitPointer to a ToolkitWrapper call, and ToolkitPointer creates the instance
 * again whenever the handle is zero. Most settings and simple actions go through generic get, set
 * and action calls keyed by an APConstants ID, with FakePointer in the second pointer slot, while
 * richer operations use dedicated wrapper calls. The bookmark, annotation, initial-view and XMP
 * objects are built on first request, cached, and handed the current wrapper; field, text and
 * explorer objects are built fresh from native pointers on each call. GarbageCollect destroys the
 * native instance and swaps in a new wrapper, so the next call starts a new instance, while
 * Dispose and the finalizer destroy it for good. Byte buffers sent in and output blocks read back
 * pass through unmanaged memory that is released before the member returns.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Reflection;

namespace AlnoNo
{
	/// <remarks/>
    [System.Security.SecuritySafeCritical]
    public class Toolkit : IDisposable
    {
        #region "Internal Vars"
        /// <summary>
        /// Holds the collection built by the most recent IntGetInputFields call. Each call assigns
        /// a brand-new InputFields here instead of updating the old one, so a collection a caller
        /// received earlier is not changed by a later scan, even though the field now points
        /// elsewhere.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InputFields m_InFields;
        /// <summary>
        /// Native instance handle, where zero means no instance exists. The constructor fills it
        /// through Initialize, GarbageCollect and Dispose(bool) set it back to zero, and
        /// ToolkitPointer calls Initialize again whenever it finds zero, so members that go through
        /// ToolkitPointer never pass a zero handle they could have refreshed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr m_Toolkit;
        /// <summary>
        /// Gateway for the native calls. GarbageCollect replaces it with a new ToolkitWrapper and
        /// Dispose(bool) sets it to null. The cached managers keep the instance they were given at
        /// creation, which is why they are disposed and dropped whenever this field is replaced.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ToolkitWrapper m_InternalWrapper;
        /// <summary>
        /// Set by Dispose(bool) so the native destroy call and the wrapper disposal run at most
        /// once, whether Dispose is called twice or the finalizer runs after an explicit Dispose.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool disposed = false;
        #endregion

        /// <summary>
        /// Passed as the second IntPtr argument of every generic property get, set and action call
        /// this class makes on the toolkit itself, right after the toolkit handle. Nothing in this
        /// class reassigns it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr FakePointer = new IntPtr(-1);

        /// <remarks/>
        public Toolkit()
        {
            // The wrapper has to exist before Initialize, because Initialize asks it for the
            // native handle. The native instance is therefore created eagerly in the constructor,
            // not on first use.
            m_InternalWrapper = new ToolkitWrapper();
            m_Toolkit = IntPtr.Zero;
            Initialize();
        }

        /// <summary>
        /// Cached child objects. Each starts null, is built by its Get... method on first request,
        /// and is set back to null by DisposeManagers; null means the next request builds a new one
        /// on the handle and wrapper current at that moment.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal XMPManager _XMPManager = null;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InitialViewInfo _InitialViewInfo = null;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AnnotationManager _AnnotationManager = null;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal BookmarkManager _BookmarkManager = null;

        /// <remarks/>
        public void Dispose()
        {
            // The managers are disposed first, while the native instance and the wrapper they were
            // given are still alive. Dispose(true) then destroys the instance and disposes the
            // wrapper.
            DisposeManagers();

            Dispose(true);
            // Dispose(true) has already released the native instance and the wrapper, so the
            // finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the child managers and drops them, so that the next Get...Manager call builds
        /// a new one on the current native instance.
        /// </summary>
        private void DisposeManagers()
        {
            if (_XMPManager != null)
            {
                _XMPManager.Dispose();
            }
            if (_InitialViewInfo != null)
            {
                _InitialViewInfo.Dispose();
            }
            if (_AnnotationManager != null)
            {
                _AnnotationManager.Dispose();
            }
            if (_BookmarkManager != null)
            {
                _BookmarkManager.Dispose();
            }
            _XMPManager = null;
            _InitialViewInfo = null;
            _AnnotationManager = null;
            _BookmarkManager = null;
        }
        /// <remarks/>
        protected virtual void Dispose(bool disposing)
        {
            // disposed is set after this block in every case, so a second Dispose or a finalizer
            // run that follows an explicit Dispose skips the block and never touches a destroyed
            // handle or a wrapper that is already null.
            if (!this.disposed)
            {
                // Destroy goes through the wrapper, so it has to run before the wrapper is
                // disposed below. A zero handle, as right after GarbageCollect with no later call,
                // needs no destroy.
                if (m_Toolkit != IntPtr.Zero)
                {
                    m_InternalWrapper.Int_APTK_Destroy(m_Toolkit);
                }
                this.m_Toolkit = IntPtr.Zero;

                // Only the explicit Dispose path disposes the wrapper. On the finalizer path other
                // managed objects may already have been finalized, so the wrapper is left alone
                // and only the reference is dropped after this block.
                if (disposing)
                {
                    // Dispose managed resources
                    m_InternalWrapper.Dispose();
                }

                m_InternalWrapper = null;
            }

            disposed = true;
        }

        private void Initialize()
        {
            // Stores whatever handle the wrapper returns without testing it. A zero result leaves
            // the toolkit without an instance, and ToolkitPointer will try Initialize again on the
            // next call that goes through it.
            m_Toolkit = m_InternalWrapper.Int_APTK_Initialize();
        }

        private void Initialize(string DllPath)
        {
            m_Toolkit = m_InternalWrapper.Int_APTK_Initialize(DllPath);
        }

        private IntPtr ToolkitPointer()
        {
            // Most members reach the native side through this check, and this is how a new
            // instance appears after GarbageCollect. That method leaves the handle at zero and a
            // fresh wrapper in place, so the next call runs Initialize on the new wrapper; for
            // example GarbageCollect() followed by Title = "x" creates a new instance and sets its
            // title.
            if (m_Toolkit == (IntPtr)0)
            {
                Initialize();
            }
            return m_Toolkit;
        }

        ~Toolkit()
        {
            // Runs only when Dispose was never called, since Dispose suppresses finalization. It
            // destroys the native instance but does not call DisposeManagers, so the cached
            // manager objects are not disposed on this path.
            Dispose(false);
        }

        /// <remarks/>
        public void GarbageCollect()
        {
            // Both conditions must hold for any teardown to happen. The handle is zero if
            // GarbageCollect already ran with no native call since, and the wrapper is null after
            // Dispose; in either case the method does nothing.
            if ((m_Toolkit != (IntPtr)0) && (m_InternalWrapper != null))
            {
                // Managers that were already handed out hold the old wrapper and native pointer,
                // so they are dropped and the next Get...Manager call builds them anew.
                DisposeManagers();
                // Destroy uses the old wrapper, so it runs before that wrapper is disposed on the
                // next line.
                m_InternalWrapper.Int_APTK_Destroy(m_Toolkit);
                
                m_InternalWrapper.Dispose();
                m_InternalWrapper = null;
                // A new wrapper is created straight away so that ToolkitPointer has something to
                // call Initialize on. Nothing in this method copies settings from the destroyed
                // instance over to the next one.
                m_InternalWrapper = new ToolkitWrapper();
                // Zero marks the handle as absent. The replacement instance is not built here but
                // on the next ToolkitPointer call, so a GarbageCollect followed by no further
                // calls costs no new native instance.
                m_Toolkit = (IntPtr)0;
            }
        }

        /// <remarks/>
        public BookmarkManager GetBookmarkManager()
        {
            // Managers are created once and cached until GarbageCollect. Each one holds the native
            // pointer and wrapper that were current when it was built.
            if (_BookmarkManager == null)
            {
                // The handle is taken through ToolkitPointer, so a bookmark manager requested
                // right after GarbageCollect is built on the newly created instance and not on the
                // destroyed one.
                _BookmarkManager = new BookmarkManager(ToolkitPointer());
                _BookmarkManager.InternalUseOnly(m_InternalWrapper);

                // This native flag is switched on each time the bookmark manager is created. Later
                // calls return the cached manager and do not set it again.
                m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_BOOKMARK_UseBookmarkManager, 1);
            }
            return _BookmarkManager;
        }

        /// <remarks/>
        public AnnotationManager GetAnnotationManager()
        {
            // Same lazy, cached pattern as GetBookmarkManager, but no native flag is set when the
            // manager is created. The constructor receives the handle and InternalUseOnly then
            // supplies the wrapper, so both come from the same generation of the toolkit.
            if (_AnnotationManager == null)
            {
                _AnnotationManager = new AnnotationManager(ToolkitPointer());
                _AnnotationManager.InternalUseOnly(m_InternalWrapper);
            }
            return _AnnotationManager;
        }

        /// <remarks/>
        public InitialViewInfo GetInitialViewInfo()
        {
            // Cached like the other managers; the handle comes through ToolkitPointer, so a first
            // request after GarbageCollect gets the freshly created instance.
            if (_InitialViewInfo == null)
            {
                _InitialViewInfo = new InitialViewInfo(ToolkitPointer());
                _InitialViewInfo.InternalUseOnly(m_InternalWrapper);
            }
            return _InitialViewInfo;
        }

        /// <remarks/>
        public XMPManager GetXMPManager()
        {
            // Cached like the other managers. A caller that keeps the returned XMPManager across
            // GarbageCollect or Dispose keeps an object that DisposeManagers has already disposed;
            // a new call here returns a new one.
            if (_XMPManager == null)
            {
                _XMPManager = new XMPManager(ToolkitPointer());
                _XMPManager.InternalUseOnly(m_InternalWrapper);
            }
            return _XMPManager;
        }

        /// <remarks/>
        public ExplorerObject Explorer
        {
            get
            {
                // Unlike the managers, a new ExplorerObject is built on every get and is not
                // cached. DisposeManagers and GarbageCollect never dispose it, and each one keeps
                // the handle and wrapper that were current at the moment of the get.
                ExplorerObject Ex = new ExplorerObject(ToolkitPointer());
                Ex.InternalUseOnly(m_InternalWrapper);
                return Ex;
            }
        }

        /// <remarks/>
        public ADuplexMode GetDuplexMode()
        {
            // The native long is cast straight to ADuplexMode. A value with no matching enum
            // member still converts and gives an unnamed enum value rather than an error.
            return (ADuplexMode)m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_IA_DuplexMode);
        }

        /// <remarks/>
        public int AddBookmarks
        {
            // Each property of this shape reads and writes one native value through the same
            // APConstants ID in both accessors. Nothing is cached on the managed side, so every
            // get is a native call and reflects changes made through other members.
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_AddBookmarks); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_AddBookmarks, value); }
        }

        /// <remarks/>
        public string Author
        {
            // String getters hand the native result of Int_APTK_GetPropertyString to ReturnString
            // for conversion. Both calls use ToolkitPointer; arguments are evaluated left to
            // right, so the first call creates the instance if needed and the second returns the
            // same handle. Setters pass the value as given, with false in the second slot.
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_Author)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_Author, value); }
        }

        /// <remarks/>
        public float BoundingBoxHeight
        {
            // The Obsolete attributes on BBHeight, BBLeft, BBTop and BBWidth point callers to
            // these four float properties, which use their own property IDs and the float
            // accessors.
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBHeight); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBHeight, value); }
        }

        /// <remarks/>
        public float BoundingBoxLeft
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBLeft); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBLeft, value); }
        }

        /// <remarks/>
        public float BoundingBoxTop
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBTop); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBTop, value); }
        }

        /// <remarks/>
        public float BoundingBoxWidth
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBWidth); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_BBWidth, value); }
        }

        /// <remarks/> 
        [Obsolete("Use BoundingBoxHeight property")]
        public short BBHeight
        {
            // Reads and writes a short-valued property under its own ID through the short
            // accessors; it does not go through BoundingBoxHeight or its ID.
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBHeight); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBHeight, value); }
        }

        /// <remarks/> 
        [Obsolete("Use BoundingBoxLeft property")]
        public short BBLeft
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBLeft); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBLeft, value); }
        }

        /// <remarks/> 
        [Obsolete("Use BoundingBoxTop property")]
        public short BBTop
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBTop); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBTop, value); }
        }

        /// <remarks/> 
        [Obsolete("Use BoundingBoxWidth property")]
        public short BBWidth
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBWidth); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_BBWidth, value); }
        }

        /// <remarks/>
        public string ClipText
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_ClipText)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_ClipText, value); }
        }

        /// <remarks/>
        public float CharSpacing
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_CharSpacing); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_CharSpacing, value); }
        }

        /// <remarks/>
        public int CompressImages
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_CompressImages); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_CompressImages, value); }
        }

        /// <remarks/>
        public string CreateDate
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_CreateDate)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_CreateDate, value); }
        }

        /// <remarks/>
        public string Creator
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_Creator)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_Creator, value); }
        }

        /// <remarks/>
        public short CurrentLogoNumber
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_CurrentLogoNumber); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_CurrentLogoNumber, value); }
        }

        /// <remarks/>
        public LinkType RemoveHyperLinks
        {
            // The LinkType value is cast to short for the native setter, and the short read back
            // is cast to LinkType. The enum members and the native property therefore share one
            // numeric encoding, with no translation table between them.
            get { return (LinkType)m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_RemoveLinks); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_RemoveLinks, (short)value); }
        }

        /// <remarks/>
        public int DebugMode
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DebugMode); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DebugMode, value); }
        }

        /// <remarks/>
        public int DoFormFormatting
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DoFormFormatting); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DoFormFormatting, value); }
        }

        /// <remarks/>
        public int DoNotDeleteImageField
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DoNotDeleteImageField); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DoNotDeleteImageField, value); }
        }

        /// <remarks/>
        public int EncryptionError
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_EncryptionError); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_EncryptionError, value); }
        }

        /// <remarks/>
        public int FingerprintOutputFile
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FingerprintOutputFile); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FingerprintOutputFile, value); }
        }

        /// <remarks/>
        public int FlattenRemainingFormFields
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FlattenRemainingFormFields); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FlattenRemainingFormFields, value); }
        }

        /// <remarks/>
        public short FormNumbering
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_FormNumbering); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_FormNumbering, value); }
        }

        /// <remarks/>
        public float HeightPrinted
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_HeightPrinted); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_HeightPrinted, value); }
        }

        /// <remarks/>
        public Byte[] ImageByteArray
        {
            set
            {
                IntPtr image;

                // The element count is the upper bound minus the lower bound plus one: for a
                // 10-byte array, 9 - 0 gives 9, then 10. An empty array gives -1 - 0 + 1 = 0, so a
                // zero-length block is allocated and passed. A null value throws at GetUpperBound
                // before any memory is allocated.
                int ByteCount = value.GetUpperBound(0) - value.GetLowerBound(0);
                ByteCount = ByteCount + 1;

                // The bytes are copied into unmanaged memory because the native call takes a raw
                // pointer and a length, and a managed array could be moved by the garbage
                // collector while it is in use.
                image = Marshal.AllocHGlobal(ByteCount);
                Marshal.Copy(value, 0, image, ByteCount);
                m_InternalWrapper.Int_APTK_SetImageMemory(ToolkitPointer(), image, ByteCount);

                // The block is released as soon as Int_APTK_SetImageMemory returns, so its
                // lifetime covers only that one call.
                Marshal.FreeHGlobal(image);
            }
        }

        /// <remarks/>
        public string ImageByteStream
        {
            set
            {
                IntPtr image;
                int ByteCount;
                // The length is measured with Encoding.Default before marshalling; for an
                // all-ASCII string such as "abc" that is 3 bytes.
                ByteCount = System.Text.Encoding.Default.GetByteCount(value);

                // The string is marshalled as ANSI (UTF-8 under Mono), and the byte count of that
                // buffer is passed as the length.
                image = Marshal.StringToHGlobalAnsi(value);
                m_InternalWrapper.Int_APTK_SetImageMemory(ToolkitPointer(), image, ByteCount);
                Marshal.FreeHGlobal(image);
            }
        }

        /// <remarks/>
        public short ImageRotation
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_ImageRotation); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_ImageRotation, value); }
        }

        /// <remarks/>
        public Byte[] InputByteArray
        {
            set
            {
                IntPtr input;

                // Same size rule and unmanaged copy as ImageByteArray, but handed to
                // Int_APTK_SetInputMemory. An empty array passes a length of 0, and the block is
                // freed once the native call returns.
                int ByteCount = value.GetUpperBound(0) - value.GetLowerBound(0);
                ByteCount = ByteCount + 1;

                input = Marshal.AllocHGlobal(ByteCount);
                Marshal.Copy(value, 0, input, ByteCount);
                m_InternalWrapper.Int_APTK_SetInputMemory(ToolkitPointer(), input, ByteCount);

                Marshal.FreeHGlobal(input);
            }
        }

        /// <remarks/>
        public string InputByteStream
        {
            set
            {
                IntPtr input;
                int ByteCount;
                // Counted with Encoding.Default and marshalled with StringToHGlobalAnsi, as in
                // ImageByteStream. StringToHGlobalAnsi appends a terminating zero byte, and
                // ByteCount does not include it.
                ByteCount = System.Text.Encoding.Default.GetByteCount(value);

                input = Marshal.StringToHGlobalAnsi(value);
                m_InternalWrapper.Int_APTK_SetInputMemory(ToolkitPointer(), input, ByteCount);
                Marshal.FreeHGlobal(input);
            }
        }

        /// <remarks/>
        public int InputCanAssemble
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanAssemble); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanAssemble, value); }
        }

        /// <remarks/>
        public int InputCanCopy
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanCopy); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanCopy, value); }
        }

        /// <remarks/>
        public int InputCanEdit
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanEdit); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanEdit, value); }
        }

        /// <remarks/>
        public int InputCanFillInFormFields
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanFillInFormFields); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanFillInFormFields, value); }
        }

        /// <remarks/>
        public int InputCanMakeAccessible
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanMakeAccessible); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanMakeAccessible, value); }
        }

        /// <remarks/>
        public int InputCanModify
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanModify); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanModify, value); }
        }

        /// <remarks/>
        public int InputCanPrint
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanPrint); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanPrint, value); }
        }

        /// <remarks/>
        public int InputCanReproduce
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanReproduce); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_InputCanReproduce, value); }
        }

        /// <remarks/>
        public int JPEGMemoryAllocationSize
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_JPEGMemoryAllocationSize); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_JPEGMemoryAllocationSize, value); }
        }

        /// <remarks/>
        public short InputKeySize
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_InputKeySize); }
            set { m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_InputKeySize, value); }
        }

        /// <remarks/>
        public string Keywords
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_Keywords)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_Keywords, value); }
        }

        /// <remarks/>
        public float MaxAutoMultiLineSize
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_MaxAutoMultiLineSize); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_MaxAutoMultiLineSize, value); }
        }

        /// <remarks/>
        public int MemoryFileAllocationSize
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_MemoryFileAllocationSize); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_MemoryFileAllocationSize, value); }
        }

        /// <remarks/>
        public string ModDate
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_ModDate)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_ModDate, value); }
        }

        /// <remarks/>
        public float MultilineSpacing
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_MultilineSpacing); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_MultilineSpacing, value); }
        }

        /// <remarks/>
        public int NeedAppearances
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_NeedAppearances); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_NeedAppearances, value); }
        }

        /// <remarks/>
        public string OutputByteStream
        {
            get
            {
                IntPtr memory;
                int size;

                // The native call returns a block pointer and reports its size through the out
                // parameter. A zero pointer means there is no output and gives an empty string,
                // not null.
                memory = m_InternalWrapper.Int_APTK_GetOutputFileMemory(ToolkitPointer(), out size);
                if (memory == (System.IntPtr)0)
                {
                    return "";
                }

                // Exactly size bytes are decoded with the ANSI code page, so bytes the code page
                // cannot represent may not come back unchanged. BinaryImage reads the same block
                // without any decoding.
                string returnString = Marshal.PtrToStringAnsi(memory, size);


                // The block came from the native call, so it is handed back through
                // Int_APTK_FreeMemory, not Marshal.FreeHGlobal, and only after the string has been
                // built from it.
                m_InternalWrapper.Int_APTK_FreeMemory(ToolkitPointer(), memory);
                return returnString;
            }
        }

        /// <remarks/>
        public int OutputLinearized
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_OutputLinearized); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_OutputLinearized, value); }
        }

        /// <remarks/>
        public bool EncryptMetadata
        {
            // Convert.ToBoolean maps any nonzero native value to true, so a stored 2 reads as
            // true. The setter writes 1 for true and 0 for false, so after setting true the raw
            // native value is 1.
            get { return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_EncryptMetadata)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_EncryptMetadata, Convert.ToInt32(value)); }
        }

        /// <remarks/>
        public void SetPDFCompression(int value)
        {
            // The value goes to the CompressedOutput ID. This class offers no matching getter for
            // it.
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_CompressedOutput, value);
        }

        /// <remarks/>
        public float OutputPageHeight
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_OutputPageHeight); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_OutputPageHeight, value); }
        }

        /// <remarks/>
        public float OutputPageWidth
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_OutputPageWidth); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_OutputPageWidth, value); }
        }

        /// <remarks/>
        public string PDFVersion
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_PDFVersion)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_PDFVersion, value); }
        }

        /// <remarks/>
        public string Producer
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_Producer)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_Producer, value); }
        }

        /// <remarks/>
        public int ReadOnlyOnMerge
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_ReadOnlyOnMerge); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_ReadOnlyOnMerge, value); }
        }

        /// <remarks/>
        public string RelatedQuerySeparator
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_RelatedQuerySeparator)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_RelatedQuerySeparator, value); }
        }

        /// <remarks/>
        public int RemoveDuplicateObjects
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_RemoveDuplicateObjects); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_RemoveDuplicateObjects, value); }
        }

        /// <remarks/>
        public bool ReuseContentStreams
        {
            // Write-only bool properties of this kind convert with Convert.ToInt32, sending 1 for
            // true and 0 for false. With no getter, the current native value cannot be read back
            // through this class.
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_ReuseContentStreams, Convert.ToInt32(value)); }
        }

        /// <remarks/>
        public bool DoNotScaleImageToPDFUnits
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DoNotScaleImageToPDFUnits, Convert.ToInt32(value)); }
        }

        /// <remarks/>
        public int SaveImagesAs
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_SaveImagesAs, value); }
        }

        /// <remarks/>
        public int FontSubstitution
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FontSubstitution); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FontSubstitution, value); }
        }

        /// <remarks/>
        public int KeepInputFileOpen
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_KeepInputFileOpen, value); }
        }

        /// <remarks/>
        public int ResolveFormFlagDiscrepancies
        {
            // The property name says Flag, but the ID written is ResolveFormFieldDiscrepancies;
            // that constant is the one to search for when tracing this setting.
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_ResolveFormFieldDiscrepancies, value); }
        }

        /// <remarks/>
        public bool DeleteFormFieldsAfterFlattening
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DeleteFormFieldsAfterFlattening, Convert.ToInt32(value)); }
        }

        /// <remarks/>
        public int ObjectThreshold
        {
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_ObjectThreshold, value);
            }
        }

        /// <remarks/>
        public int StripOutputIntents
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_StripOutputIntents, value); }
        }

        /// <remarks/>
        public int StripStructure
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_StripStructure, value); }
        }

        /// <remarks/>
        public bool TimeStamping
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_TimeStamping, Convert.ToInt32(value)); }
        }

        /// <remarks/>
        public int DisableFontCache
        {
            // Writes the FastFonts property ID. That constant, not the property name, is the one
            // to search for when tracing this setting.
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FastFonts, value); }
        }

        /// <remarks/>
        public int EmbedBase14Fonts
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_EmbedBase14Fonts, value); }
        }

        /// <remarks/>
        public int AutoRotateHeader
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_AutoRotateHeader, value); }
        }

        /// <remarks/>
        public int DeleteUnusedFonts
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_DeleteUnusedFonts, value); }
        }

        /// <remarks/>
        public void SetFlattenedFontMapping(string FontMappingFileName)
        {
            // The file name goes to the native side as a string property. This class does not
            // check that the file exists or that the string is non-empty.
            m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_FlattenedFontMapping, FontMappingFileName);
        }

        /// <remarks/>
        public string TrustedServerURL
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_I_TrustedServerURL, value); }
        }

        /// <remarks/>
        public string RuntimeKey
        {
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_I_RunTimeKey, value); }
        }

        /// <remarks/>
        public int RemoveWhiteSpace
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_RemoveWhiteSpace); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_RemoveWhiteSpace, value); }
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public string SetInputBookmark
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_SetInputBookmark)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_SetInputBookmark, value); }
        }

        /// <remarks/>
        public int SpecialFlags
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_SpecialFlags); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_SpecialFlags, value); }
        }

        /// <remarks/>
        public string Subject
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_Subject)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_Subject, value); }
        }

        /// <remarks/>
        public int SubsetFonts
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_SubsetFonts); }
            set { m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_SubsetFonts, value); }
        }

        /// <remarks/>
        public string Title
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_Title)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_Title, value); }
        }

        /// <remarks/>
        public string ToolkitVersion
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_ToolkitVersion)); }
            set { m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_ToolkitVersion, value); }
        }

        /// <remarks/>
        public float WordSpacing
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_WordSpacing); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_WordSpacing, value); }
        }

        /// <remarks/>
        public float WordWrapBuffer
        {
            get { return m_InternalWrapper.Int_APTK_GetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_WordWrapBuffer); }
            set { m_InternalWrapper.Int_APTK_SetPropertyFloat(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_F_WordWrapBuffer, value); }
        }

        /// <remarks/>
        public int EmbedAnyFile(float Left, float Top, string FileName, int noteType, int Flags, string Color, int PageNum, string UserName, string Subject)
        {
            // The three overloads differ only in their trailing strings. The shorter ones pass an
            // empty UserName and Subject to the same native call, so leaving them out is the same
            // as passing "".
            return m_InternalWrapper.Int_APTK_EmbedAnyFile(ToolkitPointer(), false, Left, Top, FileName, noteType, Flags, Color, PageNum, UserName, Subject);
        }

        /// <remarks/>
        public int EmbedAnyFile(float Left, float Top, string FileName, int noteType, int Flags, string Color, int PageNum, string UserName)
        {
            return m_InternalWrapper.Int_APTK_EmbedAnyFile(ToolkitPointer(), false, Left, Top, FileName, noteType, Flags, Color, PageNum, UserName, "");
        }

        /// <remarks/>
        public int EmbedAnyFile(float Left, float Top, string FileName, int noteType, int Flags, string Color, int PageNum)
        {
            return m_InternalWrapper.Int_APTK_EmbedAnyFile(ToolkitPointer(), false, Left, Top, FileName, noteType, Flags, Color, PageNum, "", "");
        }

        /// <remarks/>
        public void AddComment(float Left, float Top, float Width, float Height, string Comment, string Name, int noteType, int Flags, string Color, bool isOpened, int PageNum, string UserName, string Subject)
        {
            // Overloads without popup arguments pass the fixed values 0, 0, -1 and -1 in the
            // PopupX, PopUpY, PopUpWidth and PopupHeight slots, and "" for any omitted UserName or
            // Subject. Passing those same numbers to a popup overload produces an identical native
            // call.
            m_InternalWrapper.Int_APTK_AddComment(ToolkitPointer(), false, Left, Top, Width, Height, Comment, Name, noteType, Flags, Color, isOpened, PageNum, UserName, Subject, 0, 0, -1, -1);
        }

        /// <remarks/>
        public void AddComment(float Left, float Top, float Width, float Height, string Comment, string Name, int noteType, int Flags, string Color, bool isOpened, int PageNum, string UserName)
        {
            m_InternalWrapper.Int_APTK_AddComment(ToolkitPointer(), false, Left, Top, Width, Height, Comment, Name, noteType, Flags, Color, isOpened, PageNum, UserName, "", 0, 0, -1, -1);
        }

        /// <remarks/>
        public void AddComment(float Left, float Top, float Width, float Height, string Comment, string Name, int noteType, int Flags, string Color, bool isOpened, int PageNum)
        {
            m_InternalWrapper.Int_APTK_AddComment(ToolkitPointer(), false, Left, Top, Width, Height, Comment, Name, noteType, Flags, Color, isOpened, PageNum, "", "", 0, 0, -1, -1);
        }

        /// <remarks/>
        public void AddComment(float Left, float Top, float Width, float Height, string Comment, string Name, int noteType, int Flags, string Color, bool isOpened, int PageNum, string UserName, string Subject, float PopupX, float PopUpY, float PopUpWidth, float PopupHeight)
        {
            m_InternalWrapper.Int_APTK_AddComment(ToolkitPointer(), false, Left, Top, Width, Height, Comment, Name, noteType, Flags, Color, isOpened, PageNum, UserName, Subject, PopupX, PopUpY, PopUpWidth, PopupHeight);
        }

        /// <remarks/>
        public void AddComment(float Left, float Top, float Width, float Height, string Comment, string Name, int noteType, int Flags, string Color, bool isOpened, int PageNum, string UserName, float PopupX, float PopUpY, float PopUpWidth, float PopupHeight)
        {
            m_InternalWrapper.Int_APTK_AddComment(ToolkitPointer(), false, Left, Top, Width, Height, Comment, Name, noteType, Flags, Color, isOpened, PageNum, UserName, "", PopupX, PopUpY, PopUpWidth, PopupHeight);
        }

        /// <remarks/>
        public void AddComment(float Left, float Top, float Width, float Height, string Comment, string Name, int noteType, int Flags, string Color, bool isOpened, int PageNum, float PopupX, float PopUpY, float PopUpWidth, float PopupHeight)
        {
            m_InternalWrapper.Int_APTK_AddComment(ToolkitPointer(), false, Left, Top, Width, Height, Comment, Name, noteType, Flags, Color, isOpened, PageNum, "", "", PopupX, PopUpY, PopUpWidth, PopupHeight);
        }

        /// <remarks/>
        public void AddExternalLink(int PageNbr, short LLX, short LLY, short URX, short URY, string FileName, int DestPage, short X, short Y, short Style)
        {
            m_InternalWrapper.Int_APTK_AddExternalLink(ToolkitPointer(), false, PageNbr, LLX, LLY, URX, URY, FileName, DestPage, X, Y, Style);
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void AddExternalLinkBookmark(string BookmarkText, string Filename, int DestPage, short X, short Y)
        {
            m_InternalWrapper.Int_APTK_AddExternalLinkBookmark(ToolkitPointer(), false, BookmarkText, Filename, DestPage, X, Y);
        }

        /// <remarks/>
        public FieldInfo AddField(int pageNbr, int fieldType, string fieldName, float LLX, float LLY, float Width, float Height, string fontName, float fontSize)
        {
            // A zero pointer from the native call is reported as null rather than as an exception,
            // so callers have to check the result before using it.
            IntPtr ResultPointer = m_InternalWrapper.Int_APTK_AddField(ToolkitPointer(), false, pageNbr, fieldType, fieldName, LLX, LLY, Width, Height, fontName, fontSize);
            if (ResultPointer != (IntPtr)0)
            {
                FieldInfo FieldInfo = new FieldInfo();
                // m_Toolkit is read directly here. The ToolkitPointer call inside the native call
                // above has already created the instance if it was missing, so the field holds the
                // same handle that call used.
                FieldInfo.InternalUseOnly(m_InternalWrapper, m_Toolkit, ResultPointer);
                return FieldInfo;
            }
            return null;
        }

        /// <remarks/>
        public void AddHyperlink(int PageNbr, short LLX, short LLY, short URX, short URY, string URL, short Style)
        {
            m_InternalWrapper.Int_APTK_AddHyperlink(ToolkitPointer(), false, PageNbr, LLX, LLY, URX, URY, URL, Style);
        }

        /// <remarks/>
        public void AddInternalLink(int PageNbr, short LLX, short LLY, short URX, short URY, int DestPage, short X, short Y, short Style)
        {
            m_InternalWrapper.Int_APTK_AddInternalLink(ToolkitPointer(), PageNbr, LLX, LLY, URX, URY, DestPage, X, Y, Style);
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void AddInternalLinkBookmark(string BookmarkText, int DestPage, short X, short Y)
        {
            m_InternalWrapper.Int_APTK_AddInternalLinkBookmark(ToolkitPointer(), false, BookmarkText, DestPage, X, Y);
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void AddLaunchBookmark(string BookmarkText, string Command)
        {
            m_InternalWrapper.Int_APTK_AddLaunchBookmark(ToolkitPointer(), false, BookmarkText, Command);
        }

        /// <remarks/>
        public void AddLaunchLink(int PageNbr, short LLX, short LLY, short URX, short URY, string Command, short Style)
        {
            m_InternalWrapper.Int_APTK_AddLaunchLink(ToolkitPointer(), false, PageNbr, LLX, LLY, URX, URY, Command, Style);
        }

        /// <remarks/>
        public int AddLogo(string LogoFileName, int Background)
        {
            return m_InternalWrapper.Int_APTK_AddLogo(ToolkitPointer(), false, LogoFileName, Background);
        }

        /// <remarks/>
        public void AddPostscriptComment(string PostscriptComment)
        {
            // Sent through the generic call that takes one string with an ID. It is used only for
            // its effect, and no value is read back from it.
            m_InternalWrapper.Int_APTK_GetPropertyVDS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_AddPostscriptComment, PostscriptComment);
        }

        /// <remarks/>
        public int AddRelatedQuery(string ConnectionString, string UserID, string Password, int Options, string QueryString, bool MultiRows)
        {
            // The connection string, user ID and password go to the native call as given. Nothing
            // in this method stores or clears them on the managed side.
            return m_InternalWrapper.Int_APTK_AddRelatedQuery(ToolkitPointer(), false, ConnectionString, UserID, Password, Options, QueryString, MultiRows);
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void AddTextBookmark(string BookmarkText)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_AddTextBookmark, BookmarkText);
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void AddURLBookmark(string BookmarkText, string URL)
        {
            m_InternalWrapper.Int_APTK_AddURLBookmark(ToolkitPointer(), false, BookmarkText, URL);
        }

        /// <remarks/>
        public Byte[] BinaryImage()
        {
            // The native output is copied byte for byte, so it is not changed by any encoding.
            IntPtr memory;
            int size;
            // A zero pointer means there is no output block and gives an empty array rather than
            // null, so callers can test Length == 0.
            memory = m_InternalWrapper.Int_APTK_GetOutputFileMemory(ToolkitPointer(), out size);
            if (memory == (System.IntPtr)0)
            {
                return new Byte[0];
            }

            // The array is sized from the size reported with the pointer, so the copy fills it
            // exactly; a reported size of 2048 gives a 2048-byte array.
            Byte[] byteArray = new Byte[size];
            try
            {
                Marshal.Copy(memory, byteArray, 0, size);
            }
            catch (Exception ex)
            {
                ex.GetType();
                throw new Exception();
            }

            // The native block is handed back through Int_APTK_FreeMemory once its bytes are in
            // the managed array, as in OutputByteStream.
            m_InternalWrapper.Int_APTK_FreeMemory(ToolkitPointer(), memory);
            return byteArray;
        }

        /// <remarks/>
        public void ClearHeaderInfo()
        {
            // Action members like this one send only an ID through Int_APTK_SetPropertyVD and
            // carry no value. ClearLogosAndImages, ClearQueries and the Close... methods below
            // follow the same shape.
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ClearHeaderInfo);
        }

        /// <remarks/>
        public void ClearLogosAndImages()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ClearLogosAndImages);
        }

        /// <remarks/>
        public void ClearQueries()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ClearQueries);
        }

        /// <remarks/>
        public void CloseInputFile()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_CloseInputFile);
        }

        /// <remarks/>
        public void CloseOutputFile()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_CloseOutputFile);
        }

        /// <remarks/>
        public int AddPageRange(int StartPage, int EndPage)
        {
            return m_InternalWrapper.Int_APTK_AddPageRange(ToolkitPointer(), StartPage, EndPage);
        }

        /// <remarks/>
        public int CopyForm(int FirstPage, int LastPage)
        {
            return m_InternalWrapper.Int_APTK_CopyForm(ToolkitPointer(), FirstPage, LastPage);
        }

        /// <remarks/>
        public short CountFormFields()
        {
            // The count comes back as a short. IntGetInputFields uses it as the upper bound of its
            // 1-based field index.
            return m_InternalWrapper.Int_APTK_GetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_CountFormFields);
        }

        /// <remarks/>
        public int DBToForm(bool MultiPage)
        {
            return m_InternalWrapper.Int_APTK_DBToForm(ToolkitPointer(), MultiPage);
        }

        /// <remarks/>
        [Obsolete("Use DecryptPDF method")]
        public int DecryptFile(string InputFileName, string OutputFileName, string UserPassword, string OwnerPassword)
        {
            // Identical to DecryptPDF, which makes the same native call with the same arguments;
            // only the name and the Obsolete marking differ.
            return m_InternalWrapper.Int_APTK_DecryptFile(ToolkitPointer(), false, InputFileName, OutputFileName, UserPassword, OwnerPassword);
        }

        /// <remarks/>
        public int DecryptPDF(string InputFileName, string OutputFileName, string UserPassword, string OwnerPassword)
        {
            return m_InternalWrapper.Int_APTK_DecryptFile(ToolkitPointer(), false, InputFileName, OutputFileName, UserPassword, OwnerPassword);
        }

        /// <remarks/>
        public int DeleteFile(string FileName)
        {
            // The name goes to the native side through the generic long-returning call, and its
            // result is returned unchanged. No managed file API is involved.
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_DeleteFile, FileName);
        }

        /// <remarks/>
        public void DeleteFormField(string FieldName)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_DeleteFormField, FieldName);
        }

        /// <remarks/>
        public bool DeleteFormFieldByID(int nID)
        {
            // Only a native result of exactly 1 counts as success. A 0, a -1 or any other value,
            // including 2, returns false.
            if (m_InternalWrapper.Int_APTK_GetPropertyLL(m_Toolkit, FakePointer, APConstants.APTK_prop_FI_L_L_DeleteFieldByID, nID) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <remarks/>
        public void DeleteText2PDFObject(Text2PDF txtToPDFObject)
        {
            // Passes the native pointer held by the Text2PDF object, as built by Text2PDFObject. A
            // null argument throws when m_T2PPointer is read, before the delete call is made.
            m_InternalWrapper.Int_APTK_DeleteText2PDFObject(ToolkitPointer(), txtToPDFObject.m_T2PPointer);
        }

        /// <remarks/>
        public void DrawTo(float X, float Y, int PageNumber)
        {
            // Drawing members of this kind have an overload without PageNumber that passes 0 to
            // the same native call; MoveTo, LineWidth and GreyBar follow the same pattern.
            m_InternalWrapper.Int_APTK_DrawTo(ToolkitPointer(), X, Y, PageNumber);
        }

        /// <remarks/>
        public void DrawTo(float X, float Y)
        {
            m_InternalWrapper.Int_APTK_DrawTo(ToolkitPointer(), X, Y, 0);
        }

        /// <remarks/>
        public int EmbedFlashFile(string FileName, float Left, float Top, float Width, float Height, string RenditionName, string AnnotationName, int Flags, string FlashParams, int PageNum)
        {
            return m_InternalWrapper.Int_APTK_EmbedFlashFile(ToolkitPointer(), false, FileName, Left, Top, Width, Height, RenditionName, AnnotationName, Flags, FlashParams, PageNum);
        }

        /// <remarks/>
        public int EncryptPDF(int nEncrLevel, string InputFileName, string OutputFileName, string UserPassword, string OwnerPassword, bool CanPrint, bool CanEdit, bool CanCopy, bool CanModify, bool CanFillInFormFields = false, bool CanMakeAccessible = false, bool CanAssemble = false, bool CanReproduce = false)
        {
            // The last four permissions are optional and default to false. A call that supplies
            // only CanPrint, CanEdit, CanCopy and CanModify passes false for form filling,
            // accessibility, assembly and reproduction.
            return m_InternalWrapper.Int_APTK_EncryptPDF(ToolkitPointer(), false, nEncrLevel, InputFileName, OutputFileName, UserPassword, OwnerPassword, CanPrint, CanEdit, CanCopy, CanModify, CanFillInFormFields, CanMakeAccessible, CanAssemble, CanReproduce);
        }

        /// <remarks/>
        public int FindCertificate(string CertName, string Store, int LMStore)
        {
            return m_InternalWrapper.Int_APTK_FindCertificate(ToolkitPointer(), false, CertName, Store, LMStore);
        }

        /// <remarks/>
        public int CreateCertificate(string CommonName, string OrgUnit, string Org, string Local, string State, string Country, string EMail, int UseLocalMachine, string CertStoreName, short DaysCertIsValid, int IssuerUseLocalMachine, string IssuerName, string IssuerStoreName)
        {
            // All thirteen arguments are forwarded in order to Int_APTK_CreateSelfSignCertSigned.
            // DaysCertIsValid is a short, so the largest validity period that can be passed is
            // 32767 days.
            return m_InternalWrapper.Int_APTK_CreateSelfSignCertSigned(ToolkitPointer(), false, CommonName, OrgUnit, Org, Local,
                State, Country, EMail, UseLocalMachine, CertStoreName, DaysCertIsValid, IssuerUseLocalMachine, IssuerName, IssuerStoreName);
        }

        /// <remarks/>
        public void ForceColorReset(int PageNumber)
        {
            // The page number travels as the value of a long property set under this action ID.
            // The overload without a page sends 0, and PrintLogo and ResetTextColor use the same
            // arrangement.
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ForceColorReset, PageNumber);
        }

        /// <remarks/>
        public void ForceColorReset()
        {
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ForceColorReset, 0);
        }

        /// <remarks/>
        public void ForceHeaderColorReset()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ForceHeaderColorReset);
        }

        /// <remarks/>
        public DateTime FromPDFDate(string InDate)
        {
            return m_InternalWrapper.Int_APTK_FromPDFDate(ToolkitPointer(), false, InDate);
        }

        /// <remarks/>
        public int GetBoundingBox(string FileName, int PageNbr)
        {
            return m_InternalWrapper.Int_APTK_GetBoundingBox(ToolkitPointer(), false, FileName, PageNbr);
        }

        /// <remarks/>
        public string GetCustomDocInfo(string ItemName)
        {
            // ItemName selects the entry to read, and the string comes back through ReturnString
            // like the other string getters.
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertySS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_S_GetCustomDocInfo, ItemName));
        }

        /// <remarks/>
        public string CustomDocInfo(string ItemName)
        {
            // Makes the same call with the same ID as GetCustomDocInfo, so the two always return
            // the same string for the same ItemName.
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertySS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_S_GetCustomDocInfo, ItemName));
        }

        /// <remarks/>
        public string GetFormFieldData(short FieldNum)
        {
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetFormFieldData(ToolkitPointer(), FieldNum));
        }

        /// <remarks/>
        public string GetFormFieldDataByName(string FieldName)
        {
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertySS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_S_GetFormFieldDataByName, FieldName));
        }

        /// <remarks/>
        public string GetFormFieldName(int FieldNum)
        {
            // The int index is narrowed to short for the native call. IntGetInputFields passes
            // only indices up to CountFormFields, which is itself a short, so those indices always
            // fit.
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetFormFieldName(ToolkitPointer(), (short)FieldNum));
        }

        /// <remarks/>
        public float GetHeaderTextWidth(string TextString)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyFS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_F_S_GetHeaderTextWidth, TextString);
        }

        /// <remarks/>
        public InputFields GetInputFields()
        {
            // Order 0 takes the default branch in IntGetInputFields, so the result is keyed by
            // field name.
            return IntGetInputFields(nFieldsOrder: 0);
        }

        /// <remarks/>
        public InputFields GetInputFields(int nFieldsOrder)
        {
            return IntGetInputFields(nFieldsOrder);
        }

        internal InputFields IntGetInputFields(int nFieldsOrder)
        {
            // The requested order is written to the native FieldsTabOrder property first, so the
            // counting and naming calls below run with it in place.
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FieldsTabOrder, nFieldsOrder);
            // A new collection replaces m_InFields on every call; nothing from an earlier scan is
            // carried over.
            m_InFields = new InputFields();

            int FieldCount = CountFormFields();
            // Field indices are 1-based: with a count of 3 the loop visits 1, 2 and 3. A count of
            // 0 or less skips the loop, and an empty collection is returned after the order is
            // reset.
            for (int i = 1; i <= FieldCount; i++)
            {
                FieldInstances fInstances = new FieldInstances();

                string FormFieldName = GetFormFieldName(i);

                int Cnt = 0;
                int Rec = 0;
                IntPtr ResultPointer;

                // Instances are probed from 1 upward until the native lookup returns zero, so they
                // have to be numbered without gaps. With instances 1 and 2 present, probes 1 and 2
                // succeed and probe 3 sets Cnt to 1 and ends the loop. A field whose first probe
                // fails still gets an entry below, holding an empty FieldInstances.
                while (Cnt == 0)
                {
                    Rec++;

                    ResultPointer = m_InternalWrapper.Int_APTK_GetFieldInfo(ToolkitPointer(), false, FormFieldName, (short)Rec);
                    if (ResultPointer == (IntPtr)0)
                    {
                        Cnt = 1;
                    }
                    else
                    {
                        // Each instance found is looked up a second time through FieldInfo, which
                        // repeats the same native call and wraps the pointer. The probe result
                        // above serves only as the stop test.
                        FieldInfo ffInfo = FieldInfo(FormFieldName, (short)Rec);
                        fInstances.InternalAdd(Rec, ffInfo);
                    }
                }

                // A position key padded to five digits, so i = 7 gives Key_00007. Since i never
                // exceeds 32767, five digits are always enough and no two indices share a key,
                // even when they report the same field name.
                string key = string.Format("Key_{0:D5}", i);

                // Orders 1 and 2 key entries by position; every other value, including 0, keys
                // them by field name. In that default branch a name seen before is skipped, so the
                // first index reporting a given name wins and its later duplicates are dropped.
                switch (nFieldsOrder)
                {
                    case 1:
                    case 2:
                        {
                            if (m_InFields.Item(key) == null)
                            {
                                m_InFields.InternalAdd(key, fInstances);
                            }
                            break;
                        }
                    default:
                        {
                            if (m_InFields.Item(FormFieldName) == null)
                            {
                                m_InFields.InternalAdd(FormFieldName, fInstances);
                            }
                            break;
                        }
                }
            }

            // The order is put back to 0 once the scan is done, so later native calls do not keep
            // running with the order chosen for this scan.
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_FieldsTabOrder, 0);

            // Returns the same object that m_InFields now holds.
            return m_InFields;
        }

        /// <remarks/>
        public short GetInputPageRotation(int PageNumber)
        {
            return m_InternalWrapper.Int_APTK_GetInputPageRotation(ToolkitPointer(), PageNumber);
        }

        /// <remarks/>
        public int GetPDFInfo(string FileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_GetPDFInfo, FileName);
        }

        /// <remarks/>
        public float GetTextWidth(string TextString, int PageNumber)
        {
            // The overload without a page passes 0; GetTextHeight follows the same pattern with
            // its own ID.
            return m_InternalWrapper.Int_APTK_GetPropertyFSL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_F_S_GetTextWidth, TextString, PageNumber);
        }

        /// <remarks/>
        public float GetTextWidth(string TextString)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyFSL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_F_S_GetTextWidth, TextString, 0);
        }

        /// <remarks/>
        public float GetTextHeight(string TextString, int PageNumber)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyFSL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_F_S_L_GetTextHeight, TextString, PageNumber);
        }

        /// <remarks/>
        public float GetTextHeight(string TextString)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyFSL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_F_S_L_GetTextHeight, TextString, 0);
        }

        /// <remarks/>
        public string GetUniqueFileName()
        {
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_UniqueFileName));
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void GotoNextBookmarkLevel()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_GotoNextBookmarkLevel);
        }

        /// <remarks/>
        [Obsolete("Use AlnoNo.BookmarkManager methods.")]
        public void GotoPreviousBookmarkLevel()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_GotoPreviousBookmarkLevel);
        }

        /// <remarks/>
        public void GreyBar(float X, float Y, float Width, float Height, float AmountGrey, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_GreyBar(ToolkitPointer(), X, Y, Width, Height, AmountGrey, PageNumber);
        }

        /// <remarks/>
        public void GreyBar(float X, float Y, float Width, float Height, float AmountGrey)
        {
            m_InternalWrapper.Int_APTK_GreyBar(ToolkitPointer(), X, Y, Width, Height, AmountGrey, 0);
        }

        /// <remarks/>
        public int ImageToPDF(string ImageFileName, string PDFFileName)
        {
            // Passes 0L in both trailing option slots. TIFFToPDF exposes the same two slots as
            // optional parameters that also default to 0.
            return m_InternalWrapper.Int_APTK_GetPropertyLSS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_S_ImageToPDF, ImageFileName, PDFFileName, 0L, 0L);
        }

        /// <remarks/>
        public int InvisiblySignFile(int SigNumber, string InputFileName, string OutputFileName, string Location, string Reason, string ContactInfo, int Encoding)
        {
            return m_InternalWrapper.Int_APTK_InvisiblySignFile(ToolkitPointer(), false, SigNumber, InputFileName,
                OutputFileName, Location, Reason, ContactInfo, Encoding);
        }

        /// <remarks/>
        public bool IsFileLinearized(string FileName)
        {
            // Any nonzero native result becomes true; only 0 becomes false.
            return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_IsFileLinearized, FileName));
        }

        /// <remarks/>
        public int IsFingerprintValid(string Filename)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_IsFingerprintValid, Filename);
        }

        /// <remarks/>
        public int JPEGToPDF(string ImageFileName, string PDFFileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_S_JPEGToPDF, ImageFileName, PDFFileName, 0L, 0L);
        }

        /// <remarks/>
        public int LinearizeFile(string InputFileName, string OutputFileName, string UserPassword)
        {
            return m_InternalWrapper.Int_APTK_LinearizeFile(ToolkitPointer(), false, InputFileName, OutputFileName, UserPassword);
        }

        /// <remarks/>
        public void LineWidth(float Width, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_LineWidth(ToolkitPointer(), Width, PageNumber);
        }

        /// <remarks/>
        public void LineWidth(float Width)
        {
            m_InternalWrapper.Int_APTK_LineWidth(ToolkitPointer(), Width, 0);
        }

        /// <remarks/>
        public int LoadDBMapFile(string PathToMapFile)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_LoadDBMapFile, PathToMapFile);
        }

        /// <remarks/>
        public int MergeFile(string FileName, int StartPage, int EndPage)
        {
            return m_InternalWrapper.Int_APTK_MergeFile(ToolkitPointer(), false, FileName, StartPage, EndPage);
        }

        /// <remarks/>
        public int MergeFiles(string[] Files)
        {
            // Names are sent one at a time, in array order, through the FileToMerge string
            // property, and Int_APTK_MultiMerge runs only after the last one. An empty array sends
            // no names but still makes the merge call, and a null array throws at GetLength.
            int nCount = Files.GetLength(0);

            for (var i = 0; i < nCount; i++)
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_I_FileToMerge, Files[i]);
            }

            return m_InternalWrapper.Int_APTK_MultiMerge(ToolkitPointer(), false);
        }

        /// <remarks/>
        public void MoveTo(float X, float Y, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_MoveTo(ToolkitPointer(), X, Y, PageNumber);
        }

        /// <remarks/>
        public void MoveTo(float X, float Y)
        {
            m_InternalWrapper.Int_APTK_MoveTo(ToolkitPointer(), X, Y, 0);
        }

        /// <remarks/>
        public void NewPage(float Width, float Height, short Rotation)
        {
            // The sized overload uses a dedicated native call; the parameterless one sends only
            // the NewPage action ID, with no size or rotation.
            m_InternalWrapper.Int_APTK_NewPage(ToolkitPointer(), Width, Height, Rotation);
        }

        /// <remarks/>
        public void NewPage()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_NewPage);
        }

        /// <remarks/>
        public int NumPages(string FileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_NumPages, FileName);
        }

        /// <remarks/>
        public void OEMString(string Param1, string Param2, string Param3)
        {
            m_InternalWrapper.Int_APTK_OEMString(ToolkitPointer(), false, Param1, Param2, Param3);
        }

        /// <remarks/>
        public int GetVersionsCount(string FileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_GetVersionsCount, FileName);
        }

        /// <remarks/>
        public int RestoreFile(string InputFile, string OutputFile, int Version)
        {
            return m_InternalWrapper.Int_APTK_RestoreFile(ToolkitPointer(), InputFile, OutputFile, Version);
        }

        /// <remarks/>
        public short OpenInputFile(string InputFileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyIS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_I_S_OpenInputFile, InputFileName);
        }

        /// <remarks/>
        public int OpenOutputFile(string FileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_OpenOutputFile, FileName);
        }

        /// <remarks/>
        public int OpenOutputFile(string FileName, bool Append)
        {
            // The one-argument overload goes through the generic long call keyed by
            // OpenOutputFile, while this one uses a dedicated native call. They are separate
            // paths; neither calls the other.
            return m_InternalWrapper.Int_APTK_OpenOutputFile(ToolkitPointer(), FileName, Append);
        }

        /// <remarks/>
        public void ParseDataStream(string DataStream, string ValueDelimiter, string FieldDelimiter, short LeaveReadOnlyFlag)
        {
            // The data and both delimiters go to the native call unchanged. LeaveReadOnlyFlag is a
            // short here, as in SetFormFieldData.
            m_InternalWrapper.Int_APTK_ParseDataStream(ToolkitPointer(), false, DataStream, ValueDelimiter, FieldDelimiter, LeaveReadOnlyFlag);
        }

        /// <remarks/>
        public int PrintImage(string ImageFileName, float X, float Y, float Width, float Height, bool PersistRatio, int PageNumber)
        {
            // PrintImage, PrintJPEG and PrintTIFF share one generic native call and differ only in
            // the property ID; their overloads without a page pass 0.
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFLL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_PrintImage, ImageFileName, X, Y, Width, Height, PersistRatio, PageNumber);
        }

        /// <remarks/>
        public int PrintJPEG(string FileName, float X, float Y, float Width, float Height, bool PersistRatio, int PageNumber)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFLL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_PrintJPEG, FileName, X, Y, Width, Height, PersistRatio, PageNumber);
        }

        /// <remarks/>
        public int PrintJPEG(string FileName, float X, float Y, float Width, float Height, bool PersistRatio)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFLL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_PrintJPEG, FileName, X, Y, Width, Height, PersistRatio, 0);
        }

        /// <remarks/>
        public void PrintLogo(int PageNumber)
        {
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_PrintLogo, PageNumber);
        }

        /// <remarks/>
        public void PrintLogo()
        {
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_PrintLogo, 0);
        }

        /// <remarks/>
        public void PrintMultilineText(string FontName, float FontSize, float X, float Y, float Width, float Height, string Text, short Alignment, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_PrintMultilineText(ToolkitPointer(), false, FontName, FontSize, X, Y, Width, Height, Text, Alignment, PageNumber);
        }

        /// <remarks/>
        public void PrintMultilineText(string FontName, float FontSize, float X, float Y, float Width, float Height, string Text, short Alignment)
        {
            m_InternalWrapper.Int_APTK_PrintMultilineText(ToolkitPointer(), false, FontName, FontSize, X, Y, Width, Height, Text, Alignment, 0);
        }

        /// <remarks/>
        public void PrintText(float X, float Y, string Text, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_PrintText(ToolkitPointer(), false, X, Y, Text, PageNumber);
        }

        /// <remarks/>
        public void PrintText(float X, float Y, string Text)
        {
            m_InternalWrapper.Int_APTK_PrintText(ToolkitPointer(), false, X, Y, Text, 0);
        }

        /// <remarks/>
        public int PrintTIFF(string FileName, float X, float Y, float Width, float Height, bool PersistRatio, int PageNumber)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFLL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_PrintTIFF, FileName, X, Y, Width, Height, PersistRatio, PageNumber);
        }

        /// <remarks/>
        public int PrintTIFF(string FileName, float X, float Y, float Width, float Height, bool PersistRatio)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFLL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_PrintTIFF, FileName, X, Y, Width, Height, PersistRatio, 0);
        }

        /// <remarks/>
        public void ResetFormFields()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ResetFormFields);
        }

        /// <remarks/>
        public void ResetHeaderTextColor()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ResetHeaderTextColor);
        }

        /// <remarks/>
        public void ResetTextColor(int PageNumber)
        {
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ResetTextColor, PageNumber);
        }

        /// <remarks/>
        public void ResetTextColor()
        {
            m_InternalWrapper.Int_APTK_SetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ResetTextColor, 0);
        }

        /// <remarks/>
        public int SaveMemoryToDisk(string FileName)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_SaveMemoryToDisk, FileName);
        }

        /// <remarks/>
        public void SetCustomDocInfo(string ItemName, string NewValue)
        {
            // Uses the generic two-string call with 0 in the integer slot; SetInputPasswords uses
            // the same call shape with its own ID.
            m_InternalWrapper.Int_APTK_GetPropertyVDSSI(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_S_I_SetCustomDocInfo, ItemName, NewValue, 0);
        }

        /// <remarks/>
        public void SetDBInputTemplate(string InputPDFPath)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_SetDBInputTemplate, InputPDFPath);
        }

        /// <remarks/>
        public void SetDBMultiRowSeparator(string MultiRowSeparator)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_SetDBMultiRowSeparator, MultiRowSeparator);
        }

        /// <remarks/>
        public void SetDefaultDBMergeFlag(short DefaultMergeFlag)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_DefaultDBMergeFlag, DefaultMergeFlag);
        }

        /// <remarks/>
        public void SetEPMParams(int SigNumber, string UserID, string Password)
        {
            m_InternalWrapper.Int_APTK_SetEPMParams(ToolkitPointer(), false, SigNumber, UserID, Password);
        }

        /// <remarks/>
        public void SetFlattenedColorInfo(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey, short FillMode, short AmountStrokeRed, short AmountStrokeGreen, short AmountStrokeBlue, short AmountStrokeGrey)
        {
            // The RGB-and-grey and the CMYK versions pass their nine shorts in the same positions
            // through the same call and differ only in the ID.
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIIIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_I_I_I_I_I_SetFlattenedColorInfo, AmountRed, AmountGreen, AmountBlue, AmountGrey, FillMode, AmountStrokeRed, AmountStrokeGreen, AmountStrokeBlue, AmountStrokeGrey);
        }

        /// <remarks/>
        public void SetFlattenedColorInfoCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack, short FillMode, short AmountStrokeCyan, short AmountStrokeMagenta, short AmountStrokeYellow, short AmountStrokeBlack)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIIIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_I_I_I_I_I_SetFlattenedColorInfoCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack, FillMode, AmountStrokeCyan, AmountStrokeMagenta, AmountStrokeYellow, AmountStrokeBlack);
        }

        /// <remarks/>
        public void SetFlattenedFont(string FontName, float FontSize)
        {
            m_InternalWrapper.Int_APTK_GetPropertyISF(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_I_S_F_SetFlattenedFont, FontName, FontSize);
        }

        /// <remarks/>
        public void SetFlattenedRotation(short Degrees)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_FlattenedRotation, Degrees);
        }

        /// <remarks/>
        public short SetFont(string FontName, float FontSize, int PageNumber)
        {
            // Returns the short the native call gives back. The overload without a page passes 0.
            return m_InternalWrapper.Int_APTK_GetPropertyISFL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_I_S_F_SetFont, FontName, FontSize, PageNumber);
        }

        /// <remarks/>
        public short SetFont(string FontName, float FontSize)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyISFL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_I_S_F_SetFont, FontName, FontSize, 0);
        }

        /// <remarks/>
        public void SetFormFieldData(string FieldName, string FieldData, short LeaveReadOnlyFlag)
        {
            // A null value is sent as an empty string, so null and "" have the same effect.
            // FieldName gets no such substitution.
            if (FieldData == null)
            {
                FieldData = "";
            }

            m_InternalWrapper.Int_APTK_GetPropertyVDSSI(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_S_I_SetFormFieldData, FieldName, FieldData, LeaveReadOnlyFlag);
        }

        /// <remarks/>
        public short SetHeaderFont(string FontName, float FontSize)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyISF(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_I_S_F_SetHeaderFont, FontName, FontSize);
        }

        /// <remarks/>
        public void SetHeaderGreyBar(float X, float Y, float Width, float Height, float GreyLevel)
        {
            m_InternalWrapper.Int_APTK_SetHeaderGreyBar(ToolkitPointer(), X, Y, Width, Height, GreyLevel);
        }

        /// <remarks/>
        public void SetHeaderHLine(float X1, float X2, float Y, float Width)
        {
            m_InternalWrapper.Int_APTK_SetHeaderHLine(ToolkitPointer(), X1, X2, Y, Width);
        }

        /// <remarks/>
        public int SetHeaderImage(string ImageFileName, float X, float Y, float Width, float Height, bool PersistRatio)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_SetHeaderImage, ImageFileName, X, Y, Width, Height, PersistRatio);
        }

        /// <remarks/>
        public int SetHeaderJPEG(string FileName, float X, float Y, float Width, float Height, bool PersistRatio)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_SetHeaderJPEG, FileName, X, Y, Width, Height, PersistRatio);
        }

        /// <remarks/>
        public void SetHeaderMultilineText(string FontName, float FontSize, float X, float Y, float Width, float Height, string Text, short Alignment)
        {
            m_InternalWrapper.Int_APTK_SetHeaderMultilineText(ToolkitPointer(), false, FontName, FontSize, X, Y, Width, Height, Text, Alignment);
        }

        /// <remarks/>
        public void SetHeaderRotation(short RotationAngle)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_HeaderRotation, RotationAngle);
        }

        /// <remarks/>
        public void SetHeaderText(float X, float Y, string Text)
        {
            m_InternalWrapper.Int_APTK_SetHeaderText(ToolkitPointer(), false, X, Y, Text);
        }

        /// <remarks/>
        public void SetHeaderTextBackground(short UseBackground)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_HeaderTextBackground, UseBackground);
        }

        /// <remarks/>
        public void SetHeaderTextColor(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey)
        {
            // The four-component colour setters for header text and header stroke, in both RGB and
            // CMYK forms, share Int_APTK_GetPropertyVDIIII and differ only by ID.
            m_InternalWrapper.Int_APTK_GetPropertyVDIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetHeaderTextColor, AmountRed, AmountGreen, AmountBlue, AmountGrey);
        }

        /// <remarks/>
        public void SetHeaderTextColorCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetHeaderTextColorCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack);
        }

        /// <remarks/>
        public void SetHeaderTextFillMode(short FillMode)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_HeaderTextFillMode, FillMode);
        }

        /// <remarks/>
        public void SetHeaderTextStrokeColor(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetHeaderTextStrokeColor, AmountRed, AmountGreen, AmountBlue, AmountGrey);
        }

        /// <remarks/>
        public void SetHeaderTextStrokeColorCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetHeaderTextStrokeColorCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack);
        }

        /// <remarks/>
        public int SetHeaderTIFF(string FileName, float X, float Y, float Width, float Height, bool PersistRatio)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSFFFFL(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_F_F_F_F_L_SetHeaderTIFF, FileName, X, Y, Width, Height, PersistRatio);
        }

        /// <remarks/>
        public void SetHeaderVLine(float Y1, float Y2, float X, float Width)
        {
            m_InternalWrapper.Int_APTK_SetHeaderVLine(ToolkitPointer(), Y1, Y2, X, Width);
        }

        /// <remarks/>
        public void SetHeaderWPgNbr(float X, float Y, string Text, int FirstPageNbr)
        {
            m_InternalWrapper.Int_APTK_SetHeaderWPgNbr(ToolkitPointer(), false, X, Y, Text, FirstPageNbr);
        }

        /// <remarks/>
        public void SetInfo(string Title, string Subject, string Author, string Keywords)
        {
            m_InternalWrapper.Int_APTK_SetInfo(ToolkitPointer(), false, Title, Subject, Author, Keywords);
        }

        /// <remarks/>
        public void SetInputPasswords(string UserPassword, string OwnerPassword)
        {
            // Both passwords go in a single call, with 0 in the integer slot as in
            // SetCustomDocInfo.
            m_InternalWrapper.Int_APTK_GetPropertyVDSSI(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_VD_S_S_I_SetInputPasswords, UserPassword, OwnerPassword, 0);
        }

        /// <remarks/>
        public int SetMasterQuery(string ConnectionString, string UserID, string Password, int Options, string QueryString)
        {
            return m_InternalWrapper.Int_APTK_SetMasterQuery(ToolkitPointer(), false, ConnectionString, UserID, Password, Options, QueryString);
        }

        /// <remarks/>
        public string GetPageLabel(int PageNumber)
        {
            // The page number is the index argument of the indexed string getter, and the string
            // is converted by ReturnString like the other string getters.
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(ToolkitPointer(), FakePointer, PageNumber, APConstants.APTK_prop_TK_S_I_PageLabel));
        }

        /// <remarks/>
        public void SetOutputPageLabels(int StartPage, int EndPage, PageLabelStyle Style, string Prefix, int StartValue)
        {
            m_InternalWrapper.Int_APTK_SetOutputPageLabels(ToolkitPointer(), false, StartPage, EndPage, Style, Prefix, StartValue);
        }

        /// <remarks/>
        public void SetOutputArtBox(float LLX, float LLY, float URX, float URY, long Page)
        {
            // The box setters take the page as a long, and their overloads without a page pass 0.
            m_InternalWrapper.Int_APTK_SetOutputArtBox(ToolkitPointer(), LLX, LLY, URX, URY, Page);
        }

        /// <remarks/>
        public void SetOutputArtBox(float LLX, float LLY, float URX, float URY)
        {
            m_InternalWrapper.Int_APTK_SetOutputArtBox(ToolkitPointer(), LLX, LLY, URX, URY, 0);
        }

        /// <remarks/>
        public void SetOutputBleedBox(float LLX, float LLY, float URX, float URY, long Page)
        {
            m_InternalWrapper.Int_APTK_SetOutputBleedBox(ToolkitPointer(), LLX, LLY, URX, URY, Page);
        }

        /// <remarks/>
        public void SetOutputBleedBox(float LLX, float LLY, float URX, float URY)
        {
            m_InternalWrapper.Int_APTK_SetOutputBleedBox(ToolkitPointer(), LLX, LLY, URX, URY, 0);
        }

        /// <remarks/>
        public void SetOutputMediaBox(float LLX, float LLY, float URX, float URY, long Page)
        {
            // SetOutputMediaBox has only this page-taking form; there is no overload here that
            // passes 0 for it.
            m_InternalWrapper.Int_APTK_SetOutputMediaBox(ToolkitPointer(), LLX, LLY, URX, URY, Page);
        }

        /// <remarks/>
        public void SetOutputCropBox(float LLX, float LLY, float URX, float URY, long Page)
        {
            m_InternalWrapper.Int_APTK_SetOutputCropBox(ToolkitPointer(), LLX, LLY, URX, URY, Page);
        }

        /// <remarks/>
        public void SetOutputCropBox(float LLX, float LLY, float URX, float URY)
        {
            m_InternalWrapper.Int_APTK_SetOutputCropBox(ToolkitPointer(), LLX, LLY, URX, URY, 0);
        }

        /// <remarks/>
        public void SetOutputTrimBox(float LLX, float LLY, float URX, float URY, long Page)
        {
            m_InternalWrapper.Int_APTK_SetOutputTrimBox(ToolkitPointer(), LLX, LLY, URX, URY, Page);
        }

        /// <remarks/>
        public void SetOutputTrimBox(float LLX, float LLY, float URX, float URY)
        {
            m_InternalWrapper.Int_APTK_SetOutputTrimBox(ToolkitPointer(), LLX, LLY, URX, URY, 0);
        }

        /// <remarks/>
        public void SetOutputRotation(short Rotation)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_OutputRotation, Rotation);
        }

        /// <remarks/>
        public void SetOutputRotation(short Rotation, long Page)
        {
            // Convert.ToInt32 narrows the long page with a range check: 5 passes through as 5, but
            // 3000000000 throws OverflowException before the indexed setter is called. The short
            // rotation is widened into the setter's value slot.
            m_InternalWrapper.Int_APTK_SetPropertyLong_Indexed(ToolkitPointer(), FakePointer, Convert.ToInt32(Page), APConstants.APTK_prop_TK_I_OutputRotation, Rotation);
        }

        /// <remarks/>
        public void SetPDFSecurity(int nEncrLevel, string UserPassword, string OwnerPassword, bool CanPrint, bool CanEdit, bool CanCopy, bool CanModify, bool CanFillInFormFields = false, bool CanMakeAccessible = false, bool CanAssemble = false, bool CanReproduce = false)
        {
            // Takes the same permission flags and defaults as EncryptPDF, but no input or output
            // file names.
            m_InternalWrapper.Int_APTK_SetPDFSecurity(ToolkitPointer(), false, nEncrLevel, UserPassword, OwnerPassword, CanPrint, CanEdit,
                CanCopy, CanModify, CanFillInFormFields, CanMakeAccessible, CanAssemble, CanReproduce);
        }

        /// <remarks/>
        public void ClearPDFSecurity()
        {
            m_InternalWrapper.Int_APTK_SetPropertyVD(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_ClearPDFSecurity);
        }

        /// <remarks/>
        public void SetLineColor(short AmountRed, short AmountGreen, short AmountBlue)
        {

            // Only three colour components are taken; 0 fills the fourth slot of the
            // four-component call.
            m_InternalWrapper.Int_APTK_GetPropertyVDIIII(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_SetLineColor, AmountRed, AmountGreen, AmountBlue, 0);
        }

        /// <remarks/>
        public void SetTextColor(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey, int PageNumber)
        {
            // The text colour and text stroke setters, RGB and CMYK, share
            // Int_APTK_GetPropertyVDIIIIL. Their page-less overloads pass 0 as the last argument.
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextColor, AmountRed, AmountGreen, AmountBlue, AmountGrey, PageNumber);
        }

        /// <remarks/>
        public void SetTextColor(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextColor, AmountRed, AmountGreen, AmountBlue, AmountGrey, 0);
        }

        /// <remarks/>
        public void SetTextColorCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextColorCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack, PageNumber);
        }

        /// <remarks/>
        public void SetTextColorCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextColorCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack, 0);
        }

        /// <remarks/>
        public void SetTextFillMode(short FillMode)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_TextFillMode, FillMode);
        }

        /// <remarks/>
        public void SetTextRotation(short RotationAngle)
        {
            m_InternalWrapper.Int_APTK_SetPropertyShort(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_I_TextRotation, RotationAngle);
        }

        /// <remarks/>
        public void SetTextStrokeColor(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextStrokeColor, AmountRed, AmountGreen, AmountBlue, AmountGrey, PageNumber);
        }

        /// <remarks/>
        public void SetTextStrokeColor(short AmountRed, short AmountGreen, short AmountBlue, short AmountGrey)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextStrokeColor, AmountRed, AmountGreen, AmountBlue, AmountGrey, 0);
        }

        /// <remarks/>
        public void SetTextStrokeColorCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack, int PageNumber)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextStrokeColorCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack, PageNumber);
        }

        /// <remarks/>
        public void SetTextStrokeColorCMYK(short AmountCyan, short AmountMagenta, short AmountYellow, short AmountBlack)
        {
            m_InternalWrapper.Int_APTK_GetPropertyVDIIIIL(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_VD_I_I_I_I_SetTextStrokeColorCMYK, AmountCyan, AmountMagenta, AmountYellow, AmountBlack, 0);
        }

        /// <remarks/>
        public int SignExistingField(int SigNumber, string InputFileName, string OutputFileName,
            string FieldName,
            string Location, string Reason, string ContactInfo, string AppearanceInfo, int Flags, string AltText,
            string AltTextFont,
            float AltTextFontSize, int Encoding)
        {
            return m_InternalWrapper.Int_APTK_SignExistingField(ToolkitPointer(), false, SigNumber, InputFileName, OutputFileName, FieldName, Location, Reason, ContactInfo, AppearanceInfo, Flags, AltText, AltTextFont, AltTextFontSize, Encoding);
        }

        /// <remarks/>
        public void SignOutputFile(int SigNumber, string Location, string Reason, string ContactInfo, int Encoding)
        {
            m_InternalWrapper.Int_APTK_SignOutputFile(ToolkitPointer(), false, SigNumber, Location, Reason, ContactInfo, Encoding);
        }

        /// <remarks/>
        public Int16 StitchPDF(string FileName, int PageNumber, float X, float Y, float Width, float Height, Int16 Rotation, int pageNbr)
        {
            // Two page numbers travel separately: PageNumber ahead of the geometry and pageNbr at
            // the end. The shorter overload fixes only pageNbr, at 0.
            return m_InternalWrapper.Int_APTK_StitchPDF(ToolkitPointer(), false, FileName, PageNumber, X, Y, Width, Height, Rotation, pageNbr);
        }

        /// <remarks/>
        public Int16 StitchPDF(string FileName, int PageNumber, float X, float Y, float Width, float Height, Int16 Rotation)
        {
            return m_InternalWrapper.Int_APTK_StitchPDF(ToolkitPointer(), false, FileName, PageNumber, X, Y, Width, Height, Rotation, 0);
        }

        /// <remarks/>
        public int TIFFToPDF(string ImageFileName, string PDFFileName, Int64 bIgnoreOrientation = 0, Int64 bIgnoreCompression = 0)
        {
            return m_InternalWrapper.Int_APTK_GetPropertyLSS(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_L_S_S_TIFFToPDF, ImageFileName, PDFFileName, bIgnoreOrientation, bIgnoreCompression);
        }

        /// <remarks/>
        public string ToPDFDate(DateTime InDate)
        {
            // The native result is converted by ReturnString; FromPDFDate makes the conversion in
            // the other direction.
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_ToPDFDate(ToolkitPointer(), InDate));
        }

        /// <remarks/>
        public string ExtractFontInformation()
        {
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_ExtractFontInformation));
        }

        /// <remarks/>
        public void UseMapFile(string PathToMapFile)
        {
            m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_UseMapFile, PathToMapFile);
        }

        /// <remarks/>
        public int VisiblySignFile(int SigNumber, string InputFileName, string OutputFileName, string Location, string Reason,
            string ContactInfo, string AppearanceInfo, int Flags, string AltText, string AltTextFont, float AltTextFontSize, float LLX,
            float LLY, float Width, float Height, int PageNumber, int Encoding)
        {
            return m_InternalWrapper.Int_APTK_VisiblySignFile(ToolkitPointer(), false, SigNumber, InputFileName, OutputFileName,
                Location, Reason, ContactInfo, AppearanceInfo, Flags, AltText, AltTextFont, AltTextFontSize, LLX, LLY, Width, Height,
                PageNumber, Encoding);
        }

        /// <remarks/>
        public int AddToStream(string DataToAdd, int PageNumber)
        {
            // The public name is AddToStream, but the native call made is
            // Int_APTK_AddToCoverStream.
            return m_InternalWrapper.Int_APTK_AddToCoverStream(ToolkitPointer(), false, DataToAdd, PageNumber);
        }

        /// <remarks/>
        public string ExportComments(int PageNumber)
        {
            // Uses the indexed string getter with the page number as its index, like GetPageLabel.
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(ToolkitPointer(), FakePointer, PageNumber, APConstants.APTK_prop_TK_S_L_ExportComments));
        }

        /// <remarks/>
        public string ExportFormAsXML(string TopElement, string DefaultSeparator)
        {
            return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_ExportFormAsXML(ToolkitPointer(), false, TopElement, DefaultSeparator));
        }

        /// <remarks/>
        public void SetTextTransparency(float PercentStroke, float PercentFill)
        {
            // The second argument selects the target, 0 in the text members and 1 in the header
            // members. The Reset methods below send -1 for both percentages.
            m_InternalWrapper.Int_APTK_SetTransparency(ToolkitPointer(), 0, PercentStroke, PercentFill);
        }

        /// <remarks/>
        public void SetHeaderTextTransparency(float PercentStroke, float PercentFill)
        {
            m_InternalWrapper.Int_APTK_SetTransparency(ToolkitPointer(), 1, PercentStroke, PercentFill);
        }

        /// <remarks/>
        public void ResetTextTransparency()
        {
            m_InternalWrapper.Int_APTK_SetTransparency(ToolkitPointer(), 0, -1, -1);
        }

        /// <remarks/>
        public void ResetHeaderTextTransparency()
        {
            m_InternalWrapper.Int_APTK_SetTransparency(ToolkitPointer(), 1, -1, -1);
        }

        /// <remarks/>
        public int ExtendedErrorCode
        {
            // The three ExtendedError members are read-only: plain native reads with no setter.
            get { return m_InternalWrapper.Int_APTK_GetPropertyLong(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_L_ExtendedErrorCode); }
        }

        /// <remarks/>
        public string ExtendedErrorDescription
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_ExtendedErrorDescription)); }
        }

        /// <remarks/>
        public string ExtendedErrorLocation
        {
            get { return m_InternalWrapper.ReturnString(ToolkitPointer(), m_InternalWrapper.Int_APTK_GetPropertyString(ToolkitPointer(), FakePointer, APConstants.APTK_prop_TK_S_ExtendedErrorLocation)); }
        }

        /// <remarks/>
        public int XMLSetFormFieldData(string XMLData, int DefaultFlag, int Options, string DefaultSeparator)
        {
            // Options is passed ahead of DefaultFlag, the reverse of this method's parameter
            // order, and the last argument is a fixed 1.
            return m_InternalWrapper.Int_APTK_SetFormStream(ToolkitPointer(), false, XMLData, Options, DefaultFlag, DefaultSeparator, 1);
        }

        /// <remarks/>
        public void WriteFingerprint(string FileName)
        {
            // The file name is written as a string property; nothing is returned to the caller.
            m_InternalWrapper.Int_APTK_SetPropertyString(ToolkitPointer(), false, FakePointer, APConstants.APTK_prop_TK_S_WriteFingerprint, FileName);
        }

        /// <remarks/>
        public FieldInfo FieldInfo(string FieldName, short Instance)
        {
            // Returns null when the native lookup gives a zero pointer, which IntGetInputFields
            // relies on when it wraps each instance it found. The local variable shares its name
            // with the method and the type; in its declaration the first FieldInfo names the type.
            IntPtr ResultPointer = System.IntPtr.Zero;

            ResultPointer = m_InternalWrapper.Int_APTK_GetFieldInfo(ToolkitPointer(), false, FieldName, Instance);
            if (ResultPointer != (IntPtr)0)
            {
                FieldInfo FieldInfo = new FieldInfo();
                FieldInfo.InternalUseOnly(m_InternalWrapper, m_Toolkit, ResultPointer);
                return FieldInfo;
            }
            return null;
        }

        /// <remarks/>
        public FieldInfo FieldInfoByID(int FieldID)
        {
            IntPtr ResultPointer = System.IntPtr.Zero;

            // Wraps the result the same way as FieldInfo, but keyed by numeric ID. Convert.ToInt32
            // on an int returns it unchanged.
            ResultPointer = m_InternalWrapper.Int_APTK_GetFieldInfoByID(ToolkitPointer(), false, System.Convert.ToInt32(FieldID));
            if (ResultPointer != (IntPtr)0)
            {
                FieldInfo FieldInfo = new FieldInfo();
                FieldInfo.InternalUseOnly(m_InternalWrapper, m_Toolkit, ResultPointer);
                return FieldInfo;
            }
            return null;
        }

        /// <remarks/>
        public Text2PDF Text2PDFObject()
        {
            // A zero native pointer gives null. Otherwise the Text2PDF receives the wrapper, the
            // handle and the pointer, and DeleteText2PDFObject later passes that same pointer
            // back.
            IntPtr ResultPointer = m_InternalWrapper.Int_APTK_Text2PDFObject(ToolkitPointer());
            if (ResultPointer != (IntPtr)0)
            {

                Text2PDF txtObj = new Text2PDF();
                txtObj.InternalUseOnly(m_InternalWrapper, m_Toolkit, ResultPointer);
                return txtObj;
            }
            return null;
        }


    }
}
