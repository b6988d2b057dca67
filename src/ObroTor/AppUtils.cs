/*
 * Static helpers shared by the game's UI and logic. They turn amounts and seconds into display
 * strings, check usernames and passwords against fixed patterns, and map seat ids and fish type
 * ids to fixed positions, scales, prefabs and animation tables. CheckFunction and
 * CheckErrorFromServerAPI reduce a feature status or a server response to a yes or no, and as a
 * side effect may raise a popup through the UI manager's PopupPanel. Every method is static and
 * keeps no state between calls. Some results read global CONFIG values or
 * Fishing2ApiConfig.Instance.gameData, so they depend on the merchant and on whether game data has
 * loaded.
 */
using Newtonsoft.Json;
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace ObroTor
{
	public class AppUtils : MonoBehaviour
	{
		/// <summary>
		/// Names at least _minLength long are cut and get "..." appended; shorter names come back
		/// unchanged. With the default 12, a 15-character name becomes its first 12 characters plus
		/// "...". A name of exactly 12 characters keeps every character but still gains "...".
		/// </summary>
		public static string formatUsername(string _stringFormat, int _minLength = 12)
		{
			string text = string.Empty;
			if (_stringFormat.Length >= _minLength)
			{
				text = _stringFormat.Substring(0, Math.Min(12, _stringFormat.Length));
				text += "...";
			}
			else
			{
				text = _stringFormat;
			}
			return text;
		}

		public static string FormatTurn(int _turn, int _maxTurn)
		{
			return _turn + "/" + _maxTurn;
		}

		/// <summary>
		/// Amounts below one million are shown in full with N0 grouping, whose separators depend on
		/// the culture, plus a "z" suffix: 25000 gives "25,000z" under en-US. From one million up,
		/// unless _roundNumber is set, the result is whole millions plus one truncated tenths digit
		/// and "M", with no suffix. For 2,350,000 that is 2 with remainder 350,000 and tenths 3, so
		/// "2,3M"; 1,050,000 has tenths 0 and becomes "1M". With _roundNumber set, a large amount
		/// reaches the last branch and is shown in full with "z".
		/// </summary>
		public static string formatMoney(long _number, bool _roundNumber = false, bool _isFormatZero = false)
		{
			// _isFormatZero clamps negatives to 0, so they print as "0z". Without it, a negative
			// amount takes the under-a-million branch and keeps its minus sign.
			if (_number < 0L && _isFormatZero)
			{
				_number = 0L;
			}
			string text = "z";
			if (_number < 1000000L)
			{
				if (_number < 0L)
				{
					text = "z";
					text = _number.ToString("N0") + text;
				}
				else if (_number == 0L)
				{
					text = "z";
					text = _number.ToString() + text;
				}
				else
				{
					text = _number.ToString("N0") + text;
				}
			}
			else if (_number >= 1000000L && !_roundNumber)
			{
				long num3 = _number / 1000000L;
				long num4 = _number % 1000000L;
				long num5 = num4 / 100000L;
				text = num3.ToString();
				if (num5 > 0L)
				{
					text += ",";
					text += num5.ToString();
				}
				text += "M";
			}
			else
			{
				text = "z";
				text = _number.ToString("N0") + text;
			}
			return text;
		}

		/// <summary>
		/// Same branching and the same numbers as formatMoney, with "¢" in place of "z" on full
		/// amounts. The millions form still ends in "M" with no suffix.
		/// </summary>
		public static string formatMoneyInfo(long _number, bool _roundNumber = false, bool _isFormatZero = false)
		{
			if (_number < 0L && _isFormatZero)
			{
				_number = 0L;
			}
			string text = "¢";
			if (_number < 1000000L)
			{
				if (_number < 0L)
				{
					text = "¢";
					text = _number.ToString("N0") + text;
				}
				else if (_number == 0L)
				{
					text = "¢";
					text = _number.ToString() + text;
				}
				else
				{
					text = _number.ToString("N0") + text;
				}
			}
			else if (_number >= 1000000L && !_roundNumber)
			{
				long num3 = _number / 1000000L;
				long num4 = _number % 1000000L;
				long num5 = num4 / 100000L;
				text = num3.ToString();
				if (num5 > 0L)
				{
					text += ",";
					text += num5.ToString();
				}
				text += "M";
			}
			else
			{
				text = "¢";
				text = _number.ToString("N0") + text;
			}
			return text;
		}

		/// <summary>
		/// Three tiers, with no currency suffix. Below 10,000 the amount is shown in full. From
		/// 10,000 to 999,999 it becomes whole thousands plus a truncated hundreds digit and "k":
		/// 12,345 gives 12 with remainder 345, digit 3, so "12,3k", and 20,050 gives "20k". From
		/// one million it uses the millions form, so 3,700,000 gives "3,7M". _roundNumber turns off
		/// both short forms, and the amount is then shown in full with N0 grouping.
		/// </summary>
		public static string formatMoneyEffect(long _number, bool _roundNumber = false, bool _isFormatZero = false)
		{
			if (_number < 0L && _isFormatZero)
			{
				_number = 0L;
			}
			string text = string.Empty;
			if (_number < 10000L)
			{
				if (_number < 0L)
				{
					text = string.Empty;
					text = _number.ToString("N0") + text;
				}
				else if (_number == 0L)
				{
					text = string.Empty;
					text = _number.ToString() + text;
				}
				else
				{
					text = _number.ToString("N0") + text;
				}
			}
			else if (_number >= 10000L && _number < 1000000L)
			{
				if (!_roundNumber)
				{
					long num3 = _number / 1000L;
					long num4 = _number % 1000L;
					long num5 = num4 / 100L;
					text = num3.ToString();
					if (num5 > 0L)
					{
						text += ",";
						text += num5.ToString();
					}
					text += "k";
				}
				else
				{
					text = string.Empty;
					text = _number.ToString("N0") + text;
				}
			}
			else if (_number >= 1000000L)
			{
				if (!_roundNumber)
				{
					long num6 = _number / 1000000L;
					long num7 = _number % 1000000L;
					long num8 = num7 / 100000L;
					text = num6.ToString();
					if (num8 > 0L)
					{
						text += ",";
						text += num8.ToString();
					}
					text += "M";
				}
				else
				{
					text = string.Empty;
					text = _number.ToString("N0") + text;
				}
			}
			return text;
		}

		/// <summary>
		/// Works like formatMoney but with no suffix, because every branch overwrites the initial
		/// "¢". Under en-US, 25000 gives "25,000" and 2,350,000 gives "2,3M". Negatives keep their
		/// sign unless _isFormatZero clamps them to 0.
		/// </summary>
		public static string formatMoney2(long _number, bool _roundNumber = false, bool _isFormatZero = false)
		{
			if (_number < 0L && _isFormatZero)
			{
				_number = 0L;
			}
			string text = "¢";
			if (_number < 1000000L)
			{
				if (_number < 0L)
				{
					text = _number.ToString("N0");
				}
				else
				{
					text = _number.ToString("N0");
				}
			}
			else if (_number >= 1000000L && !_roundNumber)
			{
				long num2 = _number / 1000000L;
				long num3 = _number % 1000000L;
				long num4 = num3 / 100000L;
				text = num2.ToString();
				if (num4 > 0L)
				{
					text += ",";
					text += num4.ToString();
				}
				text += "M";
			}
			else
			{
				text = _number.ToString("N0");
			}
			return text;
		}

		/// <summary>
		/// Signed display. A positive amount gains a "(+) " prefix: "(+) 1,500z", or "(+) 2,3M"
		/// from one million when _roundNumber is not set. Zero is "0z". A negative amount is
		/// written as "(" followed by its absolute value and "z", so -1500 gives "(1,500z".
		/// </summary>
		public static string formatMoney3(long _number, bool _roundNumber = false, bool _isFormatZero = false)
		{
			if (_number < 0L && _isFormatZero)
			{
				_number = 0L;
			}
			string text = "z";
			if (_number < 1000000L)
			{
				if (_number < 0L)
				{
					text = "z";
					text = "(" + (-1L * _number).ToString("N0") + text;
				}
				else if (_number == 0L)
				{
					text = "z";
					text = _number.ToString() + text;
				}
				else
				{
					text = "(+) " + _number.ToString("N0") + text;
				}
			}
			else if (_number >= 1000000L && !_roundNumber)
			{
				long num3 = _number / 1000000L;
				long num4 = _number % 1000000L;
				long num5 = num4 / 100000L;
				text = num3.ToString();
				if (num5 > 0L)
				{
					text += ",";
					text += num5.ToString();
				}
				text = "(+) " + text + "M";
			}
			else
			{
				text = "z";
				text = "(+) " + _number.ToString("N0") + text;
			}
			return text;
		}

		/// <summary>
		/// Groups digits with "." every three places counting from the right, whatever the culture.
		/// The loop walks indices from the last one down to 1 and inserts at index i after every
		/// third step. An insert only shifts characters at or after i, so the indices still to
		/// visit stay valid. Tracing 1234567: an insert at index 4 gives "1234.567", then one at
		/// index 1 gives "1.234.567". Because the loop stops at i &gt; 0, no separator goes before
		/// the first digit, so 123456 gives "123.456". A negative input is made positive first, and
		/// the "-" is added back at the end.
		/// </summary>
		public static string formatMoney4(long _number)
		{
			bool flag = true;
			if (_number < 0L)
			{
				_number *= -1L;
				flag = false;
			}
			string text = _number.ToString();
			int num = 0;
			for (int i = text.Length - 1; i > 0; i--)
			{
				num++;
				if (num % 3 == 0)
				{
					num = 0;
					text = text.Insert(i, ".");
				}
			}
			if (flag)
			{
				return text;
			}
			return "-" + text;
		}

		/// <summary>
		/// The shown amount is capped at the target, so 150 out of 100 reads "100/100". Lower
		/// values pass through unchanged.
		/// </summary>
		public static string formatExp(int _amountChanged, int _maxTarget)
		{
			if (_amountChanged >= _maxTarget)
			{
				_amountChanged = _maxTarget;
			}
			return _amountChanged + "/" + _maxTarget;
		}

		/// <summary>
		/// Minutes are neither padded nor wrapped into hours; seconds are padded to two digits. So
		/// 125 gives "2:05" and 3725 gives "62:05".
		/// </summary>
		public static string FormatTime(int _second)
		{
			int num = (int)Math.Floor((float)_second / 60f);
			_second %= 60;
			if (_second < 10)
			{
				return string.Concat(num, ":0", _second);
			}
			return string.Concat(num, ":", _second);
		}

		/// <summary>
		/// Builds h:mm:ss with the hours unpadded, taking minutes from what remains after whole
		/// hours. For 3725: hours 1, minutes 125/60 floored to 2, seconds 5, giving "1:02:05". For
		/// 45000 the result is "12:30:00".
		/// </summary>
		public static string FormatTime_1(int _second)
		{
			int num = (int)Math.Floor(_second % 3600 / 60f);
			int num2 = (int)Math.Floor((float)_second / 3600f);
			_second %= 60;
			if (num < 10)
			{
				if (_second < 10)
				{
					return string.Concat(num2, ":0", num, ":0", _second);
				}
				return string.Concat(num2, ":0", num, ":", _second);
			}
			if (_second < 10)
			{
				return string.Concat(num2, ":", num, ":0", _second);
			}
			return string.Concat(num2, ":", num, ":", _second);
		}

		/// <summary>
		/// A valid username has only ASCII letters, digits and underscore. It must start with a
		/// letter and end with a digit.
		/// </summary>
		public static bool ValidateUsername(string username)
		{
			// The patterns must match in turn. The fourth one alone already needs a letter at the
			// start, word characters in between and a digit at the end, so the shortest name that
			// can pass has two characters, such as "a1". "1abc" fails the second check and "abc"
			// fails the third.
			Regex regex = new Regex("^[a-zA-Z0-9_]+$");
			Regex regex2 = new Regex("^[a-zA-Z]+");
			Regex regex3 = new Regex("[0-9]+$");
			Regex regex4 = new Regex("^[a-zA-Z]+\\w*\\d$");
			if (!regex.IsMatch(username))
			{
				return false;
			}
			if (!regex2.IsMatch(username))
			{
				return false;
			}
			if (!regex3.IsMatch(username))
			{
				return false;
			}
			if (!regex4.IsMatch(username))
			{
				return false;
			}
			// string.Contains is ordinal and case-sensitive, so only this exact lowercase sequence
			// is refused, wherever it appears in the name.
			if (username.Contains("jaldalin"))
			{
				return false;
			}
			return true;
		}

		public static bool ValidatePassword(string password)
		{
			// The first pattern limits the password to ASCII letters, digits and underscore. The
			// second uses a lookahead to require at least one digit and at least four characters
			// in total. So "abc1" passes, "abcd" fails for lack of a digit, and "ab1" fails for
			// length.
			Regex regex = new Regex("^[a-zA-Z0-9_]+$");
			Regex regex2 = new Regex("^(?=.*\\d).{4,}$");
			if (!regex.IsMatch(password))
			{
				return false;
			}
			if (!regex2.IsMatch(password))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds the milliseconds to DateTime.MinValue and prints only minutes and seconds, so whole
		/// hours are dropped. Both 125,000 ms and 3,725,000 ms give "02:05".
		/// </summary>
		public static string GetFormatTime(double _milllisecond)
		{
			DateTime minValue = DateTime.MinValue;
			DateTime dateTime = minValue.AddMilliseconds(_milllisecond);
			return dateTime.ToString("mm:ss");
		}

		public static void DebugLog(string _debugKey)
		{
			// Logs only when either CONFIG flag is on; otherwise the call does nothing.
			if (CONFIG.isShowDebug || CONFIG.isShowLog)
			{
				Debug.Log(_debugKey);
			}
		}

		/// <summary>
		/// Levels 0 and 1 both map to the VIP_0 text. Each level n from 2 to 7 maps to VIP_(n-1),
		/// so 4 gives VIP_3. Any other value, negative or above 7, falls back to VIP_0.
		/// </summary>
		public static string GetVipName(int _vipLevel)
		{
			switch (_vipLevel)
			{
			case 0:
				return MyLocalization.GetText("VIP_0");
			case 1:
				return MyLocalization.GetText("VIP_0");
			case 2:
				return MyLocalization.GetText("VIP_1");
			case 3:
				return MyLocalization.GetText("VIP_2");
			case 4:
				return MyLocalization.GetText("VIP_3");
			case 5:
				return MyLocalization.GetText("VIP_4");
			case 6:
				return MyLocalization.GetText("VIP_5");
			case 7:
				return MyLocalization.GetText("VIP_6");
			default:
				return MyLocalization.GetText("VIP_0");
			}
		}

		public static int GetPlatformId()
		{
			return 3;
		}

		/// <summary>
		/// Returns true only for OPEN. CLOSE and COMING_SOON show a popup with no server command,
		/// and DISALBE shows a popup carrying KICK_PLAYER. Any other status returns false with no
		/// popup.
		/// </summary>
		public static bool CheckFunction(EGameFeatureClient _mStatusFeature)
		{
			if (_mStatusFeature == EGameFeatureClient.CLOSE)
			{
				Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("CLOSE_GAME_FEATURE"), COMMAND_SERVER.NONE);
			}
			else if (_mStatusFeature == EGameFeatureClient.COMING_SOON)
			{
				Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("COMING_SOON_GAME_FEATURE"), COMMAND_SERVER.NONE);
			}
			else
			{
				if (_mStatusFeature == EGameFeatureClient.DISALBE)
				{
					Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("DISABLE_GAME_FEATURE"), COMMAND_SERVER.KICK_PLAYER);
					return false;
				}
				if (_mStatusFeature == EGameFeatureClient.OPEN)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The check below with no command for the message and the popup shown.
		/// </summary>
		public static bool CheckErrorFromServerAPI(ResponseData _response)
		{
			return CheckErrorFromServerAPI(_response, COMMAND_SERVER.NONE, true);
		}

		/// <summary>
		/// The checks run in a fixed order and the first match decides: a timeout first, then the
		/// transport errorCode, then statusCodeFishingJoy. Only a response with no timeout and
		/// either errorCode 1, or errorCode 0 with status 200 or 0, returns true. Each failure
		/// other than a 303 body reuses the TIMEOUT_SERVER_REQUEST text with KICK_PLAYER.
		/// _showPopup only suppresses popups; the return value is the same either way.
		/// </summary>
		public static bool CheckErrorFromServerAPI(ResponseData _response, COMMAND_SERVER _nonActionServer, bool _showPopup = true)
		{
			if (_response.isTimeOut)
			{
				if (_showPopup)
				{
					Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("TIMEOUT_SERVER_REQUEST"), COMMAND_SERVER.KICK_PLAYER);
				}
				return false;
			}
			if (_response.errorCode != 0)
			{
				// errorCode 1 counts as success and skips the status checks below.
				if (_response.errorCode == 1)
				{
					return true;
				}
				if (_showPopup)
				{
					Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("TIMEOUT_SERVER_REQUEST"), COMMAND_SERVER.KICK_PLAYER);
				}
				return false;
			}
			// Status 303 always returns false; the body is parsed only to choose which popup to
			// show.
			if (_response.statusCodeFishingJoy == 303)
			{
				try
				{
					ResponseFishingJoy responseFishingJoy = JsonConvert.DeserializeObject<ResponseFishingJoy>(_response.data);
					// For these two codes the server's description is shown with no command,
					// whether or not game data has loaded.
					if (responseFishingJoy.ErrorCode == -48L || responseFishingJoy.ErrorCode == -10001L)
					{
						if (_showPopup && responseFishingJoy.ErrorCode < 0L)
						{
							Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(responseFishingJoy.Description, COMMAND_SERVER.NONE);
						}
						return false;
					}
					// Once game data with GameFeature is loaded, the description is shown with no
					// command and only for a negative ErrorCode. Before that, it is shown for any
					// ErrorCode with the caller's _nonActionServer, and this is the one place that
					// argument is used.
					if (Fishing2ApiConfig.Instance.gameData != null && Fishing2ApiConfig.Instance.gameData.GameFeature != null)
					{
						if (_showPopup && responseFishingJoy.ErrorCode < 0L)
						{
							Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(responseFishingJoy.Description, COMMAND_SERVER.NONE);
						}
					}
					else if (_showPopup)
					{
						Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(responseFishingJoy.Description, _nonActionServer);
					}
					return false;
				}
				catch
				{
					// Any exception while parsing the body or reading the parsed object ends here
					// and is handled like a timeout.
					if (_showPopup)
					{
						Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("TIMEOUT_SERVER_REQUEST"), COMMAND_SERVER.KICK_PLAYER);
					}
				}
				return false;
			}
			// Status 0 is accepted alongside 200. Any other status falls through to the kick
			// popup.
			if (_response.statusCodeFishingJoy == 200 || _response.statusCodeFishingJoy == 0)
			{
				return true;
			}
			if (_showPopup)
			{
				Singleton<UIManager>.Instance.PopupPanel.ShowCommandPopup(MyLocalization.GetText("TIMEOUT_SERVER_REQUEST"), COMMAND_SERVER.KICK_PLAYER);
			}
			return false;
		}

		/// <summary>
		/// Each seat takes one quadrant around the origin, using the base offset (300, 375). Seat 1
		/// gets (-300, -375), seat 2 (300, -375), seat 3 (300, 375) and seat 4 (-300, 375). An id
		/// that matches none of the four seat constants gets the base vector, the same as seat 3.
		/// </summary>
		public static Vector3 GetActorInfoLocalPositionBySittingId(int _sittingId)
		{
			Vector3 vector = new Vector3(300f, 375f, 0f);
			if (_sittingId == CONFIG.SITTING_ID_1)
			{
				return new Vector3(-1f * vector.x, -1f * vector.y, vector.z);
			}
			if (_sittingId == CONFIG.SITTING_ID_2)
			{
				return new Vector3(vector.x, -1f * vector.y, vector.z);
			}
			if (_sittingId == CONFIG.SITTING_ID_3)
			{
				return new Vector3(vector.x, vector.y, vector.z);
			}
			if (_sittingId == CONFIG.SITTING_ID_4)
			{
				return new Vector3(-1f * vector.x, vector.y, vector.z);
			}
			return vector;
		}

		/// <summary>
		/// Same quadrant pattern as the info-panel position, with the smaller base (235, 300), so
		/// seat 1's gun sits at (-235, -300).
		/// </summary>
		public static Vector3 GetGunLocalPositionBySittingId(int _sittingId)
		{
			Vector3 vector = new Vector3(235f, 300f, 0f);
			if (_sittingId == CONFIG.SITTING_ID_1)
			{
				return new Vector3(-1f * vector.x, -1f * vector.y, vector.z);
			}
			if (_sittingId == CONFIG.SITTING_ID_2)
			{
				return new Vector3(vector.x, -1f * vector.y, vector.z);
			}
			if (_sittingId == CONFIG.SITTING_ID_3)
			{
				return new Vector3(vector.x, vector.y, vector.z);
			}
			if (_sittingId == CONFIG.SITTING_ID_4)
			{
				return new Vector3(-1f * vector.x, vector.y, vector.z);
			}
			return vector;
		}

		/// <summary>
		/// Mirrors the info panel to fit its quadrant: a scale axis is -1 exactly when that seat's
		/// position on the same axis is positive. Seat 1 at (-, -) keeps (1, 1, 1), and seat 3 at
		/// (+, +) is flipped on both x and y. Unknown ids get (1, 1, 1).
		/// </summary>
		public static Vector3 GetActorInfoLocalScaleBySittingId(int _sittingId)
		{
			Vector3 one = Vector3.one;
			if (_sittingId == CONFIG.SITTING_ID_1)
			{
				return one;
			}
			if (_sittingId == CONFIG.SITTING_ID_2)
			{
				return new Vector3(-1f, 1f, 1f);
			}
			if (_sittingId == CONFIG.SITTING_ID_3)
			{
				return new Vector3(-1f, -1f, 1f);
			}
			if (_sittingId == CONFIG.SITTING_ID_4)
			{
				return new Vector3(1f, -1f, 1f);
			}
			return one;
		}

		/// <summary>
		/// Fish types 1 to 17 map to FishPrefab0 to FishPrefab16, one index lower, and 101 and 102
		/// map to FishPrefab17 and FishPrefab18. Any other type, 1000 for example, gets
		/// FishPrefab0, the same prefab as type 1.
		/// </summary>
		public static GameObject GetFishPrefabByFishType(int _fishType)
		{
			switch (_fishType)
			{
			case 1:
				return PrefabManager.FishPrefab0;
			case 2:
				return PrefabManager.FishPrefab1;
			case 3:
				return PrefabManager.FishPrefab2;
			case 4:
				return PrefabManager.FishPrefab3;
			case 5:
				return PrefabManager.FishPrefab4;
			case 6:
				return PrefabManager.FishPrefab5;
			case 7:
				return PrefabManager.FishPrefab6;
			case 8:
				return PrefabManager.FishPrefab7;
			case 9:
				return PrefabManager.FishPrefab8;
			case 10:
				return PrefabManager.FishPrefab9;
			case 11:
				return PrefabManager.FishPrefab10;
			case 12:
				return PrefabManager.FishPrefab11;
			case 13:
				return PrefabManager.FishPrefab12;
			case 14:
				return PrefabManager.FishPrefab13;
			case 15:
				return PrefabManager.FishPrefab14;
			case 16:
				return PrefabManager.FishPrefab15;
			case 17:
				return PrefabManager.FishPrefab16;
			case 101:
				return PrefabManager.FishPrefab17;
			case 102:
				return PrefabManager.FishPrefab18;
			default:
				return PrefabManager.FishPrefab0;
			}
		}

		/// <summary>
		/// A new array is built on every call, so callers may change it freely. Types 1 to 101
		/// return two entries, while 102, 1000 and unknown types return three, so callers must not
		/// assume a fixed length.
		/// </summary>
		public static float[] BaseSpeedAnimationFish(int _fishType)
		{
			switch (_fishType)
			{
			case 1:
				return new float[2] { 150f, 150f };
			case 2:
				return new float[2] { 200f, 200f };
			case 3:
				return new float[2] { 250f, 250f };
			case 4:
				return new float[2] { 200f, 200f };
			case 5:
				return new float[2] { 200f, 200f };
			case 6:
				return new float[2] { 600f, 600f };
			case 7:
				return new float[2] { 200f, 200f };
			case 8:
				return new float[2] { 150f, 150f };
			case 9:
				return new float[2] { 100f, 100f };
			case 10:
				return new float[2] { 175f, 175f };
			case 11:
				return new float[2] { 150f, 150f };
			case 12:
				return new float[2] { 120f, 120f };
			case 13:
				return new float[2] { 150f, 150f };
			case 14:
				return new float[2] { 150f, 150f };
			case 15:
				return new float[2] { 120f, 120f };
			case 16:
				return new float[2] { 60f, 60f };
			case 17:
				return new float[2] { 50f, 50f };
			case 101:
				return new float[2] { 60f, 60f };
			case 102:
				return new float[3] { 90f, 90f, 90f };
			case 1000:
				return new float[3] { 40f, 40f, 40f };
			default:
				return new float[3] { 100f, 100f, 100f };
			}
		}

		/// <summary>
		/// Same length pattern as BaseSpeedAnimationFish. Every entry is 30 except the first entry
		/// for type 8, which is 15.
		/// </summary>
		public static float[] BaseSpeedAnimationFishDie(int _fishType)
		{
			switch (_fishType)
			{
			case 1:
				return new float[2] { 30f, 30f };
			case 2:
				return new float[2] { 30f, 30f };
			case 3:
				return new float[2] { 30f, 30f };
			case 4:
				return new float[2] { 30f, 30f };
			case 5:
				return new float[2] { 30f, 30f };
			case 6:
				return new float[2] { 30f, 30f };
			case 7:
				return new float[2] { 30f, 30f };
			case 8:
				return new float[2] { 15f, 30f };
			case 9:
				return new float[2] { 30f, 30f };
			case 10:
				return new float[2] { 30f, 30f };
			case 11:
				return new float[2] { 30f, 30f };
			case 12:
				return new float[2] { 30f, 30f };
			case 13:
				return new float[2] { 30f, 30f };
			case 14:
				return new float[2] { 30f, 30f };
			case 15:
				return new float[2] { 30f, 30f };
			case 16:
				return new float[2] { 30f, 30f };
			case 17:
				return new float[2] { 30f, 30f };
			case 101:
				return new float[2] { 30f, 30f };
			case 102:
				return new float[3] { 30f, 30f, 30f };
			case 1000:
				return new float[3] { 30f, 30f, 30f };
			default:
				return new float[3] { 30f, 30f, 30f };
			}
		}

		/// <summary>
		/// Per-type local offsets. Unknown types get the zero vector, as types 6, 7 and 13 do.
		/// </summary>
		public static Vector3 GetPositionLockIconByFishType(int _fishType)
		{
			switch (_fishType)
			{
			case 1:
				return new Vector3(0f, 16f, 0f);
			case 2:
				return new Vector3(-1f, 10f, 0f);
			case 3:
				return new Vector3(7f, 16f, 0f);
			case 4:
				return new Vector3(7f, 16f, 0f);
			case 5:
				return new Vector3(7f, -4f, 0f);
			case 6:
				return new Vector3(0f, 0f, 0f);
			case 7:
				return new Vector3(0f, 0f, 0f);
			case 8:
				return new Vector3(-9f, -8f, 0f);
			case 9:
				return new Vector3(11f, 5f, 0f);
			case 10:
				return new Vector3(10f, 7f, 0f);
			case 11:
				return new Vector3(6f, 17f, 0f);
			case 12:
				return new Vector3(21f, 12f, 0f);
			case 13:
				return new Vector3(0f, 0f, 0f);
			case 14:
				return new Vector3(-8f, 18f, 0f);
			case 15:
				return new Vector3(0f, 55f, 0f);
			case 16:
				return new Vector3(-9f, 55f, 0f);
			case 17:
				return new Vector3(80f, -13f, 0f);
			case 101:
				return new Vector3(-30f, 51f, 0f);
			case 102:
				return new Vector3(0f, 28f, 0f);
			case 1000:
				return new Vector3(0f, 95f, 0f);
			default:
				return new Vector3(0f, 0f, 0f);
			}
		}

		/// <summary>
		/// The jackpot fish uses FishPrefab19, which lies outside the set that
		/// GetFishPrefabByFishType returns.
		/// </summary>
		public static GameObject GetFishJackpot()
		{
			return PrefabManager.FishPrefab19;
		}

		/// <summary>
		/// For the TORDARIX merchant, every odd-index character is replaced with "6", so "abcdef"
		/// becomes "a6c6e6". Truncation works as in formatUsername: the cut is always to 12
		/// characters.
		/// </summary>
		public static string FormatName(string _stringFormat, int _minLength = 12)
		{
			// The masked copy is built on every call, whatever the merchant. Remove followed by
			// Insert swaps one character and keeps the length, so the loop bound and the
			// 12-character cut line up with the input. Under TORDARIX, a 14-character
			// "abcdefghijklmn" becomes "a6c6e6g6i6k6..."; other merchants get "abcdefghijkl...".
			StringBuilder stringBuilder = new StringBuilder(_stringFormat);
			for (int i = 0; i < stringBuilder.Length; i++)
			{
				if (i % 2 != 0)
				{
					stringBuilder.Remove(i, 1);
					stringBuilder.Insert(i, "6");
				}
			}
			string text = string.Empty;
			if (_stringFormat.Length >= _minLength)
			{
				if (CONFIG.Merchant == MERCHANT.TORDARIX)
				{
					text = stringBuilder.ToString().Substring(0, Math.Min(12, stringBuilder.Length));
				}
				else
				{
					text = _stringFormat.Substring(0, Math.Min(12, _stringFormat.Length));
				}
				text += "...";
			}
			else if (CONFIG.Merchant == MERCHANT.TORDARIX)
			{
				text = stringBuilder.ToString();
			}
			else
			{
				text = _stringFormat;
			}
			return text;
		}

		public static string GetLanguageName()
		{
			// String concatenation turns the enum value into its name. With no game data loaded,
			// the name of ELanguage.None is returned.
			if (Fishing2ApiConfig.Instance.gameData == null)
			{
				return ELanguage.None + string.Empty;
			}
			return Fishing2ApiConfig.Instance.gameData.Language + string.Empty;
		}
	}
}
