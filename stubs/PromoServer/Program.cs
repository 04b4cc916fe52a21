// Stand-in for the game's promo server, NOT the real one. It answers HyperNetPromo's form POST
// (fields uuid, reward) with the JSON of CallData, using codes given on the command line.
// Usage: dotnet run --project stubs/PromoServer -- PORT CODE=TYPE:QTY ...   (TYPE is GEMS or COINS)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Web;

public static class Program
{
    class Reward { public string Type; public int Quantity; }

    public static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535)
            return Usage("first argument must be a port number");
        var rewards = new Dictionary<string, Reward>(StringComparer.OrdinalIgnoreCase);
        for (int i = 1; i < args.Length; i++)
        {
            string[] kv = args[i].Split('=', 2);
            string[] tq = kv.Length == 2 ? kv[1].Split(':', 2) : new string[0];
            int qty;
            if (kv[0].Length == 0 || tq.Length != 2 || !int.TryParse(tq[1], out qty) ||
                (tq[0].ToUpperInvariant() != "GEMS" && tq[0].ToUpperInvariant() != "COINS"))
                return Usage("bad code argument: " + args[i]);
            rewards[kv[0]] = new Reward { Type = tq[0].ToUpperInvariant(), Quantity = qty };
        }

        var claimed = new HashSet<string>(StringComparer.OrdinalIgnoreCase); // "code\nuuid"
        string prefix = "http://127.0.0.1:" + port + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        bool stopping = false;
        Action<PosixSignalContext> stop = ctx => { ctx.Cancel = true; stopping = true; listener.Stop(); };
        using var sigInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, stop);
        using var sigTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, stop);
        Console.WriteLine("PromoServer (stand-in) listening on " + prefix + " with " + rewards.Count + " code(s); Ctrl-C stops it");

        while (!stopping)
        {
            HttpListenerContext c;
            try { c = listener.GetContext(); }
            catch (Exception) when (stopping) { break; }
            try { Handle(c, rewards, claimed); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); try { c.Response.Abort(); } catch (Exception) { } }
        }
        listener.Close();
        Console.WriteLine("PromoServer stopped");
        return 0;
    }

    static void Handle(HttpListenerContext c, Dictionary<string, Reward> rewards, HashSet<string> claimed)
    {
        HttpListenerRequest req = c.Request;
        string time = DateTime.UtcNow.ToString("HH:mm:ss");
        string body;
        using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
        NameValueCollection form = HttpUtility.ParseQueryString(body);
        string uuid = form["uuid"] ?? "";
        string code = form["reward"] ?? "";

        // The reply has the fields of the game's CallData.
        string status = "error", type = "NONE", reply;
        int quantity = 0;
        Reward reward;
        if (!rewards.TryGetValue(code, out reward))
            reply = "Unknown code";
        else if (!claimed.Add(code + "\n" + uuid))
            reply = "Code already claimed";
        else
        {
            status = "ok";
            type = reward.Type;
            quantity = reward.Quantity;
            reply = "";
        }
        Console.WriteLine(time + " POST " + req.Url.AbsolutePath + " uuid=" + uuid + " reward=" + code +
            " -> " + status + " " + type + " " + quantity + (reply == "" ? "" : " (" + reply + ")"));
        var d = new { slug = code, gane = "potiongame", token = uuid, status, reward_type = type, quantity,
            created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"), reply };
        Send(c.Response, 200, "application/json", JsonSerializer.Serialize(d));
    }

    static void Send(HttpListenerResponse res, int code, string type, string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        res.StatusCode = code;
        res.ContentType = type + "; charset=utf-8";
        res.ContentLength64 = bytes.Length;
        res.OutputStream.Write(bytes, 0, bytes.Length);
        res.Close();
    }

    static int Usage(string why)
    {
        Console.Error.WriteLine(why);
        Console.Error.WriteLine("usage: PromoServer PORT CODE=TYPE:QTY ...   (TYPE is GEMS or COINS), e.g. 8085 WELCOME=GEMS:5 GOLD=COINS:50");
        return 2;
    }
}
