/*
 * Ten line end kinds valued 1 to 10; default 0 matches none.
 */
namespace AlnoNo
{
	public enum AnnotationLineEndType
	{
		None = 1,
		Open,
		Closed,
		OpenReversed,
		ClosedReversed,
		Butt,
		Diamond,
		Round,
		Square,
		Slash
	}
}
