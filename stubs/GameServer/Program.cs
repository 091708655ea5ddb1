// Stands in for the game's server: HTTP on 127.0.0.1, the POSTed actions of redPack.htm and
// commonTool.htm (see Game.cs), for GET, the files a CDN would serve from --files and, POSTed
// to /upload as multipart/form-data, the client's log files, kept in --uploads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 18080;
            int seed = 1;
            int packetSeconds = 30;
            string files = null;
            string uploads = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? null : args[i])
                {
                    case "--port": port = int.Parse(value); break;
                    case "--seed": seed = int.Parse(value); break;
                    case "--packet-seconds": packetSeconds = int.Parse(value); break;
                    case "--files": files = Path.GetFullPath(value); break;
                    case "--uploads": uploads = Directory.CreateDirectory(value).FullName; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--port 18080] [--files DIR] [--uploads DIR] [--seed 1] [--packet-seconds 30]");
                        return 2;
                }
            }

            Game game = new Game(seed, packetSeconds * 1000L);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("game server on http://127.0.0.1:" + port + "/, files " + (files ?? "none") + ", seed " + seed);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Serve(context, game, files, uploads);
                }
                catch (Exception e)
                {
                    Console.WriteLine(context.Request.Url.PathAndQuery + " failed: " + e.Message);
                    context.Response.Abort();
                }
            }
        }

        private static void Serve(HttpListenerContext context, Game game, string files, string uploads)
        {
            HttpListenerRequest request = context.Request;
            string page = request.Url.AbsolutePath;
            int status = 404;
            string log = "not found";
            byte[] body = Array.Empty<byte>();
            if (request.HttpMethod == "POST" && (page.EndsWith("/redPack.htm") || page.EndsWith("/commonTool.htm")))
            {
                string json = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                (status, log) = game.Handle(request.QueryString["action"] ?? "", json);
                body = Encoding.UTF8.GetBytes(log);
                context.Response.ContentType = "application/json; charset=utf-8";
            }
            else if (request.HttpMethod == "POST" && page == "/upload" && uploads != null)
            {
                (status, log) = Upload(request, uploads);
            }
            else if (request.HttpMethod == "GET" && files != null)
            {
                string path = Path.GetFullPath(Path.Combine(files, Uri.UnescapeDataString(page).TrimStart('/')));
                if (path.StartsWith(files + Path.DirectorySeparatorChar) && File.Exists(path))
                {
                    status = 200;
                    body = File.ReadAllBytes(path);
                    log = body.Length + " bytes";
                }
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + request.HttpMethod + " " + request.Url.PathAndQuery + " -> " + status + " " + log);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // each file part of the multipart body, saved under its file name in uploads
        private static (int, string) Upload(HttpListenerRequest request, string uploads)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            string text = Encoding.Latin1.GetString(body.ToArray());
            string boundary = "--" + Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            List<string> names = new List<string>();
            foreach (string part in text.Split(boundary))
            {
                int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                Match name = Regex.Match(head < 0 ? "" : part.Substring(0, head), "filename=\"?([^\";\r\n]+)");
                if (name.Success)
                {
                    string file = Path.GetFileName(name.Groups[1].Value);
                    File.WriteAllBytes(Path.Combine(uploads, file), Encoding.Latin1.GetBytes(part.Substring(head + 4, part.Length - head - 6)));
                    names.Add(file);
                }
            }
            return names.Count > 0 ? (200, "stored " + string.Join(" ", names)) : (400, "no file");
        }
    }
}
