/*
 * Runs the five-by-three reel grid. StartSpin, hooked to GameController.OnStartSpin while enabled,
 * blurs the columns in turn, then Turn_Off_Run polls for a result while TimeOutRun counts down.
 * The result comes from GetData, or from ForceStopSpin with a fallback grid. The poll then calls
 * StopSpin, which writes the sprites and reveals the columns left to right. When EffectEndGame
 * found a match on symbol 3 or 2, the reveal lights later columns and slows down. OnSpinDone fires
 * after the last column. GetObject, run from Start, must finish before any spin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tortanix.Scripts.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	public class SpinView : CowboyBehaviour
	{
		private GameObject ReelsTable;
		private readonly SpinColumnScript[] Columns = new SpinColumnScript[5];
		private readonly GameObject[] ColumnParent = new GameObject[5];
		private readonly GameObject[] ColumnParentBlur = new GameObject[5];
		/// <summary>
		/// Fifteen cells in row-major order: index = row * 5 + column, so index % 5 is the column
		/// (0–4); cell 7 is row 1, column 2.
		/// </summary>
		private readonly List<SpinItemScript> reel = new List<SpinItemScript>();
		private List<int> listbuocfinal = new List<int>();
		/// <summary>
		/// Fallback grid for ForceStopSpin and StopSpinImediate, chosen once from items1–items3 by
		/// RandomItems.
		/// </summary>
		private int[] items;
		public List<Sprite> ListSprite = new List<Sprite>(11);
		public List<Sprite> ListSpriteBlur = new List<Sprite>(11);
		readonly int[] items1 = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 4, 5, 6, 7 };
		readonly int[] items2 = { 11, 10, 9, 11, 5, 8, 2, 6, 4, 7, 10, 1, 3, 6, 7 };
		readonly int[] items3 = { 9, 2, 4, 7, 10, 6, 7, 11, 5, 3, 7, 4, 5, 6, 1 };
		private int TimeOut = 20;
		/// <summary>
		/// Poll interval of Turn_Off_Run, so a spin lasts at least this long even when the result
		/// is already there.
		/// </summary>
		private float Delay = 2f;
		/// <summary>
		/// Wait after each column lands; reset to DelaySpin every spin and raised to 2 once a
		/// column effect starts, so the slower pace holds for the rest of that reveal.
		/// </summary>
		private float Delay2 = 0.3f;
		private float DelaySpin = 0.3f;
		private bool Spindone = false;
		private bool StopListBuocArrayNumber;
		private bool isRunningAnim;
		private Coroutine TimeRun;
		private Coroutine TurnOffAnim;
		private bool matchheightcolumn;
		private bool matchleftcolumn;
		private bool matchcheck;
		private int countitemheight;
		private int countitemleft;
		List<int> listbuocheight = new List<int>();
		List<int> listbuocleft = new List<int>();
		/// <summary>
		/// 1-based column after which the effect starts; each trigger advances it by one, so the
		/// effect chains through every later column.
		/// </summary>
		private int removeeffectheight;
		private int removeeffectleft;
		public delegate void EventSpinDone();
		public static event EventSpinDone OnSpinDone;
		public GameObject PanelEffectMinigame;
		public Image ColumnEffect3;
		public Image ColumnEffect4;
		public Image ColumnEffect5;
		void Start()
		{
			GetObject();
			TimeOut = 30;
			ResetStatus();
		}

		void OnEnable()
		{
			GameController.OnStartSpin += StartSpin;
		}
		void OnDisable()
		{
			GameController.OnStartSpin -= StartSpin;
		}
		
		private void GetObject()
		{
			ReelsTable = transform.Find("ScreenCut/ReelsTable").gameObject;
			for (int i = 0; i < 5; i++)
			{
				Columns[i] = ReelsTable.transform.Find("Column" + (i + 1)).gameObject.AddComponent<SpinColumnScript>(); 
				ColumnParent[i] = Columns[i].transform.Find("Items").gameObject;
				ColumnParentBlur[i] = Columns[i].transform.Find("ItemBlur").gameObject;
			}
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 5; j++)
				{
					reel.Add(ColumnParent[j].transform.Find((i + 1).ToString()).gameObject.AddComponent<SpinItemScript>());
				}

			for (int i = 0; i < 15; i++)
			{
				reel[i].Init();
			}
			RandomItems();
		}

		public void ResetStatus()
		{
			StopListBuocArrayNumber = false;
			Spindone = false;
			Delay2 = DelaySpin;
			listbuocfinal.Clear();
		}

		private void RandomItems()
		{
			// The integer upper bound is exclusive, so index is 1, 2 or 3 and one branch always
			// assigns items.
			int index = UnityEngine.Random.Range(1, 4);
			if (index == 1)
				items = items1;
			if (index == 2)
				items = items2;
			if (index == 3)
				items = items3;
		}

		public void StartSpin()
		{
			ResetStatus();

			TurnOn_Spin();

			BSingleton<SoundManager>.Instance.PlaySoundSpin();

			TurnOffColumnEffect();
		}

		public void StartSpinAutoServer()
		{
			ResetStatus();
			
			TurnOn_Spin();

			BSingleton<SoundManager>.Instance.PlaySoundSpin();
		}

		private void TurnOn_Spin()
		{
			isRunningAnim = false;
			StartCoroutine(TurnOn_ColumnParentBlur());
			if (TimeRun != null) StopCoroutine(TimeRun);
			TimeRun = StartCoroutine(TimeOutRun());
			if (TurnOffAnim != null)
				StopCoroutine(TurnOffAnim);
			TurnOffAnim = StartCoroutine(Turn_Off_Run());
		}

		public void StopSpin()
		{
			if (StopListBuocArrayNumber)
				SetItem();
			
			StartCoroutine(TurnOn_ColumnParent());

			isRunningAnim = true;
			StopCoroutine(TurnOffAnim);

			View.MenuView.SetBtnStopSpin(true, false);
		}

		#region COROUTINE
		IEnumerator Turn_Off_Run()
		{
			while (true)
			{
				// Trace: if the result arrives 0.5 s after the start, the first check at 2 s stops
				// the spin; if it arrives at 2.5 s, the spin stops at 4 s.
				yield return new WaitForSeconds(Delay);
				if (StopListBuocArrayNumber && !isRunningAnim)
				{
					StopSpin();
					yield break;
				}
			}
		}
		IEnumerator TurnOn_ColumnParentBlur()
		{
			for (int i = 0; i < 5; i++)
			{
				ColumnParent[i].SetActive(false);
				ColumnParentBlur[i].SetActive(true);
				yield return new WaitForSeconds(DelaySpin);
			}
		}
		IEnumerator TurnOn_ColumnParent()
		{
			for (int i = 0; i < 5; i++)
			{
				BSingleton<SoundManager>.Instance.PlaySoundSpinStop ();
				ColumnParent[i].SetActive(true);
				ColumnParentBlur[i].SetActive(false);
				// Trace: symbol 3 in columns 0 and 1 gives removeeffectheight 2; after column 1
				// lands, ColumnEffect3 shows, then i = 2 shows ColumnEffect4, i = 3 shows
				// ColumnEffect5, and i = 4 passes 6, which hides them all.
				if (matchheightcolumn && i == removeeffectheight - 1)
					{
						TurnOnColumnEffect(removeeffectheight + 1);
						Delay2 = 2;
						removeeffectheight++;
						BSingleton<SoundManager>.Instance.PlaySoundColumnEffect();
					}
					if (matchleftcolumn && i == removeeffectleft - 1)
					{
						TurnOnColumnEffect(removeeffectleft + 1);
						Delay2 = 2;
						removeeffectleft++;
						BSingleton<SoundManager>.Instance.PlaySoundColumnEffect();
					}
				
						yield return new WaitForSeconds(Delay2);
			}
			TurnOffColumnEffect();
			if (OnSpinDone != null)
			{
				OnSpinDone();
			}
		}

		public void StopTimeOut()
		{
			if (TimeRun != null) StopCoroutine(TimeRun);
		}

		IEnumerator TimeOutRun()
		{
			float times = 0;
			while (times <= TimeOut)
			{
				times += Time.deltaTime;
				yield return 0;
			}
			// Only a missing result shows the busy message; ForceStopSpin then supplies the
			// fallback, and Turn_Off_Run finishes the spin.
			if (!StopListBuocArrayNumber)
			{
				View.MessageView.ShowMessage("Game is busy, please play again later", 0, "OK");
				ForceStopSpin();
			}
		}
		
		#endregion

		public void ForceStopSpin()
		{
			listbuocfinal = new List<int>(items);
			StopListBuocArrayNumber = true;
			if (Controller.IsAutoSpin)
			{
				Controller.StopAutoSpin();
			}
		}

		public void StopSpinImediate()
		{
			listbuocfinal = new List<int>(items);
			SetItem();
			for (int i = 0; i < 5; i++)
			{
				ColumnParent[i].SetActive(true);
				ColumnParentBlur[i].SetActive(false);
			}
		}

		public void ShowEffectItem(int number)
		{
			StartCoroutine(EffectItem(number));
		}

		IEnumerator EffectItem(int number)
		{
			reel[number].RunAnim();
			yield return new WaitForSeconds(1.2f);
			reel[number].StopAnim();
		}

		/// <summary>
		/// Keeps the caller's list itself, not a copy. In auto-server mode the timeout keeps
		/// running, but with the result flag set it ends without a message.
		/// </summary>
		public void GetData(List<int> listbuocfinal)
		{
			this.listbuocfinal = listbuocfinal;
			StopListBuocArrayNumber = true;

			if (!Controller.IsAutoServer)
				if (TimeRun != null)
					StopCoroutine(TimeRun);
			if (!Controller.IsAutoServer)
			{
				EffectEndGame(listbuocfinal);
			}
		}
		
		public void SetItem()
		{
			// Needs fifteen values, each from 1 to ListSprite.Count; value 11 shows ListSprite[10]
			// with animation id 10.
			for (var i = 0; i < 15; i++)
			{
				reel[i].SetItem(ListSprite[listbuocfinal[i] - 1],listbuocfinal[i]-1);
			}
		}
		
		/// <summary>
		/// Collects the cells holding symbol 3 (the height lists) and symbol 2 (the left lists) in
		/// index order. Exactly two cells match only if CheckRow passes for them; three or more
		/// match if any neighbouring pair in that order passes.
		/// </summary>
		private void EffectEndGame(List<int> listbuocfinal)
		{
			countitemheight = 0;
			countitemleft = 0;
			listbuocheight.Clear();
			listbuocleft.Clear();
			for (var i = 0; i < listbuocfinal.Count; i++)
			{
				if (listbuocfinal[i] == 3)
				{
					countitemheight += 1;
					listbuocheight.Add(i);
				}
				if (listbuocfinal[i] == 2)
				{
					countitemleft += 1;
					listbuocleft.Add(i);
				}
			}
			if (countitemheight < 2)
			{
				matchheightcolumn = false;
			}
			else if (countitemheight == 2)
			{
				matchheightcolumn = true;
				matchcheck = true;
				if (!CheckRow(listbuocheight[0], listbuocheight[1]))
				{
					matchheightcolumn = false;
				}
			}
			else if (countitemheight > 2)
			{
				matchheightcolumn = false;
				matchcheck = true;
				for (var i = 0; i < listbuocheight.Count - 1; i++)
				{
					if (CheckRow(listbuocheight[i], listbuocheight[i + 1]))
					{
						matchheightcolumn = true;
						break;
					}
				}
			}

			if (countitemleft < 2)
			{
				matchleftcolumn = false;
			}
			else if (countitemleft == 2)
			{
				matchleftcolumn = true;
				matchcheck = true;
				if (!CheckRow(listbuocleft[0], listbuocleft[1]))
				{
					matchleftcolumn = false;
				}
			}
			else if (countitemleft > 2)
			{
				matchleftcolumn = false;
				matchcheck = true;
				for (var i = 0; i < listbuocleft.Count - 1; i++)
				{
					if (CheckRow(listbuocleft[i], listbuocleft[i + 1]))
					{
						matchleftcolumn = true;
						break;
					}
				}
			}

			if (matchheightcolumn)
			{
				List<int> list = new List<int>();
				for (int i = 0; i < listbuocheight.Count; i++)
				{
					list.Add(listbuocheight[i] % 5);
				}
				list.Sort();
				// The list has at least two entries because a match needs two cells. Trace: cells
				// 2, 5 and 13 lie in columns 2, 0 and 3; sorted as 0, 2, 3, the second entry gives
				// removeeffectheight 3, so the effect starts after the third column lands.
				var currentMinCd = list[1];
				removeeffectheight = currentMinCd + 1;
			}

			if (matchleftcolumn)
			{
				List<int> list = new List<int>();
				for (int i = 0; i < listbuocleft.Count; i++)
				{
					list.Add(listbuocleft[i] % 5);
				}
				list.Sort();
				var currentMinCd = list[1];
				removeeffectleft = currentMinCd + 1;
			}
			
		}

		/// <summary>
		/// Compares columns (index % 5), not rows: it returns false for two cells in the same
		/// column or when either cell is in the last column. Cells 1 and 7 pass; cells 3 and 9
		/// fail.
		/// </summary>
		private bool CheckRow(int firstCell, int secondCell)
		{
			if (firstCell % 5 == secondCell % 5)
			{
				return false;
			}

			if (firstCell % 5 == 4 || secondCell % 5 == 4)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Each call restarts the item animation of every matched cell. It then shows only the
		/// ColumnEffect image for 1-based column 3, 4 or 5; 6 hides all three, and any other value
		/// leaves them unchanged.
		/// </summary>
		public void TurnOnColumnEffect(int column)
		{
			if (matchheightcolumn)
			{
				for (int i = 0; i < listbuocheight.Count; i++)
				{
					ShowEffectItem(listbuocheight[i]);
				}
			}

			if (matchleftcolumn)
			{
				for (int i = 0; i < listbuocleft.Count; i++)
				{
					ShowEffectItem(listbuocleft[i]);
				}
			}
			if (column == 3)
			{
				ColumnEffect3.gameObject.SetActive(true);
				ColumnEffect4.gameObject.SetActive(false);
				ColumnEffect5.gameObject.SetActive(false);
			}

			if (column == 4)
			{
				ColumnEffect3.gameObject.SetActive(false);
				ColumnEffect4.gameObject.SetActive(true);
				ColumnEffect5.gameObject.SetActive(false);
			}

			if (column == 5)
			{
				ColumnEffect3.gameObject.SetActive(false);
				ColumnEffect4.gameObject.SetActive(false);
				ColumnEffect5.gameObject.SetActive(true);
			}

			if (column == 6)
			{
				ColumnEffect3.gameObject.SetActive(false);
				ColumnEffect4.gameObject.SetActive(false);
				ColumnEffect5.gameObject.SetActive(false);
			}
		}

		public void TurnOffColumnEffect()
		{
			ColumnEffect3.gameObject.SetActive(false);
			ColumnEffect4.gameObject.SetActive(false);
			ColumnEffect5.gameObject.SetActive(false);
		}
	}
}
