namespace SelneTo {
    using System;
    using System.Collections.Generic;
    using Facebook.Unity;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    /// <summary>
    /// Visualizes a leaderboard instance (FBLeaderboard) to ui
    /// </summary>
    public class FBLeboardToUI : MonoBehaviour {

        #region Necessities


        /// <summary>
        /// name text element
        /// </summary>
        public Text leboardNameTxt;


        /// <summary>
        /// Countdown text element field
        /// </summary>
        public Text nextResetTxt;

        #endregion


        #region Pagination controles and settings

        /// <summary>
        /// start index
        /// </summary>
        public int fromIndex { get; private set; }

        /// <summary>
        /// button object that turns to prev page
        /// </summary>
        public Button prevPage;

        /// <summary>
        /// button object that turns to next page
        /// </summary>
        public Button nextPage;


        public Button nPageEtalon; //number buttons

        List<Button> nButtons = new List<Button>();
        #endregion


        #region User item etalons


        /// <summary>
        /// etalon object to create 1st palce users
        /// </summary>
        public FBUserInfoToUI first_place_etalon;
        /// <summary>
        /// etalon object to create 2nd palce users
        /// </summary>
        public FBUserInfoToUI second_place_etalon;
        /// <summary>
        /// etalon object to create 3rd palce users
        /// </summary>
        public FBUserInfoToUI third_place_etalon;
        /// <summary>
        /// etalon object to create rest palce users
        /// </summary>
        public FBUserInfoToUI default_place_etalon;


        #endregion


        #region Login etalon

        public FBButtonUniversal logInButton;

        #endregion


        /// <summary>
        /// other static items that will be shown before the users list
        /// </summary>
        public List<RectTransform> before_items;



        //collection of user items
        [HideInInspector] public List<FBUserInfoToUI> userItems;


        /// <summary>
        /// Max number of etalon places
        /// </summary>
        [Range(5, 100)] public int maxUsersPerPage = 50;

        //other static items that will be shown after users list
        public List<RectTransform> after_items;


        /// <summary>
        /// viewing leaderboard
        /// </summary>
        [HideInInspector] public Leboard leboard;



        #region Initialization stuff (Awake)


        /// <summary>
        /// Builds maxUsersPerPage + 3 list items once and only shows or hides them afterwards. The
        /// first three items come from the place-specific templates and the rest from
        /// default_place_etalon.
        /// </summary>
        private void Awake() {
            // The etalons are only templates; what gets shown is their clones.
            first_place_etalon.gameObject.SetActive(false);
            second_place_etalon.gameObject.SetActive(false);
            third_place_etalon.gameObject.SetActive(false);
            default_place_etalon.gameObject.SetActive(false);


            // Stays hidden until Visualize finds the player logged out.
            logInButton.gameObject.SetActive(false);


            prevPage.onClick.AddListener(PrevPage);
            nextPage.onClick.AddListener(NextPage);

            // Template for the page-number buttons; clones are kept in nButtons.
            nPageEtalon.gameObject.SetActive(false);




            //Initializes static beforeItems
            for (int i = 0; i < before_items.Count; i++) {
                before_items[i].gameObject.SetActive(true);
                // Static items go at the top, in list order.
                before_items[i].SetSiblingIndex(i);
            }

            //Creates user items
            for (int i = 0; i < maxUsersPerPage + 3; i++) {
                // Items 0-2 use the 1st/2nd/3rd place templates; all later items use the default
                // one.
                FBUserInfoToUI etalon = default_place_etalon;
                switch (i) {
                    case 0: etalon = first_place_etalon; break;
                    case 1: etalon = second_place_etalon; break;
                    case 2: etalon = third_place_etalon; break;
                }
                FBUserInfoToUI child = etalon.GetItemClone<FBUserInfoToUI>();
                // Keeps sibling order equal to list order, directly after before_items.
                child.transform.SetSiblingIndex(before_items.Count + i);
                userItems.Add(child);

            }





            //Initializes static afterItems
            for (int i = 0; i < after_items.Count; i++) {
                after_items[i].gameObject.SetActive(true);
                // Placed after every user item, so they always end the list.
                after_items[i].SetSiblingIndex(before_items.Count + userItems.Count + i);
            }

            if (EventSystem.current == null) {
                Debug.LogWarning("Trying to set pixel drag for adapting to screen dpi, but there is no event system", this);
            } else {
                // Scales the drag threshold with screen density, e.g. 400 dpi gives 32 px and 160
                // dpi gives 13 px. Screen.dpi is 0 when Unity cannot read it, which gives 0 px.
                EventSystem.current.pixelDragThreshold = Mathf.RoundToInt(Screen.dpi / 100f * 8f);
            }


        }

