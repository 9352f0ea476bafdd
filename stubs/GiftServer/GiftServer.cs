// Stand-in for the game's server and its FireHose event-report server: a plain HttpListener on
// http://127.0.0.1:PORT that answers the routes the client code in src/GiftClient defines, from
// in-memory state that the requests change. The remote config the login returns is read from a
// JSON file (remote_config.json beside the assembly by default).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LitJson;

namespace GiftServer
{
    /// <summary>A user as the server keeps it; the reply's "user" object holds the GiftUser fields.</summary>
    public class User
    {
        public string user_id;
        public string name;
        public string user_name;
        public int coins;
        public string country_code;
        public string email;
        public string device_token;
        public string ut;
        public int first_signup_user;
        public bool is_Purchase_NoAds;
        public Dictionary<string, GameItem> games = new Dictionary<string, GameItem>();
        public List<WalletCard> wallet = new List<WalletCard>();
    }

    /// <summary>The state of one mini-game (filling_game, blocky_game, slices_game) for one user.</summary>
    public class GameItem
    {
        public long cool_down_remain_time_for_new_level;
        public int hint;
        public int level = 1;
        public int stage = 1;
        public bool level_clear;
    }

    public class WalletCard
    {
        public string currency;
        public string worth;
        public string card_type;
        public int card_timestamp;
        public int cool_down_remain_time;
        public string status;
        public string claim_code;
    }

    /// <summary>The best score a user posted for one event (and sub-event).</summary>
    public class Score
    {
        public string user_id;
        public string event_id;
        public string sub_event_id;
        public string score_number_part;
        public string score_unit_part;
    }

    public class FireHoseEvent
    {
        /// <summary>The route it was posted to.</summary>
        public string Route;
        /// <summary>The decrypted plain text (the client's event JSON).</summary>
        public string Json;
    }

    public class RequestRecord
    {
        public string Method;
        public string Path;
        /// <summary>The raw query without the leading '?', or "".</summary>
        public string Query;
        public int Status;

        public override string ToString()
        {
            return Method + " " + Path + (Query.Length > 0 ? "?" + Query : "") + " -> " + Status;
        }
    }

    public class Server
    {
        public const string BehaviorRoute = "/firehose/behavior";
        public const string AdEventRoute = "/firehose/ad_event";
        /// <summary>The "action" of a POST /user/{id} that updates the user; any other action is a login.</summary>
        public const string UpdateUserAction = "update_user";
        public const string Salt = "YOUR_SALT";
        public const string FireHoseKeyText = "ObvaBex.Extensions";
        public const int StageCountForLevel = 8;
        public const int MaxLevelCount = 3;

        static readonly string[] Games = { "filling_game", "blocky_game", "slices_game" };
        static readonly Random random = new Random();

        readonly object sync = new object();
        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly List<Score> scores = new List<Score>();
        readonly List<FireHoseEvent> fireHoseEvents = new List<FireHoseEvent>();
        readonly List<RequestRecord> requests = new List<RequestRecord>();
        readonly Dictionary<string, Func<string, JsonData, HttpListenerRequest, JsonData>> routes;
        readonly JsonData remoteConfig;
        readonly long eventStart;
        HttpListener listener;
        Thread thread;
        int lastCardTimestamp;

