using System.Collections;
using System.Security;

namespace AlnoNo
{
	/// <summary>
	/// An FieldInstances class is a collections of one AcroForm name with associated 
	/// instances. You can access for a particular instance on a \FieldInstances 
	/// class by calling the Item function, or you can access a page collection 
	/// for all fields, in a particular FieldInfo class for a particular instance 
	/// of a AcroForm field.
	/// </summary>
	/// 
	[SecuritySafeCritical]  public class FieldInstances : DictionaryBase
	{
		/// <summary>
		/// Return a field object for a particular instance number.
		/// </summary>
		/// <param name="Instance">The index of the field instance to return, based 
		/// on the order that instances were read in from the file.
		/// </param>
		public FieldInfo Item(int Instance) 
		{
			// See if object with Key is contained
			System.Collections.DictionaryEntry objDicEntry;
			IEnumerator ie = GetEnumerator();
			while (ie.MoveNext()) 
			{
				if (ie.Current!=null)
				{
					objDicEntry = (DictionaryEntry) ie.Current;
					// Keys are compared as strings, so the int key stored by InternalAdd matches;
					// the search is linear in the number of instances.
					if (objDicEntry.Key.ToString() == Instance.ToString())
					{
						//Key is contained
						return (FieldInfo) objDicEntry.Value;
					}
				}
			}
			// A missing instance returns null rather than throwing.
			return null;
		}

		/// <summary>
		/// Return a collection of all fields
		/// </summary>
		public ICollection Fields
		{
			get
			{
				return Dictionary.Values;
			}
		}

		/// <summary>
		/// Return a collection of all field instance numbers
		/// </summary>
		public ICollection InstanceNumbers
		{
			get
			{
				return Dictionary.Keys;
			}
		}

		/// <summary>
		/// Internal function, an overloaded add function which takes
		/// dictionary objects, not types of '<string,string>
		/// </summary>
		/// <param name="Instance"></param>
		/// <param name="tvalue"></param>
		public void InternalAdd(int Instance, FieldInfo tvalue)
		{Dictionary.Add(Instance, tvalue);}
	}
}
