/*
 * Lists and updates container records through the stored procedure sp_Container, where Mode picks
 * the operation: 4 lists all containers and 3 updates one. Each call opens its own connection from
 * SqlCon.ReadCon() and disposes it afterward. Update sends only the ID, Weight and Status of the
 * passed object, so its other properties are not written by this call.
 */
using Common.Container_Classes;
using Dapper;
using Data.DB_Connection_Helper_Classes;
using IRepository.Container_Repisotory_Classes;
using System.Data;
using System.Data.SqlClient;

namespace DataModel.Container_Data_Classes
{
    public class ContainerData : IRepisotoryContainer
    {
        public async Task<List<Container>> GetAll()
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                return (await db.QueryAsync<Common.Container_Classes.Container>("sp_Container", new
                {
                    Mode = 4,
                    ID = 0,
                }, null, null, CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<int> Update(Common.Container_Classes.Container container)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();
                // Returns the affected-row count reported by the procedure, so 0 can mean that no
                // container has that ID.
                return await db.ExecuteAsync("sp_Container", new
                {
                    Mode = 3,
                    container.ID,
                    container.Weight,
                    container.Status,
                }, null, null, CommandType.StoredProcedure);
            }
        }
    }
}
