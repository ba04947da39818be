namespace IRepository.SqlHleperRepisotoryClasses
{
    public interface IRepisotorySqlHelper
    {
        /// <summary>
        /// Synchronous, and reports only a bool, with no reason for a failure.
        /// </summary>
        bool IsConnection();
    }

    public interface IRepisotoryAppSettings
    {
        void SaveConnectionStrinng(string _Name, string _Connection);
    }
}
