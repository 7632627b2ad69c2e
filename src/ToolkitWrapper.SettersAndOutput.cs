using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;

namespace AlnoNo
{
    #region Wrapper Class

    internal partial class ToolkitWrapper : IDisposable
    {        
        // Set an UTF-16 header text for ONE page or the whole document.
        // If byte StringUni is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and the output header text will be encoded in UTF-16
        // Otherwise the text will be encoded in WinAnsiEncoding or MacRomanEncoding (default)
        internal void Int_APTK_SetHeaderText(IntPtr zToolkit, bool isAnsi, float X, float Y,
            string text)
        {
            // Every wrapper follows the same order: the current delegate field is passed to
            // AcquireSingleDelegate and the result is stored back in that field, and only then is
            // it checked for null. Keeping the assignment ahead of the null test means a missing
            // native export turns the call into a silent no-op rather than a
            // NullReferenceException.
            APTK_SetHeaderText =
            (fpAPTK_SetHeaderText)AcquireSingleDelegate("APTK_SetHeaderText", typeof(fpAPTK_SetHeaderText),
                this.APTK_SetHeaderText);
            // A null delegate means the export could not be resolved. The method returns before
            // any string is marshalled, so nothing needs to be freed on this path.
            if (APTK_SetHeaderText == null)
                return;

            // StringToHGlobalUni copies the text as a null-terminated UTF-16 string into unmanaged
            // memory; a null text yields IntPtr.Zero. The native call receives UTF-16 whatever the
            // value of isAnsi.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(text);
            APTK_SetHeaderText(zToolkit, isAnsi, X, Y, hGlobal);
            // FreeHGlobal must follow the native call and must not come before it, because the
            // native side reads the buffer during the call; FreeHGlobal on IntPtr.Zero does
            // nothing, so null text is handled as well.
            Marshal.FreeHGlobal(hGlobal);
        }

        // Set a vertical header line for ONE page or the whole document.
        // Lines will only cross text on pages where there is text under a given line (for example, avoid line crosses font names, headers etc.)
        // Lines are drawn above text (objects are drawn on top of each other following the drawing sequence)
        internal void Int_APTK_SetHeaderVLine(IntPtr zToolkit, float Y1, float Y2, float X, float width)
        {
            APTK_SetHeaderVLine =
            (fpAPTK_SetHeaderVLine)AcquireSingleDelegate("APTK_SetHeaderVLine", typeof(fpAPTK_SetHeaderVLine),
                this.APTK_SetHeaderVLine);
            if (APTK_SetHeaderVLine == null)
                return;

            APTK_SetHeaderVLine(zToolkit, Y1, Y2, X, width);           
        }

        // Set an UTF-16 header text with a Page Number for ONE page or the whole document.
        // If byte StringUni is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and the output header text will be encoded in UTF-16
        // Otherwise the text will be encoded in WinAnsiEncoding or MacRomanEncoding (default)
        // FirstPageNumber (1-based) and will correspond to the number of the first page where the
        // text is to be displayed (may or may not be the first page of document
        // The inserted string has this format: [original text] Page (7) (where 7 is the current page number)
        // If a page is not to be renumbered, that page is skipped (does not count) in the page numbering sequence.
        internal void Int_APTK_SetHeaderWPgNbr(IntPtr zToolkit, bool isAnsi, float X, float Y, string text,
            int firstPageNbr)
        {
            APTK_SetHeaderWPgNbr =
            (fpAPTK_SetHeaderWPgNbr)AcquireSingleDelegate("APTK_SetHeaderWPgNbr", typeof(fpAPTK_SetHeaderWPgNbr),
                this.APTK_SetHeaderWPgNbr);
            if (APTK_SetHeaderWPgNbr == null)
                return;

            // The text is handed over as UTF-16 in unmanaged memory; a null text becomes
            // IntPtr.Zero.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(text);
            APTK_SetHeaderWPgNbr(zToolkit, isAnsi, X, Y, hGlobal, firstPageNbr);
            // The buffer is released only after the native call has returned; the native side must
            // not keep the pointer past this point.
            Marshal.FreeHGlobal(hGlobal);
        }

        // Set the JPEG or BMP image in memory stream to be used in the next drawing operation
        internal void Int_APTK_SetImageMemory(IntPtr zToolkit, IntPtr memoryStream, int size)
        {
            // The memory pointer and size are passed through as given. This wrapper does not copy,
            // pin or free the image data, so the caller keeps ownership of it.
            APTK_SetImageMemory =
            (fpAPTK_SetImageMemory)AcquireSingleDelegate("APTK_SetImageMemory", typeof(fpAPTK_SetImageMemory),
                this.APTK_SetImageMemory);
            if (APTK_SetImageMemory == null)
                return;

            // The caller has to keep memoryStream valid for as long as the native side uses it.
            APTK_SetImageMemory(zToolkit, memoryStream, size);
        }

        // Set document information.
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        // Otherwise all string parameters are encoded in WinAnsiEncoding or MacRomanEncoding
        internal void Int_APTK_SetInfo(IntPtr zToolkit, bool isAnsi, string title,
            string subject, string author, string keywords)
        {
            APTK_SetInfo =
            (fpAPTK_SetInfo)AcquireSingleDelegate("APTK_SetInfo", typeof(fpAPTK_SetInfo), this.APTK_SetInfo);
            if (APTK_SetInfo == null)
                return;

            // All four strings are marshalled before the single native call; any of them that is
            // null is passed as IntPtr.Zero.
            IntPtr hGlobalTitle = Marshal.StringToHGlobalUni(title);
            IntPtr hGlobalSub = Marshal.StringToHGlobalUni(subject);
            IntPtr hGlobalAuth = Marshal.StringToHGlobalUni(author);
            IntPtr hGlobalKey = Marshal.StringToHGlobalUni(keywords);
            APTK_SetInfo(zToolkit, isAnsi, hGlobalTitle, hGlobalSub, hGlobalAuth, hGlobalKey);
            // Each buffer is freed after the call, in the order it was allocated; the order itself
            // does not matter, but every allocation above needs exactly one matching free here.
            Marshal.FreeHGlobal(hGlobalTitle);
            Marshal.FreeHGlobal(hGlobalSub);
            Marshal.FreeHGlobal(hGlobalAuth);
            Marshal.FreeHGlobal(hGlobalKey);
        }

        // Set the memory stream to be used as the input by APTK, instead of a file on a disk
        internal void Int_APTK_SetInputMemory(IntPtr zToolkit, IntPtr memoryStream, int size)
        {
            // The input pointer and size are passed through as given and not copied, so the caller
            // keeps ownership of the input memory.
            APTK_SetInputMemory =
            (fpAPTK_SetInputMemory)AcquireSingleDelegate("APTK_SetInputMemory", typeof(fpAPTK_SetInputMemory),
                this.APTK_SetInputMemory);
            if (APTK_SetInputMemory == null)
                return;

            // The caller has to keep memoryStream valid for as long as the native side reads from
            // it.
            APTK_SetInputMemory(zToolkit, memoryStream, size);
        }

