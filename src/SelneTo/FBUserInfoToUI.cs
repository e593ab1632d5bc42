/*
 * Fills one leaderboard row for a Facebook user: a background colour marking the local player,
 * rank, score and a progress arrow. Init binds the user through the base class and then forces a
 * first OnUpdated. Later user updates refresh the row and fill in a rank that was not known at
 * Init.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Facebook.Unity;

namespace SelneTo
{
    public class FBUserInfoToUI : FBUserToUI
    {
        public Color defaultBGColor = Color.white;
        public Color playerBGColor = Color.cyan;
        public Color possitiveCol = Color.green;
        public Color negativeCol = Color.red;
        public Color defaultCol = Color.white;
        public Image backGround;

        public Image avatarImgMask;

        public Text rankTxt;
        public Text scoreTxt;
        public Text progressTxt;

        /// <summary>
        /// A rank of zero or less is looked up on the main leaderboard named in FBSettings, and
        /// progress left at int.MaxValue shows nothing. Otherwise 3 shows "▲3" in the positive
        /// colour, -2 shows "▼2" in the negative colour and 0 shows "=" in the default colour.
        /// </summary>
        public void Init(FBUserInfo fbUser, int rank = 0,int progress = int.MaxValue)
        {
            base.Init(fbUser);
            backGround.color = fbUser.isPlayer ? playerBGColor : defaultBGColor;
            if(avatarImgMask != null)
            {
                // The mask takes the row colour so it blends with the background.
                avatarImgMask.color = backGround.color;
            }
            if(rank <= 0)
            {
                rank = fbUser.GetRank(SingletonScriptableObject<FBSettings>.Instance.mainLeaderboardName);
            }

            if (rankTxt != null)
                rankTxt.text = rank > 0 ? rank.ToString() : string.Empty;
            if(progressTxt != null)
            {
                progressTxt.text = (progress == int.MaxValue ? string.Empty :
                                    progress == 0 ? "=" :
                                    progress > 0 ? "▲" + progress : "▼" + Mathf.Abs(progress));

                progressTxt.color = (progress > 0 ? possitiveCol : progress < 0 ? negativeCol : defaultCol);
            }
            OnUpdated(this.fbUser);
        }

        public override void Visualize()
        {
            base.Visualize();
            if (fbUser == null)
                return;
            if (fbUser.isUserInfoFetched)
            {
                // For example, a score of 1234567 is shown as "1,234,567".
                scoreTxt.text = fbUser.score.ToString("#,##0");
            }
        }

        protected override void OnUpdated(FBUserInfo updatedFBuser)
        {
            base.OnUpdated(updatedFBuser);
            // Fills only an empty rank, so a rank passed to Init is kept. It stays empty while the
            // user has no positive rank.
            if(rankTxt != null && string.IsNullOrEmpty(rankTxt.text))
            {
                int rank = fbUser.GetRank(SingletonScriptableObject<FBSettings>.Instance.mainLeaderboardName);
                rankTxt.text = rank > 0 ? rank.ToString() : rankTxt.text;
            }
            Visualize();
        }
    }
}
