/*
 * Pairs an ECondition with a long number; Value reads and writes the field conditionValue, with no
 * check linking the two.
 */
namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class ConditionModel
	{
		private ECondition condition;

		private long conditionValue;

		public ECondition Condition
		{
			get
			{
				return this.condition;
			}
			set
			{
				this.condition = value;
			}
		}

		public long Value
		{
			get
			{
				return this.conditionValue;
			}
			set
			{
				this.conditionValue = value;
			}
		}
	}
}