        // Set page labels for document pages in range [Start, End], with page number starting at StartValue.
        // Page labels are printed below each individual page
        // Prefix is optional. The page labels reset if a series of pages jumps over the end point and starts again later.
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        // Otherwise all string parameters are encoded in WinAnsiEncoding or MacRomanEncoding
        internal void Int_APTK_SetOutputPageLabels(IntPtr zToolkit, bool isAnsi, int StartPage,
            int EndPage, PageLabelStyle Style, string Prefix, int StartValue)
        {
            APTK_SetOutputPageLabels =
            (fpAPTK_SetOutputPageLabels)AcquireSingleDelegate("APTK_SetOutputPageLabels", typeof(fpAPTK_SetOutputPageLabels),
                this.APTK_SetOutputPageLabels);

            if (APTK_SetOutputPageLabels == null)
                return;
            
            // A null Prefix is passed as IntPtr.Zero, which is how an optional prefix can be left
            // out.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(Prefix);
            // The argument order differs from the managed signature: StartValue comes before the
            // prefix pointer here, matching the delegate's parameter list rather than this
            // method's.
            APTK_SetOutputPageLabels(zToolkit, isAnsi, StartPage, EndPage, Style, StartValue, hGlobal);
            Marshal.FreeHGlobal(hGlobal);
        }

        // Set new Art Box (pagespace coordinates) for one document page or the whole document.
        // If Page is negative, all pages
        internal void Int_APTK_SetOutputArtBox(IntPtr zToolkit, float LLX, float LLY, float URX,
            float URY, long Page)
        {
            // A negative Page applies the box to all pages; the long value is passed through
            // unchecked.
            APTK_SetOutputArtBox =
            (fpAPTK_SetOutputArtBox)AcquireSingleDelegate("APTK_SetOutputArtBox", typeof(fpAPTK_SetOutputArtBox),
                this.APTK_SetOutputArtBox);
            if (APTK_SetOutputArtBox == null)
                return;

            APTK_SetOutputArtBox(zToolkit, LLX, LLY, URX, URY, Page);
        }

        // Set new Bleed Box (pagespace coordinates) for one document page or the whole document.
        // If Page is negative, all pages
        internal void Int_APTK_SetOutputBleedBox(IntPtr zToolkit, float LLX, float LLY, float URX,
            float URY, long Page)
        {
            APTK_SetOutputBleedBox =
            (fpAPTK_SetOutputBleedBox)AcquireSingleDelegate("APTK_SetOutputBleedBox", typeof(fpAPTK_SetOutputBleedBox),
                this.APTK_SetOutputBleedBox);

            if (APTK_SetOutputBleedBox == null)
                return;

            APTK_SetOutputBleedBox(zToolkit, LLX, LLY, URX, URY, Page);
        }

        // Set new Crop Box (pagespace coordinates) for one document page or the whole document.
        // If Page is negative, all pages
        internal void Int_APTK_SetOutputCropBox(IntPtr zToolkit, float LLX, float LLY, float URX,
            float URY, long Page)
        {
            APTK_SetOutputCropBox =
            (fpAPTK_SetOutputCropBox)AcquireSingleDelegate("APTK_SetOutputCropBox", typeof(fpAPTK_SetOutputCropBox),
                this.APTK_SetOutputCropBox);

            if (APTK_SetOutputCropBox == null)
                return;

            APTK_SetOutputCropBox(zToolkit, LLX, LLY, URX, URY, Page);
        }

        // Set the document Media Box (pagespace coordinates) for one document page or the whole document.
        // If Page is negative, all pages.
        // When a new page is added after SetOutputMediaBox with page parameter -1, this new page gets the media box/rotation attributes
        // set with this function
        //
        // By default (if this function is not called), a page has the same media box as the original page in the input file. If a new page is
        // added to the output document, it has the same media box as the previous page
        internal void Int_APTK_SetOutputMediaBox(IntPtr zToolkit, float LLX, float LLY, float URX, 
            float URY, long Page)
        {
            // A Page of -1 also sets the media box for pages added later; no check is made here on
            // the page or on the coordinates.
            APTK_SetOutputMediaBox =
            (fpAPTK_SetOutputMediaBox)AcquireSingleDelegate("APTK_SetOutputMediaBox", typeof(fpAPTK_SetOutputMediaBox),
                this.APTK_SetOutputMediaBox);
            if (APTK_SetOutputMediaBox == null)
                return;

            APTK_SetOutputMediaBox(zToolkit, LLX, LLY, URX, URY, Page);
        }

        // Set the document security (RC4 40-bit encryption, Adobe PDF Reference Rev 1.3). Obsolete. Use SetOutputSecurity128 if possible.
        //
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        //
        // userPassword is used to open the document. If no password is needed to open document, pass IntPtr.Zero in userPassword
        // and empty string in the managed version, e.g. Int_SetOutputSecurity(zToolkit, isAnsi, IntPtr.Zero, 
        // String.Empty, ownerPassword, //etc.)
        //
        //
        // userPassword and ownerPassword are 32-byte strings. Adobe compatible padding is performed; të password will be truncated to 32 bytes
        //
        // PDF Security settings (user permissions):
        // canPrint - Print the document
        // canEdit - Modify the contents of the document by operations other than those controlled by CanFillInFormFields,
        // CanCopy (copy or extract text graphics, ()controlled by SetOutputSecurity128 only) 
        // and CanModify (add or modify text annotations, fill in form fields, and, if CanEdit is also true, create or
        // modify interactive form fields (including signature fields) controlled by SetOutputSecurity128 only)
        // canCopy- copy or otherwise extract text and graphics from the document
        // canModify- add or modify text annotations, fill in interactive form fields, and, if canEdit is also TRUE, create or modify 
        // interactive form fields (including signature fields)
        // If a field is set to TRUE, the user is allowed certain action (for example, if canPrint is TRUE, document printing is allowed)

        internal void Int_APTK_SetOutputSecurity(IntPtr zToolkit, bool isAnsi,
                string userPassword, string ownerPassword, bool canPrint,
                bool canEdit, bool canCopy, bool canModify)
        {
            APTK_SetOutputSecurity =
                (fpAPTK_SetOutputSecurity)AcquireSingleDelegate("APTK_SetOutputSecurity", 
                typeof(fpAPTK_SetOutputSecurity), this.APTK_SetOutputSecurity);
            if (APTK_SetOutputSecurity == null)
                return;

            // A null userPassword becomes IntPtr.Zero, which is the form described above for a
            // document that opens without a password.
            IntPtr hGlobalUser = Marshal.StringToHGlobalUni(userPassword);
            IntPtr hGlobalOwner = Marshal.StringToHGlobalUni(ownerPassword);
            APTK_SetOutputSecurity(zToolkit, isAnsi, hGlobalUser, hGlobalOwner, canPrint, canEdit, canCopy, canModify);
            // The password buffers hold plain UTF-16 text in unmanaged memory until this point and
            // are released right after the native call.
            Marshal.FreeHGlobal(hGlobalUser);
            Marshal.FreeHGlobal(hGlobalOwner);
        }

        // Set the document security using RC4 128-bit encryption, as per Adobe PDF reference in Acrobat 7+ (Security Handler V4) and PDF15+. Recommended.
        //
        // if canCopy is true, the user is allowed to copy or extract text and graphics from the document.
        //
        // if canFillInFormFields is true, fill in form fields, regardless of the setting of CanModify.
        // if canModify is true, you are allowed to add or modify text annotations for interactive form fields (including signature fields)
        //
        // canMakeAccessible (controlled by canCopy) - extract text and graphics (in support of accessibility to disabled users or other purposes)
        // canAssemble not supported - insert, rotate, or delete pages and create bookmarks or thumbnail images, regardless of the setting of CanModify (requires Acrobat 3 security handler 4
        // canReproduce - not supported, print the document to a representation from which a faithful digital copy of the PDF
        // content could be generated. same as canPrint
        //
        // For detailed description of other parameters, please see http://partnerships.adobe.com/asn/developer/acrosdk/DOCS/PDFReference17.pdf

