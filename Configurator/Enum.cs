/// <summary>
/// Declares animation playback states and a day or night setting as plain enums, numbered from
/// zero.
/// </summary>
public enum AnimationState
{
	LeftPlayed ,
	RightPlayed ,
	Normal ,
	NormalLeft ,
	NormalRight
}

public enum Setting
{
	Day ,
	Night
}