        /// <summary>Port 0 picks a free port. A null configPath means remote_config.json beside the program.</summary>
        public Server(int port = 0, string configPath = null)
        {
            Port = port != 0 ? port : FreePort();
            ConfigPath = configPath ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "remote_config.json");
            remoteConfig = JsonMapper.ToObject(File.ReadAllText(ConfigPath));
            eventStart = NowMs() - 3600 * 1000L;
            routes = new Dictionary<string, Func<string, JsonData, HttpListenerRequest, JsonData>>
            {
                { "POST /user/", (uid, body, req) => LoginOrUpdate(uid, body) },
                { "GET /tbc/game_event/event_feeds/", (uid, body, req) => EventFeeds() },
                { "GET /tbc/game_event/leader_board/", (uid, body, req) => LeaderBoard(uid, req.QueryString["event_id"], req.QueryString["sub_event_id"]) },
                { "POST /tbc/game_event/update_score/", (uid, body, req) => UpdateScore(uid, body) },
                { "GET /tbc/sync_time/", (key, body, req) => Obj("utc_time", NowMs()) },
                { "POST /tbc/user/upload_user_data/", (uid, body, req) => UploadUserData(FindUser(uid), body) },
                { "GET /tbc/user/user_data/", (uid, body, req) => Obj("is_Purchase_NoAds", FindUser(uid).is_Purchase_NoAds) },
                { "POST /shop/purchase/", (uid, body, req) => Purchase(FindUser(uid)) },
                { "POST /shop/purchase/iap_check_only/", (uid, body, req) => Purchase(FindUser(uid)) },
                { "POST /bonus/video_bonus/", (uid, body, req) => VideoBonus(FindUser(uid), body) },
                { "POST /coins/cost/", (uid, body, req) => CostCoins(FindUser(uid), body) },
                { "POST /wallet/claim_card/", (uid, body, req) => ClaimCard(FindUser(uid), body) },
                { "POST /wallet/refresh_status/", (uid, body, req) => WalletStatus(FindUser(uid)) },
                { "POST /wallet/get_code/", (uid, body, req) => CardCode(FindUser(uid), body) },
                { "POST " + BehaviorRoute, (rest, body, req) => FireHose(BehaviorRoute, body) },
                { "POST " + AdEventRoute, (rest, body, req) => FireHose(AdEventRoute, body) },
            };
            foreach (string game in Games)
            {
                routes.Add("POST /game/" + game + "/play/", (uid, body, req) => PlayGame(FindUser(uid), game));
                routes.Add("POST /game/" + game + "/refresh/", (uid, body, req) => RefreshGame(FindUser(uid), game));
            }
        }

        public int Port { get; private set; }
        public string ConfigPath { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }
        public string CurrentEventId { get { return "weekly_1"; } }

        /// <summary>Raised after each request is answered (on the server thread).</summary>
        public event Action<RequestRecord> RequestHandled;

