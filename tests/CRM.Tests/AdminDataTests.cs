using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    public class AdminDataTests
    {
        [Fact]
        public void SeededAdministratorLogsInAndHoldsEveryPower()
        {
            using (TestDb db = new TestDb())
            {
                AdminInfo admin = db.Dp.GetAdminInfo("admin", "admin");
                Assert.NotNull(admin);
                Assert.Null(db.Dp.GetAdminInfo("admin", "wrong"));
                foreach (PowerName p in System.Enum.GetValues(typeof(PowerName)))
                    Assert.True(db.Dp.IsHavePower(p, admin.Id), p.ToString());
                Assert.False(db.Dp.IsHavePower(PowerName.frm_BillHome, 99));
            }
        }
    }
}
