/// <summary>
/// Client source platforms, from OTHERS at 0 through OSX at 7.
/// </summary>
public enum ESourceID
{
	OTHERS,
	WEB,
	WAP,
	ANDROID,
	IOS,
	WINPHONE,
	PC,
	OSX
}
