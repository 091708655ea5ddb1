// Stands in for the game's server: each player's state in memory and the answer to each action,
// computed from the signed request and that state. Money is in fen (分); times are ms since 1970.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace GameServer
{
    public class Game
    {
        private class Player
        {
            public int Number;
            public string Id;
            public Random Random;
            public DateTime Created;
            public int Balance;
            public bool PacketReady;
            public long LastGainMs;
            public List<(string orderId, long createTime, int amount)> CashOuts = new List<(string, long, int)>();
            public int SignDay;
            public long SignMs;
            public DateTime DrawDate;
            public int DrawCount;
            public int PhoneChip;
            public int RedChip;
            public DateTime AwardOpen;
            public SortedDictionary<int, int> AwardCounts = new SortedDictionary<int, int>();
            public List<(int taskId, long noticeTime)> AwardRecords = new List<(int, long)>();
        }

        private const string SignKey = "YOUR_SIGN_KEY";
        private const int BalanceCap = 3000;            // 余额上限, ACT_RED_PACKET_CASH_MONEY_MAX
        private const int PacketMax = 200;              // 单个红包上限
        private const long ReviewMs = 10 * 60 * 1000;   // 提现审核时长
        private const int DrawsPerDay = 10;             // PHONE_EVERYDAY_LUCK_DRAW_NUM_MAX
        private static readonly int[] SignRewards = { 1, 1, 2, 2, 3, 3, 5 };   // phone_sign Num, 7天一轮
        // 转盘8格(phone_draw_show行1-8): 奖励类型, 数量范围, 权重
        private static readonly (string type, int min, int max, int weight)[] Wheel =
        {
            ("PHONE_CHIP", 1, 2, 10), ("GOLD", 1, 3, 25), ("RED_PACK_CHIP", 1, 3, 15), ("GOLD", 2, 5, 20),
            ("PHONE_CHIP", 3, 5, 3), ("GOLD", 1, 2, 12), ("RED_PACK_CHIP", 3, 5, 5), ("GOLD", 5, 10, 10),
        };
        private const int AwardHour = 20;               // NEWER_AWARD_KAI_JIANG_TIME, 每天开奖
        private const int AwardGroups = 3;              // chou_jiang Group 1-3, 每轮一组
        private const int AwardWinOneIn = 5;            // 每次参与的中奖机会
        private const long AwardClaimMs = 7L * 24 * 3600 * 1000;

        private readonly int _seed;
        private readonly long _packetMs;
        private readonly Dictionary<string, Player> _byDevice = new Dictionary<string, Player>();
        private readonly Dictionary<string, Player> _byId = new Dictionary<string, Player>();

        public Game(int seed, long packetMs)
        {
            _seed = seed;
            _packetMs = packetMs;
        }

        // 返回 (http状态, 回包json)
        public (int, string) Handle(string action, string json)
        {
            JsonElement request;
            try
            {
                request = JsonDocument.Parse(json).RootElement;
            }
            catch (JsonException)
            {
                return Refuse(400, "bad json");
            }
            if (request.ValueKind != JsonValueKind.Object)
            {
                return Refuse(400, "bad json");
            }
            if (!IsSigned(request))
            {
                return Refuse(403, "bad sign");
            }

            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            DateTime local = DateTime.Now;
            DateTime today = local.Date;
            if (action == "redPackInfo")
            {
                Player player = FindOrCreate(Text(request, "id"));
                return Ok(new { id = player.Id, redPackExist = player.PacketReady, redPackTotal = player.Balance });
            }

            Player p;
            if (!_byId.TryGetValue(Text(request, "id") ?? Text(request, "redPackId") ?? Text(request, "userId") ?? "", out p))
            {
                return Refuse(404, "unknown player");
            }
            if (p.DrawDate != today)
            {
                p.DrawDate = today;
                p.DrawCount = 0;
            }
            SettleAward(p, NextAwardOpen(local));
            switch (action)
            {
                case "redPackRand":
                    if (!p.PacketReady && p.Balance < BalanceCap && now - p.LastGainMs >= _packetMs)
                    {
                        p.PacketReady = true;
                    }
                    return Ok(new { redPackExist = p.PacketReady });

                case "redPackGain":
                    int amount = 0;
                    if (p.PacketReady)
                    {
                        amount = p.Random.Next(1, Math.Min(PacketMax, BalanceCap - p.Balance) + 1);
                        p.Balance += amount;
                        p.PacketReady = false;
                        p.LastGainMs = now;
                    }
                    return Ok(new { redPackExist = p.PacketReady, amount, redPackTotal = p.Balance });

                case "redPackDraw":
                    int cash = Number(request, "amount");
                    string phone = Text(request, "mobilePhone") ?? "";
                    if (cash <= 0 || cash > p.Balance || string.IsNullOrEmpty(Text(request, "alipayAccount"))
                        || string.IsNullOrEmpty(Text(request, "realName")) || phone.Length != 11 || !phone.All(char.IsAsciiDigit))
                    {
                        return Ok(new { success = false, orderId = "", redPackTotal = p.Balance });
                    }
                    string orderId = p.Id + (p.CashOuts.Count + 1).ToString("D4");
                    p.Balance -= cash;
                    p.CashOuts.Add((orderId, now, cash));
                    return Ok(new { success = true, orderId, redPackTotal = p.Balance });

                case "redPackDrawRecord":
                    var last = p.CashOuts.LastOrDefault();
                    return Ok(new
                    {
                        recordExist = p.CashOuts.Count > 0,
                        createTime = last.createTime,
                        amount = last.amount,
                        orderId = last.orderId ?? "",
                        completed = p.CashOuts.Count > 0 && now - last.createTime >= ReviewMs,
                    });

                case "PHONE_INIT_V2":
                    return Ok(new
                    {
                        playerId = p.Number,
                        signDay = SignStreak(p, today),
                        signMs = p.SignMs,
                        drawCount = p.DrawCount,
                        redPackChip = p.RedChip,
                        phoneChip = p.PhoneChip,
                        serverTime = now,
                    });

                case "PHONE_SIGN_V2":
                    if (p.SignMs != 0 && LocalDate(p.SignMs) == today)
                    {
                        return Refuse(409, "signed today");
                    }
                    p.SignDay = SignStreak(p, today) + 1;
                    p.SignMs = now;
                    p.PhoneChip += SignRewards[p.SignDay - 1];
                    return Ok(new { playerId = p.Number, rewardNum = SignRewards[p.SignDay - 1], signDay = p.SignDay, signMs = p.SignMs });

                case "PHONE_DRAW_V2":
                    if (p.DrawCount >= DrawsPerDay)
                    {
                        return Refuse(409, "no draws left today");
                    }
                    p.DrawCount++;
                    int roll = p.Random.Next(Wheel.Sum(w => w.weight));
                    int pos = 0;
                    while (roll >= Wheel[pos].weight)
                    {
                        roll -= Wheel[pos++].weight;
                    }
                    var slot = Wheel[pos];
                    int num = p.Random.Next(slot.min, slot.max + 1);
                    if (slot.type == "PHONE_CHIP")
                    {
                        p.PhoneChip += num;
                    }
                    else if (slot.type == "RED_PACK_CHIP")
                    {
                        p.RedChip += num;
                    }
                    return Ok(new { playerId = p.Number, rewardType = slot.type, rewardNum = num, pos = pos + 1 });

                case "BEGINNER_DRAW_INFO":
                    int round = (p.AwardOpen.Date - NextAwardOpen(p.Created).Date).Days % AwardGroups + 1;
                    return Ok(new
                    {
                        playerId = p.Number,
                        round,
                        nextRound = round % AwardGroups + 1,
                        drawData = p.AwardCounts.Select(c => new { id = c.Key, count = c.Value }),
                    });

                case "BEGINNER_DRAW":
                    int taskId = Number(request, "taskId");
                    if (taskId <= 0)
                    {
                        return Refuse(400, "bad taskId");
                    }
                    p.AwardCounts[taskId] = p.AwardCounts.GetValueOrDefault(taskId) + 1;
                    return Ok(new { playerId = p.Number });

                case "BEGINNER_DRAW_RECORD":
                    return Ok(new { playerId = p.Number, records = p.AwardRecords.Select(r => new { r.taskId, r.noticeTime }) });
            }
            return Refuse(400, "unknown action");
        }

        private Player FindOrCreate(string device)
        {
            Player p;
            if (!_byDevice.TryGetValue(device ?? "", out p))
            {
                p = new Player { Number = 10001 + _byId.Count, Created = DateTime.Now };
                p.Id = p.Number.ToString();
                p.Random = new Random(_seed + p.Number);
                p.AwardOpen = NextAwardOpen(p.Created);
                _byDevice[device ?? ""] = p;
                _byId[p.Id] = p;
            }
            return p;
        }

        // 签名: 除sign外所有字段按字段名排序, 值依次拼接, 再接密钥, 取md5(小写hex)
        private static bool IsSigned(JsonElement request)
        {
            StringBuilder text = new StringBuilder();
            foreach (JsonProperty field in request.EnumerateObject().OrderBy(f => f.Name, StringComparer.Ordinal))
            {
                if (field.Name != "sign")
                {
                    text.Append(field.Value.ValueKind switch
                    {
                        JsonValueKind.String => field.Value.GetString(),
                        JsonValueKind.Null => "",
                        JsonValueKind.True => "True",
                        JsonValueKind.False => "False",
                        _ => field.Value.GetRawText(),
                    });
                }
            }
            string md5 = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text.Append(SignKey).ToString())));
            return Text(request, "sign") == md5;
        }

        // 连续签到天数, 断签或满7天后的新一天从0算
        private static int SignStreak(Player p, DateTime today)
        {
            DateTime last = LocalDate(p.SignMs);
            if (p.SignMs == 0 || last < today.AddDays(-1) || (last < today && p.SignDay >= SignRewards.Length))
            {
                return 0;
            }
            return p.SignDay;
        }

        // 新手抽奖: 一轮到开奖时间结束, 本轮参与过的任务各自抽奖, 中奖记入记录
        private static void SettleAward(Player p, DateTime open)
        {
            if (p.AwardOpen == open)
            {
                return;
            }
            long openMs = new DateTimeOffset(p.AwardOpen).ToUnixTimeMilliseconds();
            foreach (KeyValuePair<int, int> task in p.AwardCounts)
            {
                if (Enumerable.Range(0, task.Value).Any(_ => p.Random.Next(AwardWinOneIn) == 0))
                {
                    p.AwardRecords.Add((task.Key, openMs + AwardClaimMs));
                }
            }
            p.AwardCounts.Clear();
            p.AwardOpen = open;
        }

        private static DateTime NextAwardOpen(DateTime local)
        {
            DateTime open = local.Date.AddHours(AwardHour);
            return local < open ? open : open.AddDays(1);
        }

        private static DateTime LocalDate(long ms)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime.Date;
        }

        private static string Text(JsonElement request, string name)
        {
            return request.TryGetProperty(name, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        private static int Number(JsonElement request, string name)
        {
            int value;
            return request.TryGetProperty(name, out JsonElement element) && element.ValueKind == JsonValueKind.Number && element.TryGetInt32(out value) ? value : 0;
        }

        private static (int, string) Ok(object reply)
        {
            return (200, JsonSerializer.Serialize(reply));
        }

        private static (int, string) Refuse(int status, string why)
        {
            return (status, JsonSerializer.Serialize(new { errorCode = status, msg = why }));
        }
    }
}
