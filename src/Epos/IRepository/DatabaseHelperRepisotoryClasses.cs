using Common.DatabaseClasses;

namespace IRepository.DatabaseHelperRepisotoryClasses
{
    /// <summary>
    /// Events Test and Save, plus a settable DatabaseClass the owner can read or replace.
    /// </summary>
    public interface IRepisotoryDatabaseHelper
    {
        event EventHandler Test;
        event EventHandler Save;
        DatabaseClass dbClass { get; set; }
    }
}
