/*
 * Persists objects as JsonUtility JSON strings in PlayerPrefs, using the file name unchanged as
 * the key. When the key is missing, Load returns default and Delete returns early, each logging an
 * error, so FileService checks existence first.
 */
using UnityEngine;

namespace FenteRa.SaveSystem
{
    internal class PrefSave : ISave
    {
        public void Save<T>(T obj, string fileName)
        {
            var path = GetPath(fileName);
            var jsonString = JsonUtility.ToJson(obj);
            PlayerPrefs.SetString(path, jsonString);
            // Flushes PlayerPrefs to storage after every save, not only on application quit.
            PlayerPrefs.Save();
        }

        public T Load<T>(string fileName)
        {
            if (!SaveExists(fileName))
            {
                Debug.LogError("Save does not exists");
                return default;
            }

            var path = GetPath(fileName);
            var jsonString = PlayerPrefs.GetString(path); 

            return JsonUtility.FromJson<T>(jsonString); 
        }

        public void Delete(string fileName)
        {
            if (!SaveExists(fileName))
            {
                Debug.LogError("Save does not exists");
                return;
            }

            var path = GetPath(fileName);
            PlayerPrefs.DeleteKey(path);
        }

        public string GetPath(string fileName)
        {
            return fileName;
        }

        public bool SaveExists(string fileName)
        {
            var path = GetPath(fileName);
            return PlayerPrefs.HasKey(path);
        }

        public void DeleteAll()
        {
            // Erases every PlayerPrefs key, not just keys written here.
            PlayerPrefs.DeleteAll();
            Debug.Log("All saves deleted!");
        }

        // AOT fix
        private class AOTFixClass
        {
            public AOTFixClass()
            {
            }
        }

        /// <summary>
        /// Exists only so the generic Save and Load are generated for int and a reference type
        /// under AOT compilation; the throw keeps it from being used at runtime.
        /// </summary>
        private void AOTFix()
        {
            Save(default(int), "");
            Save(new AOTFixClass(), "");

            Load<int>("");
            Load<AOTFixClass>("");

            new PrefSave().Save(default(int), "");
            new PrefSave().Save(new AOTFixClass(), "");

            new PrefSave().Load<int>("");
            new PrefSave().Load<AOTFixClass>("");

            throw new System.InvalidOperationException("This method is used for AOT code generation only. Do not call it at runtime.");
        }
    }
}