        internal void Int_APTK_SetOutputSecurity128(IntPtr zToolkit, bool isAnsi,
                string userPassword, string ownerPassword, bool canPrint,
                bool canEdit, bool canCopy, bool canModify, bool canFillInFormFields,
                bool canMakeAccessible, bool canAssemble, bool canReproduce)
        {
            APTK_SetOutputSecurity128 =
                (fpAPTK_SetOutputSecurity128)AcquireSingleDelegate("APTK_SetOutputSecurity128",
                typeof(fpAPTK_SetOutputSecurity128),
                this.APTK_SetOutputSecurity128);
            if (APTK_SetOutputSecurity128 == null)
                return;

            // A null userPassword becomes IntPtr.Zero, which is the form for a document that opens
            // without a password.
            IntPtr hGlobalUser = Marshal.StringToHGlobalUni(userPassword);
            IntPtr hGlobalOwner = Marshal.StringToHGlobalUni(ownerPassword);
            APTK_SetOutputSecurity128(zToolkit, isAnsi, hGlobalUser, hGlobalOwner, canPrint, canEdit, canCopy,
                canModify, canFillInFormFields, canMakeAccessible, canAssemble, canReproduce);
            // Both password buffers are freed only after the native call has returned.
            Marshal.FreeHGlobal(hGlobalUser);
            Marshal.FreeHGlobal(hGlobalOwner);
        }

        // Set new Trim Box (pagespace coordinates) for one document page or the whole document.
        // If Page is negative, all pages
        internal void Int_APTK_SetOutputTrimBox(IntPtr zToolkit, float LLX, float LLY, float URX,
            float URY, long Page)
        {
            APTK_SetOutputTrimBox =
            (fpAPTK_SetOutputTrimBox)AcquireSingleDelegate("APTK_SetOutputTrimBox", typeof(fpAPTK_SetOutputTrimBox),
                this.APTK_SetOutputTrimBox);

            if (APTK_SetOutputTrimBox == null)
                return;

            APTK_SetOutputTrimBox(zToolkit, LLX, LLY, URX, URY, Page);
        }

        // Set the value of a property described by (zPointer, propType) to be of type double
        internal void Int_APTK_SetPropertyDouble(IntPtr zToolkit, IntPtr zPointer, int propType,
            double doubleValue)
        {
            // The value is passed through unchanged; propType is not checked against zPointer
            // here.
            APTK_SetPropertyDouble =
            (fpAPTK_SetPropertyDouble)AcquireSingleDelegate("APTK_SetPropertyDouble", typeof(fpAPTK_SetPropertyDouble),
                this.APTK_SetPropertyDouble);

            if (APTK_SetPropertyDouble == null)
                return;

            APTK_SetPropertyDouble(zToolkit, zPointer, propType, doubleValue);
        }

        // Set the value of a property described by (zPointer, propType) to be of type float
        internal void Int_APTK_SetPropertyFloat(IntPtr zToolkit, IntPtr zPointer, int propType,
            float floatValue)
        {
            APTK_SetPropertyFloat =
            (fpAPTK_SetPropertyFloat)AcquireSingleDelegate("APTK_SetPropertyFloat", typeof(fpAPTK_SetPropertyFloat),
                this.APTK_SetPropertyFloat);

            if (APTK_SetPropertyFloat == null)
                return;

            APTK_SetPropertyFloat(zToolkit, zPointer, propType, floatValue);
        }

        // Set the value of a property described by (zPointer, propType, index) to be of type float
        internal void Int_APTK_SetPropertyFloat_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, 
            int propType, float floatValue)
        {
            APTK_SetPropertyFloat_Indexed =
            (fpAPTK_SetPropertyFloat_Indexed)AcquireSingleDelegate("APTK_SetPropertyFloat_Indexed",
            typeof(fpAPTK_SetPropertyFloat_Indexed), this.APTK_SetPropertyFloat_Indexed);

            if (APTK_SetPropertyFloat_Indexed == null)
                return;

            APTK_SetPropertyFloat_Indexed(zToolkit, zPointer, nIndex, propType, floatValue);
        }

        // Set the value of a property described by (zPointer, propType) to be of type long
        internal void Int_APTK_SetPropertyLong(IntPtr zToolkit, IntPtr zPointer, int propType,
            int longValue)
        {
            // The value is declared int in .NET even though the native name says Long.
            APTK_SetPropertyLong =
            (fpAPTK_SetPropertyLong)AcquireSingleDelegate("APTK_SetPropertyLong", typeof(fpAPTK_SetPropertyLong),
                this.APTK_SetPropertyLong);

            if (APTK_SetPropertyLong == null)
                return;

            APTK_SetPropertyLong(zToolkit, zPointer, propType, longValue);
        }

        // Set the value of a property described by (zPointer, propType, index) to be of type long
        internal void Int_APTK_SetPropertyLong_Indexed(IntPtr zToolkit, IntPtr zPointer, int nIndex, 
            int propType, int longValue)
        {
            APTK_SetPropertyLong_Indexed =
            (fpAPTK_SetPropertyLong_Indexed)AcquireSingleDelegate("APTK_SetPropertyLong_Indexed",
            typeof(fpAPTK_SetPropertyLong_Indexed), this.APTK_SetPropertyLong_Indexed);

            if (APTK_SetPropertyLong_Indexed == null)
                return;

            APTK_SetPropertyLong_Indexed(zToolkit, zPointer, nIndex, propType, longValue);
        }

        // Set the value of a property described by (zPointer, propType) to be of type short
        internal void Int_APTK_SetPropertyShort(IntPtr zToolkit, IntPtr zPointer, int propType,
            short shortValue)
        {
            // The value is passed as a 16-bit short.
            APTK_SetPropertyShort =
            (fpAPTK_SetPropertyShort)AcquireSingleDelegate("APTK_SetPropertyShort", typeof(fpAPTK_SetPropertyShort),
                this.APTK_SetPropertyShort);

            if (APTK_SetPropertyShort == null)
                return;

            APTK_SetPropertyShort(zToolkit, zPointer, propType, shortValue);
        }

        // Set the value of a property described by (zPointer, propType) to be of type UTF-16 string
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        // Otherwise all string parameters are encoded in WinAnsiEncoding or MacRomanEncoding
        internal void Int_APTK_SetPropertyString(IntPtr zToolkit, bool isAnsi, IntPtr zPointer,
            int propType, string stringValue)
        {
            APTK_SetPropertyString =
            (fpAPTK_SetPropertyString)AcquireSingleDelegate("APTK_SetPropertyString", typeof(fpAPTK_SetPropertyString),
                this.APTK_SetPropertyString);

            if (APTK_SetPropertyString == null)
                return;

            // A null stringValue becomes IntPtr.Zero.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(stringValue);
            APTK_SetPropertyString(zToolkit, isAnsi, zPointer, propType, hGlobal);
            Marshal.FreeHGlobal(hGlobal);
        }

        // Set string value of a property described by (zPointer, propType, index)

