/*
 * Picks between a lighter mobile grade of colour quality and a standard one.
 */
namespace AmplifyColor
{
	public enum Quality
	{
		Mobile,
		Standard
	}
}
