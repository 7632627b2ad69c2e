/*
 * Wraps native toolkit entry points. They read field and property values, manage annotations and
 * bookmarks, start the toolkit, and run file operations such as signing, linearizing, merging and
 * form or query setup. Each wrapper first resolves its delegate through AcquireSingleDelegate and
 * stores the result back in the delegate field of the same name. If that result is null it returns
 * zero, IntPtr.Zero or nothing. Otherwise it copies each string argument to unmanaged UTF-16
 * memory, calls the delegate, frees the copies and returns the native result unchanged.
 * Int_APTK_Initialize creates the toolkit and caches four handles that the public Get accessors
 * return, so it must run before those accessors are read.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

#pragma warning disable 1591, 1573, 419

namespace AlnoNo {
    internal partial class ToolkitWrapper: IDisposable {
        /// <summary>
        /// Looks up a field by name and instance number. The name is always copied as UTF-16,
        /// whatever isAnsi says; isAnsi is only forwarded to native code. A null fieldName becomes
        /// IntPtr.Zero. The copy is freed as soon as the call returns, so native code must not keep
        /// that pointer.
        /// </summary>
        internal IntPtr Int_APTK_GetFieldInfo(IntPtr zToolkit, bool isAnsi, string fieldName, short fieldInstance) {
            // AcquireSingleDelegate receives the current delegate, and its result overwrites the
            // field. A null result skips the native call and reports IntPtr.Zero, which a caller
            // cannot tell apart from a native call that itself returned zero.
            if ((APTK_GetFieldInfo = (fpAPTK_GetFieldInfo)AcquireSingleDelegate("APTK_GetFieldInfo", typeof(fpAPTK_GetFieldInfo), APTK_GetFieldInfo)) == null) {
                return IntPtr.Zero;
            }

            IntPtr sFieldName = Marshal.StringToHGlobalUni(fieldName);
            IntPtr retVal = APTK_GetFieldInfo(zToolkit, isAnsi, sFieldName, fieldInstance);
            Marshal.FreeHGlobal(sFieldName);
            return retVal;
        }

        /// <summary>
        /// Same lookup keyed on a numeric field ID instead of a name, so there is no string to copy
        /// and nothing to free.
        /// </summary>
        internal IntPtr Int_APTK_GetFieldInfoByID(IntPtr zToolkit, bool isAnsi, int fieldID) {
            if ((APTK_GetFieldInfoByID = (fpAPTK_GetFieldInfoByID)AcquireSingleDelegate("APTK_GetFieldInfoByID", typeof(fpAPTK_GetFieldInfoByID), APTK_GetFieldInfoByID)) == null) {
                return IntPtr.Zero;
            }

            return APTK_GetFieldInfoByID(zToolkit, isAnsi, fieldID);
        }

        /// <summary>
        /// Both form field wrappers take a short field number and pass the native pointer back
        /// untouched; nothing here reads or frees the memory it points to.
        /// </summary>
        internal IntPtr Int_APTK_GetFormFieldData(IntPtr zToolkit, short fieldNum) {
            if ((APTK_GetFormFieldData = (fpAPTK_GetFormFieldData)AcquireSingleDelegate("APTK_GetFormFieldData", typeof(fpAPTK_GetFormFieldData), APTK_GetFormFieldData)) == null) {
                return IntPtr.Zero;
            }

            return APTK_GetFormFieldData(zToolkit, fieldNum);
        }

        internal IntPtr Int_APTK_GetFormFieldName(IntPtr zToolkit, short fieldNum) {
            if ((APTK_GetFormFieldName = (fpAPTK_GetFormFieldName)AcquireSingleDelegate("APTK_GetFormFieldName", typeof(fpAPTK_GetFormFieldName), APTK_GetFormFieldName)) == null) {
                return IntPtr.Zero;
            }

            return APTK_GetFormFieldName(zToolkit, fieldNum);
        }

        /// <summary>
        /// wrapperName is copied only for the duration of the call; the returned object pointer
        /// comes straight from native code.
        /// </summary>
        internal IntPtr Int_APTK_GetNewXMLObject(IntPtr zToolkit, bool isAnsi, string wrapperName) {
            if ((APTK_GetNewXMLObject = (fpAPTK_GetNewXMLObject)AcquireSingleDelegate("APTK_GetNewXMLObject", typeof(fpAPTK_GetNewXMLObject), APTK_GetNewXMLObject)) == null) {
                return IntPtr.Zero;
            }

            IntPtr xmlWrapper = Marshal.StringToHGlobalUni(wrapperName);
            IntPtr retVal = APTK_GetNewXMLObject(zToolkit, isAnsi, xmlWrapper);
            Marshal.FreeHGlobal(xmlWrapper);
            return retVal;
        }

        internal IntPtr Int_APTK_GetOutputFileMemory(IntPtr zToolkit, out int t_Size) {
            if ((APTK_GetOutputFileMemory = (fpAPTK_GetOutputFileMemory)AcquireSingleDelegate("APTK_GetOutputFileMemory", typeof(fpAPTK_GetOutputFileMemory), APTK_GetOutputFileMemory)) == null) {
                // An out parameter must be assigned on every path, so this failure branch sets
                // t_Size to 0 and returns IntPtr.Zero with it.
                t_Size = 0; return IntPtr.Zero;
            }

            // On success both the pointer and t_Size come from native code; the wrapper neither
            // checks nor copies that memory.
            return APTK_GetOutputFileMemory(zToolkit, out t_Size);
        }

        /// <summary>
        /// Property getters select a property with propType on the object pointer zPointer. This
        /// one returns an int, and 0 when the entry point cannot be resolved.
        /// </summary>
        internal int Int_APTK_GetPropertyLong(IntPtr zToolkit, IntPtr zPointer, int propType) {
            if ((APTK_GetPropertyLong = (fpAPTK_GetPropertyLong)AcquireSingleDelegate("APTK_GetPropertyLong", typeof(fpAPTK_GetPropertyLong), APTK_GetPropertyLong)) == null) {
                return 0;
            }

            return APTK_GetPropertyLong(zToolkit, zPointer, propType);
        }

        /// <summary>
        /// nIndex is passed before propType. In the LL variant below, the extra int comes after
        /// propType, so keep the argument order straight when switching between them.
        /// </summary>
        internal int Int_APTK_GetPropertyLong_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, int propType) {
            if ((APTK_GetPropertyLong_Indexed = (fpAPTK_GetPropertyLong_Indexed)AcquireSingleDelegate("APTK_GetPropertyLong_Indexed", typeof(fpAPTK_GetPropertyLong_Indexed), APTK_GetPropertyLong_Indexed)) == null) {
                return 0;
            }

            return APTK_GetPropertyLong_Indexed(zToolkit, zPointer, nIndex, propType);
        }

        /// <summary>
        /// Passes a string with the property type and returns the native int; the string copy is
        /// freed after the call returns.
        /// </summary>
        internal int Int_APTK_GetPropertyLS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string stringValue) {
            if ((APTK_GetPropertyLS = (fpAPTK_GetPropertyLS)AcquireSingleDelegate("APTK_GetPropertyLS", typeof(fpAPTK_GetPropertyLS), APTK_GetPropertyLS)) == null) {
                return 0;
            }

            IntPtr sString = Marshal.StringToHGlobalUni(stringValue);
            int retVal = APTK_GetPropertyLS(zToolkit, isAnsi, zPointer, propType, sString);
            Marshal.FreeHGlobal(sString);
            return retVal;
        }

        /// <summary>
        /// Both the extra argument and the result are IntPtr, so they keep pointer width in 32-bit
        /// and 64-bit processes; failure returns IntPtr.Zero.
        /// </summary>
        internal IntPtr Int_APTK_GetPropertyLSizeT(IntPtr zToolkit, IntPtr zPointer, int propType, IntPtr intValue) {
            if ((APTK_GetPropertyLSizeT = (fpAPTK_GetPropertyLSizeT)AcquireSingleDelegate("APTK_GetPropertyLSizeT", typeof(fpAPTK_GetPropertyLSizeT), APTK_GetPropertyLSizeT)) == null) {
                return IntPtr.Zero;
            }

            return APTK_GetPropertyLSizeT(zToolkit, zPointer, propType, intValue);
        }

        /// <summary>
        /// Int-in, int-out property call; intValue is passed after propType.
        /// </summary>
        internal int Int_APTK_GetPropertyLL(IntPtr zToolkit, IntPtr zPointer, int propType, int intValue) {
            if ((APTK_GetPropertyLL = (fpAPTK_GetPropertyLL)AcquireSingleDelegate("APTK_GetPropertyLL", typeof(fpAPTK_GetPropertyLL), APTK_GetPropertyLL)) == null) {
                return 0;
            }

            return APTK_GetPropertyLL(zToolkit, zPointer, propType, intValue);
        }

        /// <summary>
        /// Passes a file name, a float rectangle given as X, Y, Width and Height, and the
        /// persistRatio flag. The floats go through as given, with no check of size or sign here.
        /// </summary>
        internal int Int_APTK_GetPropertyLSFFFFL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string fileName, float X, float Y, float Width, float Height, bool persistRatio) {
            if ((APTK_GetPropertyLSFFFFL = (fpAPTK_GetPropertyLSFFFFL)AcquireSingleDelegate("APTK_GetPropertyLSFFFFL", typeof(fpAPTK_GetPropertyLSFFFFL), APTK_GetPropertyLSFFFFL)) == null) {
                return 0;
            }

            IntPtr sFileName = Marshal.StringToHGlobalUni(fileName);
            int retVal = APTK_GetPropertyLSFFFFL(zToolkit, isAnsi, zPointer, propType, sFileName, X, Y, Width, Height, persistRatio);
            Marshal.FreeHGlobal(sFileName);
            return retVal;
        }

        /// <summary>
        /// Same as the previous wrapper apart from the trailing PageNumber argument, which is
        /// forwarded without a range check.
        /// </summary>
        internal int Int_APTK_GetPropertyLSFFFFLL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string fileName, float X, float Y, float Width, float Height, bool persistRatio, int PageNumber) {
            if ((APTK_GetPropertyLSFFFFLL = (fpAPTK_GetPropertyLSFFFFLL)AcquireSingleDelegate("APTK_GetPropertyLSFFFFLL", typeof(fpAPTK_GetPropertyLSFFFFLL), APTK_GetPropertyLSFFFFLL)) == null) {
                return 0;
            }

            IntPtr sFileName = Marshal.StringToHGlobalUni(fileName);
            int retVal = APTK_GetPropertyLSFFFFLL(zToolkit, isAnsi, zPointer, propType, sFileName, X, Y, Width, Height, persistRatio, PageNumber);
            Marshal.FreeHGlobal(sFileName);
            return retVal;
        }

        /// <summary>
        /// Both optional long flags default to 0 and are narrowed with (int) before the call. Under
        /// C#'s default unchecked conversion only the low 32 bits survive, so 1 arrives as 1, and
        /// 4294967297 also arrives as 1.
        /// </summary>
        internal int Int_APTK_GetPropertyLSS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string imageFileName, string outputFileName, long bIgnoreOrientation = 0, long bIgnoreCompression = 0) {
            if ((APTK_GetPropertyLSS = (fpAPTK_GetPropertyLSS)AcquireSingleDelegate("APTK_GetPropertyLSS", typeof(fpAPTK_GetPropertyLSS), APTK_GetPropertyLSS)) == null) {
                return 0;
            }

            // Two strings are copied before the call, and both copies are freed after it.
            IntPtr sImageFileName = Marshal.StringToHGlobalUni(imageFileName);
            IntPtr sOutputFileName = Marshal.StringToHGlobalUni(outputFileName);
            int retVal = APTK_GetPropertyLSS(zToolkit, isAnsi, zPointer, propType, sImageFileName, sOutputFileName, (int)bIgnoreOrientation, (int)bIgnoreCompression);
            Marshal.FreeHGlobal(sImageFileName);
            Marshal.FreeHGlobal(sOutputFileName);
            return retVal;
        }

        /// <summary>
        /// String-in, pointer-out variant; the returned IntPtr is handed back as is.
        /// </summary>
        internal IntPtr Int_APTK_GetPropertySS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string stringValue) {
            if ((APTK_GetPropertySS = (fpAPTK_GetPropertySS)AcquireSingleDelegate("APTK_GetPropertySS", typeof(fpAPTK_GetPropertySS), APTK_GetPropertySS)) == null) {
                return IntPtr.Zero;
            }

            IntPtr sString = Marshal.StringToHGlobalUni(stringValue);
            IntPtr retVal = APTK_GetPropertySS(zToolkit, isAnsi, zPointer, propType, sString);
            Marshal.FreeHGlobal(sString);
            return retVal;
        }

        /// <summary>
        /// Takes an annotation manager handle rather than the toolkit handle; Int_APTK_Initialize
        /// caches one that GetAnnotManager returns. No isAnsi flag reaches this entry point, and
        /// the name is still copied as UTF-16.
        /// </summary>
        internal IntPtr Int_APTK_GetAnnotation(IntPtr zAnnotManager, string sName, int propType, int nPage, int nId) {
            if ((APTK_GetAnnotation = (fpAPTK_GetAnnotation)AcquireSingleDelegate("APTK_GetAnnotation", typeof(fpAPTK_GetAnnotation), APTK_GetAnnotation)) == null) {
                return IntPtr.Zero;
            }

            IntPtr sName_ = Marshal.StringToHGlobalUni(sName);
            IntPtr retVal = APTK_GetAnnotation(zAnnotManager, sName_, propType, nPage, nId);
            Marshal.FreeHGlobal(sName_);
            return retVal;
        }

        /// <summary>
        /// Deleting and loading annotations share one shape: a key selector nKey, a string value
        /// and a page number. Each is forwarded as given, and the native int comes back unchanged.
        /// </summary>
        internal int Int_APTK_DeleteAnnotations(IntPtr zToolkit, bool isAnsi, int nKey, string sValue, int nPage) {
            if ((APTK_DeleteAnnotations = (fpAPTK_DeleteAnnotations)AcquireSingleDelegate("APTK_DeleteAnnotations", typeof(fpAPTK_DeleteAnnotations), APTK_DeleteAnnotations)) == null) {
                return 0;
            }

            IntPtr sValue_ = Marshal.StringToHGlobalUni(sValue);
            int retVal = APTK_DeleteAnnotations(zToolkit, isAnsi, nKey, sValue_, nPage);
            Marshal.FreeHGlobal(sValue_);
            return retVal;
        }

        /// <summary>
        /// Mirrors the delete wrapper above argument for argument; only the entry point differs.
        /// </summary>
        internal int Int_APTK_LoadAnnotations(IntPtr zToolkit, bool isAnsi, int nKey, string sValue, int nPage) {
            if ((APTK_LoadAnnotations = (fpAPTK_LoadAnnotations)AcquireSingleDelegate("APTK_LoadAnnotations", typeof(fpAPTK_LoadAnnotations), APTK_LoadAnnotations)) == null) {
                return 0;
            }

            IntPtr sValue_ = Marshal.StringToHGlobalUni(sValue);
            int retVal = APTK_LoadAnnotations(zToolkit, isAnsi, nKey, sValue_, nPage);
            Marshal.FreeHGlobal(sValue_);
            return retVal;
        }
        /// <summary>
        /// Searches starting from zStartBookmark under the given bookmark manager. The third native
        /// argument is always the literal false, so callers cannot set it.
        /// </summary>
        internal IntPtr Int_APTK_GetBookmark(IntPtr zBookmarkManager, IntPtr zStartBookmark, string sTitle, int propType, int nId) {
            if ((APTK_GetBookmark = (fpAPTK_GetBookmark)AcquireSingleDelegate("APTK_GetBookmark", typeof(fpAPTK_GetBookmark), APTK_GetBookmark)) == null) {
                return IntPtr.Zero;
            }

            IntPtr sTitle_ = Marshal.StringToHGlobalUni(sTitle);
            IntPtr retVal = APTK_GetBookmark(zBookmarkManager, zStartBookmark, false, sTitle_, propType, nId);
            Marshal.FreeHGlobal(sTitle_);
            return retVal;
        }

        /// <summary>
        /// Unlike the other bookmark wrappers, this one takes the toolkit handle and an isAnsi flag
        /// instead of a manager handle.
        /// </summary>
        internal int Int_APTK_DeleteBookmarks(IntPtr zToolkit, bool isAnsi, int nKey, string sValue) {
            if ((APTK_DeleteBookmarks = (fpAPTK_DeleteBookmarks)AcquireSingleDelegate("APTK_DeleteBookmarks", typeof(fpAPTK_DeleteBookmarks), APTK_DeleteBookmarks)) == null) {
                return 0;
            }

            IntPtr sValue_ = Marshal.StringToHGlobalUni(sValue);
            int retVal = APTK_DeleteBookmarks(zToolkit, isAnsi, nKey, sValue_);
            Marshal.FreeHGlobal(sValue_);
            return retVal;
        }

        /// <summary>
        /// Creates a bookmark relative to zBookmark. The third native argument is fixed to false
        /// here too. The color is copied before the title, but the call passes the title first, and
        /// both copies are freed once it returns.
        /// </summary>
        internal IntPtr Int_APTK_NewBookmark(IntPtr zBookmarkManager, IntPtr zBookmark, string sTitle, string sColor, int t_Style, int t_Property) {
            if ((APTK_NewBookmark = (fpAPTK_NewBookmark)AcquireSingleDelegate("APTK_NewBookmark", typeof(fpAPTK_NewBookmark), APTK_NewBookmark)) == null) {
                return IntPtr.Zero;
            }

            IntPtr sColor_ = Marshal.StringToHGlobalUni(sColor);
            IntPtr sTitle_ = Marshal.StringToHGlobalUni(sTitle);
            IntPtr retVal = APTK_NewBookmark(zBookmarkManager, zBookmark, false, sTitle_, sColor_, t_Style, t_Property);
            Marshal.FreeHGlobal(sColor_);
            Marshal.FreeHGlobal(sTitle_);
            return retVal;
        }

        /// <summary>
        /// Setters return nothing, so a missing entry point is silent: the method returns without
        /// calling native code and the bookmark is left as it was.
        /// </summary>
        internal void Int_APTK_SetBookmarksStyle(IntPtr zBookmarkManager, IntPtr zBookmark, int t_Style) {
            if ((APTK_SetBookmarksStyle = (fpAPTK_SetBookmarksStyle)AcquireSingleDelegate("APTK_SetBookmarksStyle", typeof(fpAPTK_SetBookmarksStyle), APTK_SetBookmarksStyle)) == null) {
                return;
            }

            APTK_SetBookmarksStyle(zBookmarkManager, zBookmark, t_Style);
        }

        /// <summary>
        /// The color string exists in unmanaged memory only for the duration of the call.
        /// </summary>
        internal void Int_APTK_SetBookmarksColor(IntPtr zBookmarkManager, IntPtr zBookmark, string sColor) {
            if ((APTK_SetBookmarksColor = (fpAPTK_SetBookmarksColor)AcquireSingleDelegate("APTK_SetBookmarksColor", typeof(fpAPTK_SetBookmarksColor), APTK_SetBookmarksColor)) == null) {
                return;
            }

            IntPtr sColor_ = Marshal.StringToHGlobalUni(sColor);
            APTK_SetBookmarksColor(zBookmarkManager, zBookmark, sColor_);
            Marshal.FreeHGlobal(sColor_);
        }
        /// <summary>
        /// Points the bookmark at a page within the document through DestPage plus the integer pair
        /// LLX and LLY; there are no strings, so nothing is allocated.
        /// </summary>
        internal void Int_APTK_SetBookmarkInternalLink(IntPtr zBookmark, int DestPage, int LLX, int LLY) {
            if ((APTK_SetBookmarkInternalLink = (fpAPTK_SetBookmarkInternalLink)AcquireSingleDelegate("APTK_SetBookmarkInternalLink", typeof(fpAPTK_SetBookmarkInternalLink), APTK_SetBookmarkInternalLink)) == null) {
                return;
            }

            APTK_SetBookmarkInternalLink(zBookmark, DestPage, LLX, LLY);
        }

        /// <summary>
        /// Adds a target file name to the same page and LLX, LLY arguments used by the internal
        /// link setter.
        /// </summary>
        internal void Int_APTK_SetBookmarkExternalLink(IntPtr zBookmark, string FileName, int DestPage, int LLX, int LLY) {
            if ((APTK_SetBookmarkExternalLink = (fpAPTK_SetBookmarkExternalLink)AcquireSingleDelegate("APTK_SetBookmarkExternalLink", typeof(fpAPTK_SetBookmarkExternalLink), APTK_SetBookmarkExternalLink)) == null) {
                return;
            }

            IntPtr sFileName = Marshal.StringToHGlobalUni(FileName);
            APTK_SetBookmarkExternalLink(zBookmark, sFileName, DestPage, LLX, LLY);
            Marshal.FreeHGlobal(sFileName);
        }

        /// <summary>
        /// Copies the command string for the call and frees it once the call returns.
        /// </summary>
        internal void Int_APTK_SetBookmarkLaunch(IntPtr zBookmark, string CommandName) {
            if ((APTK_SetBookmarkLaunch = (fpAPTK_SetBookmarkLaunch)AcquireSingleDelegate("APTK_SetBookmarkLaunch", typeof(fpAPTK_SetBookmarkLaunch), APTK_SetBookmarkLaunch)) == null) {
                return;
            }

            IntPtr sCommandName = Marshal.StringToHGlobalUni(CommandName);
            APTK_SetBookmarkLaunch(zBookmark, sCommandName);
            Marshal.FreeHGlobal(sCommandName);
        }

        /// <summary>
        /// Same pattern as the launch setter, with the URL as the only string.
        /// </summary>
        internal void Int_APTK_SetBookmarkURL(IntPtr zBookmark, string URL) {
            if ((APTK_SetBookmarkURL = (fpAPTK_SetBookmarkURL)AcquireSingleDelegate("APTK_SetBookmarkURL", typeof(fpAPTK_SetBookmarkURL), APTK_SetBookmarkURL)) == null) {
                return;
            }

            IntPtr sURL = Marshal.StringToHGlobalUni(URL);
            APTK_SetBookmarkURL(zBookmark, sURL);
            Marshal.FreeHGlobal(sURL);
        }

        /// <summary>
        /// Returns the native string pointer without converting it; turning it into a managed
        /// string is up to the caller.
        /// </summary>
        internal IntPtr Int_APTK_GetPropertyString(IntPtr zToolkit, IntPtr zObjectPointer, int propType) {
            if ((APTK_GetPropertyString = (fpAPTK_GetPropertyString)AcquireSingleDelegate("APTK_GetPropertyString", typeof(fpAPTK_GetPropertyString), APTK_GetPropertyString)) == null) {
                return IntPtr.Zero;
            }

            return APTK_GetPropertyString(zToolkit, zObjectPointer, propType);
        }

        /// <summary>
        /// Like the indexed int getter, index is passed before propType.
        /// </summary>
        internal IntPtr Int_APTK_GetPropertyString_Indexed(IntPtr zToolkit, IntPtr zObjectPointer, int index, int propType) {
            if ((APTK_GetPropertyString_Indexed = (fpAPTK_GetPropertyString_Indexed)AcquireSingleDelegate("APTK_GetPropertyString_Indexed", typeof(fpAPTK_GetPropertyString_Indexed), APTK_GetPropertyString_Indexed)) == null) {
                return IntPtr.Zero;
            }

            return APTK_GetPropertyString_Indexed(zToolkit, zObjectPointer, index, propType);
        }

        /// <summary>
        /// Forwards an empty string as DllPath to the overload below.
        /// </summary>
        internal IntPtr Int_APTK_Initialize() {
            return Int_APTK_Initialize("");
        }

        /// <summary>
        /// Creates the toolkit and then caches four handles taken from it. The returned toolkit
        /// pointer is not checked for IntPtr.Zero before the handle getters are called with it.
        /// </summary>
        internal IntPtr Int_APTK_Initialize(string DllPath) {
            if ((APTK_Initialize = (fpAPTK_Initialize)AcquireSingleDelegate("APTK_Initialize", typeof(fpAPTK_Initialize), APTK_Initialize)) == null) {
                return IntPtr.Zero;
            }

            // The path copy is freed as soon as APTK_Initialize returns, before any handle
            // lookups.
            IntPtr XMPDLLPath = Marshal.StringToHGlobalUni(DllPath);
            IntPtr result = APTK_Initialize(XMPDLLPath);
            Marshal.FreeHGlobal(XMPDLLPath);

            // Each of the next four blocks resolves a getter and stores its handle for result. If
            // a getter cannot be resolved, the method returns IntPtr.Zero at that point. Handles
            // stored by earlier blocks then stay set, later fields keep their previous values, and
            // the pointer in result is not returned.
            if ((APTK_GetXMPManager = (fpAPTK_GetXMPManager)AcquireSingleDelegate("APTK_GetXMPManager", typeof(fpAPTK_GetXMPManager), APTK_GetXMPManager)) == null) {
                return IntPtr.Zero;
            }
            t_APXMPManager = APTK_GetXMPManager(result);

            if ((APTK_GetInitialViewInfo = (fpAPTK_GetInitialViewInfo)AcquireSingleDelegate("APTK_GetInitialViewInfo", typeof(fpAPTK_GetInitialViewInfo), APTK_GetInitialViewInfo)) == null) {
                return IntPtr.Zero;
            }
            t_APInitialViewInfo = APTK_GetInitialViewInfo(result);

            if ((APTK_GetAnnotManager = (fpAPTK_GetAnnotManager)AcquireSingleDelegate("APTK_GetAnnotManager", typeof(fpAPTK_GetAnnotManager), APTK_GetAnnotManager)) == null) {
                return IntPtr.Zero;
            }
            t_APAnnotManager = APTK_GetAnnotManager(result);

            if ((APTK_GetBookmarkManager = (fpAPTK_GetBookmarkManager)AcquireSingleDelegate("APTK_GetBookmarkManager", typeof(fpAPTK_GetBookmarkManager), APTK_GetBookmarkManager)) == null) {
                return IntPtr.Zero;
            }
            t_APBookmarkManager = APTK_GetBookmarkManager(result);

            // Reaching this line means all four handle fields were refreshed from this result.
            return result;
        }

        /// <summary>
        /// The four accessors return the handles stored by the last Int_APTK_Initialize run,
        /// without re-fetching them. After a failed initialization, some may still hold values from
        /// an earlier run.
        /// </summary>
        public IntPtr GetXMPManager() {
            return t_APXMPManager;
        }

        public IntPtr GetInitialViewInfo() {
            return t_APInitialViewInfo;
        }

        public IntPtr GetAnnotManager() {
            return t_APAnnotManager;
        }

        public IntPtr GetBookmarkManager() {
            return t_APBookmarkManager;
        }

        /// <summary>
        /// All five strings are copied before the single native call and freed after it; sigNumber
        /// and encoding pass through as plain ints.
        /// </summary>
        internal int Int_APTK_InvisiblySignFile(IntPtr zToolkit, bool isAnsi, int sigNumber, string inputFileName, string outputFileName, string location, string reason, string contactInfo, int encoding) {
            if ((APTK_InvisiblySignFile = (fpAPTK_InvisiblySignFile)AcquireSingleDelegate("APTK_InvisiblySignFile", typeof(fpAPTK_InvisiblySignFile), APTK_InvisiblySignFile)) == null) {
                return 0;
            }

            IntPtr sInputFileName = Marshal.StringToHGlobalUni(inputFileName);
            IntPtr sOutputFileName = Marshal.StringToHGlobalUni(outputFileName);
            IntPtr sLocation = Marshal.StringToHGlobalUni(location);
            IntPtr sReason = Marshal.StringToHGlobalUni(reason);
            IntPtr sContactInfo = Marshal.StringToHGlobalUni(contactInfo);
            int retVal = APTK_InvisiblySignFile(zToolkit, isAnsi, sigNumber, sInputFileName, sOutputFileName, sLocation, sReason, sContactInfo, encoding);
            Marshal.FreeHGlobal(sInputFileName);
            Marshal.FreeHGlobal(sOutputFileName);
            Marshal.FreeHGlobal(sLocation);
            Marshal.FreeHGlobal(sReason);
            Marshal.FreeHGlobal(sContactInfo);
            return retVal;
        }

        /// <summary>
        /// The input name, output name and password are each copied to unmanaged memory for the
        /// call and freed right after.
        /// </summary>
        internal int Int_APTK_LinearizeFile(IntPtr zToolkit, bool isAnsi, string inputFileName, string outputFileName, string userPassword) {
            if ((APTK_LinearizeFile = (fpAPTK_LinearizeFile)AcquireSingleDelegate("APTK_LinearizeFile", typeof(fpAPTK_LinearizeFile), APTK_LinearizeFile)) == null) {
                return 0;
            }

            IntPtr sInputFileName = Marshal.StringToHGlobalUni(inputFileName);
            IntPtr sOutputFileName = Marshal.StringToHGlobalUni(outputFileName);
            IntPtr sUserPassword = Marshal.StringToHGlobalUni(userPassword);
            int retVal = APTK_LinearizeFile(zToolkit, isAnsi, sInputFileName, sOutputFileName, sUserPassword);
            Marshal.FreeHGlobal(sInputFileName);
            Marshal.FreeHGlobal(sOutputFileName);
            Marshal.FreeHGlobal(sUserPassword);
            return retVal;
        }

        /// <summary>
        /// startPage and lastPage are forwarded as given, with no range check in this method.
        /// </summary>
        internal int Int_APTK_MergeFile(IntPtr zToolkit, bool isAnsi, string fileName, int startPage, int lastPage) {
            if ((APTK_MergeFile = (fpAPTK_MergeFile)AcquireSingleDelegate("APTK_MergeFile", typeof(fpAPTK_MergeFile), APTK_MergeFile)) == null) {
                return 0;
            }

            IntPtr sFileName = Marshal.StringToHGlobalUni(fileName);
            int retVal = APTK_MergeFile(zToolkit, isAnsi, sFileName, startPage, lastPage);
            Marshal.FreeHGlobal(sFileName);
            return retVal;
        }

        /// <summary>
        /// Forwards only the toolkit handle and the isAnsi flag; there is no per-call data to copy.
        /// </summary>
        internal int Int_APTK_MultiMerge(IntPtr zToolkit, bool isAnsi) {
            if ((APTK_MultiMerge = (fpAPTK_MultiMerge)AcquireSingleDelegate("APTK_MultiMerge", typeof(fpAPTK_MultiMerge), APTK_MultiMerge)) == null) {
                return 0;
            }

            return APTK_MultiMerge(zToolkit, isAnsi);
        }

        /// <summary>
        /// XMLData and DefaultSeparator are the only strings; Options, DefaultFlag and StreamType
        /// go through as ints.
        /// </summary>
        internal int Int_APTK_SetFormStream(IntPtr zToolkit, bool isAnsi, string XMLData, int Options, int DefaultFlag, string DefaultSeparator, int StreamType) {
            if ((APTK_SetFormStream = (fpAPTK_SetFormStream)AcquireSingleDelegate("APTK_SetFormStream", typeof(fpAPTK_SetFormStream), APTK_SetFormStream)) == null) {
                return 0;
            }

            IntPtr sXMLData = Marshal.StringToHGlobalUni(XMLData);
            IntPtr sDefaultSeparator = Marshal.StringToHGlobalUni(DefaultSeparator);
            int retVal = APTK_SetFormStream(zToolkit, isAnsi, sXMLData, Options, DefaultFlag, sDefaultSeparator, StreamType);
            Marshal.FreeHGlobal(sXMLData);
            Marshal.FreeHGlobal(sDefaultSeparator);
            return retVal;
        }

        /// <summary>
        /// Copies four strings (connection, user ID, password and query) and frees them around the
        /// call. In the native argument list, options sits between the password and the query.
        /// </summary>
        internal int Int_APTK_SetMasterQuery(IntPtr zToolkit, bool isAnsi, string connectionString, string userID, string password, int options, string queryString) {
            if ((APTK_SetMasterQuery = (fpAPTK_SetMasterQuery)AcquireSingleDelegate("APTK_SetMasterQuery", typeof(fpAPTK_SetMasterQuery), APTK_SetMasterQuery)) == null) {
                return 0;
            }

            IntPtr sConnectionString = Marshal.StringToHGlobalUni(connectionString);
            IntPtr sUserID = Marshal.StringToHGlobalUni(userID);
            IntPtr sPassword = Marshal.StringToHGlobalUni(password);
            IntPtr sQueryString = Marshal.StringToHGlobalUni(queryString);
            int retVal = APTK_SetMasterQuery(zToolkit, isAnsi, sConnectionString, sUserID, sPassword, options, sQueryString);
            Marshal.FreeHGlobal(sConnectionString);
            Marshal.FreeHGlobal(sUserID);
            Marshal.FreeHGlobal(sPassword);
            Marshal.FreeHGlobal(sQueryString);
            return retVal;
        }

        /// <summary>
        /// Takes a second object pointer besides the toolkit handle and returns the native int
        /// unchanged; 0 when the entry point cannot be resolved.
        /// </summary>
        internal int Int_APTK_t2p_Convert(IntPtr zToolkit, IntPtr zPointer) {
            if ((APTK_t2p_Convert = (fpAPTK_t2p_Convert)AcquireSingleDelegate("APTK_t2p_Convert", typeof(fpAPTK_t2p_Convert), APTK_t2p_Convert)) == null) {
                return 0;
            }

            return APTK_t2p_Convert(zToolkit, zPointer);
        }

        /// <summary>
        /// Returns an object pointer obtained from the toolkit, or IntPtr.Zero when the entry point
        /// cannot be resolved.
        /// </summary>
        internal IntPtr Int_APTK_Text2PDFObject(IntPtr zToolkit) {
            if ((APTK_Text2PDFObject = (fpAPTK_Text2PDFObject)AcquireSingleDelegate("APTK_Text2PDFObject", typeof(fpAPTK_Text2PDFObject), APTK_Text2PDFObject)) == null) {
                return IntPtr.Zero;
            }

            return APTK_Text2PDFObject(zToolkit);
        }

        /// <summary>
        /// inDate reaches the delegate as a DateTime with no conversion in this method; how it
        /// crosses to native code depends on how the delegate type is declared.
        /// </summary>
        internal IntPtr Int_APTK_ToPDFDate(IntPtr zToolkit, DateTime inDate) {
            if ((APTK_ToPDFDate = (fpAPTK_ToPDFDate)AcquireSingleDelegate("APTK_ToPDFDate", typeof(fpAPTK_ToPDFDate), APTK_ToPDFDate)) == null) {
                return IntPtr.Zero;
            }

            return APTK_ToPDFDate(zToolkit, inDate);
        }
    }
}
