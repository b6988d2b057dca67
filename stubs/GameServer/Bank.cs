// Stand-in game backend: the accounts, sessions and balances, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Account
    {
        public long AccountID;
        public string Username;
        public string Password;
        /// <summary>Sign-in asks for a one-time code, which the server issues by SMS.</summary>
        public bool NeedOtp;
        public int AvatarID;
        public long ZonBalance;
        public long ZeniBalance;
        public long TicketBalance;
        public int LuckyWheelTurns;
        /// <summary>Zon won in all, which the rank orders by.</summary>
        public long Winnings;

        public object ToModel()
        {
            return new { AccountID, Username, AvatarID, ZonBalance, ZeniBalance, TicketBalance };
        }
    }

    /// <summary>Accounts, sessions and one-time codes. Every member locks, as requests run on many threads.</summary>
    public class Bank
    {
        private readonly object gate = new object();
        private readonly List<Account> accounts = new List<Account>();
        private readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        private readonly Dictionary<string, (Account account, string code)> pendingOtp = new Dictionary<string, (Account, string)>();
        /// <summary>Safe on many threads, as the tables' timers and the requests draw from it at once.</summary>
        public Random Random = Random.Shared;

        public Account Add(string username, string password, bool needOtp)
        {
            lock (gate)
            {
                var a = new Account
                {
                    AccountID = 1000 + accounts.Count,
                    Username = username,
                    Password = password,
                    NeedOtp = needOtp,
                    AvatarID = 1,
                    ZonBalance = 1000000,
                    ZeniBalance = 50000,
                    TicketBalance = 5,
                    LuckyWheelTurns = 3,
                };
                accounts.Add(a);
                return a;
            }
        }

        public Account Find(string username)
        {
            lock (gate) return accounts.FirstOrDefault(a => a.Username == username);
        }

        public List<Account> All()
        {
            lock (gate) return accounts.ToList();
        }

        public Account Check(string username, string password)
        {
            lock (gate) return accounts.FirstOrDefault(a => a.Username == username && a.Password == password);
        }

        public string NewToken() { return Guid.NewGuid().ToString("N"); }

        public string OpenSession(Account a)
        {
            string token = NewToken();
            lock (gate) sessions[token] = a;
            return token;
        }

        public Account Session(string token)
        {
            if (token == null) return null;
            lock (gate) return sessions.TryGetValue(token, out Account a) ? a : null;
        }

        public void CloseSession(string token)
        {
            if (token == null) return;
            lock (gate) sessions.Remove(token);
        }

        /// <summary>Starts the OTP step: a six-digit code kept under a pending token.</summary>
        public string StartOtp(Account a, out string code)
        {
            code = Random.Next(0, 1000000).ToString("D6");
            string token = NewToken();
            lock (gate) pendingOtp[token] = (a, code);
            return token;
        }

        /// <summary>The account when the code is the one issued for the token; each code works once.</summary>
        public Account FinishOtp(string token, string code)
        {
            lock (gate)
            {
                if (token == null || !pendingOtp.TryGetValue(token, out var p) || p.code != code) return null;
                pendingOtp.Remove(token);
                return p.account;
            }
        }

        /// <summary>Runs a change to an account's balances under the lock.</summary>
        public T Change<T>(Account a, Func<Account, T> change)
        {
            lock (gate) return change(a);
        }
    }
}
