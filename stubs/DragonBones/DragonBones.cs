// Stand-in for the DragonBones runtime types that the project's DragonBones interfaces name.
// Nothing animates.
namespace DragonBones
{
    public class EventObject
    {
    }

    public class Animation
    {
    }

    public class Armature
    {
    }

    public class WorldClock
    {
    }
}
