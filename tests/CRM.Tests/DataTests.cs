/*
 * Seeds rows straight through the data provider and checks what the data layer hands back. Two
 * static helpers, one for a member with one car and one for a product, are reused by the other
 * test classes to seed their data. Each test opens its own TestDb inside a using block and does
 * all its work before the block ends.
 */
using System;
using System.Data;
using Dalreria.Data;
using Dalreria.Entity;
using Xunit;

namespace CRM.Tests
{
    /// <summary>
    /// The data jobs the screens rest on, through DatabaseProvider on a fresh database.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Creates the member, then a car under the same card id, and returns the id that
        /// CreateMember gave; callers pass a different card and car number in each test.
        /// </summary>
        internal static int AddMember(IDataProvider dp, string card, string carnum)
        {
            int mid = dp.CreateMember(new MemberInfo { CardId = card, Name = "王五", SortId = 6, State = "可用", Sex = "男", TelNum = "13800000001", AddTime = DateTime.Now, BrithTime = DateTime.Today, Remark = "", Pwd = "" });
            dp.CreateCars(new CarsInfo { CardId = card, CarNum = carnum, CarBrand = "大众", AgentId = -1, AddTime = DateTime.Now, BuyCarDate = DateTime.Today, AgentTime = DateTime.Today, YearCheckDate = DateTime.Today, State = "" });
            return mid;
        }

        /// <summary>
        /// Adds a goods product (IsItem false) named after its code, so code E001 is listed as
        /// 机油E001; no stock fields are set here.
        /// </summary>
        internal static void AddProduct(IDataProvider dp, string productid)
        {
            dp.CreateProductInfo(new ProductInfo { ProductId = productid, Sortid = 8, ProductName = "机油" + productid, Unit = "瓶", SalePrice = 100, InPrice = 60, IsItem = false, State = "", Model = "", AddTime = DateTime.Now });
        }

        [Fact]
        public void TimesCardSoldThenUsedCountsDown()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                dp.CreateTimesCardItemInfo(new TimesCardItemInfo { TimesCardName = "洗车10次", TimesCardMoney = 200, IsDel = 1, Count = 10 });
                TimesCardItemInfo item = dp.GetTimesCardItemInfo("洗车10次");
                int cid = dp.CreateClient(new ClientInfo { Name = "钱七", VipCode = "20000002", RecentDate = DateTime.Now });
                dp.CreateCard(new NumberCardInfo { ClientId = cid, NumberCardItem = item.Id, Count = 10, OverCount = 10, EndDate = DateTime.Today.AddYears(1), CreateDate = DateTime.Now }, 200, 200, 0, "", 0, 1);
                // The new card's id is read from the first row GetCardTable returns for the
                // client, since the CreateCard call's result is not used.
                int cardid;
                using (IDataReader dr = dp.GetCardTable(cid))
                {
                    Assert.True(dr.Read());
                    cardid = Convert.ToInt32(dr["id"]);
                }
                // One use of a 10-count card should leave OverCount at 10 - 1 = 9.
                dp.UpdateCutCard(cid, cardid, item.Id, DateTime.Now, "用一次");
                Assert.Equal(9, dp.GetNumberCardInfo(cardid).OverCount);
                using (IDataReader dr = dp.GetNumberCardRxport("", " order by t.overcount asc"))
                    Assert.True(dr.Read());
                // The test expects 0 from deleting the times-card item while the sold card still
                // refers to it.
                Assert.Equal(0, dp.DeleteTimesCardItemInfo("洗车10次"));
            }
        }
    }
}
