using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Facebook.Unity;



namespace SelneTo {

    /// <summary>
    /// General facebook class
    /// </summary>
    public class FBManager : MonoBehaviour {

        #region FBManager instance
        /// <summary>
        /// Set by the first FBManager to wake; CreateUser depends on it to run coroutines.
        /// </summary>
        public static FBManager instance { get; private set; }
        #endregion


        #region Player data



        /// <summary>
        /// player that is on this device
        /// </summary>
        public static FBUserInfo player { get; set; }



        #endregion


        #region Leboards
        /// <summary>
        /// all leboards that managed by FBManager
        /// </summary>
        [NonSerialized] public static List<Leboard> allLeaderboards = new List<Leboard>();


        /// <summary>
        /// friends leaderboard (the main)
        /// </summary>
        [NonSerialized] public Leboard friends;

        UiPanelAnimator panelAnim;

        public FBLeboardToUI leboardToUI;
        #endregion


        #region Users
        [NonSerialized] public static List<FBUserInfo> allUsers = new List<FBUserInfo>();
        #endregion



        /// <summary>
        /// Only one FBManager may exist. Later copies are destroyed and return before they
        /// subscribe events or create leaderboards.
        /// </summary>
        private void Awake() {
            if (instance == null) {
                instance = this;
            } else {
                DestroyImmediate(this.gameObject);
                return;
            }

            // Debug messages reach the console only at Full log level.
            if (FBSettings.Instance.logLevel == FBLogLevel.Full) {
                FBEvents.OnDebugMessage += (string message) => Debug.Log(message);
            }


            // Placeholder from settings, registered in allLeaderboards; LoadLeaderboard later
            // replaces it.
            friends = CreateLeaderboard(
                    FBSettings.Instance.mainLeaderboardName,
                    null,
                    _sortType: FBSettings.Instance.sortType,
                    _updateEvery: FBSettings.Instance.updateProgressEvery);

            // Passing true also finds the panel while it is inactive; the panel starts hidden.
            panelAnim = transform.GetComponentInChildren<UiPanelAnimator>(true);
            panelAnim.gameObject.SetActive(false);
            HideLeaderboard();

            // FB.Init receives the current delegate values of OnInitComplete and OnHideUnity, so
            // their handlers must be added before InitFB runs.
            SubscribeEvents();

            //Initializtion FB stuff(login)
            InitFB();

        }


        /// <summary>
        /// Waits one frame, so listeners added in other components' Start are in place before
        /// OnFBReady fires, and then until FB is initialized, when a saved login becomes valid.
        /// </summary>
        IEnumerator Start() {


            do {
                yield return null;
            } while (!FB.IsInitialized);


            if (FB.IsLoggedIn) {
                FBEvents.OnFBReady?.Invoke();


            } else {
                // This handler stays subscribed, so each later successful login fires OnFBReady
                // again.
                FBEvents.OnLogIn += (ILoginResult r) => {
                    if (FB.IsLoggedIn) {
                        FBEvents.OnFBReady?.Invoke();

                    }
                };
            }
        }




        #region Subscription


        void SubscribeEvents() {
            //hide unity init.
            FBEvents.OnHideUnity += (bool isUnityShown) => { Time.timeScale = (isUnityShown ? 1 : 0); };

            //init
            FBEvents.OnInitComplete += FB.ActivateApp;


            //When FB is ready
            FBEvents.OnFBReady += () => {

                // The token's user id string becomes a long. The player must exist before
                // LoadLeaderboard, which adds them.
                player = CreateUser(Convert.ToInt64(AccessToken.CurrentAccessToken.UserId));
                LoadLeaderboard();
            };
        }

        #endregion



        #region FB init, login, leaderboard


        /// <summary>
        /// Initialize FB
        /// </summary>
        public void InitFB() {
            // FB.Init runs only once; later calls just report app activation.
            if (FB.IsInitialized) {
                FB.ActivateApp();
            } else {
                FB.Init(FBEvents.OnInitComplete, FBEvents.OnHideUnity);
            }
        }


