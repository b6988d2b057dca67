/*
 * Keeps two locally persisted account lists in PlayerPrefs as JSON: saved logins under "accounts"
 * and OTP accounts under "accounts_otp". Each operation loads the whole list, edits it in memory,
 * and writes the whole list back followed by PlayerPrefs.Save. As a result entries are unique by
 * AccountName, and a re-added account replaces the old one and moves to the end. Lookups normalize
 * the queried name with GetTrueAccountName before comparing it to stored names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Tortanix.Scripts.Models.Common;
using Tortanix.Scripts.Models.Security;

public class MemoryHelper
{
    public static List<AccountSave> GetListAccountSave()
    {
        List<AccountSave> result;
        try
        {
            string @string = PlayerPrefs.GetString("accounts");
            // A missing key or a null deserialization result yields an empty list. Malformed JSON
            // throws and is caught below, also giving an empty list, so callers never get null.
            result = JsonConvert.DeserializeObject<List<AccountSave>>(@string) ?? new List<AccountSave>();
        }
        catch (Exception)
        {
            result = new List<AccountSave>();
        }

        return result;
    }

    public static AccountSave GetAccountSave(string accoundName)
    {
        var listAccountSave = GetListAccountSave();
        accoundName = GetTrueAccountName(accoundName);
        // The query is normalized but stored names are compared as saved, so a match needs the
        // stored name to already be in normalized form. A miss returns a fresh AccountSave holding
        // the normalized name, not null.
        return listAccountSave.Find(delegate (AccountSave x)
        {
            return x.AccountName == accoundName;
        }) ?? new AccountSave
        {
            AccountName = accoundName
        };
    }

    /// <summary>
    /// When a list is passed it is modified in place and then written out, replacing whatever is
    /// stored; with null the stored list is loaded first.
    /// </summary>
    public static void AddAccountToSave(AccountSave accountSave, List<AccountSave> listAccountSave = null)
    {
        if (listAccountSave == null)
        {
            listAccountSave = GetListAccountSave();
        }

        if (IsHasAccountSaveInList(accountSave, listAccountSave))
        {
            // Removing every entry with the same name before appending keeps names unique, e.g.
            // saving "84912" twice leaves one entry, now last.
            listAccountSave.RemoveAll((AccountSave t) => t.AccountName == accountSave.AccountName);
        }

        listAccountSave.Add(accountSave);
        SaveUser(listAccountSave);
    }

    public static void DeleteAccount(string accountName, List<AccountSave> listAccountSave = null)
    {
        if (listAccountSave == null)
        {
            listAccountSave = GetListAccountSave();
        }

        // An empty list returns early, so nothing is written.
        if (listAccountSave.Count == 0)
        {
            return;
        }

        listAccountSave.RemoveAll((AccountSave t) => t.AccountName == accountName);
        SaveUser(listAccountSave);
    }

    /// <summary>
    /// Only the saved-login list is cleared; the OTP list under its own key is kept.
    /// </summary>
    public static void RemoveMemory()
    {
        PlayerPrefs.SetString("accounts", string.Empty);
        PlayerPrefs.Save();
    }

    public static List<AccountOtp> Otp_GetListAccountOtp()
    {
        List<AccountOtp> result;
        try
        {
            string @string = PlayerPrefs.GetString("accounts_otp");
            result = JsonConvert.DeserializeObject<List<AccountOtp>>(@string) ?? new List<AccountOtp>();
        }
        catch (Exception)
        {
            result = new List<AccountOtp>();
        }

        return result;
    }

    public static void Otp_AddAccount(AccountOtp accountOtp)
    {
        var listAccountOtp = Otp_GetListAccountOtp();
        if (IsHasAccountOtpInList(accountOtp, listAccountOtp))
        {
            listAccountOtp.RemoveAll((AccountOtp t) => t.AccountName == accountOtp.AccountName);
        }

        listAccountOtp.Add(accountOtp);
        // Same replace-by-name rule as AddAccountToSave, but this always loads the stored list
        // first.
        Otp_SaveUser(listAccountOtp);
    }

    public static void OTP_DeleteAccount(AccountOtp accountOtp, List<AccountOtp> listAccountOtp = null)
    {
        if (listAccountOtp == null)
        {
            listAccountOtp = Otp_GetListAccountOtp();
        }

        if (listAccountOtp.Count == 0)
        {
            return;
        }

        listAccountOtp.RemoveAll((AccountOtp t) => t.AccountName == accountOtp.AccountName);
        Otp_SaveUser(listAccountOtp);
    }

    public static AccountOtp Otp_GetAccount(string accoundName)
    {
        var listAccountOtp = Otp_GetListAccountOtp();
        accoundName = GetTrueAccountName(accoundName);
        // Unlike GetAccountSave, a miss returns an AccountOtp with no name set.
        return listAccountOtp.Find((AccountOtp t) => t.AccountName == accoundName) ?? new AccountOtp();
    }

    private static bool IsHasAccountOtpInList(AccountOtp accountSave, List<AccountOtp> listAccountOtp)
    {
        if (listAccountOtp.Count == 0)
        {
            return false;
        }

        return listAccountOtp.Any((AccountOtp t) => t.AccountName == accountSave.AccountName);
    }

    private static void Otp_SaveUser(List<AccountOtp> listAccountSave)
    {
        string value = JsonConvert.SerializeObject(listAccountSave);
        PlayerPrefs.SetString("accounts_otp", value);
        PlayerPrefs.Save();
    }

    private static bool IsHasAccountSaveInList(AccountSave accountSave, List<AccountSave> listAccountSave)
    {
        if (listAccountSave.Count == 0)
        {
            return false;
        }

        return listAccountSave.Any((AccountSave t) => t.AccountName == accountSave.AccountName);
    }

    private static void SaveUser(List<AccountSave> listAccountSave)
    {
        string value = JsonConvert.SerializeObject(listAccountSave);
        PlayerPrefs.SetString("accounts", value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Rewrites a name into an "84"-prefixed form: "0912345678" becomes "84912345678", "912345678"
    /// becomes "84912345678", and "84912345678" is returned unchanged. A null name throws on
    /// StartsWith.
    /// </summary>
    public static string GetTrueAccountName(string accountName)
    {
        if (accountName.StartsWith("0"))
        {
            accountName = "84" + accountName.Substring(1);
        }

        if (!accountName.StartsWith("84"))
        {
            accountName = "84" + accountName;
        }

        return accountName;
    }
}
