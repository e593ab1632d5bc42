/*
 * Keeps Facebook user records and avatar files under the app's persistent data folder. Records
 * live in a static list that is filled lazily from one JSON file on the first LoadUser call. The
 * whole list is written back after each SaveUser. SaveUser goes through LoadUser first, so records
 * already on disk are merged in before a new one is added. The path helpers give the folder layout
 * that picture caching writes into.
 */
namespace SelneTo {
    using System.Collections.Generic;
    using System.IO;

    using UnityEngine;

    public static class FBData {

        public static string GetPrefkey(long fbID) {
            return string.Format("fb_{0}", fbID);
        }

        public static string PicturesPath {
            get {
                // Resolves to persistentDataPath/Data/fbinfo/pictures, joined with the platform
                // separator.
                return Path.Combine(DataPath, string.Format("fbinfo{0}pictures", Path.DirectorySeparatorChar));
            }
        }

        public static string GetPicturePath(long userId) {
            return Path.Combine(PicturesPath, string.Format("fb_{0}.jpg", userId));
        }

        public static string DataPath {
            get {
                return Path.Combine(Application.persistentDataPath, "Data");
            }
        }

        /// <summary>
        /// Returns the configured height as text. With no settings asset, or an enum value outside
        /// the four cases, it falls back to 256.
        /// </summary>
        public static string GetAvatarHeight() {

            if (SingletonScriptableObject<FBSettings>.Instance != null)
                switch (SingletonScriptableObject<FBSettings>.Instance.imageHeight) {
                    case ImageHeight.x64: return 64.ToString();
                    case ImageHeight.x128: return 128.ToString();
                    case ImageHeight.x256: return 256.ToString();
                    case ImageHeight.x512: return 512.ToString();
                }

            return 256.ToString();
        }

        /// <summary>
        /// Null until first loaded; once set, the file is not read again.
        /// </summary>
        private static List<FBUserInfo> allUserData = null;

        private static bool LoadAllUsersDataFromLocalJson() {
            string filePath = Path.Combine(DataPath, string.Format("fbinfo{0}userdata.json", Path.DirectorySeparatorChar));

            if (File.Exists(filePath))
                try {
                    FBUserInfo[] list = FBUtil.ArrayFromJson<FBUserInfo>(File.ReadAllText(filePath));
                    // An empty or unparsable file leaves the cache null, so the next LoadUser
                    // tries the file again.
                    if (list != null && list.Length > 0) {
                        allUserData = new List<FBUserInfo>(list);
                        return true;
                    }
                } catch (System.Exception e) {
                    Debug.Log(e.Message);
                }

            return false;
        }

        private static void SaveAllUsersDataToLocalJson() {
            if (allUserData == null || allUserData.Count == 0)
                return;

            string filePath = Path.Combine(DataPath, string.Format("fbinfo{0}userdata.json", Path.DirectorySeparatorChar));
            // The old file is removed before writing, so a write that throws leaves no file
            // behind.
            if (File.Exists(filePath)) {
                File.Delete(filePath);
            }

            try {
                Directory.CreateDirectory(Path.Combine(DataPath, "fbinfo"));
                File.WriteAllText(filePath, FBUtil.ArrayToJson(allUserData.ToArray()));
            } catch (System.Exception e) {
                Debug.Log(e.Message);
            }
        }

        public static FBUserInfo LoadUser(long userId) {
            if (allUserData == null && !LoadAllUsersDataFromLocalJson())
                return null;

            return allUserData.Find(i => i.id == userId);
        }

        public static void SaveUser(FBUserInfo userInfo) {
            // A record already holding this id stays as it is in the list; only the whole list is
            // rewritten to disk.
            if (LoadUser(userInfo.id) == null) {
                if (allUserData == null)
                    allUserData = new List<FBUserInfo>();

                allUserData.Add(userInfo);
            }

            SaveAllUsersDataToLocalJson();
        }
    }
}
