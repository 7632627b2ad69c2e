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
        /// [SecurityCritical] keeps these imports out of reach of security-transparent code. The
        /// class is SecuritySafeCritical so that its own members may call them. GetProcAddress
        /// accepts only an ANSI name, which matches the default ANSI string marshaling of this
        /// import.
        /// </summary>
        [DllImport("kernel32")]
        [SecurityCritical]
        static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32")]
        [SecurityCritical]
        static extern IntPtr LoadLibrary(string fileName);
        [DllImport("kernel32")]
        [SecurityCritical]
        static extern bool FreeLibrary(IntPtr lib);

        private bool refCountLibHandle; // don't free our libHandle if true
        private IntPtr t_APXMPManager;
        private IntPtr t_APInitialViewInfo;
        private IntPtr t_APAnnotManager;
        private IntPtr t_APBookmarkManager;
        private fpAPTK_GetNewXMLObject APTK_GetNewXMLObject;
        /// <summary>
        /// Holds the name of the most recent export that could not be found. Nothing here clears it
        /// after a later successful lookup.
        /// </summary>
        private string LoadFailure;

        /// <summary>
        /// IntPtr is 8 bytes in a 64-bit process and 4 in a 32-bit one. This tests the process, not
        /// the operating system.
        /// </summary>
        private bool Is64BitProcess => Marshal.SizeOf(typeof(IntPtr)) == 8;
        /// <summary>
        /// Both bitnesses use the same file name; only the folder it is loaded from differs.
        /// </summary>
        private string DLLName => "APT.DLL";
        /// <summary>
        /// IntPtr.Zero means no library is loaded or it has already been freed. Dispose relies on
        /// this to avoid freeing twice.
        /// </summary>
        private IntPtr lib = IntPtr.Zero;

        public ToolkitWrapper()
        {
            // The constructor does not check the handle. If no candidate loads, lib stays
            // IntPtr.Zero and no exception is raised here.
            lib = LoadTKDLL();
            refCountLibHandle = false; // by default, we want to dispose 
        }

        /// <summary>
        /// Search order is: the folder of the assembly that called this method, then the install
        /// folder named in the registry for this process's bitness, then the bare file name.
        /// LoadLibrary resolves the bare name through the standard Windows DLL search order. The
        /// first match wins, so a copy beside the assembly shadows an installed one. Returns
        /// IntPtr.Zero if LoadLibrary cannot load the chosen file.
        /// </summary>
        private IntPtr LoadTKDLL()
        {
            RegistryKey rK = Registry.LocalMachine;
            // GetCallingAssembly refers to the caller of LoadTKDLL, which is the constructor, so
            // this is normally the assembly that holds this class. Under shadow copying, Location
            // points at the shadow copy, and a DLL beside the original assembly is then not found
            // here.
            string callingAssemblyLocation = System.Reflection.Assembly.GetCallingAssembly().Location;
            string dllPath = System.IO.Path.GetDirectoryName(callingAssemblyLocation);
            string fullPath = dllPath + "\\" + DLLName;
            if (File.Exists(fullPath))
            {
                return LoadLibrary(fullPath);
            }
            else
            {
                // Opened read-only. In a 32-bit process on 64-bit Windows, reads under
                // HKLM\SOFTWARE are redirected to the 32-bit registry view, so the two bitnesses
                // can see different values. A missing key goes straight to the bare-name load.
                rK = rK.OpenSubKey(@"SOFTWARE\SyneTix\Toolkit", false);
                if (rK != null)
                {
                    string binLocation;
                    // A process can only load a DLL of its own bitness, so 64-bit and 32-bit
                    // processes read separate install-folder values.
                    if (Is64BitProcess)
                    {
                        binLocation = rK.GetValue("BinLocation64", "").ToString();
                    }
                    else
                    {
                        binLocation = rK.GetValue("BinLocation", "").ToString();
                    }
                    fullPath = binLocation + "\\" + DLLName;
                    // If the registry folder has no such file, the load falls back to the bare
                    // name instead of failing.
                    if (File.Exists(fullPath))
                    {
                        return LoadLibrary(fullPath);
                    }
                    else
                    {
                        return LoadLibrary(DLLName);
                    }
                }
                else
                {
                    return LoadLibrary(DLLName);
                }
            }
        }

        /// <summary>
        /// Turns a null-terminated UTF-16 string returned by the library into a managed string and
        /// releases the native copy. The caller must not use the pointer again after this call.
        /// </summary>
        internal string ReturnString(IntPtr zToolkit, IntPtr incoming)
        {
            // The copy is made before the free, because reading the pointer after
            // Int_APTK_FreeMemory would touch released memory. Memory the library allocated goes
            // back through the library's own free routine, not a managed one. A zero pointer gives
            // a null string.
            string s = Marshal.PtrToStringUni(incoming);
            Int_APTK_FreeMemory(zToolkit, incoming);
            return s;
        }

        /// <summary>
        /// Copies exactly len bytes out of a buffer the library allocated, then frees that buffer.
        /// len must not exceed the native allocation, since Marshal.Copy reads that many bytes
        /// without checking. A len of 0 gives an empty array. A negative len throws
        /// OverflowException when the array is created, before the buffer is freed.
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
            // The BSTR length prefix gives the character count, so embedded nulls are kept and the
            // len argument plays no part. Only a BSTR may be passed here, because the buffer is
            // later released with FreeBSTR.
            string buff = Marshal.PtrToStringBSTR(incoming);
            // Each UTF-16 code unit is two bytes, so a 3-character string copies 6 bytes.
            byte[] b = new byte[buff.Length * 2];
            Marshal.Copy(incoming, b, 0, buff.Length * 2);
            byte[] bb = new byte[buff.Length];
            // Keeps the low byte of each little-endian code unit and drops the high byte. "AB"
            // arrives as 41 00 42 00 and becomes {0x41, 0x42}. A character above U+00FF, such as
            // U+0141, also becomes 0x41, so the result is exact only for Latin-1 text.
            for (int i = 0; i < buff.Length; i++)
            {
                bb[i] = b[i * 2];
            }
            // Released as a BSTR (SysFreeString), not through the toolkit's own free routine. The
            // native side must therefore have allocated this buffer with the BSTR allocator.
            Marshal.FreeBSTR(incoming);
            return bb;
        }

        /// <summary>
        /// Frees the library for instances that were never disposed. This runs on the finalizer
        /// thread.
        /// </summary>
        ~ToolkitWrapper()
        {
            Dispose();
        }

        /// <summary>
        /// Each instance balances its own LoadLibrary with one FreeLibrary. The OS keeps the module
        /// mapped until every load of it has been freed. Setting lib to zero afterwards makes any
        /// second call a no-op, including the one from the finalizer.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            // Checked before the handle, so an instance that does not own the library never frees
            // it, not even once.
            if (refCountLibHandle)
            {
                return; // don't bother freeing library that's owned by someone else!
            }
            if (lib == IntPtr.Zero)
            {
                return;
            }
            FreeLibrary(lib);
            lib = IntPtr.Zero;
        }

        #endregion
      
        #region Delegate declarations & variables

        /// <summary>
        /// None of these delegates has an UnmanagedFunctionPointer attribute. Each therefore uses
        /// the platform default calling convention (stdcall on 32-bit Windows), and its string
        /// parameters are marshaled as ANSI char pointers. The native exports must match both, and
        /// parameter order and width must stay exactly as exported.
        /// </summary>
        private delegate int fpAPTK_AddPolygon(IntPtr zToolkit, int pg, int Count, float[] hPts, float[] vPts, string interiorColor, string color,
                           int style, float width, string border, string dashInfo, string myData, string popupTitle, string popupMsg, int popupOpen, int printable, int boundary);
        private delegate int fpAPTK_AddPolyline(IntPtr zToolkit, int pg, int Count, float[] hPts, float[] vPts, float lineSt, float lineEnd, 
                                                string interiorColor, string color, int style, float width, string border, string dashInfo, string myData, 
                                                string popupTitle, string popupMsg, int popupOpen, int printable, int boundary);
        private delegate int fpAPTK_AddLine(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, float lineSt, float lineEnd, 
                                            string interiorColor, string color, string opacity, int style, float width, 
                                            string border, string dashInfo, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_AddHighlight(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, 
                                                 string color, string opacity, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_AddStrikeout(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, 
                                                 string color, string opacity, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_AddUnderline(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, 
                                                 string color, string opacity, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_AddCircle(IntPtr zToolkit, int pg, float x1, float y1, float clearX, float clearY, float clearWidth, float clearHeight, 
                                              string interiorColor, string color, string opacity, int style, float borderWidth, string border, 
                                              string dashInfo, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_AddSquare(IntPtr zToolkit, int pg, float x1, float y1, float clearX, float clearY, float clearWidth, float clearHeight, 
                                              string interiorColor, string color, string opacity, int style, float borderWidth, string border, 
                                              string dashInfo, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_AddCaret(IntPtr zToolkit, int pg, float x1, float y1, float clearX, float clearY, float clearWidth, 
                                             float clearHeight, string controlChar, string color, string myData, string popupTitle, string popupMsg, 
                                             int popupOpen, int printable);
        private delegate int fpAPTK_AddFreeText(IntPtr zToolkit, int pg, float x1, float y1, float clearX, float clearY, float clearWidth, 
                                                float clearHeight, string interiorColor, string color, int style, float borderWidth, 
                                                string border, string dashInfo, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_Connect(IntPtr zToolkit, string Name1, string Name2);
        private delegate int fpAPTK_AddComment(IntPtr zToolkit, int pg, float x1, float y1, float clearX, float clearY, float clearWidth, 
                                               float clearHeight, string color, string controlChar, string myData, string popupTitle, string popupMsg, 
                                               int popupOpen, string contents, int printable);
        private delegate int fpAPTK_EmbedAnyFile(IntPtr zToolkit, string filePath, string title, string desc, string cFlag, string modified, string f);
        private delegate int fpAPTK_AddExternalLink(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, string file, 
                                                    string interiorColor, string color, int style, float width, string border);
        private delegate int fpAPTK_AddExternalLinkBookmark(IntPtr zToolkit, string fileName, string displayName, int page, float x, float y);
        private delegate int fpAPTK_AddField(IntPtr zToolkit, string name, string fieldType, float x, float y, float x2, float y2);
        private delegate void fpAPTK_AddHyperlink(IntPtr zToolkit, int pg, float ulLeft, float ulBottom, float lrRight, float lrTop, string textURL, string color);
        private delegate int fpAPTK_AddInternalLink(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, int pgTo, float x, float y, string interiorColor, string color, int style, float width, string border);
        private delegate int fpAPTK_AddInternalLinkBookmark(IntPtr zToolkit, int pgFrom, string displayName, int pgTo, float x, float y);
        private delegate int fpAPTK_AddLaunchBookmark(IntPtr zToolkit, string displayName, string command, int pgFrom);
        private delegate int fpAPTK_AddLaunchLink(IntPtr zToolkit, int page, float x1, float y1, float x2, float y2, 
                       string command, string interiorColor, string color, int style, float width, string border);
        private delegate int fpAPTK_AddLogo(IntPtr zToolkit, string file, int page, int wOrH, int indent, float angle, double scale);
        private delegate int fpAPTK_AddRelatedQuery(IntPtr zToolkit, int pageNum, float ulWidth, float ulHeight, float lrWidth, float lrHeight, string query, string color);
        private delegate void fpAPTK_AddToCoverStream(IntPtr zToolkit, string value);
        private delegate int fpAPTK_AddURLBookmark(IntPtr zToolkit, int page, float offset, string url);
        private delegate int fpAPTK_CopyForm(IntPtr zToolkit, int pageOne, int pageTwo, float x, float y);
        private delegate int fpAPTK_AddPageRange(IntPtr zToolkit, string fileToAdd, int startPage, int endPage, int fromPage, int refresh);
        private delegate int fpAPTK_DBToForm(IntPtr zToolkit, string xmlPath, string xmlIn, int inMemory, string fileOut, int encoding);
        private delegate int fpAPTK_DecryptFile(IntPtr zToolkit, string nameIn, string nameOut);
        private delegate int fpAPTK_DeleteText2PDFObject(IntPtr zToolkit);
        private delegate int fpAPTK_SetAnnotationPageNumber(IntPtr zToolkit, string annotID, int newPageNum);
        private delegate int fpAPTK_ValidateAnnotVertices(IntPtr zToolkit, string annotID);
        private delegate int fpAPTK_RemoveAnnotationVertices(IntPtr zToolkit, string annotID);
        private delegate int fpAPTK_DeleteAnnotationObject(IntPtr zToolkit, string annotID);
        /// <summary>
        /// StringBuilder arguments are output buffers. The library writes into space sized by each
        /// builder's capacity, so callers must set enough capacity before the call.
        /// </summary>
        private delegate int fpAPTK_GetPopupInfo(IntPtr zToolkit, string annotID, StringBuilder sRV, StringBuilder title, StringBuilder msg, ref int isOpen);
        private delegate int fpAPTK_SetPopupInfo(IntPtr zToolkit, string annotID, string newTitle, string newMsg, int isOpen);
        private delegate int fpAPTK_Destroy(IntPtr zToolkit);
        private delegate int fpAPTK_ResetInitialViewInfo(IntPtr zToolkit);
        private delegate int fpAPTK_DrawTo(IntPtr zToolkit, int pg, float x1, float y1, float x2, float y2, int lnW);
        private delegate int fpAPTK_EmbedFlashFile(IntPtr zToolkit, string filePath, string title);
        private delegate int fpAPTK_EncryptFile(IntPtr zToolkit, string nameIn, string nameOut, string userP, string ownerP, int owner, int nNP, int encType);
        /// <summary>
        /// Unlike the exports around it, this one takes no toolkit handle.
        /// </summary>
        private delegate int fpAPTK_EncryptFile128(string nameIn, string nameOut, string userP, string ownerP, int owner, int nNP);
        private delegate int fpAPTK_EncryptFileAES(IntPtr zToolkit, string nameIn, string nameOut, string userP, string ownerP, int owner, int nNP, int bitSize);
        private delegate int fpAPTK_EncryptPDF(IntPtr zToolkit, string path, string nameIn, string nameOut, string userP, string ownerP, int owner, int nNP, int encType);
        private delegate void fpAPTK_FindCertificate(IntPtr zToolkit, string attrName, string theAttrString, string theNull);
        private delegate IntPtr fpAPTK_FromPDFDate(IntPtr zToolkit, int pDF, string dateString);
        private delegate int fpAPTK_GetBoundingBox(IntPtr zToolkit, int page, int pos, ref float xOfLowerLFTCorner, ref float yOfLowerLFTCorner, ref float xOfUpperRTCorner, ref float yOfUpperRTCorner);
        private delegate int fpAPTK_GetFieldInfo(IntPtr zToolkit, string fieldName, int pageOne, ref float fromTop, ref float fromLeft, ref float width, ref float height, ref int pageTwo, ref int docID);
        private delegate int fpAPTK_GetFieldInfoByID(IntPtr zToolkit, int pageOne, int docIndex, ref float fromTop, ref float fromLeft, ref float width, ref float height, ref int pageTwo);
        private delegate int fpAPTK_GetFormFieldData(IntPtr zToolkit, int fieldID, StringBuilder data);
        private delegate int fpAPTK_GetFormFieldName(IntPtr zToolkit, int fileFieldID, StringBuilder name);
        private delegate int fpAPTK_GetInputPageRotation(IntPtr zTK, int page);
        private delegate IntPtr fpAPTK_GetOutputFileMemory(IntPtr zToolkit, ref int len);
        private delegate IntPtr fpAPTK_FreeMemory(IntPtr zToolkit, IntPtr incoming);
        private delegate IntPtr fpAPTK_FreeBaseMemory(IntPtr zToolkit, IntPtr incoming);
        private delegate double fpAPTK_GetPropertyDouble(IntPtr zToolkit, int action, string Value);
        private delegate float fpAPTK_GetPropertyFloat(IntPtr zToolkit, int action, string Value);
        private delegate float fpAPTK_GetPropertyFloat_Indexed(IntPtr zToolkit, int action, int Index);
        private delegate IntPtr fpAPTK_GetPropertyFS(IntPtr zToolkit, int action, float Value);
        private delegate IntPtr fpAPTK_GetPropertyFSL(IntPtr zToolkit, int action, float Value, ref int Count);
        private delegate int fpAPTK_GetPropertyIS(IntPtr zToolkit, int action, ref int Value);
        private delegate int fpAPTK_GetPropertyISF(IntPtr zToolkit, int action, int Value1, int Value2, int Value3, int Value4);
        private delegate IntPtr fpAPTK_GetPropertyISFL(IntPtr zToolkit, int action, int Value1, int Value2, int Value3, int Value4, ref int Count);
        private delegate int fpAPTK_GetPropertyLong(IntPtr zToolkit, int action, string Value);
        private delegate int fpAPTK_GetPropertyLong_Indexed(IntPtr zToolkit, int action, int Index);
        private delegate long fpAPTK_GetPropertyLL(IntPtr zToolkit, int action);
        private delegate Int64 fpAPTK_GetPropertyLSizeT(IntPtr zToolkit, int action);
        private delegate IntPtr fpAPTK_GetPropertyLS(IntPtr zToolkit, int action, ref int Count);
        private delegate IntPtr fpAPTK_GetPropertyLSFFFFL(IntPtr zToolkit, int action, float Value1, float Value2, float Value3, float Value4, ref int Count);
        private delegate IntPtr fpAPTK_GetPropertyLSFFFFLL(IntPtr zToolkit, int action, float Value1, float Value2, float Value3, float Value4, ref int Count);
        private delegate IntPtr fpAPTK_GetPropertyLSS(IntPtr zToolkit, int action, uint flags, ref int Count);
        private delegate short fpAPTK_GetPropertyShort(IntPtr zToolkit, int action, ref short Value);
        private delegate int fpAPTK_ExportFormAsXML(IntPtr zToolkit, double scale, string nameOut);
        private delegate int fpAPTK_SetFormStream(IntPtr zToolkit, string incoming, int pos);
        private delegate int fpAPTK_GetAnnotation(IntPtr zToolkit, ref IntPtr t_APAnnotation, int pageNum, int pos, int tOM, int bOM, int lOM, int rOM, int printable);
        private delegate int fpAPTK_DeleteAnnotations(IntPtr zToolkit, int pg, int aPNumOfArgs, string[] arrayPntr, ToolkitWrapper.DeleteAnnotationsDelegateNoNulling arrayPntrNonNulled);
        private delegate int fpAPTK_LoadAnnotations(IntPtr zToolkit, string file, int pg, int pg2, int align);
        private delegate IntPtr fpAPTK_GetPropertySS(IntPtr zToolkit, int action, int Key);
        private delegate IntPtr fpAPTK_GetPropertyString(IntPtr zToolkit, int action, string Value);
        private delegate IntPtr fpAPTK_GetPropertyString_Indexed(IntPtr zToolkit, int action, int Index);
        private delegate IntPtr fpAPTK_GetPropertyVDIIII(IntPtr zToolkit, int action, int Value1, int Value2, int Value3, int Value4);
        private delegate IntPtr fpAPTK_GetPropertyVDIIIIL(IntPtr zToolkit, int action, int Value1, int Value2, int Value3, int Value4, ref int Count);
        private delegate IntPtr fpAPTK_GetPropertyVDIIIIIIIII(IntPtr zToolkit, int action, int Value1, int Value2, int Value3, int Value4, int Value5, int Value6, int Value7, int Value8, int Value9);
        private delegate IntPtr fpAPTK_GetPropertyVDS(IntPtr zToolkit, int action, string Value);
        private delegate IntPtr fpAPTK_GetPropertyVDSSI(IntPtr zToolkit, int action, string Value1, string Value2, int Value3);
        private delegate int fpAPTK_GreyBar(IntPtr zToolkit, int page, float y, float width, float height, string Color, int coordMode);
        private delegate IntPtr fpAPTK_GetXMPManager(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_GetInitialViewInfo(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_GetAnnotManager(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_GetBookmarkManager(IntPtr zToolkit);
        private delegate int fpAPTK_Initialize(IntPtr zToolkit);
        private delegate int fpAPTK_CreateSelfSignCertSigned(IntPtr zToolkit, string certIssuerName, string certSubjectName, string certOutputPath, int pSigType, int pAlgID, int encType);
        private delegate int fpAPTK_InvisiblySignFile(IntPtr zToolkit, string fileIn, string fileOut, int snum, string certpath, int encType);
        private delegate int fpAPTK_LinearizeFile(IntPtr zToolkit, string inName, string outName);
        private delegate int fpAPTK_LineWidth(IntPtr zToolkit, float lnW, int pg);
        private delegate int fpAPTK_MergeFile(IntPtr zToolkit, string fileToAdd, int refresh);
        private delegate int fpAPTK_MultiMerge(IntPtr zToolkit, int aPNumOfArgs, string[] arrayPntr, ToolkitWrapper.MultiMergeDelegate arrayPntrNonNulled);
        private delegate int fpAPTK_MoveTo(IntPtr zToolkit, int pg, float x1, float y1);
        private delegate IntPtr fpAPTK_OEMString(IntPtr zToolkit, string stringToEncode);
        private delegate int fpAPTK_ParseDataStream(IntPtr zToolkit, int pageNum, double scale, double DPI, float tX, float tY, 
                       string BGColor, string LineColor, string TextColor, string AltColor, string AltColor2, byte[] b,
                       int isOutine, float lineSt, float lineEnd, string interiorColor, string color, string opacity, int style, float width, 
                       string border, string dashInfo, string myData, string popupTitle, string popupMsg, int popupOpen, int printable);
        private delegate int fpAPTK_PrintMultilineText(IntPtr zToolkit, float x, float y, float w, float h, int alignH, int alignV, 
                       float indent, string text, string fontName, int size, int wFlag, float spc);
        private delegate int fpAPTK_PrintText(IntPtr zToolkit, float x, float y, string text, string fontName, int size, int wFlag);
        /// <summary>
        /// Passed by reference, so the field layout of ActiveCharPositionData must match the native
        /// structure exactly.
        /// </summary>
        private delegate int fpAPTK_SetEPMParams(IntPtr zToolkit, int action, ref ActiveCharPositionData pDataIncoming);
        private delegate void fpAPTK_SetHeaderGreyBar(IntPtr zToolkit, int pg, int done, string color, int coordMode);
        private delegate void fpAPTK_SetHeaderHLine(IntPtr zToolkit, int pg, int done, string color, int coordMode);
        private delegate void fpAPTK_SetHeaderMultilineText(IntPtr zToolkit, int pg, int done, int x, int y, int w, int h, int alignH, int alignV, int indent, string text, int size, int wFlag, double spc);
        private delegate void fpAPTK_SetHeaderText(IntPtr zToolkit, int pg, int done, string text, int size, int x, int y);
        private delegate void fpAPTK_SetHeaderVLine(IntPtr zToolkit, int pg, int done, string color, int coordMode);
        private delegate void fpAPTK_SetHeaderWPgNbr(IntPtr zToolkit, int pg, int done, int x, int y, int format, int size, int align);
        /// <summary>
        /// The byte array is pinned only while the call runs, so the library must copy the data
        /// before returning. len must not exceed the array length.
        /// </summary>
        private delegate int fpAPTK_SetImageMemory(IntPtr zToolkit, byte[] image, uint len);
        private delegate int fpAPTK_SetInputMemory(IntPtr zToolkit, byte[] memFile, uint len); 
        private delegate int fpAPTK_SetInfo(IntPtr zToolkit, string key, string info);
        private delegate void fpAPTK_SetMasterQuery(IntPtr zToolkit, int pageNum, float ulWidth, float ulHeight, float lrWidth, float lrHeight, string query, string color);
        private delegate int fpAPTK_SetOutputPageLabels(IntPtr zToolkit, int pageNumber, string style, int startNumber, string prefix);
        private delegate int fpAPTK_SetOutputArtBox(IntPtr zToolkit, int pg, float left, float bottom, float width, float height);
        private delegate int fpAPTK_SetOutputBleedBox(IntPtr zToolkit, int pg, float left, float bottom, float width, float height);
        private delegate int fpAPTK_SetOutputCropBox(IntPtr zToolkit, int pg, float left, float bottom, float width, float height);
        private delegate int fpAPTK_SetOutputMediaBox(IntPtr zToolkit, int pg, float left, float bottom, float width, float height);
        private delegate int fpAPTK_SetOutputSecurity(IntPtr zToolkit, string userp, string ownerp, int owner, int nnp, int encType);
        private delegate int fpAPTK_SetOutputSecurity128(IntPtr zToolkit, string userp, string ownerp, int owner, int nnp, int encType, int bitSize);
        private delegate int fpAPTK_SetOutputSecurityAES(IntPtr zToolkit, string userp, string ownerp, int owner, int nnp, int bitSize);
        private delegate int fpAPTK_SetPDFSecurity(IntPtr zToolkit, string inName, string userp, string ownerp, int owner, int nnp, int encType);
        private delegate int fpAPTK_ClearPDFSecurity(IntPtr zToolkit, string inName);
        private delegate int fpAPTK_SetOutputTrimBox(IntPtr zToolkit, int pg, float left, float bottom, float width, float height);
        private delegate int fpAPTK_SetPropertyDouble(IntPtr zToolkit, int action, double Value);
        private delegate int fpAPTK_SetPropertyFloat(IntPtr zToolkit, int action, float Value);
        private delegate int fpAPTK_SetPropertyFloat_Indexed(IntPtr zToolkit, int action, int Index, float Value);
        private delegate int fpAPTK_SetPropertyLong(IntPtr zToolkit, int action, int Value);
        private delegate int fpAPTK_SetPropertyLong_Indexed(IntPtr zToolkit, int action, int Index, int Value);
        private delegate int fpAPTK_SetPropertyShort(IntPtr zToolkit, int action, short Value);
        private delegate int fpAPTK_SetPropertyString(IntPtr zToolkit, int action, string Value);
        private delegate int fpAPTK_SetPropertyString_Indexed(IntPtr zToolkit, int action, int Index, string Value);
        private delegate int fpAPTK_SetPropertyVD(IntPtr zToolkit, int action, int count, IntPtr Value, long UNUSED);
        private delegate void fpAPTK_NewPage(IntPtr zToolkit, int pageNum);
        private delegate int fpAPTK_RestoreFile(IntPtr zToolkit, string fileName);
        private delegate int fpAPTK_OpenOutputFile(IntPtr zToolkit, string name);
        private delegate int fpAPTK_SetViewerPreferences(IntPtr zToolkit, bool doShow);
        private delegate int fpAPTK_SetXMLPropertyDouble(IntPtr zToolkit, int action, string key, double val);
        private delegate int fpAPTK_SetXMLPropertyLong(IntPtr zToolkit, int action, string key, int val);
        private delegate int fpAPTK_SetXMLPropertyFloat(IntPtr zToolkit, int action, string key, float val);
        private delegate int fpAPTK_SetXMLPropertyShort(IntPtr zToolkit, int action, string key, short val);
        private delegate int fpAPTK_SetXMLPropertyString(IntPtr zToolkit, int action, string key, string val);
        private delegate int fpAPTK_SetFormFieldProperty(IntPtr zToolkit, int action, int index, string key, string val);
        private delegate int fpAPTK_SignExistingField(IntPtr zToolkit, string fileSigned, string fileOut, string fieldName, string certpath, int encType);
        private delegate int fpAPTK_SignOutputFile(IntPtr zToolkit, string fileOut, int snum, string certpath, int encType);
        private delegate int fpAPTK_StitchPDF(IntPtr zToolkit, string nameIn);
        private delegate int fpAPTK_t2p_Convert(IntPtr zToolkit, string nameIn, string txtPath, string outPath, int font, int indent, int background, int outextent, float rowsPerPage, int b, float d);
        private delegate int fpAPTK_Text2PDFObject(IntPtr zToolkit, string nameIn, string color, string fontStyle, string marginState, int eLTextSz, ref IntPtr pObjTxt2PDF, int lineNo, int align);
        private delegate IntPtr fpAPTK_ToPDFDate(IntPtr zToolkit);
        private delegate int fpAPTK_VisiblySignFile(IntPtr zToolkit, string filePath, string fileOut, int snum, string certpath, float x, float y, float width, float height, int encType);
        private delegate IntPtr fpAPTK_XMLAsString(IntPtr zToolkit);
        private delegate int fpAPTK_SetTransparency(IntPtr zToolkit, double value, int type);

        private delegate IntPtr fpAPTK_Val_DecodePDFString(IntPtr zToolkit, IntPtr incoming);
        private delegate IntPtr fpAPTK_Dict_GetAttrVal(IntPtr zToolkit, IntPtr pDF, string pszKey, IntPtr aPDFVal, int OGETTOP,IntPtr aPTKTextStringEncodeEnum ); 
        private delegate IntPtr fpAPTK_Dict_GetName(IntPtr zToolkit, IntPtr pDF, int offset, ref IntPtr aPDFVal, IntPtr aPTKTextStringEncodeEnum);
        private delegate int fpAPTK_Dict_GetValue(IntPtr zToolkit, IntPtr pDF, string attrname, IntPtr aPDFVal, int mode, int txtEnc, string format, int key);
        private delegate IntPtr fpAPTK_Val_GetStreamCharsW(IntPtr zToolkit, IntPtr aPDFVal, IntPtr padLen, int nullTerminate);
        private delegate IntPtr fpAPTK_Val_GetStreamCharsB(IntPtr zToolkit, IntPtr aPDFVal, IntPtr pLen);
        private delegate IntPtr fpAPTK_Val_GetStringW(IntPtr zToolkit, IntPtr aPDFVal, IntPtr padLen, int nullTerminate);
        private delegate float fpAPTK_Val_GetFloatVal(IntPtr zToolkit, IntPtr aPDFVal);
        /// <summary>
        /// I1 passes the flag as a single byte. Without it, a bool would be marshaled as a 4-byte
        /// Win32 BOOL, as it is in fpAPTK_SetViewerPreferences.
        /// </summary>
        private delegate IntPtr fpAPTK_Val_New_String(IntPtr zToolkit, [MarshalAs(UnmanagedType.I1)] bool isAnsi, IntPtr StringToDecode);
        private delegate IntPtr fpAPTK_Val_New_Name(IntPtr zToolkit,[MarshalAs(UnmanagedType.I1)] bool isAnsi, IntPtr Name);
        private delegate IntPtr fpAPTK_Val_New_Integer(IntPtr zToolkit, int TheValue);
        private delegate IntPtr fpAPTK_Val_New_Float(IntPtr zToolkit, float TheValue);
        private delegate IntPtr fpAPTK_Val_New_Ref(IntPtr zToolkit, int TheValue);
        private delegate IntPtr fpAPTK_Val_New_Dict(IntPtr zToolkit);
        private delegate IntPtr fpAPTK_Val_New_Array(IntPtr zToolkit);
        private delegate void fpAPTK_Val_DeleteUnusedItem(IntPtr zToolkit, IntPtr objToDelete);
        private delegate int fpAPTK_Val_SetDictItem(IntPtr zToolkit, IntPtr dictionary, IntPtr keyName, IntPtr objVal);
        private delegate int fpAPTK_Val_DeleteDictItem(IntPtr zToolkit, IntPtr dictionary, IntPtr keyName, int bDelete, int filter, IntPtr[] list);
        private delegate int fpAPTK_Val_AppendToArray(IntPtr zToolkit, IntPtr array, IntPtr obj);

        private delegate void fpAPTK_InvokeXMPMethod(IntPtr zToolkit, int method, string key,int count);
        private delegate void fpAPTK_InvokeXMPMethod2(IntPtr zToolkit, int method, string key1, string key2, int count);
        private delegate IntPtr fpAPTK_InvokeXMPMethodGet(IntPtr zToolkit, int method, string key);
        private delegate IntPtr fpAPTK_InvokeXMPMethodGet1(IntPtr zToolkit, int method, string key, int index);
        private delegate IntPtr fpAPTK_InvokeXMPMethodGet2(IntPtr zToolkit, int method, string key, int index, int structFieldIndex);
        private delegate void fpAPTK_GetXMPFieldInfo(IntPtr zToolkit, int method, string key, ref int exists, ref int index, ref int hasSimpleQual, ref int count);

        private delegate int fpAPTK_GetBookmark(IntPtr zToolkit, int action, ref IntPtr t_APBookmark);
        private delegate int fpAPTK_DeleteBookmarks(IntPtr zToolkit, int action, int item);
        private delegate void fpAPTK_NewBookmark(IntPtr zToolkit, int action, string Title, int pageNum, int page, double x, double y, double zoom);
        private delegate void fpAPTK_SetBookmarksStyle(IntPtr zToolkit, int action, int Style);
        private delegate void fpAPTK_SetBookmarksColor(IntPtr zToolkit, int action, float r, float g, float b);
        private delegate int fpAPTK_SetBookmarkInternalLink(IntPtr zToolkit, int srcPage, int DestPage);
        private delegate int fpAPTK_SetBookmarkExternalLink(IntPtr zToolkit, string srcFileName, int newWindow, string DestFileName);
        private delegate int fpAPTK_SetBookmarkLaunch(IntPtr zToolkit, int newWindow, string command);
        private delegate int fpAPTK_SetBookmarkURL(IntPtr zToolkit, string url);
        #endregion

        #region Methods that load delegates

        /// <summary>
        /// Callback types handed to native code. A delegate passed as a callback must stay
        /// reachable for as long as the library may call it. Otherwise the garbage collector can
        /// collect it and leave the library holding a dangling function pointer. LPTStr means
        /// UTF-16 on Windows under .NET Framework.
        /// </summary>
        delegate int DeleteAnnotationsDelegateNoNulling(int preCount, int zero, [MarshalAs(UnmanagedType.LPTStr)] string s);
        /// <summary>
        /// Its string parameter has no MarshalAs, so it arrives as ANSI, unlike the LPTStr
        /// parameter above.
        /// </summary>
        delegate int MultiMergeDelegate(int aPNumOfArgs, String arrayPntr, uint uSize);
        /// <summary>
        /// Looks up an export once and caches it through the caller. A non-null incoming delegate
        /// is returned as is, so GetProcAddress runs only until the first success. When an export
        /// is missing, the name goes into LoadFailure and null is returned. Every caller must treat
        /// null as "function unavailable" and must not invoke it.
        /// </summary>
        [SecuritySafeCritical]
        private Delegate AcquireSingleDelegate(string functionName, Type delegateType, Delegate incoming)
        {
            if (incoming != null)
            {
                return incoming;
            }

            IntPtr fp = GetProcAddress(lib, functionName);
            if (fp == IntPtr.Zero)
            {
                LoadFailure = functionName;
                return null;
            }

            // The delegate type must match the export's real signature and calling convention. The
            // runtime cannot check this, and a mismatch corrupts the arguments or the stack
            // instead of throwing.
            return Marshal.GetDelegateForFunctionPointer(fp, delegateType);
        }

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
        
        private fpAPTK_Dict_GetAttrVal APTK_Dict_GetAttrVal { get; set; }
        private fpAPTK_Dict_GetName APTK_Dict_GetName { get; set; }
        private fpAPTK_Dict_GetValue APTK_Dict_GetValue { get; set; }
        private fpAPTK_Val_GetStreamCharsW APTK_Val_GetStreamCharsW { get; set; }
        private fpAPTK_Val_GetStreamCharsB APTK_Val_GetStreamCharsB { get; set; }
        private fpAPTK_Val_GetStringW APTK_Val_GetStringW { get; set; }
        private fpAPTK_Val_GetFloatVal APTK_Val_GetFloatVal { get; set; }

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

        private fpAPTK_InvokeXMPMethod APTK_InvokeXMPMethod { get; set; }
        private fpAPTK_InvokeXMPMethod2 APTK_InvokeXMPMethod2 { get; set; }
        private fpAPTK_InvokeXMPMethodGet APTK_InvokeXMPMethodGet { get; set; }
        private fpAPTK_InvokeXMPMethodGet1 APTK_InvokeXMPMethodGet1 { get; set; }
        private fpAPTK_InvokeXMPMethodGet2 APTK_InvokeXMPMethodGet2 { get; set; }
        private fpAPTK_GetXMPFieldInfo APTK_GetXMPFieldInfo { get; set; }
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
        
        internal IntPtr Int_APTK_Val_New_String(IntPtr zToolkit, bool isAnsi, string StringToDecode)
        {
            // The property is both the cache and the argument. The first call fills it, and later
            // calls pass the cached delegate back and skip the lookup. A missing export gives
            // IntPtr.Zero here, the same value a native failure would return, so LoadFailure is
            // how callers tell the two apart.
            if ((APTK_Val_New_String = (fpAPTK_Val_New_String)AcquireSingleDelegate("APTK_Val_New_String", typeof(fpAPTK_Val_New_String), APTK_Val_New_String)) == null)
            {
                return IntPtr.Zero;
            }
            // The text is copied into an unmanaged UTF-16 buffer whatever isAnsi says. The pointer
            // is valid only while the call runs, so the native side must copy what it needs before
            // returning. A null string becomes a zero pointer, and freeing a zero pointer does
            // nothing.
            IntPtr pD = Marshal.StringToHGlobalUni(StringToDecode);
            IntPtr retVal = APTK_Val_New_String(zToolkit, isAnsi, pD);
            // Freed as soon as the call returns, so the returned object must not point back into
            // this buffer.
            Marshal.FreeHGlobal(pD);
            return retVal;
        }

        /// <summary>
        /// Same buffer rule as Int_APTK_Val_New_String: the UTF-16 copy lives only for the length
        /// of the call.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Name(IntPtr zToolkit, bool isAnsi, string StringToDecode)
        {

            if ((APTK_Val_New_Name = (fpAPTK_Val_New_Name)AcquireSingleDelegate("APTK_Val_New_Name", typeof(fpAPTK_Val_New_Name), APTK_Val_New_Name)) == null)
            {
                return IntPtr.Zero;
            }
            IntPtr pD = Marshal.StringToHGlobalUni(StringToDecode);
            IntPtr retVal = APTK_Val_New_Name(zToolkit, isAnsi, pD);
            Marshal.FreeHGlobal(pD);
            return retVal;
        }

        /// <summary>
        /// Same cached-lookup pattern. IntPtr.Zero means either a missing export or a native
        /// failure, and LoadFailure tells them apart.
        /// </summary>
        internal IntPtr Int_APTK_Val_New_Integer(IntPtr zToolkit, int TheValue)
        {
            if ((APTK_Val_New_Integer = (fpAPTK_Val_New_Integer)AcquireSingleDelegate("APTK_Val_New_Integer", typeof(fpAPTK_Val_New_Integer), APTK_Val_New_Integer)) == null)
            {
                return IntPtr.Zero;
            }
            IntPtr retVal = APTK_Val_New_Integer(zToolkit, TheValue);
            return retVal;
        }

        internal IntPtr Int_APTK_Val_New_Float(IntPtr zToolkit, float TheValue)
        {
            if ((APTK_Val_New_Float = (fpAPTK_Val_New_Float)AcquireSingleDelegate("APTK_Val_New_Float", typeof(fpAPTK_Val_New_Float), APTK_Val_New_Float)) == null)
            {
                return IntPtr.Zero;
            }
            IntPtr retVal = APTK_Val_New_Float(zToolkit, TheValue);
            return retVal;
        }
        internal IntPtr Int_APTK_Val_New_Ref(IntPtr zToolkit, int TheValue)
        {
            if ((APTK_Val_New_Ref = (fpAPTK_Val_New_Ref)AcquireSingleDelegate("APTK_Val_New_Ref", typeof(fpAPTK_Val_New_Ref), APTK_Val_New_Ref)) == null)
            {
                return IntPtr.Zero;
            }
            IntPtr retVal = APTK_Val_New_Ref(zToolkit, TheValue);
            return retVal;
        }

        internal IntPtr Int_APTK_Val_New_Dict(IntPtr zToolkit)
        {
            if ((APTK_Val_New_Dict = (fpAPTK_Val_New_Dict)AcquireSingleDelegate("APTK_Val_New_Dict", typeof(fpAPTK_Val_New_Dict), APTK_Val_New_Dict)) == null)
            {
                return IntPtr.Zero;
            }
            IntPtr retVal = APTK_Val_New_Dict(zToolkit);
            return retVal;
        }
    }
}
