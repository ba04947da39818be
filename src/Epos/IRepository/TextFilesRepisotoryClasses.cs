using Common.DatabaseClasses;

namespace IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses
{
    public interface IReadWriteRepisotory
    {
        void Write(DatabaseClass _db, string _loc);
        string Read(string _loc, string type);
        /// <summary>
        /// ReadBool and ReadBol are two separate members; an implementer must supply both.
        /// </summary>
        bool ReadBool(string _loc);
        bool ReadBol(string _loc);
        double ReadDouble(string _loc);
        int ReadInt(string _loc);
    }
}
