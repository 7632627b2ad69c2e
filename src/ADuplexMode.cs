/*
 * Three duplex choices, implicitly valued 0, 1 and 2 in declaration order.
 */
namespace AlnoNo
{
	public enum ADuplexMode
	{
		ADuplexMode_Simplex,
		ADuplexMode_DuplexFlipLongEdge,
		ADuplexMode_DuplexFlipShortEdge
	}
}
