// Stand-in game backend: the account screens' endpoints (history, profile, captcha, vault,
// inbox, gift codes, top-up prices), computed from the accounts kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>One balance change, as the history lists it. Tab 0 is play, 1 credit, 2 transfer.</summary>
    public class Transaction
    {
        public long TransID;
        public DateTime CreatedTime;
        public string ServiceName;
        public long ZonAmount;
        public long ZeniAmount;
        public long ZonBalance;
        public long ZeniBalance;
        public string Description;
        public int Type;
        public int Tab;
        public List<object> Cards;
    }

    public class Mail
    {
        public int Id;
        public string From;
        public string To;
        public string Subject;
        public string Body;
        public DateTime Created;
        public bool Read;
        public bool Gift;
    }

    public class Campaign
    {
        public int CampaignID;
        public string Owner;
        public long Value;
        public int Quantity;
        public bool Confirmed;
        public bool Cancelled;
        public Dictionary<string, bool> Codes = new Dictionary<string, bool>();
    }

    public partial class Account
    {
        public readonly List<Transaction> Transactions = new List<Transaction>();
        public readonly List<Mail> Inbox = new List<Mail>();
        public readonly List<Mail> Outbox = new List<Mail>();
        public long ZonStock;
        public long ZeniStock;
        public string DisplayName;
        public string Email;
        public string Address;
        public string Captcha;
        /// <summary>The transfer asked for and not yet confirmed.</summary>
        public (Account to, long amount, string reason)? Transfer;

        public int Unread() { return Inbox.Count(m => !m.Read); }
    }

    public partial class StandInServer
    {
        public const long WrongCaptcha = -101;
        public const long NotEnough = -102;
        public const long BadInput = -103;
        public const long NotFound = -104;
        public const int PageSize = 5;

        private int nextId = 100;
        private readonly List<Campaign> campaigns = new List<Campaign>();

        private int NextId() { return System.Threading.Interlocked.Increment(ref nextId); }

        /// <summary>Changes the balances and keeps the change in the account's history. Call under Bank.Change.</summary>
        public Transaction Record(Account a, string service, long zon, long zeni, int type, int tab, string description = null)
        {
            a.ZonBalance += zon;
            a.ZeniBalance += zeni;
            var t = new Transaction
            {
                TransID = NextId(), CreatedTime = DateTime.Now, ServiceName = service, ZonAmount = zon, ZeniAmount = zeni,
                ZonBalance = a.ZonBalance, ZeniBalance = a.ZeniBalance, Description = description ?? service, Type = type, Tab = tab,
            };
            a.Transactions.Insert(0, t);
            return t;
        }

        /// <summary>Opens an account: its first balance is a top-up by phone cards, and it gets two welcome mails.</summary>
        public Account OpenAccount(string username, string password, bool needOtp)
        {
            Account a = Bank.Add(username, password, needOtp);
            Bank.Change(a, x =>
            {
                long zon = x.ZonBalance, zeni = x.ZeniBalance;
                x.ZonBalance = x.ZeniBalance = 0;
                Transaction t = Record(x, "Nạp thẻ", zon, zeni, 1, 1);
                t.Cards = new List<object>();
                for (int i = 0; i < 2; i++)
                    t.Cards.Add(new { ProductID = 1, ProductName = "Thẻ 500.000", Value = zon / 2, Code = Bank.Random.Next(100000000, 999999999).ToString() + i, Serial = "SE" + t.TransID + i, Status = 1 });
                x.Inbox.Add(new Mail { Id = NextId(), From = "Hệ thống", To = x.Username, Subject = "Chào mừng", Body = "Chào mừng bạn đến với trò chơi.", Created = DateTime.Now });
                x.Inbox.Add(new Mail { Id = NextId(), From = "Hệ thống", To = x.Username, Subject = "Quà tặng", Body = "Bạn nhận được một phần quà.", Created = DateTime.Now, Gift = true });
                return 0;
            });
            return a;
        }

        private Account Caller(HttpContext ctx) { return Bank.Session(SessionToken(ctx)); }

        /// <summary>Maps a POST that needs a session; the handler gives code, message and data.</summary>
        private void MapPost(WebApplication web, string path, Func<Account, JObject, (long code, string message, object data)> handle)
        {
            web.MapPost(path, async ctx =>
            {
                Account a = Caller(ctx);
                if (a == null) { await Reply(ctx, NotLoggedIn, "Not logged in", null); return; }
                JObject body = await Body(ctx);
                var r = Bank.Change(a, x => handle(x, body));
                await Reply(ctx, r.code, r.message, r.data);
            });
        }

        private static bool CaptchaOk(Account a, JObject body)
        {
            bool ok = a.Captcha != null && (string)body["Captcha"] == a.Captcha;
            a.Captcha = null;
            return ok;
        }

        partial void MapAccountScreens(WebApplication web)
        {
            OpenAccount("demo", "123456", false);
            OpenAccount("vip", "123456", true);

            MapAccount(web, "/GetAccountHistory", (ctx, a) =>
            {
                int tab = int.Parse(ctx.Request.Query["type"]);
                int page = int.Parse(ctx.Request.Query["page"]), size = int.Parse(ctx.Request.Query["size"]);
                lock (a) return a.Transactions.Where(t => t.Tab == tab).Skip((page - 1) * size).Take(size).ToList();
            });
            MapAccount(web, "/GetCashOutDetail", (ctx, a) =>
            {
                long id = long.Parse(ctx.Request.Query["id"]);
                lock (a) return a.Transactions.FirstOrDefault(t => t.TransID == id)?.Cards ?? new List<object>();
            });
            foreach (string path in new[] { "/CaptchaIdAccount", "/CaptchaGiftCode", "/CaptchaProfile" })
            web.MapGet(path, async ctx =>
            {
                Account a = Caller(ctx);
                if (a == null) { await Reply(ctx, NotLoggedIn, "Not logged in", null); return; }
                string code = Bank.Random.Next(1000, 10000).ToString();
                Bank.Change(a, x => x.Captcha = code);
                Report("captcha for " + a.Username + ": " + code);
                ctx.Response.ContentType = "image/png";
                await ctx.Response.Body.WriteAsync(CaptchaImage(code));
            });
            MapPost(web, "/UpdateAvatar", (a, body) =>
            {
                a.AvatarID = (int)body["AvatarID"];
                return (Ok, null, a.AvatarID);
            });
            MapPost(web, "/UpdateAccount", (a, body) =>
            {
                a.DisplayName = (string)body["DisplayName"];
                a.Email = (string)body["Email"];
                a.Address = (string)body["Address"];
                return (Ok, null, new { a.DisplayName, a.Email, a.Address });
            });
            MapPost(web, "/ChangePassword", (a, body) =>
            {
                if (!CaptchaOk(a, body)) return (WrongCaptcha, "Sai mã xác nhận", null);
                if ((string)body["OldPassword"] != a.Password) return (WrongLogin, "Sai mật khẩu", null);
                if ((string)body["NewPassword"] != (string)body["ConfirmPassword"]) return (BadInput, "Mật khẩu không khớp", null);
                a.Password = (string)body["NewPassword"];
                return (Ok, null, null);
            });
            MapAccount(web, "/GetAccountStock", (ctx, a) => Stock(a));
            MapPost(web, "/ReserveBalance", (a, body) => Reserve(a, body, 1));
            MapPost(web, "/UnReserverBalance", (a, body) => Reserve(a, body, -1));

            MapAccount(web, "/GetInboxInfo", (ctx, a) =>
            {
                int page = int.Parse(ctx.Request.Query["page"]);
                lock (a) return new { current = page, total = (a.Inbox.Count + PageSize - 1) / PageSize, unread = a.Unread(), pages = a.Inbox.Skip((page - 1) * PageSize).Take(PageSize).Select(m => InboxRow(a, m)).ToList() };
            });
            MapAccount(web, "/GetOutInfo", (ctx, a) =>
            {
                int page = int.Parse(ctx.Request.Query["page"]);
                lock (a) return new { current = page, total = (a.Outbox.Count + PageSize - 1) / PageSize, pages = a.Outbox.Skip((page - 1) * PageSize).Take(PageSize).Select(m => new { OutboxID = m.Id, a.AccountID, a.Username, m.From, m.To, m.Subject, m.Body, CreatedDate = m.Created.ToString("s") }).ToList() };
            });
            MapPost(web, "/UpdateInboxStatus", (a, body) =>
            {
                Mail m = a.Inbox.FirstOrDefault(x => x.Id == (int)body["InboxID"]);
                if (m == null) return (NotFound, "Không tìm thấy thư", null);
                m.Read = true;
                return (Ok, null, a.Unread());
            });
            MapPost(web, "/DeleteInboxMail", (a, body) => Delete(a.Inbox, (int)body["ID"]));
            MapPost(web, "/DeleteOutboxMail", (a, body) => Delete(a.Outbox, (int)body["ID"]));
            MapPost(web, "/SendEmail", (a, body) =>
            {
                Account to = Bank.Find((string)body["To"]);
                if (to == null) return (NotFound, "Tài khoản nhận không tồn tại", null);
                var mail = new Mail { Id = NextId(), From = a.Username, To = to.Username, Subject = (string)body["Subject"], Body = (string)body["Body"], Created = DateTime.Now };
                a.Outbox.Insert(0, mail);
                lock (to) to.Inbox.Insert(0, new Mail { Id = NextId(), From = mail.From, To = mail.To, Subject = mail.Subject, Body = mail.Body, Created = mail.Created });
                return (Ok, null, mail.Id);
            });

            MapPost(web, "/TransferAccount", (a, body) =>
            {
                Account to = Bank.Find((string)body["NickName"]);
                long amount = (long)body["Amount"];
                if (amount <= 0) return (BadInput, "Số tiền không hợp lệ", null);
                if (to == null || to == a) return (NotFound, "Tài khoản nhận không tồn tại", null);
                if (amount > a.ZonBalance) return (NotEnough, "Số dư không đủ", null);
                a.Transfer = (to, amount, (string)body["Reason"]);
                return (Ok, null, new { z = a.ZonBalance - amount });
            });
            MapPost(web, "/ConfirmTransferAccount", (a, body) =>
            {
                var t = a.Transfer;
                a.Transfer = null;
                if (t == null) return (NotFound, "Không có giao dịch chờ xác nhận", null);
                if (t.Value.amount > a.ZonBalance) return (NotEnough, "Số dư không đủ", null);
                Record(a, "Chuyển khoản", -t.Value.amount, 0, 4, 2, "Chuyển cho " + t.Value.to.Username + ": " + t.Value.reason);
                Record(t.Value.to, "Chuyển khoản", t.Value.amount, 0, 4, 2, "Nhận từ " + a.Username + ": " + t.Value.reason);
                return (Ok, null, new { a.ZonBalance, a.ZeniBalance, t.Value.to.AccountID, t.Value.to.Username, Nickname = t.Value.to.Username, ResponseStatus = Ok });
            });
            MapPost(web, "/UseGiftCode", (a, body) =>
            {
                string code = (string)body["GiftCode"];
                Campaign c;
                lock (campaigns) c = campaigns.FirstOrDefault(x => x.Confirmed && !x.Cancelled && x.Codes.TryGetValue(code ?? "", out bool used) && !used);
                if (c == null) return (NotFound, null, new { ResponseStatus = NotFound, TextRessponse = "Mã quà tặng không hợp lệ hoặc đã được sử dụng" });
                lock (campaigns) c.Codes[code] = true;
                Record(a, "Gift code", c.Value, 0, 11, 1, code);
                return (Ok, null, new { GiftZon = c.Value, ResponseStatus = Ok, TextRessponse = "Bạn nhận được " + c.Value + " Zon" });
            });
            MapPost(web, "/CreateCampaign", (a, body) =>
            {
                long value = (long)body["Value"];
                int quantity = (int)body["Quantity"];
                if (value <= 0 || quantity <= 0) return (BadInput, "Giá trị không hợp lệ", null);
                var c = new Campaign { CampaignID = NextId(), Owner = a.Username, Value = value, Quantity = quantity };
                lock (campaigns) campaigns.Add(c);
                return (Ok, null, CampaignRow(c));
            });
            MapPost(web, "/ConfirmCreateCampaign", (a, body) =>
            {
                Campaign c = OwnCampaign(a, (int)body["CampaignID"]);
                if (c == null || c.Confirmed) return (NotFound, "Không tìm thấy chiến dịch", null);
                if (a.ZonBalance < c.Value * c.Quantity) return (NotEnough, "Số dư không đủ", null);
                Record(a, "Tạo gift code", -c.Value * c.Quantity, 0, 11, 1, "#" + c.CampaignID);
                lock (campaigns)
                {
                    for (int i = 0; i < c.Quantity; i++) c.Codes[Bank.Random.Next(0x100000, 0xFFFFFF).ToString("X6")] = false;
                    c.Confirmed = true;
                }
                return (Ok, null, CampaignRow(c));
            });
            MapPost(web, "/CancelGiftCode", (a, body) =>
            {
                Campaign c = OwnCampaign(a, (int)body["CampaignID"]);
                if (c == null || !c.Confirmed || c.Cancelled) return (NotFound, "Không tìm thấy chiến dịch", null);
                int unused;
                lock (campaigns) { unused = c.Codes.Count(x => !x.Value); c.Cancelled = true; }
                Record(a, "Hủy gift code", c.Value * unused, 0, 11, 1, "#" + c.CampaignID);
                return (Ok, null, CampaignRow(c));
            });
            MapAccount(web, "/GetCampaignsManager", (ctx, a) =>
            {
                lock (campaigns) return campaigns.Where(c => c.Owner == a.Username && c.Confirmed).Select(CampaignRow).ToList();
            });

            MapAccount(web, "/GetListTelco", (ctx, a) => new
            {
                ListTelco = new[] { new { telcoCodeField = "VTT", telcoNameField = "Viettel" }, new { telcoCodeField = "VMS", telcoNameField = "Mobifone" } },
                ListPrice = new long[] { 10000, 20000, 50000, 100000, 200000, 500000 }.Select(p => new { Amount = p, TelcoName = "Viettel", Promotion = 0f, Multiplier = 1f, MoneyType = 1, TotalMoney = p }).ToList(),
            });
        }

        private object Stock(Account a)
        {
            return new { a.AccountID, a.Username, a.ZonStock, a.ZeniStock, a.ZonBalance, a.ZeniBalance, ResponseStatus = Ok };
        }

        /// <summary>Moves an amount into the vault (direction 1) or out of it (-1).</summary>
        private (long, string, object) Reserve(Account a, JObject body, int direction)
        {
            if (!CaptchaOk(a, body)) return (WrongCaptcha, "Sai mã xác nhận", null);
            long amount = (long)body["Amount"];
            bool zeni = (int)body["Type"] == 2;
            long available = direction > 0 ? (zeni ? a.ZeniBalance : a.ZonBalance) : (zeni ? a.ZeniStock : a.ZonStock);
            if (amount <= 0) return (BadInput, "Số tiền không hợp lệ", null);
            if (amount > available) return (NotEnough, "Số dư không đủ", null);
            if (zeni) a.ZeniStock += direction * amount; else a.ZonStock += direction * amount;
            Record(a, direction > 0 ? "Khóa két" : "Mở két", zeni ? 0 : -direction * amount, zeni ? -direction * amount : 0, 9, 1);
            return (Ok, null, Stock(a));
        }

        private static (long, string, object) Delete(List<Mail> box, int id)
        {
            return box.RemoveAll(m => m.Id == id) > 0 ? (Ok, null, id) : (NotFound, "Không tìm thấy thư", null);
        }

        private static object InboxRow(Account a, Mail m)
        {
            return new { InboxID = m.Id, a.AccountID, a.Username, Type = 1, m.From, m.To, m.Subject, m.Body, Status = m.Read ? 1 : 0, AllowDelete = m.Gift, CreatedDate = m.Created.ToString("s") };
        }

        private Campaign OwnCampaign(Account a, int id)
        {
            lock (campaigns) return campaigns.FirstOrDefault(c => c.CampaignID == id && c.Owner == a.Username);
        }

        private static object CampaignRow(Campaign c)
        {
            return new { c.CampaignID, c.Value, c.Quantity, Used = c.Codes.Count(x => x.Value), c.Cancelled, Codes = c.Codes.Keys.ToList() };
        }

        /// <summary>A 1x1 PNG with the code in a text chunk; nothing draws, so the code is also reported.</summary>
        private static byte[] CaptchaImage(string code)
        {
            var png = new List<byte> { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            void Chunk(string type, byte[] data)
            {
                png.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(data.Length)));
                var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
                png.AddRange(body);
                png.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(Crc(body))));
            }
            Chunk("IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 0, 0, 0, 0 });
            Chunk("tEXt", System.Text.Encoding.ASCII.GetBytes("Captcha\0" + code));
            Chunk("IDAT", new byte[] { 0x78, 0x9C, 0x63, 0x60, 0x00, 0x00, 0x00, 0x02, 0x00, 0x01 });
            Chunk("IEND", new byte[0]);
            return png.ToArray();
        }

        private static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }
            return c ^ 0xFFFFFFFF;
        }
    }
}
