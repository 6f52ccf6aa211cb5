/*
 * Logs in with the command-line user name and password, prints the answer, and on ok prints the
 * user's name and role and each 标准 style row, tab-separated.
 */
using System;
using System.Data;
using WelneLor;

/// <summary>
/// 示例：用命令行给出的用户名和密码登录，成功后显示用户和“标准”样式
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("用法: mono Example.exe 用户名 密码");
            return;
        }
        string answer = userdata.login(args[0], args[1]);
        Console.WriteLine(answer);
        if (answer != "ok") return;
        Console.WriteLine(userdata.truename + " " + userdata.role);
        foreach (DataRow dr in new SysData().GetSysSet("标准").Rows)
            Console.WriteLine(string.Join("\t", dr.ItemArray));
    }
}
