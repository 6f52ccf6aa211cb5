/*
 * Holds process-wide state in static fields: two text fields in systeminfo, lookup DataTables
 * grouped by subject, and registration values in zcservice, plus the orderModel class with one
 * order's id, fees and fee type. loadzcservice reads the first row of the pass table into ccpu,
 * youcpu and service and keeps the whole table in passtable. savezcservice copies those three
 * fields back into that same row and saves the table through Dataservice, so loadzcservice must
 * have succeeded first.
 */
using System.Linq;
namespace WelneLor
{
    /// <summary>
    /// 记录系统调用情况 
    /// </summary>
    public static class systeminfo
    {
        public static string buginfo = "";
        public static string toolslabel = "";//记录导致打开软件的入口，不同入口可能需要不同的登录窗口
    }

        public class orderModel
    {

        public int orderid;

        public double zjfee;

        public double newzj;

        public string feeType;
      public double zjyh;

      public string zjyhzl;

    }

    public static class zcservice
    {
        /// <summary>
        /// 本机代码
        /// </summary>
        public static string youcpu;

        /// <summary>
        /// 程序限制代码
        /// </summary>
        public static string ccpu;

        /// <summary>
        /// 软件上次的认证结果 pass
        /// </summary>
        public static string service;

        /// <summary>
        /// 备案参数
        /// </summary>
        public static System.Data.DataTable passtable;

        public static bool loadzcservice()
        {
            bool flag = false;
            // Success only needs the query to run; an empty pass table makes Rows[0] throw.
            System.Data.DataTable dt = SysData.WData("select * from pass  ");
            if (dt.TableName == "ok")
            {
                flag = true;
                dt.TableName = "pass";
                ccpu = dt.Rows[0]["ccpu"].ToString();
                // The youcpu field is filled from the column named yourcpu, and savezcservice
                // writes it back to that column.
                youcpu = dt.Rows[0]["yourcpu"].ToString();
               service = dt.Rows[0]["service"].ToString();
               passtable = dt;
            }
            return flag;
        }
     
        public static bool savezcservice()
        {
            
               
             bool flag = false;
             // passtable is null until loadzcservice succeeds, so this line throws if it has not.
             passtable.Rows[0]["yourcpu"] = youcpu;
             passtable.Rows[0]["service"] = service;
             passtable.Rows[0]["ccpu"] = ccpu;
             Dataservice _myd = new Dataservice();
             // Success is reported only when Update returns exactly 1.
             int res = _myd.Update(passtable);
             if (res == 1) 
             {
                 flag = true;
             }
               return flag;
           
        }
        public static bool iszc = false;
    }

    public static class hbcompany
    {
        public static System.Data.DataTable hbCompanyDt;
    }
    public static class hbzj
    {
        public static System.Data.DataTable hbzjDt;
    }
    /// <summary>
    /// 收费管理系统类
    /// </summary>
    public static class productdata
    {
        /// <summary>
        /// 存储系统所有产品名称数据表
        /// </summary>
        public static System.Data.DataTable productTable;
        public static System.Data.DataTable unitTable;
        public static System.Data.DataTable typeTable;

    }

    public static class typeInfo
    {
        public static System.Data.DataTable levelTable;
        public static System.Data.DataTable zcTable;
        public static System.Data.DataTable feetypeTable;
        public static System.Data.DataTable zyTable;
        public static System.Data.DataTable dllevelTable;
        public static System.Data.DataTable yslevelTable;
        public static System.Data.DataTable printTable;
        public static System.Data.DataTable mmTable;
    }

  
}
