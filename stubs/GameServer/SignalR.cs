// Stand-in game backend: the SignalR side. Answers the classic ASP.NET SignalR 2 endpoints that
// the Microsoft.AspNet.SignalR.Client 2.4.2 client uses over long polling (negotiate, connect,
// start, poll, reconnect, send, abort, ping) under /<hub address>/HUB_PATH, and hands each hub
// call to the hubs of HubHost.cs. The session cookie sent with a request names the account.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public partial class StandInServer
    {
        /// <summary>How long a poll is held open when there is nothing to send.</summary>
        private static readonly TimeSpan PollHold = TimeSpan.FromSeconds(10);
        /// <summary>How long a client may go without polling (or trying to reconnect) before it is gone.</summary>
        private static readonly TimeSpan DisconnectTimeout = TimeSpan.FromSeconds(10);

        private HubHost hubs;
        private Timer hubSweep;

        /// <summary>The hubs and their connections: register hubs, push to clients.</summary>
        public HubHost Hubs
        {
            get { return LazyInitializer.EnsureInitialized(ref hubs, () => new HubHost(this)); }
        }

        partial void MapSignalR(WebApplication web)
        {
            HubHost host = Hubs;
            CancellationToken stopping = web.Lifetime.ApplicationStopping;
            hubSweep = new Timer(_ => host.Sweep(DisconnectTimeout), null, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(2));
            stopping.Register(() => hubSweep.Dispose());

            web.Map("/{hubUrl}/HUB_PATH/{action}", async ctx =>
            {
                try { await Answer(ctx, host, stopping); }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    Report("SignalR " + ctx.Request.Path + ": " + ex);
                    if (!ctx.Response.HasStarted) ctx.Response.StatusCode = 500;
                }
            });
        }

        private async Task Answer(HttpContext ctx, HubHost host, CancellationToken stopping)
        {
            string action = ((string)ctx.Request.RouteValues["action"] ?? "").ToLowerInvariant();
            switch (action)
            {
                case "negotiate": await Negotiate(ctx, host); return;
                case "ping": await Write(ctx, new JObject { ["Response"] = "pong" }); return;
            }
            HubClient client = host.ByToken(ctx.Request.Query["connectionToken"]);
            if (client == null)
            {
                // A connection this server does not know (dropped, timed out or from before a
                // restart) is refused: the client tries to reconnect, then closes.
                ctx.Response.StatusCode = 403;
                return;
            }
            client.LastSeen = DateTime.UtcNow;
            switch (action)
            {
                case "connect":
                    // Only long polling is served, and any other transport gets 400; a classic
                    // SignalR server also accepts webSockets, serverSentEvents and foreverFrame.
                    if (ctx.Request.Query["transport"] != "longPolling") { ctx.Response.StatusCode = 400; return; }
                    host.Connected(client);
                    await Write(ctx, new JObject { ["C"] = client.Cursor, ["S"] = 1, ["M"] = new JArray() });
                    return;
                case "start":
                    await Write(ctx, new JObject { ["Response"] = "started" });
                    return;
                case "poll":
                case "reconnect":
                    await Poll(ctx, host, client, stopping);
                    return;
                case "send":
                    await Send(ctx, host, client);
                    return;
                case "abort":
                    host.Close(client);
                    return;
                default:
                    ctx.Response.StatusCode = 404;
                    return;
            }
        }

        private async Task Negotiate(HttpContext ctx, HubHost host)
        {
            var names = new List<string>();
            string data = ctx.Request.Query["connectionData"];
            if (!string.IsNullOrEmpty(data))
                foreach (JObject hub in JArray.Parse(data).OfType<JObject>())
                    names.Add((string)hub.GetValue("name", StringComparison.OrdinalIgnoreCase));
            HubClient client;
            try { client = host.Open(names, SessionToken(ctx)); }
            catch (KeyNotFoundException ex)
            {
                ctx.Response.StatusCode = 500;
                await ctx.Response.WriteAsync(ex.Message);
                return;
            }
            string basePath = ctx.Request.Path.Value.Substring(0, ctx.Request.Path.Value.Length - "/negotiate".Length);
            await Write(ctx, new JObject
            {
                ["Url"] = basePath,
                ["ConnectionToken"] = client.Token,
                ["ConnectionId"] = client.Id,
                ["KeepAliveTimeout"] = 20.0,
                ["DisconnectTimeout"] = DisconnectTimeout.TotalSeconds,
                ["ConnectionTimeout"] = 110.0,
                ["TryWebSockets"] = false,
                ["ProtocolVersion"] = (string)ctx.Request.Query["clientProtocol"] ?? "1.5",
                ["TransportConnectTimeout"] = 5.0,
                ["LongPollDelay"] = 0.0,
            });
        }

        private static async Task Poll(HttpContext ctx, HubHost host, HubClient client, CancellationToken stopping)
        {
            Interlocked.Increment(ref client.Polling);
            (string cursor, List<JObject> messages) taken;
            try
            {
                // A poll here ends after at most PollHold (10 seconds) even when there is nothing
                // to send, while a classic SignalR server holds a long poll for up to its
                // ConnectionTimeout, 110 seconds by default.
                using (var cts = CancellationTokenSource.CreateLinkedTokenSource(stopping, ctx.RequestAborted))
                    taken = await client.Take(PollHold, cts.Token);
            }
            finally
            {
                client.LastSeen = DateTime.UtcNow;
                Interlocked.Decrement(ref client.Polling);
            }
            if (client.Dropped)
            {
                host.Close(client);
                ctx.Response.StatusCode = 403;
                return;
            }
            var reply = new JObject { ["C"] = taken.cursor, ["M"] = new JArray(taken.messages) };
            if (!ctx.RequestAborted.IsCancellationRequested) await Write(ctx, reply);
        }

        /// <summary>A hub call {"H": hub, "M": method, "A": args, "I": id}; the reply carries its result or error.</summary>
        private async Task Send(HttpContext ctx, HubHost host, HubClient client)
        {
            // The body is form-encoded (data=...), sent without a Content-Type.
            string body;
            using (var reader = new System.IO.StreamReader(ctx.Request.Body, System.Text.Encoding.UTF8))
                body = await reader.ReadToEndAsync();
            JObject call = JObject.Parse((string)Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(body)["data"]);
            string id = (string)call["I"];
            ServerHub hub = host.Find((string)call["H"] ?? "");
            var reply = new JObject { ["I"] = id };
            string token = SessionToken(ctx);
            if (token != null)
            {
                client.SessionToken = token;
                client.Account = Bank.Session(token);
            }
            try
            {
                if (hub == null || client.SpellingOf(hub.Name) == null) throw new InvalidOperationException("'" + (string)call["H"] + "' Hub could not be resolved.");
                var hubCall = new HubCall(hub, client, client.Account, (string)call["M"], call["A"] as JArray ?? new JArray());
                object result = await Task.Run(() => hub.Invoke(hubCall));
                reply["R"] = result == null ? JValue.CreateNull() : JToken.FromObject(result);
            }
            catch (Exception ex)
            {
                Report("hub " + (string)call["H"] + "." + (string)call["M"] + ": " + ex.Message);
                // The message of every exception goes back to the client. A classic SignalR server
                // does this only for a HubException or when detailed errors are on; otherwise it
                // sends a general error that names the hub method.
                reply["E"] = ex.Message;
            }
            await Write(ctx, reply);
        }
    }
}
