// Stand-in game backend: a small hub framework for the SignalR side. A hub is a ServerHub known by
// its name (case-insensitive, as in SignalR); an invoked method runs a handler or a public method
// of the hub with the JSON arguments bound to its parameters; pushes go to one connection, a
// group, an account or all of a hub's connections. SignalR.cs carries them over the wire.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>Names the hub that a ServerHub class serves; such classes in this assembly are registered at start.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>One client connection: its id, the session account it signed in with and the hubs it uses.</summary>
    public sealed class HubClient
    {
        private readonly object gate = new object();
        private readonly List<JObject> outbox = new List<JObject>();
        private TaskCompletionSource<bool> signal = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        private long cursor;

        internal HubClient(string id, string token, IEnumerable<string> hubs)
        {
            Id = id;
            Token = token;
            Hubs = hubs.ToList();
            LastSeen = DateTime.UtcNow;
        }

        public string Id { get; }
        internal string Token { get; }
        /// <summary>The hub names as the client spelled them.</summary>
        public IReadOnlyList<string> Hubs { get; }
        /// <summary>The account of the session cookie; null when the client is not signed in.</summary>
        public Account Account { get; internal set; }
        public string SessionToken { get; internal set; }
        internal volatile bool Dropped;
        internal volatile bool Gone;
        internal int Polling;
        internal DateTime LastSeen;

        internal string SpellingOf(string hub)
        {
            return Hubs.FirstOrDefault(h => string.Equals(h, hub, StringComparison.OrdinalIgnoreCase));
        }

        internal void Enqueue(JObject message)
        {
            lock (gate)
            {
                outbox.Add(message);
                signal.TrySetResult(true);
            }
        }

        internal void Wake()
        {
            lock (gate) signal.TrySetResult(true);
        }

        /// <summary>Waits until a message is queued, the client is dropped, or the time is up; then takes the queue.</summary>
        internal async Task<(string cursor, List<JObject> messages)> Take(TimeSpan wait, CancellationToken stop)
        {
            Task ready;
            lock (gate)
            {
                if (outbox.Count == 0 && !Dropped)
                {
                    signal.TrySetResult(true);
                    signal = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                }
                ready = signal.Task;
            }
            if (!ready.IsCompleted)
            {
                try { await Task.WhenAny(ready, Task.Delay(wait, stop)); }
                catch (OperationCanceledException) { }
            }
            lock (gate)
            {
                List<JObject> taken = outbox.ToList();
                outbox.Clear();
                if (taken.Count > 0) cursor++;
                return (cursor.ToString(), taken);
            }
        }

        internal string Cursor { get { lock (gate) return cursor.ToString(); } }
    }

    /// <summary>The call being handled: the hub, the calling connection with its account, and the arguments.</summary>
    public sealed class HubCall
    {
        internal HubCall(ServerHub hub, HubClient caller, Account account, string method, JArray arguments)
        {
            Hub = hub;
            Caller = caller;
            Account = account;
            Method = method;
            Arguments = arguments;
        }

        public ServerHub Hub { get; }
        public HubClient Caller { get; }
        public string ConnectionId { get { return Caller.Id; } }
        /// <summary>The account of the cookie sent with this call; null when not signed in.</summary>
        public Account Account { get; }
        public string Method { get; }
        public JArray Arguments { get; }

    }

    /// <summary>A hub of the stand-in. Methods are its public methods declared below ServerHub (a HubCall
    /// parameter receives the call, the other parameters take the arguments in order). A returned value is the call's result; a thrown exception is its error.</summary>
    public class ServerHub
    {
        private readonly Dictionary<string, HashSet<string>> groups = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);

        public string Name { get; internal set; }
        public StandInServer Server { get; internal set; }
        public HubHost Host { get; internal set; }

        /// <summary>Runs when a connection that uses this hub has connected.</summary>
        public virtual void OnConnected(HubClient client) { }

        /// <summary>Runs when a connection that used this hub is gone; its groups are already left.</summary>
        public virtual void OnDisconnected(HubClient client) { }

        /// <summary>The connections that use this hub.</summary>
        public IReadOnlyList<HubClient> Clients { get { return Host.ClientsOf(Name); } }

        public void AddToGroup(string connectionId, string group)
        {
            lock (groups)
            {
                if (!groups.TryGetValue(group, out HashSet<string> members)) groups[group] = members = new HashSet<string>();
                members.Add(connectionId);
            }
        }

        public void RemoveFromGroup(string connectionId, string group)
        {
            lock (groups)
                if (groups.TryGetValue(group, out HashSet<string> members) && members.Remove(connectionId) && members.Count == 0) groups.Remove(group);
        }

        public IReadOnlyList<string> GroupMembers(string group)
        {
            lock (groups) return groups.TryGetValue(group, out HashSet<string> members) ? members.ToList() : new List<string>();
        }

        internal void LeaveAll(string connectionId)
        {
            lock (groups)
                foreach (string g in groups.Keys.ToList()) RemoveFromGroup(connectionId, g);
        }

        /// <summary>Calls a client method on one connection.</summary>
        public void SendTo(string connectionId, string method, params object[] args)
        {
            Host.Push(Name, new[] { connectionId }, method, args);
        }

        public void SendToGroup(string group, string method, params object[] args)
        {
            Host.Push(Name, GroupMembers(group), method, args);
        }

        public void SendToAll(string method, params object[] args)
        {
            Host.Push(Name, Clients.Select(c => c.Id), method, args);
        }

        /// <summary>Calls a client method on every connection of this hub signed in as the account.</summary>
        public void SendToAccount(long accountId, string method, params object[] args)
        {
            Host.Push(Name, Clients.Where(c => c.Account != null && c.Account.AccountID == accountId).Select(c => c.Id), method, args);
        }

        /// <summary>The common notice to every connection of the hub: OnMessageServer(message, type).
        /// The message is a plain string or an object shaped as the client's MessageObj (Code, Prms, Content).</summary>
        public void MessageServer(object message, int type = 3)
        {
            SendToAll("OnMessageServer", message, type);
        }

        internal object Invoke(HubCall call)
        {
            MethodInfo method = HubMethods().FirstOrDefault(m => string.Equals(m.Name, call.Method, StringComparison.OrdinalIgnoreCase)
                && m.GetParameters().Count(p => p.ParameterType != typeof(HubCall)) == call.Arguments.Count);
            if (method == null) throw new MissingMethodException("'" + call.Method + "' method could not be resolved on hub '" + Name + "'.");
            var values = new List<object>();
            int next = 0;
            foreach (ParameterInfo p in method.GetParameters())
                values.Add(p.ParameterType == typeof(HubCall) ? call : call.Arguments[next++].ToObject(p.ParameterType));
            object result;
            try { result = method.Invoke(this, values.ToArray()); }
            catch (TargetInvocationException ex) when (ex.InnerException != null) { throw ex.InnerException; }
            if (result is Task task)
            {
                task.GetAwaiter().GetResult();
                PropertyInfo value = task.GetType().GetProperty("Result");
                return method.ReturnType.IsGenericType ? value?.GetValue(task) : null;
            }
            return result;
        }

        private IEnumerable<MethodInfo> HubMethods()
        {
            return GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => !m.IsSpecialName && typeof(ServerHub).IsAssignableFrom(m.DeclaringType) && m.DeclaringType != typeof(ServerHub)
                    && m.GetBaseDefinition().DeclaringType != typeof(ServerHub));
        }
    }

    /// <summary>The hubs and connections of one stand-in server.</summary>
    public sealed class HubHost
    {
        private readonly Dictionary<string, ServerHub> hubs = new Dictionary<string, ServerHub>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, HubClient> clients = new Dictionary<string, HubClient>(StringComparer.Ordinal);
        private readonly StandInServer server;

        internal HubHost(StandInServer server)
        {
            this.server = server;
            foreach (Type t in typeof(HubHost).Assembly.GetTypes())
            {
                var name = t.GetCustomAttribute<HubNameAttribute>();
                if (name != null && typeof(ServerHub).IsAssignableFrom(t) && !t.IsAbstract)
                    Register(name.Name, (ServerHub)Activator.CreateInstance(t, true));
            }
        }

        /// <summary>Registers a hub under a name, replacing any hub of that name, and returns it.</summary>
        public T Register<T>(string name, T hub) where T : ServerHub
        {
            hub.Name = name;
            hub.Server = server;
            hub.Host = this;
            lock (hubs) hubs[name] = hub;
            return hub;
        }

        public ServerHub Find(string name)
        {
            lock (hubs) return hubs.TryGetValue(name, out ServerHub hub) ? hub : null;
        }

        public IReadOnlyList<HubClient> Clients { get { lock (clients) return clients.Values.ToList(); } }

        public HubClient Client(string connectionId)
        {
            lock (clients) return clients.TryGetValue(connectionId, out HubClient c) ? c : null;
        }

        internal IReadOnlyList<HubClient> ClientsOf(string hub)
        {
            lock (clients) return clients.Values.Where(c => !c.Gone && c.SpellingOf(hub) != null).ToList();
        }

        /// <summary>Ends a connection from the server's side, as a lost connection: its poll is refused, the
        /// client tries to reconnect and is refused, and closes when its disconnect timeout has passed.</summary>
        public void Drop(string connectionId)
        {
            HubClient c = Client(connectionId);
            if (c == null) return;
            c.Dropped = true;
            c.Wake();
        }

        internal void Push(string hub, IEnumerable<string> connectionIds, string method, object[] args)
        {
            var arguments = new JArray((args ?? new object[0]).Select(a => a == null ? JValue.CreateNull() : JToken.FromObject(a)));
            foreach (string id in connectionIds.Distinct().ToList())
            {
                HubClient c = Client(id);
                string spelling = c?.SpellingOf(hub);
                if (spelling == null || c.Gone) continue;
                c.Enqueue(new JObject { ["H"] = spelling, ["M"] = method, ["A"] = arguments.DeepClone() });
            }
        }

        internal HubClient Open(IEnumerable<string> hubNames, string sessionToken)
        {
            List<string> names = hubNames.ToList();
            foreach (string n in names)
                if (Find(n) == null) throw new KeyNotFoundException("'" + n + "' Hub could not be resolved.");
            var c = new HubClient(Guid.NewGuid().ToString("D"), Guid.NewGuid().ToString("N"), names)
            {
                SessionToken = sessionToken,
                Account = server.Bank.Session(sessionToken),
            };
            lock (clients) clients[c.Id] = c;
            return c;
        }

        internal HubClient ByToken(string token)
        {
            if (token == null) return null;
            lock (clients) return clients.Values.FirstOrDefault(c => c.Token == token && !c.Gone);
        }

        internal void Connected(HubClient c)
        {
            foreach (string n in c.Hubs)
            {
                try { Find(n)?.OnConnected(c); }
                catch (Exception ex) { server.Report("hub " + n + " OnConnected: " + ex.Message); }
            }
        }

        internal void Close(HubClient c)
        {
            lock (clients)
            {
                if (c.Gone) return;
                c.Gone = true;
                clients.Remove(c.Id);
            }
            c.Wake();
            foreach (string n in c.Hubs)
            {
                ServerHub hub = Find(n);
                if (hub == null) continue;
                hub.LeaveAll(c.Id);
                try { hub.OnDisconnected(c); }
                catch (Exception ex) { server.Report("hub " + n + " OnDisconnected: " + ex.Message); }
            }
        }

        /// <summary>Closes the connections that have not polled within the timeout.</summary>
        internal void Sweep(TimeSpan timeout)
        {
            DateTime limit = DateTime.UtcNow - timeout;
            foreach (HubClient c in Clients)
                if (Volatile.Read(ref c.Polling) == 0 && c.LastSeen < limit) Close(c);
        }
    }
}
