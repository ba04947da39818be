using Common;
using Data.DB_Connection_Helper_Classes;
using Dapper;
using IRepository;
using IRepository.Manager_Repisotory_Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.VisualBasic;

namespace DataModel
{
    /// <summary>
    /// Runs SQL text and stored procedures through Dapper, opening a new connection from
    /// SqlCon.ReadCon() on every call.
    /// </summary>
    public class SqlOperation : IRepisotoryPoliceVerification, IRepisotoryManagerAccount
    {
        public List<T> ExecuteOperation<T>(
        OperationType operationType,
        String query,
        object parameters = null,
        DynamicParameters outputParameters = null,
        String outputParameterName = null, bool isDataModification = false)
        {
            using (IDbConnection dbConnection = new SqlConnection(SqlCon.ReadCon()))
            {
                dbConnection.Open();

                // A ParametersClass supplies its filled parameters and a DynamicParameters is used
                // as is. Any other object, including an anonymous one, is used as a template for
                // new DynamicParameters.
                DynamicParameters dynamicParameters = (parameters as ParametersClass)?.GetFilledParameters() ??
                                                       parameters as DynamicParameters ??
                                                       (parameters == null || parameters is ParametersClass ? null : new DynamicParameters(parameters));

                switch (operationType)
                {
                    // Modifications always return an empty list, and the affected-row count is not
                    // passed back.
                    case OperationType.Insert:
                    case OperationType.Update:
                    case OperationType.Delete:
                        dbConnection.Execute(query, dynamicParameters);
                        return new List<T>();

                    case OperationType.Select_Single:
                        // Zero rows gives an empty list, while more than one row makes Dapper
                        // throw.
                        T entity = dbConnection.QuerySingleOrDefault<T>(query, dynamicParameters);
                        return entity == null ? new List<T>() : new List<T> { entity };

                    case OperationType.Select:
                        return dbConnection.Query<T>(query, dynamicParameters).ToList();

                    case OperationType.Store_Procedure:
                        if (isDataModification)
                        {
                            // Use Execute for data modification without returning the result set
                            dbConnection.Execute(query, dynamicParameters, commandType: CommandType.StoredProcedure);

                            // Output values are filled only into the parameter object sent with
                            // the command, so outputParameters has to be that same instance.
                            if (outputParameters != null && !string.IsNullOrEmpty(outputParameterName))
                            {
                                // Use the 'outputParameters' to get the necessary output values
                                T result = outputParameters.Get<T>(outputParameterName);
                                return result == null ? new List<T>() : new List<T> { result };
                            }

                            // Return an empty list for data modification operations
                            return new List<T>();
                        }
                        else
                        {
                            // Use Query for executing store procedures that return a result set
                            return dbConnection.Query<T>(query, dynamicParameters, commandType: CommandType.StoredProcedure).ToList();
                        }

                    default:
                        throw new InvalidOperationException("Unsupported operation type");
                }
            }
        }

    }
}
