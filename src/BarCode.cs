using System;
using System.ComponentModel;

namespace AlnoNo
{
	/// <summary>
	/// Represents a Barcode object with the properties required to print on a document
	/// </summary>
	public class BarCode : IDisposable
	{
		/// <summary>
		/// Do not use this property, for internal engine use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal IntPtr m_BarCode = new IntPtr();

		/// <summary>
		/// Do not use this property, for internal engine use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal IntPtr m_Toolkit = new IntPtr();

		/// <summary>
		/// Do not use this property, for internal engine use only. This property represents the actual C++ type object interface that handles all barcode commands
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal ToolkitWrapper m_InternalWrapper;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool disposed;

		/// <summary>
		/// Constructor for the Barcode object
		/// </summary>
		public BarCode()
		{
			// The wrapper must exist before Initialize runs, because Initialize makes both of its
			// native calls through it.
			m_InternalWrapper = new ToolkitWrapper();
			// Zero means "no toolkit handle". Dispose and ToolkitPointer both test against zero,
			// so this must stay the empty marker.
			m_Toolkit = new IntPtr(0);
			Initialize();
		}

		private void Initialize()
		{
			// Order matters: the toolkit handle is created first because the XML object request
			// below takes it as its first argument.
			m_Toolkit = m_InternalWrapper.Int_APTK_Initialize();
			// The barcode's settings live in a native XML object under the "aptk:bc" prefix, and
			// every property key below starts with that prefix.
			m_BarCode = m_InternalWrapper.Int_APTK_GetNewXMLObject(m_Toolkit, false, "aptk:bc");
		}

		/// <summary>
		/// Returns the toolkit handle, running Initialize again when it is zero. That also replaces
		/// m_BarCode, so earlier settings on the old XML object are no longer addressed.
		/// </summary>
		private IntPtr ToolkitPointer()
		{
			// Compared by value against a zero IntPtr, so any handle that is not zero counts as
			// initialised.
			if (m_Toolkit == new IntPtr(0))
			{
				Initialize();
			}
			return m_Toolkit;
		}

		// managed destructor
		~BarCode()
		{
			// The finalizer passes false so that the managed wrapper is not touched, since it may
			// already have been finalized itself.
			Dispose(false);
		}

		/// <summary>
		/// Disposer method for the Barcode object
		/// </summary>
		public void Dispose()
		{
			// The explicit path also disposes the managed wrapper.
			Dispose(true);
			// Once everything is released here the finalizer has nothing left to do, so it is
			// suppressed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposer method for the Barcode object.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// The disposed flag makes repeated Dispose calls no-ops, so the native toolkit is
			// destroyed at most once.
			if (!this.disposed)
			{
				// unmanaged
				if (m_Toolkit != new IntPtr(0))
				{
					// The native destroy call is made only for a handle that is not zero.
					m_InternalWrapper.Int_APTK_Destroy(m_Toolkit);
				}

				// Cleared so later zero checks treat the toolkit as released.
				m_Toolkit = new IntPtr(0);

				// managed
				if (disposing)
				{
					// The wrapper is disposed only on the explicit path, never from the finalizer.
					m_InternalWrapper.Dispose();
				}
				// Cleared on both paths. After disposal every setter, AsString and the font
				// methods call through a null wrapper and throw NullReferenceException.
				m_InternalWrapper = null;
				this.disposed = true;
			}
		}