        /// <summary>
        /// Log in to facebook
        /// </summary>
        public void LogIn() {
            if (!FB.IsLoggedIn) {
                FBEvents.Log("Logging in");
                FB.ActivateApp();
                // OnLogIn listeners, including the one from Start, run before OnAfterLogIn
                // listeners.
                FB.LogInWithReadPermissions(
                        FBSettings.Instance.readPermissions,
                        (ILoginResult r) => {
                            FBEvents.OnLogIn?.Invoke(r);
                            FBEvents.OnAfterLogIn?.Invoke(r);
                        });
            }
        } 

        /// <summary>
        /// Log out
        /// </summary>
        public void LogOut() {
            FB.LogOut();
            FBEvents.OnLogOut?.Invoke();
        }

        /// <summary>
        /// Load leaderboard
        /// </summary>
        public void LoadLeaderboard() {

            // When logged out it reads only the cache, and OnFriendLeboardLoaded is not raised.
            if (!FB.IsLoggedIn) {
                FBEvents.Log("Need to log in : Trying to load from cache");
                friends.TryLoadFromCache(FBSettings.Instance.mainLeaderboardName);
                return;
            }

            FB.API("app/scores", HttpMethod.GET, (IGraphResult result) => {
                if (string.IsNullOrEmpty(result.Error) && !result.Cancelled) {
                    var data = result.ResultDictionary["data"] as List<object>;
                    List<FBUserInfo> leboardUsers = new List<FBUserInfo>();
                    // The empty catch skips entries whose id, name or score fail to convert.
                    for (int i = 0; i < data.Count; i++) {

                        var usr = ((Dictionary<string, object>)data[i])["user"] as Dictionary<string, object>; //user info from results
                        try {
                            leboardUsers.Add(CreateUser(
                                    Convert.ToInt64(usr["id"]),
                                    Convert.ToString(usr["name"]),
                                    Convert.ToInt32(((Dictionary<string, object>)data[i])["score"])
                                ));
                        } catch (Exception) { }
                    }
                    // Built directly rather than through CreateLeaderboard, so this instance is
                    // not added to allLeaderboards.
                    friends = new Leboard(FBSettings.Instance.mainLeaderboardName, leboardUsers, FBSettings.Instance.sortType, FBSettings.Instance.updateProgressEvery);
                    friends.AddUser(player);
                    FBEvents.OnFriendLeboardLoaded?.Invoke(friends);
                } else {
                    // On error or cancel, friends keeps its previous data.
                    FBEvents.Log(result.Error);
                }
            });
        }

        /// <summary>
        /// Shows friend leaderboard
        /// </summary>
        public void ShowLeaderboard() {


            ShowLeaderboard(friends);
        }

        public void ShowLeaderboard(Leboard _leboard) {
            Debug.Log("Clstı");
            // A missing key reads as 0. The post does not delay showing the panel.
            int ToplamScore = PlayerPrefs.GetInt("ToplamScore");
            if (FB.IsLoggedIn) {
                PostScore(ToplamScore, success => {
                    Debug.Log("Score posted successfully : " + success);
                });
            }

            // The panel is inactive after Awake, so it must be activated before it can animate.
            panelAnim.gameObject.SetActive(true);

            panelAnim.PlayOpen();
            leboardToUI.Visualize(_leboard);
        }


        ///<summary>
        /// Hides friend leaderboard
        /// </summary>
        public void HideLeaderboard() {
            leboardToUI.Hide();
            panelAnim.PlayClose();
        }



        #endregion

        #region User score

        /// <summary>
        /// update player score
        /// </summary>
        /// <param name="newScore">score to use,or (-1), then uses current score from data</param>
        /// <param name="onSuccess">listener weith result</param>
        public void PostScore(int newScore = -1, Action<bool> onSuccess = null) {
            // Needs player, which is set only by the OnFBReady handler.
            player.UpdateScore(newScore, onSuccess);
        }

