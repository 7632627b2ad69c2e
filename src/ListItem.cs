using System;
using System.Security;
using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;

namespace AlnoNo
{
	/// <summary>
	/// A ListItem object is a collection of options for a combo or list box choice 
	/// field. You can access a particular item in the list by calling the Item 
	/// function to access by index (the index is within this collection), or 
	/// calling the Item function with a string function to access by the exported 
	/// value of the item.
	/// </summary>
	 
	[SecuritySafeCritical]  public class ListItem
	{

		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal IntPtr  m_FieldInfoPointer;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]  internal IntPtr m_Toolkit;
		 [ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal ToolkitWrapper  m_InternalWrapper;
		

        /// <summary>
        /// This is the option's position in the field's native option list, and both properties
        /// read and write at this index.
        /// </summary>
        public int InternalIndex;
        internal void InternalUseOnly(ToolkitWrapper m_IPtr, IntPtr m_TKPtr, IntPtr m_FIOPtr)
        {
            this.m_Toolkit = m_TKPtr;
            this.m_FieldInfoPointer = m_FIOPtr;
            this.m_InternalWrapper = m_IPtr;
        }

		/// <summary>
		/// The value displayed in the list, this value will only change if you 
		/// have manually entered a different option, or you have accessed the .Item 
		/// selecting by the string, rather than the index
		/// </summary>
		public string DisplayItem
		{
			get
			{
				// Each read goes to the native field, so it reflects edits made elsewhere to the
				// option at this index.
				return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, InternalIndex, APConstants.APTK_prop_FI_S_L_ListDisplay));
			}
			set
			{m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, InternalIndex, APConstants.APTK_prop_FI_S_L_ListDisplay, value);}
		}

		/// <summary>
		/// The exported value within the list
		/// </summary>
		public string ExportValue
		{
            get
            {
				// The export value shares the same index as the display text; changing it does not
				// re-key the ListItems collection.
				return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, InternalIndex, APConstants.APTK_prop_FI_S_L_ListExport));
			}
			set
			{m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, InternalIndex, APConstants.APTK_prop_FI_S_L_ListExport, value);}
		}


	}
}
