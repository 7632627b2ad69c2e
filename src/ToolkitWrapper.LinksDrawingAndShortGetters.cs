/*
 * These methods are thin wrappers around functions in the native toolkit. Each wrapper looks up
 * its native function by export name through AcquireSingleDelegate and stores the result in the
 * field of the same name. If the lookup gives null, the wrapper returns 0, IntPtr.Zero or nothing,
 * and native code is never entered. String arguments are copied into unmanaged memory with
 * StringToHGlobalUni, passed as pointers, and freed right after the native call returns. The group
 * covers visible signing, property calls, links and bookmarks, annotation and popup handling,
 * drawing, header decoration and releasing native memory.
 */
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace AlnoNo {
	#region Toolkit Wrapper Class
	internal partial class ToolkitWrapper : IDisposable {
		#region Delegated Methods
		/// <summary>
		/// Signs a file with a visible appearance. The eight string arguments become UTF-16
		/// pointers. The numeric placement values (LLX, LLY, Width, Height, pageNr) pass through
		/// unchanged as floats and an int.
		/// </summary>
		internal int Int_APTK_VisiblySignFile(IntPtr zToolkit, bool isAnsi, int sigNumber, string fileName, string outFileName, string location, string reason, string contactInfo, string appearanceInfo, int t_Flags, string altText, string altTextFont, float altTextFontSize, float LLX, float LLY, float Width, float Height, int pageNr, int encoding) {
			// Every method repeats this pattern. It passes the export name, the delegate type and
			// the field's current value to AcquireSingleDelegate, then stores the result back into
			// the field. A null result means the export could not be bound. In that case 0 is
			// returned and none of the strings below are allocated, so nothing leaks on that path.
			if ((APTK_VisiblySignFile = (fpAPTK_VisiblySignFile)(AcquireSingleDelegate("APTK_VisiblySignFile", typeof(fpAPTK_VisiblySignFile), APTK_VisiblySignFile)))==null) return 0;
			// StringToHGlobalUni gives IntPtr.Zero for a null string, so a null argument reaches
			// native code as a null pointer and not as an empty string.
			IntPtr p_FileName = Marshal.StringToHGlobalUni(fileName);
			IntPtr p_OutFileName = Marshal.StringToHGlobalUni(outFileName);
			IntPtr p_Location = Marshal.StringToHGlobalUni(location);
			IntPtr p_Reason = Marshal.StringToHGlobalUni(reason);
			IntPtr p_ContactInfo = Marshal.StringToHGlobalUni(contactInfo);
			IntPtr p_AppearanceInfo = Marshal.StringToHGlobalUni(appearanceInfo);
			IntPtr p_AltText = Marshal.StringToHGlobalUni(altText);
			IntPtr p_AltTextFont = Marshal.StringToHGlobalUni(altTextFont);
			// The isAnsi flag goes through unchanged, even though every string here was marshaled
			// as UTF-16. The pointers stay valid only until the FreeHGlobal calls that follow.
			int retVal = APTK_VisiblySignFile(zToolkit, isAnsi, sigNumber, p_FileName, p_OutFileName, p_Location, p_Reason, p_ContactInfo, p_AppearanceInfo, t_Flags, p_AltText, p_AltTextFont, altTextFontSize, LLX, LLY, Width, Height, pageNr, encoding);
			// Each buffer is freed right after the call returns, so the native side must not keep
			// these pointers. Freeing a pointer that is IntPtr.Zero (from a null string) does
			// nothing.
			Marshal.FreeHGlobal(p_FileName);
			Marshal.FreeHGlobal(p_OutFileName);
			Marshal.FreeHGlobal(p_Location);
			Marshal.FreeHGlobal(p_Reason);
			Marshal.FreeHGlobal(p_ContactInfo);
			Marshal.FreeHGlobal(p_AppearanceInfo);
			Marshal.FreeHGlobal(p_AltText);
			Marshal.FreeHGlobal(p_AltTextFont);
			return retVal;
		}

		/// <summary>
		/// Takes no strings and so does no allocation. Returns the native short as is, or 0 when
		/// the export cannot be bound.
		/// </summary>
		internal short Int_APTK_GetInputPageRotation(IntPtr zToolkit, int PageNumber) {
			if ((APTK_GetInputPageRotation = (fpAPTK_GetInputPageRotation)(AcquireSingleDelegate("APTK_GetInputPageRotation", typeof(fpAPTK_GetInputPageRotation), APTK_GetInputPageRotation)))==null) return 0;
			return APTK_GetInputPageRotation(zToolkit, PageNumber);
		}

		/// <summary>
		/// Copies stringValue to unmanaged memory for the call and frees it before returning the
		/// native short. It returns 0 when unbound.
		/// </summary>
		internal short Int_APTK_GetPropertyIS(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string stringValue) {
			if ((APTK_GetPropertyIS = (fpAPTK_GetPropertyIS)(AcquireSingleDelegate("APTK_GetPropertyIS", typeof(fpAPTK_GetPropertyIS), APTK_GetPropertyIS)))==null) return 0;
			IntPtr p_StringValue = Marshal.StringToHGlobalUni(stringValue);
			short retVal = APTK_GetPropertyIS(zToolkit, isAnsi, zPointer, propType, p_StringValue);
			Marshal.FreeHGlobal(p_StringValue);
			return retVal;
		}

		/// <summary>
		/// Same flow as Int_APTK_GetPropertyIS, with an extra float passed by value after the
		/// string.
		/// </summary>
		internal short Int_APTK_GetPropertyISF(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string stringValue, float floatValue) {
			if ((APTK_GetPropertyISF = (fpAPTK_GetPropertyISF)(AcquireSingleDelegate("APTK_GetPropertyISF", typeof(fpAPTK_GetPropertyISF), APTK_GetPropertyISF)))==null) return 0;
			IntPtr p_StringValue = Marshal.StringToHGlobalUni(stringValue);
			short retVal = APTK_GetPropertyISF(zToolkit, isAnsi, zPointer, propType, p_StringValue, floatValue);
			Marshal.FreeHGlobal(p_StringValue);
			return retVal;
		}

		/// <summary>
		/// Same as Int_APTK_GetPropertyISF plus a page number. There is one allocation and one free
		/// around the call.
		/// </summary>
		internal short Int_APTK_GetPropertyISFL(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, int propType, string stringValue, float floatValue, int PageNumber) {
			if ((APTK_GetPropertyISFL = (fpAPTK_GetPropertyISFL)(AcquireSingleDelegate("APTK_GetPropertyISFL", typeof(fpAPTK_GetPropertyISFL), APTK_GetPropertyISFL)))==null) return 0;
			IntPtr p_StringValue = Marshal.StringToHGlobalUni(stringValue);
			short retVal = APTK_GetPropertyISFL(zToolkit, isAnsi, zPointer, propType, p_StringValue, floatValue, PageNumber);
			Marshal.FreeHGlobal(p_StringValue);
			return retVal;
		}

		/// <summary>
		/// Takes only the toolkit handle, the object pointer and the property type, so no memory is
		/// managed. Returns 0 when unbound.
		/// </summary>
		internal short Int_APTK_GetPropertyShort(IntPtr zToolkit, IntPtr zPointer, int propType) {
			if ((APTK_GetPropertyShort = (fpAPTK_GetPropertyShort)(AcquireSingleDelegate("APTK_GetPropertyShort", typeof(fpAPTK_GetPropertyShort), APTK_GetPropertyShort)))==null) return 0;
			return APTK_GetPropertyShort(zToolkit, zPointer, propType);
		}

		/// <summary>
		/// Passes both pageNumber and pageNbr unchanged, along with float placement values and a
		/// short rotation. Only fileName needs marshaling.
		/// </summary>
		internal short Int_APTK_StitchPDF(IntPtr zToolkit, bool isAnsi, string fileName, int pageNumber, float X, float Y, float width, float height, short rotation, int pageNbr) {
			if ((APTK_StitchPDF = (fpAPTK_StitchPDF)(AcquireSingleDelegate("APTK_StitchPDF", typeof(fpAPTK_StitchPDF), APTK_StitchPDF)))==null) return 0;
			IntPtr p_FileName = Marshal.StringToHGlobalUni(fileName);
			short retVal = APTK_StitchPDF(zToolkit, isAnsi, p_FileName, pageNumber, X, Y, width, height, rotation, pageNbr);
			Marshal.FreeHGlobal(p_FileName);
			return retVal;
		}

		/// <summary>
		/// Link rectangle corners and destination coordinates are shorts here, unlike the float
		/// coordinates used by the drawing methods. Callers must convert and keep values within the
		/// short range (-32768 to 32767) before calling.
		/// </summary>
		internal void Int_APTK_AddExternalLink(IntPtr zToolkit, bool isAnsi, int PageNbr, short LLX, short LLY, short URX, short URY, string FileName, int DestPage, short X, short Y, short Style) {
			if ((APTK_AddExternalLink = (fpAPTK_AddExternalLink)(AcquireSingleDelegate("APTK_AddExternalLink", typeof(fpAPTK_AddExternalLink), APTK_AddExternalLink)))==null) return;
			IntPtr p_FileName = Marshal.StringToHGlobalUni(FileName);
			APTK_AddExternalLink(zToolkit, isAnsi, PageNbr, LLX, LLY, URX, URY, p_FileName, DestPage, X, Y, Style);
			Marshal.FreeHGlobal(p_FileName);
		}

		/// <summary>
		/// Two strings are allocated and both are freed after the call. The destination page and
		/// the X and Y position pass through unchanged as an int and shorts.
		/// </summary>
		internal void Int_APTK_AddExternalLinkBookmark(IntPtr zToolkit, bool isAnsi, string BookmarkText, string Filename, int DestPage, short X, short Y) {
			if ((APTK_AddExternalLinkBookmark = (fpAPTK_AddExternalLinkBookmark)(AcquireSingleDelegate("APTK_AddExternalLinkBookmark", typeof(fpAPTK_AddExternalLinkBookmark), APTK_AddExternalLinkBookmark)))==null) return;
			IntPtr p_BookmarkText = Marshal.StringToHGlobalUni(BookmarkText);
			IntPtr p_Filename = Marshal.StringToHGlobalUni(Filename);
			APTK_AddExternalLinkBookmark(zToolkit, isAnsi, p_BookmarkText, p_Filename, DestPage, X, Y);
			Marshal.FreeHGlobal(p_BookmarkText);
			Marshal.FreeHGlobal(p_Filename);
		}

		/// <summary>
		/// Marshals only the URL. The rectangle and Style values go through as shorts.
		/// </summary>
		internal void Int_APTK_AddHyperlink(IntPtr zToolkit, bool isAnsi, int PageNbr, short LLX, short LLY, short URX, short URY, string URL, short Style) {
			if ((APTK_AddHyperlink = (fpAPTK_AddHyperlink)(AcquireSingleDelegate("APTK_AddHyperlink", typeof(fpAPTK_AddHyperlink), APTK_AddHyperlink)))==null) return;
			IntPtr p_URL = Marshal.StringToHGlobalUni(URL);
			APTK_AddHyperlink(zToolkit, isAnsi, PageNbr, LLX, LLY, URX, URY, p_URL, Style);
			Marshal.FreeHGlobal(p_URL);
		}

		/// <summary>
		/// Has no string arguments and takes no isAnsi flag, so it goes straight to the native call
		/// once bound.
		/// </summary>
		internal void Int_APTK_AddInternalLink(IntPtr zToolkit, int PageNbr, short LLX, short LLY, short URX, short URY, int DestPage, short X, short Y, short Style) {
			if ((APTK_AddInternalLink = (fpAPTK_AddInternalLink)(AcquireSingleDelegate("APTK_AddInternalLink", typeof(fpAPTK_AddInternalLink), APTK_AddInternalLink)))==null) return;
			APTK_AddInternalLink(zToolkit, PageNbr, LLX, LLY, URX, URY, DestPage, X, Y, Style);
		}

		/// <summary>
		/// The bookmark text is the only string. The destination page and position are passed by
		/// value.
		/// </summary>
		internal void Int_APTK_AddInternalLinkBookmark(IntPtr zToolkit, bool isAnsi, string BookmarkText, int DestPage, short X, short Y) {
			if ((APTK_AddInternalLinkBookmark = (fpAPTK_AddInternalLinkBookmark)(AcquireSingleDelegate("APTK_AddInternalLinkBookmark", typeof(fpAPTK_AddInternalLinkBookmark), APTK_AddInternalLinkBookmark)))==null) return;
			IntPtr p_BookmarkText = Marshal.StringToHGlobalUni(BookmarkText);
			APTK_AddInternalLinkBookmark(zToolkit, isAnsi, p_BookmarkText, DestPage, X, Y);
			Marshal.FreeHGlobal(p_BookmarkText);
		}

		/// <summary>
		/// Both the bookmark text and the command string are marshaled and then freed in the same
		/// order they were allocated.
		/// </summary>
		internal void Int_APTK_AddLaunchBookmark(IntPtr zToolkit, bool isAnsi, string BookmarkText, string Command) {
			if ((APTK_AddLaunchBookmark = (fpAPTK_AddLaunchBookmark)(AcquireSingleDelegate("APTK_AddLaunchBookmark", typeof(fpAPTK_AddLaunchBookmark), APTK_AddLaunchBookmark)))==null) return;
			IntPtr p_BookmarkText = Marshal.StringToHGlobalUni(BookmarkText);
			IntPtr p_Command = Marshal.StringToHGlobalUni(Command);
			APTK_AddLaunchBookmark(zToolkit, isAnsi, p_BookmarkText, p_Command);
			Marshal.FreeHGlobal(p_BookmarkText);
			Marshal.FreeHGlobal(p_Command);
		}

		/// <summary>
		/// Takes the same rectangle-and-style layout as Int_APTK_AddHyperlink, with a command
		/// string in place of a URL.
		/// </summary>
		internal void Int_APTK_AddLaunchLink(IntPtr zToolkit, bool isAnsi, int PageNbr, short LLX, short LLY, short URX, short URY, string Command, short Style) {
			if ((APTK_AddLaunchLink = (fpAPTK_AddLaunchLink)(AcquireSingleDelegate("APTK_AddLaunchLink", typeof(fpAPTK_AddLaunchLink), APTK_AddLaunchLink)))==null) return;
			IntPtr p_Command = Marshal.StringToHGlobalUni(Command);
			APTK_AddLaunchLink(zToolkit, isAnsi, PageNbr, LLX, LLY, URX, URY, p_Command, Style);
			Marshal.FreeHGlobal(p_Command);
		}

		/// <summary>
		/// Copies the bookmark text and the URL, calls native code, then frees both buffers.
		/// </summary>
		internal void Int_APTK_AddURLBookmark(IntPtr zToolkit, bool isAnsi, string BookmarkText, string URL) {
			if ((APTK_AddURLBookmark = (fpAPTK_AddURLBookmark)(AcquireSingleDelegate("APTK_AddURLBookmark", typeof(fpAPTK_AddURLBookmark), APTK_AddURLBookmark)))==null) return;
			IntPtr p_BookmarkText = Marshal.StringToHGlobalUni(BookmarkText);
			IntPtr p_URL = Marshal.StringToHGlobalUni(URL);
			APTK_AddURLBookmark(zToolkit, isAnsi, p_BookmarkText, p_URL);
			Marshal.FreeHGlobal(p_BookmarkText);
			Marshal.FreeHGlobal(p_URL);
		}



		/// <summary>
		/// Passes a native object pointer back to the toolkit. Nothing is allocated on the managed
		/// side.
		/// </summary>
		internal void Int_APTK_DeleteText2PDFObject(IntPtr zToolkit, IntPtr txtToPDFObject) {
			if ((APTK_DeleteText2PDFObject = (fpAPTK_DeleteText2PDFObject)(AcquireSingleDelegate("APTK_DeleteText2PDFObject", typeof(fpAPTK_DeleteText2PDFObject), APTK_DeleteText2PDFObject)))==null) return;
			APTK_DeleteText2PDFObject(zToolkit, txtToPDFObject);
		}

		/// <summary>
		/// The only wrapper here that returns a pointer. It gives IntPtr.Zero when the export
		/// cannot be bound, so callers should check for Zero before using the result.
		/// </summary>
		internal IntPtr Int_APTK_SetAnnotationPageNumber(IntPtr zToolkit, IntPtr zAnnotation, int nPageNum) {
			if ((APTK_SetAnnotationPageNumber = (fpAPTK_SetAnnotationPageNumber)(AcquireSingleDelegate("APTK_SetAnnotationPageNumber", typeof(fpAPTK_SetAnnotationPageNumber), APTK_SetAnnotationPageNumber)))==null) return IntPtr.Zero;
			return APTK_SetAnnotationPageNumber(zToolkit, zAnnotation, nPageNum);
		}

		/// <summary>
		/// Forwards the object pointer unchanged. There is no result, so a failed bind cannot be
		/// told apart from success.
		/// </summary>
		internal void Int_APTK_RemoveAnnotationVertices(IntPtr zToolkit, IntPtr zPointer) {
			if ((APTK_RemoveAnnotationVertices = (fpAPTK_RemoveAnnotationVertices)(AcquireSingleDelegate("APTK_RemoveAnnotationVertices", typeof(fpAPTK_RemoveAnnotationVertices), APTK_RemoveAnnotationVertices)))==null) return;
			APTK_RemoveAnnotationVertices(zToolkit, zPointer);
		}

		/// <summary>
		/// Same shape as Int_APTK_RemoveAnnotationVertices: pointer in, nothing returned.
		/// </summary>
		internal void Int_APTK_ValidateAnnotVertices(IntPtr zToolkit, IntPtr zPointer) {
			if ((APTK_ValidateAnnotVertices = (fpAPTK_ValidateAnnotVertices)(AcquireSingleDelegate("APTK_ValidateAnnotVertices", typeof(fpAPTK_ValidateAnnotVertices), APTK_ValidateAnnotVertices)))==null) return;
			APTK_ValidateAnnotVertices(zToolkit, zPointer);
		}



		/// <summary>
		/// If the export cannot be bound, the call returns without reaching native code, so the
		/// handle is not passed on.
		/// </summary>
		internal void Int_APTK_Destroy(IntPtr zToolkit) {
			if ((APTK_Destroy = (fpAPTK_Destroy)(AcquireSingleDelegate("APTK_Destroy", typeof(fpAPTK_Destroy), APTK_Destroy)))==null) return;
			APTK_Destroy(zToolkit);
		}

		/// <summary>
		/// The first argument is the annotation manager pointer rather than the toolkit handle.
		/// Both pointers are forwarded unchanged.
		/// </summary>
		internal void Int_APTK_DeleteAnnotationObject(IntPtr zAnnotManager, IntPtr zAnnotation) {
			if ((APTK_DeleteAnnotationObject = (fpAPTK_DeleteAnnotationObject)(AcquireSingleDelegate("APTK_DeleteAnnotationObject", typeof(fpAPTK_DeleteAnnotationObject), APTK_DeleteAnnotationObject)))==null) return;
			APTK_DeleteAnnotationObject(zAnnotManager, zAnnotation);
		}

		/// <summary>
		/// The ref doubles and the ref int are passed straight through, so values the native side
		/// writes land in the caller's variables. When unbound, 0 is returned and the caller's
		/// variables keep their values.
		/// </summary>
		internal long Int_APTK_GetPopupInfo(IntPtr zAnnotation, ref double LLX, ref double LLY, ref double Width, ref double Height, ref int IsOpen) {
			if ((APTK_GetPopupInfo = (fpAPTK_GetPopupInfo)(AcquireSingleDelegate("APTK_GetPopupInfo", typeof(fpAPTK_GetPopupInfo), APTK_GetPopupInfo)))==null) return 0;
			return APTK_GetPopupInfo(zAnnotation, ref LLX, ref LLY, ref Width, ref Height, ref IsOpen);
		}

		/// <summary>
		/// The setter counterpart of Int_APTK_GetPopupInfo. It takes the same five values by value
		/// and returns the native long, or 0 if unbound.
		/// </summary>
		internal long Int_APTK_SetPopupInfo(IntPtr zAnnotation, double LLX, double LLY, double Width, double Height, int IsOpen) {
			if ((APTK_SetPopupInfo = (fpAPTK_SetPopupInfo)(AcquireSingleDelegate("APTK_SetPopupInfo", typeof(fpAPTK_SetPopupInfo), APTK_SetPopupInfo)))==null) return 0;
			return APTK_SetPopupInfo(zAnnotation, LLX, LLY, Width, Height, IsOpen);
		}

		/// <summary>
		/// Takes only the toolkit handle and returns nothing.
		/// </summary>
		internal void Int_APTK_ResetInitialViewInfo(IntPtr zToolkit) {
			if ((APTK_ResetInitialViewInfo = (fpAPTK_ResetInitialViewInfo)(AcquireSingleDelegate("APTK_ResetInitialViewInfo", typeof(fpAPTK_ResetInitialViewInfo), APTK_ResetInitialViewInfo)))==null) return;
			APTK_ResetInitialViewInfo(zToolkit);
		}



		/// <summary>
		/// Takes float coordinates plus a page number. It returns nothing, so a failure to bind is
		/// silent. Int_APTK_MoveTo below has the same parameter list.
		/// </summary>
		internal void Int_APTK_DrawTo(IntPtr zToolkit, float X, float Y, int PageNumber) {
			if ((APTK_DrawTo = (fpAPTK_DrawTo)(AcquireSingleDelegate("APTK_DrawTo", typeof(fpAPTK_DrawTo), APTK_DrawTo)))==null) return;
			APTK_DrawTo(zToolkit, X, Y, PageNumber);
		}

		/// <summary>
		/// Unlike Int_APTK_FreeMemory, this takes no toolkit handle, only the pointer to release.
		/// The string buffers in this group are freed with Marshal.FreeHGlobal instead, not through
		/// these two methods.
		/// </summary>
		internal void Int_APTK_FreeBaseMemory(IntPtr t_Ptr) {
			if ((APTK_FreeBaseMemory = (fpAPTK_FreeBaseMemory)(AcquireSingleDelegate("APTK_FreeBaseMemory", typeof(fpAPTK_FreeBaseMemory), APTK_FreeBaseMemory)))==null) return;
			APTK_FreeBaseMemory(t_Ptr);
		}

		/// <summary>
		/// Forwards both the toolkit handle and the pointer to the native release function.
		/// </summary>
		internal void Int_APTK_FreeMemory(IntPtr zToolkit, IntPtr t_Ptr) {
			if ((APTK_FreeMemory = (fpAPTK_FreeMemory)(AcquireSingleDelegate("APTK_FreeMemory", typeof(fpAPTK_FreeMemory), APTK_FreeMemory)))==null) return;
			APTK_FreeMemory(zToolkit, t_Ptr);
		}

		/// <summary>
		/// Returns void, and all four shorts are passed by value, so nothing comes back to the
		/// caller from this call.
		/// </summary>
		internal void Int_APTK_GetPropertyVDIIII(IntPtr zToolkit, IntPtr zObjectPointer, int propType, short shortValue1, short shortValue2, short shortValue3, short shortValue4) {
			if ((APTK_GetPropertyVDIIII = (fpAPTK_GetPropertyVDIIII)(AcquireSingleDelegate("APTK_GetPropertyVDIIII", typeof(fpAPTK_GetPropertyVDIIII), APTK_GetPropertyVDIIII)))==null) return;
			APTK_GetPropertyVDIIII(zToolkit, zObjectPointer, propType, shortValue1, shortValue2, shortValue3, shortValue4);
		}

		/// <summary>
		/// Same as Int_APTK_GetPropertyVDIIII with nine shorts instead of four. All of them are
		/// passed by value.
		/// </summary>
		internal void Int_APTK_GetPropertyVDIIIIIIIII(IntPtr zToolkit, IntPtr zObjectPointer, int propType, short shortValue1, short shortValue2, short shortValue3, short shortValue4, short shortValue5, short shortValue6, short shortValue7, short shortValue8, short shortValue9) {
			if ((APTK_GetPropertyVDIIIIIIIII = (fpAPTK_GetPropertyVDIIIIIIIII)(AcquireSingleDelegate("APTK_GetPropertyVDIIIIIIIII", typeof(fpAPTK_GetPropertyVDIIIIIIIII), APTK_GetPropertyVDIIIIIIIII)))==null) return;
			APTK_GetPropertyVDIIIIIIIII(zToolkit, zObjectPointer, propType, shortValue1, shortValue2, shortValue3, shortValue4, shortValue5, shortValue6, shortValue7, shortValue8, shortValue9);
		}

		/// <summary>
		/// Same as Int_APTK_GetPropertyVDIIII with an added page number at the end.
		/// </summary>
		internal void Int_APTK_GetPropertyVDIIIIL(IntPtr zToolkit, IntPtr zObjectPointer, int propType, short shortValue1, short shortValue2, short shortValue3, short shortValue4, int PageNumber) {
			if ((APTK_GetPropertyVDIIIIL = (fpAPTK_GetPropertyVDIIIIL)(AcquireSingleDelegate("APTK_GetPropertyVDIIIIL", typeof(fpAPTK_GetPropertyVDIIIIL), APTK_GetPropertyVDIIIIL)))==null) return;
			APTK_GetPropertyVDIIIIL(zToolkit, zObjectPointer, propType, shortValue1, shortValue2, shortValue3, shortValue4, PageNumber);
		}

		/// <summary>
		/// Allocates one string, calls native code and frees it. No result is returned.
		/// </summary>
		internal void Int_APTK_GetPropertyVDS(IntPtr zToolkit, bool isAnsi, IntPtr zObjectPointer, int propType, string stringValue) {
			if ((APTK_GetPropertyVDS = (fpAPTK_GetPropertyVDS)(AcquireSingleDelegate("APTK_GetPropertyVDS", typeof(fpAPTK_GetPropertyVDS), APTK_GetPropertyVDS)))==null) return;
			IntPtr p_StringValue = Marshal.StringToHGlobalUni(stringValue);
			APTK_GetPropertyVDS(zToolkit, isAnsi, zObjectPointer, propType, p_StringValue);
			Marshal.FreeHGlobal(p_StringValue);
		}

		/// <summary>
		/// Two strings are allocated and freed around the call. The trailing short is passed by
		/// value.
		/// </summary>
		internal void Int_APTK_GetPropertyVDSSI(IntPtr zToolkit, bool isAnsi, IntPtr zObjectPointer, int propType, string stringValue1, string stringValue2, short shortValue) {
			if ((APTK_GetPropertyVDSSI = (fpAPTK_GetPropertyVDSSI)(AcquireSingleDelegate("APTK_GetPropertyVDSSI", typeof(fpAPTK_GetPropertyVDSSI), APTK_GetPropertyVDSSI)))==null) return;
			IntPtr p_StringValue1 = Marshal.StringToHGlobalUni(stringValue1);
			IntPtr p_StringValue2 = Marshal.StringToHGlobalUni(stringValue2);
			APTK_GetPropertyVDSSI(zToolkit, isAnsi, zObjectPointer, propType, p_StringValue1, p_StringValue2, shortValue);
			Marshal.FreeHGlobal(p_StringValue1);
			Marshal.FreeHGlobal(p_StringValue2);
		}

		/// <summary>
		/// Passes the rectangle, the amountGrey float and the page number unchanged.
		/// </summary>
		internal void Int_APTK_GreyBar(IntPtr zToolkit, float X, float Y, float width, float height, float amountGrey, int PageNumber) {
			if ((APTK_GreyBar = (fpAPTK_GreyBar)(AcquireSingleDelegate("APTK_GreyBar", typeof(fpAPTK_GreyBar), APTK_GreyBar)))==null) return;
			APTK_GreyBar(zToolkit, X, Y, width, height, amountGrey, PageNumber);
		}

		/// <summary>
		/// Passes the width as a float and a page number. It returns nothing.
		/// </summary>
		internal void Int_APTK_LineWidth(IntPtr zToolkit, float width, int PageNumber) {
			if ((APTK_LineWidth = (fpAPTK_LineWidth)(AcquireSingleDelegate("APTK_LineWidth", typeof(fpAPTK_LineWidth), APTK_LineWidth)))==null) return;
			APTK_LineWidth(zToolkit, width, PageNumber);
		}

		/// <summary>
		/// Passes the same arguments as Int_APTK_DrawTo, routed to a different export.
		/// </summary>
		internal void Int_APTK_MoveTo(IntPtr zToolkit, float X, float Y, int PageNumber) {
			if ((APTK_MoveTo = (fpAPTK_MoveTo)(AcquireSingleDelegate("APTK_MoveTo", typeof(fpAPTK_MoveTo), APTK_MoveTo)))==null) return;
			APTK_MoveTo(zToolkit, X, Y, PageNumber);
		}

		/// <summary>
		/// Marshals three strings in order and frees them after the call.
		/// </summary>
		internal void Int_APTK_OEMString(IntPtr zToolkit, bool isAnsi, string stringValue1, string stringValue2, string stringValue3) {
			if ((APTK_OEMString = (fpAPTK_OEMString)(AcquireSingleDelegate("APTK_OEMString", typeof(fpAPTK_OEMString), APTK_OEMString)))==null) return;
			IntPtr p_StringValue1 = Marshal.StringToHGlobalUni(stringValue1);
			IntPtr p_StringValue2 = Marshal.StringToHGlobalUni(stringValue2);
			IntPtr p_StringValue3 = Marshal.StringToHGlobalUni(stringValue3);
			APTK_OEMString(zToolkit, isAnsi, p_StringValue1, p_StringValue2, p_StringValue3);
			Marshal.FreeHGlobal(p_StringValue1);
			Marshal.FreeHGlobal(p_StringValue2);
			Marshal.FreeHGlobal(p_StringValue3);
		}

		/// <summary>
		/// The delimiters are passed as strings rather than chars, so multi-character delimiters
		/// reach native code unchanged. All three strings are freed after the call.
		/// </summary>
		internal void Int_APTK_ParseDataStream(IntPtr zToolkit, bool isAnsi, string dataStream, string valueDelimiter, string fieldDelimiter, short leaveReadOnlyFlag) {
			if ((APTK_ParseDataStream = (fpAPTK_ParseDataStream)(AcquireSingleDelegate("APTK_ParseDataStream", typeof(fpAPTK_ParseDataStream), APTK_ParseDataStream)))==null) return;
			IntPtr p_DataStream = Marshal.StringToHGlobalUni(dataStream);
			IntPtr p_ValueDelimiter = Marshal.StringToHGlobalUni(valueDelimiter);
			IntPtr p_FieldDelimiter = Marshal.StringToHGlobalUni(fieldDelimiter);
			APTK_ParseDataStream(zToolkit, isAnsi, p_DataStream, p_ValueDelimiter, p_FieldDelimiter, leaveReadOnlyFlag);
			Marshal.FreeHGlobal(p_DataStream);
			Marshal.FreeHGlobal(p_ValueDelimiter);
			Marshal.FreeHGlobal(p_FieldDelimiter);
		}

		/// <summary>
		/// Marshals the font name and the text. The box geometry, font size, alignment and page
		/// number pass by value.
		/// </summary>
		internal void Int_APTK_PrintMultilineText(IntPtr zToolkit, bool isAnsi, string fontName, float fontSize, float X, float Y, float width, float height, string text, short alignment, int PageNumber) {
			if ((APTK_PrintMultilineText = (fpAPTK_PrintMultilineText)(AcquireSingleDelegate("APTK_PrintMultilineText", typeof(fpAPTK_PrintMultilineText), APTK_PrintMultilineText)))==null) return;
			IntPtr p_FontName = Marshal.StringToHGlobalUni(fontName);
			IntPtr p_Text = Marshal.StringToHGlobalUni(text);
			APTK_PrintMultilineText(zToolkit, isAnsi, p_FontName, fontSize, X, Y, width, height, p_Text, alignment, PageNumber);
			Marshal.FreeHGlobal(p_FontName);
			Marshal.FreeHGlobal(p_Text);
		}

		/// <summary>
		/// Only the text is marshaled. The position and page number pass unchanged.
		/// </summary>
		internal void Int_APTK_PrintText(IntPtr zToolkit, bool isAnsi, float X, float Y, string text, int PageNumber) {
			if ((APTK_PrintText = (fpAPTK_PrintText)(AcquireSingleDelegate("APTK_PrintText", typeof(fpAPTK_PrintText), APTK_PrintText)))==null) return;
			IntPtr p_Text = Marshal.StringToHGlobalUni(text);
			APTK_PrintText(zToolkit, isAnsi, X, Y, p_Text, PageNumber);
			Marshal.FreeHGlobal(p_Text);
		}

		/// <summary>
		/// The user name and password are each copied into unmanaged memory for the call and
		/// released straight after. sigNumber passes through as an int.
		/// </summary>
		internal void Int_APTK_SetEPMParams(IntPtr zToolkit, bool isAnsi, int sigNumber, string userName, string password) {
			if ((APTK_SetEPMParams = (fpAPTK_SetEPMParams)(AcquireSingleDelegate("APTK_SetEPMParams", typeof(fpAPTK_SetEPMParams), APTK_SetEPMParams)))==null) return;
			IntPtr p_UserName = Marshal.StringToHGlobalUni(userName);
			IntPtr p_Password = Marshal.StringToHGlobalUni(password);
			APTK_SetEPMParams(zToolkit, isAnsi, sigNumber, p_UserName, p_Password);
			Marshal.FreeHGlobal(p_UserName);
			Marshal.FreeHGlobal(p_Password);
		}


		/// <summary>
		/// Header variants take no page number, unlike Int_APTK_GreyBar, and otherwise pass the
		/// rectangle and grey level unchanged.
		/// </summary>
		internal void Int_APTK_SetHeaderGreyBar(IntPtr zToolkit, float X, float Y, float width, float height, float greyLevel) {
			if ((APTK_SetHeaderGreyBar = (fpAPTK_SetHeaderGreyBar)(AcquireSingleDelegate("APTK_SetHeaderGreyBar", typeof(fpAPTK_SetHeaderGreyBar), APTK_SetHeaderGreyBar)))==null) return;
			APTK_SetHeaderGreyBar(zToolkit, X, Y, width, height, greyLevel);
		}

		/// <summary>
		/// Passes two X values, one Y and a width, all as floats.
		/// </summary>
		internal void Int_APTK_SetHeaderHLine(IntPtr zToolkit, float X1, float X2, float Y, float width) {
			if ((APTK_SetHeaderHLine = (fpAPTK_SetHeaderHLine)(AcquireSingleDelegate("APTK_SetHeaderHLine", typeof(fpAPTK_SetHeaderHLine), APTK_SetHeaderHLine)))==null) return;
			APTK_SetHeaderHLine(zToolkit, X1, X2, Y, width);
		}

		/// <summary>
		/// Matches Int_APTK_PrintMultilineText without the page number. The font name and text are
		/// marshaled and freed after the call.
		/// </summary>
		internal void Int_APTK_SetHeaderMultilineText(IntPtr zToolkit, bool isAnsi, string fontName, float fontSize, float X, float Y, float width, float height, string text, short alignment) {
			if ((APTK_SetHeaderMultilineText = (fpAPTK_SetHeaderMultilineText)(AcquireSingleDelegate("APTK_SetHeaderMultilineText", typeof(fpAPTK_SetHeaderMultilineText), APTK_SetHeaderMultilineText)))==null) return;
			IntPtr p_FontName = Marshal.StringToHGlobalUni(fontName);
			IntPtr p_Text = Marshal.StringToHGlobalUni(text);
			APTK_SetHeaderMultilineText(zToolkit, isAnsi, p_FontName, fontSize, X, Y, width, height, p_Text, alignment);
			Marshal.FreeHGlobal(p_FontName);
			Marshal.FreeHGlobal(p_Text);
		}
		#endregion Delegated Methods
	}
	#endregion // Toolkit Wrapper Class
}
