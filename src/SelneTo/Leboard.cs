/*
 * Holds a named leaderboard: a list of FBUserInfo sorted by score in the direction sortType picks,
 * with 1-based ranks written into each user. Init sorts, snapshots and ranks the current list.
 * UserIDContainer keeps an id and score snapshot saved through FBUtil under two keys: a cache copy
 * on every TrySave, and a periodic copy once per hour, day or week. TryLoadFromCache rebuilds
 * users from the cache copy.
 */
namespace SelneTo {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    using UnityEngine;


    [Serializable]
    public class Leboard {

        public string name = "Score Leaderboard";
        public LeboardSort sortType;
        public TimeDelay updateEvery = TimeDelay.Day;

        #region Internal Values
        public DateTime? nextReset;
        public UserIDContainer userContainer = new UserIDContainer();
        public List<FBUserInfo> users = new List<FBUserInfo>();

        [Header("PlayFab specific")]
        public string STATISTIC_NAME_KEY = String.Empty;

        public System.Action<Leboard> onUpdated;
        #endregion Internal Values

        #region Constructors
        public Leboard() { }

        public Leboard(string _name, List<FBUserInfo> _users, LeboardSort _sortType = LeboardSort.HigherIsBetter, TimeDelay _updateEvery = TimeDelay.Day) {
            this.name = _name;
            // A null list becomes empty, so Init and the rank loop still work.
            this.users = (_users == null) ? new List<FBUserInfo>() : _users;
            this.sortType = _sortType;
            this.updateEvery = _updateEvery;
            Init();
        }
        #endregion Constructors


        /// <summary>
        /// Some information about leaderboard
        /// </summary>
        public bool isLoaded {
            get {
                return this.users != null && users.Count > 0;
            }
        }

        // Sort/Match list/Set ranks/AddListeners to users
        public void Init() {

            // Sort users by either lower or higher score
            Sort();

            // Init user container to allow smooth fetching
            userContainer.Init(name, users, updateEvery);

            // Set initial rank
            for (int i = 0; i < users.Count; i++) {
                // Ranks follow the sorted order, 1 for the best. Ties keep whatever order
                // List.Sort gives, and that sort is not stable.
                users[i].SetRank(name, i + 1);
            }

            if (FBEvents.OnAnyLeaderboardInit != null) {
                FBEvents.OnAnyLeaderboardInit(this);
            }
        }

        public void Sort() {
            switch (sortType) {
                case LeboardSort.HigherIsBetter:
                    // Negating the comparison sorts descending: scores 10, 30, 20 become 30, 20,
                    // 10. Any other sortType value leaves the order untouched.
                    users.Sort((a, b) => -a.score.CompareTo(b.score));
                    break;
                case LeboardSort.LowerIsBetter:
                    users.Sort((a, b) => a.score.CompareTo(b.score));
                    break;
            }
        }

        public int GetRank(long _userId) {
            // Sorting here reorders users as a side effect of a lookup.
            Sort();

            var user = users.Find(u => u.id.Equals(_userId));

            // Ranks from 1 like Init; -1 when not found.
            return user != null ? users.IndexOf(user) + 1 : -1;
        }

        public bool AddUser(FBUserInfo _user) {
            // FBUserInfo does not override Equals, so duplicates are found by reference and a
            // second instance with the same id is added. The list is neither sorted nor ranked
            // here.
            if (users.Contains(_user)) return false;

            users.Add(_user);

            if (onUpdated != null) onUpdated(this);
            return true;
        }

        /// <summary>
        /// Lecture depuis le cache
        /// </summary>
        public bool TryLoadFromCache(string _leaderboardName = null) {
            if (!string.IsNullOrEmpty(_leaderboardName))
                name = _leaderboardName;

            // Giving the container a name is what makes it count as inited for the loads below.
            userContainer.leboardName = name;

            // The periodic copy is read into the container, but its result is unused; users come
            // only from the cache copy.
            userContainer.TryLoad();

            var container = userContainer.TryToGetCache();

            if (container != null) {
                users.Clear();
                // Ids and scores are paired by index, up to the shorter list. An empty cache still
                // returns true, with no users.
                for (int i = 0; i < container.userIDs.Count && i < container.userScores.Count; i++) {
                    var u = FBManager.CreateUser(Convert.ToInt64(container.userIDs[i]), string.Empty, -1, string.Empty);
                    // This goes through UpdateScore, so for the logged-in player it takes the
                    // upload path rather than a plain local set.
                    u.UpdateScore(container.userScores[i]);
                    users.Add(u);
                }
                return true;
            }
            return false;

        }

