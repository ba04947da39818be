using System;
using System.Data.SQLite;
using Xunit;

namespace DalviDor.Tests
{
    /// <summary>
    /// A test on a SQLite database file: skipped, with the load error, where System.Data.SQLite's
    /// native part (shipped for x64 only) does not load, as on an Arm machine.
    /// </summary>
    public sealed class DatabaseFactAttribute : FactAttribute
    {
        private static readonly string LoadError = TryOpen();

        public DatabaseFactAttribute()
        {
            Skip = LoadError;
        }

        private static string TryOpen()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection("data source=:memory:"))
                {
                    connection.Open();
                }
                return null;
            }
            catch (Exception ex)
            {
                return "System.Data.SQLite's native part ships for x64 only and does not load on this machine: " + ex.GetBaseException().Message;
            }
        }
    }
}
