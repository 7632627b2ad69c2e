namespace AlnoNo
{
	/// <summary>
	/// The annotation kinds that the engine reports under code 3264 (APTK_prop_ANNOT_Type), one for
	/// each AnnotationManager Add call. Values start at 1, so 0 is no named kind.
	/// </summary>
	public enum AnnotationType
	{
		Line = 1,
		Square,
		Circle,
		Polygon,
		PolyLine,
		Highlight,
		Underline,
		StrikeOut,
		Caret,
		FreeText
	}
}
