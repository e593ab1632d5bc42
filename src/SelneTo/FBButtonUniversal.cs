namespace SelneTo {
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Log-in button shown on the leaderboard while logged out.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class FBButtonUniversal : FBButtonConfigurable {

        public override void OnClick() {
            FBManager.instance.LogIn();
        }

        public override void OnClickDefault() {
            FBManager.instance.LogIn();
        }
    }
}
