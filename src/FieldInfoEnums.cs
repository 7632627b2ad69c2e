/*
 * Integer enums for the field-info layer: PDFData and FieldAction hold property codes copied from
 * APConstants, while Event, B_O_F_T and Index hold small slot numbers used as indexes. Because the
 * codes come from named constants, the order of PDFData members carries no meaning. In the other
 * three enums position alone sets the value, starting at 0, so inserting a member renumbers every
 * later one.
 */
namespace AlnoNo
{
	/// <summary>
	/// The field-info property codes that FieldInfo passes to the engine, named after their
	/// APTK_prop_FI_* constants.
	/// </summary>
	internal enum PDFData
	{
		/// <summary>
		/// Each initializer must be a compile-time constant that fits int, the default underlying
		/// type; if two constants share a value, the members become two names for one value, and
		/// ToString on it may give either name.
		/// </summary>
		TOP = APConstants.APTK_prop_FI_F_Top,
		LEFT = APConstants.APTK_prop_FI_F_Left,
		WIDTH = APConstants.APTK_prop_FI_F_Width,
		HEIGHT = APConstants.APTK_prop_FI_F_Height,
		FONT_NAME = APConstants.APTK_prop_FI_S_FontName,
		FONT_SIZE = APConstants.APTK_prop_FI_F_FontSize,
		DISPLAY_OFFSET = APConstants.APTK_prop_FI_F_DisplayOffset,
		ALIGNMENT = APConstants.APTK_prop_FI_I_Alignment,
		FLAGS = APConstants.APTK_prop_FI_L_Flags,
		AMOUNT_RED = APConstants.APTK_prop_FI_I_AmountRed,
		AMOUNT_GREEN = APConstants.APTK_prop_FI_I_AmountGreen,
		AMOUNT_BLUE = APConstants.APTK_prop_FI_I_AmountBlue,
		TYPE = APConstants.APTK_prop_FI_S_FieldType,
		ROTATION = APConstants.APTK_prop_FI_I_Rotation,
		MAX_LENGTH = APConstants.APTK_prop_FI_I_MaxLength,
		PAGE_NUMBER = APConstants.APTK_prop_FI_L_PageNumber,
		FORMAT_STRING = APConstants.APTK_prop_FI_S_FormatString,
		JAVASCRIPT = APConstants.APTK_prop_FI_S_JavaScript,
		DESCRIPTION = APConstants.APTK_prop_FI_S_Description,
		ACTION_SCRIPT = APConstants.APTK_prop_FI_S_actionScript,
		DEFAULT_VALUE = APConstants.APTK_prop_FI_S_defaultValue,
		NAME = APConstants.APTK_prop_FI_S_Name,
		HIDDEN = APConstants.APTK_prop_FI_L_IsHidden,
		PRINTONLY = APConstants.APTK_prop_FI_L_IsPrintable,
		NOZOOM = APConstants.APTK_prop_FI_L_NoZoom,
		NO_ROTATE = APConstants.APTK_prop_FI_L_NoRotate,
		NOVIEW = APConstants.APTK_prop_FI_L_NoView,
		READ_ONLY = APConstants.APTK_prop_FI_L_IsReadOnly,
		LOCKED = APConstants.APTK_prop_FI_L_IsLocked,
		RADIOS_IN_UNISON = APConstants.APTK_prop_FI_L_RadiosInUnison,
		MULTILINE = APConstants.APTK_prop_FI_L_IsMultiline,
		PASSWORD = APConstants.APTK_prop_FI_L_IsPassword,
		FILE_SELECT = APConstants.APTK_prop_FI_L_IsFileSelect,
		NO_SPELLCHECK = APConstants.APTK_prop_FI_L_DoNotSpellCheck,
		DO_NOT_SCROLL = APConstants.APTK_prop_FI_L_DoNotScroll,
		COMB = APConstants.APTK_prop_FI_L_IsComb,
		NO_TOGGLE_TO_OFF = APConstants.APTK_prop_FI_L_NoToggleOnOff,
		REQUIRED = APConstants.APTK_prop_FI_L_Required,
		EDIT_COMBO = APConstants.APTK_prop_FI_L_EditCombo,
		LIST_SORT = APConstants.APTK_prop_FI_L_ListSort,
		LIST_MULTIPLE = APConstants.APTK_prop_FI_L_ListMultiSelect,
		COMMIT_ON_CHANGE = APConstants.APTK_prop_FI_L_CommitOnChange,
		BORDER_WIDTH = APConstants.APTK_prop_FI_I_BorderWidth,
		VALIDATION_SCRIPT = APConstants.APTK_prop_FI_S_ValidationScript,
		KEY_DOWN_FORMAT = APConstants.APTK_prop_FI_S_KeyDownFormat,
		BUTTON_TEXT_NORM = APConstants.APTK_prop_FI_S_ButtonTextNormal,
		BUTTON_TEXT_ROLL = APConstants.APTK_prop_FI_S_ButtonTextRollover,
		BUTTON_TEXT_ALT = APConstants.APTK_prop_FI_S_ButtonTextAlternate,
		/// <summary>
		/// Separate from B_O_F_T.COLOR: this member carries the APTK_prop_FI_S_L_Color code,
		/// whereas B_O_F_T.COLOR is the slot number 2.
		/// </summary>
		COLOR = APConstants.APTK_prop_FI_S_L_Color,
		TYPE_ID = APConstants.APTK_prop_FI_L_Type,
		EXPORT_VALUE = APConstants.APTK_prop_FI_S_ExportValue,
		CHECKBOX_STYLE = APConstants.APTK_prop_FI_L_CheckboxStyle,
		ADDITIONAL_ACTION = APConstants.APTK_prop_FI_S_L_AAScript,
		LIST_ITEM_DISPLAYVALUE = APConstants.APTK_prop_FI_S_L_ListDisplay,
		LIST_ITEM_COUNT = APConstants.APTK_prop_FI_L_ListCount,
		VALUE = APConstants.APTK_prop_FI_S_Value,
		BOTTOM = APConstants.APTK_prop_FI_F_Bottom,
		ORIGINAL_VALUE = APConstants.APTK_prop_FI_S_OriginalValue,
		REPOSITORY_ID = APConstants.APTK_prop_FI_L_ID,
		FONT_FLAGS = APConstants.APTK_prop_FI_L_FontFlags
	}

