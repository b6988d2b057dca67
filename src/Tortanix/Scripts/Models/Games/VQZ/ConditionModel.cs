/*
 * Pairs one ECondition value with a long Value and holds no logic.
 */
namespace Tortanix.Scripts.Models.Games.VQZ
{
    public class ConditionModel
    {
        public ECondition Condition { get; set; }

        public long Value { get; set; }
    }
}
