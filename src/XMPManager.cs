using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;


namespace AlnoNo
{
	/// <exclude />
	[SecuritySafeCritical]
	public class XMPManager : IDisposable
	{
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IntPtr m_Toolkit;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr m_XMPManager;

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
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
        public XMPManager()
		{
			// Always throws, so instances come only from the toolkit.
			throw new System.ArgumentException("Object must be created from Toolkit instance", "TKXMPManager");
		}

		/// <exclude />
		public XMPManager(IntPtr ToolkitPtr)
		{
			m_Toolkit = ToolkitPtr;
		}

		/// <exclude />
		internal void InternalUseOnly(ToolkitWrapper m_IPtr)
		{
			m_InternalWrapper = m_IPtr;
			// Every method below targets this handle, which is obtained from the wrapper.
			m_XMPManager = m_IPtr.GetXMPManager();
		}

		/// <exclude />
		~XMPManager()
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
				// Only the flag is set. No native handle is released here.
				this.disposed = true;			
			}
		}


		/// <summary>
		///     <para>
		/// Set the namespace for an XMP prefix.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int SetNamespace(string sPrefix, string sNamespace)
		{
			// Most methods here go through one native entry point selected by the command code.
			// The trailing integer is 0 for key-based commands.
			return m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_SetNamespace, sPrefix, sNamespace, 0);		
		}

		/// <summary>
		///     <para>
		/// Set a custom property to be included in the XMP.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int SetCustomProperty(string sKey, string sData)
		{
			// The toolkit's error code is returned unchanged: 0 for success, negative for failure.
			return m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_SetCustomProperty, sKey, sData, 0);		
		}

		/// <summary>
		///     <para>
		/// Get a custom property string based on the key.  If the key does not exists, the method returns and empty string.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a string of the key if found, otherwise returns empty string.
		/// </returns>

		public String GetCustomProperty(string sKey)
		{
			// A zero pointer from the toolkit becomes null rather than an empty string.
			return Marshal.PtrToStringUni(this.m_InternalWrapper.Int_APTK_InvokeXMPMethodGet2(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_GetCustomProperty, sKey));		
		}

		/// <summary>
		///     <para>
		/// Removes a custom property from being included in the XMP metadata.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int RemoveCustomProperty(string sKey)
		{
			// Removal passes null for the data string, so the key alone selects the entry.
			return m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_RemoveCustomProperty, sKey, null, 0);		
		}

		/// <summary>
		///     <para>
		/// Set a user defined property to be included in the XMP.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int SetUserProperty(string sKey, string sData)
		{
			return m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_SetUserProperty, sKey, sData, 0);		
		}

		/// <summary>
		///     <para>
		/// Get a user defined property string based on the key.  If the key does not exists, the method returns and empty string.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a string of the key if found, otherwise returns empty string.
		/// </returns>

		public String GetUserProperty(string sKey)
		{
			return System.Runtime.InteropServices.Marshal.PtrToStringUni(this.m_InternalWrapper.Int_APTK_InvokeXMPMethodGet2(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_GetUserProperty, sKey));		
		}

		/// <summary>
		///     <para>
		/// Removes a user defined property from XMP metadata.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int RemoveUserProperty(string sKey)
		{
			return m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_RemoveUserProperty, sKey, null, 0);		
		}

		/// <summary>
		///     <para>
		/// Get the value of a string field in the XMP.  Refer to XMPProperty.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a string.
		/// </returns>

		public String GetDocumentProperty(XMPProperty eType)
		{
			// The enum value is passed as an integer in place of a key string.
			return Marshal.PtrToStringUni(this.m_InternalWrapper.Int_APTK_InvokeXMPMethodGet1(this.m_XMPManager, APConstants.APTK_Invoke_XMP_MethodGet_GetDocumentProperty, (int)eType));		
		}

		/// <summary>
		///     <para>
		/// Set the string field values.  Refer to XMPProperty.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int SetDocumentProperty(XMPProperty eType, string sValue)
		{
			// Here the value travels in the first string slot and the property selector in the
			// integer slot, the reverse of the key-based setters.
			return m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_SetDocumentProperty, sValue, "", (int)eType);		
		}

		/// <summary>
		///     <para>
		/// Sets a build in XMP property to be an empty string.  To reset a custom property, call RemoveCustomProperty.  Refer to XMPProperty.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int RemoveDocumentProperty(XMPProperty eType)
		{
			// Sends empty strings along with the selector to clear a built-in property. Custom
			// properties are not touched.
			return this.m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_MethodGet_RemoveDocumentProperty, "", "", (int)eType);		
		}

		/// <summary>
		///     <para>
		/// Set the XMP document data.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int SetXMP(string sXMP)
		{
			return this.m_InternalWrapper.Int_APTK_InvokeXMPMethod(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Method_SetXMP, sXMP, null, 0);		
		}

		/// <summary>
		///     <para>
		/// Get the XMP document (or page level) data in string format.  Use AddFieldsToXMP property to alter the output format.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a string.
		/// </returns>

		public String GetXMP(int nPage)
		{
			// nPage is passed to the toolkit unchanged to choose which XMP data is returned.
			return Marshal.PtrToStringUni(this.m_InternalWrapper.Int_APTK_InvokeXMPMethodGet1(this.m_XMPManager, APConstants.APTK_Invoke_XMP_MethodGet_GetXMP, nPage));		
		}

		/// <summary>
		///     <para>
		/// Get the last XMP error message.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns the error message string.
		/// </returns>

		public String GetErrorMessage()
		{
			return Marshal.PtrToStringUni(this.m_InternalWrapper.Int_APTK_InvokeXMPMethodGet(this.m_XMPManager, APConstants.APTK_Invoke_XMP_MethodGet_GetError));		
		}

		/// <summary>
		///     <para>
		/// Transfers the XMP to a different medium.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing an ErrorCode.  0 indicates success, less than zero indicates an error.
		/// </returns>

		public int TransferXMP(int nMode, int nGetFromFileNum = 1)
		{
			// When the caller omits nGetFromFileNum, it defaults to 1.
			return this.m_InternalWrapper.Int_APTK_InvokeXMPMethod2(this.m_XMPManager, false, APConstants.APTK_Invoke_XMP_Property_MergeMetadata, nMode, nGetFromFileNum);		
		}

		/// <summary>
		///     <para>
		/// Setting this to true, will add all AP* fields to the XMP stream. Analyze XMP will go through the XMP and read
		///all fields into the API.  In essence it will convert the string to property values.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// int representing the current state of the add fields.  0 means fields are not transferred.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Add all property name fields.  0 - do not add fields. (Default)<br> </br>
		/// 1 - Add all fields.<br> </br>
		/// When using the toolkit Annotation model, fields added to XMP are:<br> </br>
		/// APDisplayRect, APColor, APBackground, APFont, APFontEmbed, APShowAnnot, APRotateText.<br> </br>
		/// When using the toolkit Fillable model fields added to XMP are:<br> </br>
		/// APDisplayRect, APName, APType, APRequired, APPrintAnnot, APPom, APExport.
		/// </para>
		///</remarks>

		public int AddFieldsToXMP
		{
			get
			{
				// As with the view settings, the second handle is always FakePointer, which holds
				// -1.
				return m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_XMPManager, this.FakePointer, APConstants.APTK_Invoke_XMP_Property_AddFieldsToMetadata);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_XMPManager, this.FakePointer, APConstants.APTK_Invoke_XMP_Property_AddFieldsToMetadata, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Determine the level to parse the XMP data and write it into
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// int representing the write level.
		/// </returns>
		/// <remarks>
		/// <para>
		/// 0 - document level XMP (Default)
		/// 1 - XMP stream is defined per page.
		/// </para>
		///</remarks>

		public int PageLevelXMP
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_XMPManager, this.FakePointer, APConstants.APTK_Invoke_XMP_Property_PageLevelXMP);
			}
			set
			{
				// Any int is passed through; the documented values are 0 and 1.
				m_InternalWrapper.Int_APTK_SetPropertyLong(this.m_XMPManager, this.FakePointer, APConstants.APTK_Invoke_XMP_Property_PageLevelXMP, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Get information about a specific property.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a XMPFieldInfo object.
		/// </returns>

		public XMPFieldInfo GetXMPFieldInfo(string sName)
		{
			// A new XMPFieldInfo is built on every call, so two lookups of the same name give
			// separate objects.
			XMPFieldInfo m_XMPFieldInfo = new XMPFieldInfo(m_Toolkit);
			// The empty instance string requests the property without naming an instance.
			IntPtr zField = m_InternalWrapper.Int_APTK_GetXMPFieldInfo(this.m_XMPManager, sName, "");
			m_XMPFieldInfo.InternalUseOnly(this.m_InternalWrapper, zField);
			return m_XMPFieldInfo;
		}

		/// <summary>
		///     <para>
		/// Get information about a specific instance of a property.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a XMPFieldInfo object.
		/// </returns>

		public XMPFieldInfo GetXMPFieldInfo(string sName, int nInstance)
		{
			XMPFieldInfo m_XMPFieldInfo = new XMPFieldInfo(m_Toolkit);
			// The instance number is sent as decimal text, so 2 becomes "2".
			string sInstance = Convert.ToString(nInstance);
			IntPtr zField = m_InternalWrapper.Int_APTK_GetXMPFieldInfo(this.m_XMPManager, sName, sInstance);
			m_XMPFieldInfo.InternalUseOnly(this.m_InternalWrapper, zField);
			return m_XMPFieldInfo;
		}
	}
}
