namespace Tortanix.Scripts.Configs
{
    /// <summary>
    /// Conditions for chatting. GameConfig only asks for the default, and nothing reads a
    /// condition yet, so the default holds none.
    /// </summary>
    public class ConditionChatConfig
    {
        public static ConditionChatConfig GetDefault()
        {
            return new ConditionChatConfig();
        }
    }
}