	/// <summary>
	/// Field actions sent through the property setters.
	/// </summary>
	internal enum FieldAction
	{
		/// <summary>
		/// Its code comes from APTK_prop_FI_I_RotateField, a constant named apart from the
		/// APTK_prop_FI_I_Rotation behind PDFData.ROTATION.
		/// </summary>
		SET_ROTATION = APConstants.APTK_prop_FI_I_RotateField
	}

	/// <summary>
	/// The additional-action slots of a field: the index of its indexed script property.
	/// </summary>
	internal enum Event
	{
		/// <summary>
		/// By position MOUSE_UP is 0 and ON_BLUR is 5; an indexed script property is addressed by
		/// these numbers, so reordering changes which slot each name reaches.
		/// </summary>
		MOUSE_UP,
		MOUSE_DOWN,
		MOUSE_ENTERING,
		MOUSE_EXITING,
		ON_FOCUS,
		ON_BLUR
	}

	/// <summary>
	/// The colour slots of a field: the index of its indexed colour property.
	/// </summary>
	internal enum B_O_F_T
	{
		/// <summary>
		/// BACKGROUND_COLOR is 0, BORDER_COLOR 1 and COLOR 2, set by order alone.
		/// </summary>
		BACKGROUND_COLOR,
		BORDER_COLOR,
		COLOR
	}

	/// <summary>
	/// List item positions; items are numbered from zero.
	/// </summary>
	internal enum Index
	{
		/// <summary>
		/// FIRST is 0, the first item.
		/// </summary>
		FIRST
	}
}
