/*
 * Nine line styles valued 1 to 9; default 0 matches none.
 */
namespace AlnoNo
{
	public enum AnnotationLineStyle
	{
		Solid = 1,
		Dashed1,
		Dashed2,
		Dashed3,
		Dashed4,
		Dashed5,
		Dashed6,
		Cloud1,
		Cloud2
	}
}
