/*
 * Builds a data source of type 3 from a database id string, which Convert.ToInt32 must parse, with
 * a fixed caption and name, then calls InitFinished(1).
 */
using System;

namespace DataModel
{
    public class ViewDataSource : DataSource
    {
        public ViewDataSource(string dbid, string id)
            : base()
        {
            this.DatabaseId = Convert.ToInt32(dbid);
            this.Id = id;
            this.Caption = "新建视图";
            this.Name = "视图";
            this.Sort = "多记录";
            this.DatasourceType = 3;
            this.InitFinished(1);
        }
    }
}
