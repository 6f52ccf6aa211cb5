/*
 * Holds the signed-in user's details and menu permissions in static fields shared across the
 * program. login reads a sysuser row with state=1 by user name, decodes the stored password with
 * Mydes' DecodeBase64 and compares it with the input, and fills the static fields only on a match.
 * The fetched table stays in userTable. ChangePassword depends on that row, so it needs a
 * successful login first; ChangeRDPassword instead writes to typeInfo.mmTable.
 */
using System;
using System.Linq;
using System.Data;
namespace WelneLor
{
    public static class userdata
     {
        public static int projectid;
        public static string projectname;
        public static string truename;
        public static string name;
        public static int id;
        public static string dlcompany;
        public static string password;
        public static DataTable userTable;//长期存储的用户表
        public static string role;
        /// <summary>
        /// 主界面权限
        /// </summary>
        public static bool zjfunctiom;
        /// <summary>
        /// 用户管理菜单权限
        /// </summary>
        public static bool userfunction;
        /// <summary>
        /// 参数管理菜单权限
        /// </summary>
        public static bool cqfunction;
        /// <summary>
        /// 代理公司管理菜单权限
        /// </summary>
        public static bool dlfunction;
        /// <summary>
        /// 执行用户登录（写入全局用户信息）
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string login(string username, string password)
        {
            // The user name is quoted with single quotes doubled, as Esc does in SysData.
            userTable = SysData.WData("select * from sysuser where state=1 and susername='" + (username ?? "").Replace("'", "''") + "'");
            // Every outcome is a message string: "ok" on success, otherwise the reason text.
            if (userTable.TableName != "ok") return "系统错误读取数据异常。";
            else if (userTable.Rows.Count == 0) return "用户名不存在。";
            else
            {
                userTable.TableName = "sysuser";
                // If several rows match, only the first is used.
                string upass = userTable.Rows[0]["userpassword"].ToString();
                Mydes code = new Mydes();
                upass = code.DecodeBase64(upass);
                // Exact, case-sensitive comparison; on mismatch no other field changes, though
                // userTable already holds the fetched row.
                if (upass != password) { return "密码错误。"; }
                else
                {
                    truename = userTable.Rows[0]["truename"].ToString();
                    // The casts require integer id and projectid columns and boolean function
                    // columns; a DBNull in any of them throws.
                    projectid = (int)userTable.Rows[0]["projectid"];
                    projectname = userTable.Rows[0]["projectname"].ToString();
                    id = (int)userTable.Rows[0]["id"];
                    name = userTable.Rows[0]["susername"].ToString();
                    // The parameter named password hides the static field, so the class name is
                    // needed here.
                    userdata.password = password;
                    role = userTable.Rows[0]["role"].ToString();
                    zjfunctiom = (bool)userTable.Rows[0]["zjfunction"];
                    cqfunction = (bool)userTable.Rows[0]["cqfunction"];
                    userfunction = (bool)userTable.Rows[0]["userfunction"];
                    dlfunction = (bool)userTable.Rows[0]["dlfunction"];
                    dlcompany = userTable.Rows[0]["dlcompany"].ToString();

                    return "ok";
                }
            }

        }
        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="NewPassword"></param>
        /// <returns></returns>
        public static string ChangePassword(string NewPassword)
        {
            Mydes code = new Mydes();
            string SnewPassword = code.EncodeBase64(NewPassword);
            // Writes the encoded value into the row fetched at login; userTable is null without a
            // prior successful login.
            userTable.Rows[0]["userpassword"] = SnewPassword;
            Dataservice dataservice = new Dataservice();


            int i = dataservice.Update(userTable);
            // Below 1 means no row was saved, so the in-memory password is kept, though the row
            // already holds the new encoded value.
            if (i < 1) return "系统错误修改数据异常。";
            else
            {
                password = NewPassword;
                return "ok";
            }
        }

        public static string ChangeRDPassword(string NewPassword)
        {
            // Stores the value as given, without encoding, in pname of the first mmTable row;
            // typeInfo.mmTable must be loaded first.
            typeInfo.mmTable.Rows[0]["pname"] = NewPassword;

            Dataservice dataservice = new Dataservice();


            int i = dataservice.Update(typeInfo.mmTable);
            if (i < 1) return "系统错误修改数据异常。";
            else
            {
                // Also replaces the signed-in user's in-memory password with this value.
                password = NewPassword;
                return "ok";
            }
        }
    }
}
