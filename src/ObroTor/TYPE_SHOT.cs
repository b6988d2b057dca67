/*
 * Shot modes with explicit values, NONE 0 to KEYBOARD 4.
 */
namespace ObroTor
{
    public enum TYPE_SHOT
    {
		NONE = 0,
        NORMAL = 1,
        AUTO = 2,
        TARGET = 3,
		KEYBOARD = 4
    }
}
