// Stand-in (plain) for the game's web server: answers the game's HTTP requests on 127.0.0.1 from what was posted, with the URLs, field names and markers read from Resources/GameBase.bytes; /photon is the online lobby (Lobby.cs).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Data.Sqlite;

static class Program
{
	static string[] S;
	static int[] I;
	static SqliteConnection Db;
	static string Version, Host;
	const string Region = "us";
	static readonly Dictionary<string, byte[]> Pics = new Dictionary<string, byte[]>();
	static readonly Dictionary<string, Func<NameValueCollection, string>> Routes = new Dictionary<string, Func<NameValueCollection, string>>();
	static readonly List<string> RankCols = new List<string>(), DayCols = new List<string>();
	static readonly DateTime Epoch = new DateTime(2016, 1, 1);
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	static int NextGid = 10001;
	const string PromoPath = "/app_db/promo/";

	static void Main(string[] args)
	{
		LoadBase();
		Version = Environment.GetEnvironmentVariable("GAME_VERSION") ?? "1.1.5";
		int port = 0;
		if (args.Length > 0) port = int.Parse(args[0]);
		else int.TryParse(Environment.GetEnvironmentVariable("PORT"), out port);
		if (port == 0)
		{
			TcpListener t = new TcpListener(IPAddress.Loopback, 0);
			t.Start(); port = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop();
		}
		OpenDb();
		Map();
		HttpListener l = new HttpListener();
		l.Prefixes.Add("http://127.0.0.1:" + port + "/");
		l.Start();
		Console.WriteLine("http://127.0.0.1:" + port);
		Console.Out.Flush();
		while (true)
		{
			HttpListenerContext c = l.GetContext();
			try { Handle(c); }
			catch (Exception e) { try { Send(c, 500, "text/plain", Encoding.UTF8.GetBytes("error " + e.Message)); } catch (Exception) { } }
		}
	}

