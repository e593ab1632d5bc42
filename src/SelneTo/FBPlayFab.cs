/*
 * Connects the game to PlayFab. On Start it logs in with the device's unique identifier, creating
 * an account if needed, and on success fetches the player's combined info and the leaderboard.
 * Facebook events drive the rest: a Facebook login links the Facebook account, a score change
 * posts the statistic and then refetches the leaderboard, and a profile change pushes avatar and
 * display name. Leaderboard entries with a linked Facebook account become users in the shared
 * Leboard object, which OpenLeaderboard hands to FBManager. Profile changes are pushed only after
 * the cached combined info in playFabInfo has arrived.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab;
using Facebook.Unity;

namespace SelneTo
{
    public class FBPlayFab : MonoBehaviour
    {
        /// <summary>
        /// Copied into the Leboard name when the surviving instance wakes.
        /// </summary>
        [Header("Settings")]
        [Space] public string leaderboardName = "World Top";
        /// <summary>
        /// Sent as MaxResultsCount on every leaderboard request; the inspector limits it to 5 to
        /// 100.
        /// </summary>
        [Range(5, 100)]
        public int maxRersultCount = 100;
        /// <summary>
        /// Statistic name used when posting a score and when reading the leaderboard, and the key
        /// under which each user's value is stored.
        /// </summary>
        [SerializeField]
        private string STATISTIC_NAME_KEY = "score";
        /// <summary>
        /// When false, score changes are not posted and leaderboard users get a score of -1, though
        /// the value is still kept in their statistics.
        /// </summary>
        [SerializeField]
        private bool isDefaultScoreKey = true;

        static FBPlayFab m_instance;

        /// <summary>
        /// Collects users from each leaderboard response; created in Awake.
        /// </summary>
        public Leboard leaderboard;
        /// <summary>
        /// Null until GetPlayerCombinedInfo succeeds, and profile pushes wait on it.
        /// </summary>
        PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload playFabInfo;

        /// <summary>
        /// Finds the scene's FBPlayFab the first time it is read. If none is active, it logs an
        /// error and returns null.
        /// </summary>
        public static FBPlayFab inst
        {
            get
            {
                if (!m_instance)
                {
                    m_instance = FindObjectOfType(typeof(FBPlayFab)) as FBPlayFab;

                    if (!m_instance)
                    {
                        Debug.LogError("There needs to be one active FBPlayFab script on a GameObject in your scene.");
                    }
                }

                return m_instance;
            }
        }

        /// <summary>
        /// A later FBPlayFab finds the earlier one through inst and destroys its own whole
        /// GameObject. Only the first instance subscribes to FBEvents and owns the leaderboard.
        /// </summary>
        void Awake()
        {
            if (inst != this)
            {
                DestroyImmediate(this.gameObject);
            }
            else
            {
                leaderboard = new Leboard
                {
                    name = leaderboardName
                };
                FBEvents.OnLogIn += OnFbLogIn;
                FBEvents.OnPlayerScoreChanged += OnPlayerScoreChanged;
                FBEvents.OnPLayerInfoUpdated += OnPLayerInfoUpdated;
            }

        }

        private void Start()
        {
            // Runs only on the kept instance, because duplicates are destroyed in Awake.
            LogIn();
        }

        /// <summary>
        /// Uploads one value under STATISTIC_NAME_KEY. On success the leaderboard is requested
        /// again so it reflects the new value; failures go to the error Log.
        /// </summary>
        public void PostStat(int _value)
        {
            List<StatisticUpdate> stat = new List<StatisticUpdate>();
            stat.Add(new StatisticUpdate {
                StatisticName=STATISTIC_NAME_KEY,
                Value=_value
            });

            UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest {
                Statistics =  stat
            };

            PlayFabClientAPI.UpdatePlayerStatistics(request, r =>{ GetLeaderboard(); }, Log);


        }

        /// <summary>
        /// Reads the current Facebook access token, so it does nothing unless FB reports a session.
        /// Both success and failure are ignored.
        /// </summary>
        public void LinkFacebookAccount()
        {
            if(FB.IsLoggedIn)
            {

                var request = new LinkFacebookAccountRequest
                {
                    AccessToken = AccessToken.CurrentAccessToken.TokenString,
                    ForceLink = true
                };

                PlayFabClientAPI.LinkFacebookAccount(request, null, null);
            }
        }
        /// <summary>
        /// Requests account info because OnPLayerInfoUpdated compares against
        /// AccountInfo.TitleInfo; the result replaces playFabInfo.
        /// </summary>
        void GetPlayerInfo()
        {
            GetPlayerCombinedInfoRequest request = new GetPlayerCombinedInfoRequest ();
            request.InfoRequestParameters = new GetPlayerCombinedInfoRequestParams ();
            request.InfoRequestParameters.GetUserAccountInfo = true;
            request.InfoRequestParameters.GetTitleData = true;
            request.InfoRequestParameters.GetPlayerStatistics = true;

            PlayFabClientAPI.GetPlayerCombinedInfo (request, OnGotPlayfabPlayerAccountInfo, l=>{ Debug.Log(l.ErrorMessage); });

        }

        public void GetLeaderboard()
        {

            // Linked accounts must be included in each profile, because OnGotLeaderboard
            // identifies Facebook players from them.
            PlayFabClientAPI.GetLeaderboard (new GetLeaderboardRequest {
                StatisticName = STATISTIC_NAME_KEY,
                MaxResultsCount = maxRersultCount,
                ProfileConstraints = new PlayerProfileViewConstraints{
                    ShowAvatarUrl = true,
                    ShowDisplayName = true,
                    ShowLinkedAccounts = true
                }
            }, OnGotLeaderboard, Log);

        }

        /// <summary>
        /// Skips entries with no Facebook link, so three entries of which two are linked add two
        /// users. The Facebook id must parse as a long. nextReset is rewritten with the same
        /// response value for each added user.
        /// </summary>
        public void OnGotLeaderboard(GetLeaderboardResult _result)
        {
            Log(_result);
            for (int i = 0; i < _result.Leaderboard.Count; i++)
            {
                PlayFab.ClientModels.LinkedPlatformAccountModel fbAccount = _result.Leaderboard[i].Profile.LinkedAccounts.Find(a=>( a.Platform == PlayFab.ClientModels.LoginIdentityProvider.Facebook));

                if(fbAccount != null)
                {
                    FBUserInfo newUser = FBManager.CreateUser(_userId: long.Parse(fbAccount.PlatformUserId),
                                                            _name: fbAccount.Username,
                                                            _score: (isDefaultScoreKey ? _result.Leaderboard[i].StatValue : -1),
                                                            _picUrl: _result.Leaderboard[i].Profile.AvatarUrl);
                    newUser.statistics = new Dictionary<string, int>();
                    newUser.statistics[STATISTIC_NAME_KEY] = _result.Leaderboard[i].StatValue;
                    leaderboard.AddUser(newUser);
                    leaderboard.nextReset = _result.NextReset;
                }
            }
        }

        public void OpenLeaderboard()
        {
            FBManager.instance.ShowLeaderboard(leaderboard);
        }

        /// <summary>
        /// Profile info and the leaderboard are requested only after login succeeds, since both
        /// calls need a logged-in session.
        /// </summary>
        void OnLoginSuccess(LoginResult _result)
        {
            GetPlayerInfo();
            GetLeaderboard();
        }

        void OnLoginFailure(PlayFabError error)
        {
            Log(error.GenerateErrorReport());
        }

        void OnGotPlayfabPlayerAccountInfo(GetPlayerCombinedInfoResult _result)
        {
            playFabInfo = _result.InfoResultPayload;
        }

        /// <summary>
        /// Linking waits for a confirmed Facebook session.
        /// </summary>
        void OnFbLogIn(ILoginResult _result)
        {
            if (FB.IsLoggedIn)
            {
                LinkFacebookAccount();
            }

        }


        void OnPlayerScoreChanged(int oldScore, int newScore)
        {
            if(isDefaultScoreKey)
                PostStat(newScore);
        }

        /// <summary>
        /// Does nothing before the first combined info arrives. The cached title info is updated
        /// before each request, so a repeated event with the same values sends nothing. An empty
        /// name is never pushed. When anything was sent, combined info is fetched again to refresh
        /// the cache.
        /// </summary>
        void OnPLayerInfoUpdated(FBUserInfo _info)
        {
            bool changed = false;
            if (playFabInfo == null) return;
            if (playFabInfo.AccountInfo.TitleInfo.AvatarUrl != _info.picURL)
            {
                playFabInfo.AccountInfo.TitleInfo.AvatarUrl = _info.picURL;
                UpdateAvatarUrlRequest request = new UpdateAvatarUrlRequest();
                request.ImageUrl = _info.picURL;
                PlayFabClientAPI.UpdateAvatarUrl(request, Log, l => {Debug.Log(l.ErrorMessage); });
                changed = true;
            }
            if (!string.IsNullOrEmpty(_info.name) && playFabInfo.AccountInfo.TitleInfo.DisplayName != _info.name )
            {
                playFabInfo.AccountInfo.TitleInfo.DisplayName = _info.name;

                UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
                request.DisplayName = _info.name;
                PlayFabClientAPI.UpdateUserTitleDisplayName(request, Log, l => { Debug.Log(l.ErrorMessage); });
                Debug.Log("Display name " + _info.name);
                changed = true;
            }
            if (changed)
            {
                GetPlayerInfo();
            }
        }

        /// <summary>
        /// Writes results out as JSON and gives errors an "Error : " prefix; all three overloads
        /// end in FBEvents.Log.
        /// </summary>
        public void Log(PlayFab.SharedModels.PlayFabResultCommon _result)
        {
            FBEvents.Log(JsonUtility.ToJson(_result));
        }

        public void Log(PlayFab.PlayFabError _result)
        {
            FBEvents.Log("Error : " + _result.ErrorMessage);
        }

        public void Log(string message)
        {
            FBEvents.Log(message);
        }

        /// <summary>
        /// With CreateAccount set, the first login on a device creates the PlayFab account, and
        /// later logins with the same identifier reuse it.
        /// </summary>
        public void LogIn()
        {
            PlayFab.ClientModels.LoginWithAndroidDeviceIDRequest request = new LoginWithAndroidDeviceIDRequest
            {
                AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
                OS = SystemInfo.operatingSystem,
                AndroidDevice = SystemInfo.deviceModel,
                CreateAccount = true
            };

            PlayFabClientAPI.LoginWithAndroidDeviceID(request, OnLoginSuccess, OnLoginFailure);

        }

    }
}
