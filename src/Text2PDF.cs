using System;
using System.Security;
using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;

namespace AlnoNo
{
	/// <summary>
	/// A Text2PDF object allows you to create a new PDF using Toolkit.NET
	/// </summary>
	[SecuritySafeCritical]  public class Text2PDF
	{
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal IntPtr  m_T2PPointer;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal IntPtr  m_Toolkit;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal ToolkitWrapper  m_InternalWrapper;
		
         internal void InternalUseOnly(ToolkitWrapper m_IPtr, IntPtr m_TKPtr, IntPtr m_T2PPtr)
        {
            // The toolkit and converter pointers are borrowed from the creator; this class has no
            // Dispose and frees neither.
            this.m_Toolkit = m_TKPtr;
            this.m_T2PPointer = m_T2PPtr;
            this.m_InternalWrapper = m_IPtr;
		}
		/// <summary>
		/// set this to a string in memory to use as the input for Text2PDF.
		/// </summary>
		/// <remarks>
		/// If this is use to set the input stream, you must also use OutputStream property to
		/// set the output string. Setting InputFilename to non empty string will overide
		/// settings you made to InputStream. 
		/// </remarks>
		public string InputStream
		{set{m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_T2PPointer, APConstants.APTK_prop_T2P_S_InputStream, value);}}
		/// <summary>
		/// Set this to the name of the input text file for text to PDF conversion.
		/// </summary>
		/// <remarks>
		/// If this is use to set the input file, you must also use OutputFilename property to
		/// set the output file. This may coexist with InputStream.
		/// </remarks>
		public string InputFile
		{set{m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_T2PPointer, APConstants.APTK_prop_T2P_S_InputFile, value);}}
		/// <summary>
		/// Determines the size of the text font (for Courier font or Helvetica font).
		/// </summary>
		public double FontSize
		{set{m_InternalWrapper.Int_APTK_SetPropertyDouble(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_D_FontSize, value);}}
		/// <summary>
		/// Determines the font used to display text in the PDF file.
		/// </summary>
		/// <remarks>
		/// If the input is a UTF8 or a Unicode text FontName must be embeded
		/// type font such as "OpenSans" or "Arial-Unicode".  
		/// </remarks>
		public string FontName
		{set{m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_T2PPointer, APConstants.APTK_prop_T2P_S_FontName, value);}}
		/// <summary>
		/// Specifies how many spaces to insert at the beginning of a line of text.
		/// </summary>
		public double SpaceWidth
		{set{m_InternalWrapper.Int_APTK_SetPropertyDouble(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_D_SpaceWidth, value);}}
		/// <summary>
		/// Separates lines of text by this gap in internal units. 
		/// <para>If zero, then calculates line spacing by how much space a line of text needs 
		/// plus a constant amount of linespace.  If the value is not zero the line spacing is   
		/// this value in fixed distances.
		/// </para>
		/// </summary>
		public double LineSpacing
		{set{m_InternalWrapper.Int_APTK_SetPropertyDouble(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_D_LineSpacing, value);}}
		/// <summary>
		/// Set to do DOS text translation.
		/// </summary>
		/// <remarks>
		/// If not done, the line only ends with linefeed instead of carriage return + line feed.
		/// </remarks>
		public int DOSTranslation
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_DOSTranslation, value);}}
		/// <summary>
		/// Set the style of the annotation box(es) surrounding the text output
		/// </summary>
		/// <remarks>
		/// If the box should be drawn with an 'underline' (bottom only), 'box' (entire
		///	surround), or no annotation box at all (e.g. for placing text boxes over a form)
		/// </remarks>
		public short AnnotBoxStyle
		{set{m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_I_AnnotBoxStyle, value);}}
		/// <summary>
		/// Manually set the width of the produced PDF file, if not, use 612 (for US letter size).  
		/// </summary>
		public int PageWidth
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_PageWidth, value);}}
		/// <summary>
		/// Manually set the height of the produced PDF file. 
		/// </summary>
		public int PageHeight
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_PageHeight, value);}}
		/// <summary>
		/// Make the file smaller by doing text compression with the option of Flate (a stream  
		/// compression algorithm) or RLE (run length encoding)
		/// </summary>
		public int CompressContents
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_CompressContents, value);}}
		/// <summary>
		/// Specifies whether the text in the destination PDF is encoded as 7-bit ASCII (every character is printable)
		/// or 8-bit ASCII (more characters visible). Use the values from
		/// APTKConstantNET.T2PEncoding's constants
		/// </summary>
		public int PDFEncoding
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_PDFEncoding, value);}}
		/// <summary>
		/// Specifies whether the text in the destination PDF was colored using the same color as in the original source HTML file
		/// (1), or in normal black (0).
		/// </summary>
		public int SetRGB
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_SetRGB, value);}}
		/// <summary>
		/// Set this to the name of the output text file for text to PDF conversion. 
		/// </summary>
		/// <remarks>
		/// If this is use to set the output file, you must also use InputFilename property to
		/// set the input file. This may coexist with OutputStream.
		/// </remarks>
		public string OutputFile
		{set{m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_T2PPointer, APConstants.APTK_prop_T2P_S_OutputFile, value);}}
		/// <summary>
		/// Specifies the line length of the input text file when FixedLength mode is called, for each
		/// character wide. 
		/// </summary>
		/// <remarks>
		/// Specify the line length, in escape sequence (ESC) for font modification.  
		/// Stop the ASCII character font from affecting.
		/// </remarks>
		public short FixedLength
		{set{m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_I_FixedLength, value);}}
		/// <summary>
		/// U.S. correct spelling is 'Wrapping' specifies whether to break lines between words for the text processor. 
		/// </summary>
		/// <remarks>
		/// U.S. correct spelling is 'Wrapping' specifies whether to break lines between words for the text processor. 
		/// If word wrapping is turned off, the Line length is instead used to wrap lines.  
		/// </remarks>
		public int WordWrap
		{set{m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_L_WordWrap, value);}}
		/// <summary>
		/// Set the title of the text inside the PDF.  If not set, title will be the filename of the
		/// input text file.
		/// </summary>
		/// <remarks>
		/// U.S. correct spelling is Title, specifies the title of the text inside the PDF. 
		/// </remarks>
		public string TitleString
		{set{m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_T2PPointer, APConstants.APTK_prop_T2P_S_TitleString, value);}}
		/// <summary>
		/// Specifies whether to add a border on the page. Else no border will be added. 
		/// </summary>
		/// <remarks>
		/// U.S. correct spelling is Border, specifies whether to add a border on the page. 
		/// </remarks>
		public short Border
		{set{m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_I_Border, value);}}
		/// <summary>
		/// Set the number of spaces (char 32) to insert instead of a tab (ASCII 9) character.
		/// </summary>
		public short TabNumSpaces
		{set{m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_T2PPointer, APConstants.APTK_prop_T2P_I_TabNumSpaces, value);}}

		/// <summary>
		/// Convert a text file to PDF, using the properties set on the Text2PDF class.
		/// </summary>
		public int Convert()
		{return m_InternalWrapper.Int_APTK_t2p_Convert(m_Toolkit, m_T2PPointer);}
			
	}

}