        // This double function is used to set the value of a property that is indexed by zPointer and, possibly, nIndex, which can access other properties into (zPointer, propType)
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // No validation is performed, so the property type and the parameter index must pertain to the Pointer (for example, the Pointer is a form field and the propType is the text font size of one of its states)
        internal void Int_APTK_SetPropertyString_Indexed(IntPtr zToolkit, bool isAnsi, IntPtr zPointer, 
            int index, int propType, string stringValue)
        {
            APTK_SetPropertyString_Indexed =
            (fpAPTK_SetPropertyString_Indexed)AcquireSingleDelegate("APTK_SetPropertyString_Indexed",
            typeof(fpAPTK_SetPropertyString_Indexed), this.APTK_SetPropertyString_Indexed);

            if (APTK_SetPropertyString_Indexed == null)
                return;

            // A null stringValue becomes IntPtr.Zero. index and propType are not validated here,
            // so they must belong to zPointer.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(stringValue);
            APTK_SetPropertyString_Indexed(zToolkit, isAnsi, zPointer, index, propType, hGlobal);
            Marshal.FreeHGlobal(hGlobal);
        }

        // Decompress an LZW/Flate compressed file
        internal int Int_APTK_RestoreFile(IntPtr zToolkit, string InputFile, string OutputFile,
            int Version)
        {
            APTK_RestoreFile =
            (fpAPTK_RestoreFile)AcquireSingleDelegate("APTK_RestoreFile", typeof(fpAPTK_RestoreFile),
                this.APTK_RestoreFile);

            // 0 is returned when the entry point is missing, so callers cannot tell that case
            // apart from a native result of 0.
            if (APTK_RestoreFile == null)
                return 0;

            IntPtr inputNameHGlobal = Marshal.StringToHGlobalUni(InputFile);
            IntPtr outputNameHGlobal = Marshal.StringToHGlobalUni(OutputFile);
            // The second argument is always false here, whatever encoding the caller has in mind;
            // both paths are sent as UTF-16.
            int result = APTK_RestoreFile(zToolkit, false, inputNameHGlobal, outputNameHGlobal, Version);
            // Both path buffers are freed only after the result has been taken, and that result is
            // returned unchanged.
            Marshal.FreeHGlobal(inputNameHGlobal);
            Marshal.FreeHGlobal(outputNameHGlobal);
            return result;
        }

        // Open a file at location FileName for output. Instead of input functions (APTK_GetPageContents, APTK_Aper etc),
        // all output functions (APTK_SetOutput*, APTK_PreserveLogStructure etc) can be used with this file.
        //
        // If FileName is not NULL, the file with the name FileName is created (or the function oepration fails if the file already exists and Append is FALSE).
        //
        // If FileName is NULL and Append is TRUE, the output is appended to the old document, which has already been open for output (for example, by a previous call of APTK_OpenOutputFile(input, NULL, 0))
        //
        // If FileName is NULL and Append is FALSE, number of lines in the output stream is reset, and the new output sequence (beginning to end) can be written.
        //
        // When there are multiple output streams in memory, the above actions also imply switching to the output stream that last wrote some output into the library block buffer.
        internal int Int_APTK_OpenOutputFile(IntPtr zToolkit, string FileName, bool Append)
        {
            APTK_OpenOutputFile =
            (fpAPTK_OpenOutputFile)AcquireSingleDelegate("APTK_OpenOutputFile", typeof(fpAPTK_OpenOutputFile),
                this.APTK_OpenOutputFile);

            // 0 is returned when the entry point is missing, so callers cannot tell that case
            // apart from a native result of 0.
            if (APTK_OpenOutputFile == null)
                return 0;

            // A null FileName becomes IntPtr.Zero, which is the NULL file name that selects the
            // append or reset behaviour described above.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(FileName);
            // Append is sent as an int: Convert.ToInt32 maps true to 1 and false to 0.
            int iAppend = Convert.ToInt32(Append);
            // The encoding flag is always false here, whatever encoding the caller has in mind.
            int output = APTK_OpenOutputFile(zToolkit, false, hGlobal, iAppend);
            Marshal.FreeHGlobal(hGlobal);
            return output;
        }

        // Free the current page verso (graphics) resources and add a new blank page to the end of document with the given width and height
        internal void Int_APTK_NewPage(IntPtr zToolkit, float Width, float Height, 
            short Rotation)
        {
            // Rotation is passed as a short without validation.
            APTK_NewPage =
            (fpAPTK_NewPage)AcquireSingleDelegate("APTK_NewPage", typeof(fpAPTK_NewPage),
                this.APTK_NewPage);

            if (APTK_NewPage == null)
                return;

            APTK_NewPage(zToolkit, Width, Height, Rotation);
        }

        // Set the void value of a property described by (zPointer, propType, index)
        internal void Int_APTK_SetPropertyVD(IntPtr zToolkit, IntPtr zPointer, int propType)
        {
            // Only the pointer and the property type are sent; no value accompanies this call.
            APTK_SetPropertyVD =
            (fpAPTK_SetPropertyVD)AcquireSingleDelegate("APTK_SetPropertyVD", typeof(fpAPTK_SetPropertyVD),
                this.APTK_SetPropertyVD);
            if (APTK_SetPropertyVD == null)
                return;

            APTK_SetPropertyVD(zToolkit, zPointer, propType);
        }

        // Sets visual options for Acrobat viewers. Options are persisted for the whole document
        // Page Layout (page and thumbnail display) options are set with separate functions
        internal void Int_APTK_SetViewerPreferences(IntPtr zToolkit, bool hideToolbar, bool hideMenubar,
            bool hideWindowUI, bool fitWindow, bool centerWindow)
        {
            // The five flags are passed as bool without conversion, unlike Append in
            // Int_APTK_OpenOutputFile, which is sent as an int.
            APTK_SetViewerPreferences =
            (fpAPTK_SetViewerPreferences)AcquireSingleDelegate("APTK_SetViewerPreferences",
            typeof(fpAPTK_SetViewerPreferences), this.APTK_SetViewerPreferences);
            
            if (APTK_SetViewerPreferences == null)
                return;

            APTK_SetViewerPreferences(zToolkit, hideToolbar, hideMenubar, hideWindowUI,
                fitWindow, centerWindow);
        }

        // Create a signature field ready for the signing process; don't sign the document
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        // Otherwise all string parameters are encoded in WinAnsiEncoding or MacRomanEncoding

        internal void Int_APTK_SignOutputFile(IntPtr zToolkit, bool isAnsi, int sigNumber, string location,
                string reason, string contactInfo, int encoding)
        {
            APTK_SignOutputFile =
            (fpAPTK_SignOutputFile)AcquireSingleDelegate("APTK_SignOutputFile", typeof(fpAPTK_SignOutputFile),
                this.APTK_SignOutputFile);

            if (APTK_SignOutputFile == null)
                return;

            // A null location, reason or contactInfo becomes IntPtr.Zero.
            IntPtr locationHGlobal = Marshal.StringToHGlobalUni(location);
            IntPtr reasonHGlobal = Marshal.StringToHGlobalUni(reason);
            IntPtr contactInfoHGlobal = Marshal.StringToHGlobalUni(contactInfo);
            APTK_SignOutputFile(zToolkit, isAnsi, sigNumber, locationHGlobal, reasonHGlobal, contactInfoHGlobal, encoding);
            // All three buffers are freed only after the native call has returned.
            Marshal.FreeHGlobal(locationHGlobal);
            Marshal.FreeHGlobal(reasonHGlobal);
            Marshal.FreeHGlobal(contactInfoHGlobal);
        }

