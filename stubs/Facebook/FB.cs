// Stands in for the Facebook SDK: one local user and a store answering the Graph calls, kept as the
// server would between runs in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Facebook.Unity
{
    public static class FB
    {
        public static string UserId = Environment.GetEnvironmentVariable("FB_USER_ID") ?? "1001";
        public static string UserName = Environment.GetEnvironmentVariable("FB_USER_NAME") ?? "Oyuncu";

        class Store
        {
            public Dictionary<long, string> Names = new Dictionary<long, string>();
            public Dictionary<long, int> Scores = new Dictionary<long, int>();
        }

        static string StorePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "Facebook.json"); } }

        // Read when the stand-in starts; written when a user logs in or posts a score.
        static readonly Store store = File.Exists(StorePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(StorePath)) : new Store();
        internal static readonly Dictionary<long, string> Names = store.Names;
        internal static readonly Dictionary<long, int> Scores = store.Scores;
        internal static readonly Dictionary<string, long> Tokens = new Dictionary<string, long>();

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>
        /// Empty here; the SDK logs an app-activation event to Facebook.
        /// </summary>
        public static void ActivateApp()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, callback);
        }

        // A second login keeps the permissions already granted and adds the new ones.
        static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // No dialog opens and the user never cancels: login succeeds at once as UserId with
            // every asked permission granted, where the SDK lets the user refuse.
            long id = long.Parse(UserId);
            List<string> granted = (IsLoggedIn ? AccessToken.CurrentAccessToken.Permissions : new string[0]).Union(permissions).ToList();
            string token = Guid.NewGuid().ToString("N");
            Tokens[token] = id;
            Names[id] = UserName;
            Save();
            AccessToken.CurrentAccessToken = new AccessToken(token, UserId, granted);
            callback?.Invoke(new ResultBase(new Dictionary<string, object> { { "user_id", UserId }, { "access_token", token } }));
        }

        static void Save()
        {
            Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(store));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            // The callback runs before API returns; the SDK sends the request over the network and
            // calls back later.
            callback?.Invoke(Graph(query, method, formData));
        }

        static ResultBase Graph(string query, HttpMethod method, IDictionary<string, string> formData)
        {
            if (!IsLoggedIn)
                return ResultBase.Fail("not logged in");
            string path = query.TrimStart('/').Split('?')[0];
            string[] parts = path.Split('/');
            if (method == HttpMethod.POST && path == "me/scores")
            {
                Scores[long.Parse(AccessToken.CurrentAccessToken.UserId)] = int.Parse(formData["score"]);
                Save();
                return new ResultBase(new Dictionary<string, object> { { "success", true } });
            }
            if (method == HttpMethod.GET && path == "app/scores")
            {
                List<object> data = Scores.OrderByDescending(s => s.Value).Select(s => (object)new Dictionary<string, object>
                {
                    { "user", new Dictionary<string, object> { { "id", s.Key.ToString() }, { "name", Names[s.Key] } } },
                    { "score", s.Value }
                }).ToList();
                return new ResultBase(new Dictionary<string, object> { { "data", data } });
            }
            if (method == HttpMethod.GET && long.TryParse(parts[0], out long id))
            {
                if (!Names.ContainsKey(id))
                    return ResultBase.Fail("unknown user: " + id);
                if (parts.Length == 1)
                    return new ResultBase(new Dictionary<string, object> { { "id", parts[0] }, { "name", Names[id] } });
                if (parts.Length == 2 && parts[1] == "score")
                    return Scores.TryGetValue(id, out int score)
                        ? new ResultBase(new Dictionary<string, object> { { "score", score } })
                        : ResultBase.Fail("no score for user: " + id);
            }
            return ResultBase.Fail("unknown path: " + query);
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            // Where the SDK opens its share dialog, one line shows what the game passed.
            UnityEngine.Debug.Log("Share dialog: " + contentURL + " \"" + contentTitle + "\" " + contentDescription);
            callback?.Invoke(new ResultBase(new Dictionary<string, object> { { "posted_link", contentURL.ToString() } }));
        }

        // Stand-in only: lets a test put another user's score in the store.
        public static void SkorEkle(long id, string name, int score)
        {
            Names[id] = name;
            Scores[id] = score;
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                // No invite dialog opens; the callback gets the link back at once, where the SDK
                // waits on the user.
                callback?.Invoke(new ResultBase(new Dictionary<string, object> { { "app_link_url", appLinkUrl.ToString() } }));
            }
        }
    }
}
