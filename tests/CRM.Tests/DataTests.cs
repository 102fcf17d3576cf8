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
        internal static int AddMember(IDataProvider dp, string card, string carnum)
        {
            int mid = dp.CreateMember(new MemberInfo { CardId = card, Name = "王五", SortId = 6, State = "可用", Sex = "男", TelNum = "13800000001", AddTime = DateTime.Now, BrithTime = DateTime.Today, Remark = "", Pwd = "" });
            dp.CreateCars(new CarsInfo { CardId = card, CarNum = carnum, CarBrand = "大众", AgentId = -1, AddTime = DateTime.Now, BuyCarDate = DateTime.Today, AgentTime = DateTime.Today, YearCheckDate = DateTime.Today, State = "" });
            return mid;
        }

        [Fact]
        public void ClientTransactionsUpdateTotalsAndListByDate()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                int sanhu = dp.GetClientId("000000000");
                Assert.Equal(1, sanhu);
                dp.CreateTrans(new TransactionInfo { ClientID = sanhu, ParentID = 4, Item = 1, Amount = 1, Money = 120, YesMoney = 100, NoMoney = 20, TransactionDate = DateTime.Now, Remark = "洗车", StaffID = 1 }, "粤A12345", "13800000000");
                ClientInfo c = dp.GetClientInfo(sanhu);
                Assert.Equal(120m, c.Money);
                Assert.Equal(1, c.TransactionCount);
                Assert.Equal("粤A12345", c.CarLicence);
                int transid;
                using (IDataReader dr = dp.GetTransTable(DateTime.Today, DateTime.Today.AddDays(1), 0, sanhu, (int)Status.UnClose))
                {
                    Assert.True(dr.Read());
                    transid = (int)dr["id"];
                    Assert.Equal("洗车", dr["remark"].ToString());
                }
                using (IDataReader dr = dp.GetTransTable(DateTime.Today.AddDays(-9), DateTime.Today, 0, sanhu, 1))
                    Assert.False(dr.Read());
                dp.UpdateTransRemarks(transid.ToString(), "已付");
                Assert.Equal("洗车已付", dp.GetTransInfo(transid).Remark);
                using (IDataReader dr = dp.GetClientList(10, 0, 0, "", 0, 1))
                    Assert.True(dr.Read());
                dp.DeleteTrans(transid, true);
                Assert.Equal(0m, dp.GetClientInfo(sanhu).Money);
            }
        }

        [Fact]
        public void MemberWithCarIsListedFoundAndReportedLost()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                int mid = AddMember(dp, "10000001", "粤A00001");
                Assert.True(dp.ExistsMemberCardId("10000001"));
                Assert.True(dp.ExistsCarsCarNum("粤A00001"));
                MemberInfo m = dp.GetMemberInfo("10000001");
                Assert.Equal(mid, m.Id);
                Assert.Equal("王五", m.Name);
                int rows = 0;
                using (IDataReader dr = dp.GetMemberList(0, 0, "已删除", "粤A00001", 7, false))
                    while (dr.Read())
                        rows += dr["cardid"].ToString() == "10000001" ? 1 : 0;
                Assert.Equal(1, rows);
                dp.DeleteMember(mid, "挂失");
                Assert.Equal("挂失", dp.GetMemberInfo("10000001").State);
            }
        }

        [Fact]
        public void RechargeRaisesValueAndRepaymentIsRecorded()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                int mid = AddMember(dp, "10000002", "粤A00002");
                int fid = dp.CreateFullMoney(new FullMoneyInfo { ClientId = mid, Money = 500, BeforeMoney = 0, FavourType = "充值无优惠", Remark = "" });
                Assert.True(fid > 0);
                Assert.Equal(500m, dp.GetMemberInfo("10000002").Value);
                using (IDataReader dr = dp.GetFullMoneyDr(DateTime.Today, DateTime.Today.AddDays(1), "10000002"))
                    Assert.True(dr.Read());
                dp.DeleteFullMoney(fid);
                Assert.Equal(0m, dp.GetMemberInfo("10000002").Value);
                dp.CreateRepaymentInfo(new RepaymentInfo { ClientId = mid, Money = 30, PreMoney = 50, Remark = "", CreateDate = DateTime.Now });
                using (IDataReader dr = dp.GetRepaymentDr(DateTime.Today, DateTime.Today.AddDays(1), ""))
                {
                    Assert.True(dr.Read());
                    Assert.Equal(30m, Convert.ToDecimal(dr["money"]));
                }
            }
        }

        internal static void AddProduct(IDataProvider dp, string productid)
        {
            dp.CreateProductInfo(new ProductInfo { ProductId = productid, Sortid = 8, ProductName = "机油" + productid, Unit = "瓶", SalePrice = 100, InPrice = 60, IsItem = false, State = "", Model = "", AddTime = DateTime.Now });
        }

        [Fact]
        public void StockInOutCheckAndDocumentDeleteMoveTheStore()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                AddProduct(dp, "P001");
                dp.CreateProductInInfo(new ProductInOutInfo { InOutId = "RK1", Type = "入库", InOutType = "采购入库", WorkerId = "1", StorePos = "仓库A", StorePosCol = "Store1", ProductKinds = 1, AllPrice = 300 },
                    new[] { new ProductInOutItemInfo { ProInOutId = "RK1", ProductId = "P001", Amount = 5, Price = 60 } }, true);
                dp.CreateProductOutInfo(new ProductInOutInfo { InOutId = "CK1", Type = "出库", InOutType = "领用出库", WorkerId = "1", StorePos = "仓库A", StorePosCol = "Store1", ProductKinds = 1 },
                    new[] { new ProductInOutItemInfo { ProInOutId = "CK1", ProductId = "P001", Amount = 2, Price = 60 } });
                Assert.Equal(3, dp.GetProductInfo("P001").Store);
                dp.DeleteProductInInfo("RK1");
                Assert.Equal(-2, dp.GetProductInfo("P001").Store);
                dp.CreateProductCheckInfo(new ProductInOutInfo { InOutId = "PD1", Type = "盘点", InOutType = "盘点", WorkerId = "1" },
                    new[] { new ProductCheckInfo { ProInOutId = "PD1", ProductId = "P001", PreAmount = -2, AfterAmount = 7, InPrice = 60 } }, new int[,] { { 7, 0, 0, 0 } });
                Assert.Equal(7, dp.GetProductInfo("P001").Store);
                using (IDataReader dr = dp.GetProductDr(0, 0, 2, false, "P00"))
                    Assert.True(dr.Read());
                using (IDataReader dr = dp.GetProductInOutItemDr(DateTime.Today, DateTime.Today.AddDays(1), ""))
                    Assert.True(dr.Read());
            }
        }

        [Fact]
        public void StockSaleLowersKcProduct()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                KCProductInfo pi = new KCProductInfo { Code = dp.KC_GetNewProductCode(), Name = "雨刷", Unit = 0, Address = 1, RetailPrice = 50, Model = "", SumCount = 10 };
                dp.KC_CreateStock(new KCStockInfo { InCount = 10, Remark = "", CreateDate = DateTime.Now }, pi);
                int id = dp.KC_GetProductID(pi.Code);
                Assert.True(id > 0);
                dp.KC_CreateOutStock(new KCOutStockInfo { TransID = 1, Product = id, OutCount = 3, OutPrice = 50, Profit = 0, Remark = "", CreateDate = DateTime.Now });
                dp.KC_RefreshProduct(id);
                Assert.Equal("7", dp.KC_GetProductFields("sumcount", id));
                Assert.Equal("个", dp.KC_GetBaseDataText(3, 0));
            }
        }

        [Fact]
        public void PackageSaleAndBillUseTheMembersTimes()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                AddMember(dp, "10000003", "粤A00003");
                AddProduct(dp, "X001");
                int dinnerid = dp.CreateDinnerInfo(new DinnerInfo { DinnerName = "洗车套餐", DinnerPrice = 200, EffectTimeType = "无期限", DinnerRemark = "" });
                int saleid = dp.CreateDinnerSale(new DinnerSaleInfo { CardId = "10000003", DinnerId = dinnerid, RealPay = 200, AddTime = DateTime.Now, EndTime = DateTime.Today.AddYears(1) }, 0);
                dp.CreateMemberDinnerItem(new MemberDinnerItemInfo { CardId = "10000003", DinnerId = dinnerid, DinnerSaleId = saleid, ProductId = "X001", LastTime = "5", Discount = 1, DinnerType = "计次", TimeLimitType = "" });
                int itemid;
                using (IDataReader dr = dp.GetMemberDinnerItemDr("10000003"))
                {
                    Assert.True(dr.Read());
                    itemid = Convert.ToInt32(dr["id"]);
                }
                dp.CreateBillInfo(new BillInfo { BillId = "B1", CardId = "10000003", CarNum = "粤A00003", NeedPay = 0, RealPay = 0, BillState = "已结算", PayType = "现金", AddTime = DateTime.Now, PayTime = DateTime.Now, CarInTime = DateTime.Now, CarOutTime = DateTime.Now });
                dp.CreateBillItemInfo(new BillItemInfo { BillId = "B1", ProductId = "X001", ConsumeType = "套餐", Amount = 2, MemberDinnerItemId = itemid });
                dp.UpdateMember_Cars_DinnerByBill("B1");
                Assert.Equal("3", dp.GetMemberDinnerItemInfo(itemid).LastTime);
                Assert.Equal(2, dp.GetMemberInfo("10000003").ConsumeTime);
                Assert.False(dp.GetDinnerSaleInfo(saleid).IsCancel);
            }
        }

        [Fact]
        public void RemindersListMarkAndBirthdaysAhead()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                dp.CreateAwakeInfo(new AwakeInfo { VipCode = "10000004", CarNum = "粤A00004", Type = "生日提醒", AwakeTime = DateTime.Today, Content = "生日" });
                int id;
                using (IDataReader dr = dp.GetAwakeTodayDr())
                {
                    Assert.True(dr.Read());
                    id = Convert.ToInt32(dr["awakeid"]);
                }
                Assert.Equal(1, dp.GetAwakeTodayCount());
                dp.UpdateAwakeResult(id.ToString());
                using (IDataReader dr = dp.GetAwakeDr("生日提醒", "已联系", "", new[] { "awaketime", "desc" }))
                    Assert.True(dr.Read());
                int cid = dp.CreateClient(new ClientInfo { Name = "赵六", VipCode = "20000001", Birthday = DateTime.Today.AddDays(3).AddYears(-30), Safe = DateTime.Today.AddDays(2), RecentDate = DateTime.Now });
                using (IDataReader dr = dp.GetBirthdayClient(7))
                {
                    Assert.True(dr.Read());
                    Assert.Equal(cid, Convert.ToInt32(dr["id"]));
                }
                Assert.Equal(1, dp.GetCount("safe", 7));
            }
        }

        [Fact]
        public void ConfigValuesAndSwitchesAreSavedAndReadBack()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                Assert.Equal("粤", dp.GetConfigValue(ConfigShortName.DefaultCarNum.ToString())[0]);
                dp.UpdateConfigValue1(ConfigShortName.SanHuDir.ToString(), "007");
                Assert.Equal("007", dp.GetConfigValue(ConfigShortName.SanHuDir.ToString())[0]);
                dp.UpdateConfigInUse(ConfigShortName.timescardNegative.ToString(), true);
                Assert.True(dp.GetConfigInUse(ConfigShortName.timescardNegative.ToString()));
            }
        }

        [Fact]
        public void MoneyInOutListedByCategoryAndDate()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                dp.CreateMoneyInOut(new MoneyInOutInfo { InOut = "支出", SortId = 40, Money = 800, Remark = "房租", Adminid = 1, ObjectId = "", AddTime = DateTime.Now });
                dp.CreateMoneyInOut(new MoneyInOutInfo { InOut = "支出", SortId = 41, Money = 300, Remark = "旧", Adminid = 1, ObjectId = "", AddTime = DateTime.Now.AddDays(-40) });
                string cond = dp.Global_MoneyInOutSearchCondition(31, DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
                DataTable t = dp.GetMoneyInOutTable(cond);
                Assert.Single(t.Rows);
                Assert.Equal("房租", t.Rows[0]["remark"]);
            }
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
                int cardid;
                using (IDataReader dr = dp.GetCardTable(cid))
                {
                    Assert.True(dr.Read());
                    cardid = Convert.ToInt32(dr["id"]);
                }
                dp.UpdateCutCard(cid, cardid, item.Id, DateTime.Now, "用一次");
                Assert.Equal(9, dp.GetNumberCardInfo(cardid).OverCount);
                using (IDataReader dr = dp.GetNumberCardRxport("", " order by t.overcount asc"))
                    Assert.True(dr.Read());
                Assert.Equal(0, dp.DeleteTimesCardItemInfo("洗车10次"));
            }
        }

        [Fact]
        public void MonthReportAndTop10OrderByMoney()
        {
            using (TestDb db = new TestDb())
            {
                IDataProvider dp = db.Dp;
                int a = dp.CreateClient(new ClientInfo { Name = "甲", VipCode = "30000001", RecentDate = DateTime.Now });
                int b = dp.CreateClient(new ClientInfo { Name = "乙", VipCode = "30000002", RecentDate = DateTime.Now });
                dp.CreateTrans(new TransactionInfo { ClientID = a, ParentID = 4, Item = 1, Amount = 1, Money = 50, YesMoney = 50, TransactionDate = DateTime.Now, Remark = "" }, "", "");
                dp.CreateTrans(new TransactionInfo { ClientID = b, ParentID = 4, Item = 2, Amount = 1, Money = 300, YesMoney = 300, TransactionDate = DateTime.Now, Remark = "" }, "", "");
                string start = DateTime.Today.AddDays(1 - DateTime.Today.Day).ToString("yyyy-MM-dd");
                string end = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
                Assert.Equal(350m, dp.GetMonthMoney(start, end));
                Assert.Equal(2, dp.GetMonthCount(start, end));
                Assert.Equal(2, dp.GetMonthClientCount(start, end));
                using (IDataReader dr = dp.GetTop10Client(start, end))
                {
                    Assert.True(dr.Read());
                    Assert.Equal(b, Convert.ToInt32(dr["clientid"]));
                }
            }
        }
    }
}