        // Add the UTF-16 string to the cover page stream. If PageNumber >= 0, add the cover page after the first PageNumber pages
        // Returns 1 for PDF output, 0 for any other
        internal int Int_APTK_AddToCoverStream(IntPtr zToolkit, bool isAnsi, string Data, int PageNumber)
        {
            APTK_AddToCoverStream =
            (fpAPTK_AddToCoverStream)AcquireSingleDelegate("APTK_AddToCoverStream", typeof(fpAPTK_AddToCoverStream),
                this.APTK_AddToCoverStream);

            // 0 is returned when the entry point is missing, which is the same value the native
            // side uses for non-PDF output.
            if (APTK_AddToCoverStream == null)
                return 0;

            // A null Data string becomes IntPtr.Zero.
            IntPtr hGlobal = Marshal.StringToHGlobalUni(Data);
            int result = APTK_AddToCoverStream(zToolkit, isAnsi, hGlobal, PageNumber);
            Marshal.FreeHGlobal(hGlobal);
            return result;
        }

        // Apply 128-bit RC4 or 256-bit Adobe Extension Level 3 (Adobe doc. Supplement to PDF version 1.7, ExtensionLevel=3) AES encryption to a file.
        //
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        //
        // userPassword is used to open the document. If no password is needed to open document, pass IntPtr.Zero in userPassword
        // and empty string in the managed version, e.g. Int_SetOutputSecurity(zToolkit, isAnsi, IntPtr.Zero, 
        // String.Empty, ownerPassword, //etc.)
        //
        // userPassword and ownerPassword are truncated to at most 32 bytes
        //
        // PDF Security settings (user permissions):
        // canPrint - Print the document
        // canEdit - Modify the contents of the document by operations other than those controlled by CanFillInFormFields,
        // CanCopy (copy or extract text graphics, ()controlled by SetOutputSecurity128 only) 
        // and CanModify (add or modify text annotations, fill in form fields, and, if CanEdit is also true, create or
        // modify interactive form fields (including signature fields) controlled by SetOutputSecurity128 only)
        // canCopy- copy or otherwise extract text and graphics from the document
        // canModify- add or modify text annotations, fill in interactive form fields, and, if canEdit is also TRUE, create or modify 
        // interactive form fields (including signature fields)
        // If a field is set to TRUE, the user is allowed certain action (for example, if canPrint is TRUE, document printing is allowed)
        //
        // if canCopy is true, the user is allowed to copy or extract text and graphics from the document.
        //
        // if canFillInFormFields is true, fill in form fields, regardless of the setting of CanModify.
        // if canModify is true, you are allowed to add or modify text annotations for interactive form fields (including signature fields)
        //
        // canMakeAccessible (controlled by canCopy) - extract text and graphics (in support of accessibility to disabled users or other purposes)
        // canAssemble not supported - insert, rotate, or delete pages and create bookmarks or thumbnail images, regardless of the setting of CanModify (requires Acrobat 3 security handler 4
        // canReproduce - not supported, print the document to a representation from which a faithful digital copy of the PDF
        // content could be generated. Same as canPrint.
        internal int Int_APTK_EncryptFileAES(IntPtr zToolkit, bool isAnsi, string inputFileName,
            string outputFileName, string userPassword, string ownerPassword,
            bool canPrint, bool canEdit, bool canCopy,
            bool canModify, bool canFillInFormFields,
            bool canMakeAccessible, bool canAssemble, bool canReproduce)
        {
            APTK_EncryptFileAES =
            (fpAPTK_EncryptFileAES)AcquireSingleDelegate("APTK_EncryptFileAES",
            typeof(fpAPTK_EncryptFileAES), this.APTK_EncryptFileAES);

            // 0 is returned when the entry point is missing, so callers cannot tell that case
            // apart from a native result of 0.
            if (APTK_EncryptFileAES == null)
                return 0;

            // Four buffers are allocated before the call and all four are freed after it. Any
            // argument that is null is passed as IntPtr.Zero.
            IntPtr inputNameHGlobal = Marshal.StringToHGlobalUni(inputFileName);
            IntPtr outputNameHGlobal = Marshal.StringToHGlobalUni(outputFileName);
            IntPtr userPassHGlobal = Marshal.StringToHGlobalUni(userPassword);
            IntPtr ownerPassHGlobal = Marshal.StringToHGlobalUni(ownerPassword);
            int result = APTK_EncryptFileAES(zToolkit, isAnsi, inputNameHGlobal, outputNameHGlobal,
                userPassHGlobal, ownerPassHGlobal,
                canPrint, canEdit, canCopy, canModify,
                canFillInFormFields, canMakeAccessible, canAssemble,
                canReproduce);
            Marshal.FreeHGlobal(inputNameHGlobal);
            Marshal.FreeHGlobal(outputNameHGlobal);
            Marshal.FreeHGlobal(userPassHGlobal);
            Marshal.FreeHGlobal(ownerPassHGlobal);
            return result;
        }

        // Encrypt PDF version 12 (Adobe Acrobat 3) or higher file using RC4 128-bit level, PDF version 2 (Acrobat 8) or higher file with 
        // Adobe Extension Level 1 RC4 256-bit encryption, or PDF version 3 (Acrobat 9) or higher file with AES 256-bit encryption (Adobe Extension Level 3)
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16

        // Parameters:
        // userPassword is used to open the document. If no password is needed to open document, pass IntPtr.Zero in userPassword
        // and empty string in the managed version, e.g. Int_SetOutputSecurity(zToolkit, isAnsi, IntPtr.Zero, 
        // String.Empty, ownerPassword, //etc.)
        //
        // userPassword and ownerPassword are truncated to at most 32 bytes
        //
        // PDF Security settings (user permissions, see p. 322 of Open PDF Specification, Version 1.7):
        // canPrint - Print the document
        // canEdit - Modify the contents of the document by operations other than those controlled by CanFillInFormFields,
        // CanCopy (copy or extract text graphics, ()controlled by SetOutputSecurity128 only) 
        // and CanModify (add or modify text annotations, fill in form fields, and, if CanEdit is also true, create or
        // modify interactive form fields (including signature fields) controlled by SetOutputSecurity128 only)
        // canCopy- copy or otherwise extract text and graphics from the document
        // canModify- add or modify text annotations, fill in interactive form fields, and, if canEdit is also TRUE, create or modify 
        // interactive form fields (including signature fields)
        // If a field is set to TRUE, the user is allowed certain action (for example, if canPrint is TRUE, document printing is allowed)
        //
        // if canCopy is true, the user is allowed to copy or extract text and graphics from the document.
        //
        // if canFillInFormFields is true, fill in form fields, regardless of the setting of CanModify.
        // if canModify is true, you are allowed to add or modify text annotations for interactive form fields (including signature fields)
        //
        // canMakeAccessible (controlled by canCopy) - extract text and graphics (in support of accessibility to disabled users or other purposes)
        // canAssemble not supported - insert, rotate, or delete pages and create bookmarks or thumbnail images, regardless of the setting of CanModify (requires Acrobat 3 security handler 4
        // canReproduce - not supported, print the document to a representation from which a faithful digital copy of the PDF
        // content could be generated. Same as canPrint.
        //
        // nEncrLevel is 0 for 128-bit encryption, is 1 for 256-bit encryption, and is 2 for 256-bit AES (Extension Level 3)

