using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Security;

namespace AlnoNo
{
	/// <summary>
	/// Wraps the document's initial view settings. Each property goes straight to the toolkit, and
	/// nothing is held on the managed side.
	/// </summary>
	[SecuritySafeCritical]
	public class InitialViewInfo : IDisposable
	{
		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr m_Toolkit;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr m_InitialViewInfo;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ToolkitWrapper m_InternalWrapper;

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool disposed = false;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal System.IntPtr FakePointer = new System.IntPtr(-1);

        /// <exclude />
        public InitialViewInfo()
		{
			// Always throws, so instances come only from the toolkit.
			throw new System.ArgumentException("Object must be created from Toolkit instance", "TKXMPManager");
		}

		/// <exclude />
		public InitialViewInfo(IntPtr ToolkitPtr)
		{
			// The object cannot be used until InternalUseOnly supplies the wrapper and the
			// view-info handle.
			m_Toolkit = ToolkitPtr;
		}

		/// <exclude />
		internal void InternalUseOnly(ToolkitWrapper m_IPtr)
		{
			m_InternalWrapper = m_IPtr;
			// This handle is the target of every property call below. Only Reset uses the toolkit
			// pointer instead.
			m_InitialViewInfo = m_IPtr.GetInitialViewInfo();
		}

		/// <exclude />
		~InitialViewInfo()
		{
			// Finalizer calls Dispose(false)
			Dispose(false);
		}

		//Implement IDisposable.
		/// <summary>
		///     <para>
		/// Marks the object as disposed and suppresses its finalization.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// none.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Calling Dispose() is optional; the finalizer makes the same call.
		/// </para>
		/// </remarks>
		public void Dispose()
		{
			// Dispose of the managed and unmanaged resources.
			Dispose(true);

			// Tell the GC that the Finalize process no longer needs
			// to be run for this object.
			System.GC.SuppressFinalize(this);
		}


		/// <exclude />
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{
				// Only the flag is set. Nothing native is released, so the settings persist after
				// disposal.
				this.disposed = true;			
			}
		}


		/// <summary>
		///     <para>
		/// Reset the initial view settings.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// none.
		/// </returns>

		public void Reset()
		{
			// Reset acts through the toolkit pointer, not through the view-info handle the
			// properties use.
			m_InternalWrapper.Int_APTK_ResetInitialViewInfo(m_Toolkit);
		}

		/// <summary>
		///     <para>
		/// Gets/sets the navigation tab to be shown by the viewer.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// IVNavigationTab representing the navigation tab.
		/// </returns>

		public IVNavigationTab NavigationTab
		{
			get
			{
				// The second handle in every call on this object is always FakePointer, which
				// holds -1.
				return (IVNavigationTab)m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_NavigationTab);
			}
			set
			{
				// The enum is sent as its underlying integer, with no range check in either
				// direction.
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_NavigationTab, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Set the page layout and contents to be shown by the viewer
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// IVPageLayout representing the page layout.
		/// </returns>
		public IVPageLayout PageLayout
		{
			get
			{
				return (IVPageLayout)m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_PageLayout);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_PageLayout, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Set the magnification to be shown by the viewer.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// IVMagnification representing the magnification.
		/// </returns>
		public IVMagnification Magnification
		{
			get
			{
				return (IVMagnification)m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_Magnification);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_Magnification, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Set what the viewer shows when the document is opened.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// IVShow representing the current setting.
		/// </returns>
		public IVShow Show
		{
			get
			{
				return (IVShow)m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_Show);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_Show, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Set the page to display when the document is opened.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// int representing the page number.
		/// </returns>
		public int OpenToPage
		{
			get
			{
				// The page number is passed through unchanged, with no check against the page
				// count.
				return m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_OpenToPage);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_OpenToPage, value);
			}
		}

		/// <summary>
		///     <para>
		/// Set indication to resize viewer window to fit the size of the first page.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if the window is resized.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// When 'true' the viewer window will be resized to fit the size of the first page.
		///</para>
		///</remarks>
		public bool ResizeWindow
		{
			get
			{
				// Booleans are stored as integers. Any nonzero value reads back as true, and true
				// is written as 1.
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_ResizeWindow));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_ResizeWindow, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Set indication to center the viewer window.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if the window is centered.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// When 'true' the viewer window will be centered within the device display.
		///</para>
		///</remarks>
		public bool CenterWindow
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_CenterWindow));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_CenterWindow, Convert.ToInt32(value));

			}
		}

		/// <summary>
		///     <para>
		/// Set indication to display the document in full screen mode (no menu or title bars)
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if full screen mode is used.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// When 'true' the viewer will present the document in full screen mode.
		///</para>
		///</remarks>
		public bool FullScreen
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_FullScreen));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_FullScreen, Convert.ToInt32(value));

			}
		}

		/// <summary>
		///     <para>
		/// Set indication for the viewer to hide or present the menu bar when displaying this document.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if the menu bar is hidden.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// When 'true' the viewer will hide the menu bar when displaying this document.
		///</para>
		///</remarks>
		public bool HideMenuBar
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_HideMenuBar));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_HideMenuBar, Convert.ToInt32(value));

			}
		}

		/// <summary>
		///     <para>
		/// Set indication for the viewer to hide or present the tool bars when displaying this document.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if the tool bars are hidden.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// When 'true' the viewer will hide the tool bars when displaying this document.
		///</para>
		///</remarks>
		public bool HideToolBars
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_HideToolBars));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_HideToolBars, Convert.ToInt32(value));

			}
		}

		/// <summary>
		///     <para>
		/// Set indication for the viewer to hide or present the window controls when displaying this document.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if the window controls are hidden.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// When 'true' the viewer will hide the window controls when displaying this document.
		///</para>
		///</remarks>
		public bool HideWindowControls
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_HideWindowControls));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_InitialViewInfo, this.FakePointer, APConstants.APTK_prop_IVI_HideWindowControls, Convert.ToInt32(value));

			}
		}
	}
}
