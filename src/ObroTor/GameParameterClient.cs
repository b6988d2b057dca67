/*
 * Carries client tuning numbers: two float exchange ratios between Rik and Gem, plus integer
 * shooting velocities, gun-change and rotation delays, and a spin angle.
 */
using UnityEngine;

namespace ObroTor
{
	public class GameParameterClient
	{
		public float RikToGemRatio { get; set; }

		public float GemToRikRatio { get; set; }

		public int BulletVelocity { get; set; }

		public int AutoShootingVelocity { get; set; }

		public int NormalShootingVelocity { get; set; }

		public int ChangeGunDelayTime { get; set; }

		public int GunRotateDelayTime { get; set; }

		public int RotateSpinAngel { get; set; }
	}
}
