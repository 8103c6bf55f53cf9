// Stand-in for the Niconico Live servers (API and message servers), used only for local runs and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace NicoLiveServer
{
    public sealed partial class Server
    {
        /// <summary>A 16x16 PNG served as every community icon.</summary>
        static readonly byte[] IconPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x10, 0x00, 0x00, 0x00, 0x10, 0x08, 0x02, 0x00, 0x00, 0x00, 0x90, 0x91, 0x68,
            0x36, 0x00, 0x00, 0x00, 0x16, 0x49, 0x44, 0x41, 0x54, 0x78, 0xDA, 0x63, 0x30, 0x98, 0xF0, 0x80,
            0x24, 0xC4, 0x30, 0xAA, 0x61, 0x54, 0xC3, 0xF0, 0xD5, 0x00, 0x00, 0x78, 0x54, 0xA0, 0x10, 0x18,
            0xCB, 0x8E, 0x58, 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44, 0xAE, 0x42, 0x60, 0x82,
        };

        void HttpLoop()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = http.GetContext(); }
                catch (Exception) { return; }  // closed by Stop()
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            try
            {
                lock (sync) Route(context.Request, context.Response);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("http: " + ex);
                try { context.Response.StatusCode = 500; } catch (Exception) { }
            }
            finally
            {
                try { context.Response.Close(); } catch (Exception) { }
            }
        }

        void Route(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            var query = ParseQuery(request.Url.Query.TrimStart('?'));
            if (path == "/login")
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                Login(ParseQuery(body), response);
                return;
            }

            Account account = null;
            string session = SessionCookie(request);
            if (session != null) sessions.TryGetValue(session, out account);

            if (path == "/api/getplayerstatus") { PlayerStatus(account, Get(query, "v"), response); return; }
            if (path == "/api/heartbeat") { HeartBeat(account, Get(query, "v"), response); return; }
            if (account == null) { response.StatusCode = 403; return; }

            if (path == "/") Text(response, "ok");
            else if (path == "/api/getpostkey") Text(response, "postkey=" + IssueKey(postKeys, Get(query, "thread")));
            else if (path == "/api/getwaybackkey") Text(response, "waybackkey=" + IssueKey(waybackKeys, Get(query, "thread")));
            else if (path == "/api/configurengword") NgWords(Get(query, "mode"), Get(query, "video"), response);
            else if (path.StartsWith("/api/broadcast/")) OwnerComment(account, path.Substring("/api/broadcast/".Length), query, response);
            else if (path.StartsWith("/community/") && path.EndsWith(".jpg")) CommunityIcon(path.Substring(11, path.Length - 15), response);
            else if (path.StartsWith("/community/")) CommunityPage(path.Substring(11), response);
            else if (path.StartsWith("/user/")) UserPage(path.Substring(6), response);
            else response.StatusCode = 404;
        }

        void Login(Dictionary<string, string> form, HttpListenerResponse response)
        {
            var account = accounts.FirstOrDefault(a => a.Mail == Get(form, "mail_tel") && a.Password == Get(form, "password"));
            if (account == null) { response.StatusCode = 403; return; }
            string token = NewToken();
            sessions[token] = account;
            response.StatusCode = 302;
            response.AddHeader("Location", "/");
            response.AddHeader("Set-Cookie", "user_session=" + token + "; Path=/");
        }

        void PlayerStatus(Account account, string lv, HttpListenerResponse response)
        {
            Broadcast b = FindBroadcast(lv);
            string error = account == null ? "notlogin" : b == null ? "notfound" : b.Closed ? "closed" : null;
            if (error != null) { XmlReply(response, Fail("getplayerstatus", error)); return; }

            users.TryGetValue(b.Owner, out var ownerName);
            // Here provider_type is always community, and archive and is_product_stream are always
            // 0, whereas the live service sets them per broadcast. Every viewer is also given the
            // arena thread (Rooms[0]) and never a standing room, unlike the live service once the
            // arena is full.
            var status = new XElement("getplayerstatus", new XAttribute("status", "ok"), new XAttribute("time", Now()),
                new XElement("stream",
                    new XElement("id", "lv" + b.Number),
                    new XElement("title", b.Title),
                    new XElement("default_community", b.Community),
                    new XElement("provider_type", "community"),
                    new XElement("owner_id", b.Owner),
                    new XElement("owner_name", ownerName ?? ""),
                    new XElement("is_owner", account.UserId == b.Owner ? 1 : 0),
                    new XElement("start_time", b.StartTime),
                    new XElement("archive", 0),
                    new XElement("is_product_stream", 0),
                    new XElement("is_member_only", b.MemberOnly ? 1 : 0)),
                new XElement("user",
                    new XElement("user_id", account.UserId),
                    new XElement("nickname", account.Nickname),
                    new XElement("is_premium", account.Premium ? 1 : 0),
                    new XElement("room_label", b.Community)),
                new XElement("ms",
                    new XElement("addr", MessageServerAddr),
                    new XElement("port", b.Port),
                    new XElement("thread", b.Rooms[0].Thread)));
            XmlReply(response, status);
        }

        void HeartBeat(Account account, string lv, HttpListenerResponse response)
        {
            Broadcast b = FindBroadcast(lv);
            string error = account == null ? "notlogin" : b == null ? "notfound" : b.Closed ? "closed" : null;
            if (error != null) { XmlReply(response, Fail("heartbeat", error)); return; }
            XmlReply(response, new XElement("heartbeat", new XAttribute("status", "ok"),
                new XElement("watchCount", b.Rooms.Sum(r => r.Clients.Count)),
                new XElement("commentCount", b.Rooms[0].Chats.Count)));
        }

        string IssueKey(HashSet<string> keys, string thread)
        {
            if (!int.TryParse(thread, out int n) || !rooms.ContainsKey(n)) return "";
            string key = NewToken();
            keys.Add(n + ":" + key);
            return key;
        }

        void NgWords(string mode, string lv, HttpListenerResponse response)
        {
            Broadcast b = FindBroadcast(lv);
            if (mode != "get" || b == null) { XmlReply(response, Fail("response_ngword", "notfound")); return; }
            XmlReply(response, new XElement("response_ngword", new XAttribute("status", "ok"),
                b.NgWords.Select(w => new XElement("ngclient",
                    new XElement("type", "word"), new XElement("source", w), new XElement("register_time", b.StartTime)))));
        }

        /// <summary>/api/broadcast/lvN?body=…&amp;mail=…&amp;name=… : the owner's comment, premium 3.</summary>
        void OwnerComment(Account account, string lv, Dictionary<string, string> query, HttpListenerResponse response)
        {
            Broadcast b = FindBroadcast(lv);
            string body = Get(query, "body");
            if (b == null || b.Closed || account.UserId != b.Owner || string.IsNullOrEmpty(body))
            {
                Text(response, "status=error");
                return;
            }
            AddChat(b.Rooms[0], b.Owner, Get(query, "mail") ?? "", 3, body);
            Text(response, "status=ok");
        }

        void CommunityPage(string id, HttpListenerResponse response)
        {
            if (!communities.TryGetValue(id, out var c)) { response.StatusCode = 404; return; }
            string title = HtmlEscape(c.Title);
            Html(response, "<html><head><title>" + title + "</title></head><body>"
                + "<h1 id=\"community_name\">" + title + "</h1>"
                + "<span id=\"community_level\">" + c.Level + "</span>"
                + "<span id=\"community_member\">" + c.Members + "</span>"
                + "<span id=\"community_max_member\">" + c.MaxMembers + "</span>"
                + "<span id=\"community_founded\">" + HtmlEscape(c.Founded) + "</span>"
                + "<img id=\"community_icon\" src=\"/community/" + HtmlEscape(c.Id) + ".jpg\"/>"
                + "<span id=\"community_owner\">" + HtmlEscape(c.Owner) + "</span>"
                + "</body></html>");
        }

        /// <summary>
        /// Every known community gets this same PNG here, while on the live site each community
        /// shows its own icon. The path keeps the .jpg name, but the reply is sent as image/png.
        /// </summary>
        void CommunityIcon(string id, HttpListenerResponse response)
        {
            if (!communities.ContainsKey(id)) { response.StatusCode = 404; return; }
            Reply(response, "image/png", IconPng);
        }

        void UserPage(string id, HttpListenerResponse response)
        {
            if (!users.TryGetValue(id, out var nickname)) { response.StatusCode = 404; return; }
            string nick = HtmlEscape(nickname);
            Html(response, "<html><head><title>" + nick + "</title></head><body>"
                + "<span id=\"user_nickname\">" + nick + "</span>"
                + "<span id=\"user_id\">" + HtmlEscape(id) + "</span>"
                + "</body></html>");
        }

        // ---- small HTTP helpers ----

        static XElement Fail(string name, string code) =>
            new XElement(name, new XAttribute("status", "fail"), new XAttribute("time", Now()),
                new XElement("error", new XElement("code", code)));

        static void XmlReply(HttpListenerResponse response, XElement e) =>
            Reply(response, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Xml(e)));

        static void Text(HttpListenerResponse response, string text) =>
            Reply(response, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));

        static void Html(HttpListenerResponse response, string html) =>
            Reply(response, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));

        static void Reply(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        static string Get(Dictionary<string, string> values, string name) =>
            values.TryGetValue(name, out var v) ? v : null;

        /// <summary>Parses "a=1&amp;b=%E3%81%82+x" (query string or form body) as UTF-8.</summary>
        static Dictionary<string, string> ParseQuery(string s)
        {
            var values = new Dictionary<string, string>();
            foreach (var pair in s.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                values[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return values;
        }

        static string HtmlEscape(string s) =>
            s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        static string SessionCookie(HttpListenerRequest request)
        {
            foreach (var part in (request.Headers["Cookie"] ?? "").Split(';'))
            {
                string p = part.Trim();
                if (p.StartsWith("user_session=")) return p.Substring("user_session=".Length);
            }
            return null;
        }
    }
}
