/*
 * Runs the offline game's spawn timing as a per-frame state machine that calls back into a
 * LogicOffline, which Setup must supply before Update first runs. Each bonus kind is armed through
 * CheckCreateBonusFish, waits a random delay and is then created. Jackpot and double fish are also
 * removed after a fixed lifetime, and a timed target event runs alongside. currentFish is the
 * shared count adjusted by bonus creation and removal, CheckNumberCurrentFishInBoard and
 * UpdateCurrentFish.
 */
namespace ObroTor {
	using UnityEngine;

	public class CheckLogicOffline : Singleton<CheckLogicOffline> {
		private LogicOffline logic_offline;

		//Number current fish in Lobby
		private int currentFish = 0;

		//============================ JACKPOT ==================================
		private bool canCreateJackpotFish = false;
		/// <summary>
		/// Paired with canCreateJackpotFish. While armed and not yet created, Update counts down
		/// timeKeepJackpotFish; once created, it counts down resetDelayCreateJackpotFish.
		/// </summary>
		private bool isCreatedJackpotFish = false;

		private float resetDelayCreateJackpotFish = 0f;

		private float timeKeepJackpotFish = 0f;

		// ============================ DOUBLE FISH =============================
		private bool canCreateDoubleFish = false;
		private bool isCreatedDoubleFish = false;

		// Time tồn tại của cá gấp đôi
		private float timeKeepDoubleFish = 0f;

		// Time đợi đến lần tạo cá gấp đôi tiếp theo
		private float timeWaitCreateDoubleFish = 0f;

		//Canh logic ban Electric
		private bool canCreateElectricFish = false;
		private bool isCreatedElectricFish = false;
		private bool activeElectricFish = false;
		private float resetDelayCreateElectricFish = 0f;

		//Create Target fish
		private int currentTimeCanCreateTarget = 10;
		/// <summary>
		/// Remaining target events. It starts at 10, is spent by StartEventTarget and is refilled
		/// by CheckBonusItemTarget.
		/// </summary>
		private bool isStartTargetFish = false;
		private float timeWaitTarget = 0f;
		private bool isSendEventDoubleMoney = false;

		public CheckLogicOffline Setup(LogicOffline logicOffline) {
			this.logic_offline = logicOffline;
			return this;
		}

		void Update() {
			// Requests a default fish every frame while the count is below 20. CreateDefaultFish
			// does not raise currentFish itself.
			if (currentFish < 20) {
				CreateDefaultFish();
			}
			if (canCreateJackpotFish) {
				if (!isCreatedJackpotFish) {
					timeKeepJackpotFish -= Time.deltaTime;
					if (timeKeepJackpotFish <= 0f) {
						isCreatedJackpotFish = true;
						CreateJackpotFish();
					}
				} else {
					resetDelayCreateJackpotFish -= Time.deltaTime;
					if (resetDelayCreateJackpotFish <= 0) {
						canCreateJackpotFish = false;
						RemoveJackpotFish();
					}
				}
			}

			//================= Double Fish ================
			if (canCreateDoubleFish) {
				if (!isCreatedDoubleFish) {
					timeWaitCreateDoubleFish -= Time.deltaTime;
					if (timeWaitCreateDoubleFish <= 0f) {
						isCreatedDoubleFish = true;
						CreateDoubleFish();
					}
				} else {

					// The gamble event is sent once per double fish, on the first frame its energy
					// reaches 0.2. The flag is cleared again on removal.
					if (logic_offline.ReturnValueEnergyX2() >= 0.2f && !isSendEventDoubleMoney)  {
						logic_offline.SendCanGamBlingDoubleMoney();
						isSendEventDoubleMoney = true;
					}

					timeKeepDoubleFish -= Time.deltaTime;
					if (timeKeepDoubleFish <= 0f) {
						canCreateDoubleFish = false;
						RemoveDoubleFish();
					}
				}
			}

			//================================================
			if (canCreateElectricFish && !isCreatedElectricFish) {
				// Counts down only until the first creation, and there is no timed removal. While
				// canCreateElectricFish stays true, CheckForElectricFish cannot rearm it until
				// ClearElectricFish resets it.
				resetDelayCreateElectricFish -= Time.deltaTime;
				if (resetDelayCreateElectricFish <= 0f) {
					CreateElectricFish();
				}
			}

			if (isStartTargetFish) {
				timeWaitTarget -= Time.deltaTime;
				if (timeWaitTarget <= 0f) {
					isStartTargetFish = false;
					logic_offline.SendEndTurnTarget();
				}
			}
		}

		public void Destroy() {
			logic_offline = null;
			GameObject.Destroy(this.gameObject);
		}

