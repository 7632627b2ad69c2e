/// <summary>
/// Holds integer codes as compile-time constants in three numeric bands, ordered by declaration.
/// The bands are 1001 to 1020 for T2P names, 2001 to 2072 mostly for FI names, and 3001 to 3330 for
/// TK names mixed with XMP, IVI, IA, ANNOT, BOOKMARK, ImageProc and JSManager names. Each band
/// opens with a _First constant that repeats its first member's value. Within every band, values
/// ascend in declaration order. Because the members are const, the compiler copies each value into
/// every place it is used, and each can serve as a switch case label.
/// </summary>
internal static class APConstants {
  /// <summary>
  /// Shares 1001 with the next constant, so the two compare equal everywhere and one switch cannot
  /// use both as case labels. This is one of three _First aliases. Apart from those three, every
  /// value in the class is distinct, so each other value leads back to a single name.
  /// </summary>
  public const int APTK_prop_T2P_First = 1001;     // 1001
  /// <summary>
  /// The T2P band runs from here through 1020 with no gaps: 20 names, one value each in declaration
  /// order, filling 1001 to 1020 exactly. Each trailing comment repeats the value on its line, so
  /// changing a value means changing its comment as well.
  /// </summary>
  public const int APTK_prop_T2P_S_InputStream = 1001;     // 1001
  public const int APTK_prop_T2P_S_InputFile = 1002;     // 1002
  public const int APTK_prop_T2P_S_InfoString = 1003;     // 1003
  public const int APTK_prop_T2P_D_FontSize = 1004;     // 1004
  public const int APTK_prop_T2P_S_FontName = 1005;     // 1005
  public const int APTK_prop_T2P_D_SpaceWidth = 1006;     // 1006
  public const int APTK_prop_T2P_D_LineSpacing = 1007;     // 1007
  public const int APTK_prop_T2P_L_DOSTranslation = 1008;     // 1008
  public const int APTK_prop_T2P_I_AnnotBoxStyle = 1009;     // 1009
  public const int APTK_prop_T2P_L_PageWidth = 1010;     // 1010
  public const int APTK_prop_T2P_L_PageHeight = 1011;     // 1011
  public const int APTK_prop_T2P_L_CompressContents = 1012;     // 1012
  public const int APTK_prop_T2P_L_PDFEncoding = 1013;     // 1013
  public const int APTK_prop_T2P_L_SetRGB = 1014;     // 1014
  public const int APTK_prop_T2P_S_OutputFile = 1015;     // 1015
  public const int APTK_prop_T2P_I_FixedLength = 1016;     // 1016
  public const int APTK_prop_T2P_L_WordWrap = 1017;     // 1017
  public const int APTK_prop_T2P_S_TitleString = 1018;     // 1018
  public const int APTK_prop_T2P_I_Border = 1019;     // 1019
  /// <summary>
  /// Last value of the first band. Nothing in this class uses 1021 to 2000, so the next code
  /// declared jumps to 2001.
  /// </summary>
  public const int APTK_prop_T2P_I_TabNumSpaces = 1020;     // 1020
  /// <summary>
  /// Equal to FI_F_Top below, the same aliasing as T2P_First. A value in the FI band therefore
  /// matches two names only when it is 2001.
  /// </summary>
  public const int APTK_prop_FI_First = 2001;     // 2001
  /// <summary>
  /// From 2001 to 2072 the band has no gaps: 72 names, each one above the last, in declaration
  /// order.
  /// </summary>
  public const int APTK_prop_FI_F_Top = 2001;     // 2001
  public const int APTK_prop_FI_F_Left = 2002;     // 2002
  public const int APTK_prop_FI_F_Width = 2003;     // 2003
  public const int APTK_prop_FI_F_Height = 2004;     // 2004
  /// <summary>
  /// Shares its ending with T2P_S_FontName at 1005 but is a separate code, 1000 higher.
  /// FI_F_FontSize at 2006 is not 1000 above T2P_D_FontSize at 1004, so matching endings do not
  /// imply a fixed offset.
  /// </summary>
  public const int APTK_prop_FI_S_FontName = 2005;     // 2005
  public const int APTK_prop_FI_F_FontSize = 2006;     // 2006
  public const int APTK_prop_FI_F_DisplayOffset = 2007;     // 2007
  public const int APTK_prop_FI_I_Alignment = 2008;     // 2008
  public const int APTK_prop_FI_L_Flags = 2009;     // 2009
  public const int APTK_prop_FI_I_AmountRed = 2010;     // 2010
  public const int APTK_prop_FI_I_AmountGreen = 2011;     // 2011
  public const int APTK_prop_FI_I_AmountBlue = 2012;     // 2012
  public const int APTK_prop_FI_S_FieldType = 2013;     // 2013
  public const int APTK_prop_FI_I_Rotation = 2014;     // 2014
  public const int APTK_prop_FI_I_MaxLength = 2015;     // 2015
  public const int APTK_prop_FI_L_PageNumber = 2016;     // 2016
  public const int APTK_prop_FI_S_FormatString = 2017;     // 2017
  public const int APTK_prop_FI_S_JavaScript = 2018;     // 2018
  public const int APTK_prop_FI_S_Description = 2019;     // 2019
  public const int APTK_prop_FI_S_actionScript = 2020;     // 2020
  public const int APTK_prop_FI_S_defaultValue = 2021;     // 2021
  public const int APTK_prop_FI_S_Name = 2022;     // 2022
  public const int APTK_prop_FI_L_IsHidden = 2023;     // 2023
  public const int APTK_prop_FI_L_IsPrintable = 2024;     // 2024
  public const int APTK_prop_FI_L_NoZoom = 2025;     // 2025
  public const int APTK_prop_FI_L_NoRotate = 2026;     // 2026
  public const int APTK_prop_FI_L_NoView = 2027;     // 2027
  public const int APTK_prop_FI_L_IsReadOnly = 2028;     // 2028
  public const int APTK_prop_FI_L_IsLocked = 2029;     // 2029
  public const int APTK_prop_FI_L_RadiosInUnison = 2030;     // 2030
  public const int APTK_prop_FI_L_IsMultiline = 2031;     // 2031
  public const int APTK_prop_FI_L_IsPassword = 2032;     // 2032
  public const int APTK_prop_FI_L_IsFileSelect = 2033;     // 2033
  public const int APTK_prop_FI_L_DoNotSpellCheck = 2034;     // 2034
  public const int APTK_prop_FI_L_DoNotScroll = 2035;     // 2035
  public const int APTK_prop_FI_L_IsComb = 2036;     // 2036
  public const int APTK_prop_FI_L_NumBorderColors = 2037;     // 2037
  public const int APTK_prop_FI_L_NoToggleOnOff = 2038;     // 2038
  public const int APTK_prop_FI_L_Required = 2039;     // 2039
  public const int APTK_prop_FI_L_IsCombo = 2040;     // 2040
  public const int APTK_prop_FI_L_IsRadioButton = 2041;     // 2041
  public const int APTK_prop_FI_L_IsPushButton = 2042;     // 2042
  public const int APTK_prop_FI_L_EditCombo = 2043;     // 2043
  public const int APTK_prop_FI_L_ListSort = 2044;     // 2044
  public const int APTK_prop_FI_L_ListMultiSelect = 2045;     // 2045
  public const int APTK_prop_FI_L_CommitOnChange = 2046;     // 2046
  public const int APTK_prop_FI_F_I_BorderColor = 2047;     // 2047
  public const int APTK_prop_FI_F_I_FillColor = 2048;     // 2048
  public const int APTK_prop_FI_I_BorderWidth = 2049;     // 2049
  public const int APTK_prop_FI_S_ValidationScript = 2050;     // 2050
  public const int APTK_prop_FI_S_KeyDownFormat = 2051;     // 2051
  public const int APTK_prop_FI_S_ButtonTextNormal = 2052;     // 2052
  public const int APTK_prop_FI_S_ButtonTextRollover = 2053;     // 2053
  public const int APTK_prop_FI_S_ButtonTextAlternate = 2054;     // 2054
  public const int APTK_prop_FI_L_NumFillColors = 2055;     // 2055
  public const int APTK_prop_FI_L_L_Color = 2056;     // 2056
  public const int APTK_prop_FI_S_L_Color = 2057;     // 2057
  public const int APTK_prop_FI_L_Type = 2058;     // 2058
  public const int APTK_prop_FI_S_ExportValue = 2059;     // 2059
  public const int APTK_prop_FI_L_CheckboxStyle = 2060;     // 2060
  public const int APTK_prop_FI_S_L_AAScript = 2061;     // 2061
  public const int APTK_prop_FI_S_L_ListDisplay = 2062;     // 2062
  public const int APTK_prop_FI_S_L_ListExport = 2063;     // 2063
  public const int APTK_prop_FI_L_ListItemDelete = 2064;     // 2064
  /// <summary>
  /// This name carries a TK prefix, unlike its neighbours, yet 2065 lies inside the FI band. Code
  /// that groups a value by numeric range places it with the FI names, while code that groups by
  /// name prefix does not.
  /// </summary>
  public const int APTK_prop_TK_VD_S_S_I_AddList = 2065;     // 2065
  public const int APTK_prop_FI_L_ListCount = 2066;     // 2066
  public const int APTK_prop_FI_S_Value = 2067;     // 2067
  /// <summary>
  /// Bottom takes 2068, so it is not next to Top, Left, Width and Height at 2001 to 2004. Values
  /// follow the order in which names were declared, so the run 2001 to 2004 holds just those four.
  /// </summary>
  public const int APTK_prop_FI_F_Bottom = 2068;     // 2068
  public const int APTK_prop_FI_S_OriginalValue = 2069;     // 2069
  public const int APTK_prop_FI_S_L_SubmitForm = 2070;     // 2070
  public const int APTK_prop_FI_L_ID = 2071;     // 2071
  /// <summary>
  /// Last value of the FI band; 2073 to 3000 are not assigned in this class.
  /// </summary>
  public const int APTK_prop_FI_L_FontFlags = 2072;     // 2072
  /// <summary>
  /// Equal to TK_L_AddBookmarks, the third _First alias. The band it opens holds names of several
  /// prefixes, not only TK, and runs to 3330.
  /// </summary>
  public const int APTK_prop_TK_First = 3001;     // 3001
  /// <summary>
  /// Values climb by one per line from here to 3074.
  /// </summary>
  public const int APTK_prop_TK_L_AddBookmarks = 3001;     // 3001
  public const int APTK_prop_TK_L_AutoCompress = 3002;     // 3002
  public const int APTK_prop_TK_L_CompressImages = 3003;     // 3003
  public const int APTK_prop_TK_L_DebugMode = 3004;     // 3004
  public const int APTK_prop_TK_L_DoFormFormatting = 3005;     // 3005
  public const int APTK_prop_TK_L_DoNotDeleteImageField = 3006;     // 3006
  public const int APTK_prop_TK_L_FlattenRemainingFormFields = 3007;     // 3007
  public const int APTK_prop_TK_L_InputCanAssemble = 3008;     // 3008
  public const int APTK_prop_TK_L_InputCanCopy = 3009;     // 3009
  public const int APTK_prop_TK_L_InputCanEdit = 3010;     // 3010
  public const int APTK_prop_TK_L_InputCanFillInFormFields = 3011;     // 3011
  public const int APTK_prop_TK_L_InputCanMakeAccessible = 3012;     // 3012
  public const int APTK_prop_TK_L_InputCanModify = 3013;     // 3013
  public const int APTK_prop_TK_L_InputCanPrint = 3014;     // 3014
  public const int APTK_prop_TK_L_InputCanReproduce = 3015;     // 3015
  public const int APTK_prop_TK_L_ReadOnlyOnMerge = 3016;     // 3016
  public const int APTK_prop_TK_L_RemoveDuplicateObjects = 3017;     // 3017
  public const int APTK_prop_TK_L_RemoveWhiteSpace = 3018;     // 3018
  public const int APTK_prop_TK_L_FingerprintOutputFile = 3019;     // 3019
  public const int APTK_prop_TK_L_SpecialFlags = 3020;     // 3020
  public const int APTK_prop_TK_L_JPEGMemoryAllocationSize = 3021;     // 3021
  public const int APTK_prop_TK_L_MemoryFileAllocationSize = 3022;     // 3022
  public const int APTK_prop_TK_L_NeedAppearances = 3023;     // 3023
  public const int APTK_prop_TK_L_CountObjects = 3024;     // 3024
  public const int APTK_prop_TK_L_GetRootObject = 3025;     // 3025
  public const int APTK_prop_TK_L_EncryptionError = 3026;     // 3026
  public const int APTK_prop_TK_VD_ClearHeaderInfo = 3027;     // 3027
  public const int APTK_prop_TK_VD_ClearLogosAndImages = 3028;     // 3028
  public const int APTK_prop_TK_VD_ClearQueries = 3029;     // 3029
  public const int APTK_prop_TK_VD_CloseInputFile = 3030;     // 3030
  public const int APTK_prop_TK_VD_CloseOutputFile = 3031;     // 3031
  public const int APTK_prop_TK_VD_ForceColorReset = 3032;     // 3032
  public const int APTK_prop_TK_VD_ForceHeaderColorReset = 3033;     // 3033
  public const int APTK_prop_TK_VD_GotoNextBookmarkLevel = 3034;     // 3034
  public const int APTK_prop_TK_VD_GotoPreviousBookmarkLevel = 3035;     // 3035
  public const int APTK_prop_TK_VD_NewPage = 3036;     // 3036
  public const int APTK_prop_TK_VD_PrintLogo = 3037;     // 3037
  public const int APTK_prop_TK_VD_ResetFormFields = 3038;     // 3038
  public const int APTK_prop_TK_VD_ResetHeaderTextColor = 3039;     // 3039
  public const int APTK_prop_TK_VD_ResetTextColor = 3040;     // 3040
  public const int APTK_prop_TK_F_MaxAutoMultiLineSize = 3041;     // 3041
  public const int APTK_prop_TK_F_MultilineSpacing = 3042;     // 3042
  public const int APTK_prop_TK_F_OutputPageHeight = 3043;     // 3043
  public const int APTK_prop_TK_F_OutputPageWidth = 3044;     // 3044
  public const int APTK_prop_TK_F_WordSpacing = 3045;     // 3045
  public const int APTK_prop_TK_F_WordWrapBuffer = 3046;     // 3046
  public const int APTK_prop_TK_F_CharSpacing = 3047;     // 3047
  public const int APTK_prop_TK_I_CurrentLogoNumber = 3048;     // 3048
  public const int APTK_prop_TK_I_CountFormFields = 3049;     // 3049
  public const int APTK_prop_TK_I_BBHeight = 3050;     // 3050
  public const int APTK_prop_TK_I_BBLeft = 3051;     // 3051
  public const int APTK_prop_TK_I_BBTop = 3052;     // 3052
  public const int APTK_prop_TK_I_BBWidth = 3053;     // 3053
  public const int APTK_prop_TK_I_FormNumbering = 3054;     // 3054
  public const int APTK_prop_TK_I_ImageRotation = 3055;     // 3055
  public const int APTK_prop_TK_I_InputKeySize = 3056;     // 3056
  public const int APTK_prop_TK_I_FlattenedRotation = 3057;     // 3057
  public const int APTK_prop_TK_I_DefaultDBMergeFlag = 3058;     // 3058
  public const int APTK_prop_TK_I_HeaderRotation = 3059;     // 3059
  public const int APTK_prop_TK_I_HeaderTextBackground = 3060;     // 3060
  public const int APTK_prop_TK_I_HeaderTextFillMode = 3061;     // 3061
  public const int APTK_prop_TK_I_OutputRotation = 3062;     // 3062
  public const int APTK_prop_TK_I_TextFillMode = 3063;     // 3063
  public const int APTK_prop_TK_I_TextRotation = 3064;     // 3064
  public const int APTK_prop_TK_S_PDFVersion = 3065;     // 3065
  public const int APTK_prop_TK_S_RelatedQuerySeparator = 3066;     // 3066
  public const int APTK_prop_TK_S_SetInputBookmark = 3067;     // 3067
  public const int APTK_prop_TK_S_UseMapFile = 3068;     // 3068
  public const int APTK_prop_TK_S_WriteFingerprint = 3069;     // 3069
  public const int APTK_prop_TK_S_Author = 3070;     // 3070
  public const int APTK_prop_TK_S_CreateDate = 3071;     // 3071
  public const int APTK_prop_TK_S_Creator = 3072;     // 3072
  public const int APTK_prop_TK_S_Keywords = 3073;     // 3073
  public const int APTK_prop_TK_S_ModDate = 3074;     // 3074
  /// <summary>
  /// The sequence steps from 3074 to 3076 and then to 3078, so 3075 and 3077 are not assigned here.
  /// Counting the names from TK_First therefore gives fewer than the width of the range they span.
  /// </summary>
  public const int APTK_prop_TK_S_Producer = 3076;     // 3076
  /// <summary>
  /// From 3078 the values again rise by one per line, up to 3215.
  /// </summary>
  public const int APTK_prop_TK_S_Subject = 3078;     // 3078
  public const int APTK_prop_TK_S_Title = 3079;     // 3079
  public const int APTK_prop_TK_S_ToolkitVersion = 3080;     // 3080
  public const int APTK_prop_TK_S_UniqueFileName = 3081;     // 3081
  public const int APTK_prop_TK_S_OutputByteStream = 3082;     // 3082
  public const int APTK_prop_TK_L_S_IsFileLinearized = 3083;     // 3083
  public const int APTK_prop_TK_L_S_IsFingerprintValid = 3084;     // 3084
  public const int APTK_prop_TK_L_S_DeleteFile = 3085;     // 3085
  public const int APTK_prop_TK_L_S_GetPDFInfo = 3086;     // 3086
  public const int APTK_prop_TK_L_S_NumPages = 3087;     // 3087
  public const int APTK_prop_TK_L_S_OpenOutputFile = 3088;     // 3088
  public const int APTK_prop_TK_L_S_LoadDBMapFile = 3089;     // 3089
  public const int APTK_prop_TK_L_S_SaveMemoryToDisk = 3090;     // 3090
  public const int APTK_prop_TK_I_S_OpenInputFile = 3091;     // 3091
  public const int APTK_prop_TK_S_S_GetCustomDocInfo = 3092;     // 3092
  public const int APTK_prop_TK_S_S_GetFormFieldDataByName = 3093;     // 3093
  public const int APTK_prop_TK_L_L_GetObject = 3094;     // 3094
  public const int APTK_prop_TK_L_L_Obj_AttrVal = 3095;     // 3095
  public const int APTK_prop_TK_L_L_Val_IsDict = 3096;     // 3096
  public const int APTK_prop_TK_L_L_Val_IsRef = 3097;     // 3097
  public const int APTK_prop_TK_L_L_Val_IsString = 3098;     // 3098
  public const int APTK_prop_TK_L_L_Val_IsArray = 3099;     // 3099
  public const int APTK_prop_TK_L_L_Val_IsNum = 3100;     // 3100
  public const int APTK_prop_TK_L_L_Val_GetDict = 3101;     // 3101
  public const int APTK_prop_TK_L_L_Val_HasStream = 3102;     // 3102
  public const int APTK_prop_TK_L_L_Val_GetNumVal = 3103;     // 3103
  public const int APTK_prop_TK_L_L_Val_GetStreamLength = 3104;     // 3104
  public const int APTK_prop_TK_L_L_Val_GetFirstElem = 3105;     // 3105
  public const int APTK_prop_TK_L_L_Val_GetNextElem = 3106;     // 3106
  public const int APTK_prop_TK_L_L_Obj_GetKind = 3107;     // 3107
  public const int APTK_prop_TK_L_L_Obj_GetFileOffset = 3108;     // 3108
  public const int APTK_prop_TK_L_L_Obj_GetSize = 3109;     // 3109
  public const int APTK_prop_TK_L_L_Obj_GetResourcesForPage = 3110;     // 3110
  public const int APTK_prop_TK_F_S_GetHeaderTextWidth = 3111;     // 3111
  public const int APTK_prop_TK_F_S_GetTextWidth = 3112;     // 3112
  public const int APTK_prop_TK_L_S_S_ImageToPDF = 3113;     // 3113
  public const int APTK_prop_TK_L_S_S_JPEGToPDF = 3114;     // 3114
  public const int APTK_prop_TK_L_S_S_TIFFToPDF = 3115;     // 3115
  public const int APTK_prop_TK_L_S_F_F_F_F_L_PrintImage = 3116;     // 3116
  public const int APTK_prop_TK_L_S_F_F_F_F_L_PrintJPEG = 3117;     // 3117
  public const int APTK_prop_TK_L_S_F_F_F_F_L_PrintTIFF = 3118;     // 3118
  public const int APTK_prop_TK_L_S_F_F_F_F_L_SetHeaderImage = 3119;     // 3119
  public const int APTK_prop_TK_L_S_F_F_F_F_L_SetHeaderJPEG = 3120;     // 3120
  public const int APTK_prop_TK_L_S_F_F_F_F_L_SetHeaderTIFF = 3121;     // 3121
  public const int APTK_prop_TK_VD_S_AddTextBookmark = 3122;     // 3122
  public const int APTK_prop_TK_VD_S_DeleteFormField = 3123;     // 3123
  public const int APTK_prop_TK_VD_S_AddPostscriptComment = 3124;     // 3124
  public const int APTK_prop_TK_VD_S_SetDBInputTemplate = 3125;     // 3125
  public const int APTK_prop_TK_VD_S_SetDBMultiRowSeparator = 3126;     // 3126
  public const int APTK_prop_TK_I_S_F_SetFlattenedFont = 3127;     // 3127
  public const int APTK_prop_TK_I_S_F_SetFont = 3128;     // 3128
  public const int APTK_prop_TK_I_S_F_SetHeaderFont = 3129;     // 3129
  public const int APTK_prop_TK_VD_S_S_I_SetInputPasswords = 3130;     // 3130
  public const int APTK_prop_TK_VD_S_S_I_SetFormFieldData = 3131;     // 3131
  public const int APTK_prop_TK_VD_S_S_I_ConvertColorspace = 3132;     // 3132
  public const int APTK_prop_TK_VD_S_S_I_SetRegistrationCode = 3133;     // 3133
  public const int APTK_prop_TK_VD_S_S_I_SetCustomDocInfo = 3134;     // 3134
  /// <summary>
  /// The colour codes from 3135 to 3144 come in pairs, each CMYK name exactly one above its
  /// counterpart without that suffix.
  /// </summary>
  public const int APTK_prop_TK_VD_I_I_I_I_SetTextColor = 3135;     // 3135
  public const int APTK_prop_TK_VD_I_I_I_I_SetTextColorCMYK = 3136;     // 3136
  public const int APTK_prop_TK_VD_I_I_I_I_SetTextStrokeColor = 3137;     // 3137
  public const int APTK_prop_TK_VD_I_I_I_I_SetTextStrokeColorCMYK = 3138;     // 3138
  public const int APTK_prop_TK_VD_I_I_I_I_SetHeaderTextColor = 3139;     // 3139
  public const int APTK_prop_TK_VD_I_I_I_I_SetHeaderTextColorCMYK = 3140;     // 3140
  public const int APTK_prop_TK_VD_I_I_I_I_SetHeaderTextStrokeColor = 3141;     // 3141
  public const int APTK_prop_TK_VD_I_I_I_I_SetHeaderTextStrokeColorCMYK = 3142;     // 3142
  public const int APTK_prop_TK_VD_I_I_I_I_I_I_I_I_I_SetFlattenedColorInfo = 3143;     // 3143
  public const int APTK_prop_TK_VD_I_I_I_I_I_I_I_I_I_SetFlattenedColorInfoCMYK = 3144;     // 3144
  public const int APTK_prop_TK_L_L_GetPageNbrForObject = 3145;     // 3145
  public const int APTK_prop_TK_L_OutputLinearized = 3146;     // 3146
  public const int APTK_prop_TK_L_PDFAloud = 3147;     // 3147
  public const int APTK_prop_TK_L_PDFAloud_Remaining = 3148;     // 3148
  public const int APTK_prop_TK_L_PDFAloud_Current = 3149;     // 3149
  public const int APTK_prop_TK_L_PDFAloud_LicensedCount = 3150;     // 3150
  public const int APTK_prop_TK_F_MinAutoMultiLineSize = 3151;     // 3151
  public const int APTK_prop_TK_L_SubsetFonts = 3152;     // 3152
  public const int APTK_prop_TK_S_ClipText = 3153;     // 3153
  public const int APTK_prop_TK_F_HeightPrinted = 3154;     // 3154
  public const int APTK_prop_TK_S_L_ExportComments = 3155;     // 3155
  public const int APTK_prop_TK_S_L_Metadata = 3156;     // 3156
  public const int APTK_prop_TK_L_FontSubstitution = 3157;     // 3157
  public const int APTK_prop_TK_L_KeepInputFileOpen = 3158;     // 3158
  public const int APTK_prop_TK_L_ResolveFormFieldDiscrepancies = 3159;     // 3159
  public const int APTK_prop_TK_F_F_SetTextTransparency = 3160;     // 3160
  public const int APTK_prop_TK_F_F_SetHeaderTextTransparency = 3161;     // 3161
  public const int APTK_prop_TK_L_StripOutputIntents = 3162;     // 3162
  public const int APTK_prop_TK_L_StripStructure = 3163;     // 3163
  public const int APTK_prop_TK_L_FastFonts = 3164;     // 3164
  public const int APTK_prop_TK_L_EmbedBase14Fonts = 3165;     // 3165
  public const int APTK_prop_TK_S_FlattenedFontMapping = 3166;     // 3166
  public const int APTK_prop_TK_L_DeleteUnusedFonts = 3167;     // 3167
  public const int APTK_prop_TK_S_ExtractFontInformation = 3168;     // 3168
  public const int APTK_prop_TK_L_AutoRotateHeader = 3169;     // 3169
  public const int APTK_prop_TK_L_DeleteFormFieldsAfterFlattening = 3170;     // 3170
  public const int APTK_prop_TK_L_ObjectThreshold = 3171;     // 3171
  public const int APTK_prop_TK_L_ReuseContentStreams = 3172;     // 3172
  public const int APTK_prop_TK_L_DoNotScaleImageToPDFUnits = 3173;     // 3173
  public const int APTK_prop_TK_L_SaveImagesAs = 3174;     // 3174
  public const int APTK_prop_TK_S_ExtendedErrorDescription = 3175;     // 3175
  public const int APTK_prop_TK_S_ExtendedErrorLocation = 3176;     // 3176
  public const int APTK_prop_TK_L_ExtendedErrorCode = 3177;     // 3177
  public const int APTK_prop_TK_L_CompressedOutput = 3178;     // 3178
  /// <summary>
  /// XMP names begin here with the APTK_Invoke_ prefix instead of APTK_prop_. They continue the
  /// same sequence straight after 3178, so neither prefix marks a separate band.
  /// </summary>
  public const int APTK_Invoke_XMP_Method_SetNamespace = 3179;     // 3179
  public const int APTK_Invoke_XMP_Method_SetAuthorTitle = 3180;     // 3180
  public const int APTK_Invoke_XMP_Method_RemoveAuthorTitle = 3181;     // 3181
  public const int APTK_Invoke_XMP_Method_SetDocumentTitle = 3182;     // 3182
  public const int APTK_Invoke_XMP_Method_RemoveDocumentTitle = 3183;     // 3183
  public const int APTK_Invoke_XMP_Method_SetDescriptionWriter = 3184;     // 3184
  public const int APTK_Invoke_XMP_Method_RemoveDescriptionWriter = 3185;     // 3185
  public const int APTK_Invoke_XMP_Method_SetCopyrightInfoURL = 3186;     // 3186
  public const int APTK_Invoke_XMP_Method_RemoveCopyrightInfoURL = 3187;     // 3187
  public const int APTK_Invoke_XMP_Method_SetCopyrightNotice = 3188;     // 3188
  public const int APTK_Invoke_XMP_Method_RemoveCopyrightNotice = 3189;     // 3189
  public const int APTK_Invoke_XMP_Method_SetAuthor = 3190;     // 3190
  public const int APTK_Invoke_XMP_Method_RemoveAuthor = 3191;     // 3191
  public const int APTK_Invoke_XMP_Method_SetDescription = 3192;     // 3192
  public const int APTK_Invoke_XMP_Method_RemoveDescription = 3193;     // 3193
  public const int APTK_Invoke_XMP_Method_AddKeyword = 3194;     // 3194
  public const int APTK_Invoke_XMP_Method_ReplaceKeyword = 3195;     // 3195
  public const int APTK_Invoke_XMP_Method_RemoveKeyword = 3196;     // 3196
  public const int APTK_Invoke_XMP_Method_SetCopyrightStatus = 3197;     // 3197
  public const int APTK_Invoke_XMP_Method_RemoveCopyrightStatus = 3198;     // 3198
  public const int APTK_Invoke_XMP_Method_SetCustomProperty = 3199;     // 3199
  public const int APTK_Invoke_XMP_Method_RemoveCustomProperty = 3200;     // 3200
  public const int APTK_Invoke_XMP_Method_SetUserProperty = 3201;     // 3201
  public const int APTK_Invoke_XMP_Method_RemoveUserProperty = 3202;     // 3202
  /// <summary>
  /// From 3203 the names take the MethodGet_ form, but SetXMP at 3212 returns to Method_ inside
  /// that run. The infix therefore does not mark a contiguous range.
  /// </summary>
  public const int APTK_Invoke_XMP_MethodGet_GetDocumentTitle = 3203;     // 3203
  public const int APTK_Invoke_XMP_MethodGet_GetAuthorTitle = 3204;     // 3204
  public const int APTK_Invoke_XMP_MethodGet_GetDescriptionWriter = 3205;     // 3205
  public const int APTK_Invoke_XMP_MethodGet_GetCopyrightInfoURL = 3206;     // 3206
  public const int APTK_Invoke_XMP_MethodGet_GetCopyrightNotice = 3207;     // 3207
  public const int APTK_Invoke_XMP_MethodGet_GetAuthor = 3208;     // 3208
  public const int APTK_Invoke_XMP_MethodGet_GetDescription = 3209;     // 3209
  public const int APTK_Invoke_XMP_MethodGet_GetXMP = 3210;     // 3210
  public const int APTK_Invoke_XMP_MethodGet_GetKeywords = 3211;     // 3211
  public const int APTK_Invoke_XMP_Method_SetXMP = 3212;     // 3212
  public const int APTK_Invoke_XMP_MethodGet_GetError = 3213;     // 3213
  /// <summary>
  /// Two Property names, 3214 and 3215, end this run of XMP names. The third Property name,
  /// PageLevelXMP, sits apart at 3236.
  /// </summary>
  public const int APTK_Invoke_XMP_Property_MergeMetadata = 3214;     // 3214
  public const int APTK_Invoke_XMP_Property_AddFieldsToMetadata = 3215;     // 3215
  /// <summary>
  /// The sequence steps from 3215 to 3217, so 3216 is not assigned. From here values rise by one
  /// per line to 3258.
  /// </summary>
  public const int APTK_prop_XMP_FI_Name = 3217;     // 3217
  public const int APTK_prop_XMP_FI_Type = 3218;     // 3218
  public const int APTK_prop_XMP_FI_Value = 3219;     // 3219
  public const int APTK_prop_XMP_FI_Instance = 3220;     // 3220
  public const int APTK_prop_XMP_FI_PageNum = 3221;     // 3221
  public const int APTK_prop_XMP_FI_PositionX = 3222;     // 3222
  public const int APTK_prop_XMP_FI_PositionY = 3223;     // 3223
  public const int APTK_prop_XMP_FI_Width = 3224;     // 3224
  public const int APTK_prop_XMP_FI_Height = 3225;     // 3225
  public const int APTK_prop_XMP_FI_ItemsSize = 3226;     // 3226
  public const int APTK_prop_XMP_FI_DisplayValue = 3227;     // 3227
  public const int APTK_prop_XMP_FI_ExportValue = 3228;     // 3228
  /// <summary>
  /// A TK name resumes at 3229 between XMP names on each side. Prefixes interleave, and declaration
  /// order alone decides the value.
  /// </summary>
  public const int APTK_prop_TK_F_S_L_GetTextHeight = 3229;     // 3229
  public const int APTK_prop_TK_VD_ClearPDFSecurity = 3230;     // 3230
  /// <summary>
  /// A second run of XMP names, 3231 to 3236, follows ClearPDFSecurity at 3230. It is separated
  /// from the first run (3179 to 3215) by the XMP_FI names and two TK names.
  /// </summary>
  public const int APTK_Invoke_XMP_Method_SetDocumentProperty = 3231;     // 3231
  public const int APTK_Invoke_XMP_MethodGet_GetDocumentProperty = 3232;     // 3232
  public const int APTK_Invoke_XMP_MethodGet_RemoveDocumentProperty = 3233;     // 3233
  public const int APTK_Invoke_XMP_Method_GetCustomProperty = 3234;     // 3234
  public const int APTK_Invoke_XMP_Method_GetUserProperty = 3235;     // 3235
  public const int APTK_Invoke_XMP_Property_PageLevelXMP = 3236;     // 3236
  public const int APTK_prop_TK_L_FieldsTabOrder = 3237;     // 3237
  /// <summary>
  /// These TK_F_BB codes (3238 to 3241) are separate from the TK_I_BB codes (3050 to 3053), which
  /// have the same endings in the same order. Each matching pair differs by 188; for example,
  /// BBHeight is 3050 against 3238.
  /// </summary>
  public const int APTK_prop_TK_F_BBHeight = 3238;     // 3238
  public const int APTK_prop_TK_F_BBLeft = 3239;     // 3239
  public const int APTK_prop_TK_F_BBTop = 3240;     // 3240
  public const int APTK_prop_TK_F_BBWidth = 3241;     // 3241
  public const int APTK_prop_TK_I_RemoveLinks = 3242;     // 3242
  public const int APTK_prop_TK_L_EncryptMetadata = 3243;     // 3243
  /// <summary>
  /// IVI names take eleven consecutive values, 3244 to 3254.
  /// </summary>
  public const int APTK_prop_IVI_NavigationTab = 3244;     // 3244
  public const int APTK_prop_IVI_PageLayout = 3245;     // 3245
  public const int APTK_prop_IVI_Magnification = 3246;     // 3246
  public const int APTK_prop_IVI_Show = 3247;     // 3247
  public const int APTK_prop_IVI_OpenToPage = 3248;     // 3248
  public const int APTK_prop_IVI_ResizeWindow = 3249;     // 3249
  public const int APTK_prop_IVI_CenterWindow = 3250;     // 3250
  public const int APTK_prop_IVI_FullScreen = 3251;     // 3251
  public const int APTK_prop_IVI_HideMenuBar = 3252;     // 3252
  public const int APTK_prop_IVI_HideToolBars = 3253;     // 3253
  public const int APTK_prop_IVI_HideWindowControls = 3254;     // 3254
  public const int APTK_prop_TK_VD_I_I_I_SetImageTransparentColor = 3255;     // 3255
  public const int APTK_prop_TK_VD_ResetImageTransparentColor = 3256;     // 3256
  public const int APTK_prop_TK_VD_I_I_I_SetLineColor = 3257;     // 3257
  /// <summary>
  /// IA_DuplexMode is the sole IA name, at 3258.
  /// </summary>
  public const int APTK_prop_IA_DuplexMode = 3258;     // 3258
  /// <summary>
  /// The sequence skips 3259. ANNOT names then fill 3260 to 3290 without gaps, 31 values. From here
  /// the sequence rises by one per line to the end of the class.
  /// </summary>
  public const int APTK_prop_ANNOT_I_Count = 3260;     // 3260
  public const int APTK_prop_ANNOT_I_FindAnnotationByID = 3261;     // 3261
  public const int APTK_prop_ANNOT_I_FindAnnotationByName = 3262;     // 3262
  public const int APTK_prop_ANNOT_I_FindAnnotationByIndex = 3263;     // 3263
  public const int APTK_prop_ANNOT_Type = 3264;     // 3264
  public const int APTK_prop_ANNOT_ID = 3265;     // 3265
  public const int APTK_prop_ANNOT_Name = 3266;     // 3266
  public const int APTK_prop_ANNOT_Contents = 3267;     // 3267
  public const int APTK_prop_ANNOT_Subject = 3268;     // 3268
  public const int APTK_prop_ANNOT_Author = 3269;     // 3269
  public const int APTK_prop_ANNOT_Color = 3270;     // 3270
  public const int APTK_prop_ANNOT_IColor = 3271;     // 3271
  public const int APTK_prop_ANNOT_LineThickness = 3272;     // 3272
  public const int APTK_prop_ANNOT_LineStyle = 3273;     // 3273
  public const int APTK_prop_ANNOT_Opacity = 3274;     // 3274
  public const int APTK_prop_ANNOT_LineButtType = 3275;     // 3275
  public const int APTK_prop_ANNOT_Vertices = 3276;     // 3276
  public const int APTK_prop_ANNOT_Vertex = 3277;     // 3277
  public const int APTK_prop_ANNOT_RemoveVertices = 3278;     // 3278
  public const int APTK_prop_ANNOT_X = 3279;     // 3279
  public const int APTK_prop_ANNOT_Y = 3280;     // 3280
  public const int APTK_prop_ANNOT_Width = 3281;     // 3281
  public const int APTK_prop_ANNOT_Height = 3282;     // 3282
  public const int APTK_prop_ANNOT_Locked = 3283;     // 3283
  public const int APTK_prop_ANNOT_TextColor = 3284;     // 3284
  public const int APTK_prop_ANNOT_FontSize = 3285;     // 3285
  public const int APTK_prop_ANNOT_FontName = 3286;     // 3286
  public const int APTK_prop_ANNOT_PageNumber = 3287;     // 3287
  public const int APTK_prop_ANNOT_Intent = 3288;     // 3288
  public const int APTK_prop_ANNOT_ParentID = 3289;     // 3289
  public const int APTK_prop_ANNOT_PopupID = 3290;     // 3290
  public const int APTK_prop_TK_S_I_FileToMerge = 3291;     // 3291
  public const int APTK_prop_TK_S_I_TrustedServerURL = 3292;     // 3292
  public const int APTK_prop_TK_L_TimeStamping = 3293;     // 3293
  /// <summary>
  /// ANNOT_Flags takes 3294, after three TK names at 3291 to 3293. A test of the range 3260 to 3290
  /// leaves it out.
  /// </summary>
  public const int APTK_prop_ANNOT_Flags = 3294;     // 3294
  public const int APTK_prop_TK_L_S_GetVersionsCount = 3295;     // 3295
  /// <summary>
  /// BOOKMARK names occupy 22 consecutive values, 3296 to 3317.
  /// </summary>
  public const int APTK_prop_BOOKMARK_S_FindByTitle = 3296;     // 3296
  public const int APTK_prop_BOOKMARK_I_FindByID = 3297;     // 3297
  public const int APTK_prop_BOOKMARK_S_Title = 3298;     // 3298
  public const int APTK_prop_BOOKMARK_S_Color = 3299;     // 3299
  public const int APTK_prop_BOOKMARK_I_Style = 3300;     // 3300
  public const int APTK_prop_BOOKMARK_I_ID = 3301;     // 3301
  public const int APTK_prop_BOOKMARK_I_PageNumber = 3302;     // 3302
  public const int APTK_prop_BOOKMARK_InsertAfter = 3303;     // 3303
  public const int APTK_prop_BOOKMARK_InsertBefore = 3304;     // 3304
  public const int APTK_prop_BOOKMARK_AddChild = 3305;     // 3305
  public const int APTK_prop_BOOKMARK_MakeRoot = 3306;     // 3306
  public const int APTK_prop_BOOKMARK_GetNext = 3307;     // 3307
  public const int APTK_prop_BOOKMARK_GetPrev = 3308;     // 3308
  public const int APTK_prop_BOOKMARK_GetFirst = 3309;     // 3309
  public const int APTK_prop_BOOKMARK_GetParent = 3310;     // 3310
  public const int APTK_prop_BOOKMARK_GetTreeFirstNode = 3311;     // 3311
  public const int APTK_prop_BOOKMARK_Expanded = 3312;     // 3312
  public const int APTK_prop_BOOKMARK_CopyBookmarks = 3313;     // 3313
  public const int APTK_prop_BOOKMARK_UseBookmarkManager = 3314;     // 3314
  public const int APTK_prop_BOOKMARK_HasRoot = 3315;     // 3315
  public const int APTK_prop_BOOKMARK_NewBookmark = 3316;     // 3316
  public const int APTK_prop_BOOKMARK_HasBookmarks = 3317;     // 3317
  public const int APTK_prop_TK_S_I_PageLabel = 3318;     // 3318
  /// <summary>
  /// An FI name at 3319, outside the 2001 to 2072 band. Grouping by value and grouping by prefix
  /// disagree here, as they do for FI_L_L_DeleteFieldByID at 3326.
  /// </summary>
  public const int APTK_prop_FI_I_RotateField = 3319;     // 3319
  /// <summary>
  /// ImageProc names take six consecutive values, 3320 to 3325.
  /// </summary>
  public const int APTK_prop_ImageProc_ImageQuality = 3320;     // 3320
  public const int APTK_prop_ImageProc_ImageFilter = 3321;     // 3321
  public const int APTK_prop_ImageProc_FilterLevel = 3322;     // 3322
  public const int APTK_prop_ImageProc_ImageLayers = 3323;     // 3323
  public const int APTK_prop_ImageProc_ImagePrecision = 3324;     // 3324
  public const int APTK_prop_ImageProc_ProcessedImageType = 3325;     // 3325
  /// <summary>
  /// The second FI name in the 3000 band, placed between the ImageProc and JSManager names.
  /// </summary>
  public const int APTK_prop_FI_L_L_DeleteFieldByID = 3326;     // 3326
  /// <summary>
  /// JSManager names take 3327 to 3329.
  /// </summary>
  public const int APTK_prop_JSManager_ScriptCount = 3327;     // 3327
  public const int APTK_prop_JSManager_ScriptName = 3328;     // 3328
  public const int APTK_prop_JSManager_ScriptValue = 3329;     // 3329
  /// <summary>
  /// The largest value in the class, 3330. The lower end of each band has a _First alias, but no
  /// band's upper end has a named constant.
  /// </summary>
  public const int APTK_prop_TK_S_I_RunTimeKey = 3330;     // 3330
}