        /// <summary>
        /// Sets the labels AutoSize property
        /// </summary>
        public bool AutoLabelSize
        {
	        set
            {
		        // All properties are write-only; values can be read back only through AsString.
		        // Booleans are stored as long 1 or 0. An empty last argument writes the element's
		        // own value, whereas the font methods pass an attribute name there.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:AutoLabelSize", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode background color
        /// </summary>
        public string BackColor
        {
	        set
            {
		        // Colour strings are passed through unchanged; no format is checked on this side.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:BackColor", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode bar height excluding comment text and quiet zone size
        /// </summary>
        public int BarHeight
        {
	        set
            {
		        // Each set overwrites the earlier value stored under the same key, so the last
		        // assignment wins.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:BarHeight", value, "");
	        }
        }


        /// <summary>
        /// Sets the labels Barcode bar width reduction value when printing on dot matrix printers
        /// </summary>
        public int BarWidthReduction
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:BarWidthReduction", value, "");
	        }
        }

        /// <summary>
        /// Sets the ITF Barcode bearer bars value
        /// </summary>
        public bool BearerBars
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:BearerBars", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
		/// Sets the labels border color
		/// </summary>
		[Obsolete("This is not in use.")]
        public string BorderColor
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:BorderColor", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels border style
		/// </summary>
		[Obsolete("This is not in use.")]
        public int BorderStyle
        {
	        set
            {
		        // The cast is a no-op on an int; the value goes to the engine unchecked.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:BorderStyle", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels border width
		/// </summary>
		[Obsolete("This is not in use.")]
        public int BorderWidth
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:BorderWidth", value, "");
	        }
        }

        /// <summary>
        /// Sets the Code 2 of 5 Barcode optional check digit value
        /// </summary>
        public bool Code25OptionalCheckDigit
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Code25OptionalCheckDigit", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the Code 39 Barcode optional check digit value
        /// </summary>
        public bool Code39OptionalCheckDigit
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Code39OptionalCheckDigit", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the Code 39 Barcode start stop caharcters value
        /// </summary>
        public bool Code39StartStopChars
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Code39StartStopChars", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment string
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public string Comment
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:Comment", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment text alignment
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public int CommentAlignment
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentAlignment", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment bottom margin
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public int CommentMarginBottom
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentMarginBottom", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment left margin
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public int CommentMarginLeft
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentMarginLeft", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment right margin
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public int CommentMarginRight
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentMarginRight", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment top margin
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public int CommentMarginTop
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentMarginTop", value, "");
	        }
        }

        /// <summary>
		/// Sets the labels comment on top value
		/// </summary>
		[Obsolete("Consider using PrintText.")]
        public bool CommentOnTop
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentOnTop", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }


