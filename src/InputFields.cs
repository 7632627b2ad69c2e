using System;
using System.Collections;
using System.Security;

namespace AlnoNo
{
	/// <summary>
	/// An InputFields class is a collections of one PDF AcroForm field. You can access the 
	/// a particular field instance using the FieldInstances class, or you can 
	/// access a collection of page fields for all instance of a particular FieldInfo 
	/// class.
	/// </summary>
	/// 
	[SecuritySafeCritical]  public class InputFields : SortedList
	{
		/// <summary>
		/// Returns an instance for a particular field name, based on its name 
		/// rather than its index number. Please see the comments for FieldInstances.Item
		/// about using this function when there are multiple field instances, particularly
		/// if the field instances are marker with different instance numbers.
		/// </summary>
		/// <param name="FieldName"> The field name to return the instance for.</param>
		public FieldInstances Item(string FieldName) 
		{
			// See if object with Key is contained
			System.Collections.DictionaryEntry objDicEntry;
			IEnumerator ie = GetEnumerator();
			while (ie.MoveNext()) 
			{
				if (ie.Current!=null)
				{
					objDicEntry = (DictionaryEntry) ie.Current;
					// The match is exact and case-sensitive on the field name.
					if (objDicEntry.Key.ToString() == FieldName)
					{
						//Key is contained
						return (FieldInstances) objDicEntry.Value;
					}
				}
			}
			// An unknown name returns null rather than throwing.
			return null;
		}

		/// <summary>
		/// Return a collection of field names
		/// </summary>
		public ICollection Names
		{
			get
			{
				return Keys;
			}
		}

		/// <summary>
		/// Return a collection of all field instances
		/// </summary>
		public ICollection Instances
		{
			get
			{
				return Values;
			}
		}

		/// <summary>
		/// Internal method, used as an alternative to the standard Add()
		/// method, so that only this can be called when we call it internally
		/// based on a string,FieldIns dictionary object
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="tvalue"></param>
		public void InternalAdd(System.String FieldName, FieldInstances tvalue)
		{Add (FieldName, tvalue);}
	}
}
