// Stands in for the PlayFab SDK client request and result models.
using System;
using System.Collections.Generic;
using PlayFab.SharedModels;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class LoginWithAndroidDeviceIDRequest
    {
        public string AndroidDeviceId;
        public string OS;
        public string AndroidDevice;
        public bool CreateAccount;
    }

    /// <summary>
    /// Empty here; the SDK's login result carries the player's PlayFab id, session ticket and
    /// whether the account was new.
    /// </summary>
    [Serializable]
    public class LoginResult : PlayFabResultCommon
    {
    }

    [Serializable]
    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    [Serializable]
    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    [Serializable]
    public class UpdatePlayerStatisticsResult : PlayFabResultCommon
    {
    }

    [Serializable]
    public class LinkFacebookAccountRequest
    {
        public string AccessToken;
        public bool ForceLink;
    }

    [Serializable]
    public class LinkFacebookAccountResult : PlayFabResultCommon
    {
    }

    [Serializable]
    public class UpdateAvatarUrlRequest
    {
        public string ImageUrl;
    }

    [Serializable]
    public class EmptyResponse : PlayFabResultCommon
    {
    }

    [Serializable]
    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    [Serializable]
    public class UpdateUserTitleDisplayNameResult : PlayFabResultCommon
    {
        public string DisplayName;
    }

    [Serializable]
    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetUserAccountInfo;
        public bool GetTitleData;
        public bool GetPlayerStatistics;
    }

    [Serializable]
    public class GetPlayerCombinedInfoRequest
    {
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
    }

    [Serializable]
    public class UserTitleInfo
    {
        public string AvatarUrl;
        public string DisplayName;
    }

    [Serializable]
    public class UserAccountInfo
    {
        public UserTitleInfo TitleInfo;
    }

    [Serializable]
    public class StatisticValue
    {
        public string StatisticName;
        public int Value;
    }

    [Serializable]
    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
        public List<StatisticValue> PlayerStatistics;
    }

    [Serializable]
    public class GetPlayerCombinedInfoResult : PlayFabResultCommon
    {
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
    }

    [Serializable]
    public class PlayerProfileViewConstraints
    {
        public bool ShowAvatarUrl;
        public bool ShowDisplayName;
        public bool ShowLinkedAccounts;
    }

    /// <summary>
    /// The SDK's request also takes StartPosition, the rank to start from; this one has no such
    /// field.
    /// </summary>
    [Serializable]
    public class GetLeaderboardRequest
    {
        public string StatisticName;
        public int MaxResultsCount;
        public PlayerProfileViewConstraints ProfileConstraints;
    }

    public enum LoginIdentityProvider
    {
        Facebook
    }

    [Serializable]
    public class LinkedPlatformAccountModel
    {
        public LoginIdentityProvider Platform;
        public string PlatformUserId;
        public string Username;
    }

    [Serializable]
    public class PlayerProfileModel
    {
        public string DisplayName;
        public string AvatarUrl;
        public List<LinkedPlatformAccountModel> LinkedAccounts;
    }

    /// <summary>
    /// The SDK's entry also gives the player's PlayFab id, display name and position; here only the
    /// value and profile are kept.
    /// </summary>
    [Serializable]
    public class PlayerLeaderboardEntry
    {
        public int StatValue;
        public PlayerProfileModel Profile;
    }

    [Serializable]
    public class GetLeaderboardResult : PlayFabResultCommon
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
        public DateTime? NextReset;
    }
}
