// Stand-in for the Niconico Live servers (API and message servers), used only for local runs and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace NicoLiveServer
{
    sealed class Account
    {
        public string Mail, Password, UserId, Nickname;
        public bool Premium;
    }

    sealed class Community
    {
        public string Id, Title, Founded, Owner;
        public int Level, Members, MaxMembers;
    }

    sealed class Chat
    {
        public int No, Premium, Score;
        public long Vpos, Date;
        public string Mail, UserId, Text, Locale = "jp";
    }

    /// <summary>One comment thread: the arena (offset 0) or Standing A–E (offsets 1–5).</summary>
    sealed class Room
    {
        public int Thread;
        public Broadcast Broadcast;
        public readonly List<Chat> Chats = new List<Chat>();
        public readonly List<Client> Clients = new List<Client>();
        public readonly Dictionary<string, string> LastText = new Dictionary<string, string>();
    }

    sealed class Broadcast
    {
        public int Number, Port;
        public string Title, Community, Owner;
        public bool MemberOnly, Closed;
        public long StartTime;
        public List<string> NgWords = new List<string>();
        public Room[] Rooms = new Room[6];
    }

    /// <summary>A stand-in for live.nicovideo.jp's API and the msgNNN message servers.</summary>
    public sealed partial class Server
    {
        public const int FirstMessagePort = 2805;
        public const int MessagePortCount = 10;
        /// <summary>
        /// The live message-server host name is handed to clients, but the listeners bind only to
        /// 127.0.0.1. Local runs therefore need that name to resolve to loopback.
        /// </summary>
        public const string MessageServerAddr = "msg101.live.nicovideo.jp";
        const string InputUserId = "9000000";

        readonly object sync = new object();
        readonly int httpPort;
        readonly List<Account> accounts = new List<Account>();
        readonly Dictionary<string, string> users = new Dictionary<string, string>();
        readonly Dictionary<string, Community> communities = new Dictionary<string, Community>();
        readonly Dictionary<int, Broadcast> broadcasts = new Dictionary<int, Broadcast>();
        readonly Dictionary<int, Room> rooms = new Dictionary<int, Room>();
        readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        readonly HashSet<string> postKeys = new HashSet<string>();     // "thread:key"
        readonly HashSet<string> waybackKeys = new HashSet<string>();  // "thread:key"

        HttpListener http;
        readonly List<TcpListener> tcpListeners = new List<TcpListener>();
        readonly List<Thread> loops = new List<Thread>();
        bool stopped;

        /// <summary>Loads data.xml; times in it are taken relative to now.</summary>
        public Server(string dataXmlPath, int httpPort = 8960)
        {
            this.httpPort = httpPort;
            long now = Now();
            var root = XDocument.Load(dataXmlPath).Root;
            foreach (var e in root.Elements("account"))
                accounts.Add(new Account
                {
                    Mail = (string)e.Attribute("mail"), Password = (string)e.Attribute("password"),
                    UserId = (string)e.Attribute("user_id"), Nickname = (string)e.Attribute("nickname"),
                    Premium = (string)e.Attribute("premium") == "1",
                });
            foreach (var e in root.Elements("user"))
                users[(string)e.Attribute("id")] = (string)e.Attribute("nickname");
            foreach (var e in root.Elements("community"))
            {
                var c = new Community
                {
                    Id = (string)e.Attribute("id"), Title = (string)e.Attribute("title"),
                    Level = (int)e.Attribute("level"), Members = (int)e.Attribute("members"),
                    MaxMembers = (int)e.Attribute("max_members"), Founded = (string)e.Attribute("founded"),
                    Owner = (string)e.Attribute("owner"),
                };
                communities[c.Id] = c;
            }
            foreach (var e in root.Elements("broadcast"))
            {
                var b = new Broadcast
                {
                    Number = (int)e.Attribute("lv"), Title = (string)e.Attribute("title"),
                    Community = (string)e.Attribute("community"), Owner = (string)e.Attribute("owner"),
                    MemberOnly = (string)e.Attribute("member_only") == "1",
                    StartTime = now + (long)e.Attribute("start_offset"),
                };
                b.Port = FirstMessagePort + (b.Number - 1) % MessagePortCount;
                b.NgWords.AddRange(e.Elements("ngword").Select(w => w.Value));
                int thread = (int)e.Attribute("thread");
                for (int i = 0; i < b.Rooms.Length; i++)
                    rooms[thread + i] = b.Rooms[i] = new Room { Thread = thread + i, Broadcast = b };
                foreach (var c in e.Elements("chat"))
                {
                    long date = now + (long)c.Attribute("offset");
                    b.Rooms[0].Chats.Add(new Chat
                    {
                        No = b.Rooms[0].Chats.Count + 1, Date = date, Vpos = (date - b.StartTime) * 100,
                        Mail = (string)c.Attribute("mail") ?? "", UserId = (string)c.Attribute("user_id"),
                        Premium = (int?)c.Attribute("premium") ?? 0, Score = (int?)c.Attribute("score") ?? 0,
                        Locale = (string)c.Attribute("locale") ?? "jp", Text = c.Value,
                    });
                }
                broadcasts[b.Number] = b;
            }
        }

        /// <summary>Opens HTTP on 127.0.0.1:httpPort and the message servers on 127.0.0.1:2805–2814.</summary>
        public void Start()
        {
            try
            {
                http = new HttpListener();
                http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
                http.Start();
                StartLoop(HttpLoop);
                for (int p = FirstMessagePort; p < FirstMessagePort + MessagePortCount; p++)
                {
                    var l = new TcpListener(IPAddress.Loopback, p);
                    l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    l.Start();
                    tcpListeners.Add(l);
                    StartLoop(() => AcceptLoop(l));
                }
            }
            catch
            {
                Stop();
                throw;
            }
        }

        /// <summary>Closes every listener and connection; the ports are free when it returns.</summary>
        public void Stop()
        {
            List<Client> open;
            lock (sync)
            {
                if (stopped) return;
                stopped = true;
                open = clients.ToList();
            }
            try { http?.Close(); } catch (ObjectDisposedException) { }
            foreach (var l in tcpListeners) l.Stop();
            foreach (var c in open) c.Tcp.Close();
            foreach (var t in loops) t.Join(5000);
        }

        /// <summary>
        /// One command, as typed on standard input: "lvN text", "lvN user_id text" (3+ words, 2nd all digits),
        /// "lvN/A text" … "lvN/E text" for Standing A–E, "end lvN".
        /// </summary>
        public void Input(string line)
        {
            var m = Regex.Match(line ?? "", @"^\s*(\S+)\s+(.*\S)\s*$");
            if (!m.Success) { Console.Error.WriteLine("input: not understood: " + line); return; }
            string target = m.Groups[1].Value, rest = m.Groups[2].Value;
            lock (sync)
            {
                if (target == "end")
                {
                    Broadcast ended = FindBroadcast(rest);
                    if (ended == null) { Console.Error.WriteLine("input: no broadcast " + rest); return; }
                    ended.Closed = true;
                    // Its message-server connections end too, as the viewer takes a lost connection
                    // plus a failing heartbeat for the end of a broadcast.
                    foreach (var r in ended.Rooms)
                        foreach (var c in r.Clients.ToList()) c.Tcp.Close();
                    Console.WriteLine("lv{0} ended", ended.Number);
                    return;
                }
                var t = Regex.Match(target, @"^(?:lv)?(\d+)(?:/([A-E]))?$");
                Broadcast b = t.Success ? FindBroadcast(t.Groups[1].Value) : null;
                if (b == null) { Console.Error.WriteLine("input: no broadcast " + target); return; }
                Room room = b.Rooms[t.Groups[2].Success ? t.Groups[2].Value[0] - 'A' + 1 : 0];
                string userId = InputUserId, text = rest;
                var u = Regex.Match(rest, @"^(\d+)\s+(.*)$");
                if (u.Success) { userId = u.Groups[1].Value; text = u.Groups[2].Value; }
                Chat chat = AddChat(room, userId, "", 0, text);
                Console.WriteLine("lv{0} thread {1} no {2}: {3}", b.Number, room.Thread, chat.No, text);
            }
        }

        // ---- shared helpers (callers hold sync) ----

        Broadcast FindBroadcast(string lv)
        {
            int n;
            if (lv == null) return null;
            if (lv.StartsWith("lv")) lv = lv.Substring(2);
            return int.TryParse(lv, out n) && broadcasts.TryGetValue(n, out var b) ? b : null;
        }

        /// <summary>Adds a comment with the next number and sends it to every client of the room.</summary>
        Chat AddChat(Room room, string userId, string mail, int premium, string text)
        {
            long ms = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var chat = new Chat
            {
                No = room.Chats.Count + 1, Date = ms / 1000, Vpos = (ms - room.Broadcast.StartTime * 1000) / 10,
                Mail = mail ?? "", UserId = userId, Premium = premium, Text = text,
            };
            room.Chats.Add(chat);
            string xml = ChatXml(room, chat);
            foreach (var c in room.Clients.ToList()) Send(c, xml);
            return chat;
        }

        static string ChatXml(Room room, Chat c)
        {
            var e = new XElement("chat",
                new XAttribute("thread", room.Thread), new XAttribute("no", c.No),
                new XAttribute("vpos", c.Vpos), new XAttribute("date", c.Date));
            if (c.Mail != "") e.Add(new XAttribute("mail", c.Mail));
            e.Add(new XAttribute("user_id", c.UserId));
            if (c.Premium != 0) e.Add(new XAttribute("premium", c.Premium));
            if (!IsDigits(c.UserId)) e.Add(new XAttribute("anonymity", 1));
            e.Add(new XAttribute("locale", c.Locale));
            if (c.Score != 0) e.Add(new XAttribute("score", c.Score));
            e.Add(c.Text);
            return Xml(e);
        }

        static string Xml(XElement e) => e.ToString(SaveOptions.DisableFormatting);

        static bool IsDigits(string s) => !string.IsNullOrEmpty(s) && s.All(ch => ch >= '0' && ch <= '9');

        static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        static string NewToken() => Guid.NewGuid().ToString("N");

        /// <summary>The id a 184 comment shows instead of the user's own: 27 characters, not all digits.</summary>
        static string AnonymousId(string userId, int thread)
        {
            using (var sha = SHA1.Create())
            {
                byte[] h = sha.ComputeHash(Encoding.UTF8.GetBytes(userId + ":" + thread));
                return Convert.ToBase64String(h).TrimEnd('=').Replace('+', 'x').Replace('/', 'y');
            }
        }

        void StartLoop(ThreadStart body)
        {
            var t = new Thread(body) { IsBackground = true };
            loops.Add(t);
            t.Start();
        }
    }
}