        // Copies taken under the lock; the objects inside are the live ones.
        public Dictionary<string, User> Users { get { lock (sync) { return new Dictionary<string, User>(users); } } }
        public List<Score> Scores { get { lock (sync) { return new List<Score>(scores); } } }
        public List<FireHoseEvent> FireHoseEvents { get { lock (sync) { return new List<FireHoseEvent>(fireHoseEvents); } } }
        public List<RequestRecord> Requests { get { lock (sync) { return new List<RequestRecord>(requests); } } }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "GiftServer" };
            thread.Start();
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            thread.Join(2000);
            listener = null;
        }

        /// <summary>md5hex(body + md5hex(salt)), lower case, over UTF-8 bytes, as the client's NetworkExtensions does.</summary>
        public static string AccessKey(string body)
        {
            return Md5Hex(body + Md5Hex(Salt));
        }

        public static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>Reverses ObvaBex.Extensions.EncryptString: Base64(IV + AES-256-CBC/PKCS7), key SHA-256("ObvaBex.Extensions").</summary>
        public static string Decrypt(string data)
        {
            byte[] all = Convert.FromBase64String(data);
            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(FireHoseKeyText));
                aes.IV = all.Take(16).ToArray();
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(all, 16, all.Length - 16));
                }
            }
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("GiftServer: " + e);
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            RequestRecord record = new RequestRecord
            {
                Method = request.HttpMethod,
                Path = request.Url.AbsolutePath,
                Query = request.Url.Query.TrimStart('?'),
            };
            string bodyText;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                bodyText = reader.ReadToEnd();
            }

            JsonData reply;
            lock (sync)
            {
                requests.Add(record);
                try
                {
                    reply = Dispatch(record, bodyText, request);
                    record.Status = 200;
                }
                catch (HttpError e)
                {
                    record.Status = e.Status;
                    reply = Obj("error_code", e.Status);
                    reply["error_msg"] = e.Message;
                }
            }

            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJson());
            context.Response.StatusCode = record.Status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            if (RequestHandled != null)
            {
                RequestHandled(record);
            }
        }

        JsonData Dispatch(RequestRecord record, string bodyText, HttpListenerRequest request)
        {
            foreach (var route in routes)
            {
                string[] parts = route.Key.Split(' ');
                string rest = record.Path.StartsWith(parts[1]) ? record.Path.Substring(parts[1].Length) : null;
                if (parts[0] != record.Method || rest == null || rest.Contains("/"))
                {
                    continue;
                }
                // The main API signs every POST; the FireHose posts are not signed.
                bool firehose = parts[1] == BehaviorRoute || parts[1] == AdEventRoute;
                if (firehose && rest.Length > 0)
                {
                    continue;
                }
                if (record.Method == "POST" && !firehose && request.QueryString["accesskey"] != AccessKey(bodyText))
                {
                    throw new HttpError(403, "bad accesskey");
                }
                JsonData body;
                try
                {
                    body = bodyText.Trim().Length == 0 ? null : JsonMapper.ToObject(bodyText);
                }
                catch (JsonException)
                {
                    throw new HttpError(400, "body is not JSON");
                }
                return route.Value(Uri.UnescapeDataString(rest), body, request);
            }
            throw new HttpError(404, "no route " + record.Method + " " + record.Path);
        }

        // --- user ---

        JsonData LoginOrUpdate(string uid, JsonData body)
        {
            JsonData input = Get(body, "user");
            User user;
            if (Str(body, "action") == UpdateUserAction)
            {
                user = FindUser(uid);
                if (!string.IsNullOrEmpty(Str(input, "ut")))
                {
                    user.ut = Str(input, "ut");
                }
                return Obj("user", UserJson(user));
            }

            if (users.TryGetValue(uid, out user))
            {
                user.first_signup_user = 0;
            }
            else
            {
                string id = Guid.NewGuid().ToString("N").Substring(0, 12);
                user = new User
                {
                    user_id = id,
                    name = "Player" + (users.Count + 1),
                    country_code = Str(Get(body, "login_info"), "country_code") ?? "US",
                    ut = "g",
                    first_signup_user = 1,
                };
                users[id] = user;
            }
            user.name = Str(input, "name") ?? user.name;
            user.country_code = Str(input, "country_code") ?? user.country_code;
            if (!string.IsNullOrEmpty(Str(input, "ut")))
            {
                user.ut = Str(input, "ut");
            }
            JsonData reply = Obj("user", UserJson(user));
            reply["remote_config"] = remoteConfig;
            return reply;
        }

        User FindUser(string uid)
        {
            User user;
            if (!users.TryGetValue(uid, out user))
            {
                throw new HttpError(404, "unknown user " + uid);
            }
            return user;
        }

        static JsonData UserJson(User user)
        {
            JsonData data = Obj("user_id", user.user_id);
            data["name"] = user.name;
            data["user_name"] = user.user_name;
            data["coins"] = user.coins;
            data["country_code"] = user.country_code;
            data["email"] = user.email;
            data["device_token"] = user.device_token;
            data["ut"] = user.ut;
            data["first_signup_user"] = user.first_signup_user;
            return data;
        }

        JsonData UploadUserData(User user, JsonData body)
        {
            JsonData data = Get(body, "data");
            if (Get(data, "is_Purchase_NoAds") != null && Get(data, "is_Purchase_NoAds").IsBoolean)
            {
                user.is_Purchase_NoAds = (bool)data["is_Purchase_NoAds"];
            }
            return Obj(null, null);
        }

        JsonData Purchase(User user)
        {
            // The store's receipt cannot be verified here, so nothing is granted.
            JsonData reply = Obj("user", UserJson(user));
            reply["user_package"] = Arr();
            reply["error_msg"] = "receipt not verified";
            return reply;
        }

        JsonData VideoBonus(User user, JsonData body)
        {
            int reward = (int)Math.Max(0, Num(body, "game_reward"));
            user.coins += reward;
            JsonData reply = Obj("user", UserJson(user));
            reply["reward"] = reward;
            reply["error_code"] = 0;
            reply["error_msg"] = "";
            return reply;
        }

        JsonData CostCoins(User user, JsonData body)
        {
            long cost = Num(body, "cost_coins");
            int code = cost < 0 ? 2 : cost > user.coins ? 1 : 0;
            if (code == 0)
            {
                user.coins -= (int)cost;
            }
            JsonData reply = Obj("user", UserJson(user));
            reply["error_code"] = code;
            reply["error_msg"] = code == 0 ? "" : code == 1 ? "not enough coins" : "bad cost_coins";
            return reply;
        }

        // --- game event ---

        JsonData EventFeeds()
        {
            JsonData current = Obj("event_id", CurrentEventId);
            current["start_timestamp"] = eventStart;
            current["deadline_timestamp"] = eventStart + 7 * 24 * 3600 * 1000L;
            current["title"] = "Weekly Parking Challenge";
            current["desc"] = "Clear boards, post your best score.";
            current["status"] = "running";
            JsonData first = Obj("upper_rank", 1);
            first["floor_rank"] = 1;
            first["reward"] = Arr(Reward("500"));
            JsonData rest = Obj("upper_rank", 2);
            rest["floor_rank"] = 10;
            rest["reward"] = Arr(Reward("100"));
            current["reward_config"] = Obj("reward_list", Arr(first, rest));
            JsonData rule = Obj("type", "score");
            rule["message"] = "The highest score wins.";
            JsonData season = Obj("id", "s1");
            season["title1"] = "Season 1";
            season["title2"] = "Week 1";
            current["config"] = Obj("rule", rule);
            current["config"]["season"] = season;
            return Obj("current_event", current);
        }

        static JsonData Reward(string coins)
        {
            JsonData reward = Obj("reward_type", "coins");
            reward["reward_detail"] = coins;
            return reward;
        }

        JsonData UpdateScore(string uid, JsonData body)
        {
            Score score = new Score
            {
                user_id = uid,
                event_id = Str(body, "event_id"),
                sub_event_id = Str(body, "sub_event_id"),
                score_number_part = Str(body, "score_number_part") ?? "0",
                score_unit_part = Str(body, "score_unit_part") ?? "0",
            };
            if (score.event_id == null)
            {
                throw new HttpError(400, "event_id is missing");
            }
            Score old = scores.Find(s => s.user_id == uid && s.event_id == score.event_id && s.sub_event_id == score.sub_event_id);
            bool isNew = old == null || Compare(score, old) > 0;
            if (isNew)
            {
                scores.Remove(old);
                scores.Add(score);
            }
            Score kept = isNew ? score : old;
            JsonData record = Obj("user_id", uid);
            record["score_number_part"] = kept.score_number_part;
            record["score_unit_part"] = kept.score_unit_part;
            record["event_id"] = kept.event_id;
            record["has_got_reward"] = 0;
            JsonData reply = Obj("is_new_high_score", isNew);
            reply["user_record"] = record;
            return reply;
        }

        JsonData LeaderBoard(string uid, string eventId, string subEventId)
        {
            if (eventId == null)
            {
                throw new HttpError(400, "event_id is missing");
            }
            // Each user's best score in the event (or in the sub-event when one is given), highest first.
            List<Score> board = scores
                .Where(s => s.event_id == eventId && (subEventId == null || s.sub_event_id == subEventId))
                .GroupBy(s => s.user_id)
                .Select(g => g.Aggregate((a, b) => Compare(b, a) > 0 ? b : a))
                .ToList();
            board.Sort((a, b) => Compare(b, a));
            JsonData top = Arr();
            int userRank = 0;
            for (int i = 0; i < board.Count; i++)
            {
                User user;
                users.TryGetValue(board[i].user_id, out user);
                JsonData entry = Obj("user_id", board[i].user_id);
                entry["user_name"] = user != null ? user.name : board[i].user_id;
                entry["piture_url"] = "";
                entry["reward_detail"] = "";
                entry["rank"] = i + 1;
                entry["score_number_part"] = board[i].score_number_part;
                entry["score_unit_part"] = board[i].score_unit_part;
                top.Add(entry);
                if (board[i].user_id == uid)
                {
                    userRank = i + 1;
                }
            }
            JsonData reply = Obj("top_list", top);
            reply["user_rank"] = userRank;
            reply["total_player_count"] = board.Count;
            return reply;
        }

        /// <summary>The unit part counts first (a higher unit is a bigger score), then the number part; both numeric.</summary>
        static int Compare(Score a, Score b)
        {
            int unit = Number(a.score_unit_part).CompareTo(Number(b.score_unit_part));
            return unit != 0 ? unit : Number(a.score_number_part).CompareTo(Number(b.score_number_part));
        }

        static double Number(string text)
        {
            double value;
            return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        // --- mini-games: StageCountForLevel stages a level, 10 coins a stage and 50 for a level's last stage ---

        JsonData PlayGame(User user, string game)
        {
            GameItem item = Item(user, game);
            bool lastStage = item.stage == StageCountForLevel;
            int reward = lastStage ? 50 : 10;
            int hintReward = lastStage ? 1 : 0;
            user.coins += reward;
            item.hint += hintReward;
            item.level_clear = lastStage;
            if (!lastStage)
            {
                item.stage++;
            }
            else if (item.level < MaxLevelCount)
            {
                item.level++;
                item.stage = 1;
            }
            JsonData reply = Obj("game_id", game);
            reply["game_item"] = ToData(item);
            reply["reward"] = reward;
            reply["is_big_win"] = lastStage;
            reply["hint_reward"] = hintReward;
            reply["user"] = UserJson(user);
            return reply;
        }

        JsonData RefreshGame(User user, string game)
        {
            JsonData stages = Obj("1-" + (StageCountForLevel - 1), 10);
            stages[StageCountForLevel.ToString()] = 50;
            JsonData config = Obj("stage_count_for_level", StageCountForLevel);
            config["max_level_count"] = MaxLevelCount;
            config["level_stage_reward_model"] = Obj("1-" + MaxLevelCount, stages);
            JsonData reply = Obj("game_id", game);
            reply["game_item"] = ToData(Item(user, game));
            reply["game_config"] = config;
            return reply;
        }

        static GameItem Item(User user, string game)
        {
            GameItem item;
            if (!user.games.TryGetValue(game, out item))
            {
                item = new GameItem();
                user.games[game] = item;
            }
            return item;
        }

        // --- wallet: gift cards bought with coins ---

        static JsonData CardList()
        {
            return Arr(Card("5", 5000), Card("10", 9000));
        }

        static JsonData Card(string worth, double price)
        {
            JsonData card = Obj("currency", "USD");
            card["worth"] = worth;
            card["price"] = price;
            card["card_type"] = "amazon";
            return card;
        }

        static JsonData WalletJson(User user)
        {
            JsonData wallet = Obj("redeemed_card_count", user.wallet.Count);
            wallet["redeemed_card_list"] = Arr(user.wallet.Select(c => ToData(c)).ToArray());
            return wallet;
        }

        JsonData ClaimCard(User user, JsonData body)
        {
            JsonData card = CardList().Cast<JsonData>().FirstOrDefault(c =>
                (string)c["currency"] == Str(body, "currency") && (string)c["worth"] == Str(body, "worth") && (string)c["card_type"] == Str(body, "card_type"));
            if (card == null)
            {
                throw new HttpError(400, "no such card");
            }
            int price = (int)(double)card["price"];
            if (user.coins < price)
            {
                throw new HttpError(400, "not enough coins");
            }
            user.coins -= price;
            lastCardTimestamp = Math.Max(lastCardTimestamp + 1, (int)(NowMs() / 1000));
            user.wallet.Add(new WalletCard
            {
                currency = (string)card["currency"],
                worth = (string)card["worth"],
                card_type = (string)card["card_type"],
                card_timestamp = lastCardTimestamp,
                status = "pending",
            });
            JsonData reply = Obj("card_list", CardList());
            reply["wallet"] = WalletJson(user);
            reply["user"] = UserJson(user);
            return reply;
        }

        JsonData WalletStatus(User user)
        {
            JsonData currency = Obj("currency", "USD");
            currency["desc"] = "US dollar";
            JsonData type = Obj("card_type", "amazon");
            type["desc"] = "Amazon gift card";
            JsonData reply = Obj("available_currency_list", Arr(currency));
            reply["available_card_type_list"] = Arr(type);
            reply["card_list"] = CardList();
            reply["wallet"] = WalletJson(user);
            return reply;
        }

        JsonData CardCode(User user, JsonData body)
        {
            long timestamp = Num(body, "card_timestamp");
            WalletCard card = user.wallet.Find(c => c.card_timestamp == timestamp);
            if (card == null)
            {
                throw new HttpError(404, "no card " + timestamp);
            }
            if (card.claim_code == null)
            {
                card.claim_code = "LMO-" + random.Next(0x10000000, int.MaxValue).ToString("X8");
                card.status = "claimed";
            }
            return ToData(card);
        }

        // --- FireHose ---

        JsonData FireHose(string route, JsonData body)
        {
            string data = Str(body, "data");
            string json;
            try
            {
                json = Decrypt(data);
            }
            catch (Exception)
            {
                throw new HttpError(400, "data does not decrypt");
            }
            fireHoseEvents.Add(new FireHoseEvent { Route = route, Json = json });
            JsonData reply = Obj("code", 0);
            reply["message"] = "ok";
            return reply;
        }

        // --- helpers ---

        static long NowMs()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>An object with one key (or an empty one when key is null).</summary>
        static JsonData Obj(string key, JsonData value)
        {
            JsonData data = new JsonData();
            data.SetJsonType(JsonType.Object);
            if (key != null)
            {
                data[key] = value;
            }
            return data;
        }

        static JsonData Arr(params JsonData[] items)
        {
            JsonData data = new JsonData();
            data.SetJsonType(JsonType.Array);
            foreach (JsonData item in items)
            {
                data.Add(item);
            }
            return data;
        }

        static JsonData ToData(object value)
        {
            return JsonMapper.ToObject(JsonMapper.ToJson(value));
        }

        static JsonData Get(JsonData data, string key)
        {
            return data != null && data.IsObject && ((IDictionary)data).Contains(key) ? data[key] : null;
        }

        static string Str(JsonData data, string key)
        {
            JsonData value = Get(data, key);
            return value == null || value.GetJsonType() == JsonType.None ? null : value.IsString ? (string)value : value.ToJson();
        }

        static long Num(JsonData data, string key)
        {
            JsonData value = Get(data, key);
            return value == null ? 0 : value.IsInt ? (int)value : value.IsLong ? (long)value : value.IsDouble ? (long)(double)value : 0;
        }
    }

    class HttpError : Exception
    {
        public readonly int Status;

        public HttpError(int status, string message) : base(message)
        {
            Status = status;
        }
    }
}
