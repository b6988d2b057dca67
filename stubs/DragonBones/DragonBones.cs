// Stand-in for the DragonBones runtime types that the project's DragonBones interfaces name.
// Nothing animates.
namespace DragonBones
{
    public class EventObject
    {
        public string type;
        public string name;
    }

    public class Animation
    {
        public string lastAnimationName { get; private set; }
        public void Play(string animationName, int playTimes = -1) { lastAnimationName = animationName; }
        public void Stop(string animationName) { }
    }

    public class Armature
    {
        public string name;
        public Animation animation { get; } = new Animation();
        public void AdvanceTime(float passedTime) { }
    }

    public class WorldClock
    {
        public float time;
        public float timeScale = 1f;
        public void AdvanceTime(float passedTime) { time += passedTime * timeScale; }
    }
}