        internal int Int_APTK_EncryptPDF(IntPtr zToolkit, bool isAnsi, int nEncrLevel,
            string inputFileName, string outputFileName,
            string userPassword, string ownerPassword,
            bool canPrint, bool canEdit, bool canCopy,
            bool canModify, bool canFillInFormFields,
            bool canMakeAccessible, bool canAssemble, bool canReproduce)
        {
            APTK_EncryptPDF =
            (fpAPTK_EncryptPDF)AcquireSingleDelegate("APTK_EncryptPDF",
            typeof(fpAPTK_EncryptPDF), this.APTK_EncryptPDF);

            // 0 is returned when the entry point is missing, so callers cannot tell that case
            // apart from a native result of 0.
            if (APTK_EncryptPDF == null)
                return 0;

            IntPtr inputNameHGlobal = Marshal.StringToHGlobalUni(inputFileName);
            IntPtr outputNameHGlobal = Marshal.StringToHGlobalUni(outputFileName);
            IntPtr userPassHGlobal = Marshal.StringToHGlobalUni(userPassword);
            IntPtr ownerPassHGlobal = Marshal.StringToHGlobalUni(ownerPassword);
            // nEncrLevel is passed through unchecked; the comment above lists 0, 1 and 2 as its
            // values.
            int result = APTK_EncryptPDF(zToolkit, isAnsi, nEncrLevel, inputNameHGlobal, outputNameHGlobal,
                userPassHGlobal, ownerPassHGlobal,
                canPrint, canEdit, canCopy, canModify,
                canFillInFormFields, canMakeAccessible, canAssemble,
                canReproduce);
            Marshal.FreeHGlobal(inputNameHGlobal);
            Marshal.FreeHGlobal(outputNameHGlobal);
            Marshal.FreeHGlobal(userPassHGlobal);
            Marshal.FreeHGlobal(ownerPassHGlobal);
            return result;
        }

        // Export Acrobat form as XML. TopElement is the name of the top XML element, Defaut separator is a string inserted between fields with the same name
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        internal IntPtr Int_APTK_ExportFormAsXML(IntPtr zToolkit, bool isAnsi, 
            string TopElement, string DefaultSeparator)
        {
            APTK_ExportFormAsXML =
            (fpAPTK_ExportFormAsXML)AcquireSingleDelegate("APTK_ExportFormAsXML",
            typeof(fpAPTK_ExportFormAsXML), this.APTK_ExportFormAsXML);

            // IntPtr.Zero is returned when the entry point is missing.
            if (APTK_ExportFormAsXML == null)
                return IntPtr.Zero;

            IntPtr topElementHGlobal = Marshal.StringToHGlobalUni(TopElement);
            IntPtr separatorHGlobal = Marshal.StringToHGlobalUni(DefaultSeparator);
            // The returned pointer comes from the native side and is handed back as it is; it is
            // not freed or copied here, unlike the two input buffers.
            IntPtr result = APTK_ExportFormAsXML(zToolkit, isAnsi, topElementHGlobal, separatorHGlobal);
            // Only the two input strings are freed here; the result pointer is left as it is.
            Marshal.FreeHGlobal(topElementHGlobal);
            Marshal.FreeHGlobal(separatorHGlobal);
            return result;
        }

        // Set a signature pattern (rectangle with text, graphics and optional image) to an existing signature field in a file.
        //
        // This function does not actually sign the document, but rather fill the field with the necessary information necessary for consequent signing
        // Signing segment sizes are also computed. After this function is exected, the output file is final and ready for signing.
        //
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        //
        // Pass NULL fileName to apply setting to the file open and active for input/output.
        // The signature field must be set to be one of two types:
        // 1) Non-visible: set width and height of the field to 0 (using APTK_SetFormFieldSize)
        // 2) Visible: the bounding box of the signature field defines the visible signature box; signature image (and text objects) will be rendered
        // using this box as the bounding box.
  
        // Parameters:
        // fileName or this function - the input file
        // outFileName is the output file
        //
        // fieldName is the name of the field to locate in a document
        // location - signing string
        // reason - signing string
        // contactinfo - signing string
        // flags, see below
        // sigNumber - 0-based signature number IN THE PAGE(optional, if the signature object is known). Not used when altName is supplied
        // When multiple fields with the same name exist, the signature number is selected among the fields with this name (0-based). If fields with fieldName do not exist or sigNumber
        // is incorrect, the signature field with field name composed of Sig1..SigN where N is the signature number+1 is looked for.
        // If sigNumber is -1, all visible fields with fieldNames Sig1..SigN will be signed, or, alternatively all visible fields with the specified field name will be signed
        // if fieldName is supplied. Use sigNumber -1 to sign a document that has only one signature field on the page/doc, or to sign
        // all signature fields
        // encoding - 0 for binary, 1 for PKCS#7 per FIPS PUB 186-2/186-3
        //
        // Alternate text display settings (signature flags). If a font or size is undefined (NULL or 0), Helvetica Normal 11 pt font is used. 
        // Signature layout (iText only). Pass APSIG_iTextLayout1 or APSIG_iTextLayout2 to use one of two

        // iText layouts. In layout 1, the signer''s name is positioned to on the first line of the text,
        // in layout 2 it is on the second line. Default is Acrobat'a default behavior (no forced layout)

        // Other flags:
        // if altTextFont == NULL, Helvetica Bold 12 pt is used. Otherwise the passed font and size is used.

        // Set the signature pattern to only include a text string, overriding any user setting.
        // If this field is not set (NULL), the signature text is included per user settings or form field visibility settings in PDF
    
        // The settings in flags in Acrobat PDF signature dictionary /Propbuildinfo section
        // APSIG_PropAuthTime - inlcude authentication time stamp
        // APSIG_PropKeyIdentifier - include key identifier
        // APSIG_PropRevision - include signature creation revision
        // APSIG_PropBuildDate - include build application information
        // APSIG_PropName - include signing application name
        // 
        // Acrobat PDF signature has three Ref streams. The ordinset number (int, 0-based) should be used
        // when setting values for the parameter REFSTREAM_xxxx
        // The settings in flags in Acrobat PDF signature dictionary -> Ref -> signature revisions section 
        // Signature revision settings are in REFSTREAM_DCTParams
        // Valid flags:
        //  for all Ref sections:
        //  APSIG_DigestLocation - include digest location
        //  APSIG_DigestMethod - include digest method
        //  
        //  for REFSTREAM_DCTParams:
        //  APSIG_Annots - inlcude annotation objects
        //  APSIG_Fields - include fields data
        //  APSIG_FillInForm - include filled in form
        //  APSIG_Op - include sigfield operation (set or delete)
        //  APSIG_PageInfo - include page information
        //  APSIG_RefStreamLock - inlcude lock information
        //  APSIG_RefStreamLockFieldsAll - include all document fields in the signature revision
        //  APSIG_RefStreamLockFieldsInclude - include only selected fields in teh signature revision and choice of how to specify other fields that are included
        //  APSIG_RefStreamLockFieldsExclude - include all fields except the specified fields
        //  APSIG_RefStreamLockFieldsList - if neither include nor exclude are specified, only the specified fields are included
        // if the option to include only a few fields in rev info (nondefault) include FieldMDP dictionary with field list
        // APSIG_FieldMPDAction - a. include action

