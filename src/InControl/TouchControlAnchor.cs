/*
 * Numbers nine anchor points 0 to 8, column by column: left, then center, then right, each from
 * top to bottom.
 */
namespace InControl
{
	public enum TouchControlAnchor : int
	{
		TopLeft = 0,
		CenterLeft = 1,
		BottomLeft = 2,
		TopCenter = 3,
		Center = 4,
		BottomCenter = 5,
		TopRight = 6,
		CenterRight = 7,
		BottomRight = 8
	}
}
