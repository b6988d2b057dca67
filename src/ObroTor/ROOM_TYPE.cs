/*
 * Room kinds; NONE is 0, the three named rooms 1–3.
 */
namespace ObroTor
{
    public enum ROOM_TYPE
    {
        NONE,
        NGU_SI,		
		NGU_TUONG,	
		NGU_THAN	
    }
}