        // APSIG_FieldMPDActionInclude - b. ... as APFDICT_ActionInclude
        // APSIG_FieldMPDActionExclude - c. ...as APFDICT_Exclude. Mutually exclusive with APFDICT_ActionInclude
        // APSIG_FieldMPDActionAll - d.... as APFDICT_ActionAll. Mutually exclusive wit APFDICT_ActionInclude and APFDICT_ActionExclude
        // The above three flags are mutually exclusive: use only one
        // APSIG_FieldMPDIncrementalAllowed - e. if the incremental updates of the document form are allowed (usually on the first signature only)
        // APSIG_FieldMPDLocked - f. if the document should be locked (form fields are changed), usually after the last signature (as in "Certifying (no sequential fields) signatures")
        // APSIG_FieldMPDPermissionP1 - no changes to file allowed
        // APSIG_FieldMPDPermissionP2 - Permitted changes are filling in forms, instantiating page templates, and signing
        // APSIG_FieldMPDPermissionP3 - Permitted changes are the same as for P2, plus annotation creation, deletion, and modification; form field fill-in and signing, and page template
        //                              instantiation. Used in certifying signatures
    
        // Pattern appearance settings. The text settings are as above. Image settings on the same image (checkbox for image) are below
        // APSIG_ApDefaultsFont - set default font and default font size to ApDefaultsFont and ApDefaultsFontSize, resp. Zapf Symbols 36.0 is used otherwise.
        // APSIG_ApDefaultsFontSize
        // APSIG_ApDate - include date
        // APSIG_ApL2 - include L2 (signature purpose description)
        // APSIG_ApName - include name
        // APSIG_ApReason - include reason
        // APSIG_ApLocation - inlcude location

        // APSIG_ApPosLeft - flush left
        // APSIG_ApPosBottom - flush bottom
        // mutually exclusive, use for text only
        //
        // Text and image flags for pattern creation. The image settings only affect the image portion and not the text!
        // APSIG_ApTextFontSize - the font used is set with an API (see below)
        // APSIG_ApNoFillTransparent - the text is not filled

        // APSIG_ApStrokeTransparent - text stroking will not occur
        // APSIG_ApNoFontEmbed - font is not embedded
        // APSIG_ApImage - include image per zImage settings. Pattern layout is defined via outline values (OutlineValueXXX below) and the appearance values (APSIG_Ap prefix).
        // APSIG_ApKeepAspectRatio - keeps the height and width ratio of the image (to the extent the rectangle shape allows it)
        //
        // for graphical signatures with the test, set  outline flag 
        // APSIG_OutlineTop - include outlining the object at the top (outline thickness is OutlineValueTop)
        // APSIG_OutlineBottom - inlcude outlining the object at the bottom (outline thickness is OutlineValueBottom)
        // APSIG_OutlineLeft - include outlining the object on the left (outline thickness is OutlineValueLeft)
        // APSIG_OutlineRight - include outlining the object on the right (outline thickness is OutlineValueRight)
        //
        //
        // Use this API to add background image, font and font size, and other parameters
        // background image file name. For imagem parameters, refer to Developer's Guide), e.g. APPROP_APP_Field, APPROP_APP_DrawStream, APPROP_APP_Image
        // use APPROP_APP_Image to connect to image, APPROP_APP_Object_Font and APPROP_APP_Object_Font_S to set the font
        // use APPROP_APP_Field OR-ed with APPROP_FIELD_Box to set the field pattern (for example, patterns OutlineValueXXX)
        // The text to display is set with APPROP_FORM_Text and it is a bianry property. Alternatively, set the text with flag APSIG_ApText (only in the SignExistingField variant)
        internal int Int_APTK_SignExistingField(IntPtr zToolkit, bool isAnsi, int sigNumber,
            string fileName, string outFileName, string fieldName,
            string location, string reason, string contactInfo, string appearanceInfo, 
            int flags, string altText, string altTextFont, float altTextFontSize,
            int encoding)
        {
            APTK_SignExistingField =
            (fpAPTK_SignExistingField)AcquireSingleDelegate("APTK_SignExistingField",
            typeof(fpAPTK_SignExistingField), this.APTK_SignExistingField);

            // 0 is returned when the entry point is missing, so callers cannot tell that case
            // apart from a native result of 0.
            if (APTK_SignExistingField == null)
                return 0;

            // Nine strings are marshalled. Any of them that is null, such as fileName when the
            // open document is meant or altTextFont when the default font is wanted, is passed as
            // IntPtr.Zero.
            IntPtr fileNameHGlobal = Marshal.StringToHGlobalUni(fileName);
            IntPtr outputHGlobal = Marshal.StringToHGlobalUni(outFileName);
            IntPtr fieldHGlobal = Marshal.StringToHGlobalUni(fieldName);
            IntPtr locationHGlobal = Marshal.StringToHGlobalUni(location);
            IntPtr reasonHGlobal = Marshal.StringToHGlobalUni(reason);
            IntPtr contactHGlobal = Marshal.StringToHGlobalUni(contactInfo);
            IntPtr appearanceHGlobal = Marshal.StringToHGlobalUni(appearanceInfo);
            IntPtr altTxtHGlobal = Marshal.StringToHGlobalUni(altText);
            IntPtr altTxtFontHGlobal = Marshal.StringToHGlobalUni(altTextFont);

            int result = APTK_SignExistingField(zToolkit, isAnsi, sigNumber, fileNameHGlobal,
                outputHGlobal, fieldHGlobal, locationHGlobal,
                reasonHGlobal, contactHGlobal, appearanceHGlobal, flags, altTxtHGlobal, 
                altTxtFontHGlobal, altTextFontSize, encoding);
            // Every one of the nine buffers must be freed after the call. A string added to the
            // signature needs both a marshal line above and a free line here.
            Marshal.FreeHGlobal(fileNameHGlobal);
            Marshal.FreeHGlobal(outputHGlobal);
            Marshal.FreeHGlobal(fieldHGlobal);
            Marshal.FreeHGlobal(locationHGlobal);
            Marshal.FreeHGlobal(reasonHGlobal);
            Marshal.FreeHGlobal(contactHGlobal);
            Marshal.FreeHGlobal(appearanceHGlobal);
            Marshal.FreeHGlobal(altTxtHGlobal);
            Marshal.FreeHGlobal(altTxtFontHGlobal);
            return result;
        }

        // Internal use only

        internal IntPtr Int_APTK_XMLAsString(IntPtr zToolkit, IntPtr flashPointer)
        {
            APTK_XMLAsString =
            (fpAPTK_XMLAsString)AcquireSingleDelegate("APTK_XMLAsString",
            typeof(fpAPTK_XMLAsString), this.APTK_XMLAsString);

            // IntPtr.Zero is returned when the entry point is missing.
            if (APTK_XMLAsString == null)
                return IntPtr.Zero;

            // Both pointers are passed through unchanged, and the result is returned without being
            // copied or freed.
            return APTK_XMLAsString(zToolkit, flashPointer);
        }

        // Connect two pointers of any type. When done, the second pointer is directly after the first pointer
        internal void Int_APTK_Connect(IntPtr zToolkit, int item1, int item2, int item3,
            int item4)
        {
            APTK_Connect =
            (fpAPTK_Connect)AcquireSingleDelegate("APTK_Connect", typeof(fpAPTK_Connect),
                this.APTK_Connect);

            if (APTK_Connect == null)
                return;

            // The four items are plain ints passed through without validation.
            APTK_Connect(zToolkit, item1, item2, item3, item4);
        }
       
