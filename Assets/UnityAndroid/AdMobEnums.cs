/// <summary>
/// Declares plain enumerations for ad gender, horizontal and vertical placement, mockup style,
/// month, orientation and size, each using default zero-based values.
/// </summary>
public enum AdGender
{
	UNKNOWN,
	MALE,
	FEMALE
}

public enum AdHorizontalPosition
{
	CENTER_HORIZONTAL,
	LEFT,
	RIGHT
}

public enum AdMockupStyle
{
	DARK,
	LIGHT
}

public enum AdMonth
{
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}

public enum AdOrientation
{
	HORIZONTAL,
	VERTICAL
}

public enum AdSize
{
	BANNER,
	MEDIUM_RECTANGLE,
	FULL_BANNER,
	LEADERBOARD,
	WIDE_SKYSCRAPER,
	SMART_BANNER
}

public enum AdVerticalPosition
{
	CENTER_VERTICAL,
	TOP,
	BOTTOM
}
