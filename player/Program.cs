using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The host: plays Unity's part. It builds the game scene, then runs frames and reads commands
    /// from standard input, one a line: frames N, click PATH, drag PATH PATH, type PATH TEXT, key escape,
    /// pause, resume, send OBJECT METHOD TEXT, touch2, screen, quit.
    /// Usage: player [persistentDataPath]
    /// </summary>
    public static class Program
    {
        private const float FrameTime = 1f / 30f;

        public static int Main(string[] args)
        {
            EngineHost.Init(args.Length > 0 ? args[0] : "persistent");
            GameScene.BuildShell();
            EngineHost.Step(1, FrameTime);
            string line;
            while (!EngineHost.QuitRequested && null != (line = Console.ReadLine()))
            {
                string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // the rest of the line after the command, and after its next word
                string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
                string last = words.Length > 2 ? rest.Substring(words[1].Length).Trim() : string.Empty;
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("> " + line.Trim());
                switch (words[0])
                {
                    case "frames":
                        Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
                        break;
                    case "click":
                        EngineHost.Click(rest);
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "type":
                        EngineHost.Type(words[1], last);
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "key":
                        EngineHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "pause":
                    case "resume":
                        EngineHost.Pause(words[0] == "pause");
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "send":
                        EngineHost.SendMessage(words[1], words[2], last.Substring(words[2].Length).Trim());
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "touch2":
                        EngineHost.TwoFingerTap();
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "drag":
                        EngineHost.Drag(words[1], words[2]);
                        EngineHost.Step(1, FrameTime);
                        break;
                    case "screen":
                        Console.Write(EngineHost.PrintScreen());
                        break;
                    case "quit":
                        EngineHost.Quit();
                        return 0;
                    default:
                        Console.WriteLine("unknown command " + words[0]);
                        break;
                }
            }
            EngineHost.Quit();
            return 0;
        }

        // frames at the game's rate (30 a second), so replies from the server arrive in between as they would
        private static void Frames(int count)
        {
            Stopwatch watch = Stopwatch.StartNew();
            for (int i = 1; i <= count && !EngineHost.QuitRequested; i++)
            {
                EngineHost.Step(1, FrameTime);
                int wait = (int)(i * FrameTime * 1000 - watch.ElapsedMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
            }
        }
    }
}
