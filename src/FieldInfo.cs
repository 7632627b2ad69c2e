using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security;




namespace AlnoNo
{
    /// <summary>
    /// 	Provides access to the properties of a particular form field.
    /// </summary>
    [SecuritySafeCritical]
    public class FieldInfo
    {
        //---------------------------------------------------------
        // MEMBER VARIABLES
        //---------------------------------------------------------
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr m_FieldInfoPointer;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr m_Toolkit;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ListItems m_ListItems;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ToolkitWrapper m_InternalWrapper;

        /// <summary>
        /// Binds this object to the engine. It must be called before any property is used, because
        /// every getter and setter passes these two handles and the wrapper on to the native side.
        /// The list items created later take the same three values, so rebinding after ListItems
        /// has been called leaves the cached list pointing at the old field.
        /// </summary>
        internal void InternalUseOnly(ToolkitWrapper m_IPtr, IntPtr m_TKPtr, IntPtr m_FIOPtr)
        {
            m_Toolkit = m_TKPtr;
            m_FieldInfoPointer = m_FIOPtr;
            m_InternalWrapper = m_IPtr;
        }
        /// <summary>
        /// 	Gets or sets the ActionScript of the field
        /// </summary>
        public string ActionScript
        {
            get
            {
                // Every string getter passes the raw engine result through ReturnString with the
                // toolkit handle, which turns the native string into a .NET string; the string
                // getters and setters here all follow that pattern.
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit,m_FieldInfoPointer,(int)PDFData.ACTION_SCRIPT));
            }
            set
            {
                // The false argument is passed by every string setter in this class; its meaning
                // is defined by the wrapper.
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit,false, m_FieldInfoPointer,(int)PDFData.ACTION_SCRIPT,value);
            }
        }
        /// <summary>
        /// Gets or sets the alignment of the field
        /// </summary>
        /// <returns>Short</returns>
        public short Alignment
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit,m_FieldInfoPointer,(int)PDFData.ALIGNMENT);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit,m_FieldInfoPointer,(int)PDFData.ALIGNMENT,value);
            }
        }
        /// <summary>
        /// Gets or sets the amount for blue
        /// </summary>
        /// <returns>Short</returns>
        public short AmountBlue
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.AMOUNT_BLUE);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.AMOUNT_BLUE, value);
            }
        }
        /// <summary>
        /// Gets or sets the amount for Green
        /// </summary>
        /// <returns>Short</returns>
        public short AmountGreen
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.AMOUNT_GREEN);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.AMOUNT_GREEN, value);
            }
        }

        /// <summary>
        /// Gets or sets the amount for Red
        /// </summary>
        /// <returns>Short</returns>
        public short AmountRed
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.AMOUNT_RED);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.AMOUNT_RED, value);
            }
        }

        /// <summary>
        /// Gets or sets the background color of the field
        /// </summary>
        public string BackgroundColor
        {
            get
            {
                // The indexed form selects which colour slot to read: the first index picks
                // background, border or fill, and the second says the property is a colour.
                // BorderColor and Color differ only in that first index.
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)B_O_F_T.BACKGROUND_COLOR, (int)PDFData.COLOR));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)B_O_F_T.BACKGROUND_COLOR, (int)PDFData.COLOR, value);
            }
        }

        /// <summary>
        /// Gets or sets the border color of the field
        /// </summary>
        public string BorderColor
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)B_O_F_T.BORDER_COLOR, (int)PDFData.COLOR));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)B_O_F_T.BORDER_COLOR, (int)PDFData.COLOR, value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the field's border
        /// </summary>
        /// <returns>Short</returns>
        public short BorderWidth
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BORDER_WIDTH);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BORDER_WIDTH, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's bottom position on the page
        /// </summary>
        /// <returns>The value is the Single of the field's position.</returns>
        public float Bottom
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BOTTOM);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BOTTOM, value);
            }
        }
        /// <summary>
        /// Gets or sets the alternate button text
        /// </summary>
        /// <returns>The value is a string of the alternate button text.</returns>
        public string ButtonTextAlternate
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BUTTON_TEXT_ALT));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.BUTTON_TEXT_ALT, value);
            }
        }
        /// <summary>
        /// Gets or sets the normal button text
        /// </summary>
        /// <returns>The value is a string of the normal button text.</returns>
        public string ButtonTextNormal
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BUTTON_TEXT_NORM));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.BUTTON_TEXT_NORM, value);
            }
        }
        /// <summary>
        /// Gets or sets the rollover button text
        /// </summary>
        /// <returns>The value is a string of the rollover button text.</returns>
        public string ButtonTextRollover
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.BUTTON_TEXT_ROLL));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.BUTTON_TEXT_ROLL, value);
            }
        }
        /// <summary>
        /// Gets or sets the style of the check box
        /// </summary>
        /// <returns>Integer</returns>
        public Int32 CheckBoxStyle
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.CHECKBOX_STYLE);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.CHECKBOX_STYLE, value);
            }
        }
        /// <summary>
        /// Gets or sets the fill color of the field
        /// </summary>
        public string Color
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)B_O_F_T.COLOR, (int)PDFData.COLOR));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)B_O_F_T.COLOR, (int)PDFData.COLOR, value);
            }
        }
        /// <summary>
        /// Gets or sets the field as a comb field
        /// </summary>
        public bool Comb
        {
            get
            {
                // The engine stores flags as integers; Convert.ToBoolean treats any non-zero value
                // as true, so a field whose flag value is, say, 2 still reads as true. The setter
                // writes back 1 or 0.
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.COMB));
            }
            set
            {
                // Convert.ToInt32 turns true into 1 and false into 0 before the value is sent to
                // the engine.
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.COMB, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether the field commits its value immediately when you change that value or it commits its value only when it loses input focus.
        /// </summary>
        public bool CommitOnChange
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.COMMIT_ON_CHANGE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.COMMIT_ON_CHANGE, Convert.ToInt32(value));
            }
        }

        /// <summary>
        /// 	Gets or sets the field's default value
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.DEFAULT_VALUE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.DEFAULT_VALUE, value);
            }
        }

        /// <summary>
        /// 	Gets or sets the field's description or tooltop contents
        /// </summary>
        public string Description
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.DESCRIPTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.DESCRIPTION, value);
            }
        }
        /// <summary>
        /// Gets or sets the display offset of the field.
        /// </summary>
        /// <returns>Single.</returns>
        public float DisplayOffset
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.DISPLAY_OFFSET);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.DISPLAY_OFFSET, value);
            }
        }
        /// <summary>
        /// 	Gets or sets whether the text of the field should be scrolled or not
        /// </summary>
        public bool DoNotScroll
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.DO_NOT_SCROLL));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.DO_NOT_SCROLL, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether the field should be spellchecked
        /// </summary>
        public bool DoNotSpellCheck
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NO_SPELLCHECK));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NO_SPELLCHECK, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether the combo box field is editable
        /// </summary>
        public bool EditCombo
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.EDIT_COMBO));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.EDIT_COMBO, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the export value
        /// </summary>
        public string ExportValue
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.EXPORT_VALUE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.EXPORT_VALUE, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's type.
        /// </summary>
        public string FieldType
        {
            get
            {
                // This returns the type as a string, while the Type property further down reads a
                // separate numeric type id; the two are separate properties in the engine.
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.TYPE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.TYPE, value);
            }
        }
        /// <summary>
        /// Determines whether the contents of the field should be treated as a filename.
        /// </summary>
        /// <returns>Boolean</returns>
        public bool FileSelect
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FILE_SELECT));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FILE_SELECT, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the flags of the field.
        /// </summary>
        /// <returns>Integer</returns>
        public Int32 Flags
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FLAGS);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FLAGS, value);
            }
        }
        /// <summary>
        /// Gets the font flags
        /// </summary>
        /// <returns>Integer</returns>
        public Int32 FontFlags
        {
            get
            {
                // Read-only here: no setter is offered for the font flags.
                return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FONT_FLAGS);
            }
        }
        /// <summary>
        /// Gets or sets the font name of the field.
        /// </summary>
        /// <returns>The value is a string of the font name.</returns>
        public string FontName
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FONT_NAME));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.FONT_NAME, value);
            }
        }
        /// <summary>
        /// Gets or sets the font size of the field.
        /// </summary>
        /// <returns>Single.</returns>
        public float FontSize
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FONT_SIZE);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FONT_SIZE, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's format string
        /// </summary>
        public string FormatString
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.FORMAT_STRING));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.FORMAT_STRING, value);
            }
        }
        /// <summary>
        /// Gets or sets the height of the field
        /// </summary>
        /// <returns>Single.</returns>
        public float Height
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.HEIGHT);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.HEIGHT, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's hidden flag
        /// </summary>
        /// <returns>Boolean</returns>
        public bool Hidden
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.HIDDEN));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.HIDDEN, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the JavaScript for the field
        /// </summary>
        /// <returns>The value is a string of the field javascript.</returns>
        public string JavaScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.JAVASCRIPT));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.JAVASCRIPT, value);
            }
        }
        /// <summary>
        /// Gets or sets the key down format of the field.
        /// </summary>
        /// <returns>The value is a string of the key down format.</returns>
        public string KeyDownFormat
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.KEY_DOWN_FORMAT));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.KEY_DOWN_FORMAT, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's left position within the page layout
        /// </summary>
        /// <returns>Single.</returns>
        public float Left
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LEFT);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LEFT, value);
            }
        }
        /// <summary>
        /// 	Gets or sets whether or not the listbox's multiselect flag is set.
        /// </summary>
        public bool ListMultiSelect
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LIST_MULTIPLE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LIST_MULTIPLE, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether or not the listbox's sort flag is set.
        /// </summary>
        public bool ListSort
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LIST_SORT));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LIST_SORT, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether the field is locked or not.
        /// </summary>
        public bool Locked
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LOCKED));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LOCKED, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the field's maximum length
        /// </summary>
        /// <returns>Short</returns>
        public Int16 MaxLength
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.MAX_LENGTH);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.MAX_LENGTH, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's mouse down script
        /// </summary>
        public string MouseDownScript
        {
            get
            {
                // Script events share one engine property, the additional action, with the event
                // kind as the index; the mouse, focus and blur scripts all differ only in that
                // index.
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Event.MOUSE_DOWN, (int)PDFData.ADDITIONAL_ACTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)Event.MOUSE_DOWN, (int)PDFData.ADDITIONAL_ACTION, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's mouse entry script
        /// </summary>
        public string MouseEntryScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Event.MOUSE_ENTERING, (int)PDFData.ADDITIONAL_ACTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)Event.MOUSE_ENTERING, (int)PDFData.ADDITIONAL_ACTION, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's mouse exit script
        /// </summary>
        public string MouseExitScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Event.MOUSE_EXITING, (int)PDFData.ADDITIONAL_ACTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)Event.MOUSE_EXITING, (int)PDFData.ADDITIONAL_ACTION, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's mouse up script
        /// </summary>
        public string MouseUpScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Event.MOUSE_UP, (int)PDFData.ADDITIONAL_ACTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)Event.MOUSE_UP, (int)PDFData.ADDITIONAL_ACTION, value);
            }
        }
        /// <summary>
        /// Gets or sets whether the field is multiline or not.
        /// </summary>
        public bool Multiline
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.MULTILINE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.MULTILINE, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the field's name within the form.
        /// </summary>
        public string Name
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NAME));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.NAME, value);
            }
        }
        /// <summary>
        /// Determines whether or not the field is set NOT to rotate when the page is rotated.
        /// </summary>
        public bool NoRotate
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NO_ROTATE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NO_ROTATE, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether the field should toggle on and off.
        /// </summary>
        public bool NoToggleOnOff
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NO_TOGGLE_TO_OFF));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NO_TOGGLE_TO_OFF, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// 	Gets or sets the field's no view flag.
        /// </summary>
        public bool NoView
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NOVIEW));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NOVIEW, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Determines whether the field can be zoomed into or not.
        /// </summary>
        public bool NoZoom
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NOZOOM));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.NOZOOM, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the field's on blur script
        /// </summary>
        public string OnBlurScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Event.ON_BLUR, (int)PDFData.ADDITIONAL_ACTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)Event.ON_BLUR, (int)PDFData.ADDITIONAL_ACTION, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's on focus script.
        /// </summary>
        public string OnFocusScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Event.ON_FOCUS, (int)PDFData.ADDITIONAL_ACTION));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString_Indexed(m_Toolkit, false, m_FieldInfoPointer, (int)Event.ON_FOCUS, (int)PDFData.ADDITIONAL_ACTION, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's page number.
        /// </summary>
        /// <value>Integer</value>
        /// <returns>Integer</returns>
        public Int32 PageNumber
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.PAGE_NUMBER);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.PAGE_NUMBER, value);
            }
        }
        /// <summary>
        /// 	Gets the field's repository ID
        /// </summary>
        public long ID
        {
            get
            {
                // The engine returns a 32-bit value that is widened to long, so the id never
                // exceeds the Int32 range even though the property is typed long.
                return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.REPOSITORY_ID);
            }
        }
        /// <summary>
        /// Gets or sets whether or not the field is a password field.
        /// </summary>
        /// <returns>Boolean</returns>
        public bool Password
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.PASSWORD));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.PASSWORD, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether or not the fields are printable when printing the page.
        /// </summary>
        public bool Printable
        {
            get
            {
                // This reads and writes the engine property named PRINTONLY, not a separate
                // printable flag.
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.PRINTONLY));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.PRINTONLY, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets whether the radio buttons act in unison or not
        /// </summary>
        public bool RadiosInUnison
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.RADIOS_IN_UNISON));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.RADIOS_IN_UNISON, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the field's read only flag
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.READ_ONLY));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.READ_ONLY, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Gets or sets the field's required flag.
        /// </summary>
        public bool Required
        {
            get
            {
                return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.REQUIRED));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.REQUIRED, Convert.ToInt32(value));
            }
        }
        /// <summary>
        /// Rotates the field by the given value
        /// </summary>
        /// <param name="NewValue">The value to rotate by</param>
        public void RotateField(short NewValue)
        {
            // This sends a rotate action through the short setter rather than writing the Rotation
            // property, so the engine treats it as an action on the field.
            m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)FieldAction.SET_ROTATION, NewValue);
        }
        /// <summary>
        /// Gets or sets the field's Rotation.
        /// </summary>
        /// <returns>Short</returns>
        public short Rotation
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.ROTATION);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyShort(m_Toolkit, m_FieldInfoPointer, (int)PDFData.ROTATION, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's top position within the page.
        /// </summary>
        /// <returns>Single.</returns>
        public float Top
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.TOP);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.TOP, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's type.
        /// </summary>
        public Int32 Type
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.TYPE_ID);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.TYPE_ID, value);
            }
        }
        /// <summary>
        /// Gets or sets the field's validation script
        /// </summary>
        public string ValidationScript
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.VALIDATION_SCRIPT));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.VALIDATION_SCRIPT, value);
            }
        }

        /// <summary>
        /// Gets or sets the field's current value
        /// </summary>
        public string Value
        {
            get
            {
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.VALUE));
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_FieldInfoPointer, (int)PDFData.VALUE, value);
            }
        }
        /// <summary>
        /// Gets the field's original value
        /// </summary>
        public string OriginalValue
        {
            get
            {
                // Read-only: there is no setter, so the original value can only be read here and
                // is changed through the engine alone.
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_FieldInfoPointer, (int)PDFData.ORIGINAL_VALUE));
            }
        }
        /// <summary>
        /// Gets or sets the field's width
        /// </summary>
        public float Width
        {
            get
            {
                return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.WIDTH);
            }
            set
            {
                m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_FieldInfoPointer, (int)PDFData.WIDTH, value);
            }
        }
        /// <summary>
        /// Gets the first display name.
        /// </summary>
        public string GetFirstDisplayName
        {
            get
            {              
                // Reads the display text of the first list entry straight from the engine without
                // building or using the cached ListItems collection.
                return m_InternalWrapper.ReturnString(m_Toolkit, m_InternalWrapper.Int_APTK_GetPropertyString_Indexed(m_Toolkit, m_FieldInfoPointer, (int)Index.FIRST, (int)PDFData.LIST_ITEM_DISPLAYVALUE));
            }
        }
        #region List Items
        /// <summary>
        /// 	Provides access to a listbox or combobox field's list items
        /// </summary>
        public ListItems ListItems()
        {
            // The list is built once, on first call, and then cached for the life of this object;
            // later calls return the same instance without asking the engine again, so items added
            // or removed in the native field afterwards are not reflected here.
            if (m_ListItems == null)
            {
                m_ListItems = new ListItems();
                // The collection is bound to this field's handles before any items are added, so
                // it can reach the engine for the same field.
                m_ListItems.InternalUseOnly(m_InternalWrapper, m_Toolkit, m_FieldInfoPointer);
                // The item count is read once from the engine at build time; a count of zero or
                // less leaves the collection empty rather than failing.
                int itemcount = m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_FieldInfoPointer, (int)PDFData.LIST_ITEM_COUNT);
                // Items are numbered from zero in engine order, so index i here must match the
                // position the engine uses when an item later reads or writes through the shared
                // field pointer.
                for (int i = 0; i < itemcount; i++)
                {
                    ListItem item = new ListItem();
                    // Each item shares the same wrapper, toolkit handle and field pointer as this
                    // field, so it holds no copy of the item data and every read goes back to the
                    // engine by its index.
                    item.InternalUseOnly(m_InternalWrapper, m_Toolkit, m_FieldInfoPointer);
                    // The index is set after the handles so the item is fully bound before it is
                    // added to the collection.
                    item.InternalIndex = i;
                    m_ListItems.InternalAdd(item);
                }
            }
            return m_ListItems;
        }
        #endregion
    }
}