		// ========================= CREATE JACKPOT ==========================
		public void CheckCreateBonusFish() {
			CheckForJackpotFish();
			CheckForDoubleFish();
			CheckForElectricFish();
		}

		//============================= CREATE DOUBLE FISH =============================
		void CheckForDoubleFish() {
			if (canCreateDoubleFish)
				return;
			canCreateDoubleFish = true;
			isCreatedDoubleFish = false;
			// Integer Random.Range excludes the maximum, so the wait is 40 to 59 seconds.
			timeWaitCreateDoubleFish = UnityEngine.Random.Range(40, 60);
			timeKeepDoubleFish = 80;
		}

		private void CreateDoubleFish() {
			currentFish++;
			logic_offline.SendCreateDoubleFish(logic_offline.CreateFishPropertiesBonus(102), 80);
		}

		private void RemoveDoubleFish() {
			currentFish--;
			HaveSendGamBlingDoubleMoney();
			logic_offline.SendClearDoubleFish();
		}

		public bool CheckDoubleFishInGame() {
			if (isCreatedDoubleFish && canCreateDoubleFish)
				return true;
			else
				return false;
		}

		public void HaveSendGamBlingDoubleMoney() {
			isSendEventDoubleMoney = false;
		}

		// ========================= CREATE JACKPOT ==========================
		void CheckForJackpotFish() {
			if (canCreateJackpotFish)
				return;
			canCreateJackpotFish = true;
			isCreatedJackpotFish = false;
			// timeKeepJackpotFish (60 to 79 s) is the wait before creation, and
			// resetDelayCreateJackpotFish (60 s) is how long the fish stays.
			timeKeepJackpotFish = UnityEngine.Random.Range(60, 80);
			resetDelayCreateJackpotFish = 60f;
		}

		void CreateJackpotFish() {
			currentFish++;
			logic_offline.SendCreateJackpot(logic_offline.CreateFishPropertiesBonus(1000));
		}

		void RemoveJackpotFish() {
			currentFish--;
			logic_offline.SendClearJackpot();
		}

		//========================= ELECTRIC FISH =======================
		void CheckForElectricFish() {
			if (canCreateElectricFish)
				return;
			canCreateElectricFish = true;
			isCreatedElectricFish = false;
			resetDelayCreateElectricFish = UnityEngine.Random.Range(30, 50);
		}

		void CreateElectricFish() {
			currentFish++;
			isCreatedElectricFish = true;
			activeElectricFish = true;
			string[] filePaths = { logic_offline.CreateFishPropertiesBonus(101) };
			logic_offline.SendCreateElecticFish(filePaths);
		}

		/// <summary>
		/// Reports true once after each electric fish is created, then false until the next
		/// creation.
		/// </summary>
		public bool HaveKillElectricFish() {
			if (activeElectricFish) {
				activeElectricFish = false;
				return true;
			}
			return false;
		}

		public void ClearElectricFish() {
			canCreateElectricFish = false;
		}

		/// <summary>
		/// Adds bonus fish up to a cap of 79 and returns how many fit. With 75 on the board and 10
		/// requested, it returns 4 and sets the count to 79.
		/// </summary>
		public int CheckNumberCurrentFishInBoard(int countBonusFish) {
			if (currentFish + countBonusFish > 79) {
				int oldFish = 79 - currentFish;
				currentFish = 79;
				return oldFish;
			} else {
				currentFish = currentFish + countBonusFish;
				return countBonusFish;
			}
		}

		//Create Default fish
		void CreateDefaultFish() {
			logic_offline.SendCreateFish(logic_offline.CreateFishProPerties());
		}

		//Send Event remove fish dead
		public void UpdateCurrentFish(int removeFish) {
			currentFish = currentFish - removeFish;
		}

		//Logic Target
		public void StartEventTarget() {
			// Ignored while a target event runs or when none remain. The duration comes from the
			// first entry of TargetObjectItemInfo.
			if (isStartTargetFish || currentTimeCanCreateTarget == 0)
				return;
			isStartTargetFish = true;
			currentTimeCanCreateTarget--;
			timeWaitTarget = (float)Fishing2ApiConfig.Instance.gameData.TargetObjectItemInfo[0];
			logic_offline.SendStartTurnTarget();
		}

		public void CheckBonusItemTarget() {
			// Values run from 0 to 99, so below 10 is a 10% chance of gaining one more target
			// event.
			int random = UnityEngine.Random.Range(0, 100);
			if (random < 10) {
				currentTimeCanCreateTarget++;
				logic_offline.SendTakeItemTarget(currentTimeCanCreateTarget);
			}
		}
	}
}
