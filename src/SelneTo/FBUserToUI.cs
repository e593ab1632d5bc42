/*
 * Binds a UI row to one FBUserInfo and redraws name and avatar whenever that user raises
 * onUpdated. Each update first makes sure the user's info is fetched. Once it is, the picture is
 * loaded by a coroutine, and every update redraws whatever has arrived so far.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;


namespace SelneTo
{
    public class FBUserToUI : MonoBehaviour
    {
        /// <summary>
        /// Set only by Init. The component stays subscribed to this user's onUpdated until another
        /// user is bound or the component is destroyed.
        /// </summary>
        protected FBUserInfo fbUser;
        public Image avatarImg;
        public Text nameTxt;

        /// <summary>
        /// A bound user with a zero or negative id does not count as inited.
        /// </summary>
        public bool isInited { get { return fbUser != null && fbUser.id > 0; } }

        public virtual void Init(FBUserInfo fbUser)
        {
            // Re-initialising with the same user returns early, so OnUpdated is not subscribed
            // twice; another user replaces the previous one's subscription.
            if (this.fbUser == fbUser) return;
            if (this.fbUser != null)
                this.fbUser.onUpdated -= OnUpdated;
            this.fbUser = fbUser;
            this.fbUser.onUpdated += OnUpdated;
        }

        /// <summary>
        /// Unsubscribes so the user object stops calling into a destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            if(fbUser != null)
                fbUser.onUpdated -= OnUpdated;
        }

        public virtual void Visualize()
        {
            if (fbUser == null) return;

            if (fbUser.isUserInfoFetched)
            {
                nameTxt.text = fbUser.name;
            }

            if (fbUser.isPictureLoaded)
            {
                avatarImg.sprite = fbUser.picture;
                // Width is set from height divided by aspect so the avatar keeps the sprite's
                // proportions. A 200 by 100 sprite gives an aspect of 0.5, so a preferred height
                // of 80 becomes a width of 160.
                float aspect = avatarImg.sprite.rect.height / avatarImg.sprite.rect.width;
                LayoutElement layout = avatarImg.GetComponent<LayoutElement>();
                if(layout != null)
                {
                    float s = layout.preferredHeight;
                    layout.preferredWidth = s / aspect;
                    layout.minWidth = s / aspect;
                }
                else
                {
                    RectTransform rect = avatarImg.GetComponent<RectTransform>();
                    rect.sizeDelta = new Vector2(rect.sizeDelta.y / aspect, rect.sizeDelta.y);
                }
            }
        }

        protected virtual void OnUpdated(FBUserInfo updatedFBuser)
        {
            // The info check reads the bound user, while the picture check and load use the user
            // passed with the event.
            if (!fbUser.isUserInfoFetched)
            {
                fbUser.Fetch();
            }
            else if (!updatedFBuser.isPictureLoaded)
                StartCoroutine(updatedFBuser.GetPicture(null));

            Visualize();
        }
    }

}
