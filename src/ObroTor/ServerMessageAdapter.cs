/*
 * Turns a numeric server message code into the name of an enum member. MESSAGE_SERVER_LOGIC uses
 * MESSAGE_SERVER_LOGIC_CODE; every other type uses MESSAGE_SERVER_API_CODE.
 */
using System;
using UnityEngine;

namespace ObroTor
{
    public class ServerMessageAdapter
    {
        public static string GetMessageFromServer(int code, MESSAGE_TYPE type)
        {
            if (type == MESSAGE_TYPE.MESSAGE_SERVER_LOGIC)
            {
                return GetMessageServerLogic(code);
            }

            return GetMessageServerApi(code);
        }

        public static string GetMessageServerLogic(int code)
        {
            try
            {
                // Casting an int to an enum does not throw; an undefined value such as 9999 gives
                // "9999" instead of a name.
                return ((MESSAGE_SERVER_LOGIC_CODE) code).ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string GetMessageServerApi(int code)
        {
            try
            {
                return ((MESSAGE_SERVER_API_CODE) code).ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
