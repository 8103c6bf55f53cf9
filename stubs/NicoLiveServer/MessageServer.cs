// Stand-in for the Niconico Live servers (API and message servers), used only for local runs and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace NicoLiveServer
{
    /// <summary>One message-server connection; it receives the comments of the thread it asked for.</summary>
    sealed class Client
    {
        public TcpClient Tcp;
        public NetworkStream Stream;
        public Room Room;
    }

    public sealed partial class Server
    {
        readonly List<Client> clients = new List<Client>();

        void AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient tcp)
        {
            tcp.SendTimeout = 5000;
            var client = new Client { Tcp = tcp, Stream = tcp.GetStream() };
            lock (sync)
            {
                if (stopped) { tcp.Close(); return; }
                clients.Add(client);
            }
            try
            {
                var buffer = new byte[4096];
                var message = new MemoryStream();
                int n;
                while ((n = client.Stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        if (buffer[i] != 0) { message.WriteByte(buffer[i]); continue; }
                        Receive(client, Encoding.UTF8.GetString(message.ToArray()));
                        message.SetLength(0);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
            finally
            {
                Drop(client);
            }
        }

        void Receive(Client client, string text)
        {
            XElement e;
            try { e = XElement.Parse(text); }
            catch (System.Xml.XmlException) { return; }
            lock (sync)
            {
                if (e.Name == "thread") OnThread(client, e);
                else if (e.Name == "chat") OnChat(client, e);
            }
        }

        /// <summary>&lt;thread thread="N" res_from="-100" [when="unix" waybackkey="k"]/&gt;</summary>
        void OnThread(Client client, XElement e)
        {
            int thread = (int?)e.Attribute("thread") ?? 0;
            int resFrom = (int?)e.Attribute("res_from") ?? 0;
            long? when = (long?)e.Attribute("when");
            Room room;
            if (!rooms.TryGetValue(thread, out room)
                || when != null && !waybackKeys.Contains(thread + ":" + (string)e.Attribute("waybackkey")))
            {
                Send(client, Xml(new XElement("thread", new XAttribute("resultcode", 1),
                    new XAttribute("thread", thread), new XAttribute("server_time", Now()))));
                return;
            }
            client.Room?.Clients.Remove(client);
            client.Room = room;
            room.Clients.Add(client);

            Send(client, Xml(new XElement("thread", new XAttribute("resultcode", 0), new XAttribute("thread", thread),
                new XAttribute("last_res", room.Chats.Count), new XAttribute("ticket", "0x" + NewToken().Substring(0, 8)),
                new XAttribute("server_time", Now()))));
            if (resFrom >= 0) return;
            var pool = when == null ? room.Chats : room.Chats.Where(c => c.Date < when.Value).ToList();
            foreach (var chat in pool.Skip(Math.Max(0, pool.Count + resFrom)))
                Send(client, ChatXml(room, chat));
        }

        /// <summary>&lt;chat thread="N" ticket="t" vpos="cs" postkey="k" mail="…" user_id="…" premium="p"&gt;text&lt;/chat&gt;</summary>
        void OnChat(Client client, XElement e)
        {
            int thread = (int?)e.Attribute("thread") ?? 0;
            string userId = (string)e.Attribute("user_id") ?? "";
            string mail = (string)e.Attribute("mail") ?? "";
            string text = e.Value;
            Room room;
            int status;
            if (!rooms.TryGetValue(thread, out room)) status = 2;
            else if (text.Length > 1024) status = 8;
            else if (!postKeys.Contains(thread + ":" + (string)e.Attribute("postkey"))) status = 4;
            else if (room.LastText.TryGetValue(userId, out var last) && last == text) status = 1;
            else status = 0;

            var result = new XElement("chat_result", new XAttribute("thread", thread), new XAttribute("status", status));
            if (status != 0) { Send(client, Xml(result)); return; }

            room.LastText[userId] = text;
            bool anonymous = mail.Split(' ').Contains("184");
            int premium = (int?)e.Attribute("premium") ?? 0;
            int no = room.Chats.Count + 1;
            result.Add(new XAttribute("no", no));
            Send(client, Xml(result));
            AddChat(room, anonymous ? AnonymousId(userId, thread) : userId, mail, premium, text);
        }

        /// <summary>Writes one NUL-terminated message; a client that cannot take it is dropped.</summary>
        void Send(Client client, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml + "\0");
            try { client.Stream.Write(bytes, 0, bytes.Length); }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
                Drop(client);
            }
        }

        void Drop(Client client)
        {
            lock (sync)
            {
                client.Room?.Clients.Remove(client);
                client.Room = null;
                clients.Remove(client);
            }
            client.Tcp.Close();
        }
    }
}
