/*
 * Estimates server time. SendPing sends the local realtime as a string, and HandlePing gets it
 * back with a server timestamp. SetReceivePingTime stores the server time in seconds plus half the
 * round trip, paired with the local time at receipt. GetCurrentTimeServer adds the local time
 * elapsed since then.
 */
using ExitGames.Client.Photon;
using System;
using System.Globalization;
using UnityEngine;
namespace ObroTor
{
	public class SyncTimeControl : MonoBehaviour
	{
		private float pingTimer;
		private double serverTimeAtSync;
		private double localTimeAtSync;
		public static SyncTimeControl Instance { get; set; }
		private void Awake()
		{
			SyncTimeControl.Instance = this;
		}
		public void SetReceivePingTime(string pingSend, string pingReceive, string timeServerStr)
		{
			DateTime dateTime = DateTime.ParseExact(timeServerStr, StringDecryptor.Decrypt(611255288), CultureInfo.InvariantCulture);
			float num = float.Parse(pingReceive) - float.Parse(pingSend);
			// TotalMilliseconds * 0.001 converts to seconds since DateTime.MinValue. Example: a
			// 0.2 s round trip adds 0.1 s.
			this.serverTimeAtSync = (dateTime - DateTime.MinValue).TotalMilliseconds * 0.001f + num / 2f;
			this.localTimeAtSync = Time.realtimeSinceStartup;
		}
		public double GetCurrentTimeServer()
		{
			double num = Time.realtimeSinceStartup;
			return num - this.localTimeAtSync + this.serverTimeAtSync;
		}
		private void Update()
		{
		}
		public void ResetPingOffline()
		{
			// After a reset, GetCurrentTimeServer returns only the local realtime since startup.
			this.localTimeAtSync = 0.0;
			this.serverTimeAtSync = 0.0;
		}
		public void SendPing()
		{
			System.Collections.Generic.Dictionary<byte, object> dictionary = new System.Collections.Generic.Dictionary<byte, object>();
			dictionary[1] = Time.realtimeSinceStartup.ToString();
			SendRequest.MST_Client_Ping(dictionary);
		}
		public void HandlePing(OperationResponse mpResponse)
		{
			string pingSend = (string)mpResponse[1];
			string timeServerStr = (string)mpResponse[2];
			string pingReceive = Time.realtimeSinceStartup.ToString();
			this.SetReceivePingTime(pingSend, pingReceive, timeServerStr);
		}
	}
}
