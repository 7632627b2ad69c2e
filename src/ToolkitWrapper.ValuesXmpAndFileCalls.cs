/*
 * Wraps native toolkit entry points as internal methods of ToolkitWrapper, covering value arrays
 * and dictionaries, XMP metadata, numeric property reads, form fields, logos, queries, page
 * ranges, certificates and file encryption. Every method follows one pattern: call
 * AcquireSingleDelegate with the export name, the delegate type and the delegate field's current
 * value, store the result back into that field, and return a neutral value (IntPtr.Zero, 0, a
 * default DateTime, or nothing) when it is null. Most string arguments are copied into unmanaged
 * UTF-16 buffers with Marshal.StringToHGlobalUni, passed as pointers, and freed once the native
 * call returns. The toolkit or XMP handle is forwarded unchanged as the first argument on every
 * call, and nothing here checks it.
 */
namespace AlnoNo
{
	using System.Runtime.InteropServices;

	internal partial class ToolkitWrapper : System.IDisposable
	{
		/// <summary>
		/// A failed bind returns IntPtr.Zero. Callers cannot tell that apart from a zero the native
		/// function itself returns.
		/// </summary>
		internal System.IntPtr Int_APTK_Val_New_Array(System.IntPtr zToolkit)
		{
			// The assignment inside the condition stores the acquired delegate in the field before
			// the null test. The else branch then calls that stored delegate, and the next call
			// passes it back to AcquireSingleDelegate as the current value.
			if ((APTK_Val_New_Array = (fpAPTK_Val_New_Array)AcquireSingleDelegate("APTK_Val_New_Array", typeof(fpAPTK_Val_New_Array), APTK_Val_New_Array)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_Val_New_Array(zToolkit);
			}
		}

		/// <summary>
		/// Void wrappers like this one give the caller no signal when binding fails. The method
		/// just returns without touching the value.
		/// </summary>
		internal void Int_APTK_Val_DeleteUnusedItem(System.IntPtr zToolkit, System.IntPtr ValueToDelete)
		{
			if ((APTK_Val_DeleteUnusedItem = (fpAPTK_Val_DeleteUnusedItem)AcquireSingleDelegate("APTK_Val_DeleteUnusedItem", typeof(fpAPTK_Val_DeleteUnusedItem), APTK_Val_DeleteUnusedItem)) == null)
			{
				return;
			}
			else
			{
				APTK_Val_DeleteUnusedItem(zToolkit, ValueToDelete);
				return;
			}
		}

		/// <summary>
		/// The key buffer lives only for the duration of the native call, so the engine must not
		/// keep the pointer after the free below. isAnsi is forwarded as is and does not change the
		/// UTF-16 encoding of this buffer.
		/// </summary>
		internal void Int_APTK_Val_SetDictItem(System.IntPtr zToolkit, bool isAnsi, System.IntPtr TheDict, string TheKey, System.IntPtr TheValue)
		{
			if ((APTK_Val_SetDictItem = (fpAPTK_Val_SetDictItem)AcquireSingleDelegate("APTK_Val_SetDictItem", typeof(fpAPTK_Val_SetDictItem), APTK_Val_SetDictItem)) == null)
			{
				return;
			}
			else
			{
				// StringToHGlobalUni returns IntPtr.Zero for a null key, and FreeHGlobal ignores
				// IntPtr.Zero. A null key therefore reaches the engine as a null pointer instead
				// of throwing here.
				System.IntPtr TheKeyPointer = Marshal.StringToHGlobalUni(TheKey);
				APTK_Val_SetDictItem(zToolkit, isAnsi, TheDict, TheKeyPointer, TheValue);
				Marshal.FreeHGlobal(TheKeyPointer);
				return;
			}
		}

		/// <summary>
		/// Marshals and releases the key the same way as the set method above, but passes no value
		/// handle.
		/// </summary>
		internal void Int_APTK_Val_DeleteDictItem(System.IntPtr zToolkit, bool isAnsi, System.IntPtr TheDict, string TheKey)
		{
			if ((APTK_Val_DeleteDictItem = (fpAPTK_Val_DeleteDictItem)AcquireSingleDelegate("APTK_Val_DeleteDictItem", typeof(fpAPTK_Val_DeleteDictItem), APTK_Val_DeleteDictItem)) == null)
			{
				return;
			}
			else
			{
				System.IntPtr TheKeyPointer = Marshal.StringToHGlobalUni(TheKey);
				APTK_Val_DeleteDictItem(zToolkit, isAnsi, TheDict, TheKeyPointer);
				Marshal.FreeHGlobal(TheKeyPointer);
				return;
			}
		}

		/// <summary>
		/// The array and value are raw handles. Nothing here checks that TheArray came from
		/// Int_APTK_Val_New_Array or that either handle is non-zero.
		/// </summary>
		internal void Int_APTK_Val_AppendToArray(System.IntPtr zToolkit, System.IntPtr TheArray, System.IntPtr TheValue)
		{
			if ((APTK_Val_AppendToArray = (fpAPTK_Val_AppendToArray)AcquireSingleDelegate("APTK_Val_AppendToArray", typeof(fpAPTK_Val_AppendToArray), APTK_Val_AppendToArray)) == null)
			{
				return;
			}
			else
			{
				APTK_Val_AppendToArray(zToolkit, TheArray, TheValue);
				return;
			}
		}

		/// <summary>
		/// Unlike most string-taking wrappers here, t_Data1 and t_Data2 go to the delegate as
		/// managed strings. Their conversion depends on the delegate's declaration, not on buffers
		/// this method allocates.
		/// </summary>
		internal int Int_APTK_InvokeXMPMethod(System.IntPtr zXMP, bool isAnsi, int propertyType, string t_Data1, string t_Data2, long nData)
		{
			if ((APTK_InvokeXMPMethod = (fpAPTK_InvokeXMPMethod)AcquireSingleDelegate("APTK_InvokeXMPMethod", typeof(fpAPTK_InvokeXMPMethod), APTK_InvokeXMPMethod)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_InvokeXMPMethod(zXMP, isAnsi, propertyType, t_Data1, t_Data2, nData);
			}
		}

		/// <summary>
		/// Integer-argument form of the XMP invocation. It returns 0 both when binding fails and
		/// whenever the native function yields 0.
		/// </summary>
		internal int Int_APTK_InvokeXMPMethod2(System.IntPtr zXMP, bool isAnsi, int propertyType, int t_Data1, int t_Data2)
		{
			if ((APTK_InvokeXMPMethod2 = (fpAPTK_InvokeXMPMethod2)AcquireSingleDelegate("APTK_InvokeXMPMethod2", typeof(fpAPTK_InvokeXMPMethod2), APTK_InvokeXMPMethod2)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_InvokeXMPMethod2(zXMP, isAnsi, propertyType, t_Data1, t_Data2);
			}
		}

		/// <summary>
		/// The property is selected only by propertyType. The returned pointer is handed back
		/// without being read or released here.
		/// </summary>
		internal System.IntPtr Int_APTK_InvokeXMPMethodGet(System.IntPtr zXMP, int propertyType)
		{
			if ((APTK_InvokeXMPMethodGet = (fpAPTK_InvokeXMPMethodGet)AcquireSingleDelegate("APTK_InvokeXMPMethodGet", typeof(fpAPTK_InvokeXMPMethodGet), APTK_InvokeXMPMethodGet)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_InvokeXMPMethodGet(zXMP, propertyType);
			}
		}

		/// <summary>
		/// Adds one integer argument to the plain get. A failed bind yields IntPtr.Zero.
		/// </summary>
		internal System.IntPtr Int_APTK_InvokeXMPMethodGet1(System.IntPtr zXMP, int propertyType, int t_Data1)
		{
			if ((APTK_InvokeXMPMethodGet1 = (fpAPTK_InvokeXMPMethodGet1)AcquireSingleDelegate("APTK_InvokeXMPMethodGet1", typeof(fpAPTK_InvokeXMPMethodGet1), APTK_InvokeXMPMethodGet1)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_InvokeXMPMethodGet1(zXMP, propertyType, t_Data1);
			}
		}

		/// <summary>
		/// As in the first invoke method, the key is passed as a managed string, with isAnsi
		/// forwarded alongside it.
		/// </summary>
		internal System.IntPtr Int_APTK_InvokeXMPMethodGet2(System.IntPtr zXMP, bool isAnsi, int propertyType, string t_Key)
		{
			if ((APTK_InvokeXMPMethodGet2 = (fpAPTK_InvokeXMPMethodGet2)AcquireSingleDelegate("APTK_InvokeXMPMethodGet2", typeof(fpAPTK_InvokeXMPMethodGet2), APTK_InvokeXMPMethodGet2)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_InvokeXMPMethodGet2(zXMP, isAnsi, propertyType, t_Key);
			}
		}

		/// <summary>
		/// Both strings are allocated before the call and freed after it in allocation order. The
		/// native result is returned only after both frees, so it must not point into either
		/// buffer.
		/// </summary>
		internal System.IntPtr Int_APTK_GetXMPFieldInfo(System.IntPtr zXMP, string sFieldName, string sFieldInstance)
		{
			if ((APTK_GetXMPFieldInfo = (fpAPTK_GetXMPFieldInfo)AcquireSingleDelegate("APTK_GetXMPFieldInfo", typeof(fpAPTK_GetXMPFieldInfo), APTK_GetXMPFieldInfo)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				System.IntPtr sFieldNamePointer = Marshal.StringToHGlobalUni(sFieldName);
				System.IntPtr sFieldInstancePointer = Marshal.StringToHGlobalUni(sFieldInstance);
				System.IntPtr returnValue = APTK_GetXMPFieldInfo(zXMP, sFieldNamePointer, sFieldInstancePointer);
				Marshal.FreeHGlobal(sFieldNamePointer);
				Marshal.FreeHGlobal(sFieldInstancePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// The input buffer exists only for the call. The returned pointer is passed through
		/// unchanged.
		/// </summary>
		internal System.IntPtr Int_APTK_Val_DecodePDFString(System.IntPtr zToolkit, bool isAnsi, string StringToDecode)
		{
			if ((APTK_Val_DecodePDFString = (fpAPTK_Val_DecodePDFString)AcquireSingleDelegate("APTK_Val_DecodePDFString", typeof(fpAPTK_Val_DecodePDFString), APTK_Val_DecodePDFString)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				System.IntPtr StringToDecodePointer = Marshal.StringToHGlobalUni(StringToDecode);
				System.IntPtr returnValue = APTK_Val_DecodePDFString(zToolkit, isAnsi, StringToDecodePointer);
				Marshal.FreeHGlobal(StringToDecodePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// A zero dictPointer or a null KeyName is forwarded without checking. A null KeyName
		/// becomes a null pointer, as in the dictionary set method.
		/// </summary>
		internal System.IntPtr Int_APTK_Dict_GetAttrVal(System.IntPtr zToolkit, bool isAnsi, System.IntPtr dictPointer, string KeyName)
		{
			if ((APTK_Dict_GetAttrVal = (fpAPTK_Dict_GetAttrVal)AcquireSingleDelegate("APTK_Dict_GetAttrVal", typeof(fpAPTK_Dict_GetAttrVal), APTK_Dict_GetAttrVal)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				System.IntPtr KeyNamePointer = Marshal.StringToHGlobalUni(KeyName);
				System.IntPtr returnValue = APTK_Dict_GetAttrVal(zToolkit, isAnsi, dictPointer, KeyNamePointer);
				Marshal.FreeHGlobal(KeyNamePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// GetName and GetValue share the signature (toolkit, dictionary handle, integer position).
		/// Each returns IntPtr.Zero on a failed bind.
		/// </summary>
		internal System.IntPtr Int_APTK_Dict_GetName(System.IntPtr zToolkit, System.IntPtr dictPointer, int dictLocation)
		{
			if ((APTK_Dict_GetName = (fpAPTK_Dict_GetName)AcquireSingleDelegate("APTK_Dict_GetName", typeof(fpAPTK_Dict_GetName), APTK_Dict_GetName)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_Dict_GetName(zToolkit, dictPointer, dictLocation);
			}
		}

		internal System.IntPtr Int_APTK_Dict_GetValue(System.IntPtr zToolkit, System.IntPtr dictPointer, int dictLocation)
		{
			if ((APTK_Dict_GetValue = (fpAPTK_Dict_GetValue)AcquireSingleDelegate("APTK_Dict_GetValue", typeof(fpAPTK_Dict_GetValue), APTK_Dict_GetValue)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_Dict_GetValue(zToolkit, dictPointer, dictLocation);
			}
		}

		/// <summary>
		/// The W and B variants differ only in which export they bind. Each takes a value handle
		/// and returns a pointer that this code never reads.
		/// </summary>
		internal System.IntPtr Int_APTK_Val_GetStreamCharsW(System.IntPtr zToolkit, System.IntPtr ValuePointer)
		{
			if ((APTK_Val_GetStreamCharsW = (fpAPTK_Val_GetStreamCharsW)AcquireSingleDelegate("APTK_Val_GetStreamCharsW", typeof(fpAPTK_Val_GetStreamCharsW), APTK_Val_GetStreamCharsW)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_Val_GetStreamCharsW(zToolkit, ValuePointer);
			}
		}

		internal System.IntPtr Int_APTK_Val_GetStreamCharsB(System.IntPtr zToolkit, System.IntPtr ValuePointer)
		{
			if ((APTK_Val_GetStreamCharsB = (fpAPTK_Val_GetStreamCharsB)AcquireSingleDelegate("APTK_Val_GetStreamCharsB", typeof(fpAPTK_Val_GetStreamCharsB), APTK_Val_GetStreamCharsB)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_Val_GetStreamCharsB(zToolkit, ValuePointer);
			}
		}

		/// <summary>
		/// Returns the engine's pointer unread, or IntPtr.Zero when the export cannot be bound.
		/// </summary>
		internal System.IntPtr Int_APTK_Val_GetStringW(System.IntPtr zToolkit, System.IntPtr ValuePointer)
		{
			if ((APTK_Val_GetStringW = (fpAPTK_Val_GetStringW)AcquireSingleDelegate("APTK_Val_GetStringW", typeof(fpAPTK_Val_GetStringW), APTK_Val_GetStringW)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				return APTK_Val_GetStringW(zToolkit, ValuePointer);
			}
		}

		/// <summary>
		/// A failed bind returns 0f, which a caller cannot distinguish from a stored value of zero.
		/// </summary>
		internal float Int_APTK_Val_GetFloatVal(System.IntPtr zToolkit, System.IntPtr ValuePointer)
		{
			if ((APTK_Val_GetFloatVal = (fpAPTK_Val_GetFloatVal)AcquireSingleDelegate("APTK_Val_GetFloatVal", typeof(fpAPTK_Val_GetFloatVal), APTK_Val_GetFloatVal)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_Val_GetFloatVal(zToolkit, ValuePointer);
			}
		}

		internal System.DateTime Int_APTK_FromPDFDate(System.IntPtr zToolkit, bool isAnsi, string inDate)
		{
			// new DateTime() below equals DateTime.MinValue, and FromOADate cannot produce
			// MinValue. A MinValue result therefore marks a failed bind.
			if ((APTK_FromPDFDate = (fpAPTK_FromPDFDate)AcquireSingleDelegate("APTK_FromPDFDate", typeof(fpAPTK_FromPDFDate), APTK_FromPDFDate)) == null)
			{
				// When the engine function cannot be bound, this returns the default date, not a
				// parsed one.
				return new System.DateTime();
			}
			else
			{
				// FromOADate throws ArgumentException for values outside its accepted range. As a
				// worked case, a native result of 2.25 converts to a moment one day and six hours
				// after the one for 1.0, because the whole part counts days and 0.25 is a quarter
				// of a day.
				System.IntPtr inDatePointer = Marshal.StringToHGlobalUni(inDate);
				// The engine returns the date as an OLE Automation date, which is how a DateTime
				// crosses to native code; the input string buffer is released afterwards.
				System.DateTime returnValue = System.DateTime.FromOADate(APTK_FromPDFDate(zToolkit, isAnsi, inDatePointer));
				Marshal.FreeHGlobal(inDatePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// Returns the native double unchanged, or 0 when the export cannot be bound.
		/// </summary>
		internal double Int_APTK_GetPropertyDouble(System.IntPtr zToolkit, System.IntPtr zPointer, int propType)
		{
			if ((APTK_GetPropertyDouble = (fpAPTK_GetPropertyDouble)AcquireSingleDelegate("APTK_GetPropertyDouble", typeof(fpAPTK_GetPropertyDouble), APTK_GetPropertyDouble)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_GetPropertyDouble(zToolkit, zPointer, propType);
			}
		}

		/// <summary>
		/// Single-precision counterpart of the double getter, with the same argument order and
		/// failure value.
		/// </summary>
		internal float Int_APTK_GetPropertyFloat(System.IntPtr zToolkit, System.IntPtr zPointer, int propType)
		{
			if ((APTK_GetPropertyFloat = (fpAPTK_GetPropertyFloat)AcquireSingleDelegate("APTK_GetPropertyFloat", typeof(fpAPTK_GetPropertyFloat), APTK_GetPropertyFloat)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_GetPropertyFloat(zToolkit, zPointer, propType);
			}
		}

		/// <summary>
		/// In this signature nIndex comes before propType. Both are int, so swapping them at a call
		/// site still compiles but sends the wrong values.
		/// </summary>
		internal float Int_APTK_GetPropertyFloat_Indexed(System.IntPtr zToolkit, System.IntPtr zPointer, int nIndex, int propType)
		{
			if ((APTK_GetPropertyFloat_Indexed = (fpAPTK_GetPropertyFloat_Indexed)AcquireSingleDelegate("APTK_GetPropertyFloat_Indexed", typeof(fpAPTK_GetPropertyFloat_Indexed), APTK_GetPropertyFloat_Indexed)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_GetPropertyFloat_Indexed(zToolkit, zPointer, nIndex, propType);
			}
		}

		/// <summary>
		/// Adds one string selector to the float getter; FSL below also adds a page number after
		/// it. The string buffer is freed before the float is returned.
		/// </summary>
		internal float Int_APTK_GetPropertyFS(System.IntPtr zToolkit, bool isAnsi, System.IntPtr zPointer, int propType, string stringValue)
		{
			if ((APTK_GetPropertyFS = (fpAPTK_GetPropertyFS)AcquireSingleDelegate("APTK_GetPropertyFS", typeof(fpAPTK_GetPropertyFS), APTK_GetPropertyFS)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr stringValuePointer = Marshal.StringToHGlobalUni(stringValue);
				float returnValue = APTK_GetPropertyFS(zToolkit, isAnsi, zPointer, propType, stringValuePointer);
				Marshal.FreeHGlobal(stringValuePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// PageNumber is the last argument, after the string pointer. A failed bind returns 0.
		/// </summary>
		internal float Int_APTK_GetPropertyFSL(System.IntPtr zToolkit, bool isAnsi, System.IntPtr zPointer, int propType, string stringValue, int PageNumber)
		{
			if ((APTK_GetPropertyFSL = (fpAPTK_GetPropertyFSL)AcquireSingleDelegate("APTK_GetPropertyFSL", typeof(fpAPTK_GetPropertyFSL), APTK_GetPropertyFSL)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr stringValuePointer = Marshal.StringToHGlobalUni(stringValue);
				float returnValue = APTK_GetPropertyFSL(zToolkit, isAnsi, zPointer, propType, stringValuePointer, PageNumber);
				Marshal.FreeHGlobal(stringValuePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// The position, size and fontSize floats are forwarded unconverted. Both the field name
		/// and font name buffers are released before the engine's pointer is returned.
		/// </summary>
		internal System.IntPtr Int_APTK_AddField(System.IntPtr zToolkit, bool isAnsi, int pageNbr, int fieldType, string fieldName, float LLX, float LLY, float Width, float Height, string fontName, float fontSize)
		{
			if ((APTK_AddField = (fpAPTK_AddField)AcquireSingleDelegate("APTK_AddField", typeof(fpAPTK_AddField), APTK_AddField)) == null)
			{
				return System.IntPtr.Zero;
			}
			else
			{
				System.IntPtr fieldNamePointer = Marshal.StringToHGlobalUni(fieldName);
				System.IntPtr fontNamePointer = Marshal.StringToHGlobalUni(fontName);
				System.IntPtr returnValue = APTK_AddField(zToolkit, isAnsi, pageNbr, fieldType, fieldNamePointer, LLX, LLY, Width, Height, fontNamePointer, fontSize);
				Marshal.FreeHGlobal(fieldNamePointer);
				Marshal.FreeHGlobal(fontNamePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// Background is forwarded as an int. The file name buffer is freed after the call whatever
		/// the result.
		/// </summary>
		internal int Int_APTK_AddLogo(System.IntPtr zToolkit, bool isAnsi, string LogoFileName, int Background)
		{
			if ((APTK_AddLogo = (fpAPTK_AddLogo)AcquireSingleDelegate("APTK_AddLogo", typeof(fpAPTK_AddLogo), APTK_AddLogo)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr LogoFileNamePointer = Marshal.StringToHGlobalUni(LogoFileName);
				int returnValue = APTK_AddLogo(zToolkit, isAnsi, LogoFileNamePointer, Background);
				Marshal.FreeHGlobal(LogoFileNamePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// Options and MultiRows are placed between and after the string pointers in the order the
		/// delegate expects. Any change to the parameter order here must match the delegate type.
		/// </summary>
		internal int Int_APTK_AddRelatedQuery(System.IntPtr zToolkit, bool isAnsi, string ConnectionString, string UserID, string Password, int Options, string QueryString, bool MultiRows)
		{
			if ((APTK_AddRelatedQuery = (fpAPTK_AddRelatedQuery)AcquireSingleDelegate("APTK_AddRelatedQuery", typeof(fpAPTK_AddRelatedQuery), APTK_AddRelatedQuery)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr ConnectionStringPointer = Marshal.StringToHGlobalUni(ConnectionString);
				System.IntPtr UserIDPointer = Marshal.StringToHGlobalUni(UserID);
				System.IntPtr PasswordPointer = Marshal.StringToHGlobalUni(Password);
				System.IntPtr QueryStringPointer = Marshal.StringToHGlobalUni(QueryString);
				int returnValue = APTK_AddRelatedQuery(zToolkit, isAnsi, ConnectionStringPointer, UserIDPointer, PasswordPointer, Options, QueryStringPointer, MultiRows);
				Marshal.FreeHGlobal(ConnectionStringPointer);
				Marshal.FreeHGlobal(UserIDPointer);
				Marshal.FreeHGlobal(PasswordPointer);
				Marshal.FreeHGlobal(QueryStringPointer);
				return returnValue;
			}
		}

		/// <summary>
		/// The page bounds are forwarded without validation, so StartPage greater than EndPage is
		/// left for the engine to handle.
		/// </summary>
		internal int Int_APTK_AddPageRange(System.IntPtr zToolkit, int StartPage, int EndPage)
		{
			if ((APTK_AddPageRange = (fpAPTK_AddPageRange)AcquireSingleDelegate("APTK_AddPageRange", typeof(fpAPTK_AddPageRange), APTK_AddPageRange)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_AddPageRange(zToolkit, StartPage, EndPage);
			}
		}

		/// <summary>
		/// Like AddPageRange, this forwards FirstPage and LastPage as is and returns 0 when
		/// unbound.
		/// </summary>
		internal int Int_APTK_CopyForm(System.IntPtr zToolkit, int FirstPage, int LastPage)
		{
			if ((APTK_CopyForm = (fpAPTK_CopyForm)AcquireSingleDelegate("APTK_CopyForm", typeof(fpAPTK_CopyForm), APTK_CopyForm)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_CopyForm(zToolkit, FirstPage, LastPage);
			}
		}

		/// <summary>
		/// Ten strings are marshaled in parameter order and freed in the same order. Adding a
		/// string parameter needs both a new allocation and a matching free. t_Months is a short,
		/// so values above 32767 cannot be passed.
		/// </summary>
		internal int Int_APTK_CreateSelfSignCertSigned(System.IntPtr zToolkit, bool isAnsi, string CommonName, string t_OrgUnit, string t_Org, string t_Locale, string t_State, string t_Country, string t_Email, int t_LMStore, string t_StoreName, short t_Months, int t_I_LMStore, string t_IssuerName, string t_IssuerStoreName)
		{
			if ((APTK_CreateSelfSignCertSigned = (fpAPTK_CreateSelfSignCertSigned)AcquireSingleDelegate("APTK_CreateSelfSignCertSigned", typeof(fpAPTK_CreateSelfSignCertSigned), APTK_CreateSelfSignCertSigned)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr CommonNamePointer = Marshal.StringToHGlobalUni(CommonName);
				System.IntPtr t_OrgUnitPointer = Marshal.StringToHGlobalUni(t_OrgUnit);
				System.IntPtr t_OrgPointer = Marshal.StringToHGlobalUni(t_Org);
				System.IntPtr t_LocalePointer = Marshal.StringToHGlobalUni(t_Locale);
				System.IntPtr t_StatePointer = Marshal.StringToHGlobalUni(t_State);
				System.IntPtr t_CountryPointer = Marshal.StringToHGlobalUni(t_Country);
				System.IntPtr t_EmailPointer = Marshal.StringToHGlobalUni(t_Email);
				System.IntPtr t_StoreNamePointer = Marshal.StringToHGlobalUni(t_StoreName);
				System.IntPtr t_IssuerNamePointer = Marshal.StringToHGlobalUni(t_IssuerName);
				System.IntPtr t_IssuerStoreNamePointer = Marshal.StringToHGlobalUni(t_IssuerStoreName);
				int returnValue = APTK_CreateSelfSignCertSigned(zToolkit, isAnsi, CommonNamePointer, t_OrgUnitPointer, t_OrgPointer, t_LocalePointer, t_StatePointer, t_CountryPointer, t_EmailPointer, t_LMStore, t_StoreNamePointer, t_Months, t_I_LMStore, t_IssuerNamePointer, t_IssuerStoreNamePointer);
				Marshal.FreeHGlobal(CommonNamePointer);
				Marshal.FreeHGlobal(t_OrgUnitPointer);
				Marshal.FreeHGlobal(t_OrgPointer);
				Marshal.FreeHGlobal(t_LocalePointer);
				Marshal.FreeHGlobal(t_StatePointer);
				Marshal.FreeHGlobal(t_CountryPointer);
				Marshal.FreeHGlobal(t_EmailPointer);
				Marshal.FreeHGlobal(t_StoreNamePointer);
				Marshal.FreeHGlobal(t_IssuerNamePointer);
				Marshal.FreeHGlobal(t_IssuerStoreNamePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// MultiPage is the only argument besides the handle.
		/// </summary>
		internal int Int_APTK_DBToForm(System.IntPtr zToolkit, bool MultiPage)
		{
			if ((APTK_DBToForm = (fpAPTK_DBToForm)AcquireSingleDelegate("APTK_DBToForm", typeof(fpAPTK_DBToForm), APTK_DBToForm)) == null)
			{
				return 0;
			}
			else
			{
				return APTK_DBToForm(zToolkit, MultiPage);
			}
		}

		/// <summary>
		/// The input name, output name and both passwords each get a buffer, and all four are freed
		/// after the call whether or not the native result signals success.
		/// </summary>
		internal int Int_APTK_DecryptFile(System.IntPtr zToolkit, bool isAnsi, string InputFileName, string OutputFileName, string UserPassword, string OwnerPassword)
		{
			if ((APTK_DecryptFile = (fpAPTK_DecryptFile)AcquireSingleDelegate("APTK_DecryptFile", typeof(fpAPTK_DecryptFile), APTK_DecryptFile)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr InputFileNamePointer = Marshal.StringToHGlobalUni(InputFileName);
				System.IntPtr OutputFileNamePointer = Marshal.StringToHGlobalUni(OutputFileName);
				System.IntPtr UserPasswordPointer = Marshal.StringToHGlobalUni(UserPassword);
				System.IntPtr OwnerPasswordPointer = Marshal.StringToHGlobalUni(OwnerPassword);
				int returnValue = APTK_DecryptFile(zToolkit, isAnsi, InputFileNamePointer, OutputFileNamePointer, UserPasswordPointer, OwnerPasswordPointer);
				Marshal.FreeHGlobal(InputFileNamePointer);
				Marshal.FreeHGlobal(OutputFileNamePointer);
				Marshal.FreeHGlobal(UserPasswordPointer);
				Marshal.FreeHGlobal(OwnerPasswordPointer);
				return returnValue;
			}
		}

		/// <summary>
		/// left and top are floats forwarded as is, while l_Color travels as a string buffer. All
		/// four string buffers are freed after the call.
		/// </summary>
		internal int Int_APTK_EmbedAnyFile(System.IntPtr zToolkit, bool isAnsi, float left, float top, string t_FileName, int noteType, int f_Flags, string l_Color, int PageNum, string UserName, string Subject)
		{
			if ((APTK_EmbedAnyFile = (fpAPTK_EmbedAnyFile)AcquireSingleDelegate("APTK_EmbedAnyFile", typeof(fpAPTK_EmbedAnyFile), APTK_EmbedAnyFile)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr t_FileNamePointer = Marshal.StringToHGlobalUni(t_FileName);
				System.IntPtr l_ColorPointer = Marshal.StringToHGlobalUni(l_Color);
				System.IntPtr UserNamePointer = Marshal.StringToHGlobalUni(UserName);
				System.IntPtr SubjectPointer = Marshal.StringToHGlobalUni(Subject);
				int returnValue = APTK_EmbedAnyFile(zToolkit, isAnsi, left, top, t_FileNamePointer, noteType, f_Flags, l_ColorPointer, PageNum, UserNamePointer, SubjectPointer);
				Marshal.FreeHGlobal(t_FileNamePointer);
				Marshal.FreeHGlobal(l_ColorPointer);
				Marshal.FreeHGlobal(UserNamePointer);
				Marshal.FreeHGlobal(SubjectPointer);
				return returnValue;
			}
		}

		/// <summary>
		/// The geometry floats sit between fileName and renditionName in the native argument order.
		/// The four string buffers are released after the call.
		/// </summary>
		internal int Int_APTK_EmbedFlashFile(System.IntPtr zToolkit, bool isAnsi, string fileName, float left, float top, float width, float height, string renditionName, string annotName, int f_Flags, string flashParams, int PageNum)
		{
			if ((APTK_EmbedFlashFile = (fpAPTK_EmbedFlashFile)AcquireSingleDelegate("APTK_EmbedFlashFile", typeof(fpAPTK_EmbedFlashFile), APTK_EmbedFlashFile)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr fileNamePointer = Marshal.StringToHGlobalUni(fileName);
				System.IntPtr renditionNamePointer = Marshal.StringToHGlobalUni(renditionName);
				System.IntPtr annotNamePointer = Marshal.StringToHGlobalUni(annotName);
				System.IntPtr flashParamsPointer = Marshal.StringToHGlobalUni(flashParams);
				int returnValue = APTK_EmbedFlashFile(zToolkit, isAnsi, fileNamePointer, left, top, width, height, renditionNamePointer, annotNamePointer, f_Flags, flashParamsPointer, PageNum);
				Marshal.FreeHGlobal(fileNamePointer);
				Marshal.FreeHGlobal(renditionNamePointer);
				Marshal.FreeHGlobal(annotNamePointer);
				Marshal.FreeHGlobal(flashParamsPointer);
				return returnValue;
			}
		}

		/// <summary>
		/// EncryptFile128 below takes the same leading arguments plus four more permission flags.
		/// Callers switching between the two must supply those extra flags.
		/// </summary>
		internal int Int_APTK_EncryptFile(System.IntPtr zToolkit, bool isAnsi, string inputFileName, string outputFileName, string userPassword, string ownerPassword, bool canPrint, bool canEdit, bool canCopy, bool canModify)
		{
			if ((APTK_EncryptFile = (fpAPTK_EncryptFile)AcquireSingleDelegate("APTK_EncryptFile", typeof(fpAPTK_EncryptFile), APTK_EncryptFile)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr inputFileNamePointer = Marshal.StringToHGlobalUni(inputFileName);
				System.IntPtr outputFileNamePointer = Marshal.StringToHGlobalUni(outputFileName);
				System.IntPtr userPasswordPointer = Marshal.StringToHGlobalUni(userPassword);
				System.IntPtr ownerPasswordPointer = Marshal.StringToHGlobalUni(ownerPassword);
				int returnValue = APTK_EncryptFile(zToolkit, isAnsi, inputFileNamePointer, outputFileNamePointer, userPasswordPointer, ownerPasswordPointer, canPrint, canEdit, canCopy, canModify);
				Marshal.FreeHGlobal(inputFileNamePointer);
				Marshal.FreeHGlobal(outputFileNamePointer);
				Marshal.FreeHGlobal(userPasswordPointer);
				Marshal.FreeHGlobal(ownerPasswordPointer);
				return returnValue;
			}
		}

		/// <summary>
		/// The eight permission flags are forwarded as bool after the four string pointers. Their
		/// marshaled form depends on the delegate declaration.
		/// </summary>
		internal int Int_APTK_EncryptFile128(System.IntPtr zToolkit, bool isAnsi, string inputFileName, string outputFileName, string userPassword, string ownerPassword, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce)
		{
			if ((APTK_EncryptFile128 = (fpAPTK_EncryptFile128)AcquireSingleDelegate("APTK_EncryptFile128", typeof(fpAPTK_EncryptFile128), APTK_EncryptFile128)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr inputFileNamePointer = Marshal.StringToHGlobalUni(inputFileName);
				System.IntPtr outputFileNamePointer = Marshal.StringToHGlobalUni(outputFileName);
				System.IntPtr userPasswordPointer = Marshal.StringToHGlobalUni(userPassword);
				System.IntPtr ownerPasswordPointer = Marshal.StringToHGlobalUni(ownerPassword);
				int returnValue = APTK_EncryptFile128(zToolkit, isAnsi, inputFileNamePointer, outputFileNamePointer, userPasswordPointer, ownerPasswordPointer, canPrint, canEdit, canCopy, canModify, canFillInFormFields, canMakeAccessible, canAssemble, canReproduce);
				Marshal.FreeHGlobal(inputFileNamePointer);
				Marshal.FreeHGlobal(outputFileNamePointer);
				Marshal.FreeHGlobal(userPasswordPointer);
				Marshal.FreeHGlobal(ownerPasswordPointer);
				return returnValue;
			}
		}

		/// <summary>
		/// LMStore is an int passed after the two string pointers, and both buffers are freed
		/// before the result is returned.
		/// </summary>
		internal int Int_APTK_FindCertificate(System.IntPtr zToolkit, bool isAnsi, string certName, string Store, int LMStore)
		{
			if ((APTK_FindCertificate = (fpAPTK_FindCertificate)AcquireSingleDelegate("APTK_FindCertificate", typeof(fpAPTK_FindCertificate), APTK_FindCertificate)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr certNamePointer = Marshal.StringToHGlobalUni(certName);
				System.IntPtr StorePointer = Marshal.StringToHGlobalUni(Store);
				int returnValue = APTK_FindCertificate(zToolkit, isAnsi, certNamePointer, StorePointer, LMStore);
				Marshal.FreeHGlobal(certNamePointer);
				Marshal.FreeHGlobal(StorePointer);
				return returnValue;
			}
		}

		/// <summary>
		/// Returns the engine's int result, or 0 when the export cannot be bound. The file name
		/// buffer is released first.
		/// </summary>
		internal int Int_APTK_GetBoundingBox(System.IntPtr zToolkit, bool isAnsi, string fileName, int pageNbr)
		{
			if ((APTK_GetBoundingBox = (fpAPTK_GetBoundingBox)AcquireSingleDelegate("APTK_GetBoundingBox", typeof(fpAPTK_GetBoundingBox), APTK_GetBoundingBox)) == null)
			{
				return 0;
			}
			else
			{
				System.IntPtr fileNamePointer = Marshal.StringToHGlobalUni(fileName);
				int returnValue = APTK_GetBoundingBox(zToolkit, isAnsi, fileNamePointer, pageNbr);
				Marshal.FreeHGlobal(fileNamePointer);
				return returnValue;
			}
		}
	}
}
