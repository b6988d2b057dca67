using System;
using System.Globalization;
using System.Net;

/// <summary>
/// Text and date helpers of the mail models.
/// </summary>
public static class CommonUtils
{
    public const string DateFormat = "dd/MM/yyyy HH:mm";

    public static string DecodeHtmlChars(string text)
    {
        return WebUtility.HtmlDecode(text);
    }

    public static string GetDatetimeString(DateTime date)
    {
        return date.ToString(DateFormat, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Reads a date as the server or GetDatetimeString writes it; other text gives the minimum date.
    /// </summary>
    public static DateTime GetDateTime(string text)
    {
        DateTime date;
        if (DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
            || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
        {
            return date;
        }
        return DateTime.MinValue;
    }
}
