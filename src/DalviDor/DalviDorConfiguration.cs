namespace DATAMODEL
{
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    /// <summary>
    /// Entity Framework configuration found next to db_dalviDorEntities: the .NET Standard build of
    /// System.Data.SQLite gives its connections no provider factory, which Entity Framework asks for
    /// when it opens the context, so a SQLite connection is answered with the SQLite EF6 factory.
    /// </summary>
    public class DalviDorConfiguration : DbConfiguration
    {
        public DalviDorConfiguration()
        {
            SetProviderFactoryResolver(new SQLiteFactoryResolver());
        }

        private class SQLiteFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
