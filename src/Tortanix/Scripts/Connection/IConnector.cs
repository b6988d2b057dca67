/*
 * Declares an HTTP client contract on BestHTTP. It offers a login flag, an authentication cookie
 * set from a response, and GET/POST calls plus GETS/POSTS variants, all reporting through optional
 * done and error callbacks.
 */
using System.Collections;

using BestHTTP;
using BestHTTP.Cookies;

namespace Tortanix.Scripts.Connection
{
	public interface IConnector
	{
		bool IsLogin { get; set; }
		void SetCookie(HTTPResponse response);
		Cookie AuthenCookie { get; set; }
		void GET(string URL, bool IsTest, System.Action<HTTPResponse> done = null, System.Action error = null);
		void GETS(string URL, bool IsTest, System.Action<HTTPResponse> done = null, System.Action error = null);
		void POST(string URL, Hashtable postData, bool IsTest, System.Action<HTTPResponse> done = null, System.Action error = null);
		void POSTS(string URL, Hashtable postData, bool IsTest, System.Action<HTTPResponse> done = null, System.Action error = null);
	}
}
