/*
 * Scene kinds: NONE 0, FIRST_SCENE 1, GAME_SCENE 2.
 */
namespace ObroTor
{
    public enum SCENE_TYPE
    {
		NONE,
		FIRST_SCENE,
		GAME_SCENE
    }
}