	// ---- base values ----
	static void LoadBase()
	{
		string file = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory);
		if (file == null) { Console.Error.WriteLine("Resources/GameBase.bytes not found"); Environment.Exit(1); }
		foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
		{
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			string tag = line.Substring(0, eq), v = Unescape(line.Substring(eq + 1));
			if (tag == "TBV") I = Array.ConvertAll(v.Split('#'), int.Parse);
			if (tag == "TBT") S = Array.ConvertAll(v.Split('#'), x => Encoding.UTF8.GetString(Convert.FromBase64String(x)));
		}
		Uri u = new Uri(S[119]);
		Host = u.Scheme + "://" + u.Authority;
	}

	static string FindUp(string dir)
	{
		for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
		{
			string p = Path.Combine(d.FullName, "Resources", "GameBase.bytes");
			if (File.Exists(p)) return p;
		}
		return null;
	}

	static string Unescape(string v)
	{
		StringBuilder b = new StringBuilder();
		for (int i = 0; i < v.Length; i++)
		{
			if (v[i] == '\\' && i + 1 < v.Length)
			{
				char n = v[++i];
				b.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			else b.Append(v[i]);
		}
		return b.ToString();
	}

	// ---- database ----
	static void OpenDb()
	{
		for (int k = 25; k <= 57; k += 4)
		{
			foreach (int j in new[] { k, k + 1, k + 2 })
				foreach (Match m in Regex.Matches(S[j], @"([A-Za-z]\w*)="))
				{
					if (!RankCols.Contains(m.Groups[1].Value)) RankCols.Add(m.Groups[1].Value);
					if (j == k + 1) DayCols.Add(m.Groups[1].Value);
				}
		}
		Db = new SqliteConnection("Data Source=:memory:");
		Db.Open();
		StringBuilder cols = new StringBuilder();
		foreach (string c in RankCols)
			if (c != "nCarID") cols.Append(", " + c + " INTEGER NOT NULL DEFAULT 0");
		Exec("CREATE TABLE player (nGID TEXT PRIMARY KEY, sLogon TEXT, sPass TEXT, sName TEXT NOT NULL DEFAULT '', sEmail TEXT NOT NULL DEFAULT ''," +
			" sDevice TEXT NOT NULL DEFAULT '', sPType TEXT NOT NULL DEFAULT '', sPVer TEXT NOT NULL DEFAULT '', nPic INTEGER NOT NULL DEFAULT 0," +
			" nMod INTEGER NOT NULL DEFAULT 0, sRegion TEXT NOT NULL DEFAULT '', sFBID TEXT NOT NULL DEFAULT '', sTTID TEXT NOT NULL DEFAULT ''," +
			" sData TEXT NOT NULL DEFAULT '', sState TEXT NOT NULL DEFAULT 'Out', LastOnlineTime INTEGER NOT NULL DEFAULT 0," +
			" nNoAddCoins INTEGER NOT NULL DEFAULT 0, nEvFriend INTEGER NOT NULL DEFAULT 0, nCarID INTEGER NOT NULL DEFAULT 0," +
			" sToday TEXT NOT NULL DEFAULT ''" + cols + ")");
		Exec("CREATE TABLE friend (nID INTEGER PRIMARY KEY AUTOINCREMENT, sFrom TEXT, sTo TEXT, sFromName TEXT, sToName TEXT, sFromInfo TEXT," +
			" sToInfo TEXT, sFromRegion TEXT, sToRegion TEXT, nStatus INTEGER, nTime INTEGER)");
		Exec("CREATE TABLE chat (nID INTEGER PRIMARY KEY AUTOINCREMENT, sFrom TEXT, sTo TEXT, sFromName TEXT, sToName TEXT, sMsg TEXT, nTime INTEGER, nRead INTEGER DEFAULT 0)");
		Exec("CREATE TABLE achieve (nGID TEXT, sName TEXT, sRegion TEXT, nType0 INTEGER, nType1 INTEGER, nPass INTEGER, nTime INTEGER, PRIMARY KEY (nGID, nType0, nType1))");
		Exec("CREATE TABLE coins (sGID TEXT, sName TEXT, sPType TEXT, sItem TEXT, nTime INTEGER)");
	}

	static SqliteCommand Cmd(string sql, object[] p)
	{
		SqliteCommand c = Db.CreateCommand();
		c.CommandText = sql;
		for (int i = 0; i < p.Length; i++) c.Parameters.AddWithValue("@p" + i, p[i] ?? "");
		return c;
	}

	static int Exec(string sql, params object[] p) { using (SqliteCommand c = Cmd(sql, p)) return c.ExecuteNonQuery(); }

	static List<string[]> Query(string sql, out string[] names, params object[] p)
	{
		List<string[]> rows = new List<string[]>();
		using (SqliteCommand c = Cmd(sql, p))
		using (SqliteDataReader r = c.ExecuteReader())
		{
			names = new string[r.FieldCount];
			for (int i = 0; i < names.Length; i++) names[i] = r.GetName(i);
			while (r.Read())
			{
				string[] row = new string[r.FieldCount];
				for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), Inv);
				rows.Add(row);
			}
		}
		return rows;
	}

	static List<string[]> Query(string sql, params object[] p) { string[] n; return Query(sql, out n, p); }

	static string[] Player(string col, string val)
	{
		List<string[]> r = Query("SELECT nGID, sLogon, sPass, sName, sEmail, sRegion, nPic, nMod, sData, sState, LastOnlineTime, nNoAddCoins, sFBID, sTTID FROM player WHERE " + col + " = @p0", val);
		return r.Count > 0 ? r[0] : null;
	}

	static string NewPlayer(string logon, string pass, string name, string email, string device, string ptype, string pver, int pic, string fb, string tt)
	{
		string gid = (NextGid++).ToString(Inv);
		Exec("INSERT INTO player (nGID, sLogon, sPass, sName, sEmail, sDevice, sPType, sPVer, nPic, sRegion, sFBID, sTTID) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)",
			gid, logon, pass, name, email, device, ptype, pver, pic, Region, fb, tt);
		return gid;
	}

	// ---- time, hashes, replies ----
	static int Now => (int)(DateTime.Now - Epoch).TotalSeconds;
	static int SecOfDay => (int)DateTime.Now.TimeOfDay.TotalSeconds;
	static int YDay => (DateTime.Now.Date - Epoch).Days;
	static string Today => DateTime.Now.ToString("yyyy-MM-dd", Inv);

	static string H(string s)
	{
		byte[] h = SHA256.HashData(Encoding.ASCII.GetBytes(s));
		return Convert.ToHexString(h).ToLowerInvariant();
	}

	static bool Signed(NameValueCollection f, int field, string input) => f[S[field]] == H(input + S[8]);
	static string F(NameValueCollection f, int i) => f[S[i]] ?? "";
	static int N(NameValueCollection f, int i) { int n; int.TryParse(F(f, i), out n); return n; }
	static string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
	static string UnB64(string s) { try { return Encoding.UTF8.GetString(Convert.FromBase64String(s.Replace(' ', '+'))); } catch (FormatException) { return ""; } }
	static string X(string s) => (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

	static string Rec(params object[] kv)
	{
		StringBuilder b = new StringBuilder("<" + S[259] + ">");
		for (int i = 0; i + 1 < kv.Length; i += 2)
			b.Append("<" + kv[i] + ">" + X(Convert.ToString(kv[i + 1], Inv)) + "</" + kv[i] + ">");
		return b.Append("</" + S[259] + ">").ToString();
	}

	static string Wrap(string marker, string rows) => "<" + marker + ">" + rows + "</" + marker + ">";
	const string BadSign = "bad hash";

	static Dictionary<string, string> Progress(string data64)
	{
		Dictionary<string, string> d = new Dictionary<string, string>();
		string[] p = UnB64(data64).Split('#');
		foreach (string kv in p)
		{
			int u = kv.IndexOf('_');
			if (u > 0 && !d.ContainsKey(kv.Substring(0, u))) d[kv.Substring(0, u)] = kv.Substring(u + 1);
		}
		return d;
	}

	// ---- HTTP ----
	static void Handle(HttpListenerContext c)
	{
		string path = c.Request.Url.AbsolutePath;
		if (path == "/photon" && c.Request.IsWebSocketRequest) { Lobby.Accept(c); return; }
		string picPath = new Uri(S[119]).AbsolutePath;
		if (path.StartsWith(picPath, StringComparison.Ordinal))
		{
			byte[] png;
			if (Pics.TryGetValue(path.Substring(picPath.Length), out png)) Send(c, 200, "image/png", png);
			else Send(c, 404, "text/plain", Encoding.UTF8.GetBytes("none"));
			return;
		}
		if (path.StartsWith(PromoPath, StringComparison.Ordinal))
		{
			byte[] png;
			if (PromoPics.TryGetValue(path.Substring(PromoPath.Length), out png)) Send(c, 200, "image/png", png);
			else Send(c, 404, "text/plain", Encoding.UTF8.GetBytes("none"));
			return;
		}
		byte[] body;
		using (MemoryStream ms = new MemoryStream()) { c.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
		string reply;
		if (path == new Uri(S[118]).AbsolutePath) reply = Upload(c.Request.ContentType ?? "", body);
		else
		{
			Func<NameValueCollection, string> fn;
			if (!Routes.TryGetValue(path, out fn)) { Send(c, 404, "text/plain", Encoding.UTF8.GetBytes("none")); return; }
			reply = fn(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
		}
		Send(c, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(reply));
	}

	static void Send(HttpListenerContext c, int status, string type, byte[] data)
	{
		c.Response.StatusCode = status;
		c.Response.ContentType = type;
		c.Response.ContentLength64 = data.Length;
		c.Response.OutputStream.Write(data, 0, data.Length);
		c.Response.OutputStream.Close();
	}

	static void Map()
	{
		Routes[new Uri(S[96]).AbsolutePath] = f => Wrap(S[260], "1");
		Routes[new Uri(S[189]).AbsolutePath] = GameInit;
		Routes[new Uri(S[97]).AbsolutePath] = Register;
		Routes[new Uri(S[105]).AbsolutePath] = Login;
		Routes[new Uri(Host + "/app_db/game/createanonymous.php").AbsolutePath] = Anonymous;
		Routes[new Uri(S[117]).AbsolutePath] = RegUpdate;
		Routes[new Uri(S[192]).AbsolutePath] = Logout;
		Routes[new Uri(S[112]).AbsolutePath] = SaveData;
		Routes[new Uri(S[113]).AbsolutePath] = UpdateTime;
		Routes[new Uri(S[111]).AbsolutePath] = RankSubmit;
		Routes[new Uri(S[104]).AbsolutePath] = QueryPlayers;
		Routes[new Uri(S[102]).AbsolutePath] = AchieveUser;
		Routes[new Uri(S[103]).AbsolutePath] = AchieveFriends;
		Routes[new Uri(S[110]).AbsolutePath] = PostAchieve;
		Routes[new Uri(S[101]).AbsolutePath] = FriendsInfo;
		Routes[new Uri(S[109]).AbsolutePath] = FriendStart;
		Routes[new Uri(S[108]).AbsolutePath] = FriendEnd;
		Routes[new Uri(S[107]).AbsolutePath] = PostChat;
		Routes[new Uri(S[99]).AbsolutePath] = GetChat;
		Routes[new Uri(S[100]).AbsolutePath] = ChatUnread;
		Routes[new Uri(S[186]).AbsolutePath] = AddCoins;
		Routes[new Uri(S[241]).AbsolutePath] = VerifyPurchase;
		Routes[new Uri(S[98]).AbsolutePath] = f => Social(f, 151, "sFBID", S[272]);
		Routes[new Uri(S[116]).AbsolutePath] = f => Social(f, 63, "sTTID", S[274]);
		Routes[new Uri(S[185]).AbsolutePath] = Promo;
		foreach (string[] e in PromoList) PromoPics[e[5] + ".png"] = Png(64, 32, int.Parse(e[0]));
	}

	// ---- start-up and accounts ----
	static string GameInit(NameValueCollection f)
	{
		string input = F(f, 94) + F(f, 93) + F(f, 167) + F(f, 136) + F(f, 137) + F(f, 138) + F(f, 139) + F(f, 140) + F(f, 141) + F(f, 142) + F(f, 143);
		if (!Signed(f, 146, input)) return BadSign;
		return Wrap(S[266], Rec("P0", F(f, 167), "P1", Today, "P2", Version, "P3", Now));
	}

	static string Register(NameValueCollection f)
	{
		string logon64 = F(f, 157), pass64 = F(f, 166);
		if (!Signed(f, 153, logon64 + pass64)) return BadSign;
		string logon = UnB64(logon64);
		if (logon.Length == 0 || Player("sLogon", logon) != null) return Wrap(S[264], Rec("Pxy0", "Existing", "Pxy1", "", "Pxy2", ""));
		string gid = NewPlayer(logon, UnB64(pass64), UnB64(F(f, 149)), UnB64(F(f, 150)), UnB64(F(f, 66)), F(f, 167), F(f, 69), N(f, 154), "", "");
		return Wrap(S[264], Rec("Pxy0", "Done0", "Pxy1", gid, "Pxy2", Region));
	}

	static string Anonymous(NameValueCollection f)
	{
		string dev64 = F(f, 66);
		if (!Signed(f, 153, dev64)) return BadSign;
		string gid = NextGid.ToString(Inv), logon = "Guest" + gid;
		string pass = Convert.ToHexString(RandomNumberGenerator.GetBytes(4)).ToLowerInvariant();
		NewPlayer(logon, pass, logon, "", UnB64(dev64), F(f, 167), F(f, 69), 0, "", "");
		return Wrap("CREATEANON", Rec("Pxy0", "Done1", "Pxy1", logon, "Pxy2", pass));
	}

	static string Login(NameValueCollection f)
	{
		string logon64 = F(f, 157), pass64 = F(f, 166);
		if (!Signed(f, 153, logon64 + pass64)) return BadSign;
		string[] p = Player("sLogon", UnB64(logon64));
		if (p == null) return Wrap(S[268], "");
		if (p[2].Length == 0 || p[2] != UnB64(pass64)) return Wrap(S[269], "");
		int now = Now;
		string data = UnB64(p[8]);
		string rec = Rec("Pxy0", p[0], "Pxy1", B64(p[4]), "Pxy2", p[5], "Pxy3", B64(p[3]), "Pxy8", p[6], "Pxy9", now,
			"Pxy10", p[8], "Pxy11", H(data + S[8]), "Pxy12", p[7], "Pxy13", YDay, "Pxy14", p[10], "Pxy15", p[9],
			"Pxy16", p[11], "Pxy17", Today);
		if (now - int.Parse(p[10]) > 30 || p[9] == "Out") Exec("UPDATE player SET sState='In', LastOnlineTime=@p0 WHERE nGID=@p1", now, p[0]);
		return Wrap(S[267], rec);
	}

	static string Social(NameValueCollection f, int idField, string col, string marker)
	{
		string name64 = F(f, 149), id = F(f, idField);
		if (!Signed(f, 153, name64 + id)) return BadSign;
		if (id.Length == 0) return "none";
		string[] p = Player(col, id);
		int isNew = 0;
		if (p == null)
		{
			isNew = 1;
			string gid = NewPlayer((col == "sFBID" ? "FB_" : "TT_") + id, "", UnB64(name64), UnB64(F(f, 150)), F(f, 66), F(f, 167), F(f, 69), 1,
				col == "sFBID" ? id : "", col == "sTTID" ? id : "");
			p = Player("nGID", gid);
		}
		Dictionary<string, string> d = Progress(p[8]);
		string v;
		int now = Now;
		string rec = Rec("Pxy0", isNew == 1 ? "Done1" : "Done0", "Pxy1", p[0],
			"Pxy2", d.TryGetValue("0", out v) ? v : I[0].ToString(Inv), "Pxy3", d.TryGetValue("23", out v) ? v : "0",
			"Pxy4", d.TryGetValue("24", out v) ? v : "0", "Pxy5", isNew, "Pxy8", p[5], "Pxy10", p[8], "Pxy11", H(UnB64(p[8]) + S[8]),
			"Pxy12", YDay, "Pxy13", now, "Pxy14", p[10], "Pxy15", p[9], "Pxy16", p[11], "Pxy17", Today, "Pxy18", 0);
		if (now - int.Parse(p[10]) > 30 || p[9] == "Out") Exec("UPDATE player SET sState='In', LastOnlineTime=@p0 WHERE nGID=@p1", now, p[0]);
		return Wrap(marker, rec);
	}

	static string RegUpdate(NameValueCollection f)
	{
		string gid = F(f, 152), pass64 = F(f, 166);
		if (!Signed(f, 153, gid + pass64)) return BadSign;
		if (Exec("UPDATE player SET sName=@p0, sPass=@p1, sEmail=@p2, nPic=@p3, nMod=@p4 WHERE nGID=@p5",
			F(f, 149), UnB64(pass64), F(f, 150), N(f, 154), N(f, 159), gid) == 0) return "none";
		return Wrap(S[271], Rec("Pxy0", "Done"));
	}

	static string Logout(NameValueCollection f)
	{
		string gid = F(f, 152);
		if (!Signed(f, 153, gid)) return BadSign;
		Exec("UPDATE player SET sState='Out' WHERE nGID=@p0", gid);
		return Wrap(S[261], Rec("Pxy0", "Done"));
	}

	static string Upload(string type, byte[] body)
	{
		Match b = Regex.Match(type, "boundary=\"?([^\";]+)\"?");
		if (!b.Success) return "none";
		foreach (string part in Encoding.Latin1.GetString(body).Split("--" + b.Groups[1].Value))
		{
			int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			if (head < 0 || !Regex.IsMatch(part.Substring(0, head), "[; ]name=\"?file\"?(;|\\s|$)")) continue;
			Match fn = Regex.Match(part.Substring(0, head), "filename=\"?([^\";\r\n]+)\"?");
			string name = fn.Success ? Path.GetFileName(fn.Groups[1].Value) : "";
			if (!Regex.IsMatch(name, @"^[A-Za-z0-9_.-]+\.png$")) return "none";
			string data = part.Substring(head + 4);
			if (data.EndsWith("\r\n", StringComparison.Ordinal)) data = data.Substring(0, data.Length - 2);
			Pics[name] = Encoding.Latin1.GetBytes(data);
			return "upload " + name;
		}
		return "none";
	}

	// ---- progress, time, ranking ----
	static string SaveData(NameValueCollection f)
	{
		string data64 = F(f, 172), gid64 = F(f, 147);
		if (!Signed(f, 153, data64 + gid64)) return BadSign;
		if (Exec("UPDATE player SET sData=@p0, LastOnlineTime=@p1 WHERE nGID=@p2", data64, Now, UnB64(gid64)) == 0) return "none";
		return Wrap(S[275], Rec("Pxy0", "Done"));
	}

	static string UpdateTime(NameValueCollection f)
	{
		string gid = F(f, 152);
		if (!Signed(f, 153, gid)) return BadSign;
		List<string[]> r = Query("SELECT nEvFriend, (SELECT COUNT(*) FROM chat WHERE sTo=@p0 AND nRead=0) FROM player WHERE nGID=@p0", gid);
		if (r.Count == 0) return "none";
		Exec("UPDATE player SET nEvFriend=0, sState='In', LastOnlineTime=@p0 WHERE nGID=@p1", Now, gid);
		return Wrap(S[276], Rec("Pxy0", "Done", "Pxy1", Now, "Pxy2", Today, "Pxy3", SecOfDay, "Pxy4", r[0][1], "Pxy5", r[0][0],
			"Pxy6", 0, "Pxy7", 0, "Pxy8", YDay));
	}

	static string RankSubmit(NameValueCollection f)
	{
		string set64 = F(f, 67), gid64 = F(f, 152);
		if (!Signed(f, 153, set64 + gid64)) return BadSign;
		string set = UnB64(set64), gid = UnB64(gid64);
		MatchCollection ms = Regex.Matches(set, @"\s*([A-Za-z]\w*)=(-?\d+)\s*(,|$)");
		StringBuilder sql = new StringBuilder();
		List<object> p = new List<object>();
		foreach (Match m in ms)
		{
			if (!RankCols.Contains(m.Groups[1].Value)) return "none";
			sql.Append(", " + m.Groups[1].Value + "=@p" + p.Count);
			p.Add(long.Parse(m.Groups[2].Value, Inv));
		}
		if (p.Count == 0) return "none";
		List<string[]> r = Query("SELECT sToday FROM player WHERE nGID=@p0", gid);
		if (r.Count == 0) return "none";
		if (r[0][0] != Today)
			Exec("UPDATE player SET sToday=@p0" + string.Concat(DayCols.ConvertAll(c => ", " + c + "=0")) + " WHERE nGID=@p1", Today, gid);
		p.Add(gid);
		Exec("UPDATE player SET " + sql.ToString().Substring(2) + " WHERE nGID=@p" + (p.Count - 1), p.ToArray());
		return Wrap(S[270], Rec("Pxy0", "Done"));
	}

	static string QueryPlayers(NameValueCollection f)
	{
		string where = UnB64(F(f, 148)), select = UnB64(F(f, 174));
		if (!Signed(f, 153, where + select)) return BadSign;
		string[] sp = select.Split('~');
		StringBuilder cols = new StringBuilder();
		for (int i = 0; i + 1 < sp.Length; i += 2)
		{
			if (!Regex.IsMatch(sp[i], @"^P\d+$") || !Regex.IsMatch(sp[i + 1], @"^[A-Za-z]\w*$")) return "none";
			cols.Append((cols.Length > 0 ? ", " : "") + sp[i + 1] + " AS " + sp[i]);
		}
		if (cols.Length == 0 || where.Contains(';')) return "none";
		string[] names;
		List<string[]> rows;
		try { rows = Query("SELECT " + cols + " FROM player WHERE " + where, out names); }
		catch (SqliteException e) { return "sql error " + e.Message; }
		StringBuilder b = new StringBuilder();
		foreach (string[] row in rows)
		{
			object[] kv = new object[row.Length * 2];
			for (int i = 0; i < row.Length; i++) { kv[2 * i] = names[i]; kv[2 * i + 1] = row[i]; }
			b.Append(Rec(kv));
		}
		return Wrap(F(f, 171) == S[202] ? S[273] : S[278], b.ToString());
	}

	// ---- achievements ----
	static string AchRows(List<string[]> rows)
	{
		StringBuilder b = new StringBuilder();
		foreach (string[] r in rows) b.Append(Rec("Pxy0", r[0], "Pxy1", r[1], "Pxy2", r[2], "Pxy3", r[3], "Pxy4", r[4]));
		return b.ToString();
	}

	static string AchieveUser(NameValueCollection f)
	{
		string gid = F(f, 152);
		if (!Signed(f, 153, gid)) return BadSign;
		return Wrap(S[281], AchRows(Query("SELECT nGID, nType0, nType1, nPass, nTime FROM achieve WHERE nGID=@p0", gid)));
	}

	static string AchieveFriends(NameValueCollection f)
	{
		string w64 = F(f, 175);
		if (!Signed(f, 153, w64)) return BadSign;
		string where = UnB64(w64);
		if (where.Contains(';')) return "none";
		try { return Wrap(S[282], AchRows(Query("SELECT nGID, nType0, nType1, nPass, nTime FROM achieve WHERE " + where))); }
		catch (SqliteException e) { return "sql error " + e.Message; }
	}

	static string PostAchieve(NameValueCollection f)
	{
		string gid = F(f, 152);
		if (!Signed(f, 153, gid)) return BadSign;
		Exec("INSERT OR REPLACE INTO achieve VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)", gid, F(f, 160), F(f, 168), N(f, 64), N(f, 65), N(f, 165), Now);
		return "Done";
	}

	// ---- friends ----
	static string FriendsInfo(NameValueCollection f)
	{
		string gid = F(f, 152);
		if (!Signed(f, 153, gid)) return BadSign;
		StringBuilder b = new StringBuilder();
		foreach (string[] r in Query("SELECT nID, sFrom, sTo, nStatus, sFromName, sToName, sFromInfo, sToInfo, nTime, sFromRegion, sToRegion" +
			" FROM friend WHERE (sFrom=@p0 OR sTo=@p0) AND nStatus>0 ORDER BY nID", gid))
		{
			bool to = r[1] == gid;
			b.Append(Rec("Pxy0", r[0], "Pxy1", to ? "To" : "From", "Pxy2", to ? r[2] : r[1], "Pxy3", r[3], "Pxy6", r[4], "Pxy7", r[5],
				"Pxy8", r[6], "Pxy9", r[7], "Pxy11", r[8], "Pxy12", 0, "Pxy13", r[9], "Pxy14", r[10]));
		}
		return Wrap(S[277], b.ToString());
	}

	static string FriendStart(NameValueCollection f)
	{
		string me = F(f, 163), other = F(f, 164);
		if (!Signed(f, 153, me)) return BadSign;
		if (me == other || Player("nGID", other) == null) return "none";
		if (Query("SELECT nID FROM friend WHERE (sFrom=@p0 AND sTo=@p1) OR (sFrom=@p1 AND sTo=@p0)", me, other).Count > 0) return "Existing";
		Exec("INSERT INTO friend (sFrom, sTo, sFromName, sToName, sFromInfo, sToInfo, sFromRegion, sToRegion, nStatus, nTime) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,1,@p8)",
			me, other, F(f, 161), F(f, 162), F(f, 155), F(f, 156), F(f, 169), F(f, 170), Now);
		Exec("UPDATE player SET nEvFriend=nEvFriend+1 WHERE nGID=@p0", other);
		return "Done";
	}

	static string FriendEnd(NameValueCollection f)
	{
		string me = F(f, 163), other = F(f, 164);
		if (!Signed(f, 153, me)) return BadSign;
		int st = N(f, 177);
		string cond = " WHERE nID=@p0 AND ((sFrom=@p1 AND sTo=@p2) OR (sFrom=@p2 AND sTo=@p1))";
		int n = st > 0 ? Exec("UPDATE friend SET nStatus=@p3" + cond, F(f, 176), me, other, st) : Exec("DELETE FROM friend" + cond, F(f, 176), me, other);
		if (n == 0) return "none";
		Exec("UPDATE player SET nEvFriend=nEvFriend+1 WHERE nGID=@p0", other);
		return "Done";
	}

	// ---- chat ----
	static string PostChat(NameValueCollection f)
	{
		string me = F(f, 163);
		if (!Signed(f, 153, me)) return BadSign;
		Exec("INSERT INTO chat (sFrom, sTo, sFromName, sToName, sMsg, nTime) VALUES (@p0,@p1,@p2,@p3,@p4,@p5)", me, F(f, 61), F(f, 160), F(f, 62), F(f, 158), Now);
		return "Done";
	}

	static string GetChat(NameValueCollection f)
	{
		string me = F(f, 163), other = F(f, 61);
		if (!Signed(f, 153, me)) return BadSign;
		Exec("UPDATE chat SET nRead=1 WHERE sFrom=@p0 AND sTo=@p1", other, me);
		List<string[]> rows = Query("SELECT nID, sFrom, sMsg, nTime FROM chat WHERE (sFrom=@p0 AND sTo=@p1) OR (sFrom=@p1 AND sTo=@p0) ORDER BY nID DESC LIMIT 50", me, other);
		rows.Reverse();
		StringBuilder b = new StringBuilder();
		foreach (string[] r in rows)
			b.Append(Rec(S[260], r[1], S[262], r[0], S[158], r[2], S[261], r[1] == me ? "Sender" : "Receiver", S[264], r[3], S[263], r[1]));
		return Wrap(S[262], b.ToString());
	}

	static string ChatUnread(NameValueCollection f)
	{
		string me = F(f, 163);
		if (!Signed(f, 153, me)) return BadSign;
		List<string[]> rows = Query("SELECT sFrom FROM chat WHERE sTo=@p0 AND nRead=0 ORDER BY nID", me);
		if (rows.Count == 0) return Wrap(S[280], "");
		StringBuilder b = new StringBuilder();
		foreach (string[] r in rows) b.Append(Rec("Pxy0", r[0]));
		return Wrap(S[279], b.ToString());
	}

	// ---- coins, promotion ----
	// Store purchase verification: a signed order of a product the game sells (coin packs S[72..76], race item packs
	// S[90..92], the race item S[123], race upgrades S[130..135]) for a stored player.
	static string VerifyPurchase(NameValueCollection f)
	{
		string sku = f["sku"] ?? "", order = f["orderId"] ?? "", gid = F(f, 152);
		if (!Signed(f, 153, sku + order + (f["purchaseTime"] ?? "") + (f["payload"] ?? "") + gid)) return Wrap(S[243], "");
		if (order.Length == 0 || (Array.IndexOf(S, sku, 72, 5) < 0 && Array.IndexOf(S, sku, 90, 3) < 0 && S[123] != sku && Array.IndexOf(S, sku, 130, 6) < 0) || Player("nGID", gid) == null) return Wrap(S[242], "");
		return Wrap(S[240], Rec("Pxy0", order));
	}

	static string AddCoins(NameValueCollection f)
	{
		string gid = F(f, 152), name64 = F(f, 149);
		if (!Signed(f, 153, gid + name64)) return BadSign;
		Exec("INSERT INTO coins VALUES (@p0,@p1,@p2,@p3,@p4)", gid, UnB64(name64), F(f, 167), f["item"] ?? "", Now);
		return Wrap(S[283], Rec("Pxy0", "Done"));
	}

	// The promotion entries the server keeps (ID, Visible, ADVPos0..2, picture name, game page) and their pictures.
	const int PromoVersion = 2;
	static readonly string[][] PromoList = {
		new[] { "1", "1", "0", "3", "6", "promo_tankarena", "/games/tank-arena" },
		new[] { "2", "1", "1", "4", "7", "promo_skyrally", "/games/sky-rally" },
		new[] { "3", "1", "2", "5", "8", "promo_minedash", "/games/mine-dash" },
	};
	static readonly Dictionary<string, byte[]> PromoPics = new Dictionary<string, byte[]>();

	static string Promo(NameValueCollection f)
	{
		StringBuilder b = new StringBuilder("<ADVLIST>");
		foreach (string[] e in PromoList)
		{
			b.Append("<ADV><ID>" + e[0] + "</ID><Visible>" + e[1] + "</Visible><ADVPos0>" + e[2] + "</ADVPos0><ADVPos1>" + e[3] + "</ADVPos1><ADVPos2>" +
				e[4] + "</ADVPos2><PIC_NAME>" + e[5] + "</PIC_NAME><PIC_LNK>" + Host + PromoPath + e[5] + ".png</PIC_LNK><LNK_GP>" + Host + e[6] +
				"/gp</LNK_GP><LNK_IOS>" + Host + e[6] + "/ios</LNK_IOS><LNK_AMZ>" + Host + e[6] + "/amz</LNK_AMZ></ADV>");
		}
		return "NEWGP_" + PromoVersion + "@" + b.Append("</ADVLIST>");
	}

	static byte[] Png(int w, int h, int seed)
	{
		byte[] raw = new byte[(w * 3 + 1) * h];
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++)
			{
				int o = y * (w * 3 + 1) + 1 + x * 3;
				raw[o] = (byte)(60 * seed); raw[o + 1] = (byte)(4 * x); raw[o + 2] = (byte)(8 * y);
			}
		MemoryStream z = new MemoryStream();
		using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Chunk(png, "IHDR", new byte[] { 0, 0, (byte)(w >> 8), (byte)w, 0, 0, (byte)(h >> 8), (byte)h, 8, 2, 0, 0, 0 });
		Chunk(png, "IDAT", z.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Chunk(Stream s, string type, byte[] data)
	{
		byte[] td = new byte[4 + data.Length];
		Encoding.ASCII.GetBytes(type).CopyTo(td, 0);
		data.CopyTo(td, 4);
		uint crc = 0xFFFFFFFF;
		foreach (byte x in td)
		{
			crc ^= x;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
		}
		crc ^= 0xFFFFFFFF;
		s.Write(BE((uint)data.Length));
		s.Write(td);
		s.Write(BE(crc));
	}

	static byte[] BE(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
}
