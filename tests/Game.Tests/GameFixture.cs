using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using com.bribevex.Common;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// One game for the tests, started as ./play starts it: the server stand-in on a free port,
    /// appinfo.json pointing at it in a fresh persistent folder, then the host's scene.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        // what the game logged, from its start
        public readonly System.Collections.Generic.List<string> Log = new System.Collections.Generic.List<string>();
        // the files the server stand-in serves as the CDN
        public readonly string Cdn;
        // where the server stand-in keeps the uploaded log files
        public readonly string Uploads = Path.Combine(Path.GetTempPath(), "game-tests-uploads-" + Guid.NewGuid().ToString("N"));

        public GameFixture()
        {
            // Subscribed before Init, so Log holds every line from the game's start. Some tests
            // assert that a start line appears exactly once.
            Application.logMessageReceived += (message, stackTrace, type) => Log.Add(message);
            string persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            // Cdn is assigned inside the call, so the server and the field share one folder.
            string port = StartServer(Cdn = Path.Combine(persistent, "cdn"), "--packet-seconds", "1", "--uploads", Uploads);
            // The update config is written before Init, so the game's first start already reads
            // it.
            Prepare(persistent, port);
            EngineHost.Init(persistent);
            Player.GameScene.BuildShell();
            // The fixture is ready only once the board screen is open, plus 3 frames for it to
            // settle.
            Until(() => Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.TowerMain));
            Frames(3);
        }

        // the server stand-in on a free port, serving the app info from cdn as the CDN; its port
        public static string StartServer(string cdn, params string[] options)
        {
            // Port 0 lets the OS pick a free port. The probe is stopped so the server can bind
            // that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            Directory.CreateDirectory(cdn);
            // Every "PORT" in the shipped appinfo.json becomes the chosen port.
            File.WriteAllText(Path.Combine(cdn, "appinfo.json"),
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appinfo.json")).Replace("PORT", port));
            // A background thread, so the server does not keep the test process alive after the
            // tests end.
            new Thread(() => GameServer.Program.Main(new[] { "--port", port, "--files", cdn }.Concat(options).ToArray())) { IsBackground = true }.Start();
            return port;
        }

        // the client config, as the phone folder's update config: the CDN and upload URLs at the server
        // stand-in on port, the debug overlay on
        public static void Prepare(string persistent, string port)
        {
            // SkipWhile leaves the "#client" line first, so ElementAt(1) is the line after it.
            // With no "#client" line, ElementAt throws.
            string client = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Bytes", "AllConfigData.bytes"))
                .SkipWhile(line => line != "#client").ElementAt(1).Replace("\"IsEnableDebug\":false", "\"IsEnableDebug\":true");
            // Replaces the whole quoted value, whatever it was shipped with.
            client = Regex.Replace(client, "\"CDNServerBaseURL\":\"[^\"]*\"", "\"CDNServerBaseURL\":\"http://127.0.0.1:" + port + "/\"");
            client = Regex.Replace(client, "\"UploadServerBaseURL\":\"[^\"]*\"", "\"UploadServerBaseURL\":\"http://127.0.0.1:" + port + "/upload\"");
            Directory.CreateDirectory(Path.Combine(persistent, "archive", Application.version));
            // Written under a "#client" header, in the same layout as the shipped file.
            File.WriteAllText(Path.Combine(persistent, "archive", Application.version, "updateconfig.bytes"), "#client\n" + client + "\n");
        }

        // frames at the game's rate, with time for the server's replies, until done or 20 s
        public void Until(Func<bool> done)
        {
            // Wall-clock time, not game time, so a slow server still counts against the 20 s.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                EngineHost.Step(1, 1f / 30f);
                // Gives the server thread time to answer between frames.
                Thread.Sleep(2);
            }
        }

        public void Frames(int count)
        {
            int done = 0;
            // Until checks before each step. For count 3 the checks see 1, 2, 3 (false) and then
            // 4, so exactly 3 frames run.
            Until(() => ++done > count);
        }

        public static bool IsOpen(UIDefine.Name name)
        {
            return Singleton<UIModel>.Instance.IsUIActive(name);
        }

        // the levels of the tanks on the board
        public static int[] TankLevels()
        {
            // Skips empty slots (null) and entries that are not towers.
            return Singleton<TowerModel>.Instance.playerInfo.Towers.Cast<TowerData>().Where(t => null != t && t.IsTower).Select(t => t.level).ToArray();
        }

        // the text (Text or TextMeshPro) of the active object at path
        public string Text(string path)
        {
            GameObject go = Find(path);
            // Text first, else TextMeshProUGUI. With neither component this throws.
            return go.GetComponent<Text>()?.text ?? go.GetComponent<TextMeshProUGUI>().text;
        }

        // the open GM panel's fields typed (a tank of a level, coins, a jump to a level), then added
        public void TypeGm(string tank, string coin, string level)
        {
            EngineHost.Type(Shown("GM/Panel/ipAddTower"), tank);
            EngineHost.Type(Shown("GM/Panel/ipAddCoin"), coin);
            EngineHost.Type(Shown("GM/Panel/ipJumpLevel"), level);
            Click("GM/Panel/btnAdd");
        }

        // the full path of the active object at path below whichever canvas shows it
        public string Shown(string path)
        {
            Transform root = EngineHost.Find("UIRoot").transform;
            // Several canvases can share a name, so names are taken once each. The first canvas
            // where path is active in hierarchy wins.
            string canvas = Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name).Distinct()
                .FirstOrDefault(name => EngineHost.Find("UIRoot/" + name + "/" + path)?.activeInHierarchy == true);
            Assert.True(null != canvas, "nothing shown at " + path);
            return "UIRoot/" + canvas + "/" + path;
        }

        public GameObject Find(string path)
        {
            return EngineHost.Find(Shown(path));
        }

        // a click, a few frames after the screen shows, on the active object at path
        public void Click(string path)
        {
            // The frames before let the screen finish showing. The frames after let the click take
            // effect.
            Frames(3);
            EngineHost.Click(Shown(path));
            Frames(2);
        }

        public void Dispose()
        {
            EngineHost.Quit();
        }
    }

    /// <summary>
    /// Every class in the "game" collection shares this one GameFixture, and so one running game.
    /// </summary>
    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