        /// <summary>
        /// get player score from server
        /// </summary>
        /// <param name="onComplete">listener result</param>
        public void FetchScore(Action<int> onComplete = null) {
            player.FetchScore(onComplete);
        }


        #endregion

        #region Invite / Share

        /// <summary>
        /// invite
        /// </summary>
        /// <param name="appUrl">android platform url</param>
        /// <param name="imageUrl">image url</param>
        /// <param name="result">listener result</param>
        public void Invite(string appUrl, string imageUrl, FacebookDelegate<IAppInviteResult> result = null) {
            // new Uri throws on a null or malformed string. With no callback given, the raw result
            // is logged.
            FB.Mobile.AppInvite(new Uri(appUrl), new Uri(imageUrl), result ?? delegate (IAppInviteResult a) {
                FBEvents.Log(a.RawResult);
            });
        }

        /// <summary>
        /// share link
        /// </summary>
        /// <param name="url">link url</param>
        /// <param name="title">link title</param>
        /// <param name="description">link description</param>
        /// <param name="imageUrl">link image url</param>
        public void Share(string url, string title, string description, string imageUrl) {
            FB.ShareLink(
                    new Uri(url),
                    title,
                    description,
                    new Uri(imageUrl),
                    r => FBEvents.Log(r.RawResult)
                );
        }

        #endregion



        /// <summary>
        /// delete all chached files
        /// </summary>
        public void ClearCache() {
            // Recursively deletes the whole cache directory, if it exists.
            if (Directory.Exists(FBData.DataPath)) {
                Directory.Delete(FBData.DataPath, true);
                FBEvents.Log("Removed : " + FBData.DataPath);
            }
        }












        #region random methods


        /// <summary>
        /// function that FBManager can use. Creates user by the given data and caches it
        /// </summary>
        /// <param name="_userId">facebook id</param>
        /// <param name="_name">facebook name</param>
        /// <param name="_score">game score</param>
        /// <param name="_picUrl">facebook profile picture url</param>
        /// <returns>created (or finds by id existing) user</returns>
        public static FBUserInfo CreateUser(long _userId, string _name = "", int _score = -1, string _picUrl = "") {

            // Users are looked up by id, so one instance is shared across leaderboards and calls.
            FBUserInfo user = allUsers.Find(i => (i.id == _userId));
            if (user == null) {
                user = new FBUserInfo(_userId);
                user.AutoSaveAndLoad(FBSettings.Instance.autoCacheData);
                allUsers.Add(user);

                // Added once, for a new user. A picture is fetched only once info is fetched, the
                // picture is not loaded, and none is in progress.
                user.onUpdated += (FBUserInfo info) => {
                    if (info.isUserInfoFetched && !info.isPictureLoaded && !user.isProcessingPicture) {
                        instance.StartCoroutine(info.GetPicture());
                    }
                };
            }

            // An empty name and a negative score mean keep the current value.
            if (!string.IsNullOrEmpty(_name))
                user.name = _name;

            if (_score >= 0)
                user.UpdateScore(_score);


            return user;
        }



        /// <summary>
        /// function that FBManager can use. Creates leaderboard by given settings  
        /// </summary>
        /// <param name="_name">leaderboard name</param>
        /// <param name="_sortType">order sort type by score</param>
        /// <param name="_updateEvery">score update status</param>
        /// <returns>created leaderboard</returns>
        public Leboard CreateLeaderboard(string _name, List<FBUserInfo> _users, LeboardSort _sortType = LeboardSort.HigherIsBetter, TimeDelay _updateEvery = TimeDelay.Day) {
            // Registered in allLeaderboards before it is returned.
            Leboard leboard = new Leboard(_name, _users, _sortType, _updateEvery);
            allLeaderboards.Add(leboard);

            return leboard;
        }


        #endregion
    }
}
