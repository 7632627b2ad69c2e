/*
 * Declares int-backed enumerations in which each member without an initializer is one more than
 * the member before it. Some start at 1 and some at 0, which decides whether zero, the default
 * value, names a member.
 */
namespace AlnoNo
{
	/// <summary>
	/// Members run from 1 to 4, so a zero value, such as an unset field, matches no named member.
	/// </summary>
	public enum BookmarkFilter : int
	{
		BookmarkID = 1,
		BookmarkTitle,
		BookmarkFontStyle,
		BookmarkColor
	}

	/// <summary>
	/// These are sequential values, not bit flags: ItalicBold is 4, not a combination of Italic (2)
	/// and Bold (3).
	/// </summary>
	public enum FontStyle : int
	{
		Regular = 1,
		Italic,
		Bold,
		ItalicBold
	}

	public enum FreeTextIntent : int
	{
		IntFreeText = 1,
		IntFreeTextCallout,
		IntFreeTextTypeWriter
    }

	/// <summary>
	/// Values count up from 0, so IVMagnification_25 is 6 and IVMagnification_6400 is 18; the
	/// number is not the percentage.
	/// </summary>
	public enum IVMagnification : int
	{
		IVMagnification_Default,
		IVMagnification_ActualSize,
		IVMagnification_FitPage,
		IVMagnification_FitWidth,
		IVMagnification_FitHeight,
		IVMagnification_FitVisible,
		IVMagnification_25,
		IVMagnification_50,
		IVMagnification_75,
		IVMagnification_100,
		IVMagnification_125,
		IVMagnification_150,
		IVMagnification_200,
		IVMagnification_400,
		IVMagnification_800,
		IVMagnification_1600,
		IVMagnification_2400,
		IVMagnification_3200,
		IVMagnification_6400
	}

	public enum IVNavigationTab : int
	{
		IVNavigationTab_PageOnly = 0,
		IVNavigationTab_BookmarksPanelAndPage,
		IVNavigationTab_PagesPanelAndPage,
		IVNavigationTab_AttachmentsPanelAndPage,
		IVNavigationTab_LayersPanelAndPage
	}

	public enum IVPageLayout : int
	{
		IVPageLayout_Default = 0,
		IVPageLayout_SinglePage,
		IVPageLayout_SinglePageContinuous,
		IVPageLayout_TwoUpFacing,
		IVPageLayout_TwoUpContinuousFacing,
		IVPageLayout_TwoUpCoverPage,
		IVPageLayout_TwoUpContinuousCoverPage
	}

	public enum IVShow : int
	{
		IVShow_FileName = 0,
		IVShow_DocumentTitle
	}

	public enum LinkType : int
	{
		None,
		External,
		Internal,
		Both
	}

	public enum PageLabelStyle : int
	{
		None,
		DecimalArabic,
		RomanLower,
		RomanUpper,
		LatinLower,
		LatinUpper
	}

	/// <summary>
	/// Numbered from 1 to 9; inserting a member shifts the value of every member after it.
	/// </summary>
	public enum XMPProperty : int
	{
		DocumentTitle = 1,
		Author,
		Description,
		Keywords,
		AuthorTitle,
		DescriptionWriter,
		CopyrightStatus,
		CopyrightNotice,
		CopyrightInfoURL
	}
}
