/*
 * Static entry point for saving: every call forwards to a single PrefSave instance created in the
 * static constructor, so swapping storage needs only that one assignment.
 */
namespace FenteRa.SaveSystem
{
    public static class SaveSystem
    {
        private static readonly ISave implementation;

        static SaveSystem()
        {
            implementation = new PrefSave();
        }

        public static void Save<T>(T obj, string fileName)
        {
            implementation.Save(obj, fileName);
        }

        public static T Load<T>(string fileName)
        {
            return implementation.Load<T>(fileName);
        }

        public static void Delete(string fileName)
        {
            implementation.Delete(fileName);
        }

        public static bool Exists(string fileName)
        {
            return implementation.SaveExists(fileName);
        }

        /// <summary>
        /// Clears all of PlayerPrefs through PrefSave.DeleteAll.
        /// </summary>
        public static void DeleteAll()
        {
            implementation.DeleteAll();
        }
    }
}
