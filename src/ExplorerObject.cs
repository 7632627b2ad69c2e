using System;
using System.Security;
using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;
namespace AlnoNo
{
	/// <summary>
	/// An ExplorerObject helps you explore the underlying structure of a PDF, it allows
	/// you to access dictionaries, arrays, and strings with a .NET interface.
	/// To create an object of this class, please call PDFDoc.Obj_GetExplorer, or another
	/// ExplorerObject's ReturnExplorer function.
	/// The PDFValue in this case is Pointer references to objects within the unmanaged code,
	/// but they pointer to objects in the C++ PDF library, rather than simple numbers.
	/// </summary>
	[SecuritySafeCritical]  public class ExplorerObject : IDisposable
	{
		[Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never),ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		internal System.IntPtr m_Toolkit;
		[Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never),ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		internal ToolkitWrapper m_InternalWrapper;

		/// <summary>
		/// You should not try and create an ExplorerObject, do it via an instance of 
		/// the Toolkit class
		/// </summary>
		public ExplorerObject()
		{
			// The parameterless constructor always throws, so instances can only come from the
			// IntPtr constructor that takes a toolkit pointer.
			throw new ArgumentException("Object must be created from Toolkit instance", "ExplorerObject");
		}


		[Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never),ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
		internal System.IntPtr FakePointer = new System.IntPtr(-1);


		/// <summary>
		/// Internal function only, used for alternative called to get this value
		/// </summary>
		/// <param name="ToolkitPtr"></param>
		public ExplorerObject(System.IntPtr ToolkitPtr)
		{
			// This constructor leaves the wrapper null, so InternalUseOnly must be called before
			// any method; otherwise every call throws NullReferenceException.
			this.m_Toolkit = ToolkitPtr;
		}

        internal void InternalUseOnly(ToolkitWrapper m_IPtr)
        {
            // The wrapper is shared with the owner and never disposed here, so the owner must
            // outlive this explorer.
            this.m_InternalWrapper = m_IPtr;
        }

		#region Deallocator

		/// <summary>
		/// Definalizer: the C# definalizer is different to a C++ destructor, already we don't
		/// free any of the native resources, we instead 'Detach' this .NET class from any active
		/// C++ handles.
		/// </summary>
		~ExplorerObject()
		{
			// No native handle is released, because the toolkit pointer belongs to the owning
			// document.
			Dispose(false);
		}

		 [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never),ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]  private bool disposed = false;
		 
