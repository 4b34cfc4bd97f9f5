/*
 * Adapts the static SaveSystem to IDataService, using each path as the save key.
 */
using FenteRa.Data.Api;
using FenteRa.SaveSystem;

namespace FenteRa.Data.Implementation
{
    public class FileService : IDataService
    {
        public T GetData<T>(string path)
        {
            // Checking first means a missing save returns default, null for classes, without
            // reaching PrefSave's error log.
            if (SaveSystem.SaveSystem.Exists(path) == false)
            {
                return default;
            }

            return SaveSystem.SaveSystem.Load<T>(path);
        }

        public void SaveData<T>(T data, string path)
        {
            SaveSystem.SaveSystem.Save(data, path);
        }

        public void Delete(string path)
        {
            SaveSystem.SaveSystem.Delete(path);
        }
    }
}
