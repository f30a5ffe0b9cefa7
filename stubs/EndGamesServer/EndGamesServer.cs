// Stand-in for the EndGames web service: not the real one. It serves news, options, account and the
// account's user options as JSON in the shape of EndGamesAPIModels, from data.json beside it; saved
// user options are kept in memory. It listens on 127.0.0.1 at the port that ENDGAMES_PORT names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

public static class EndGamesServer
{
    public static HttpListener Start(int port, string dataPath)
    {
        JsonObject data = JsonNode.Parse(File.ReadAllText(dataPath)).AsObject();
        Dictionary<string, Dictionary<int, JsonObject>> saved = new Dictionary<string, Dictionary<int, JsonObject>>();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context, data, saved); }
                catch (Exception e) { Console.WriteLine("EndGamesServer: " + e.Message); }
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext context, JsonObject data, Dictionary<string, Dictionary<int, JsonObject>> saved)
    {
        string function = context.Request.Url.AbsolutePath.Trim('/');
        string id = context.Request.QueryString["ID"] ?? "";
        JsonObject reply = new JsonObject { ["success"] = true };
        lock (saved)
        {
            if (!saved.ContainsKey(id)) saved[id] = new Dictionary<int, JsonObject>();
            Dictionary<int, JsonObject> options = saved[id];
            switch (function)
            {
                case "news": reply["NewsItems"] = data["NewsItems"].DeepClone(); break;
                case "options": reply["Options"] = data["Options"].DeepClone(); break;
                case "account":
                    reply["UserInfo"] = new JsonObject { ["EndAccountID"] = long.Parse(id) };
                    reply["UserOptions"] = List(options);
                    break;
                case "account/options": reply["UserOptions"] = List(options); break;
                case "account/saveoptions":
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    foreach (JsonNode option in JsonNode.Parse(HttpUtility.ParseQueryString(body)["UserOptions"]).AsArray())
                    {
                        JsonObject copy = option.DeepClone().AsObject();
                        copy["Dirty"] = false;
                        options[(int)copy["OptionID"]] = copy;
                    }
                    reply["UserOptions"] = List(options);
                    break;
                default:
                    reply = new JsonObject { ["success"] = false, ["error_code"] = 404, ["error_description"] = "Unknown function " + function };
                    context.Response.StatusCode = 404;
                    break;
            }
        }
        byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    static JsonArray List(Dictionary<int, JsonObject> options)
    {
        JsonArray list = new JsonArray();
        foreach (JsonObject option in options.Values) list.Add(option.DeepClone());
        return list;
    }

    static void Main()
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("ENDGAMES_PORT") ?? "5080");
        Start(port, Path.Combine(AppContext.BaseDirectory, "data.json"));
        Console.WriteLine("EndGamesServer listening on http://127.0.0.1:" + port + "/");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
}