        #endregion




        #region Visualization


        /// <summary>
        /// shows next page
        /// </summary>
        public void NextPage() {
            // Moves on only if a user exists at the new start, e.g. 120 users, 50 per page: from
            // 100 it stops because 150 >= 120.
            if (fromIndex + maxUsersPerPage >= leboard.users.Count) {
                return;
            }
            fromIndex += maxUsersPerPage;
            Visualize(leboard, fromIndex);
        }

        /// <summary>
        /// shows prev page 
        /// </summary>
        public void PrevPage() {
            // Never moves below index 0.
            if (fromIndex - maxUsersPerPage < 0) {
                return;
            }
            fromIndex -= maxUsersPerPage;
            Visualize(leboard, fromIndex);
        }

        ///<summary>
        /// Jumps on page
        /// </summary>
        /// <param name="page">page number</param>
        public void ToPage(int page) {
            // Pages count from 0, e.g. page 2 at 50 per page starts at index 100. Visualize clamps
            // an out-of-range start to the last user.
            fromIndex = page * maxUsersPerPage;
            Visualize(leboard, fromIndex);
        }

        /// <summary>
        /// visualizes leaderboard
        /// </summary>
        /// <param name="_leboard">leaderboard data</param>
        public void Visualize(Leboard _leboard) {
            Visualize(_leboard, 0);
        }

        
        /// <summary>
        /// visualizes leaderboard, jumps to place
        /// </summary>
        /// <param name="_leboard">leaderboard data</param>
        /// <param name="_fromIndex">user index from wich we start shpwing users</param>
        public void Visualize(Leboard _leboard, int _fromIndex) {
            // Hide drops the handler added by the previous call; Clear then hides the items of the
            // previous page or leaderboard so none stay visible.
            Hide();
            Clear();
            leboard = _leboard;
            // Redraws whenever the leaderboard reports an update; Hide removes this handler.
            leboard.onUpdated += Visualize;
            leboardNameTxt.text = leboard.name;

            leboard.Init();

            logInButton.gameObject.SetActive(!FB.IsLoggedIn);





            // With no users and no cache it returns with every item hidden.
            if (leboard.users.Count == 0) {
                if (!leboard.TryLoadFromCache()) {
                    FBEvents.Log("leaderboard contains no user data");
                    return;
                }
            }



            //Index differences of users cached on device
            var userOldIndexes = new List<int>();
            // int.MaxValue means no earlier rank is known for that user.
            for (int i = 0; i < leboard.users.Count; i++) {
                userOldIndexes.Add(int.MaxValue);
            }

            if (leboard.userContainer.TryLoad()) {
                for (int i = 0; i < leboard.users.Count; i++) {
                    var oldIndex = leboard.userContainer.TryGetIndex(leboard.users[i].id); //old index
                    // A positive value means the user moved up, e.g. from old index 5 to 2 gives
                    // 3. A negative result from TryGetIndex means the user was not found.
                    var diff = oldIndex - i; //different between old and new indexes

                    userOldIndexes[i] = (oldIndex < 0 ? int.MaxValue : diff);
                }
            }




            //Start showing items from index
            fromIndex = Mathf.Clamp(_fromIndex, 0, leboard.users.Count - 1);



            // The start index is clamped to the last user. The loop shows at most maxUsersPerPage
            // users. After the first page, the page's first user lands on item 3, e.g. at 50 per
            // page users 50-99 use items 3-52.
            for (int i = fromIndex; i < leboard.users.Count && i < (fromIndex + maxUsersPerPage); i++) {
                int toItemIndex = i + 3 - fromIndex;
                if (fromIndex == 0) {
                    switch (i) {
                        case 0:
                        case 1:
                        case 2:
                            toItemIndex = i;
                            break;
                    }
                }



                userItems[toItemIndex].gameObject.SetActive(true);



                userItems[toItemIndex].Init(leboard.users[i], i + 1, userOldIndexes[i]);
            }


            // Saved after the differences are computed, so the next view compares against this
            // ranking; TryLoad left the saved one in the container, so the current one goes back in.
            leboard.userContainer.Init(leboard.name, leboard.users, leboard.updateEvery);
            leboard.userContainer.TrySave(); //updating user Index



            //Update controls
            prevPage.gameObject.SetActive(fromIndex > 0);
            // Uses the same test as NextPage, so the button shows only when NextPage would move.
            nextPage.gameObject.SetActive(fromIndex + maxUsersPerPage < leboard.users.Count);







            // Cleared here; Update fills it every frame while nextReset has a value.
            nextResetTxt.text = string.Empty;




            //Pagins numbers buttons
            int pages = Mathf.CeilToInt((float)leboard.users.Count / maxUsersPerPage);

            // Page count is rounded up, e.g. 120 users at 50 per page gives 3. A single page gets
            // no number buttons.
            if (pages > 1) {
                for (int i = 0; i < pages; i++) {

                    Button toButton;
                    // Buttons are reused between redraws; a new clone is made only when there are
                    // more pages than ever before.
                    if (nButtons.Count > i) {
                        toButton = nButtons[i];
                    } else {
                        toButton = nPageEtalon.GetItemClone<Button>();
                        nButtons.Add(toButton);
                    }


                    toButton.GetComponentInChildren<Text>(true).text = (i + 1).ToString();


                    // Reused buttons would otherwise keep earlier handlers and fire several jumps
                    // per click.
                    toButton.onClick.RemoveAllListeners();
                    // A per-iteration copy, so each handler keeps its own page number.
                    var toI = i;
                    toButton.onClick.AddListener((() => { ToPage(toI); }));

                    toButton.name = "page_" + i;

                    // Disables the button whose first index lies in the shown range, e.g.
                    // fromIndex 50 disables page_1.
                    if (!(i * maxUsersPerPage >= fromIndex && i * maxUsersPerPage < (fromIndex + maxUsersPerPage))) {
                        toButton.interactable = true;
                    } else {
                        toButton.interactable = false;
                    }

                    toButton.gameObject.SetActive(true);
                }
            }


        }


        private void Update() {
            if (leboard != null) {
                if (leboard.nextReset != null) {
                    // The cast is valid only because nextReset was checked for a value just above.
                    // It counts against local time.
                    TimeSpan timeLeft = (TimeSpan)(leboard.nextReset - DateTime.Now);

                    //Total text countdown counter
                    nextResetTxt.text = leboard.nextReset != null ? timeLeft.ToReadableString() : string.Empty;


                }
            }
        }

        ///<summary>
        /// Releases delegates
        /// </summary>
        public void Hide() {
            if (leboard != null) {
                leboard.onUpdated -= Visualize;
            }
        }




        #endregion



        #region Clear


        /// <summary>
        /// clear current data and objects
        /// </summary>
        void Clear() {
            //Hide user items
            for (int i = 0; i < userItems.Count; i++) {
                // Items are hidden, not destroyed, so Awake's pool is reused.
                userItems[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < nButtons.Count; i++) {
                nButtons[i].gameObject.SetActive(false);
            }


            leboard = new Leboard();
        }

        #endregion
    }
}
