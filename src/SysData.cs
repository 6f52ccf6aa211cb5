/*
 * Reads and writes an Access database file under the application's Data folder through OLE DB,
 * building SQL text by string concatenation from DataTable rows. WData runs one query and WUpdate
 * runs an array of statements inside one transaction. Both report their outcome through the
 * returned table's TableName: "ok" on success, otherwise a one-row error table whose first column
 * holds the exception text. The instance methods build statements for the colinfo and style
 * tables, escape text values with Esc, and turn that flag into "ok" or the error message.
 * GetSysSet creates a missing style set by copying the "标准" rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;

namespace WelneLor
{
    /// <summary>
    /// 高效数据读写类
    /// </summary>
    public class SysData
    {
        /// <summary>
        /// Built once when the class is first used; WData and WUpdate each open a fresh connection
        /// with it on every call.
        /// </summary>
        internal static string datasource = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "\\Data\\SysData.mdb";
        /// <summary>
        /// Shared by every WUpdate call, so only one batch of statements runs at a time within this
        /// process; WData does not take it.
        /// </summary>
        static readonly object thisLock = new object();
       
        public SysData()
        {

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string Esc(string value)
        {
            // Doubling each single quote keeps the value inside one SQL string literal, e.g. it's
            // becomes it''s; null becomes an empty string so concatenation never sees null.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取表头
        /// </summary>
        /// <param name="dtname"></param>
        /// <returns></returns>
        public DataTable Getcol(string dtname)
        {
            // Fetches the column definitions stored in colinfo for one table name.
            string SetQuery = "select * from colinfo where dtname ='" + Esc(dtname) + "'";
            DataTable _queryresult = SysData.WData(SetQuery);
            if (_queryresult.TableName == "ok")
            {
                // On success the "ok" status name is replaced by dtname, so callers must check for
                // "err" rather than "ok".
                _queryresult.TableName = dtname;
                return _queryresult;
            }
            else
            {
                // The Error and ErrorSql row produced by WData stays in the returned table.
                _queryresult.TableName = "err";
                return _queryresult;
            }
        }

        /// <summary>
        /// Replaces every colinfo row for dt.TableName with dt's rows: a delete followed by one
        /// insert per row, all sent to WUpdate in one transaction, so a failing insert also rolls
        /// back the delete.
        /// </summary>
        public string insertCol(DataTable dt)
        {
      

                // One slot more than the row count, to hold the delete at index 0.
                string[] UpdateString = new string[dt.Rows.Count + 1];
                UpdateString[0] = "delete from colinfo where dtname ='" + Esc(dt.TableName) + "'";
                int i = 1;
                // 逐行循环
                foreach (DataRow dr in dt.Rows)
                {

                    // 拼出insert语句
                    string SQL1 = "insert into colinfo ";
                    string SQL2 = "(";
                    string SQL3 = " values (";
                    // 逐列循环,排除ID,用以Insert 
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Empty cells, DBNull included since its ToString is empty, are omitted
                        // from both the column list and the values list.
                        if (dr[dc].ToString().Length == 0)
                        {

                        }
                        else
                        {
                            // ID is never inserted.
                            if (dc.ColumnName == "ID") continue;
                            SQL2 += dc.ColumnName + ",";
                            if (dc.ColumnName == "show")
                            {
                                // show values go in unquoted, so they must already be valid SQL
                                // literals such as a number or True; other columns are quoted and
                                // escaped.
                                SQL3 += dr[dc].ToString() + ",";
                            }
                            else
                            {
                                SQL3 += "'" + Esc(dr[dc].ToString()) + "',";
                            }
                        }
                    }
                    string SQL = SQL1 + SQL2 + ")" + SQL3 + ")";
                    // Each column leaves a trailing comma; replacing ",)" drops it, e.g. "insert
                    // into colinfo (a,b,) values ('1','2',)" becomes "insert into colinfo (a,b)
                    // values ('1','2')".
                    UpdateString[i] = SQL.Replace(",)", ")");
                    i++;
                }

                // 执行update动作

                DataTable _result = SysData.WUpdate(UpdateString);

                if (_result.TableName == "ok")
                {
                    return "ok";
                }
                else
                {
                    // On failure the first column of WUpdate's error row is the exception text,
                    // which becomes the returned message.
                    return _result.Rows[0][0].ToString();
                }
        }

        /// <summary>
        /// 获取系统参数-小灯泡
        /// </summary>
        /// <param name="SetName"></param>
        /// <returns></returns>
        public DataTable GetSysSet(string SetName)
        {
            string SetQuery = "select * from style where type ='" + Esc(SetName) + "'";
            DataTable _queryresult = SysData.WData(SetQuery);

            // A failed query returns a one-row error table, so it skips this branch and reaches
            // the "err" path below. Only a successful empty result for a name other than "标准"
            // triggers the copy; the recursive call stops because its argument is "标准". If "标准"
            // itself has no rows, nothing is inserted and the rerun is empty too.
            if (_queryresult.Rows.Count == 0 && SetName != "标准")
            {
                _queryresult = GetSysSet("标准");
                foreach (DataRow f in _queryresult.Rows)
                {
                    // Relabels the copied rows so insertSysset stores them as a new set under
                    // SetName.
                    f["type"] = SetName;
                }

                string _inserted = insertSysset(_queryresult);
                if (_inserted != "ok")
                {
                    // The insert error is wrapped in a one-column "err" table so callers see the
                    // same failure shape as a failed query.
                    _queryresult = new DataTable("err");
                    _queryresult.Columns.Add("Error");
                    _queryresult.Rows.Add(_inserted);
                    return _queryresult;
                }
                // The query is rerun so the returned rows come from the database, including their
                // ID values.
                _queryresult = SysData.WData(SetQuery);
            }
            
            if (_queryresult.TableName == "ok")
            {
                return _queryresult;
            }
            else
            {
                _queryresult.TableName = "err";
                return _queryresult;
            }
        }
        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="setDatatable">数据</param>
        /// <returns></returns>
        public string SetSysset(DataTable setDatatable)
        {
            // Sized for every row, but only Modified rows fill a slot; trailing null entries are
            // skipped by WUpdate.
            string[] UpdateString = new string[setDatatable.Rows.Count];
            int i = 0;
            // 逐行循环
            foreach (DataRow dr in setDatatable.Rows)
            {
                //如果是未改变的行就跳过      
                if (dr.RowState != DataRowState.Modified) continue;
                // 拼出update语句
                string SQL1 = "update style set ";
                string SQL2 = "";
                string SQL3 = "where ID=";
                // 逐列循环,这里当然可以排除"编号",用以update
                foreach (DataColumn dc in setDatatable.Columns)
                {
                    // Empty cells are left out of the SET list, so this method cannot set a column
                    // to an empty value.
                    if (dr[dc].ToString().Length == 0)
                    {

                        //判断是否为空
                    }
                    else
                    {
                        if (dc.ColumnName != "ID")
                        {
                            // Every non-ID value is written as quoted, escaped text.
                            SQL2 += dc.ColumnName + "='" + Esc(dr[dc].ToString()) + "',";
                        }
                        else
                        {
                            // ID goes unquoted into the WHERE clause, so each row updates the
                            // style record with the same ID.
                            SQL3 = SQL3 + dr[dc].ToString();
                        }
                    }

                }
                string SQL = SQL1 + SQL2 + SQL3;


                // Removes the comma after the last assignment: "update style set a='1',b='2',where
                // ID=7" becomes "update style set a='1',b='2' where ID=7".
                UpdateString[i] = SQL.Replace(",where", " where");
                i++;
            }

            // 执行update动作

            DataTable _result = SysData.WUpdate(UpdateString);

            if (_result.TableName == "ok")
            {
                return "ok";
            }
            else
            {
                return _result.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="setDatatable">数据</param>
        /// <returns></returns>
        public string insertSysset(DataTable setDatatable)
        {


            // Inserts every row of setDatatable into style as a new record whatever its RowState,
            // skipping ID and empty cells; all inserts run in one WUpdate transaction.
            string[] UpdateString = new string[setDatatable.Rows.Count];
            int i = 0;
            // 逐行循环
            foreach (DataRow dr in setDatatable.Rows)
            {  
                // 拼出insert语句
                string SQL1 = "insert into style ";
                string SQL2 = "(";
                string SQL3 = " values (";
                // 逐列循环,排除ID,用以Insert 
                foreach (DataColumn dc in setDatatable.Columns)
                {
                    if (dc.ColumnName == "ID"|| dr[dc].ToString().Length == 0)
                    {
                       
                    }
                    else {
                        SQL2 += dc.ColumnName + ",";

                        // Every included value is quoted and escaped, unlike insertCol's show
                        // column.
                        SQL3 += "'" + Esc(dr[dc].ToString()) + "',";
                    }
                }
                string SQL = SQL1 + SQL2 + ")" + SQL3 + ")";
                // Same trailing-comma trim as insertCol, e.g. "(type,a,) values ('x','1',)"
                // becomes "(type,a) values ('x','1') ".
                UpdateString[i] = SQL.Replace(",)", ") ");
                i++;
            }

            // 执行update动作

            DataTable _result = SysData.WUpdate(UpdateString);

            if (_result.TableName == "ok")
            {
                return "ok";
            }
            else
            {
                return _result.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// 执行SQL语句返回Table
        /// </summary>
        /// <param name="QueryString"></param>
        /// <returns></returns>
        public static DataTable WData(string QueryString)
        {
            // Declared outside try so finally can release whatever was created before an
            // exception.
            OleDbDataAdapter MyDataAdapter = null;
            OleDbCommand MyCommand = null;
            OleDbConnection MyConn = null;
            try
            {
                MyDataAdapter = new OleDbDataAdapter();
                MyCommand = new OleDbCommand();
                MyConn = new OleDbConnection();
                MyConn.ConnectionString = datasource;
                MyCommand.CommandText = QueryString;
                MyCommand.Connection = MyConn;
                MyDataAdapter.SelectCommand = MyCommand;
                DataTable _returntable = new DataTable();
                // Fill opens the closed connection itself and closes it again afterwards, so no
                // explicit Open is needed.
                MyDataAdapter.Fill(_returntable);
                // TableName doubles as the status flag: "ok" here, "err" in the catch.
                _returntable.TableName = "ok";
                return _returntable;
            }
            catch (Exception ex)
            {
                // Any exception, from the connection or the SQL, is returned as a one-row table
                // with the exception text and the query instead of propagating.
                DataTable _err = new DataTable();
                _err.TableName = "err";
                _err.Columns.Add("Error");
                _err.Columns.Add("ErrorSql");
                DataRow _errrow = _err.NewRow();
                _errrow["Error"] = ex.ToString();
                _errrow["ErrorSql"] = QueryString;
                _err.Rows.Add(_errrow);
                return _err;
            }
            finally
            {
                if (MyConn != null)
                    MyConn.Close();
                if (MyDataAdapter != null)
                    MyDataAdapter.Dispose();
                if (MyCommand != null)
                {
                    // The command's connection is the same MyConn object, so this disposes it
                    // after the Close above.
                    MyCommand.Connection.Dispose();
                    MyCommand.Dispose();
                }
            }
        }
        /// <summary>
        /// 执行一组SQL语句返回执行结果
        /// </summary>
        /// <param name="updateString"></param>
        /// <returns></returns>
        public static DataTable WUpdate(string[] updateString)
        {
            // Serializes batches across threads within this process.
            lock (thisLock)
            {
                OleDbDataAdapter MyDataAdapter = null;
                OleDbCommand MyCommand = null;
                OleDbConnection MyConn = null;
                OleDbTransaction transaction = null;
                // Holds the statement being run so the error row can report which one failed;
                // after the loop it is the last array entry, which may be null.
                string sql1 = null;//执行的sql记录
                try
                {
                    MyDataAdapter = new OleDbDataAdapter();
                    MyCommand = new OleDbCommand();
                    MyConn = new OleDbConnection();
                    MyConn.ConnectionString = datasource;
                    MyConn.Open();
                    // One transaction covers the whole array: either every executed statement
                    // commits, or any exception rolls them all back.
                    transaction = MyConn.BeginTransaction();
                    MyCommand.Transaction = transaction;
                    for (int i = 0; i < updateString.Length; i++)
                    {
                        sql1 = updateString[i];
                        // Null entries are skipped, which lets callers pass arrays with unused
                        // slots such as SetSysset's unmodified rows.
                        if (sql1 == null)
                        { }
                        else
                        {
                            MyCommand.CommandText = sql1;
                            MyCommand.Connection = MyConn;
                            //判断是否为select
                            if (sql1.TrimStart().Substring(0, 6).ToLower() == "select")
                            {
                                MyDataAdapter.SelectCommand = MyCommand;
                            }

                            if (sql1.TrimStart().Substring(0, 6).ToLower() != "select")
                            {
                                MyCommand.ExecuteNonQuery();
                            }
                        }
                    }
                    transaction.Commit();
                    DataTable _returntable = new DataTable();
                    _returntable.TableName = "ok";
                    // Only when the last array entry is a select are rows filled into the result;
                    // otherwise an empty "ok" table is returned, and earlier selects yield
                    // nothing.
                    if (sql1 != null && sql1.TrimStart().Substring(0, 6).ToLower() == "select")
                    {
                        MyDataAdapter.Fill(_returntable);
                    }
                    _returntable.TableName = "ok";
                    return _returntable;
                }
                catch (Exception ex)
                {
                    // Rollback undoes the statements already run in this batch.
                    if (transaction != null)
                        transaction.Rollback();
                    // The error table is named "error", not "err" as in WData; callers reading
                    // Rows[0][0] get the exception text from the UPDATE column, with the failing
                    // SQL in ERRORSQL.
                    DataTable _err = new DataTable();
                    _err.Columns.Add("UPDATE");
                    _err.Columns.Add("ERRORSQL");
                    DataRow _errrow = _err.NewRow();
                    _errrow["UPDATE"] = ex.ToString();
                    _errrow["ERRORSQL"] = sql1;
                    _err.Rows.Add(_errrow);
                    _err.TableName = "error";
                    return _err;

                }
                finally
                {
                    if (MyConn != null)
                        MyConn.Close();
                    if (transaction != null)
                        transaction.Dispose();
                    if (MyDataAdapter != null)
                        MyDataAdapter.Dispose();
                    if (MyCommand.Connection != null)
                        MyCommand.Connection.Dispose();
                    if (MyCommand != null)
                        MyCommand.Dispose();

                }
            }
        }

        /// <summary>
        /// DataTable转换XML
        /// </summary>
        /// <param name="pDt">需要转换的DataTable</param>
        /// <returns>XML字符串</returns>
        private static string SerializeDataTableXml(DataTable pDt)
        {
            // XmlSerializer writes the table into sb; closing the writer flushes its buffered
            // output before sb is read.
            StringBuilder sb = new StringBuilder();
            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(sb);
            System.Xml.Serialization.XmlSerializer xz = new System.Xml.Serialization.XmlSerializer(typeof(DataTable));
            xz.Serialize(xmlWriter, pDt);
            xmlWriter.Close();
            return sb.ToString();
        }
        /// <summary>
        /// XML转换DataTable
        /// </summary>
        /// <param name="pXml">需要转换的XML</param>
        /// <returns></returns>
        public static DataTable DeserializeDataTable(string pXml)
        {
            // Reads XML in the form written by SerializeDataTableXml back into a DataTable.
            System.IO.StringReader str = new System.IO.StringReader(pXml);
            System.Xml.XmlReader xmldata = System.Xml.XmlReader.Create(str);
            System.Xml.Serialization.XmlSerializer xmldser = new System.Xml.Serialization.XmlSerializer(typeof(DataTable));
            DataTable retDt = xmldser.Deserialize(xmldata) as DataTable;
            return retDt;
        }
    }
}
