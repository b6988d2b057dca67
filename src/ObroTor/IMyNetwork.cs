/*
 * Network contract: connect, disconnect, send byte-keyed requests, and swap the connection string.
 */
using System;
using System.Collections.Generic;

namespace ObroTor
{
	public interface IMyNetwork
	{
		void HandleConnect();

		void HandleDisconnect();

		/// <summary>
		/// Callers that omit reliable send with it false.
		/// </summary>
		void SendMsg(REQUEST_CODE requestCode, Dictionary<byte, object> parameters, bool reliable = false);

		void SetConnectCallback(Action callback);

		bool IsConnecting();

		void ChangeConnectString(string connectString);
	}
}
