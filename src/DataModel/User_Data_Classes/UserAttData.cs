/*
 * Reads and writes user attendance and wage rows through the stored procedure sp_UserAtt, where
 * ParaType picks the operation: 4 fetches one attendance row for a user, 6 returns wage rows for a
 * date range, 7 records a clock-in and 5 records a clock-out. Each method opens its own connection
 * from SqlCon.ReadCon() and disposes it before returning, so calls share no state and can run in
 * any order. Both writes run in a transaction that is committed on success and rolled back before
 * the exception is rethrown.
 */
using Data.DB_Connection_Helper_Classes;
using Dapper;
using IRepository.User_Repisotory_Classes;
using EPOSReports.End_Of_The_Day_Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlClient;
using Common.User_Classes;

namespace DataModel.User_Data_Classes
{
    public class UserAttData : IRepisotoryUserAtt
    {
        /// <summary>
        /// Returns the first row the procedure yields for the user, or the type's default (null for
        /// a class) when it yields none; any further rows are ignored.
        /// </summary>
        public async Task<UserAttendence> GetAllUserAttClock(int _userID)
        {
            try
            {
                using (var db = new SqlConnection(SqlCon.ReadCon()))
                {
                    // A newly constructed SqlConnection is closed, so this check always opens it
                    // here.
                    if (db.State == System.Data.ConnectionState.Closed)
                        db.Open();

                    return await db.QueryFirstOrDefaultAsync<UserAttendence>("sp_UserAtt", new
                    {
                        ParaType = 4,
                        UserID = _userID
                    }, commandType: System.Data.CommandType.StoredProcedure);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Both dates are cut to midnight, so a FromDate at 17:45 is sent as 00:00 of that day. The
        /// rows are read into a list before the connection is disposed.
        /// </summary>
        public async Task<List<UserSalary>> GetAllUserWage(DateTime FromDate, DateTime ToDate)
        {
            try
            {
                using (var db = new SqlConnection(SqlCon.ReadCon()))
                {
                    if (db.State == System.Data.ConnectionState.Closed)
                        db.Open();

                    return (await db.QueryAsync<UserSalary>("sp_UserAtt", new
                    {
                        ParaType = 6,
                        FromDate = FromDate.Date,
                        ToDate = ToDate.Date
                    }, commandType: System.Data.CommandType.StoredProcedure)).ToList();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Makes the same ParaType 6 call as GetAllUserWage but maps the columns onto
        /// UserSalaryRep, so a change to what ParaType 6 returns affects both methods.
        /// </summary>
        public async Task<List<UserSalaryRep>> GetAllUserWageRep(DateTime FromDate, DateTime ToDate)
        {
            try
            {
                using (var db = new SqlConnection(SqlCon.ReadCon()))
                {
                    if (db.State == System.Data.ConnectionState.Closed)
                        db.Open();

                    return (await db.QueryAsync<UserSalaryRep>("sp_UserAtt", new
                    {
                        ParaType = 6,
                        FromDate = FromDate.Date,
                        ToDate = ToDate.Date
                    }, commandType: System.Data.CommandType.StoredProcedure)).ToList();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sends UserIn and Time for the user with ParaType 7. It returns the affected-row count
        /// that ADO.NET reports, which is -1 if the procedure sets NOCOUNT ON.
        /// </summary>
        public async Task<int> insertUserAtt(UserAttendence _usrAtt)
        {
            try
            {
                int count = 0;
                using (var db = new SqlConnection(SqlCon.ReadCon()))
                {
                    if (db.State == System.Data.ConnectionState.Closed)
                        db.Open();

                    // The transaction must be passed to ExecuteAsync, because SqlClient rejects a
                    // command on a connection with a pending local transaction unless the command
                    // is attached to it.
                    using var tr = db.BeginTransaction();
                    try
                    {
                        var parameters = new DynamicParameters();
                        parameters.AddDynamicParams(new
                        {
                            ParaType = 7,
                            UserID = _usrAtt.UserID,
                            UserIn = _usrAtt.UserIn,
                            Time = _usrAtt.Time
                        });

                        count = await db.ExecuteAsync("sp_UserAtt", parameters, tr, commandType: System.Data.CommandType.StoredProcedure);
                        // If the commit is skipped, disposing the transaction rolls the work back.
                        tr.Commit();
                        return count;
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sends UserOut and Time against the attendance row given by UserAttID with ParaType 5. It
        /// handles the transaction and the return value the same way as insertUserAtt.
        /// </summary>
        public async Task<int> UpdateUserAtt(UserAttendence _usrAtt)
        {
            try
            {
                int count = 0;
                using (var db = new SqlConnection(SqlCon.ReadCon()))
                {
                    if (db.State == System.Data.ConnectionState.Closed)
                        db.Open();

                    using var tr = db.BeginTransaction();
                    try
                    {
                        count = await db.ExecuteAsync("sp_UserAtt", new
                        {
                            ParaType = 5,
                            UserAttID = _usrAtt.UserAttID,
                            UserID = _usrAtt.UserID,
                            UserOut = _usrAtt.UserOut,
                            Time = _usrAtt.Time
                        }, tr, commandType: System.Data.CommandType.StoredProcedure);
                        tr.Commit();
                        return count;
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
