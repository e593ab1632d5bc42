/*
 * Holds one Facebook user's id, name, score, ranks and statistics, fills them from the Graph API
 * or from the FBData store, and loads a square avatar sprite. Fetches, score posts, loads and rank
 * changes end in Updated, which saves when autoSave is on and, once a name is known, raises
 * events. Fetch, FetchScore and UpdateScore return at once and act in API callbacks. GetPicture is
 * an iterator that yields on the WWW download, so it runs as a Unity coroutine.
 */
namespace SelneTo {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Facebook.Unity;
    using UnityEngine;

    [Serializable]
    public class FBUserInfo : IComparable {

        #region Public Fields and Properties

        public long id;
        public string name;
        public int score { get; private set; }

        // Dynamic stats to track player actions through the game
        // could be "distance traveled"
        // could be "enemies killed"
        public Dictionary<string, int> statistics = new Dictionary<string, int>();

        // Player ranks on leaderboards
        public Dictionary<string, int> ranks = new Dictionary<string, int>();

        /// <summary>
        /// Left out of serialization; Load does not restore it, so GetPicture rebuilds it.
        /// </summary>
        [NonSerialized]
        public Sprite picture;

        /// <summary>
        /// Graph picture URL that asks for a square of the configured height. The string is built
        /// from a fixed format, so it is never empty.
        /// </summary>
        public string picURL {
            get { return string.Format("https://graph.facebook.com/{0}/picture?type=large&width={1}&height={1}", id,
                    SingletonScriptableObject<FBSettings>.Instance.GetImageheight());} }

        public System.Action<FBUserInfo> onUpdated;

        #endregion Public Fields and Properties

        #region Constructor

        /// <summary>
        /// autoSave is still false here, so this Updated call saves nothing; with no name yet it
        /// raises no events either.
        /// </summary>
        public FBUserInfo(long id) {
            this.id = id;

            Updated();
        }

        #endregion Constructor

        #region Public Interface

        public bool isProcessingPicture     { get; private set; }

        /// <summary>
        /// Because picURL is never empty, this turns on name alone.
        /// </summary>
        public bool isUserInfoFetched {
            get {
                return !string.IsNullOrEmpty(this.name) && !string.IsNullOrEmpty(picURL);
            }
            set { }
        }

        // True if the user had the same id as the user who is logged in
        // It means the player is the current connected user or him selft
        public bool isPlayer {
            // The token's user id is a string, converted to long for the comparison; with no token
            // the user is never the player.
            get {
                if (AccessToken.CurrentAccessToken != null)
                    return Convert.ToInt64(AccessToken.CurrentAccessToken.UserId) == id;
                else
                    return false;
            }
            set { }
        }

        public bool isPictureLoaded {
            get {
                return picture != null;
            }
            set { }
        }

        public bool autoSave                { get; private set; }

        private void OnDestroy() {
            FBManager.allUsers.Remove(this);
        }

        /// <summary>
        /// With value false, or when no stored record exists, the profile is fetched from the
        /// network. autoSave is set after Load, so it overrides the stored flag that Load copied.
        /// Fetch callbacks arriving later then save when value is true. Returns this for chaining.
        /// </summary>
        public FBUserInfo AutoSaveAndLoad(bool value) {

            if (!value || !Load())
                Fetch(id);

            autoSave = value;

            return this;
        }

        public void Fetch() {
            Fetch(id);
        }

        /// <summary>
        /// Ids of 0 or less are rejected with a log, and the call does nothing when not logged in.
        /// The name request and FetchScore run side by side, and each calls Updated when its own
        /// reply arrives.
        /// </summary>
        public void Fetch(long id) {
            if (id <= 0) {
                FBEvents.Log("FB User id is not correct");
                return;
            } else if (FB.IsLoggedIn) {
                FB.API(id.ToString() + "?fields=name", HttpMethod.GET, result => {
                    if (string.IsNullOrEmpty(result.Error) && !result.Cancelled) {
                        this.name = result.ResultDictionary["name"] as string;

                        Updated();
                    } else {
                        FBEvents.Log(result.Error);
                    }
                });

                FetchScore();
            }

        }

