namespace SelneTo {
    using UnityEngine;
    using UnityEngine.UI;




    /// <summary>
    /// Visulaizes main player data on the UI
    /// </summary>
    public class FBPlayerInfoToUI : FBUserInfoToUI {

       

        /// <summary>
        /// checks and inits user info with delayed facebook request onFBREady 
        /// </summary>
        void Awake() {
            // Place 0 and int.MaxValue, the leaderboard's marker for no earlier rank; it
            // initializes once, either now or on the first player update.
            if (FBManager.player != null)
                Init(FBManager.player, rank: 0, progress: int.MaxValue);

            FBEvents.OnPLayerInfoUpdated += (FBUserInfo info) => {
                if (!isInited) {
                    Init(info, rank: 0, progress: int.MaxValue);
                }
                
            };
        }
    }
}
