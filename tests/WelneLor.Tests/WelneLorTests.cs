/*
 * Checks WelneLor against the SQLite-backed stub, from grid styling and DataTable XML, through
 * query and batch results and stored settings, to login, passwords and the licence record. The
 * constructor deletes the database before every test so that each test starts from the script's
 * data, and login state is kept in static fields that all tests share.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using WelneLor;
using Xunit;

// 各测试共用一个数据库文件和静态字段
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WelneLorTests
{
    public WelneLorTests()
    {
        // 每个测试都从脚本重建数据库
        File.Delete(AppDomain.CurrentDomain.BaseDirectory + "/Data/SysData.mdb");
    }

    [Fact]
    public void StyleDataGridView()
    {
        DataGridView grid = new DataGridView();
        grid.Columns.Add("name", "名称");
        Styles.styleDataGridView(grid);
        Assert.False(grid.AutoGenerateColumns);
        Assert.Equal(DataGridViewContentAlignment.MiddleCenter, grid.Columns[0].HeaderCell.Style.Alignment);
    }

    [Fact]
    public void DeserializeDataTable()
    {
        DataTable dt = new DataTable("fee");
        dt.Columns.Add("name");
        dt.Columns.Add("zs", typeof(int));
        dt.Rows.Add("a", 1);
        dt.Rows.Add("b", 2);
        StringWriter xml = new StringWriter();
        new XmlSerializer(typeof(DataTable)).Serialize(xml, dt);
        DataTable back = SysData.DeserializeDataTable(xml.ToString());
        // The int check shows that column types survive the XML round trip, not only the text
        // values.
        Assert.Equal(typeof(int), back.Columns["zs"].DataType);
        Assert.Equal(new object[] { "b", 2 }, back.Rows[1].ItemArray);
        Assert.Equal(2, back.Rows.Count);
    }

    [Fact]
    public void WDataGivesOkOrErr()
    {
        DataTable ok = SysData.WData("select * from mm");
        Assert.Equal("ok", ok.TableName);
        Assert.Single(ok.Rows);
        // A failing query gives a table named err that carries the SQL and a non-empty message.
        DataTable err = SysData.WData("select * from nosuchtable");
        Assert.Equal("err", err.TableName);
        Assert.Equal("select * from nosuchtable", err.Rows[0]["ErrorSql"]);
        Assert.NotEmpty(err.Rows[0]["Error"].ToString());
    }

    [Fact]
    public void WUpdateKeepsAllOrNothing()
    {
        // The update sets the one existing row to a and the insert adds row 2 as b, so two rows
        // have a non-empty pname.
        Assert.Equal("ok", SysData.WUpdate(new[] { "update mm set pname='a'", "insert into mm (ID, pname) values (2, 'b')" }).TableName);
        Assert.Equal(2, SysData.WData("select * from mm where pname<>''").Rows.Count);
        // The second statement fails, so the result is named error (not err as in WData), and the
        // earlier update to c is undone.
        DataTable err = SysData.WUpdate(new[] { "update mm set pname='c'", "update nosuchtable set x=1" });
        Assert.Equal("error", err.TableName);
        Assert.Equal("update nosuchtable set x=1", err.Rows[0]["ERRORSQL"]);
        Assert.Empty(SysData.WData("select * from mm where pname='c'").Rows);
    }

    [Fact]
    public void InsertColReplacesGetcol()
    {
        SysData sys = new SysData();
        DataTable dt = new DataTable("fee");
        dt.Columns.Add("dtname");
        dt.Columns.Add("colname");
        dt.Columns.Add("width", typeof(int));
        dt.Columns.Add("show", typeof(bool));
        dt.Rows.Add("fee", "zjfee", 80, true);
        dt.Rows.Add("fee", "newzj", 60, false);
        // Saving two column rows for fee and then one row shows that insertCol replaces the stored
        // rows for the table rather than adding to them.
        Assert.Equal("ok", sys.insertCol(dt));
        DataTable cols = sys.Getcol("fee");
        Assert.Equal("fee", cols.TableName);
        Assert.Equal(2, cols.Rows.Count);
        Assert.Equal(false, cols.Rows[1]["show"]);
        dt.Rows.RemoveAt(1);
        Assert.Equal("ok", sys.insertCol(dt));
        Assert.Single(sys.Getcol("fee").Rows);
    }

    [Fact]
    public void GetSysSetCopiesStandardAndSetSyssetWrites()
    {
        SysData sys = new SysData();
        // An unknown style type gets a copy of the 标准 rows relabelled with that type; saving the
        // edited copy leaves 标准 unchanged.
        int standard = sys.GetSysSet("标准").Rows.Count;
        DataTable set = sys.GetSysSet("蓝色");
        Assert.Equal(standard, set.Rows.Count);
        Assert.Equal("蓝色", set.Rows[0]["type"]);
        set.Rows[0]["value"] = "Blue";
        Assert.Equal("ok", sys.SetSysset(set));
        Assert.Equal("Blue", sys.GetSysSet("蓝色").Rows[0]["value"]);
        Assert.NotEqual("Blue", sys.GetSysSet("标准").Rows[0]["value"]);
        // 没有“标准”行时不再无限递归
        SysData.WUpdate(new[] { "delete from style" });
        // With every style row gone there is nothing to copy, so the result is empty.
        Assert.Empty(sys.GetSysSet("红色").Rows);
    }

    [Fact]
    public void Login()
    {
        // The user name is checked before the password; a successful login fills the static
        // userdata fields read below.
        Assert.Equal("用户名不存在。", userdata.login("nobody", "123456"));
        Assert.Equal("密码错误。", userdata.login("admin", "654321"));
        Assert.Equal("ok", userdata.login("admin", "123456"));
        Assert.Equal("管理员", userdata.truename);
        Assert.Equal(1, userdata.id);
        Assert.Equal("管理员", userdata.role);
        Assert.True(userdata.zjfunctiom && userdata.cqfunction && userdata.userfunction && userdata.dlfunction);
    }

    [Fact]
    public void ChangePassword()
    {
        userdata.login("admin", "123456");
        // The change applies to the user logged in just above, and after it only the new password
        // works.
        Assert.Equal("ok", userdata.ChangePassword("新密码"));
        Assert.Equal("密码错误。", userdata.login("admin", "123456"));
        Assert.Equal("ok", userdata.login("admin", "新密码"));
    }

    [Fact]
    public void ChangeRDPassword()
    {
        // mmTable is loaded from mm and named mm before the call; the new pname is then read back
        // from the database itself.
        typeInfo.mmTable = SysData.WData("select * from mm");
        typeInfo.mmTable.TableName = "mm";
        Assert.Equal("ok", userdata.ChangeRDPassword("rd"));
        Assert.Equal("rd", SysData.WData("select * from mm").Rows[0]["pname"]);
    }

    [Fact]
    public void LicenceRecordRoundTrips()
    {
        // Loading succeeds on the script's record; after a changed service is saved and the field
        // is cleared, reloading restores it.
        Assert.True(zcservice.loadzcservice());
        zcservice.service = "changed";
        Assert.True(zcservice.savezcservice());
        zcservice.service = null;
        Assert.True(zcservice.loadzcservice());
        Assert.Equal("changed", zcservice.service);
        Assert.False(zcservice.iszc);
    }
}
