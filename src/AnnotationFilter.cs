/*
 * Six filter keys valued 1 to 6, so default 0 matches none.
 */
namespace AlnoNo
{
	public enum AnnotationFilter
	{
		ID = 1,
		Type,
		Name,
		Author,
		Subject,
		Contents
	}
}
