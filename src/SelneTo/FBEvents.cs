namespace SelneTo {
    using Facebook.Unity;

    /// <summary>
    /// Static hooks shared by the whole add-on; each is null until something subscribes, so callers
    /// check before invoking.
    /// </summary>
    public static class FBEvents {

        // Connection events
        public static InitDelegate OnInitComplete;
        public static HideUnityDelegate OnHideUnity;
        public static FacebookDelegate<ILoginResult> OnLogIn;
        public static FacebookDelegate<ILoginResult> OnAfterLogIn;
        public static System.Action OnLogOut;
        public static System.Action OnFBReady;

        // Info events
        public static System.Action<FBUserInfo> OnPLayerInfoUpdated;
        public static System.Action<int, int> OnPlayerScoreChanged;   // prevScore, newScore
        public static System.Action<Leboard> OnFriendLeboardLoaded;
        public static System.Action<Leboard> OnAnyLeaderboardInit;   // local,friends or global

        public static System.Action OnImageSavedLocally, OnImageLoadedLocally;


        /// <summary>
        /// Add debug debug ui component to get all demo debug messages and not lose them
        /// </summary>
        public static System.Action<string> OnDebugMessage;

        /// <summary>
        /// Messages go nowhere while no handler is attached to OnDebugMessage.
        /// </summary>
        public static void Log(string message) {
            if (OnDebugMessage != null)
                OnDebugMessage(message);
        }
    }
}
