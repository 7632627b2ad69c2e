/*
 * Binds a native toolkit DLL at run time and exposes its exports as lazily created delegates. The
 * constructor loads the module through LoadTKDLL into lib. Each Int_APTK_* wrapper asks
 * AcquireSingleDelegate for its delegate, which resolves the export by name on first use, caches
 * it in a private property and records a missing name in LoadFailure. Strings travel as unmanaged
 * UTF-16 buffers that are freed after each call. The Return* helpers copy native results into
 * managed objects before releasing the native memory. Dispose, or the finalizer, frees the module
 * unless refCountLibHandle marks it as owned elsewhere.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace AlnoNo
{
    [SecuritySafeCritical]
    partial class ToolkitWrapper : IDisposable
    {
        #region Boilerplate
        const string DLL_Prefix = "APT";

        [DllImport("user32.dll")]
        [SecurityCritical]
        static extern int MessageBox(long hWnd, string lpText, string lpCaption, long uType);
        
        /// <summary>
        /// Looks up an exported function by name in a loaded module and yields IntPtr.Zero when the
        /// export is absent, which AcquireSingleDelegate turns into a recorded load failure. With
        /// no CharSet given, procedureName is marshaled as an ANSI string, the form GetProcAddress
        /// expects for export names.
        /// </summary>
        [DllImport("kernel32")]
        [SecurityCritical]
        static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        /// <summary>
        /// Loads a module and returns its handle, or IntPtr.Zero on failure. LoadTKDLL hands this
        /// result back without checking it, so a failed load is not reported when the object is
        /// constructed.
        /// </summary>
        [DllImport("kernel32")]
        [SecurityCritical]
        static extern IntPtr LoadLibrary(string fileName);
        /// <summary>
        /// Releases one reference to the module. Only Dispose calls it, and only with a non-zero
        /// handle that this instance owns.
        /// </summary>
        [DllImport("kernel32")]
        [SecurityCritical]
        static extern bool FreeLibrary(IntPtr lib);

        /// <summary>
        /// Set to false in the constructor. When it is true, Dispose returns before touching lib,
        /// so the module stays loaded for the other owner of the handle.
        /// </summary>
        private bool refCountLibHandle; // don't free our libHandle if true
        /// <summary>
        /// These four native pointers start as IntPtr.Zero, and Dispose neither releases nor clears
        /// them; its only work is on the module handle in lib.
        /// </summary>
        private IntPtr t_APXMPManager;
        private IntPtr t_APInitialViewInfo;
        private IntPtr t_APAnnotManager;
        private IntPtr t_APBookmarkManager;
        /// <summary>
        /// A plain field rather than an auto-property like the other bindings, but it holds the
        /// same kind of value: a delegate for a native export, null until it is bound.
        /// </summary>
        private fpAPTK_GetNewXMLObject APTK_GetNewXMLObject;
        /// <summary>
        /// Holds the name of the most recent export that GetProcAddress could not find.
        /// AcquireSingleDelegate only ever writes it, so after several failures it holds the last
        /// name, and a later successful lookup does not clear it.
        /// </summary>
        private string LoadFailure;

        /// <summary>
        /// IntPtr is 8 bytes in a 64-bit process and 4 in a 32-bit one. LoadTKDLL uses this to pick
        /// the registry value that points at a DLL of matching bitness, because a process cannot
        /// load a DLL built for the other bitness.
        /// </summary>
        private bool Is64BitProcess => Marshal.SizeOf(typeof(IntPtr)) == 8;
        /// <summary>
        /// Bare file name that LoadTKDLL appends to each candidate directory and, as a last resort,
        /// passes alone to LoadLibrary.
        /// </summary>
        private string DLLName => "APT.DLL";
        /// <summary>
        /// Module handle of the loaded toolkit. IntPtr.Zero means the load failed or Dispose has
        /// already freed it. AcquireSingleDelegate passes this value straight to GetProcAddress for
        /// every lookup.
        /// </summary>
        private IntPtr lib = IntPtr.Zero;

        /// <summary>
        /// Loads the DLL eagerly but binds no exports; each export is resolved the first time its
        /// wrapper is called. A failed load raises nothing here, and lib simply stays IntPtr.Zero.
        /// </summary>
        public ToolkitWrapper()
        {
            // LoadTKDLL inspects the assembly of the method that called it, which is normally this
            // constructor. So the first directory it tries is normally the one that holds this
            // wrapper's own assembly.
            lib = LoadTKDLL();
            refCountLibHandle = false; // by default, we want to dispose 
        }

        /// <summary>
        /// Searches three places in order and returns the first LoadLibrary result it reaches:
        /// first the calling assembly's directory, then the install directory read from HKLM for
        /// the current bitness, then the bare file name, which leaves the choice to the Windows DLL
        /// search order. For an assembly at C:\app\Lib.dll, the first candidate is C:\app\APT.DLL.
        /// A candidate that exists but fails to load does not fall through to the next step; its
        /// IntPtr.Zero is returned directly.
        /// </summary>
        private IntPtr LoadTKDLL()
        {
            // Starts at the HKEY_LOCAL_MACHINE root. The variable is later replaced by the opened
            // subkey, and that subkey is what gets closed.
            RegistryKey rK = Registry.LocalMachine;
            string callingAssemblyLocation = System.Reflection.Assembly.GetCallingAssembly().Location;
            // GetDirectoryName strips the file name from the assembly's path, and the
            // concatenation with a backslash then forms the candidate path.
            string dllPath = System.IO.Path.GetDirectoryName(callingAssemblyLocation);
            string fullPath = dllPath + "\\" + DLLName;
            // A DLL placed beside the assembly takes precedence over the registered install, so
            // the registry is consulted only when no local copy exists.
            if (File.Exists(fullPath))
            {
                return LoadLibrary(fullPath);
            }
            else
            {
                // Opens the install key read-only (the false argument). OpenSubKey returns null
                // when the key does not exist, which sends the search straight to the bare-name
                // load. In a 32-bit process on 64-bit Windows, the registry view is redirected, so
                // the key that is read comes from the 32-bit view.
                rK = rK.OpenSubKey(@"SOFTWARE\SyneTix\Toolkit", false);
                if (rK != null)
                {
                    string binLocation;
                    // Each bitness has its own value, so a 32-bit process is pointed at the 32-bit
                    // build and a 64-bit process at the 64-bit build.
                    if (Is64BitProcess)
                    {
                        // GetValue falls back to an empty string when the value is missing.
                        // binLocation is then empty and fullPath becomes \APT.DLL, a path at the
                        // root of the current drive. That path normally fails File.Exists, so the
                        // search falls through to the bare-name load.
                        binLocation = rK.GetValue("BinLocation64", "").ToString();
                    }
                    else
                    {
                        binLocation = rK.GetValue("BinLocation", "").ToString();
                    }
                    // The key is closed as soon as the value has been read; nothing after this
                    // line needs it.
                    rK.Close();
                    fullPath = binLocation + "\\" + DLLName;
                    if (File.Exists(fullPath))
                    {
                        return LoadLibrary(fullPath);
                    }
                    else
                    {
                        // The registered directory lacks the DLL, so the bare name lets
                        // LoadLibrary apply the standard search order, which includes the
                        // application directory and the PATH directories.
                        return LoadLibrary(DLLName);
                    }
                }
                else
                {
                    // No install key exists, so this takes the same bare-name fallback as the
                    // branch above.
                    return LoadLibrary(DLLName);
                }
            }
        }

        /// <summary>
        /// Copies a NUL-terminated UTF-16 string out of toolkit-allocated memory, then hands the
        /// buffer back through Int_APTK_FreeMemory with the same toolkit handle. The copy has to
        /// come first because the pointer is not valid after the free. An IntPtr.Zero input yields
        /// a null string.
        /// </summary>
        internal string ReturnString(IntPtr zToolkit, IntPtr incoming)
        {
            string s = Marshal.PtrToStringUni(incoming);
            Int_APTK_FreeMemory(zToolkit, incoming);
            return s;
        }

        /// <summary>
        /// Copies exactly len bytes from toolkit memory into a new array, then frees the source
        /// through Int_APTK_FreeMemory. The caller must keep len within the native buffer, because
        /// Marshal.Copy reads that many bytes regardless. A len of 0 yields an empty array.
        /// </summary>
        internal byte[] ReturnBytes(IntPtr zToolkit, IntPtr incoming, int len)
        {
            byte[] b = new byte[len];
            Marshal.Copy(incoming, b, 0, len);

            Int_APTK_FreeMemory(zToolkit, incoming);
            return b;
        }

        // reads tchar data as bytes 
        internal byte[] ReturnBytesFromString(IntPtr zToolkit, IntPtr incoming, int len)
        {
            // PtrToStringBSTR takes the character count from the BSTR's length prefix rather than
            // from a terminator. That count sizes both arrays below.
            string buff = Marshal.PtrToStringBSTR(incoming);
            // Each UTF-16 character occupies two bytes, so the raw copy spans Length * 2 bytes,
            // starting at the BSTR's first character.
            byte[] b = new byte[buff.Length * 2];
            Marshal.Copy(incoming, b, 0, buff.Length * 2);
            byte[] bb = new byte[buff.Length];
            // Keeps only the even-indexed bytes, which on little-endian Windows are the low bytes
            // of each UTF-16 unit. For the string AB, the raw bytes are 41 00 42 00 and the result
            // is 41 42, one byte per character. A character above U+00FF contributes only its low
            // byte.
            for (int i = 0; i < buff.Length; i++)
            {
                bb[i] = b[i * 2];
            }
            // Releases the buffer with FreeBSTR, not the toolkit allocator that ReturnString and
            // ReturnBytes use. So incoming must be a BSTR, allocated the way SysAllocString
            // allocates one.
            Marshal.FreeBSTR(incoming);
            return bb;
        }

        /// <summary>
        /// Runs Dispose when the object is collected without having been disposed, so the module
        /// reference is still released. The checks in Dispose keep this from freeing the module
        /// twice.
        /// </summary>
        ~ToolkitWrapper()
        {
            Dispose();
        }

        /// <summary>
        /// Releases this instance's module reference at most once. A shared handle is left alone,
        /// and a zero handle means there is nothing to free.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            if (refCountLibHandle)
            {
                return; // don't bother freeing library that's owned by someone else!
            }
            if (lib == IntPtr.Zero)
            {
                return;
            }
            FreeLibrary(lib);
            // Zeroing the handle after FreeLibrary makes any second call a no-op, such as the
            // finalizer running after an explicit Dispose.
            lib = IntPtr.Zero;
        }

        #endregion
      
        #region Delegate declarations & variables

        /// <summary>
        /// Each delegate has the form its Int_APTK_* wrapper calls. Those marked with
        /// UnmanagedFunctionPointer use the C calling convention and pass strings as UTF-16; the
        /// others use the platform default. Parameter order and width must stay exactly as exported.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_EmbedAnyFile(IntPtr zToolkit, bool isAnsi, float left, float top, IntPtr t_FileNamePointer, int noteType, int f_Flags, IntPtr l_ColorPointer, int PageNum, IntPtr UserNamePointer, IntPtr SubjectPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_SetAnnotationPageNumber(IntPtr zToolkit, IntPtr zAnnotation, int nPageNum);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_ValidateAnnotVertices(IntPtr zToolkit, IntPtr zPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_RemoveAnnotationVertices(IntPtr zToolkit, IntPtr zPointer);
        /// <summary>
        /// The rectangle values and IsOpen are passed by reference, so the native side writes the
        /// popup's position, size and open state straight into the caller's variables. IsOpen is an
        /// int rather than a bool.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate long fpAPTK_GetPopupInfo(IntPtr zAnnotation, ref double LLX, ref double LLY, ref double Width, ref double Height, ref int IsOpen);
        /// <summary>
        /// Takes the same values in the same order as GetPopupInfo, but passes them in by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate long fpAPTK_SetPopupInfo(IntPtr zAnnotation, double LLX, double LLY, double Width, double Height, int IsOpen);
        /// <summary>
        /// Under the platform default, this and the other unattributed delegates use stdcall in a
        /// 32-bit process. A 64-bit process has a single calling convention, so the attribute makes
        /// no difference there.
        /// </summary>
        private delegate int fpAPTK_Destroy(IntPtr zToolkit);
        private delegate int fpAPTK_ResetInitialViewInfo(IntPtr zToolkit);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_DrawTo(IntPtr zToolkit, float X, float Y, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_EmbedFlashFile(IntPtr zToolkit, bool isAnsi, IntPtr fileNamePointer, float left, float top, float width, float height, IntPtr renditionNamePointer, IntPtr annotNamePointer, int f_Flags, IntPtr flashParamsPointer, int PageNum);
        /// <summary>
        /// The four permission flags are bools, which the runtime marshals as 4-byte Win32 BOOL
        /// values unless a MarshalAs attribute says otherwise.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_EncryptFile(IntPtr zToolkit, bool isAnsi, IntPtr inputFileNamePointer, IntPtr outputFileNamePointer, IntPtr userPasswordPointer, IntPtr ownerPasswordPointer, bool canPrint, bool canEdit, bool canCopy, bool canModify);
        /// <summary>
        /// Extends the EncryptFile argument list with four more permission flags. The bools are
        /// told apart only by position, so their order here must match the export exactly.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_EncryptFile128(IntPtr zToolkit, bool isAnsi, IntPtr inputFileNamePointer, IntPtr outputFileNamePointer, IntPtr userPasswordPointer, IntPtr ownerPasswordPointer, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_EncryptFileAES(IntPtr zToolkit, bool isAnsi, IntPtr inputNameHGlobal, IntPtr outputNameHGlobal, IntPtr userPassHGlobal, IntPtr ownerPassHGlobal, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce);
        /// <summary>
        /// Has the same argument list as EncryptFileAES, with an extra nEncrLevel inserted ahead of
        /// the file name pointers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_EncryptPDF(IntPtr zToolkit, bool isAnsi, int nEncrLevel, IntPtr inputNameHGlobal, IntPtr outputNameHGlobal, IntPtr userPassHGlobal, IntPtr ownerPassHGlobal, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_FindCertificate(IntPtr zToolkit, bool isAnsi, IntPtr certNamePointer, IntPtr StorePointer, int LMStore);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate double fpAPTK_FromPDFDate(IntPtr zToolkit, bool isAnsi, IntPtr inDatePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetBoundingBox(IntPtr zToolkit, bool isAnsi, IntPtr fileNamePointer, int pageNbr);
        /// <summary>
        /// Signature behind the APTK_GetNewXMLObject field. xmlWrapper is passed through as a raw
        /// pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetNewXMLObject(IntPtr zToolkit, bool isAnsi, IntPtr xmlWrapper);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetFieldInfo(IntPtr zToolkit, bool isAnsi, IntPtr sFieldName, short fieldInstance);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetFieldInfoByID(IntPtr zToolkit, bool isAnsi, int fieldID);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetFormFieldData(IntPtr zToolkit, short fieldNum);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetFormFieldName(IntPtr zToolkit, short fieldNum);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate short fpAPTK_GetInputPageRotation(IntPtr zToolkit, int PageNumber);
        /// <summary>
        /// The pointer comes back as the return value and its byte count through t_Size, the same
        /// pair of values that ReturnBytes takes as incoming and len.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetOutputFileMemory(IntPtr zToolkit, out int t_Size);
        /// <summary>
        /// Takes the toolkit handle along with the pointer, which matches the two arguments that
        /// ReturnString and ReturnBytes pass to Int_APTK_FreeMemory.
        /// </summary>
        private delegate IntPtr fpAPTK_FreeMemory(IntPtr zToolkit, IntPtr incoming);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_FreeBaseMemory(IntPtr t_Ptr);
        /// <summary>
        /// In the property accessor family, the propType code selects which property is read or
        /// written on the object that zPointer refers to. The variants differ only in value type
        /// and in their extra index, string, float or page arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate double fpAPTK_GetPropertyDouble(IntPtr zToolkit, IntPtr zPointer, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate float fpAPTK_GetPropertyFloat(IntPtr zToolkit, IntPtr zPointer, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate float fpAPTK_GetPropertyFloat_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate float fpAPTK_GetPropertyFS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr stringValuePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate float fpAPTK_GetPropertyFSL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr stringValuePointer, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate short fpAPTK_GetPropertyIS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr p_StringValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate short fpAPTK_GetPropertyISF(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr p_StringValue, float floatValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate short fpAPTK_GetPropertyISFL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr p_StringValue, float floatValue, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLong(IntPtr zToolkit, IntPtr zPointer, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLong_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLL(IntPtr zToolkit, IntPtr zPointer, int propType, int intValue);
        /// <summary>
        /// intValue and the result are IntPtr, so both are pointer-sized: 4 bytes in a 32-bit
        /// process and 8 in a 64-bit one.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyLSizeT(IntPtr zToolkit, IntPtr zPointer, int propType, IntPtr intValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr sString);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLSFFFFL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr sFileName, float X, float Y, float Width, float Height, bool persistRatio);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLSFFFFLL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr sFileName, float X, float Y, float Width, float Height, bool persistRatio, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GetPropertyLSS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr sImageFileName, IntPtr sOutputFileName, int bIgnoreOrientation, int bIgnoreCompression);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate short fpAPTK_GetPropertyShort(IntPtr zToolkit, IntPtr zPointer, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_ExportFormAsXML(IntPtr zToolkit, bool isAnsi, IntPtr topElementHGlobal, IntPtr separatorHGlobal);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetFormStream(IntPtr zToolkit, bool isAnsi, IntPtr sXMLData, int Options, int DefaultFlag, IntPtr sDefaultSeparator, int StreamType);
        /// <summary>
        /// The first argument is the annotation manager pointer, not the toolkit handle that most
        /// other delegates take first.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetAnnotation(IntPtr zAnnotManager, IntPtr sName_, int propType, int nPage, int nId);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_LoadAnnotations(IntPtr zToolkit, bool isAnsi, int nKey, IntPtr sValue_, int nPage);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertySS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr sString);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyString(IntPtr zToolkit, IntPtr zObjectPointer, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyString_Indexed(IntPtr zToolkit, IntPtr zObjectPointer, int index, int propType);
        /// <summary>
        /// The VDIIII family passes four, or in a later variant nine, 16-bit shorts after propType.
        /// One variant adds a trailing PageNumber.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyVDIIII(IntPtr zToolkit, IntPtr zObjectPointer, int propType, short shortValue1, short shortValue2, short shortValue3, short shortValue4);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyVDIIIIL(IntPtr zToolkit, IntPtr zObjectPointer, int propType, short shortValue1, short shortValue2, short shortValue3, short shortValue4, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyVDIIIIIIIII(IntPtr zToolkit, IntPtr zObjectPointer, int propType, short shortValue1, short shortValue2, short shortValue3, short shortValue4, short shortValue5, short shortValue6, short shortValue7, short shortValue8, short shortValue9);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyVDS(IntPtr zToolkit, bool isAnsi, IntPtr zObjectPointer, int propType, IntPtr p_StringValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetPropertyVDSSI(IntPtr zToolkit, bool isAnsi, IntPtr zObjectPointer, int propType, IntPtr p_StringValue1, IntPtr p_StringValue2, short shortValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_GreyBar(IntPtr zToolkit, float X, float Y, float width, float height, float amountGrey, int PageNumber);
        /// <summary>
        /// These four take only the toolkit handle and return a pointer to a manager object, the
        /// kind of value held in the t_AP* fields. They use the platform default convention.
        /// </summary>
        private delegate IntPtr fpAPTK_GetXMPManager(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_GetInitialViewInfo(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_GetAnnotManager(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_GetBookmarkManager(IntPtr zToolkit);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Initialize(IntPtr XMPDLLPath);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_InvisiblySignFile(IntPtr zToolkit, bool isAnsi, int sigNumber, IntPtr sInputFileName, IntPtr sOutputFileName, IntPtr sLocation, IntPtr sReason, IntPtr sContactInfo, int encoding);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_LinearizeFile(IntPtr zToolkit, bool isAnsi, IntPtr sInputFileName, IntPtr sOutputFileName, IntPtr sUserPassword);
        private delegate int fpAPTK_LineWidth(IntPtr zToolkit, float lnW, int pg);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_MergeFile(IntPtr zToolkit, bool isAnsi, IntPtr sFileName, int startPage, int lastPage);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_MultiMerge(IntPtr zToolkit, bool isAnsi);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_MoveTo(IntPtr zToolkit, float X, float Y, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_OEMString(IntPtr zToolkit, bool isAnsi, IntPtr p_StringValue1, IntPtr p_StringValue2, IntPtr p_StringValue3);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_ParseDataStream(IntPtr zToolkit, bool isAnsi, IntPtr p_DataStream, IntPtr p_ValueDelimiter, IntPtr p_FieldDelimiter, short leaveReadOnlyFlag);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_PrintMultilineText(IntPtr zToolkit, bool isAnsi, IntPtr p_FontName, float fontSize, float X, float Y, float width, float height, IntPtr p_Text, short alignment, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_PrintText(IntPtr zToolkit, bool isAnsi, float X, float Y, IntPtr p_Text, int PageNumber);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetEPMParams(IntPtr zToolkit, bool isAnsi, int sigNumber, IntPtr p_UserName, IntPtr p_Password);
        /// <summary>
        /// The SetHeader* delegates return void, so a caller gets no status code from them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetHeaderGreyBar(IntPtr zToolkit, float X, float Y, float width, float height, float greyLevel);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetHeaderHLine(IntPtr zToolkit, float X1, float X2, float Y, float width);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetHeaderMultilineText(IntPtr zToolkit, bool isAnsi, IntPtr p_FontName, float fontSize, float X, float Y, float width, float height, IntPtr p_Text, short alignment);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetHeaderText(IntPtr zToolkit, bool isAnsi, float X, float Y, IntPtr hGlobal);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetHeaderVLine(IntPtr zToolkit, float Y1, float Y2, float X, float width);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetHeaderWPgNbr(IntPtr zToolkit, bool isAnsi, float X, float Y, IntPtr hGlobal, int firstPageNbr);
        /// <summary>
        /// The caller frees the memory after the call, so the library must copy the data before
        /// returning. size must not exceed the memory's length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetImageMemory(IntPtr zToolkit, IntPtr memoryStream, int size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetInputMemory(IntPtr zToolkit, IntPtr memoryStream, int size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetInfo(IntPtr zToolkit, bool isAnsi, IntPtr hGlobalTitle, IntPtr hGlobalSub, IntPtr hGlobalAuth, IntPtr hGlobalKey);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetMasterQuery(IntPtr zToolkit, bool isAnsi, IntPtr sConnectionString, IntPtr sUserID, IntPtr sPassword, int options, IntPtr sQueryString);
        /// <summary>
        /// Style is an enum passed by value, so it is marshaled as its underlying integral type.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputPageLabels(IntPtr zToolkit, bool isAnsi, int StartPage, int EndPage, PageLabelStyle Style, int StartValue, IntPtr hGlobal);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputArtBox(IntPtr zToolkit, float LLX, float LLY, float URX, float URY, long Page);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputBleedBox(IntPtr zToolkit, float LLX, float LLY, float URX, float URY, long Page);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputCropBox(IntPtr zToolkit, float LLX, float LLY, float URX, float URY, long Page);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputMediaBox(IntPtr zToolkit, float LLX, float LLY, float URX, float URY, long Page);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputSecurity(IntPtr zToolkit, bool isAnsi, IntPtr hGlobalUser, IntPtr hGlobalOwner, bool canPrint, bool canEdit, bool canCopy, bool canModify);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputSecurity128(IntPtr zToolkit, bool isAnsi, IntPtr hGlobalUser, IntPtr hGlobalOwner, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputSecurityAES(IntPtr zToolkit, bool isAnsi, IntPtr p1, IntPtr p2, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPDFSecurity(IntPtr zToolkit, bool isAnsi, int nEncrLevel, IntPtr p1, IntPtr p2, bool canPrint, bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields, bool canMakeAccessible, bool canAssemble, bool canReproduce);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetOutputTrimBox(IntPtr zToolkit, float LLX, float LLY, float URX, float URY, long Page);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyDouble(IntPtr zToolkit, IntPtr zPointer, int propType, double doubleValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyFloat(IntPtr zToolkit, IntPtr zPointer, int propType, float floatValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyFloat_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, int propType, float floatValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyLong(IntPtr zToolkit, IntPtr zPointer, int propType, int longValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyLong_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, int propType, int longValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyShort(IntPtr zToolkit, IntPtr zPointer, int propType, short shortValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyString(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, IntPtr hGlobal);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyString_Indexed(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int index, int propType, IntPtr hGlobal);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetPropertyVD(IntPtr zToolkit, IntPtr zPointer, int propType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_NewPage(IntPtr zToolkit, float Width, float Height, short Rotation);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_RestoreFile(IntPtr zToolkit, bool isAnsi, IntPtr inputNameHGlobal, IntPtr outputNameHGlobal, int Version);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_OpenOutputFile(IntPtr zToolkit, bool isAnsi, IntPtr hGlobal, int iAppend);
        /// <summary>
        /// The five viewer flags go in as 4-byte BOOLs, in the order listed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetViewerPreferences(IntPtr zToolkit, bool hideToolbar, bool hideMenubar, bool hideWindowUI, bool fitWindow, bool centerWindow);
        /// <summary>
        /// In the SetXMLProperty* family, the XML object pointer comes before isAnsi. That is the
        /// reverse of the order most other delegates use, so argument lists cannot be copied
        /// between the families unchanged.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetXMLPropertyDouble(IntPtr zToolkit, IntPtr XMLPointer, bool isAnsi, IntPtr p1, double newValue, IntPtr p2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetXMLPropertyLong(IntPtr zToolkit, IntPtr XMLPointer, bool isAnsi, IntPtr p1, int newValue, IntPtr p2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetXMLPropertyFloat(IntPtr zToolkit, IntPtr XMLPointer, bool isAnsi, IntPtr p1, float newValue, IntPtr p2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetXMLPropertyShort(IntPtr zToolkit, IntPtr XMLPointer, bool isAnsi, IntPtr p1, short newValue, IntPtr p2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetXMLPropertyString(IntPtr zToolkit, IntPtr XMLPointer, bool isAnsi, IntPtr p1, IntPtr p2, IntPtr p3);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetFormFieldProperty(IntPtr zToolkit, bool isAnsi, IntPtr p1, int propertyType, IntPtr p2, int instance, short index);
        /// <summary>
        /// Every text argument is a separate unmanaged pointer, and numeric arguments are
        /// interleaved with them. Any change to this signature must follow the export's exact order
        /// and widths.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SignExistingField(IntPtr zToolkit, bool isAnsi, int sigNumber, IntPtr fileNameHGlobal, IntPtr outputHGlobal, IntPtr fieldHGlobal, IntPtr locationHGlobal, IntPtr reasonHGlobal, IntPtr contactHGlobal, IntPtr appearanceHGlobal, int flags, IntPtr altTxtHGlobal, IntPtr altTxtFontHGlobal, float altTextFontSize, int encoding);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SignOutputFile(IntPtr zToolkit, bool isAnsi, int sigNumber, IntPtr locationHGlobal, IntPtr reasonHGlobal, IntPtr contactInfoHGlobal, int encoding);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate short fpAPTK_StitchPDF(IntPtr zToolkit, bool isAnsi, IntPtr p_FileName, int pageNumber, float X, float Y, float width, float height, short rotation, int pageNbr);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_t2p_Convert(IntPtr zToolkit, IntPtr zPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Text2PDFObject(IntPtr zToolkit);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_ToPDFDate(IntPtr zToolkit, DateTime inDate);
        /// <summary>
        /// The signature, rectangle and page arguments all follow the text pointers. The rectangle
        /// uses floats, while the page number and encoding are ints.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_VisiblySignFile(IntPtr zToolkit, bool isAnsi, int sigNumber, IntPtr p_FileName, IntPtr p_OutFileName, IntPtr p_Location, IntPtr p_Reason, IntPtr p_ContactInfo, IntPtr p_AppearanceInfo, int t_Flags, IntPtr p_AltText, IntPtr p_AltTextFont, float altTextFontSize, float LLX, float LLY, float Width, float Height, int pageNr, int encoding);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_XMLAsString(IntPtr zToolkit, IntPtr flashPointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetTransparency(IntPtr zToolkit, int TransparencyType, float pctStroke, float pctFill);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Val_DecodePDFString(IntPtr zToolkit, bool isAnsi, IntPtr StringToDecodePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Dict_GetAttrVal(IntPtr zToolkit, bool isAnsi, IntPtr dictPointer, IntPtr KeyNamePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Dict_GetName(IntPtr zToolkit, IntPtr dictPointer, int dictLocation);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Dict_GetValue(IntPtr zToolkit, IntPtr dictPointer, int dictLocation);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Val_GetStreamCharsW(IntPtr zToolkit, IntPtr ValuePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Val_GetStreamCharsB(IntPtr zToolkit, IntPtr ValuePointer);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_Val_GetStringW(IntPtr zToolkit, IntPtr ValuePointer);
        private delegate float fpAPTK_Val_GetFloatVal(IntPtr zToolkit, IntPtr aPDFVal);
        /// <summary>
        /// Here isAnsi is marshaled as a single byte, whereas the bool parameters without MarshalAs
        /// elsewhere marshal as 4-byte BOOL. The width must match what this export reads.
        /// </summary>
        private delegate IntPtr fpAPTK_Val_New_String(IntPtr zToolkit, [MarshalAs(UnmanagedType.I1)] bool isAnsi, IntPtr NewString);
        private delegate IntPtr fpAPTK_Val_New_Name(IntPtr zToolkit,[MarshalAs(UnmanagedType.I1)] bool isAnsi, IntPtr Name);
        private delegate IntPtr fpAPTK_Val_New_Integer(IntPtr zToolkit, int TheValue);
        private delegate IntPtr fpAPTK_Val_New_Float(IntPtr zToolkit, float TheValue);
        private delegate IntPtr fpAPTK_Val_New_Ref(IntPtr zToolkit, int TheValue);
        private delegate IntPtr fpAPTK_Val_New_Dict(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_Val_New_Array(IntPtr zToolkit);
        /// <summary>
        /// Returns void, so the caller gets no indication of whether the item was deleted.
        /// </summary>
        private delegate void fpAPTK_Val_DeleteUnusedItem(IntPtr zToolkit, IntPtr objToDelete);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_Val_SetDictItem(IntPtr zToolkit, bool isAnsi, IntPtr TheDict, IntPtr TheKeyPointer, IntPtr TheValue);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_Val_DeleteDictItem(IntPtr zToolkit, bool isAnsi, IntPtr TheDict, IntPtr TheKeyPointer);
        private delegate int fpAPTK_Val_AppendToArray(IntPtr zToolkit, IntPtr array, IntPtr obj);

        /// <summary>
        /// t_Data1 and t_Data2 are managed strings rather than HGlobal pointers. Because of
        /// CharSet.Unicode, the runtime passes them as UTF-16 pointers that stay valid only for the
        /// duration of the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_InvokeXMPMethod(IntPtr zXMP, bool isAnsi, int propertyType, string t_Data1, string t_Data2, long nData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_InvokeXMPMethod2(IntPtr zXMP, bool isAnsi, int propertyType, int t_Data1, int t_Data2);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_InvokeXMPMethodGet(IntPtr zXMP, int propertyType);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_InvokeXMPMethodGet1(IntPtr zXMP, int propertyType, int t_Data1);
        /// <summary>
        /// t_Key is marshaled the same way, as a UTF-16 pointer valid only during the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_InvokeXMPMethodGet2(IntPtr zXMP, bool isAnsi, int propertyType, string t_Key);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetXMPFieldInfo(IntPtr zXMP, IntPtr sFieldNamePointer, IntPtr sFieldInstancePointer);

        /// <summary>
        /// Takes the bookmark manager and a starting bookmark as its first two arguments, before
        /// isAnsi.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_GetBookmark(IntPtr zBookmarkManager, IntPtr zStartBookmark, bool isAnsi, IntPtr sTitle_, int propType, int nId);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate IntPtr fpAPTK_NewBookmark(IntPtr zBookmarkManager, IntPtr zBookmark, bool isAnsi, IntPtr sTitle_, IntPtr sColor_, int t_Style, int t_Property);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetBookmarksStyle(IntPtr zBookmarkManager, IntPtr zBookmark, int t_Style);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void fpAPTK_SetBookmarksColor(IntPtr zBookmarkManager, IntPtr zBookmark, IntPtr sColor_);
        /// <summary>
        /// The destination coordinates here are ints, unlike the float coordinates used by the
        /// drawing delegates.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetBookmarkInternalLink(IntPtr zBookmark, int DestPage, int LLX, int LLY);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetBookmarkExternalLink(IntPtr zBookmark, IntPtr sFileName, int DestPage, int LLX, int LLY);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetBookmarkLaunch(IntPtr zBookmark, IntPtr sCommandName);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate int fpAPTK_SetBookmarkURL(IntPtr zBookmark, IntPtr sURL);
        #endregion

        #region Methods that load delegates

        /// <summary>
        /// LPTStr marshals s as a string of the platform's default character width, which is UTF-16
        /// on Windows NT-based systems.
        /// </summary>
        delegate int DeleteAnnotationsDelegateNoNulling(int preCount, int zero, [MarshalAs(UnmanagedType.LPTStr)] string s);
        delegate int MultiMergeDelegate(int aPNumOfArgs, String arrayPntr, uint uSize);
        /// <summary>
        /// Lazily binds one export. A delegate that is already cached is returned as it is.
        /// Otherwise the export is looked up in lib and wrapped in a delegate of delegateType. When
        /// the export is missing, its name goes into LoadFailure and null is returned. Callers
        /// store the result back into their property, so the first successful call caches the
        /// delegate, and a failed lookup leaves null and is retried on the next call. For example,
        /// if APTK_Val_New_Integer is absent, LoadFailure becomes "APTK_Val_New_Integer" and
        /// Int_APTK_Val_New_Integer returns IntPtr.Zero.
        /// </summary>
        [SecuritySafeCritical]
        private Delegate AcquireSingleDelegate(string functionName, Type delegateType, Delegate incoming)
        {
            if (incoming != null)
            {
                return incoming;
            }

            // Resolved on every call until it succeeds. After that, the cached instance
            // short-circuits the lookup above.
            IntPtr fp = GetProcAddress(lib, functionName);
            if (fp == IntPtr.Zero)
            {
                LoadFailure = functionName;
                return null;
            }

            // The delegate type's attributes decide the calling convention and the string
            // marshaling. Wrapping a pointer in a type whose signature differs from the export
            // corrupts the call's arguments or its result.
            return Marshal.GetDelegateForFunctionPointer(fp, delegateType);
        }

        /// <summary>
        /// Each property caches the delegate bound to the export of the same name. It is null until
        /// its wrapper's first call resolves it, and it is set back to null whenever the lookup
        /// fails.
        /// </summary>
        private fpAPTK_AddPolygon APTK_AddPolygon { get; set; }
        private fpAPTK_AddPolyline APTK_AddPolyline { get; set; }
        private fpAPTK_AddLine APTK_AddLine { get; set; }
        private fpAPTK_AddHighlight APTK_AddHighlight { get; set; }
        private fpAPTK_AddStrikeout APTK_AddStrikeout { get; set; }
        private fpAPTK_AddUnderline APTK_AddUnderline { get; set; }
        private fpAPTK_AddCircle APTK_AddCircle { get; set; }
        private fpAPTK_AddSquare APTK_AddSquare { get; set; }
        private fpAPTK_AddCaret APTK_AddCaret { get; set; }
        private fpAPTK_AddFreeText APTK_AddFreeText { get; set; }
        private fpAPTK_Connect APTK_Connect { get; set; }
        private fpAPTK_AddComment APTK_AddComment { get; set; }

        private fpAPTK_EmbedAnyFile APTK_EmbedAnyFile { get; set; }
        private fpAPTK_AddExternalLink APTK_AddExternalLink { get; set; }
        private fpAPTK_AddExternalLinkBookmark APTK_AddExternalLinkBookmark { get; set; }
        private fpAPTK_AddField APTK_AddField { get; set; }
        private fpAPTK_AddHyperlink APTK_AddHyperlink { get; set; }
        private fpAPTK_AddInternalLink APTK_AddInternalLink { get; set; }
        private fpAPTK_AddInternalLinkBookmark APTK_AddInternalLinkBookmark { get; set; }
        private fpAPTK_AddLaunchBookmark APTK_AddLaunchBookmark { get; set; }
        private fpAPTK_AddLaunchLink APTK_AddLaunchLink { get; set; }
        private fpAPTK_AddLogo APTK_AddLogo { get; set; }
        private fpAPTK_AddRelatedQuery APTK_AddRelatedQuery { get; set; }
        private fpAPTK_AddToCoverStream APTK_AddToCoverStream { get; set; }
        private fpAPTK_AddURLBookmark APTK_AddURLBookmark { get; set; }
        private fpAPTK_CopyForm APTK_CopyForm { get; set; }

        private fpAPTK_AddPageRange APTK_AddPageRange { get; set; }
        private fpAPTK_DBToForm APTK_DBToForm { get; set; }
        private fpAPTK_DecryptFile APTK_DecryptFile { get; set; }
        private fpAPTK_DeleteText2PDFObject APTK_DeleteText2PDFObject { get; set; }
        private fpAPTK_SetAnnotationPageNumber APTK_SetAnnotationPageNumber { get; set; }
        private fpAPTK_ValidateAnnotVertices APTK_ValidateAnnotVertices { get; set; }
        private fpAPTK_RemoveAnnotationVertices APTK_RemoveAnnotationVertices { get; set; }
        private fpAPTK_DeleteAnnotationObject APTK_DeleteAnnotationObject { get; set; }
        private fpAPTK_GetPopupInfo APTK_GetPopupInfo { get; set; }
        private fpAPTK_SetPopupInfo APTK_SetPopupInfo { get; set; }
        private fpAPTK_Destroy APTK_Destroy { get; set; }
        private fpAPTK_ResetInitialViewInfo APTK_ResetInitialViewInfo { get; set; }
        private fpAPTK_DrawTo APTK_DrawTo { get; set; }
        private fpAPTK_EmbedFlashFile APTK_EmbedFlashFile { get; set; }
        private fpAPTK_EncryptFile APTK_EncryptFile { get; set; }
        private fpAPTK_EncryptFile128 APTK_EncryptFile128 { get; set; }
        private fpAPTK_EncryptFileAES APTK_EncryptFileAES { get; set; }
        private fpAPTK_EncryptPDF APTK_EncryptPDF { get; set; }
        private fpAPTK_FindCertificate APTK_FindCertificate { get; set; }
        private fpAPTK_FromPDFDate APTK_FromPDFDate { get; set; }
        private fpAPTK_GetBoundingBox APTK_GetBoundingBox { get; set; }
        private fpAPTK_GetFieldInfo APTK_GetFieldInfo { get; set; }
        private fpAPTK_GetFieldInfoByID APTK_GetFieldInfoByID { get; set; }
        private fpAPTK_GetFormFieldData APTK_GetFormFieldData { get; set; }
        private fpAPTK_GetFormFieldName APTK_GetFormFieldName { get; set; }
        private fpAPTK_GetInputPageRotation APTK_GetInputPageRotation { get; set; }
        private fpAPTK_GetOutputFileMemory APTK_GetOutputFileMemory { get; set; }
        private fpAPTK_FreeMemory APTK_FreeMemory { get; set; }
        private fpAPTK_FreeBaseMemory APTK_FreeBaseMemory { get; set; }
        /// <summary>
        /// These are the cached bindings for the property accessor family. Each one is resolved
        /// separately, so a DLL that lacks one variant still serves the others.
        /// </summary>
        private fpAPTK_GetPropertyDouble APTK_GetPropertyDouble { get; set; }
        private fpAPTK_GetPropertyFloat APTK_GetPropertyFloat { get; set; }
        private fpAPTK_GetPropertyFloat_Indexed APTK_GetPropertyFloat_Indexed { get; set; }
        private fpAPTK_GetPropertyFS APTK_GetPropertyFS { get; set; }
        private fpAPTK_GetPropertyFSL APTK_GetPropertyFSL { get; set; }
        private fpAPTK_GetPropertyIS APTK_GetPropertyIS { get; set; }
        private fpAPTK_GetPropertyISF APTK_GetPropertyISF { get; set; }
        private fpAPTK_GetPropertyISFL APTK_GetPropertyISFL { get; set; }
        private fpAPTK_GetPropertyLong APTK_GetPropertyLong { get; set; }
        private fpAPTK_GetPropertyLong_Indexed APTK_GetPropertyLong_Indexed { get; set; }
        private fpAPTK_GetPropertyLL APTK_GetPropertyLL { get; set; }
        private fpAPTK_GetPropertyLSizeT APTK_GetPropertyLSizeT { get; set; }
        private fpAPTK_GetPropertyLS APTK_GetPropertyLS { get; set; }
        private fpAPTK_GetPropertyLSFFFFL APTK_GetPropertyLSFFFFL { get; set; }
        private fpAPTK_GetPropertyLSFFFFLL APTK_GetPropertyLSFFFFLL { get; set; }
        private fpAPTK_GetPropertyLSS APTK_GetPropertyLSS { get; set; }
        private fpAPTK_GetPropertyShort APTK_GetPropertyShort { get; set; }
        private fpAPTK_ExportFormAsXML APTK_ExportFormAsXML { get; set; }
        private fpAPTK_SetFormStream APTK_SetFormStream { get; set; }
        private fpAPTK_GetAnnotation APTK_GetAnnotation { get; set; }
        private fpAPTK_DeleteAnnotations APTK_DeleteAnnotations { get; set; }
        private fpAPTK_LoadAnnotations APTK_LoadAnnotations { get; set; }
        private fpAPTK_GetPropertySS APTK_GetPropertySS { get; set; }
        private fpAPTK_GetPropertyString APTK_GetPropertyString { get; set; }
        private fpAPTK_GetPropertyString_Indexed APTK_GetPropertyString_Indexed { get; set; }
        private fpAPTK_GetPropertyVDIIII APTK_GetPropertyVDIIII { get; set; }
        private fpAPTK_GetPropertyVDIIIIL APTK_GetPropertyVDIIIIL { get; set; }
        private fpAPTK_GetPropertyVDIIIIIIIII APTK_GetPropertyVDIIIIIIIII { get; set; }
        private fpAPTK_GetPropertyVDS APTK_GetPropertyVDS { get; set; }
        private fpAPTK_GetPropertyVDSSI APTK_GetPropertyVDSSI { get; set; }
        private fpAPTK_GreyBar APTK_GreyBar { get; set; }
        /// <summary>
        /// These four cached bindings return the manager pointers; each is resolved independently
        /// of the others.
        /// </summary>
        private fpAPTK_GetXMPManager APTK_GetXMPManager { get; set; }
        private fpAPTK_GetInitialViewInfo APTK_GetInitialViewInfo { get; set; }
        private fpAPTK_GetAnnotManager APTK_GetAnnotManager { get; set; }
        private fpAPTK_GetBookmarkManager APTK_GetBookmarkManager { get; set; }
        private fpAPTK_Initialize APTK_Initialize { get; set; }
        private fpAPTK_CreateSelfSignCertSigned APTK_CreateSelfSignCertSigned { get; set; }
        private fpAPTK_InvisiblySignFile APTK_InvisiblySignFile { get; set; }
        private fpAPTK_LinearizeFile APTK_LinearizeFile { get; set; }
        private fpAPTK_LineWidth APTK_LineWidth { get; set; }
        private fpAPTK_MergeFile APTK_MergeFile { get; set; }

        private fpAPTK_MultiMerge APTK_MultiMerge { get; set; }
        private fpAPTK_MoveTo APTK_MoveTo { get; set; }
        private fpAPTK_OEMString APTK_OEMString { get; set; }
        private fpAPTK_ParseDataStream APTK_ParseDataStream { get; set; }
        private fpAPTK_PrintMultilineText APTK_PrintMultilineText { get; set; }
        private fpAPTK_PrintText APTK_PrintText { get; set; }
        private fpAPTK_SetEPMParams APTK_SetEPMParams { get; set; }
        private fpAPTK_SetHeaderGreyBar APTK_SetHeaderGreyBar { get; set; }
        private fpAPTK_SetHeaderHLine APTK_SetHeaderHLine { get; set; }
        private fpAPTK_SetHeaderMultilineText APTK_SetHeaderMultilineText { get; set; }
        private fpAPTK_SetHeaderText APTK_SetHeaderText { get; set; }
        private fpAPTK_SetHeaderVLine APTK_SetHeaderVLine { get; set; }
        private fpAPTK_SetHeaderWPgNbr APTK_SetHeaderWPgNbr { get; set; }
        private fpAPTK_SetImageMemory APTK_SetImageMemory { get; set; }
        private fpAPTK_SetInputMemory APTK_SetInputMemory { get; set; }


        private fpAPTK_SetInfo APTK_SetInfo { get; set; }
        private fpAPTK_SetMasterQuery APTK_SetMasterQuery { get; set; }
        private fpAPTK_SetOutputPageLabels APTK_SetOutputPageLabels { get; set; }
        private fpAPTK_SetOutputArtBox APTK_SetOutputArtBox { get; set; }
        private fpAPTK_SetOutputBleedBox APTK_SetOutputBleedBox { get; set; }
        private fpAPTK_SetOutputCropBox APTK_SetOutputCropBox { get; set; }
        private fpAPTK_SetOutputMediaBox APTK_SetOutputMediaBox { get; set; }
        private fpAPTK_SetOutputSecurity APTK_SetOutputSecurity { get; set; }
        private fpAPTK_SetOutputSecurity128 APTK_SetOutputSecurity128 { get; set; }
        private fpAPTK_SetOutputSecurityAES APTK_SetOutputSecurityAES { get; set; }
        private fpAPTK_SetPDFSecurity APTK_SetPDFSecurity { get; set; }
        private fpAPTK_ClearPDFSecurity APTK_ClearPDFSecurity { get; set; }
        private fpAPTK_SetOutputTrimBox APTK_SetOutputTrimBox { get; set; }
        private fpAPTK_SetPropertyDouble APTK_SetPropertyDouble { get; set; }
        private fpAPTK_SetPropertyFloat APTK_SetPropertyFloat { get; set; }
        private fpAPTK_SetPropertyFloat_Indexed APTK_SetPropertyFloat_Indexed { get; set; }
        private fpAPTK_SetPropertyLong APTK_SetPropertyLong { get; set; }
        private fpAPTK_SetPropertyLong_Indexed APTK_SetPropertyLong_Indexed { get; set; }
        private fpAPTK_SetPropertyShort APTK_SetPropertyShort { get; set; }
        private fpAPTK_SetPropertyString APTK_SetPropertyString { get; set; }
        private fpAPTK_SetPropertyString_Indexed APTK_SetPropertyString_Indexed { get; set; }
        private fpAPTK_SetPropertyVD APTK_SetPropertyVD { get; set; }
        private fpAPTK_NewPage APTK_NewPage { get; set; }
        private fpAPTK_RestoreFile APTK_RestoreFile { get; set; }
        private fpAPTK_OpenOutputFile APTK_OpenOutputFile { get; set; }
        private fpAPTK_SetViewerPreferences APTK_SetViewerPreferences { get; set; }
        private fpAPTK_SetXMLPropertyDouble APTK_SetXMLPropertyDouble { get; set; }
        private fpAPTK_SetXMLPropertyLong APTK_SetXMLPropertyLong { get; set; }
        private fpAPTK_SetXMLPropertyFloat APTK_SetXMLPropertyFloat { get; set; }
        private fpAPTK_SetXMLPropertyShort APTK_SetXMLPropertyShort { get; set; }
        private fpAPTK_SetXMLPropertyString APTK_SetXMLPropertyString { get; set; }
        private fpAPTK_SetFormFieldProperty APTK_SetFormFieldProperty { get; set; }
        private fpAPTK_SignExistingField APTK_SignExistingField { get; set; }
        private fpAPTK_SignOutputFile APTK_SignOutputFile { get; set; }
        private fpAPTK_StitchPDF APTK_StitchPDF { get; set; }
        private fpAPTK_t2p_Convert APTK_t2p_Convert { get; set; }
        private fpAPTK_Text2PDFObject APTK_Text2PDFObject { get; set; }
        private fpAPTK_ToPDFDate APTK_ToPDFDate { get; set; }
        private fpAPTK_VisiblySignFile APTK_VisiblySignFile { get; set; }
        private fpAPTK_XMLAsString APTK_XMLAsString { get; set; }
        private fpAPTK_SetTransparency APTK_SetTransparency { get; set; }
        private fpAPTK_Val_DecodePDFString APTK_Val_DecodePDFString { get; set; }
        
        /// <summary>
        /// These bindings work on native PDF value and dictionary pointers rather than on the
        /// toolkit's higher-level objects.
        /// </summary>
        private fpAPTK_Dict_GetAttrVal APTK_Dict_GetAttrVal { get; set; }
        private fpAPTK_Dict_GetName APTK_Dict_GetName { get; set; }
        private fpAPTK_Dict_GetValue APTK_Dict_GetValue { get; set; }
        private fpAPTK_Val_GetStreamCharsW APTK_Val_GetStreamCharsW { get; set; }
        private fpAPTK_Val_GetStreamCharsB APTK_Val_GetStreamCharsB { get; set; }
        private fpAPTK_Val_GetStringW APTK_Val_GetStringW { get; set; }
        private fpAPTK_Val_GetFloatVal APTK_Val_GetFloatVal { get; set; }

        /// <summary>
        /// These are the value constructors that the Int_APTK_Val_New_* wrappers below use.
        /// </summary>
        private fpAPTK_Val_New_String APTK_Val_New_String { get; set; }
        private fpAPTK_Val_New_Name APTK_Val_New_Name { get; set; }
        private fpAPTK_Val_New_Integer APTK_Val_New_Integer { get; set; }
        private fpAPTK_Val_New_Float APTK_Val_New_Float { get; set; }
        private fpAPTK_Val_New_Ref APTK_Val_New_Ref { get; set; }
        private fpAPTK_Val_New_Dict APTK_Val_New_Dict { get; set; }
        private fpAPTK_Val_New_Array APTK_Val_New_Array { get; set; }
        private fpAPTK_Val_DeleteUnusedItem APTK_Val_DeleteUnusedItem { get; set; }
        private fpAPTK_Val_SetDictItem APTK_Val_SetDictItem { get; set; }
        private fpAPTK_Val_DeleteDictItem APTK_Val_DeleteDictItem { get; set; }
        private fpAPTK_Val_AppendToArray APTK_Val_AppendToArray { get; set; }

        /// <summary>
        /// The XMP bindings take the XMP object pointer first instead of the toolkit handle.
        /// </summary>
        private fpAPTK_InvokeXMPMethod APTK_InvokeXMPMethod { get; set; }
        private fpAPTK_InvokeXMPMethod2 APTK_InvokeXMPMethod2 { get; set; }
        private fpAPTK_InvokeXMPMethodGet APTK_InvokeXMPMethodGet { get; set; }
        private fpAPTK_InvokeXMPMethodGet1 APTK_InvokeXMPMethodGet1 { get; set; }
        private fpAPTK_InvokeXMPMethodGet2 APTK_InvokeXMPMethodGet2 { get; set; }
        private fpAPTK_GetXMPFieldInfo APTK_GetXMPFieldInfo { get; set; }
        /// <summary>
        /// The bookmark bindings take a bookmark manager or a bookmark pointer as their leading
        /// argument.
        /// </summary>
        private fpAPTK_GetBookmark APTK_GetBookmark { get; set; }
        private fpAPTK_DeleteBookmarks APTK_DeleteBookmarks { get; set; }
        private fpAPTK_NewBookmark APTK_NewBookmark { get; set; }
        private fpAPTK_SetBookmarksStyle APTK_SetBookmarksStyle { get; set; }
        private fpAPTK_SetBookmarksColor APTK_SetBookmarksColor { get; set; }
        private fpAPTK_SetBookmarkInternalLink APTK_SetBookmarkInternalLink { get; set; }
        private fpAPTK_SetBookmarkExternalLink APTK_SetBookmarkExternalLink { get; set; }
        private fpAPTK_SetBookmarkLaunch APTK_SetBookmarkLaunch { get; set; }
        private fpAPTK_SetBookmarkURL APTK_SetBookmarkURL { get; set; }
        #endregion
        
        /// <summary>
        /// Binds the export, copies NewString into an unmanaged UTF-16 buffer, calls the export,
        /// and frees the buffer immediately afterwards. The native side must therefore copy any
        /// text it keeps. The buffer is UTF-16 whatever isAnsi says; isAnsi is passed through as
        /// given. The result is the native value pointer, or IntPtr.Zero when the export cannot be
        /// bound.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_String(IntPtr zToolkit, bool isAnsi, string NewString)
        {
            // The assignment inside the condition stores the resolved delegate, or null, back into
            // the property. That store is what makes later calls skip the GetProcAddress lookup.
            if ((APTK_Val_New_String = (fpAPTK_Val_New_String)AcquireSingleDelegate("APTK_Val_New_String", typeof(fpAPTK_Val_New_String), APTK_Val_New_String)) == null)
            {
                return IntPtr.Zero;
            }
            // A null NewString makes StringToHGlobalUni return IntPtr.Zero, so the export receives
            // a null pointer, and FreeHGlobal of IntPtr.Zero does nothing.
            IntPtr pD = Marshal.StringToHGlobalUni(NewString);
            IntPtr retVal = APTK_Val_New_String(zToolkit, isAnsi, pD);
            // Freed only after the call returns, because the export reads the text during the
            // call.
            Marshal.FreeHGlobal(pD);
            return retVal;
        }

        /// <summary>
        /// Follows the same bind, copy, call and free sequence as Int_APTK_Val_New_String. Only the
        /// export name and its argument differ.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Name(IntPtr zToolkit, bool isAnsi, string NewName)
        {

            // Shares LoadFailure with every other binding, so a failure here overwrites any
            // earlier recorded name.
            if ((APTK_Val_New_Name = (fpAPTK_Val_New_Name)AcquireSingleDelegate("APTK_Val_New_Name", typeof(fpAPTK_Val_New_Name), APTK_Val_New_Name)) == null)
            {
                return IntPtr.Zero;
            }
            // The name travels as UTF-16 in an HGlobal buffer that is released right after the
            // call.
            IntPtr pD = Marshal.StringToHGlobalUni(NewName);
            IntPtr retVal = APTK_Val_New_Name(zToolkit, isAnsi, pD);
            Marshal.FreeHGlobal(pD);
            return retVal;
        }

        /// <summary>
        /// Needs no string marshaling, because the int goes to the export by value. Returns
        /// IntPtr.Zero when the export cannot be bound.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Integer(IntPtr zToolkit, int TheValue)
        {
            if ((APTK_Val_New_Integer = (fpAPTK_Val_New_Integer)AcquireSingleDelegate("APTK_Val_New_Integer", typeof(fpAPTK_Val_New_Integer), APTK_Val_New_Integer)) == null)
            {
                return IntPtr.Zero;
            }
            return APTK_Val_New_Integer(zToolkit, TheValue);
        }

        /// <summary>
        /// The 32-bit float goes to the export unchanged. The result is the export's pointer, or
        /// IntPtr.Zero when binding fails.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Float(IntPtr zToolkit, float TheValue)
        {
            if ((APTK_Val_New_Float = (fpAPTK_Val_New_Float)AcquireSingleDelegate("APTK_Val_New_Float", typeof(fpAPTK_Val_New_Float), APTK_Val_New_Float)) == null)
            {
                return IntPtr.Zero;
            }
            return APTK_Val_New_Float(zToolkit, TheValue);
        }
        /// <summary>
        /// Passes TheValue as a plain int. As with the other constructors, IntPtr.Zero is returned
        /// when the export is missing, so callers cannot tell a missing export from a native zero
        /// without checking LoadFailure.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Ref(IntPtr zToolkit, int TheValue)
        {
            if ((APTK_Val_New_Ref = (fpAPTK_Val_New_Ref)AcquireSingleDelegate("APTK_Val_New_Ref", typeof(fpAPTK_Val_New_Ref), APTK_Val_New_Ref)) == null)
            {
                return IntPtr.Zero;
            }
            return APTK_Val_New_Ref(zToolkit, TheValue);
        }

        /// <summary>
        /// Takes only the toolkit handle. It returns the export's pointer, or IntPtr.Zero when
        /// binding fails, in which case the export's name is left in LoadFailure.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Dict(IntPtr zToolkit)
        {
            if ((APTK_Val_New_Dict = (fpAPTK_Val_New_Dict)AcquireSingleDelegate("APTK_Val_New_Dict", typeof(fpAPTK_Val_New_Dict), APTK_Val_New_Dict)) == null)
            {
                return IntPtr.Zero;
            }
            return APTK_Val_New_Dict(zToolkit);
        }
    }
}
