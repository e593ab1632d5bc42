/*
 * Holds the Facebook leaderboard settings as a scriptable object asset, created from the
 * Assets/Create menu. Other code reads them through FBSettings.Instance. FBManager takes the main
 * leaderboard name, sort type and update interval from here when it builds the friends
 * leaderboard, and takes the login permissions and the log level from here too.
 */
namespace SelneTo {
    using System.Collections.Generic;
    using UnityEngine;

    #region FB settings generator

    /// <summary>
    /// Scriptable object for FacebookSettings. Can be created via Assets/Create
    /// </summary>
    [CreateAssetMenu(fileName = "FacebookSettings", menuName = "FacebookSettings", order = 99)]
    public class FBSettings : SingletonScriptableObject<FBSettings>, ISingletonScriptableObject {
        /// <summary>
        /// Returns a fixed relative folder path, which the ISingletonScriptableObject interface
        /// requires.
        /// </summary>
        public string instancePath {
            get { return "FBLeaderboard/Resources"; }
        }


        /// <summary>
        /// name of main leaderboard
        /// </summary>
        [Header("Settings")]
        [Space(3)]
        public string mainLeaderboardName = "Friends leaderboard";


        /// <summary>
        /// Final leaderboards sort type by user score
        /// </summary>
        public LeboardSort sortType;

        /// <summary>
        /// score update status
        /// </summary>
        public TimeDelay updateProgressEvery;

        /// <summary>
        /// prefered image size
        /// </summary>
        [Space(3)]
        public ImageHeight imageHeight = ImageHeight.x256;

        /// <summary>
        /// automatically update user data
        /// </summary>
        [Space(3)]
        public bool autoCacheData = true;


        [Space(20)]
        [Header("Can be used in FBButtons")]
        public string androidAppUrl = "https://fb.com/YOUR_APP_ID";
        public string iosAppUrl = "https://fb.com/YOUR_APP_ID";
        public string otherAppUrl = "https://fb.com/YOUR_APP_ID";


        [Header("Share Settings")]
        public string shareTitle = "Link Title";
        public string shareDescription = "Link Description";
        public string shareImageUrl = "http://i.imgur.com/zkYlB.jpg";



        [Header("Invite Settings")]
        public string inviteImageUrl = "http://i.imgur.com/zkYlB.jpg";


        [Space(20)]
        [Header("Log in premissions")]
        [Space(3)]
        public List<string> readPermissions = new List<string>(new string[] { "public_profile", "user_friends", "user_games_activity" });
        public List<string> publishPermission = new List<string>(new string[] { "publish_actions" });




        [Space(20)]
        public FBLogLevel logLevel;

        /// <summary>
        /// Returns androidAppUrl on every platform, so iosAppUrl and otherAppUrl are not read here.
        /// </summary>
        public string GetAppUrl() {
            return androidAppUrl;
        }


        /// <summary>
        /// Maps the enum to a pixel height, so x128 gives 128. A value not listed keeps the default
        /// of 256.
        /// </summary>
        public int GetImageheight() {
            int height = 256;
            switch (imageHeight) {
                case ImageHeight.x64: height = 64; break;
                case ImageHeight.x128: height = 128; break;
                case ImageHeight.x256: height = 256; break;
                case ImageHeight.x512: height = 512; break;
            }
            return height;
        }


    }

    #endregion
}
