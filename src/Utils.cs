using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Helpers shared by the lobby, the slots and the mini games. It stands in the global namespace,
/// so that the files reach it whether they import Utility, Assets.Scripts.Common.Utilities or
/// Tortanix.Scripts.Services.
/// </summary>
public static class Utils
{
    /// <summary>
    /// Groups the digits by thousands with dots, as 1.234.567; a negative number keeps its sign.
    /// </summary>
    public static string NumberGroup(long number)
    {
        var format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        format.NumberGroupSeparator = ".";
        return number.ToString("#,0", format);
    }

    /// <summary>
    /// Groups a number given as text; text that is not a whole number comes back as it is.
    /// </summary>
    public static string NumberGroup(this string number)
    {
        long value;
        return long.TryParse(number, out value) ? NumberGroup(value) : number;
    }

    /// <summary>
    /// The first T on a descendant with the given name, searched depth first. When none has it,
    /// the name is looked up as a child path, which under a placeholder makes a blank child.
    /// </summary>
    public static T FindChildByName<T>(this Transform root, string name) where T : Component
    {
        T found = FindDeep<T>(root, name);
        if (found != null)
        {
            return found;
        }
        Transform direct = root.Find(name);
        return direct == null ? null : direct.GetComponent<T>();
    }

    private static T FindDeep<T>(Transform root, string name) where T : Component
    {
        foreach (Transform child in root)
        {
            if (child.name == name && child.GetComponent<T>() != null)
            {
                return child.GetComponent<T>();
            }
            T found = FindDeep<T>(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Makes the action the button's only click listener.
    /// </summary>
    public static void ClickListener(Button button, UnityAction action)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

    /// <summary>
    /// The date as day/month/year.
    /// </summary>
    public static string ConvertDate(DateTime date)
    {
        return date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The localization key of a reply code's message.
    /// </summary>
    public static string MappingMessage(long code)
    {
        return "Message_" + code;
    }

    /// <summary>
    /// A server text made fit to show: no text gives an empty one, and escaped line breaks break.
    /// </summary>
    public static string ReplaceMessage(int type, string message)
    {
        return message == null ? string.Empty : message.Replace("\\n", "\n");
    }

    public static void Log(string message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// A log line tinted by its colour, as the hubs log their calls.
    /// </summary>
    public static void Log(string message, string color)
    {
        Debug.Log("<color=" + color + ">" + message + "</color>");
    }

    /// <summary>
    /// The colour of a hex text, RRGGBB or RRGGBBAA, with or without a leading '#'.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        hex = hex.TrimStart('#');
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) : (byte)255;
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// A server's date text as day/month/year hour:minute:second; text that is no date comes back
    /// as it is.
    /// </summary>
    public static string FormatDateTime(string date)
    {
        DateTime value;
        return DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
            ? value.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
            : date;
    }

    /// <summary>
    /// The first day of a week of a year, as the current culture counts weeks (GetWeekOfYear with
    /// its CalendarWeekRule and FirstDayOfWeek).
    /// </summary>
    public static DateTime FirstDateOfWeek(int week, int year)
    {
        DateTimeFormatInfo format = DateTimeFormatInfo.CurrentInfo;
        DateTime january1 = new DateTime(year, 1, 1);
        DateTime start = january1.AddDays(-(((int)january1.DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7));
        // When the first of January falls in the last week of the year before, week 1 starts a week later.
        bool firstInWeek1 = format.Calendar.GetWeekOfYear(january1, format.CalendarWeekRule, format.FirstDayOfWeek) == 1;
        return start.AddDays(7 * (firstInWeek1 ? week - 1 : week));
    }
}