        // Score
        public void FetchScore(System.Action<int> onComplete = null) {
            // Unlike Fetch, a missing login is logged here. On an API error, or a score field that
            // does not convert, the score keeps its value. Updated and onComplete still run with
            // that value.
            if (!FB.IsLoggedIn) {
                FBEvents.Log("Need to log in");
                return;
            } else if (id <= 0) {
                FBEvents.Log("FB User id is not correct");
                return;
            }

            FB.API(string.Format("{0}/score", id), HttpMethod.GET, result => {
                if (string.IsNullOrEmpty(result.Error) && !result.Cancelled) {
                    try {
                        score = Convert.ToInt32(result.ResultDictionary["score"]);
                    } catch {

                    }
                }

                Updated();
                if (onComplete != null)
                    onComplete(score);
            });
        }

        public void UpdateScore(int newScore = -1, System.Action<bool> onSuccess = null) {
            // prevScore is -1 until the name is known, so the first score set on an unfetched user
            // counts as a change.
            int prevScore =  (isUserInfoFetched) ? score : -1;

            // For any user other than the logged-in one, a non-negative score is stored locally
            // with no event and no upload. A score of -1 leaves it unchanged.
            if (!isPlayer) {
                if (newScore >= 0)
                    score = newScore;
                return;
            }

            // Without the first publish permission, a login is requested and, once granted,
            // UpdateScore repeats and posts; this call posts nothing.
            if (!FB.IsLoggedIn || !AccessToken.CurrentAccessToken.Permissions.Contains(SingletonScriptableObject<FBSettings>.Instance.publishPermission[0])) {

                FB.LogInWithPublishPermissions(SingletonScriptableObject<FBSettings>.Instance.publishPermission,
                    loginResult => {
                        // The retry runs only when the permission is now present and the login
                        // reported no error and no cancel. Otherwise nothing is posted and
                        // onSuccess is not called.
                        if (FB.IsLoggedIn && AccessToken.CurrentAccessToken.Permissions.Contains(SingletonScriptableObject<FBSettings>.Instance.publishPermission[0])) {
                            if (string.IsNullOrEmpty(loginResult.Error) && !loginResult.Cancelled)
                                UpdateScore(newScore, onSuccess);
                        } else {
                            FBEvents.Log("No publish_actions! permission");
                        }
                    });
                return;
            }

            // -1 means post the current score without changing it. The change event fires only
            // when the new score differs; for example, prevScore 120 with newScore 150 raises
            // (120, 150).
            if (newScore >= 0) {
                score = newScore;

                if (prevScore != newScore) {
                    if (FBEvents.OnPlayerScoreChanged != null) {
                        FBEvents.OnPlayerScoreChanged(prevScore, newScore);
                    }
                }
            }

            Dictionary<string, string> paramsDictionary = new Dictionary<string, string>() { { "score", this.score.ToString() } };

            FB.API("/me/scores", HttpMethod.POST, r => {
                if (onSuccess != null)
                    onSuccess(string.IsNullOrEmpty(r.Error) && !r.Cancelled);

                Updated();
            },
                paramsDictionary
            );
        }


        // Picture
        public IEnumerator GetPicture(System.Action<bool, Sprite> onComplete = null) {
            // A second call while a picture exists or a load is running ends at once, without
            // calling onComplete.
            if (picture != null || isProcessingPicture)
                yield break;

            isProcessingPicture = true;

            Texture2D tex = new Texture2D(2, 2);
            // A cached file is used as it is, without the square crop below, and the download is
            // skipped.
            if (File.Exists(FBData.GetPicturePath(id))) {

                byte[] bytes = File.ReadAllBytes(FBData.GetPicturePath(id));
                tex.LoadImage(bytes);

                if (FBEvents.OnImageLoadedLocally != null) {
                    FBEvents.OnImageLoadedLocally();
                }
            } else {

                WWW www = new WWW(picURL);
                yield return www;

                if (www.error != null) {
                    Debug.Log(www.error);
                    if (onComplete != null)
                        onComplete(false, null);

                    isProcessingPicture = false;
                    yield break;
                }

                tex = www.texture;
                // Crops the largest square, centered horizontally but taken from the top for
                // portrait images, since texture rows start at the bottom. A 200×300 image gives
                // halfSide 100, startX 0, startY 100; a 300×200 image gives startX 50, startY 0.
                if (tex.width != tex.height) {
                    int halfSide = Mathf.Min(tex.width, tex.height) / 2;

                    Texture2D cropped = new Texture2D(halfSide * 2, halfSide * 2, tex.format, false);

                    int startX = tex.width / 2 - halfSide, startY = (tex.height > tex.width) ? tex.height - halfSide * 2 : tex.height / 2 - halfSide;

                    cropped.SetPixels(tex.GetPixels(startX, startY, halfSide * 2, halfSide * 2));
                    cropped.Apply();

                    tex = cropped;
                }

                // Only downloads are written to disk, as JPG at FBData.GetPicturePath, and only
                // when autoSave is on.
                if (autoSave) {
                    Directory.CreateDirectory(FBData.PicturesPath);

                    byte[] bytes = tex.EncodeToJPG();

                    File.WriteAllBytes(FBData.GetPicturePath(id), bytes);

                    if (FBEvents.OnImageSavedLocally != null) {
                        FBEvents.OnImageSavedLocally();
                    }
                }
            }

            yield return null;

            this.picture  = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(.5f, .5f));

