// Stand-in (plain) for the gesture library's swipe message: the swipe direction in degrees.
public class SwipeInfo
{
	public float angle;
}
