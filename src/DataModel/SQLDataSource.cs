/*
 * Builds a data source of type 2 from a database id string, which Convert.ToInt32 must parse, with
 * id-based caption and name, then calls InitFinished(1).
 */
using System;

namespace DataModel
{
    public class SQLDataSource : DataSource
    {
        public SQLDataSource(string dbid, string id)
            : base()
        {
            this.DatabaseId = Convert.ToInt32(dbid);
            this.Id = id;
            this.Caption = "新建SQL" + id;
            this.Name = "SQL" + id;
            this.Sort = "多记录";
            this.DatasourceType = 2;
            this.InitFinished(1);
        }
    }
}
