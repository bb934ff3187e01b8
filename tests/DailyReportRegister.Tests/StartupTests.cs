/*
 * These tests check that Reset logs in staff 1001 with 権限コード "1" and that StaffInfo.GetData throws
 * for an unknown id. They also check that the form's Load fills the staff and production lists and
 * selects the login user. The staff list is enabled for 1001 but disabled once 1002 is the login
 * user.
 */
using System;
using System.Linq;
using CommonProcessLib.Process;
using CommonProcessLib.Types;
using Xunit;

namespace DailyReportRegister.Tests
{
    public class StartupTests
    {
        [Fact]
        public void Startup_loads_the_login_user_and_refuses_an_unknown_id()
        {
            TestDb.Reset(1001);

            Assert.Equal(1001, LoginUserData.getID());
            Assert.Equal("1", LoginUserData.StaffData.Get社員情報().権限コード);
            Assert.Throws<Exception>(() => StaffInfo.GetData(9999));
        }

        [Fact]
        public void Screen_fills_its_lists_and_locks_the_staff_list_for_non_administrators()
        {
            TestDb.Reset(1001);
            var form = TestDb.LoadForm();

            var staff = TestDb.Combo(form, "drpName");
            Assert.Equal(new[] { "山田 太郎", "佐藤 花子" }, TestDb.Names(staff));
            Assert.Equal("1001", staff.SelectedItem.Id);
            Assert.True(staff.Enabled);
            Assert.Equal(new[] { "", "設計", "製造", "営業" }, TestDb.Names(TestDb.Combo(form, "drpProduction")));
            // The title must begin with the fixed caption followed by "[Rev ".
            Assert.StartsWith("日報登録閲覧画面 [Rev ", form.Text);

            // The login is switched directly rather than through Reset, so the database is not
            // reloaded before the new form loads.
            LoginUserData.StaffData = StaffInfo.GetData(1002);
            staff = TestDb.Combo(TestDb.LoadForm(), "drpName");
            Assert.Equal("1002", staff.SelectedItem.Id);
            Assert.False(staff.Enabled);
        }
    }
}