        /// <summary>
        /// Sets the labels Barcode data matrix module size
        /// </summary>
        public int DataMatrixModuleSize
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:DataMatrixModuleSize", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode data matrix size
        /// </summary>
        public int DataMatrixTargetSizeID
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:DataMatrixTargetSizeID", value, "");
	        }
        }


        /// <summary>
        /// Sets the labels Barcode - Data matrix, Maxicode - foreground, Pdf417 bar color.
        /// </summary>
        public string ForeColor
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:ForeColor", value, "");
	        }
        }

        /// <summary>
        /// Sets the Interleave 2 of 5 Barcode optional check digit value
        /// </summary>
        public bool I2of5OptionalCheckDigit
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:I2of5OptionalCheckDigit", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the labels height
        /// </summary>
        public int LabelHeight
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:LabelHeight", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels width
        /// </summary>
        public int LabelWidth
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:LabelWidth", value, "");
	        }
        }

        /// <summary>
        /// Sets the Maxicode Barcode maxicode class
        /// </summary>
        public int MaxicodeClass
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:MaxicodeClass", value, "");
	        }
        }

        /// <summary>
        /// Sets the Maxicode Barcode maxicode country code
        /// </summary>
        public int MaxicodeCountryCode
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:MaxicodeCountryCode", value, "");
	        }
        }

        /// <summary>
        /// Sets the Maxicode Barcode maxicode mode
        /// </summary>
        public short MaxicodeMode
        {
	        set
            {
		        // The short overload is used here, so the mode is limited to the Int16 range at
		        // the call site.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:MaxicodeMode", value, "");
	        }
        }

        /// <summary>
        /// Sets the Maxicode Barcode maxicode zip code
        /// </summary>
        public string MaxicodeZipCode
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:MaxicodeZipCode", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels measurement value
        /// </summary>
        public int Measurement
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Measurement", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode narrow bar width
        /// </summary>
        public int NarrowBarWidth
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:NarrowBarWidth", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode narrow to wide ratio
        /// </summary>
        public double NarrowToWideRatio
        {
	        set
            {
		        // A double is sent; no range check is made here, so zero or negative ratios reach
		        // the engine as given.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyDouble(m_Toolkit, m_BarCode, false, "aptk:bc:NarrowToWideRatio", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 aspect ratio
        /// </summary>
		[Obsolete("This is not in use.")]
        public double PDFAspectRatio
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyDouble(m_Toolkit, m_BarCode, false, "aptk:bc:PDFAspectRatio", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 columns count
        /// </summary>
        public int PDFMaxCols
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:PDFMaxCols", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 rows count
        /// </summary>
        public int PDFMaxRows
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:PDFMaxRows", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 module height
        /// </summary>
		[Obsolete("This is not in use.")]
        public int PDFModuleHeight
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:PDFModuleHeight", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 module width
        /// </summary>
		[Obsolete("This is not in use.")]
        public int PDFModuleWidth
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:PDFModuleWidth", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 percentage overhead
        /// </summary>
		[Obsolete("This is not in use.")]
        public int PDFPctOverhead
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:PDFPctOverhead", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 security level
        /// </summary>
        public short PDFSecurityLevel
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:PDFSecurityLevel", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode PDF417 truncated value
        /// </summary>
		[Obsolete("This is not in use.")]
        public bool PDFTruncatedSymbol
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:PDFTruncatedSymbol", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode quiet zones value
        /// </summary>
        public bool QuietZones
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:QuietZones", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode raster image resolution
        /// </summary>
        public int RasterImageResolution
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:RasterImageResolution", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode rotation angle
        /// </summary>
        public int Rotation
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Rotation", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode value of the checkdigit
        /// </summary>
		[Obsolete("This is not in use.")]
        public bool ShowCheckDigit
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:ShowCheckDigit", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the labels comment display value
        /// </summary>
		[Obsolete("This is not in use.")]
        public bool ShowComment
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:ShowComment", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets whether the human readible text appears above or below the Barcode
        /// </summary>
        public bool ShowHRComment
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:ShowHRComment", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the Barcode EAN input hr text value
        /// </summary>
        public bool ShowHRText
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:ShowHRText", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the labels bottom margin value
        /// </summary>
		[Obsolete("This is not in use.")]
        public int SymbolMarginBottom
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:SymbolMarginBottom", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels left margin value
        /// </summary>
		[Obsolete("This is not in use.")]
        public int SymbolMarginLeft
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:SymbolMarginLeft", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels right margin value
        /// </summary>
		[Obsolete("This is not in use.")]
        public int SymbolMarginRight
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:SymbolMarginRight", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels top margin value
        /// </summary>
		[Obsolete("This is not in use.")]
        public int SymbolMarginTop
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:SymbolMarginTop", value, "");
	        }
        }

        /// <summary>
        /// Sets the type of Barcode that will be printed
        /// </summary>
        public int Symbology
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Symbology", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode human readible text alignment
        /// </summary>
        public int TextAlignment
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:TextAlignment", value, "");
	        }
        }

        /// <summary>
        /// Sets whether the Barcode text is above or below the Barcode
        /// </summary>
        public bool TextOnTop
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:TextOnTop", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }

        /// <summary>
        /// Sets the EANUCC optional check digit value
        /// </summary>
        public bool UccEanOptionalCheckDigit
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:UccEanOptionalCheckDigit", Convert.ToBoolean(value) ? 1 : 0, "");
	        }
        }


        /// <summary>
        /// Sets the labels Barcode string value
        /// </summary>
        public string Value
        {
	        set
            {
		        // The barcode data is stored under the key "Message", not "Value". Any code
		        // reading the XML must use that name.
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:Message", value, "");
	        }
        }

        /// <summary>
        /// Sets the labels Barcode zoom ratio
        /// </summary>
        public double ZoomRatio
        {
	        set
            {
		        this.m_InternalWrapper.Int_APTK_SetXMLPropertyDouble(m_Toolkit, m_BarCode, false, "aptk:bc:ZoomRatio", value, "");
	        }
        }

        /// <summary>
		/// Returns all existing barcode properties as an xml string
		/// </summary>
		/// <returns>A string representing all barcode properties as xml tags</returns>
		public string AsString()
        {
            // The result of the XML-as-string call is passed through ReturnString together with
            // the toolkit handle to produce the managed string.
            return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_XMLAsString(m_Toolkit, m_BarCode));
        }

        /// <summary>
        /// Sets the font of the comment text.
        /// </summary>
        /// <param name="fontName">The name of the new font</param>
        /// <param name="fontSize">The size of the new font</param>
        /// <param name="bold">Should the new font appear bold</param>
        /// <param name="italic">Should the new font appear italic</param>
        /// <param name="underline">Should the new font be font underlined</param>
        /// <param name="strikethru">Should the new font appear strikethru</param>
        /// <param name="charset">Character set for the new font to use</param>
        [Obsolete("Consider using PrintText.")]
        public void CommentFont(string fontName, Int16 fontSize, bool bold, bool italic, bool underline, bool strikethru, Int16 charset)
		{
			// All seven settings share one key: the font name is the element value and each later
			// call sets a named attribute on it, such as "size" or "bold".
			m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", fontName, "");
			// Size and charset use the short overload, matching their Int16 parameters. Flags are
			// sent as long 1 or 0.
			m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", fontSize, "size");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", bold ? 1 : 0, "bold");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", italic ? 1 : 0, "italic");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", underline ? 1 : 0, "underline");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", strikethru ? 1 : 0, "strikethru");
			m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:CommentFont", charset, "charset");
		}

		/// <summary>
		/// Sets the font of the barcode text.
		/// </summary>
		/// <param name="fontName">The name of the new font</param>
		/// <param name="fontSize">The size of the new font</param>
		/// <param name="bold">Should the new font appear bold</param>
		/// <param name="italic">Should the new font appear italic</param>
		/// <param name="underline">Should the new font be font underlined</param>
		/// <param name="strikethru">Should the new font appear strikethru</param>
		/// <param name="charset">Character set for the new font to use</param>
		public void Font(string fontName, Int16 fontSize, bool bold, bool italic, bool underline, bool strikethru, Int16 charset)
		{
			// Same layout as CommentFont but under the "Font" key: name as the element value, the
			// rest as attributes.
			m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:Font", fontName, "");
			m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:Font", fontSize, "size");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Font", bold ? 1 : 0, "bold");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Font", italic ? 1 : 0, "italic");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Font", underline ? 1 : 0, "underline");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:Font", strikethru ? 1 : 0, "strikethru");
			m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:Font", charset, "charset");
		}

		/// <summary>
		/// Sets the font of the reference character to the right of the barcode.
		/// </summary>
		/// <param name="fontName">The name of the new font</param>
		/// <param name="fontSize">The size of the new font</param>
		/// <param name="bold">Should the new font appear bold</param>
		/// <param name="italic">Should the new font appear italic</param>
		/// <param name="underline">Should the new font be font underlined</param>
		/// <param name="strikethru">Should the new font appear strikethru</param>
		/// <param name="charset">Character set for the new font to use</param>
		public void RefFont(string fontName, Int16 fontSize, bool bold, bool italic, bool underline, bool strikethru, Int16 charset)
		{
			// Same layout under the "RefFont" key. Each call rewrites all seven settings, so there
			// is no way to change only one.
			m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", fontName, "");
			m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", fontSize, "size");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", bold ? 1 : 0, "bold");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", italic ? 1 : 0, "italic");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", underline ? 1 : 0, "underline");
			m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", strikethru ? 1 : 0, "strikethru");
			m_InternalWrapper.Int_APTK_SetXMLPropertyShort(m_Toolkit, m_BarCode, false, "aptk:bc:RefFont", charset, "charset");
		}

    }
}
