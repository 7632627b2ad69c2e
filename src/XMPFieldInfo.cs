using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Security;

namespace AlnoNo
{
	/// <exclude />
	[SecuritySafeCritical]
	public class XMPFieldInfo : IDisposable
	{
		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IntPtr m_Toolkit;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr m_XMPFieldInfo;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ToolkitWrapper m_InternalWrapper;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool disposed = false;

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal System.IntPtr FakePointer = new System.IntPtr(-1);

        /// <exclude />
        public XMPFieldInfo()
		{
			// Always throws, so instances come only from XMPManager.
			throw new System.ArgumentException("Object must be created from Toolkit instance", "TKXMPFieldInfo");
		}

		/// <exclude />
		public XMPFieldInfo(IntPtr ToolkitPtr)
		{
			m_Toolkit = ToolkitPtr;
		}

		/// <exclude />
		internal void InternalUseOnly(ToolkitWrapper m_IPtr, System.IntPtr zField)
		{
			m_InternalWrapper = m_IPtr;
			// The field handle is stored as given, with no check for zero. Every property below
			// reads through it.
			m_XMPFieldInfo = zField;			
		}

		/// <exclude />
		~XMPFieldInfo()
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
		/// Get the name of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a String containing the name.
		/// </returns>

		public String Name
		{
			get
			{				
				// Strings in this class are converted by ReturnString with the toolkit pointer,
				// not by Marshal.PtrToStringUni as in the other classes.
				return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_Name));
			}

		}

		/// <summary>
		///     <para>
		/// Get the type of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a String containing the type.
		/// </returns>

		public String Type
		{
			get
			{
				return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_Type));
			}

		}

		/// <summary>
		///     <para>
		/// Get the value of this field.  If the field is an array feature,use GetDisplayValue or GetExportValue to get the each item's
		///value.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a String containing the value.  
		/// </returns>

		public String Value
		{
			get
			{
				return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_Value));
			}
		}

		/// <summary>
		///     <para>
		/// Get the instance of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns an int containing the instance.
		/// </returns>

		public int Instance
		{
			get
			{
				// Read-only. Each read queries the toolkit again.
				return m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_Instance);
			}

		}

		/// <summary>
		///     <para>
		/// Retrieve the page number of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns an int containing the page number.
		/// </returns>

		public int PageNum
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_PageNum);
			}

		}

		/// <summary>
		///     <para>
		/// Retrieve the display rectangle of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a float representing LLX
		/// </returns>

		public float LLX
		{
			get
			{
				// LLX, LLY, Width and Height are four separate reads of the display rectangle,
				// returned as float without widening.
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_PositionX);
			}

		}

		/// <summary>
		///     <para>
		/// Retrieve the display rectangle of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a float representing LLY
		/// </returns>

		public float LLY
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_PositionY);
			}

		}

		/// <summary>
		///     <para>
		/// Retrieve the display rectangle of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a float representing Width
		/// </returns>

		public float Width
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_Width);
			}

		}

		/// <summary>
		///     <para>
		/// Retrieve the display rectangle of this field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a float representing Height
		/// </returns>

		public float Height
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_Height);
			}

		}

		/// <summary>
		///     <para>
		/// Get the number of items a property has.  This is used when getting items from an array field.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Number of items.
		/// </returns>
		public int ItemsSize
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(this.m_Toolkit, this.m_XMPFieldInfo, APConstants.APTK_prop_XMP_FI_ItemsSize);
			}

		}

		/// <summary>
		///     <para>
		/// Get the display value of an array feature at a given array position.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a String containing the value of the field.
		/// </returns>

		public String GetDisplayValue(int nIndex)
		{
			// The index is passed without a bounds check. ItemsSize gives the number of items.
			return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(this.m_Toolkit, this.m_XMPFieldInfo, nIndex, APConstants.APTK_prop_XMP_FI_DisplayValue));
		}

		/// <summary>
		///     <para>
		/// Get the export value of an array feature at a given array position.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns a String containing the value of the field.
		/// </returns>

		public String GetExportValue(int nIndex)
		{
			// This uses the same index as GetDisplayValue but reads a different property code.
			return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(this.m_Toolkit, this.m_XMPFieldInfo, nIndex, APConstants.APTK_prop_XMP_FI_ExportValue));
		}
	}
}