            if (onComplete != null)
                onComplete(true, this.picture);

            Updated();


            isProcessingPicture = false;
        }

        #endregion Public Interface

        /// <summary>
        /// Orders by ascending score. other must be an FBUserInfo: with null or another type the
        /// cast yields null and the score access throws.
        /// </summary>
        public int CompareTo(object other) {
            return this.score.CompareTo((other as FBUserInfo).score);
        }

        // Saving/Loading user info
        public void Save() {

            // Only id 0 is refused here, whereas Load refuses every id of 0 or less.
            if (this.id == 0) {
                FBEvents.Log("Error User id cant be : 0");
                return;
            }

            FBData.SaveUser(this);
        }

        public bool Load() {
            if (this.id <= 0) {
                FBEvents.Log("Error User id cant be less or equal to 0");
                return false;
            }

            FBUserInfo loadedUserData = FBData.LoadUser(id);

            if (loadedUserData == null)
                return false;

            try {
                this.name = loadedUserData.name;
                this.id = loadedUserData.id;
                this.score = loadedUserData.score;
                this.autoSave = loadedUserData.autoSave;
                // The dictionaries are assigned, not copied, so this user and the stored record
                // share them afterwards.
                this.ranks = loadedUserData.ranks;
                this.statistics = loadedUserData.statistics;

            } catch (System.Exception e) {
                FBEvents.Log(e.Message);
                return false;
            }

            Updated();
            return true;
        }

        #region Ranks/Statistics

        /// <summary>
        /// Saving comes first, so with autoSave on a record is written even before a name is known.
        /// The first logged-in user to update becomes FBManager.player, but only when something
        /// listens to OnPLayerInfoUpdated.
        /// </summary>
        private void Updated() {

            if (autoSave)
                Save();

            if (isUserInfoFetched) {
                if (onUpdated != null)
                    onUpdated(this);

                if (isPlayer && FBEvents.OnPLayerInfoUpdated != null) {

                    if (FBManager.player == null)
                        FBManager.player = this;

                    FBEvents.OnPLayerInfoUpdated(this);
                }
            }
        }

        public void SetRank(string leaderboardName, int _value) {
            if (ranks == null)
                ranks = new Dictionary<string, int>();
            /*
             * Demo Custom Stuff
             * for now I put "fb_" prefix to know that it is 
             * from facebook not playfab
             */
            string key = "fb_" + leaderboardName;

            if (!ranks.ContainsKey(key))
                ranks.Add(key, _value);
            else
                ranks[key] = _value;

            Updated();
        }

        public int GetRank(string leaderboardName) {
            if (ranks == null)
                ranks = new Dictionary<string, int>();

            /*
             * Demo Custom Stuff
             * for now I put "fb_" prefix to know that it is 
             * from facebook not playfab
             */
            string key = "fb_" + leaderboardName;

            int value = -1;
            // When the key is absent, TryGetValue writes 0 over the -1. A rank missing both here
            // and in every leaderboard therefore comes back as 0.
            ranks.TryGetValue(key, out value);

            if (value <= 0) {
                // Falls back to the loaded leaderboard with the same unprefixed name. Its GetRank
                // re-sorts that board's users, and a positive result is cached through SetRank.
                Leboard leboard = FBManager.allLeaderboards.Find(lb => lb.name.Equals(leaderboardName));

                if (leboard != null) {
                    value = leboard.GetRank(this.id);

                    if (value > 0)
                        SetRank(leaderboardName, value);
                }
            }

            return value;
        }

        #endregion Ranks/Statistics
        public override string ToString() {
            return string.Format("FB id : {0}, name : {1}, score : {2}", id, name, score);
        }
    }
}
