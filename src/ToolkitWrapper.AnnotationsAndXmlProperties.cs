/*
 * Declares cdecl delegate signatures for native toolkit exports that add annotations, links,
 * bookmarks, form fields and security settings, and provides internal wrappers that bind an export
 * when it is first needed and marshal managed arguments for it. Each wrapper passes the export
 * name, the delegate type and its cached field to AcquireSingleDelegate, and stores the result
 * back in that same field. If the result is null, the wrapper returns IntPtr.Zero or simply
 * returns. Strings are copied into unmanaged UTF-16 buffers and float arrays into an unmanaged
 * block. These buffers are freed as soon as the native call returns, so any pointer the native
 * side kept would refer to freed memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace AlnoNo
{
    partial class ToolkitWrapper : IDisposable
    {
        /// <summary>
        /// In the native signature, color comes before name, so Int_APTK_AddCaret swaps its managed
        /// arguments. Every string parameter in these delegates is a raw IntPtr, so CharSet.Unicode
        /// converts none of them; the wrappers build the UTF-16 buffers themselves. Boolean
        /// parameters use the default delegate marshaling as a 4-byte BOOL.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddCaret(IntPtr zToolkit, Boolean isAnsi, int pageNbr, float left, float top, float width, float height, IntPtr tColor, IntPtr tName);

        /// <summary>
        /// Takes the same shape as AddSquare: a float rectangle given as left, top, width and
        /// height, then name, border color and interior color pointers, a float line thickness and
        /// an int line style.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddCircle(IntPtr zToolkit, Boolean isAnsi, int pageNbr, float left, float top, float width, float height, IntPtr tName, IntPtr tColor, IntPtr tIColor, float dLineThk, int enLineStyle);

        /// <summary>
        /// Unlike the other rectangle annotations, the page number comes late in the list, after
        /// the note strings and flags. The popup rectangle is passed as four separate floats.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddComment(IntPtr zToolkit, Boolean isAnsi, float left, float top, float width, float height, IntPtr t_String, IntPtr t_Name, int noteType, int f_Flags, IntPtr l_Color, Boolean isOpened, int PageNum,IntPtr UserName, IntPtr Subject, float PopupX, float PopupY, float PopupWidth, float PopupHeight);

        /// <summary>
        /// The link rectangle uses two corners (LLX/LLY, URX/URY) and the destination point uses
        /// Int16 values. Every coordinate must therefore fit in -32768..32767. The call returns
        /// nothing, so a failed link cannot be detected here.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddExternalLink(IntPtr zToolkit, Boolean isAnsi, int PageNbr, Int16 LLX, Int16 LLY, Int16 URX, Int16 URY, IntPtr FileName, int DestPage, Int16 X, Int16 Y, Int16 Style);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddExternalLinkBookmark(IntPtr zToolkit, Boolean isAnsi, IntPtr BookmarkText, IntPtr Filename, Int32 DestPage, Int16 X, Int16 Y);

        /// <summary>
        /// Field geometry is the lower-left corner plus width and height as floats, unlike the
        /// two-corner Int16 rectangles of the link delegates.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddField(IntPtr zToolkit, Boolean isAnsi, int pageNbr, int fieldType, IntPtr fieldName, float LLX, float LLY, float Width, float Height, IntPtr fontName, float fontSize);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddFreeText(IntPtr zToolkit, Boolean isAnsi, int pageNbr, float left, float top, float width, float height, IntPtr tName, IntPtr tColor, IntPtr tIColor, float dLineThk, int enLineStyle, IntPtr tText);

        /// <summary>
        /// dVertices points to an unmanaged float block, and nSideCount travels beside it.
        /// AddStrikeout and AddUnderline share exactly this signature.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddHighlight(IntPtr zToolkit, Boolean isAnsi, int pageNbr, IntPtr dVertices, int nSideCount, IntPtr tName, IntPtr tColor);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddHyperlink(IntPtr zToolkit, Boolean isAnsi, int PageNbr, Int16 LLX, Int16 LLY, Int16 URX, Int16 URY, IntPtr URL, Int16 Style);

        /// <summary>
        /// Takes no isAnsi flag and no string pointers. Page, rectangle, destination and style all
        /// pass by value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddInternalLink(IntPtr zToolkit, int PageNbr, Int16 LLX, Int16 LLY, Int16 URX, Int16 URY, int DestPage, Int16 X, Int16 Y, Int16 Style);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddInternalLinkBookmark(IntPtr zToolkit, Boolean isAnsi, IntPtr BookmarkText, Int32 DestPage, Int16 X, Int16 Y);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddLaunchBookmark(IntPtr zToolkit, Boolean isAnsi, IntPtr BookmarkText, IntPtr Command);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddLaunchLink(IntPtr zToolkit, Boolean isAnsi, int PageNbr, Int16 LLX, Int16 LLY, Int16 URX, Int16 URY, IntPtr Command, Int16 Style);

        /// <summary>
        /// Unlike AddPolyline, no count goes with the vertex pointer. leStart and leEnd are ints
        /// passed through from the caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddLine(IntPtr zToolkit, Boolean isAnsi, int pageNbr, IntPtr dVertices, IntPtr tName, IntPtr tColor, IntPtr tIColor, float dLineThk, int enLineStyle, int leStart, int leEnd);

        /// <summary>
        /// Returns an int status instead of a handle, like the other int-returning exports.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_AddLogo(IntPtr zToolkit, Boolean isAnsi, IntPtr LogoFileName, int Background);

        /// <summary>
        /// Only two page numbers and the toolkit handle, so no unmanaged buffers are needed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_AddPageRange(IntPtr zToolkit, int StartPage, int EndPage);

        /// <summary>
        /// Differs from AddPolyline only in lacking the leStart/leEnd pair.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddPolygon(IntPtr zToolkit, Boolean isAnsi, int pageNbr, IntPtr dVertices, int nSideCount, IntPtr tName, IntPtr tColor, IntPtr tIColor, float dLineThk, int enLineStyle);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddPolyline(IntPtr zToolkit, Boolean isAnsi, int pageNbr, IntPtr dVertices, int nSideCount, IntPtr tName, IntPtr tColor, IntPtr tIColor, float dLineThk, int enLineStyle, int leStart, int leEnd);

        /// <summary>
        /// Connection string, user ID, password and query text all arrive as separate unmanaged
        /// string pointers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_AddRelatedQuery(IntPtr zToolkit, Boolean isAnsi, IntPtr ConnectionIntPtr, IntPtr UserID, IntPtr Password, int Options, IntPtr QueryIntPtr, Boolean MultiRows);

        [SecuritySafeCritical]
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddSquare(IntPtr zToolkit, Boolean isAnsi, int pageNbr, float left, float top, float width, float height, IntPtr tName, IntPtr tColor, IntPtr tIColor, float dLineThk, int enLineStyle);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddStrikeout(IntPtr zToolkit, Boolean isAnsi, int pageNbr, IntPtr dVertices, int nSideCount, IntPtr tName, IntPtr tColor);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_AddToCoverStream(IntPtr zToolkit, Boolean isAnsi, IntPtr Data, int PageNumber);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_AddURLBookmark(IntPtr zToolkit, Boolean isAnsi, IntPtr BookmarkText, IntPtr URL);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate IntPtr fpAPTK_AddUnderline(IntPtr zToolkit, Boolean isAnsi, int pageNbr, IntPtr dVertices, int nSideCount, IntPtr tName, IntPtr tColor);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_ClearPDFSecurity(IntPtr zToolkit, Boolean isAnsi);

        /// <summary>
        /// Four plain ints after the handle; nothing to marshal.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_Connect(IntPtr zToolkit, int item1, int item2, int item3, int item4);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_CopyForm(IntPtr zToolkit, int FirstPage, int LastPage);

        /// <summary>
        /// The validity period is an Int16, and two int store selectors sit among the string
        /// pointers, one before each store name.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_CreateSelfSignCertSigned(IntPtr zToolkit, Boolean isAnsi, IntPtr CommonName, IntPtr t_OrgUnit, IntPtr t_Org, IntPtr t_Locale, IntPtr t_State, IntPtr t_Country, IntPtr t_Email, int t_LMStore, IntPtr t_StoreName, Int16 t_Months, int t_I_LMStore, IntPtr t_IssuerName, IntPtr t_IssuerStoreName);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_DBToForm(IntPtr zToolkit, Boolean MultiPage);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_DecryptFile(IntPtr zToolkit, Boolean isAnsi, IntPtr InputFileName, IntPtr OutputFileName, IntPtr UserPassword, IntPtr OwnerPassword);

        /// <summary>
        /// Takes an annotation-manager handle and an annotation handle instead of the toolkit
        /// handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_DeleteAnnotationObject(IntPtr zAnnotManager, IntPtr zAnnotation);

        /// <summary>
        /// Selects annotations by an int key with a string value, limited to page nPage.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_DeleteAnnotations(IntPtr zToolkit, Boolean isAnsi, int nKey, IntPtr tValue, int nPage);

        /// <summary>
        /// Same key/value selection as DeleteAnnotations, without a page argument.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate int fpAPTK_DeleteBookmarks(IntPtr zToolkit, Boolean isAnsi, int nKey, IntPtr tValue);

        /// <summary>
        /// Receives a handle to a separate object, passed alongside the toolkit handle.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private delegate void fpAPTK_DeleteText2PDFObject(IntPtr zToolkit, IntPtr txtToPDFObject);


        /// <summary>
        /// Adds a line annotation. The vertex array and three strings are copied into unmanaged
        /// memory, the native export is called, every buffer is freed, and the native pointer is
        /// returned to the caller unchanged.
        /// </summary>
        internal IntPtr Int_APTK_AddLine
        (
            IntPtr zToolkit,
            bool isAnsi,
            int nPage,
            float[] dVertices,
            string sName,
            string sColor,
            string sIColor,
            double dLineThk,
            int enLineStyle,
            int leStart,
            int leEnd
        )
        {

            // The cached field is passed in and assigned back, so later calls can reuse the bound
            // delegate. When binding fails, the method returns before any unmanaged memory is
            // allocated.
            if ((APTK_AddLine = (fpAPTK_AddLine)AcquireSingleDelegate("APTK_AddLine", typeof(fpAPTK_AddLine), APTK_AddLine)) == null) return IntPtr.Zero;


            // GetLength(0) gives the element count; a null array throws here, after the delegate
            // is bound.
            Int32 aLen = dVertices.GetLength(0);
            // Four bytes are reserved per float plus one extra slot. For 4 vertices this is (4 +
            // 1) * 4 = 20 bytes, of which only the first 16 are written by the copy. An empty
            // array still gets a 4-byte block.
            IntPtr p1 = Marshal.AllocHGlobal((aLen + 1) * 4);
            Marshal.Copy(dVertices, 0, p1, aLen);

            // A null string yields IntPtr.Zero, which reaches the native side as a null pointer;
            // FreeHGlobal later ignores it.
            IntPtr p2 = Marshal.StringToHGlobalUni(sName);
            IntPtr p3 = Marshal.StringToHGlobalUni(sColor);
            IntPtr p4 = Marshal.StringToHGlobalUni(sIColor);

            // The double line thickness is narrowed to float to match the delegate, so precision
            // beyond float is lost.
            IntPtr Result = APTK_AddLine(
                zToolkit,
                isAnsi,
                nPage,
                p1,
                p2,
                p3,
                p4,
                (float)dLineThk,
                enLineStyle,
                leStart,
                leEnd);

            //Cleanup
            Marshal.FreeHGlobal(p2);
            // The buffers are independent, so the order of these frees does not matter. Each one
            // must be freed exactly once.
            Marshal.FreeHGlobal(p3);
            Marshal.FreeHGlobal(p4);
            Marshal.FreeHGlobal(p1);

            // The returned pointer is owned by native code; this method does not inspect or free
            // it.
            return Result;
        }

        /// <summary>
        /// Managed parameters list color before name, but the native export expects name then
        /// color. That is why p2 holds sName and p3 holds sColor.
        /// </summary>
        internal IntPtr Int_APTK_AddHighlight(
            IntPtr zToolkit,
            bool isAnsi,
            int nPage,
            float[] dVertices,
            int nSideCount,
            string sColor,
            string sName)
        {

            // Returns IntPtr.Zero without allocating when the export cannot be bound.
            if ((APTK_AddHighlight = (fpAPTK_AddHighlight)AcquireSingleDelegate("APTK_AddHighlight", typeof(fpAPTK_AddHighlight), APTK_AddHighlight)) == null) return IntPtr.Zero;

            Int32 aLen = dVertices.GetLength(0);
            // Same sizing as in Int_APTK_AddLine: 6 floats give 28 bytes, with 24 written.
            // nSideCount is forwarded as given and is not checked against the array length.
            IntPtr p1 = Marshal.AllocHGlobal((aLen + 1) * 4);
            Marshal.Copy(dVertices, 0, p1, aLen);

            // Name is marshaled first so that the argument positions line up with the native
            // order.
            IntPtr p2 = Marshal.StringToHGlobalUni(sName);
            IntPtr p3 = Marshal.StringToHGlobalUni(sColor);

            // On return the three buffers are released below, so native code must not keep these
            // pointers.
            IntPtr Result = APTK_AddHighlight(
                zToolkit,
                isAnsi,
                nPage,
                p1,
                nSideCount,
                p2,
                p3);

            //Cleanup
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);
            Marshal.FreeHGlobal(p1);

            return Result;
        }


        /// <summary>
        /// Same marshaling as Int_APTK_AddHighlight: a vertex block plus name and color buffers,
        /// with the managed color-before-name order corrected for the native call.
        /// </summary>
        internal IntPtr Int_APTK_AddStrikeout(
            IntPtr zToolkit,
            bool isAnsi,
            int nPage,
            float[] dVertices,
            int nSideCount,
            string sColor,
            string sName)
        {

            // Returns IntPtr.Zero if APTK_AddStrikeout cannot be bound.
            if ((APTK_AddStrikeout = (fpAPTK_AddStrikeout)AcquireSingleDelegate("APTK_AddStrikeout", typeof(fpAPTK_AddStrikeout), APTK_AddStrikeout)) == null) return IntPtr.Zero;

            Int32 aLen = dVertices.GetLength(0);
            // Allocates one float slot more than the array holds and copies only aLen values.
            IntPtr p1 = Marshal.AllocHGlobal((aLen + 1) * 4);
            Marshal.Copy(dVertices, 0, p1, aLen);

            IntPtr p2 = Marshal.StringToHGlobalUni(sName);
            IntPtr p3 = Marshal.StringToHGlobalUni(sColor);

            IntPtr Result = APTK_AddStrikeout(
                zToolkit,
                isAnsi,
                nPage,
                p1,
                nSideCount,
                p2,
                p3);

            //Cleanup
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);
            Marshal.FreeHGlobal(p1);

            return Result;
        }

        /// <summary>
        /// Same marshaling as Int_APTK_AddHighlight, bound to APTK_AddUnderline.
        /// </summary>
        internal IntPtr Int_APTK_AddUnderline(
            IntPtr zToolkit,
            bool isAnsi,
            int nPage,
            float[] dVertices,
            int nSideCount,
            string sColor,
            string sName)
        {

            if ((APTK_AddUnderline = (fpAPTK_AddUnderline)AcquireSingleDelegate("APTK_AddUnderline", typeof(fpAPTK_AddUnderline), APTK_AddUnderline)) == null) return IntPtr.Zero;

            Int32 aLen = dVertices.GetLength(0);
            // For an array of 8 floats this reserves 36 bytes and writes 32.
            IntPtr p1 = Marshal.AllocHGlobal((aLen + 1) * 4);
            Marshal.Copy(dVertices, 0, p1, aLen);

            IntPtr p2 = Marshal.StringToHGlobalUni(sName);
            IntPtr p3 = Marshal.StringToHGlobalUni(sColor);

            IntPtr Result = APTK_AddUnderline(
                zToolkit,
                isAnsi,
                nPage,
                p1,
                nSideCount,
                p2,
                p3);

            //Cleanup
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);
            Marshal.FreeHGlobal(p1);

            return Result;
        }

        /// <summary>
        /// Adds a circle annotation within a rectangle. Only strings need marshaling; the geometry
        /// and the float line thickness pass by value.
        /// </summary>
        internal IntPtr Int_APTK_AddCircle(
            IntPtr zToolkit, 
            Boolean isAnsi, 
            int pageNbr, float left, float top, float width, float height, 
            String tName, String tColor, String tIColor, float dLineThk, int enLineStyle)
        {

            // Returns IntPtr.Zero before any allocation if APTK_AddCircle is unavailable.
            if ((APTK_AddCircle = (fpAPTK_AddCircle)AcquireSingleDelegate("APTK_AddCircle", typeof(fpAPTK_AddCircle), APTK_AddCircle)) == null) return IntPtr.Zero;

            // Name, border color and interior color are copied in the same order the native
            // signature expects.
            IntPtr p1 = Marshal.StringToHGlobalUni(tName);
            IntPtr p2 = Marshal.StringToHGlobalUni(tColor);
            IntPtr p3 = Marshal.StringToHGlobalUni(tIColor);

            IntPtr Result = APTK_AddCircle(
                zToolkit,
                isAnsi,
                pageNbr, left, top, width, height,
                p1, p2, p3, dLineThk, enLineStyle);

            //Cleanup
            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);

            return Result;
        }

        /// <summary>
        /// Identical marshaling to Int_APTK_AddCircle, but bound to APTK_AddSquare.
        /// </summary>
        internal IntPtr Int_APTK_AddSquare(
            IntPtr zToolkit, 
            Boolean isAnsi, 
            int pageNbr, float left, float top, float width, float height, 
            String tName, String tColor, String tIColor, float dLineThk, int enLineStyle)
        {

            // Returns IntPtr.Zero if APTK_AddSquare cannot be bound.
            if ((APTK_AddSquare = (fpAPTK_AddSquare)AcquireSingleDelegate("APTK_AddSquare", typeof(fpAPTK_AddSquare), APTK_AddSquare)) == null) return IntPtr.Zero;

            IntPtr p1 = Marshal.StringToHGlobalUni(tName);
            IntPtr p2 = Marshal.StringToHGlobalUni(tColor);
            IntPtr p3 = Marshal.StringToHGlobalUni(tIColor);

            IntPtr Result = APTK_AddSquare(
                zToolkit,
                isAnsi,
                pageNbr, left, top, width, height,
                p1, p2, p3, dLineThk, enLineStyle);

            //Cleanup
            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);

            return Result;
        }

        /// <summary>
        /// Adds a caret annotation. The managed order is color then name, matching the native
        /// order, but the buffers are built name first.
        /// </summary>
        internal IntPtr Int_APTK_AddCaret(
            IntPtr zToolkit, 
            Boolean isAnsi, 
            int pageNbr, float left, float top, float width, float height, 
            String tColor, String tName)
        {

            // Returns IntPtr.Zero if APTK_AddCaret cannot be bound.
            if ((APTK_AddCaret = (fpAPTK_AddCaret)AcquireSingleDelegate("APTK_AddCaret", typeof(fpAPTK_AddCaret), APTK_AddCaret)) == null) return IntPtr.Zero;

            // p1 holds the name and p2 the color; the call below passes p2 before p1 to keep the
            // native color-then-name order.
            IntPtr p1 = Marshal.StringToHGlobalUni(tName);
            IntPtr p2 = Marshal.StringToHGlobalUni(tColor);

            // Swapping p2 and p1 here would send the name as the color and the color as the name.
            IntPtr Result = APTK_AddCaret(
                zToolkit,
                isAnsi,
                pageNbr, left, top, width, height,
                p2, p1);

            //Cleanup
            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);

            return Result;
        }

        /// <summary>
        /// Adds a free-text annotation. It has the same layout as the circle and square wrappers,
        /// plus a fourth string carrying the text.
        /// </summary>
        internal IntPtr Int_APTK_AddFreeText(
            IntPtr zToolkit, 
            Boolean isAnsi, int pageNbr, 
            float left, float top, float width, float height, 
            String tName, String tColor, String tIColor, float dLineThk, 
            int enLineStyle, String tText)
        {

            // Returns IntPtr.Zero if APTK_AddFreeText cannot be bound.
            if ((APTK_AddFreeText = (fpAPTK_AddFreeText)AcquireSingleDelegate("APTK_AddFreeText", typeof(fpAPTK_AddFreeText), APTK_AddFreeText)) == null) return IntPtr.Zero;

            IntPtr p1 = Marshal.StringToHGlobalUni(tName);
            IntPtr p2 = Marshal.StringToHGlobalUni(tColor);
            IntPtr p3 = Marshal.StringToHGlobalUni(tIColor);
            // The text buffer goes last, after the line style, matching its position in the
            // delegate.
            IntPtr p4 = Marshal.StringToHGlobalUni(tText);
            

            // All four string buffers stay valid for the whole call and are released only after it
            // returns.
            IntPtr Result = APTK_AddFreeText(
                zToolkit,
                isAnsi,
                pageNbr, left, top, width, height,
                p1, p2, p3, dLineThk, enLineStyle, p4);

            //Cleanup
            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);
            Marshal.FreeHGlobal(p4);

            return Result;
        }

        /// <summary>
        /// Applies output security using the AES export. The two passwords are copied into UTF-16
        /// buffers, the eight permission flags pass by value, and nothing is returned.
        /// </summary>
        internal void Int_APTK_SetOutputSecurityAES(IntPtr zToolkit, Boolean isAnsi, String userPassword, String ownerPassword, Boolean canPrint, Boolean canEdit, Boolean canCopy, Boolean canModify, Boolean canFillInFormFields, Boolean canMakeAccessible, Boolean canAssemble, Boolean canReproduce)
        {

            // When the export is missing, the settings are silently not applied and the caller
            // gets no indication.
            if ((APTK_SetOutputSecurityAES = (fpAPTK_SetOutputSecurityAES)AcquireSingleDelegate("APTK_SetOutputSecurityAES", typeof(fpAPTK_SetOutputSecurityAES), APTK_SetOutputSecurityAES)) == null) return;

            // A null password becomes a null pointer for the native side.
            IntPtr p1 = Marshal.StringToHGlobalUni(userPassword);
            IntPtr p2 = Marshal.StringToHGlobalUni(ownerPassword);

            APTK_SetOutputSecurityAES(
                zToolkit,
                isAnsi,
                p1,
                p2,
                canPrint, canEdit, canCopy, canModify, canFillInFormFields, canMakeAccessible, canAssemble, canReproduce);

            // Both password buffers are freed after the call, once per buffer.
            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }
        /// <summary>
        /// Like Int_APTK_SetOutputSecurityAES, but the caller also passes an encryption level,
        /// which is forwarded without any range check.
        /// </summary>
        internal void Int_APTK_SetPDFSecurity(IntPtr zToolkit, Boolean isAnsi, Int32 nEncrLevel, String userPassword, String ownerPassword, Boolean canPrint, Boolean canEdit, Boolean canCopy, Boolean canModify, Boolean canFillInFormFields, Boolean canMakeAccessible, Boolean canAssemble, Boolean canReproduce)
        {

            // Returns without effect if APTK_SetPDFSecurity cannot be bound.
            if ((APTK_SetPDFSecurity = (fpAPTK_SetPDFSecurity)AcquireSingleDelegate("APTK_SetPDFSecurity", typeof(fpAPTK_SetPDFSecurity), APTK_SetPDFSecurity)) == null) return;

            // Each password gets its own buffer, freed only after the native call returns.
            IntPtr p1 = Marshal.StringToHGlobalUni(userPassword);
            IntPtr p2 = Marshal.StringToHGlobalUni(ownerPassword);
            
            APTK_SetPDFSecurity(
                zToolkit,
                isAnsi,
                nEncrLevel,
                p1,
                p2,
                canPrint, canEdit, canCopy, canModify, canFillInFormFields, canMakeAccessible, canAssemble, canReproduce);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }

        /// <summary>
        /// Forwards a transparency type and two floats. No strings are involved, so nothing is
        /// allocated or freed.
        /// </summary>
        internal void Int_APTK_SetTransparency(IntPtr zToolkit, Int32 TransparencyType, float pctStroke, float pctFill)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetTransparency = (fpAPTK_SetTransparency)AcquireSingleDelegate("APTK_SetTransparency", typeof(fpAPTK_SetTransparency), APTK_SetTransparency)) == null) return;

            APTK_SetTransparency(
                zToolkit,
                TransparencyType, pctStroke, pctFill);

        }

        /// <summary>
        /// Sets a double-valued XML property. The target object is identified by XMLPointer, with
        /// key and attribute name marshaled as UTF-16.
        /// </summary>
        internal void Int_APTK_SetXMLPropertyDouble(IntPtr zToolkit, IntPtr XMLPointer, Boolean isAnsi, String key, double newValue, String attributeName)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetXMLPropertyDouble = (fpAPTK_SetXMLPropertyDouble)AcquireSingleDelegate("APTK_SetXMLPropertyDouble", typeof(fpAPTK_SetXMLPropertyDouble), APTK_SetXMLPropertyDouble)) == null) return;

            IntPtr p1 = Marshal.StringToHGlobalUni(key);
            IntPtr p2 = Marshal.StringToHGlobalUni(attributeName);

            // The double value passes by value; only the key and attribute name need buffers.
            APTK_SetXMLPropertyDouble(
                zToolkit,
                XMLPointer, isAnsi, p1, newValue, p2);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }

        /// <summary>
        /// Same as the double variant, but forwards a float value.
        /// </summary>
        internal void Int_APTK_SetXMLPropertyFloat(IntPtr zToolkit, IntPtr XMLPointer, Boolean isAnsi, String key, float newValue, String attributeName)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetXMLPropertyFloat = (fpAPTK_SetXMLPropertyFloat)AcquireSingleDelegate("APTK_SetXMLPropertyFloat", typeof(fpAPTK_SetXMLPropertyFloat), APTK_SetXMLPropertyFloat)) == null) return;

            IntPtr p1 = Marshal.StringToHGlobalUni(key);
            IntPtr p2 = Marshal.StringToHGlobalUni(attributeName);

            APTK_SetXMLPropertyFloat(
                zToolkit,
                XMLPointer, isAnsi, p1, newValue, p2);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }

        /// <summary>
        /// Same as the double variant, but forwards a 32-bit int value.
        /// </summary>
        internal void Int_APTK_SetXMLPropertyLong(IntPtr zToolkit, IntPtr XMLPointer, Boolean isAnsi, String key, int newValue, String attributeName)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetXMLPropertyLong = (fpAPTK_SetXMLPropertyLong)AcquireSingleDelegate("APTK_SetXMLPropertyLong", typeof(fpAPTK_SetXMLPropertyLong), APTK_SetXMLPropertyLong)) == null) return;

            IntPtr p1 = Marshal.StringToHGlobalUni(key);
            IntPtr p2 = Marshal.StringToHGlobalUni(attributeName);

            APTK_SetXMLPropertyLong(
                zToolkit,
                XMLPointer, isAnsi, p1, newValue, p2);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }

        /// <summary>
        /// Same as the double variant, but forwards an Int16 value.
        /// </summary>
        internal void Int_APTK_SetXMLPropertyShort(IntPtr zToolkit, IntPtr XMLPointer, Boolean isAnsi, String key, Int16 newValue, String attributeName)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetXMLPropertyShort = (fpAPTK_SetXMLPropertyShort)AcquireSingleDelegate("APTK_SetXMLPropertyShort", typeof(fpAPTK_SetXMLPropertyShort), APTK_SetXMLPropertyShort)) == null) return;

            IntPtr p1 = Marshal.StringToHGlobalUni(key);
            IntPtr p2 = Marshal.StringToHGlobalUni(attributeName);

            APTK_SetXMLPropertyShort(
                zToolkit,
                XMLPointer, isAnsi, p1, newValue, p2);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }
        /// <summary>
        /// String-valued variant. The value itself also needs an unmanaged buffer, so three buffers
        /// are allocated and freed.
        /// </summary>
        internal void Int_APTK_SetXMLPropertyString(IntPtr zToolkit, IntPtr XMLPointer, Boolean isAnsi, String key, String newValue, String attributeName)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetXMLPropertyString = (fpAPTK_SetXMLPropertyString)AcquireSingleDelegate("APTK_SetXMLPropertyString", typeof(fpAPTK_SetXMLPropertyString), APTK_SetXMLPropertyString)) == null) return;

            IntPtr p1 = Marshal.StringToHGlobalUni(key);
            // The value is placed between key and attribute name, matching its argument position
            // in the call below.
            IntPtr p2 = Marshal.StringToHGlobalUni(newValue);
            IntPtr p3 = Marshal.StringToHGlobalUni(attributeName);

            APTK_SetXMLPropertyString(
                zToolkit,
                XMLPointer, isAnsi, p1, p2, p3);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
            Marshal.FreeHGlobal(p3);
        }

        /// <summary>
        /// Sets a form-field property by field name. The data string is marshaled and propertyType,
        /// instance and index pass by value.
        /// </summary>
        internal void Int_APTK_SetFormFieldProperty(IntPtr zToolkit, Boolean isAnsi, String FieldName, int propertyType, String t_Data, Int32 instance, Int16 index)
        {

            // Returns without effect if the export cannot be bound.
            if ((APTK_SetFormFieldProperty = (fpAPTK_SetFormFieldProperty)AcquireSingleDelegate("APTK_SetFormFieldProperty", typeof(fpAPTK_SetFormFieldProperty), APTK_SetFormFieldProperty)) == null) return;

            IntPtr p1 = Marshal.StringToHGlobalUni(FieldName);
            IntPtr p2 = Marshal.StringToHGlobalUni(t_Data);

            // The Int32 instance and Int16 index go through unchanged; no check is made against
            // the field's actual instances.
            APTK_SetFormFieldProperty(
                zToolkit,
                isAnsi,
                p1,
                propertyType,
                p2,
                instance,
                index);

            Marshal.FreeHGlobal(p1);
            Marshal.FreeHGlobal(p2);
        }

    }
}
