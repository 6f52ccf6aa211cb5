/*
 * Writes each modified row of a DataTable back to the same-named database table with one
 * parameterized UPDATE matched on ID, returning the number of rows affected.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
namespace WelneLor
{
    /// <summary>
    /// 把数据表中修改过的行按ID写回同名的表
    /// </summary>
    public class Dataservice
    {
        /// <summary>
        /// 写回修改过的行
        /// </summary>
        /// <param name="dt">TableName 为数据库中的表名，含ID列</param>
        /// <returns>写入的行数，出错时为0</returns>
        public int Update(DataTable dt)
        {
            // Without an ID column, key is null and building the SQL throws outside the try, so
            // the caller gets an exception rather than 0.
            DataColumn key = dt.Columns["ID"];
            DataColumn[] cols = dt.Columns.Cast<DataColumn>().Where(c => c != key).ToArray();
            // For table fee with columns ID, name and zs, this gives: update [fee] set
            // [name]=?,[zs]=? where [ID]=?
            string sql = "update [" + dt.TableName + "] set " + string.Join(",", cols.Select(c => "[" + c.ColumnName + "]=?"))
                + " where [" + key.ColumnName + "]=?";
            OleDbConnection MyConn = new OleDbConnection();
            MyConn.ConnectionString = SysData.datasource;
            try
            {
                int count = 0;
                MyConn.Open();
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Modified) continue;
                    OleDbCommand MyCommand = new OleDbCommand();
                    MyCommand.Connection = MyConn;
                    MyCommand.CommandText = sql;
                    foreach (DataColumn dc in cols)
                        MyCommand.Parameters.AddWithValue(dc.ColumnName, dr[dc]);
                    // Values bind by position, so the set columns go first and the key goes last,
                    // matching the placeholder order in the SQL.
                    MyCommand.Parameters.AddWithValue(key.ColumnName, dr[key]);
                    count += MyCommand.ExecuteNonQuery();
                    MyCommand.Dispose();
                }
                // Row states are accepted only after every row succeeds; on an error 0 is
                // returned, and rows already sent stay written.
                dt.AcceptChanges();
                return count;
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                MyConn.Close();
            }
        }
    }
}
