/*
 * Button that posts a link share through FBManager. OnClick uses its own inspector fields, and
 * OnClickDefault uses the values on the shared FBSettings asset.
 */
namespace SelneTo {
    using UnityEngine;
    using UnityEngine.UI;

    [RequireComponent(typeof(Button))]
    public class FBShareButton : FBButtonConfigurable {

        public string url = "https://fb.com/123456789012345";
        public string title = "Link Title";
        public string description = "Link Description";
        public string imageUrl = "http://i.imgur.com/example.jpg";


        public override void OnClick() {
            FBManager.instance.Share(url, title, description, imageUrl);
        }

        public override void OnClickDefault() {
            // The link comes from GetAppUrl on the settings asset, not from the url field.
            FBManager.instance.Share(SingletonScriptableObject<FBSettings>.Instance.GetAppUrl(), SingletonScriptableObject<FBSettings>.Instance.shareTitle, SingletonScriptableObject<FBSettings>.Instance.shareDescription, SingletonScriptableObject<FBSettings>.Instance.shareImageUrl);
        }
    }
}
