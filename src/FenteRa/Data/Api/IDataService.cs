namespace FenteRa.Data.Api
{
    /// <summary>
    /// Reads and writes saved data by path; a missing path reads as default.
    /// </summary>
    public interface IDataService
    {
        T GetData<T>(string path);
        void SaveData<T>(T data, string path);
    }
}
