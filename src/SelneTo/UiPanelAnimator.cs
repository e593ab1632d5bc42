namespace SelneTo {
    using UnityEngine;

    /// <summary>
    /// The leaderboard panel: PlayOpen shows it and PlayClose hides it, each playing its Animator
    /// state where the panel has an Animator.
    /// </summary>
    public class UiPanelAnimator : MonoBehaviour {

        public string openState = "Open";
        public string closeState = "Close";

        public void PlayOpen() {
            gameObject.SetActive(true);
            Play(openState);
        }

        public void PlayClose() {
            Play(closeState);
            gameObject.SetActive(false);
        }

        void Play(string state) {
            Animator animator = GetComponent<Animator>();
            if (animator != null)
                animator.Play(state);
        }
    }
}