        // Add a note to the current page with position, text and type settings
        // Page origin is (0.0, 0.0) - bottom left page corner
        // NoteType is APCOM_NoteText, APCOM_NoteInsert, etc. (APCOM_Note* macros declared in code)
        // All flags are described (multiple flags separated with ||) in APTKAbstract.cs
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        //
        internal void Int_APTK_AddComment(IntPtr zToolkit, bool isAnsi, float left, float top, float width,
            float height, string t_String, string t_Name, int noteType, int f_Flags, string l_Color,
            bool isOpened, int PageNum, string UserName, string Subject, float PopupX, float PopupY,
            float PopupWidth, float PopupHeight)
        {
            APTK_AddComment =
            (fpAPTK_AddComment)AcquireSingleDelegate("APTK_AddComment", typeof(fpAPTK_AddComment),
                this.APTK_AddComment);

            if (APTK_AddComment == null)
                return;

            // Five strings are marshalled for one call. Null values such as an empty user name or
            // subject are passed as IntPtr.Zero.
            IntPtr ptextstringHGlobal = Marshal.StringToHGlobalUni(t_String);
            IntPtr ptextnameHGlobal = Marshal.StringToHGlobalUni(t_Name);
            IntPtr pcolorHGlobal = Marshal.StringToHGlobalUni(l_Color);
            IntPtr pUserNameHGlobal = Marshal.StringToHGlobalUni(UserName);
            IntPtr pSubjectHGlobal = Marshal.StringToHGlobalUni(Subject);

            APTK_AddComment(zToolkit, isAnsi, left, top, width, height,
                ptextstringHGlobal, ptextnameHGlobal, noteType,
                f_Flags, pcolorHGlobal, isOpened, PageNum, pUserNameHGlobal,
                pSubjectHGlobal, PopupX, PopupY, PopupWidth, PopupHeight);
            // All five buffers are freed after the call; keep this list in step with the
            // allocations above.
            Marshal.FreeHGlobal(ptextstringHGlobal);
            Marshal.FreeHGlobal(ptextnameHGlobal);
            Marshal.FreeHGlobal(pcolorHGlobal);
            Marshal.FreeHGlobal(pUserNameHGlobal);
            Marshal.FreeHGlobal(pSubjectHGlobal);            
        }
        
        // Add a polygon annotation. All coordinates are in pagespace
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        internal IntPtr Int_APTK_AddPolygon(IntPtr zToolkit, bool isAnsi, int nPage, float[] dVertices,
            int nSideCount, string sName, string sColor, string sIColor, double dLineThk, int enLineStyle)
        {
            APTK_AddPolygon =
            (fpAPTK_AddPolygon)AcquireSingleDelegate("APTK_AddPolygon", typeof(fpAPTK_AddPolygon),
                this.APTK_AddPolygon);

            // When the entry point cannot be resolved, no memory is allocated and IntPtr.Zero is
            // returned, so callers have to treat a zero pointer as "nothing added".
            if (APTK_AddPolygon == null)
                return (IntPtr)0;

            // nPoints is the number of floats in dVertices, not the number of vertices; nSideCount
            // is passed on as given and is never compared with it here. A null array throws at
            // this point, before any allocation.
            int nPoints = dVertices.GetLength(0);
            // The unmanaged buffer is sized to hold exactly the floats that are copied. For a
            // 6-element array this is 6 * 4 = 24 bytes.
            IntPtr pdVertices = Marshal.AllocHGlobal(nPoints * sizeof(float));
            // The vertices are copied into unmanaged memory so the native side gets a pointer that
            // stays fixed for the whole call.
            Marshal.Copy(dVertices, 0, pdVertices, nPoints);

            IntPtr psName = Marshal.StringToHGlobalUni(sName);
            IntPtr psColor = Marshal.StringToHGlobalUni(sColor);
            IntPtr psIColor = Marshal.StringToHGlobalUni(sIColor);

            // dLineThk is narrowed from double to float at this call, so any precision beyond
            // float is lost before it reaches the native side.
            IntPtr zPointer = APTK_AddPolygon(zToolkit, isAnsi, nPage, pdVertices, nSideCount,
                psName, psColor, psIColor, (float)dLineThk, enLineStyle);

            Marshal.FreeHGlobal(psName);
            Marshal.FreeHGlobal(psColor);
            Marshal.FreeHGlobal(psIColor);
            // The vertex buffer is freed only after the native call has returned, so the native
            // side must not keep pdVertices. The returned zPointer is passed back to the caller
            // unchanged and is not freed here.
            Marshal.FreeHGlobal(pdVertices);

            return zPointer;
        }

        // Add a polyline annotation. segment line ending styles: first segment is determined by SetPropertyShort(zToolkit, zPointer, APPROP_COM_LineEnding_0, enLine); zPointer = 0; segment line,
        // 1 is APCOM_LineEnding_1, layer2 corresponds to the vertex that follows vertex index with number 2 (third vertex in the list). Last vertex style ID is APCOM_LineEnding_1 + nSideCount
        // All coordinates are in pagespace
        // If isAnsi is TRUE, the input string is a UTF-16 Unicode C-Sharp string
        // and all string parameters are encoded in UTF-16
        internal IntPtr Int_APTK_AddPolyline(IntPtr zToolkit, bool isAnsi, int nPage, float[] dVertices, int nSideCount,
            string sName, string sColor, string sIColor, double dLineThk, int enLineStyle, int leStart, int leEnd)
        {
            APTK_AddPolyline =
            (fpAPTK_AddPolyline)AcquireSingleDelegate("APTK_AddPolyline", typeof(fpAPTK_AddPolyline),
                this.APTK_AddPolyline);

            // When the entry point cannot be resolved, no memory is allocated and IntPtr.Zero is
            // returned, so callers have to treat a zero pointer as "nothing added".
            if (APTK_AddPolyline == null)
                return (IntPtr)0;

            // GetLength(0) on a one-dimensional array equals its Length, so nPoints counts floats,
            // not vertices; nSideCount is passed on separately and is not checked against it here.
            // A null dVertices throws here, before any unmanaged memory is allocated.
            int nPoints = dVertices.GetLength(0);
            // The buffer holds room for one float more than the array has, while Marshal.Copy
            // below writes only nPoints values, so the last slot is never written here. For a
            // 6-element array this is 7 * 4 = 28 bytes, of which the first 24 are filled.
            IntPtr pdVertices = Marshal.AllocHGlobal((nPoints + 1) * sizeof(float));
            Marshal.Copy(dVertices, 0, pdVertices, nPoints);

            IntPtr psName = Marshal.StringToHGlobalUni(sName);
            IntPtr psColor = Marshal.StringToHGlobalUni(sColor);
            IntPtr psIColor = Marshal.StringToHGlobalUni(sIColor);

            // dLineThk is narrowed from double to float here. leStart and leEnd are passed through
            // as plain ints, with no range check.
            IntPtr zPointer = APTK_AddPolyline(zToolkit, isAnsi, nPage, pdVertices, nSideCount,
                psName, psColor, psIColor, (float)dLineThk, enLineStyle, leStart, leEnd);

            Marshal.FreeHGlobal(psName);
            Marshal.FreeHGlobal(psColor);
            Marshal.FreeHGlobal(psIColor);
            // The vertex buffer is freed only after the native call has returned, so the native
            // side must not keep pdVertices. The returned zPointer is passed back to the caller
            // unchanged.
            Marshal.FreeHGlobal(pdVertices);

            return zPointer;
        }

       
    }

    #endregion
}
