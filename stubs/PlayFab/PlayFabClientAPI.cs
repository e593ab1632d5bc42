// Stands in for the PlayFab client API: a game server keeping its players in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        class Account
        {
            public string DeviceId, DisplayName, AvatarUrl, FacebookId, FacebookName;
            public Dictionary<string, int> Stats = new Dictionary<string, int>();
        }

        static readonly List<Account> accounts = new List<Account>();
        static Account current;

        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Account account = accounts.Find(a => a.DeviceId == request.AndroidDeviceId);
            if (account == null)
            {
                if (!request.CreateAccount)
                {
                    Fail(errorCallback, "User not found");
                    return;
                }
                account = new Account { DeviceId = request.AndroidDeviceId };
                accounts.Add(account);
            }
            current = account;
            // The callback runs before this method returns; the SDK sends an HTTP request and
            // calls back later.
            resultCallback?.Invoke(new LoginResult());
        }

        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            foreach (StatisticUpdate s in request.Statistics)
                current.Stats[s.StatisticName] = s.Value;
            resultCallback?.Invoke(new UpdatePlayerStatisticsResult());
        }

        // The token is the Facebook stand-in's; it names the Facebook user to link.
        public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            if (!FB.Tokens.TryGetValue(request.AccessToken, out long fbId))
            {
                Fail(errorCallback, "Invalid Facebook access token");
                return;
            }
            current.FacebookId = fbId.ToString();
            current.FacebookName = FB.Names[fbId];
            resultCallback?.Invoke(new LinkFacebookAccountResult());
        }

        public static void UpdateAvatarUrl(UpdateAvatarUrlRequest request, Action<EmptyResponse> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            current.AvatarUrl = request.ImageUrl;
            resultCallback?.Invoke(new EmptyResponse());
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            current.DisplayName = request.DisplayName;
            resultCallback?.Invoke(new UpdateUserTitleDisplayNameResult { DisplayName = current.DisplayName });
        }

        public static void GetPlayerCombinedInfo(GetPlayerCombinedInfoRequest request, Action<GetPlayerCombinedInfoResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            GetPlayerCombinedInfoRequestParams p = request.InfoRequestParameters;
            GetPlayerCombinedInfoResultPayload payload = new GetPlayerCombinedInfoResultPayload();
            // GetTitleData is never read, so no title data comes back, unlike the SDK.
            if (p.GetUserAccountInfo)
                payload.AccountInfo = new UserAccountInfo { TitleInfo = new UserTitleInfo { AvatarUrl = current.AvatarUrl, DisplayName = current.DisplayName } };
            if (p.GetPlayerStatistics)
                payload.PlayerStatistics = current.Stats.Select(s => new StatisticValue { StatisticName = s.Key, Value = s.Value }).ToList();
            resultCallback?.Invoke(new GetPlayerCombinedInfoResult { InfoResultPayload = payload });
        }

        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!SignedIn(errorCallback))
                return;
            string stat = request.StatisticName;
            PlayerProfileViewConstraints show = request.ProfileConstraints;
            List<PlayerLeaderboardEntry> entries = accounts.Where(a => a.Stats.ContainsKey(stat))
                .OrderByDescending(a => a.Stats[stat])
                .Take(request.MaxResultsCount)
                .Select(a => new PlayerLeaderboardEntry
                {
                    StatValue = a.Stats[stat],
                    Profile = new PlayerProfileModel
                    {
                        DisplayName = show.ShowDisplayName ? a.DisplayName : null,
                        AvatarUrl = show.ShowAvatarUrl ? a.AvatarUrl : null,
                        LinkedAccounts = show.ShowLinkedAccounts ? Linked(a) : null
                    }
                }).ToList();
            // NextReset is always midnight at the start of tomorrow, local time, in this stub;
            // PlayFab leaves it null for a statistic with no reset period.
            resultCallback?.Invoke(new GetLeaderboardResult { Leaderboard = entries, NextReset = DateTime.Today.AddDays(1) });
        }

        static List<LinkedPlatformAccountModel> Linked(Account a)
        {
            List<LinkedPlatformAccountModel> linked = new List<LinkedPlatformAccountModel>();
            if (a.FacebookId != null)
                linked.Add(new LinkedPlatformAccountModel { Platform = LoginIdentityProvider.Facebook, PlatformUserId = a.FacebookId, Username = a.FacebookName });
            return linked;
        }

        // Every call but login needs a signed-in player.
        static bool SignedIn(Action<PlayFabError> errorCallback)
        {
            if (current == null)
                Fail(errorCallback, "Must be logged in to call this method");
            return current != null;
        }

        static void Fail(Action<PlayFabError> errorCallback, string message)
        {
            errorCallback?.Invoke(new PlayFabError { ErrorMessage = message });
        }
    }
}
