using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security;
using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;

namespace AlnoNo
{
	/// <summary>
	/// ListItems contain the options displayed in a combo box or list box field.
	/// You can access a particular list box item either by its index position
	/// in the displayed list, or by its exported value (given in the PDF file).
	/// <para>In most cases, the exported value is shown as a number, not a string, 
	/// but it is possible to assign any string type in Adobe products.</para>
	/// If your code changes the exported value of the field (whilst keeping the
	/// display item for the field the same), then the item returned by 
	/// ListItems.Item becomes invalid
	/// </summary>
	[SecuritySafeCritical]  public class ListItems : DictionaryBase
	{
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]  internal System.IntPtr m_FieldInfoPointer;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]  internal System.IntPtr m_Toolkit;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]  internal ToolkitWrapper m_InternalWrapper;

        internal void InternalUseOnly(ToolkitWrapper m_IPtr, IntPtr m_TKPtr, IntPtr m_FIOPtr)
        {
            this.m_Toolkit = m_TKPtr;
            this.m_FieldInfoPointer = m_FIOPtr;
            this.m_InternalWrapper = m_IPtr;
        }

		/// <summary>
		/// Internal only function to alter the dictionary object
		/// </summary>
        internal void InternalAdd(ListItem x)
		{	Dictionary.Add(x.InternalIndex, x);}

		/// <summary>
		/// Internal only function to alter the dictionary object
		/// </summary>
        internal void InternalRemove(ListItem x)
		{
			// The collection is keyed by index or display text, so the entry is found by its item.
			foreach (DictionaryEntry objDicEntry in Dictionary)
			{
				if (objDicEntry.Value == x)
				{
					Dictionary.Remove(objDicEntry.Key);
					return;
				}
			}
		}

		/// <summary>
		/// Return a ListItem object containing a DisplayItem and ExportValue.
		/// Index number is the index position of this particular element seen in the collection.
		/// </summary>
		public ListItem Item(int index)
		{
			// A fresh item is built on every call, so the index is not checked against the
			// collection; an out-of-range index fails only when a property is read.
			ListItem comboList = new ListItem();
            comboList.InternalUseOnly(m_InternalWrapper, m_Toolkit, m_FieldInfoPointer);
            comboList.InternalIndex = index;
			return comboList;
		}

		/// <summary>
		/// Return a ListItem object containing a DisplayItem and ExportValue.
		/// Parameter string is the exported value (specified in the PDF) that should be 
		/// returned.  This differs from accessing on index number, because if your code 
		/// changes the exported value, this function will not find the new exported 
		/// value. Please ensure you only use this function at startup, before you 
		/// edit the exported value.
		/// </summary>
		public ListItem Item(string key) 
		{
			// See if object with Key is contained
			System.Collections.DictionaryEntry objDicEntry;
			IEnumerator ie = GetEnumerator();
			while (ie.MoveNext()) 
			{
				if (ie.Current!=null)
				{
					objDicEntry = (DictionaryEntry) ie.Current;
					ListItem comboList = (ListItem)objDicEntry.Value;
					// The search compares DisplayItem, not the export value, and each comparison
					// reads from the native field.
					if (comboList.DisplayItem == key)
					{
						//Key is contained
						return comboList;
					}
				}
			}
			return null;
		}

		internal void SetPropertyTwoStrings(int propType, string stringValue1, string stringValue2)
		{
            m_InternalWrapper.Int_APTK_GetPropertyVDSSI(m_Toolkit, false, m_FieldInfoPointer, propType, stringValue1, stringValue2, 0);
		}


		/// <summary>
		/// Add a new item to the .Item collection. The item is added to the PDF file immediately.
		/// </summary>
		/// <param name="DisplayItem">The text that should be shown on the screen for this option</param>
		/// <param name="ExportValue">The value that should be exported when this option is selected</param>
		public void AddNew(String DisplayItem, String ExportValue)
		{
			// The count is read before the insert, so it becomes the zero-based index of the new
			// option; with 3 options the new one gets index 3.
			int i = m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, APConstants.APTK_prop_FI_L_ListCount);
			// An empty export value is replaced by the display text, so every option has a
			// non-empty export value. A null ExportValue throws NullReferenceException.
			if (ExportValue.Length == 0)
				SetPropertyTwoStrings(APConstants.APTK_prop_TK_VD_S_S_I_AddList, DisplayItem, DisplayItem);
			else
				SetPropertyTwoStrings(APConstants.APTK_prop_TK_VD_S_S_I_AddList, DisplayItem, ExportValue);

			ListItem comboList = new ListItem();
            comboList.InternalUseOnly(m_InternalWrapper, m_Toolkit, m_FieldInfoPointer);
			comboList.InternalIndex = i;

			// A duplicate display text throws here, after the option has already been added to the
			// PDF.
			Dictionary.Add(DisplayItem, comboList);
		}

		/// <summary>
		/// Remove an item from the list items, based on the 'DisplayItem' string
		/// </summary>
		public void RemoveItem(System.String DisplayString)
		{
			ListItem comboList = Item(DisplayString);
			//Check if Key is present
			if (comboList == null)
				return;
			int i = comboList.InternalIndex;
			RemoveItem(i);
		}

		/// <summary>
		/// Remove an item from the combo box items, based on its index within
		/// the list collection.
		/// </summary>
		public void RemoveItem(Int32 Index)
		{
			// Only an empty list is skipped; the index itself is passed to the native side
			// unchecked.
			int ItemCount = m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, APConstants.APTK_prop_FI_L_ListCount);
			// Nothing to delete when the list is empty
			if (ItemCount == 0)
				return;
			m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, APConstants.APTK_prop_FI_L_ListItemDelete, Index);
			// The option leaves this collection too, and the later options shift down one index,
			// as they do in the PDF.
			ListItem removed = null;
			foreach (ListItem comboList in Dictionary.Values)
			{
				if (comboList.InternalIndex == Index)
					removed = comboList;
			}
			if (removed == null)
				return;
			InternalRemove(removed);
			foreach (ListItem comboList in Dictionary.Values)
			{
				if (comboList.InternalIndex > Index)
					comboList.InternalIndex--;
			}
		}
	}

}