		 /// <summary>
		/// Called when this ExplorerObject class is being discarded. It will run through the
		///  finalizer when a instance has never been definalized, but is actually deleted
		///  (obviously the GC.Collect does nothing in this scenario)
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);       // As we have been disposed of, the finalizer does not need to do anything
		}

		 
		 /// <summary>
		/// Stub dispose function not used any more
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Only the flag is set; nothing is freed, so disposing an explorer leaves the document
			// and its values usable.
			if(!this.disposed)
			{
				// Note disposing has been done.
				disposed = true;
			}
		}

		 #endregion



		/// <summary>
		/// Returns the number of objects in the loaded document.
		/// If file has been loaded with Open, the property is the number of
		/// objects.
		/// If file has been loaded with Create, the property is 0.
		/// </summary>
		public int CountObjects()
		{
			// The integer argument selects which document property the native getter returns; each
			// method below uses its own property number.
			return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_CountObjects);
		}

		/// <summary>
		/// Return the page number (one-based) for an object ID, which must be a 
		/// page-tree node object, or an object that has a parent (directly or 
		/// indirectly) that is a page-tree node
		/// </summary>
		/// <param name="ObjectID">Object ID to get the Page Number from</param>
		public int GetPageNbrForObject(int ObjectID)
		{
			// The object ID is passed as the extra argument of a two-long getter, and the result
			// is one-based.
			return m_InternalWrapper.Int_APTK_GetPropertyLL(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_GetPageNbrForObject, ObjectID);
		}

		/// <summary>
		/// Return an object in the file, by its object ID (object number), or 
		/// return NULL if the object is not found. (Even if the object was
		/// not found, the ExplorerObject member VAL is changed so it is a 
		/// null object.)
		/// <para>Object ID numbers of 0 and above are valid</para>
		/// </summary>
		public System.IntPtr GetObject(int ObjectID)
		{
			// The object ID is widened to a pointer-sized argument, so the same native entry point
			// can take either IDs or value pointers.
			return m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_GetObject, (IntPtr)ObjectID);
		}


        /// <summary>
        /// Return the root object in the file (using the values of its /Size 
        /// and /Root entries)
        /// </summary>
        public int GetRootObject()
		{
			// This returns an object number as int, not a value pointer; pass it to GetObject to
			// get the value itself.
			return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_GetRootObject);
		}

		/// <summary>
		/// Decode a PDF "text string" from a Unicode string or, if the incoming 
		/// string uses PDFDocEncoding, from a legacy 8-bit string, and return it as a Unicode string. 
		/// This function can be used in situations such as Annot_GetContents 
		/// function and AcroForms to get a Unicode string directly from the .NET layer, 
		/// if the incoming values are PDF "text strings".
		/// </summary>
		/// <param name="incoming">the input string to decode</param>
		public string Val_DecodePDFString(string incoming)
		{
			// The false argument selects the wide-string form of the call, as in the other string
			// entry points here.
			return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_Val_DecodePDFString(m_Toolkit, false, incoming));
		}


		/// <summary>
		/// Return the value of an object in the file. This function can be used to
		/// resolve indirect references. 
		/// <para/>If the incoming value is a reference to an object, this function
		/// returns the the referenced value. 
		/// <para/>If the incoming value is not a reference to an indirect object, 
		/// this function returns the incoming value.
		/// </summary>
		/// <param name="PDFObject">the input value with Kind PDFRef</param>
		public System.IntPtr Obj_AttrVal(System.IntPtr PDFObject)
		{
			// Reference resolution goes through the same pointer-in, pointer-out getter, so a
			// non-reference input comes back unchanged.
			return m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Obj_AttrVal, PDFObject);
		}


		/// <summary>
		/// Return the value of the dictionary entry with the given (case-sensitive) key. 
		/// </summary>
		/// <param name="DictionaryObject">the input value with Kind PDFDict</param>
		/// <param name='DictionaryKey'> the key that is searched for</param>
		public System.IntPtr Dict_GetAttrVal(System.IntPtr DictionaryObject, string DictionaryKey)
		{
			// The key is matched case-sensitively; a missing key gives whatever null value the
			// native side returns.
			return m_InternalWrapper.Int_APTK_Dict_GetAttrVal(m_Toolkit, false, DictionaryObject, DictionaryKey);
		}

		/// <summary>
		/// Return true if the input value has Kind PDFDict.
		/// </summary>
		/// <param name="PDFValue">This input value may have any Kind.</param>
		/// <returns></returns>
		public bool Val_IsDict(System.IntPtr PDFValue)
		{
			// The native getter returns a pointer-sized result; it is narrowed to int and any
			// non-zero value counts as true.
			return Convert.ToBoolean((int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_IsDict, PDFValue));
		}

		/// <summary>
		/// Returns true if the incoming value has Kind PDFRef
		/// </summary>
		/// <param name="PDFValue">Pointer to value that needs to checking for PDFRef</param>
		/// <returns></returns>
		public bool Val_IsRef(System.IntPtr PDFValue)
		{
			return Convert.ToBoolean((int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_IsRef, PDFValue));
		}

		/// <summary>
		/// Returns true if the incoming value has Kind PDFString.
		/// </summary>
		/// <param name="PDFValue">Pointer to value that needs to checking for PDFString</param>
		/// <returns></returns>
		public bool Val_IsString(System.IntPtr PDFValue)
		{
			return Convert.ToBoolean((int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_IsString, PDFValue));
		}

		/// <summary>
		/// Returns true if the incoming value's Kind is PDFArray.
		/// </summary>
		/// <param name="PDFValue">Pointer to value that needs to checking for PDFArray</param>
		/// <returns></returns>
		public bool Val_IsArray(System.IntPtr PDFValue)
		{
			return Convert.ToBoolean((int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_IsArray, PDFValue));
		}


		/// <summary>
		/// Return true if the incoming value is of Kind Int or Real.
		/// </summary>
		/// <param name="PDFValue">Pointer to value that needs checking whether its an Int or Real.</param>
		/// <returns></returns>
		public bool Val_IsNum(System.IntPtr PDFValue)
		{
			return Convert.ToBoolean((int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_IsNum, PDFValue));
		}


		/// <summary>
		/// Return the value's dictionary.
		/// </summary>
		/// <param name="PDFValue">This input value must be a PDFDict or a PDFStream.</param>
		/// <returns></returns>
		public System.IntPtr Val_GetDict(System.IntPtr PDFValue)
		{
			return m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_GetDict, PDFValue);
		}


		/// <summary>
		/// Return true if the value's Kind is PDFStream
		/// </summary>
		/// <param name="PDFValue">This input value must be a PDFValue.</param>
		/// <returns></returns>
		public bool Val_HasStream(System.IntPtr PDFValue)
		{
			return Convert.ToBoolean((int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_HasStream, PDFValue));
		}

		/// <summary>
		/// Return the integer representation of a PDFInt value, or the integer part 
		/// of a PDFReal or PDFString value.
		/// </summary>
		/// <param name="PDFValue">This input value may be a PDFInt, a PDFReal, or a PDFString.</param>
		public int Val_GetNumVal(System.IntPtr PDFValue)
		{
			// The pointer-sized result is truncated to int, so values outside the 32-bit range
			// lose their high bits.
			return (int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_GetNumVal, PDFValue);
		}

		/// <summary>
		/// Return the value of the input value's Length entry.
		/// </summary>
		/// <param name="PDFValue">This input value must have Kind PDFStream.</param>
		public int Val_GetStreamLength(System.IntPtr PDFValue)
		{
			return (int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_GetStreamLength, PDFValue);
		}

		/// <summary>
		/// Return the first element (the element whose index is 0) of an array, or null
		/// if the array has no elements.
		/// </summary>
		/// <param name="PDFValue">This input value must have Kind PDFArray.</param>
		/// <returns></returns>
		public System.IntPtr Val_GetFirstElem(System.IntPtr PDFValue)
		{
			return m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_GetFirstElem, PDFValue);
		}


		/// <summary>
		/// Return the next element after the input value of an array, or null if 
		/// the input value is the last element of the array.
		/// </summary>
		/// <param name="PDFValue">This input must have Kind PDFArray, and ID is a
		/// value for a particular element which was returned from a previous call
		/// to Val_GetFirstElem or Val_GetNextElem.</param>
		/// <returns></returns>
		public System.IntPtr Val_GetNextElem(System.IntPtr PDFValue)
		{
			// To walk an array, call this repeatedly with the element returned by the previous
			// call until it returns a zero pointer; the element, not the array, is the input.
			return m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Val_GetNextElem, PDFValue);
		}

		/// <summary>
		/// Return the Kind of the given object, or the Kind of a stream's dictionary.
		/// </summary>
		/// <param name="PDFObject">The input value may be Null (returns PDFNull), 
		/// a PDFBool, a PDFInt, a PDFReal, a PDFString, a PDFName, a PDFArray, 
		/// a PDFDict, a PDFStream, or a PDFRef. By default if the value is a 
		/// stream object, this function returns the kind of the stream's dictionary.
		/// </param>
		public int Obj_GetKind(System.IntPtr PDFObject)
		{
			return (int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Obj_GetKind, PDFObject);
		}


		/// <summary>
		/// Return the file offset for a indirect object.
		/// </summary>
		/// <param name="PDFObject">The input value may be a PDFRef.</param>
		public int Obj_GetFileOffset(System.IntPtr PDFObject)
		{
			// Offsets are truncated to int, so objects past 2 GB in a file report wrong offsets.
			return (int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Obj_GetFileOffset, PDFObject);
		}

		/// <summary>
		/// Return the file size for the indirect object.
		/// </summary>
		/// <param name="PDFObject">The input value may be a PDFRef.</param>
		public int Obj_GetSize(System.IntPtr PDFObject)
		{
			return (int)m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Obj_GetSize, PDFObject);
		}

		/// <summary>
		/// Return the resources dictionary for a page. 
		/// </summary>
		/// <param name="PgNum">The one-based page number.</param>
		/// <returns></returns>
		public System.IntPtr Obj_GetResourcesForPage(int PgNum)
		{
			// The page number is one-based and is passed widened to a pointer-sized argument.
			return m_InternalWrapper.Int_APTK_GetPropertyLSizeT(m_Toolkit, FakePointer, APConstants.APTK_prop_TK_L_L_Obj_GetResourcesForPage, (IntPtr)PgNum);
		}

		/// <summary>
		/// Return a dictionary key by string
		/// </summary>	
		public string Dict_GetName(System.IntPtr DictionaryObject, int PositionInDictionary)
		{
			// The position is an index into the dictionary's entries; pairing it with
			// Dict_GetValue at the same index gives a key and its value.
			return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_Dict_GetName(m_Toolkit, DictionaryObject, PositionInDictionary));
		}

        /// <summary>
        /// Return a dictionary value object directly. Sorted whether or not you need the key as well.
        /// </summary>
        public System.IntPtr Dict_GetValue(System.IntPtr DictionaryObject, int PositionInDictionary)
        {
            return m_InternalWrapper.Int_APTK_Dict_GetValue(m_Toolkit, DictionaryObject, PositionInDictionary);
        }


		/// <summary>
		/// Return the binary streambytes from a stream as a string,
		/// the PDFValue may (or may not) be a stream.
		/// </summary>
		/// <param name="PDFValue">Stream to get the bytes from</param>
		/// <returns></returns>
		public string Val_GetStreamChars(System.IntPtr PDFValue)
		{
			return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_Val_GetStreamCharsW(m_Toolkit, PDFValue));
		}


		/// <summary>
		/// Return the binary streambytes from a stream.
		/// This is special version, to get the actual byte values back from the
		/// stream, from the overloaded Val_GetStreamChars function, in this case the
		/// return value is converted into a (mostly) character zero terminated string, 
		/// which isn't much use for stream bytes.
		/// </summary>
		/// <param name="PDFValue">Stream to get the bytes from</param>
		public byte[] Val_GetStreamBytes(System.IntPtr PDFValue, int StreamLen)
		{			
			// StreamLen sets how many bytes are copied, so embedded zero bytes are kept, unlike
			// Val_GetStreamChars; pass the length from Val_GetStreamLength.
			return m_InternalWrapper.ReturnBytesFromString(m_Toolkit, m_InternalWrapper.Int_APTK_Val_GetStreamCharsB(m_Toolkit, PDFValue), StreamLen);		
		}


		/// <summary>
		/// Return a Real Number (Float) from a PDFValue (of type PDFReal).
		/// </summary>
		/// <param name="PDFValue">Value to get the float from (must be PDFReal).</param>
		public float Val_GetFloatVal(System.IntPtr PDFValue)
		{
			return m_InternalWrapper.Int_APTK_Val_GetFloatVal(m_Toolkit, PDFValue);
		}
		
		/// <summary>
		/// Return a Zero-terminated Unicode string from a PDFString value.
		/// </summary>
		/// <param name="PDFValue">Value containing the PDFString to fetch.</param>
		public string Val_GetString(System.IntPtr PDFValue)
		{
			return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_Val_GetStringW(m_Toolkit, PDFValue));
		}


        /// <summary>
        /// Create a new value of Kind PDFString. The object has not yet been addedded 
        /// to the document.  The value that is returned can then be passed to the 
        /// Val_SetDefaultItem function.  A value that has been added with the 
        /// Val_SetDefaultItem function is freed by the Destroy function.  
        /// <para>If an added value is not replaced with a different value, it can be freed 
        /// with the Val_DeleteUnusedItem function.</para>
        /// </summary>
        public System.IntPtr Val_New_String(string NewString)
        {
            // The value belongs to no document yet; if it is never added, it must be freed with
            // Val_DeleteUnusedItem.
            return m_InternalWrapper.Int_APTK_Val_New_String(m_Toolkit, false, NewString);
        }


		/// <summary>
		/// Create a new value of Kind PDFName. Name parameter less any leading '/' 
		/// character. The Toolkit automatically inserts a '/' when the name 
		/// is written to the outgoing PDF. The name object will not be freed with 
		/// the Destroy functon unless the object is added with the Val_SetDefaultItem 
		/// function.  If an added value is not replaced with a different value, it can
		///  be freed with the Val_DeleteUnusedItem function or the document will try 
		/// to free the memory when it is destroyed.
		/// </summary>
		/// <param name="NewString">String containing the new name to use (leading / is removed)</param>
		/// <returns></returns>
		public System.IntPtr Val_New_Name(string NewString)
		{
			// Pass the name without a leading slash; the slash is written when the PDF is saved.
			return m_InternalWrapper.Int_APTK_Val_New_Name(m_Toolkit, false, NewString);
		}

        /// <summary>
        /// Create a new value of Kind PDFInt. The object has not yet been added to the
        /// document.
        /// </summary>
        /// <param name="TheValue">Integer value to create object with.</param>
        /// <returns></returns>
        public System.IntPtr Val_New_Integer(int TheValue)
		{
            return m_InternalWrapper.Int_APTK_Val_New_Integer(m_Toolkit, TheValue);
		}


        /// <summary>
        /// Create a new value of Kind PDFReal. The object has not yet been added to the 
        /// document. The return value may be added to the document with the Val_SetDefaultItem function.
        /// </summary>
        /// <param name="TheValue">Float value to create object with.</param>
        /// <returns></returns>
        public System.IntPtr Val_New_Float(float TheValue)
		{
            return m_InternalWrapper.Int_APTK_Val_New_Float(m_Toolkit, TheValue);
		}


        /// <summary>
        ///	TheValue is not yet added to the document, since this function is not a 
        ///	member of a document.
        /// </summary>
        /// <param name="TheValue">Integer object to create reference of</param>
        /// <returns></returns>
        public System.IntPtr Val_New_Ref(int TheValue)
		{
			// This builds a reference to object number TheValue, not an integer value.
			return m_InternalWrapper.Int_APTK_Val_New_Ref(m_Toolkit, TheValue);
		}


        /// <summary>
        /// Create a new value of Kind PDFDict. The object has not yet been added to 
        /// the document. The return value may be added to the document with the 
        /// Val_SetDefaultItem function.
        /// </summary>
        public System.IntPtr Val_New_Dict()
		{
			return m_InternalWrapper.Int_APTK_Val_New_Dict(m_Toolkit);
		}


		/// <summary>
		/// Create a new value of Kind PDFArray. The object has not yet been added 
		/// to the document. The return value may be added to the document with the 
		/// Val_SetDefaultItem function.
		/// </summary>
		public System.IntPtr Val_New_Array()
		{
			return m_InternalWrapper.Int_APTK_Val_New_Array(m_Toolkit);
		}


        /// <summary>
        /// Free a value that was just created with one of the Val_New functions, and 
        /// that has not been added to the open document. 
        /// <para>Be careful not to attempt to free values that have already been added 
        /// to the document with the Val_SetDefaultItem function, since a value 
        /// that has already been added will be be freed when the document is 
        /// freed, and this function would cause a double free if it sees a value 
        /// that has already been added to the document.</para>
        /// </summary>
        public void Val_DeleteUnusedItem(System.IntPtr ValueToDelete)
        {
            // Freeing a value that was already added to a dictionary or array causes a double free
            // when the document is destroyed.
            m_InternalWrapper.Int_APTK_Val_DeleteUnusedItem(m_Toolkit, ValueToDelete);
        }


		/// <summary>
		/// Set the value of an item within a PDFDict object.
		/// If the input key already existed, its value is replaced. 
		/// If no key already existed, the new key and its value are added.
		/// </summary>
		public void Val_SetDictItem(System.IntPtr TheDict, string TheKey, System.IntPtr TheValue)
		{
			// Adding a value here gives its ownership to the document, so it must not be passed to
			// Val_DeleteUnusedItem afterwards.
			m_InternalWrapper.Int_APTK_Val_SetDictItem(m_Toolkit, false, TheDict, TheKey, TheValue);
		}


		/// <summary>
		/// Delete an item within a PDFDict object, specified by the TheKey parameter.
		/// If the input key exists, it is removed. If the key does not exist, this 
		/// function takes no action.
		/// </summary>
		public void Val_DeleteDictItem(System.IntPtr TheDict, string TheKey)
		{
			m_InternalWrapper.Int_APTK_Val_DeleteDictItem(m_Toolkit, false, TheDict, TheKey);
		}

		/// <summary>
		/// Add items to a PDF array. 
		/// </summary>
		public void Val_AppendToArray(System.IntPtr TheArray, System.IntPtr TheValue)
		{
			// After appending, the array owns the value, under the same rule as Val_SetDictItem.
			m_InternalWrapper.Int_APTK_Val_AppendToArray(m_Toolkit, TheArray, TheValue);
		}

	}
}
