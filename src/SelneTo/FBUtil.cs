/*
 * Extension and helper methods used by the rest of the code: string cleanup, time-span text,
 * copying by reflection, saving and loading JSON files, JSON arrays and cloning template UI
 * objects. Save, load and existence checks build each file name by stripping the key with
 * RemoveNonAlphaNumeric and adding ".json".
 */
using UnityEngine;
using System;
using System.IO;
using Vector2 = UnityEngine.Vector2;


namespace SelneTo
{
    public static class FBUtil
    {
        /// <summary>
        /// Keeps only letters, digits, whitespace and hyphens, so "my_key.v2" becomes "mykeyv2".
        /// </summary>
        public static string RemoveNonAlphaNumeric(this string str)
        {
            char[] charArray = str.ToCharArray();
            charArray = Array.FindAll<char>(charArray, (c => (char.IsLetterOrDigit(c)
                                                              || char.IsWhiteSpace(c) || c == '-')));
            return new string(charArray);
        }

        /// <summary>
        /// True only when the absolute difference is below Mathf.Epsilon.
        /// </summary>
        public static bool nearlyEqual(this float a, float b)
        {
            return Mathf.Abs(a - b) < Mathf.Epsilon;
        }

        public static string ToReadableString(this TimeSpan span)
        {
            // The tests use the absolute duration, but the text uses the signed parts. Zero parts
            // print as empty and a trailing separator is dropped, so 1h 30m 0s gives " 1:30".
            string formatted = string.Format("{0} {1}:{2}:{3}",
                                             span.Duration().Days > 0 ? string.Format("{0:0}d", span.Days) : string.Empty,
                                             span.Duration().Hours > 0 ? string.Format("{0:0}", span.Hours) : string.Empty,
                                             span.Duration().Minutes > 0 ? string.Format("{0:0}", span.Minutes) : string.Empty,
                                             span.Duration().Seconds > 0 ? string.Format("{0:0}", span.Seconds) : string.Empty
                                             );

            if (formatted.EndsWith(":")) formatted = formatted.Substring(0, formatted.Length - 1);
            return formatted;
        }

        /// <summary>
        /// Copies every public property and public field of the declared type T by reflection,
        /// looking each one up again by name. Reference-typed values end up shared between the two
        /// objects rather than duplicated.
        /// </summary>
        public static void CopyAll<T>(T fromObj, T toObj)
        {
            Type elementType = typeof(T);
            foreach (var prop in elementType.GetProperties())
            {
                var p = elementType.GetProperty(prop.Name);
                p.SetValue(toObj, prop.GetValue(fromObj, null), null);
            }
            foreach (var prop in elementType.GetFields())
            {
                var p = elementType.GetField(prop.Name);
                p.SetValue(toObj, prop.GetValue(fromObj));
            }
        }

        /// <summary>
        /// Reads from a Data folder under Application.persistentDataPath. A missing file returns
        /// false with a default object, and so does a read or parse exception, which is also
        /// logged.
        /// </summary>
        public static bool LoadObj<T>(string key, out T obj)
        {
            string path = Path.Combine(Path.Combine(Application.persistentDataPath, "Data"), key.RemoveNonAlphaNumeric() + ".json");
            if (File.Exists(path))
            {
                try
                {
                    string dataAsJson = File.ReadAllText(path);
                    obj = JsonUtility.FromJson<T>(dataAsJson);
                    return true;
                }
                catch (System.Exception e)
                {
                    obj = default(T);
                    Debug.Log(e);
                    return false;
                }
            }
            else
            {
                obj = default(T);
                return false;
            }
        }

        public static bool SaveObj<T>(string key, T obj)
        {
            // Creates the FBData.DataPath folder if needed, so a first save can write its file.
            Directory.CreateDirectory(FBData.DataPath);
            string path = Path.Combine(FBData.DataPath, key.RemoveNonAlphaNumeric() + ".json");
            // The old file is deleted only once the object is serialised, so a failed serialise
            // keeps it and returns false.
            try
            {
                string dataAsJson = JsonUtility.ToJson(obj);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                File.WriteAllText(path, dataAsJson);
                return true;
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Only checks that the file exists; it does not read or parse it.
        /// </summary>
        public static bool HasObject(string key)
        {
            string path = Path.Combine(FBData.DataPath, key.RemoveNonAlphaNumeric() + ".json");
            return File.Exists(path);
        }

        /// <summary>
        /// JsonUtility cannot serialise a top-level array, so arrays are wrapped in an object with
        /// an Items field.
        /// </summary>
        [Serializable]
        private class Wrapper<T>
        {
            public T[] Items;
        }
        /// <summary>
        /// Expects JSON shaped like ArrayToJson output, with the array under Items.
        /// </summary>
        public static T[] ArrayFromJson<T>(string json)
        {
            Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
            return wrapper.Items;
        }

        public static string ArrayToJson<T>(T[] array)
        {
            Wrapper<T> wrapper = new Wrapper<T> { Items = array };
            return JsonUtility.ToJson(wrapper);
        }

        /// <summary>
        /// Clones a template object. The copy drops "_etalon" from its name, is activated, and is
        /// parented beside the template with its local values kept, so "Row_etalon" yields an
        /// active "Row".
        /// </summary>
        public static T GetItemClone<T>(this T item) where T : Component
        {
            GameObject clone = UnityEngine.Object.Instantiate(item.gameObject, item.transform.position, item.transform.rotation);
            clone.name = item.name.Replace("_etalon", string.Empty);
            clone.SetActive(true);
            clone.transform.SetParent(item.transform.parent, false);

            return clone.GetComponent<T>();
        }
    }
}
