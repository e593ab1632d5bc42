namespace SelneTo {
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A button whose click runs OnClick, or OnClickDefault when useDefaultSettings is ticked.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public abstract class FBButtonConfigurable : MonoBehaviour {

        public bool useDefaultSettings;

        void Awake() {
            if (useDefaultSettings)
                GetComponent<Button>().onClick.AddListener(OnClickDefault);
            else
                GetComponent<Button>().onClick.AddListener(OnClick);
        }

        public abstract void OnClick();

        public abstract void OnClickDefault();
    }
}