        #region Container
        /// <summary>
        /// Allows to fecth users data faster
        /// </summary>
        [Serializable]
        public class UserIDContainer {
            public string leboardName;
            public long fileTime;
            public List<long> userIDs;
            public List<int> userScores;

            /// <summary>
            /// Stored as a file-time long. A fileTime of 0 maps to the long-past file-time epoch,
            /// so an unsaved container counts as elapsed for Hour, Day and Week.
            /// </summary>
            public DateTime lastSaved {
                get { return DateTime.FromFileTime(fileTime); }
                set { fileTime = value.ToFileTime(); }
            }

            TimeDelay savePeriod;

            // Utils
            public bool isElapsed(DateTime dateTime, TimeDelay period) {
                // Measures the time from the given moment to now; unknown periods never count as
                // elapsed.
                switch (period) {
                    case TimeDelay.Hour: return (DateTime.Now - dateTime).TotalMinutes >= 60;
                    case TimeDelay.Day: return (DateTime.Now - dateTime).TotalHours >= 24;
                    case TimeDelay.Week: return (DateTime.Now - dateTime).TotalDays >= 7;
                    default: return false;
                }
            }

            public bool isInited {
                get { return !string.IsNullOrEmpty(leboardName); }
            }

            public void Init(string _leboardName, List<FBUserInfo> _users, TimeDelay _savePeriod) {
                this.leboardName = _leboardName;
                // Snapshots ids and scores in the list's current order, which Init has just
                // sorted.
                this.userIDs = _users.Select(u => u.id).ToList();
                this.userScores = _users.Select(u => u.score).ToList();
                this.savePeriod = _savePeriod;
            }

            public bool TryLoad() {

                if (!isInited) {
                    Debug.Log("NOT INITED");
                    return false;
                }

                UserIDContainer container;

                // Reads the periodic copy, saved under the plain leaderboard name; the cache copy
                // uses the same name prefixed with cache.
                if (FBUtil.LoadObj<UserIDContainer>(leboardName, out container)) {
                    this.lastSaved = container.lastSaved;
                    this.userIDs = container.userIDs;
                    this.userScores = container.userScores;

                    return true;
                } else {
                    FBEvents.Log("No data cached : " + leboardName);
                }

                return false;
            }

            public bool TrySave() {

                // Try to save last user cache if possbile 
                if (!isInited || this.userIDs.Count == 0) return false;

                // The cache copy is written on every call, whatever the period.
                TrySaveCache();

                // Check off to the next save
                if (isElapsed(lastSaved, savePeriod)) {
                    // lastSaved becomes the start of the current period rather than now, so the
                    // next periodic save falls due one full period after that boundary.
                    lastSaved = GetCheckpoint(savePeriod);

                    return FBUtil.SaveObj<UserIDContainer>(leboardName, this);
                }

                return false;
            }

            public bool TrySaveCache() {
                if (!isInited) return false;

                return FBUtil.SaveObj<UserIDContainer>("cache" + leboardName, this);
            }

            public UserIDContainer TryToGetCache() {
                UserIDContainer cache;
                FBUtil.LoadObj<UserIDContainer>("cache" + leboardName, out cache);

                return cache;
            }

            public int TryGetIndex(long userID) {
                // Returns -1 both when no ids are loaded and when the id is absent.
                if (this.userIDs != null)
                    return this.userIDs.FindIndex(u => u == userID);
                else return -1;
            }

            // Returns the date right before the next update
            public DateTime GetCheckpoint(TimeDelay _period) {
                // Rounds now down to the start of its hour, day or week, keeping the milliseconds;
                // at 15:42:10 with Day this gives 00:00:00 today. Weeks start on Sunday, since
                // DayOfWeek counts Sunday as 0, and unknown periods use the day rule.
                switch (_period) {
                    case TimeDelay.Hour: return DateTime.Now.Subtract(new TimeSpan(0, DateTime.Now.Minute, DateTime.Now.Second));
                    case TimeDelay.Day: return DateTime.Now.Subtract(new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
                    case TimeDelay.Week: return DateTime.Now.Subtract(new TimeSpan((int)DateTime.Now.DayOfWeek, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));

                    default: return DateTime.Now.Subtract(new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
                }
            }
        }

        #endregion Container
    }

}
