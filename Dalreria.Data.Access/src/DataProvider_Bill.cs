/*
 * Stores and queries bills, bill items, commission records and products through OleDb, using
 * parameters for some values and quoted literals passed through EscapeSql for others. Most table
 * names are built from the configured table prefix. Settling a bill
 * (UpdateMember_Cars_DinnerByBill) and DeleteBill mirror each other: the first adds a bill's
 * totals to the matching member, car and per-count dinner rows, and the second subtracts them and
 * then removes the bill's rows, each inside one transaction. Products are soft-deleted by a state
 * value that the listing query and the search-condition builder both exclude. Methods returning
 * IDataReader hand the open reader to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Dalreria.Common;
using Dalreria.Config;
using Dalreria.Data;
using Dalreria.Entity;

namespace Dalreria.Data.Access
{
	/// <summary>
	/// 数据提供者
	/// </summary>
	public partial class DataProvider : IDataProvider
	{
		#region CRM

		/// <summary>
		/// 创建账单项目(商品)
		/// </summary>
		/// <param name="info">账单项信息</param>
		public void CreateBillItemInfo(BillItemInfo info)
		{
			// The workers text is placed in the statement as a quoted literal rather than a
			// parameter, so EscapeSql doubles its single quotes first: a'b becomes a''b and the
			// literal stays closed. The remaining twelve values go in as parameters.
			string sql=string.Format("insert into [{0}billitem] ([billid],[productid],[consumetype],[inprice],[saleprice],[discount],[amount],[prointegral],[workersid],[workers],[brokeragetype],[brokeragenum],[memberdinneritemid]) values (@billid,@productid,@consumetype,@inprice,@saleprice,@discount,@amount,@prointegral,@workersid,'{1}',@brokeragetype,@brokeragenum,@memberdinneritemid)",BaseConfigs.GetTablePrefix,EscapeSql(info.Workers));
			// OleDb binds parameters by position, not by name, so this array must list the twelve
			// values in the same order as the @ placeholders in the insert.
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@billid",(DbType)OleDbType.VarWChar,20,info.BillId),
			    DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,info.ProductId),
				DbHelper.MakeInParam("@consumetype",(DbType)OleDbType.VarWChar,20,info.ConsumeType),
				DbHelper.MakeInParam("@inprice",(DbType)OleDbType.Decimal,8,info.InPrice),
				DbHelper.MakeInParam("@saleprice",(DbType)OleDbType.Decimal,8,info.SalePrice),
				DbHelper.MakeInParam("@discount",(DbType)OleDbType.Decimal,8,info.Discount),
				DbHelper.MakeInParam("@amount",(DbType)OleDbType.Integer,4,info.Amount),
				DbHelper.MakeInParam("@prointegral",(DbType)OleDbType.Integer,4,info.ProIntegral),
				DbHelper.MakeInParam("@workersid",(DbType)OleDbType.VarWChar,100,info.WorkersId),
				DbHelper.MakeInParam("@brokeragetype",(DbType)OleDbType.VarWChar,20,info.BrokerageType),
				DbHelper.MakeInParam("@brokeragenum",(DbType)OleDbType.Decimal,8,info.BrokerageNum),
                DbHelper.MakeInParam("@brokeragenum",(DbType)OleDbType.Integer,4,info.MemberDinnerItemId)
			};
			DbHelper.ExecuteNonQuery(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 创建账单项目(提成)
		/// </summary>
		/// <param name="brokerageinfo">提成信息</param>
		public void CreateBillItemBrokerage(BrokerageInfo brokerageinfo)
		{
			// Nine columns map to nine placeholders, and the parameter array below follows the
			// same order because OleDb binds by position.
			string sql=string.Format("insert into [{0}brokerage] ([workerid],[workername],[billid],[productid],[saleprice],[brokeragetype],[brokeragenum],[amount],[addtime]) values (@workerid,@workername,@billid,@productid,@saleprice,@brokeragetype,@brokeragenum,@amount,@addtime)",BaseConfigs.GetTablePrefix);
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@workerid",(DbType)OleDbType.VarWChar,20,brokerageinfo.WorkerId),
				DbHelper.MakeInParam("@workername",(DbType)OleDbType.VarWChar,20,brokerageinfo.WorkerName),
				DbHelper.MakeInParam("@billid",(DbType)OleDbType.VarWChar,20,brokerageinfo.BillId),
				DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,brokerageinfo.ProductId),
				DbHelper.MakeInParam("@saleprice",(DbType)OleDbType.Decimal,8,brokerageinfo.SalePrice),
				DbHelper.MakeInParam("@brokeragetype",(DbType)OleDbType.VarWChar,20,brokerageinfo.BrokerageType),
				DbHelper.MakeInParam("@brokeragenum",(DbType)OleDbType.Decimal,8,brokerageinfo.BrokerageNum),
				DbHelper.MakeInParam("@amount",(DbType)OleDbType.Integer,4,brokerageinfo.Amount),
				DbHelper.MakeInParam("@addtime",(DbType)OleDbType.Date,8,brokerageinfo.AddTime)
			};
			DbHelper.ExecuteNonQuery(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 更新会员，车辆，及会员餐信息（账单保存结算）
		/// </summary>
		/// <param name="billid">账单ID</param>
		public void UpdateMember_Cars_DinnerByBill(string billid)
		{
			// When the point-rate setting is empty, the points-for-cash deduction in sql5 is
			// skipped entirely.
			bool buyFreePoint = false;
			int pointrate = 0;
			if(!string.IsNullOrEmpty(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PointRate.ToString())[0]))
			{
			    // The setting is read a second time and parsed. Convert.ToInt32 throws
			    // FormatException on non-numeric text, and that happens before any connection is
			    // opened.
			    pointrate = Convert.ToInt32(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PointRate.ToString())[0]);
				buyFreePoint = true;
			}
			// Every statement below embeds the bill id as a quoted literal, so it is escaped once
			// here and reused.
			string safeBillId=EscapeSql(billid);
			// Applies the bill to its member by card id. The visit count goes up by one, needpay
			// is added to total spending and owedmoney to the debt, and points change by integral
			// minus payintegral. For example, integral 10 and payintegral 3 raise mark by 7. A
			// bill whose cardid matches no member updates no rows.
			string sql1=string.Format("update [{0}member] m inner join [{0}bill] b on m.[cardid]=b.[cardid] set "
				+" m.[consumetime]=m.[consumetime]+1,m.[consumeprice]=m.[consumeprice]+b.[needpay], "
				+" m.[mark]=m.[mark]+b.[integral]-b.[payintegral],m.[owedmoney]=m.[owedmoney]+b.[owedmoney] "
				+" where b.[billid]='{1}' ",BaseConfigs.GetTablePrefix,safeBillId);
			// The stored balance is reduced by realpay only when the bill was paid with the '充值卡'
			// (stored-value card) pay type.
			string sql2=string.Format("update [{0}member] m inner join [{0}bill] b on m.[cardid]=b.[cardid] set "
				+" m.[value]=m.[value]-b.[realpay] where b.[billid]='{1}' and b.[paytype]='充值卡' ",BaseConfigs.GetTablePrefix,safeBillId);
			// The car is matched by plate number, so a bill for a car without a cars row changes
			// nothing here.
			string sql3=string.Format("update [{0}cars] c inner join [{0}bill] b on c.[carnum]=b.[carnum] set "
				+" c.[consumetimes]=c.[consumetimes]+1,c.[consumemoney]=c.[consumemoney]+b.[needpay] where b.[billid]='{1}' ",BaseConfigs.GetTablePrefix,safeBillId);
			// For each bill item tied to a '计次' (per-count) dinner item, the item's remaining
			// count is reduced by the quantity. For example, lasttime 5 with amount 2 becomes 3.
			string sql4=string.Format("update [{0}memberdinneritem] m inner join [{0}billitem] b on m.[id]=b.[memberdinneritemid] set "
				+" m.[lasttime]=m.[lasttime]-b.[amount] where m.[dinnertype]='计次' and b.[billid]='{1}' ",BaseConfigs.GetTablePrefix,safeBillId);
			// For '积分抵现金' (points for cash) bills, the fixed point rate is subtracted from mark,
			// not a value stored on the bill.
			string sql5=string.Format("update [{0}member] m inner join [{0}bill] b on m.[cardid]=b.[cardid] set "
				+" m.[mark]=m.[mark]-{1} where b.[billid]='{2}' and b.[paytype]='积分抵现金' ",BaseConfigs.GetTablePrefix,pointrate,safeBillId);
        	// All statements share one connection and one transaction, so member, car and dinner
        	// counters change together or not at all.
        	using(OleDbConnection conn=new OleDbConnection(DbHelper.ConnectionString))
			{
				conn.Open();
				using(OleDbTransaction trans=conn.BeginTransaction())
				{
					try
					{
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql1);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql2);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql3);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql4);
						// sql5 runs only when a point rate was configured above.
						if(buyFreePoint)
						{
							DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql5);
						}
						trans.Commit();
					}
					catch(Exception ex)
					{
						// Any failure undoes every update already made in this transaction before
						// the exception is thrown again to the caller.
						trans.Rollback();
						throw ex;
					}
					finally
					{
						conn.Close();
					}
				}
			}
		}
		/// <summary>
		/// 删除账单（车况单重构）
		/// </summary>
		/// <param name="billid">账单ID</param>
		public void DeleteBill(string billid)
		{
			// DeleteBill undoes sql1 to sql4 of UpdateMember_Cars_DinnerByBill with the signs
			// reversed, then deletes the bill's rows.
			string safeBillId=EscapeSql(billid);
			// Refunds realpay to the stored balance for '充值卡' bills, the inverse of the deduction
			// at settlement.
			string sql1=string.Format("update [{0}member] m inner join [{0}bill] b on m.[cardid]=b.[cardid] set "
				+" m.[value]=m.[value]+b.[realpay] where b.[billid]='{1}' and b.[paytype]='充值卡' ",BaseConfigs.GetTablePrefix,safeBillId);
			// Decrements the visit count and subtracts spending and debt. Points move by
			// payintegral minus integral, so the earlier example of +7 is taken back as −7.
			string sql2=string.Format("update [{0}member] m inner join [{0}bill] b on m.[cardid]=b.[cardid] set "
				+" m.[consumetime]=m.[consumetime]-1,m.[consumeprice]=m.[consumeprice]-b.[needpay],"
				+" m.[owedmoney]=m.[owedmoney]-b.[owedmoney],m.[mark]=m.[mark]-b.[integral]+b.[payintegral] "
				+" where b.[billid]='{1}' ",BaseConfigs.GetTablePrefix,safeBillId);
			string sql3=string.Format("update [{0}cars] c inner join [{0}bill] b on c.[carnum]=b.[carnum] set "
				+" c.[consumetimes]=c.[consumetimes]-1,c.[consumemoney]=c.[consumemoney]-b.[needpay] where b.[billid]='{1}' ",BaseConfigs.GetTablePrefix,safeBillId);
			// Gives the per-count dinner uses back: lasttime rises by each item's amount.
			string sql4=string.Format("update [{0}memberdinneritem] m inner join [{0}billitem] b on m.[id]=b.[memberdinneritemid] set "
				+" m.[lasttime]=m.[lasttime]+b.[amount] where m.[dinnertype]='计次' and b.[billid]='{1}' ",BaseConfigs.GetTablePrefix,safeBillId);
			// The deletes come after the updates because sql1 to sql4 join on these bill and bill
			// item rows. Deleting first would leave the joins matching nothing, and no balance
			// would be restored.
			string sql5=string.Format("delete from [{0}bill] where [billid]='{1}'",BaseConfigs.GetTablePrefix,safeBillId);
			string sql6=string.Format("delete from [{0}billitem] where [billid]='{1}'",BaseConfigs.GetTablePrefix,safeBillId);
			string sql7=string.Format("delete from [{0}brokerage] where [billid]='{1}'",BaseConfigs.GetTablePrefix,safeBillId);
			// Removes the money in/out rows whose objectid is this bill id and whose sortid is the
			// fixed value 35.
			string sql8=string.Format("delete from [{0}moneyinout] where [sortid]={1} and [objectid]='{2}' ",BaseConfigs.GetTablePrefix,35,safeBillId);
			using(OleDbConnection conn=new OleDbConnection(DbHelper.ConnectionString))
			{
				conn.Open();
				using(OleDbTransaction trans=conn.BeginTransaction())
				{
					try
					{
						// The eight statements run in this order inside one transaction, and a
						// failure in any of them rolls all of them back.
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql1);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql2);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql3);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql4);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql5);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql6);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql7);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql8);
						trans.Commit();
					}
					catch(Exception ex)
					{
						trans.Rollback();
						throw ex;
					}
					finally
					{
						conn.Close();
					}
				}
			}
		}
		/// <summary>
		/// 删除账单及账单项目
		/// </summary>
		/// <param name="billid">账单ID</param>
		public void DeleteBillAndBillItem(string billid)
		{
			// Unlike DeleteBill, this only removes the bill and its items. It leaves member, car,
			// dinner, commission and money rows unchanged.
			string sql1=string.Format("delete from [{0}bill] where billid='{1}'",BaseConfigs.GetTablePrefix,EscapeSql(billid));
			string sql2=string.Format("delete from [{0}billitem] where billid='{1}'",BaseConfigs.GetTablePrefix,EscapeSql(billid));
        	using(OleDbConnection conn=new OleDbConnection(DbHelper.ConnectionString))
			{
				conn.Open();
				using(OleDbTransaction trans=conn.BeginTransaction())
				{
					try
					{
						// Both deletes commit together, so a bill is never left without its items
						// or the reverse.
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql1);
						DbHelper.ExecuteNonQuery(trans,CommandType.Text,sql2);
						trans.Commit();
					}
					catch(Exception ex)
					{
						trans.Rollback();
						throw ex;
					}
					finally
					{
						conn.Close();
					}
				}
			}
		}
		/// <summary>
		/// 删除账单项目
		/// </summary>
		/// <param name="billid">账单ID</param>
		public void DeleteBillItemByBillId(string billid)
		{
			// Runs without a transaction. Only the item rows go, and the bill header is kept.
			string sql=string.Format("delete from [{0}billitem] where billid='{1}'",BaseConfigs.GetTablePrefix,EscapeSql(billid));
			DbHelper.ExecuteNonQuery(CommandType.Text,sql);
		}
		/// <summary>
		/// 返回账单信息（账单编辑器用）
		/// </summary>
		/// <param name="billid">账单ID</param>
		/// <returns>账单信息</returns>
		public BillInfo GetBillInfoByBillId(string billid)
		{
			// Stays null when no bill has this id, and callers must handle that.
			BillInfo info=null;
			string sql=string.Format("select * from [{0}bill] where [billid]=@billid",BaseConfigs.GetTablePrefix);
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@billid",(DbType)OleDbType.VarWChar,20,billid)
			};
			using(IDataReader dr=DbHelper.ExecuteReader(CommandType.Text,sql,parms))
			{
				// If several rows matched, each pass overwrites info, so the last row read is
				// returned.
				while(dr.Read())
				{
					info=new BillInfo();
					info.BillId=dr["billid"].ToString();
					info.CardId=dr["cardid"].ToString();
					info.CarNum=dr["carnum"].ToString();
					info.FavourType=dr["favourtype"].ToString();
					// Money and date columns go through ToString and then Convert, so a null in
					// any of them becomes an empty string and Convert throws FormatException.
					// These columns must be filled.
					info.NeedPay=Convert.ToDecimal(dr["needpay"].ToString());
					info.RealPay=Convert.ToDecimal(dr["realpay"].ToString());
					info.OwedMoney=Convert.ToDecimal(dr["owedmoney"].ToString());
					// The direct (int) cast requires the column to hold a 32-bit integer. A null
					// or another numeric type throws InvalidCastException.
					info.Integral=(int)dr["integral"];
					info.CarDescr=dr["cardescr"].ToString();
					info.CarInTime=Convert.ToDateTime(dr["carintime"].ToString());
					info.CarOutTime=Convert.ToDateTime(dr["carouttime"].ToString());
					info.AddTime=Convert.ToDateTime(dr["addtime"].ToString());
					info.PayTime=Convert.ToDateTime(dr["paytime"].ToString());
					info.BillState=dr["billstate"].ToString();
					info.CarInWorker=dr["carinworker"].ToString();
					// Kilometer goes through Utils.StrToInt with 0 passed as the default instead
					// of a direct cast.
					info.Kilometer=Utils.StrToInt(dr["kilometer"],0);
					info.Fuel=dr["fuel"].ToString();
					info.CarBrand=dr["carbrand"].ToString();
					info.CarModel=dr["carmodel"].ToString();
					info.EngNum=dr["engnum"].ToString();
					info.PayType=dr["paytype"].ToString();
					info.PayIntegral=(int)dr["payintegral"];
					info.Remark=dr["remark"].ToString();
					info.SaleStore=dr["salestore"].ToString();
					info.ProductInOutId = dr["productinoutid"].ToString();
				}
				dr.Close();
			}
			return info;
		}
		/// <summary>
		/// 返回客户账单记录
		/// </summary>
		/// <param name="cardid">会员卡ID</param>
		/// <param name="startdate">起始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <returns>账单记录</returns>
		public IDataReader GetBillDrByCardId(string cardid,DateTime startdate,DateTime enddate)
		{
			// Only settled ('已结算') bills whose pay time falls in the half-open range from
			// startdate up to, but not including, enddate. For example, a start of Monday 00:00
			// and an end of Tuesday 00:00 covers exactly Monday.
			string sql=string.Format("select * from [{0}bill] where [cardid]=@cardid and [billstate]='已结算' and [paytime]>=@startdate and [paytime]<@enddate ",BaseConfigs.GetTablePrefix);
			sql+=string.Format(" order by [addtime] desc ");
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid),
				DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate),
				DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate)
			};
			// The reader is returned open, and the caller must close it.
			return DbHelper.ExecuteReader(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 返回账单记录
		/// </summary>
		/// <param name="searchkey">搜索关键字</param>
		/// <param name="billstate">账单状态</param>
		/// <param name="paytype">支付方式</param>
		/// <param name="timetype">时间类型（开单时间，结算时间）</param>
		/// <param name="startdate">起始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <returns>账单记录</returns>
		public IDataReader GetBillDr(string searchkey,string billstate,string paytype,string timetype,DateTime startdate,DateTime enddate)
		{
			// The fixed 1=1 condition lets every optional filter below start with "and".
			string sql=string.Format("select * from [{0}bill] where 1=1 ",BaseConfigs.GetTablePrefix);
			// Reading Length requires searchkey, billstate and paytype to be non-null. An empty
			// string skips that filter.
			if(searchkey.Length>=1)
				sql+=string.Format(" and ([billid] like '%{0}%' or [cardid] like '%{0}%' or [carnum] like '%{0}%') ",EscapeSql(searchkey));
			if(billstate.Length>=1)
				sql+=string.Format(" and [billstate]='{0}' ",EscapeSql(billstate));
			if(paytype.Length>=1)
				sql+=string.Format(" and [paytype]='{0}' ",EscapeSql(paytype));
			// '开单时间' filters on the opening time and '结算时间' on the settlement time. Any other
			// value keeps a bill if either time falls in the range.
			if(timetype=="开单时间")
				sql+=string.Format(" and [addtime]>=@startdate and [addtime]<@enddate ");
			else if(timetype=="结算时间")
				sql+=string.Format(" and [paytime]>=@startdate and [paytime]<@enddate ");
			else
				sql+=string.Format(" and ( ([addtime]>=@startdate and [addtime]<@enddate) or ([paytime]>=@startdate and [paytime]<@enddate) )  ");
			sql+=string.Format(" order by [addtime]");
			// Only the two date values are parameters, because the other filters were inlined as
			// escaped literals above.
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate),
				DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate)
			};
			return DbHelper.ExecuteReader(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 返回账单项目记录（账单编辑器用）
		/// </summary>
		/// <param name="billid">账单ID</param>
		/// <returns>账单项目记录</returns>
		public IDataReader GetBillItemDr(string billid)
		{
			string sql=string.Format("select * from [{0}billitem] where [billid]=@billid",BaseConfigs.GetTablePrefix);
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@billid",(DbType)OleDbType.VarWChar,20,billid)
			};
			return DbHelper.ExecuteReader(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 返回提成记录
		/// </summary>
		/// <param name="workerid">工号（值>0时指定，传入则值空或<1）</param>
		/// <param name="startdate">起始时间</param>
		/// <param name="enddate">终止时间</param>
		/// <returns>提成记录</returns>
		public IDataReader GetBrokerageDr(string workerid,DateTime startdate,DateTime enddate)
		{
			string sql=string.Format("select * from [{0}brokerage] where [addtime]>=@startdate and [addtime]<@enddate ",BaseConfigs.GetTablePrefix);
			// The worker filter is added only when workerid converts to 1 or more. For example,
			// "12" limits the rows to worker 12, while "0" or an empty string returns every
			// worker's records.
			if(Utils.StrToInt(workerid,0)>=1)
				sql+=string.Format(" and [workerid]='{0}' ",EscapeSql(workerid));
			sql+=" order by [addtime] ";
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate),
				DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate)
			};
			return DbHelper.ExecuteReader(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 根据会员餐项目ID返回记次数
		/// </summary>
		/// <param name="memberdinneritemid">会员餐项目ID</param>
		/// <param name="startdate">起始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <returns>记次数</returns>
		public int GetBillItemCountByMemberDinnerItemId(int memberdinneritemid,DateTime startdate,DateTime enddate)
		{
			// Counts bill item rows, not their summed quantity, for items of settled bills whose
			// pay time falls in the half-open range.
			string sql=string.Format("select count(0) from [{0}billitem] bi inner join [{0}bill] b on bi.[billid]=b.[billid] "
				+" where bi.[memberdinneritemid]=@memberdinneritemid and b.[paytime]>=@startdate and b.[paytime]<@enddate ",BaseConfigs.GetTablePrefix);
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@memberdinneritemid",(DbType)OleDbType.Integer,4,memberdinneritemid),
				DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate),
				DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate)
			};
			object obj=DbHelper.ExecuteScalar(CommandType.Text,sql,parms);
			// A null scalar is mapped to 0. Otherwise the count is unboxed directly as an int.
			if(obj==null)
				return 0;
			else
				return (int)obj;
		}
		/// <summary>
		/// 判断账单是否存在？
		/// </summary>
		/// <param name="billid">账单ID</param>
		/// <returns>是否存在</returns>
		public bool IsExistBill(string billid)
		{
			string sql=string.Format("select count(0) from [{0}bill] where [billid]='{1}'",BaseConfigs.GetTablePrefix,EscapeSql(billid));
			// The scalar is unboxed straight to int and compared with 1, so any number of matches
			// returns true.
			int count=(int)DbHelper.ExecuteScalar(CommandType.Text,sql);
			if(count>=1)
				return true;
			return false;
		}
		/// <summary>
		///  商品（项目）统计
		/// </summary>
		/// <param name="startdate">起始时间</param>
		/// <param name="enddate">终止时间</param>
		/// <param name="item">全部（项目、商品）</param>
		/// <param name="sortid">商品分类ID</param>
		/// <returns>记录集</returns>
		public IDataReader GetProductSaleDr(DateTime startdate,DateTime enddate,string item,int sortid)
		{
			// '项目' (service item) keeps rows with isitem set, '商品' (goods) keeps rows with it
			// cleared, and any other value adds no filter.
			string sql1="";
			if(item=="项目")
			{
				sql1=string.Format(" and p.isitem=yes");
			}
			else if(item=="商品")
			{
				sql1=string.Format(" and p.isitem=no");
			}
			// A sort id of 0 or less means all sorts.
			string sql2=(sortid>0)?string.Format(" and p.[sortid]={0} ",sortid):"";
			// The inner query groups bill items by product and sums quantity, revenue (saleprice
			// times amount) and cost. avgsaleprice is a quantity-weighted average: 2 units at 10
			// plus 3 at 20 gives 80 / 5 = 16. Both range ends are exclusive here, so a bill opened
			// exactly at startdate is left out.
			string sql=string.Format("select p.productid as pproductid,p.productname,t.* from [{0}product] p "
				+"inner join (select bi.productid,sum(amount) as sumamount,sum(saleprice*amount) as sumsaleprice,"
				+"sum(saleprice*amount)/sum(amount) as avgsaleprice,sum(bi.inprice*amount) as suminprice "
				+"from [{0}billitem] bi inner join  [{0}bill] b on b.billid=bi.billid where 1=1 "
				+"and b.[addtime]>@startdate and b.[addtime]<@enddate group by bi.productid ) as t "
				+"on p.productid=t.productid where 1=1 {1} {2} ",BaseConfigs.GetTablePrefix,sql1,sql2);
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate),
				DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate)
			};
			return DbHelper.ExecuteReader(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 显示商品（项目）销售明细
		/// </summary>
		/// <param name="startdate">起始时间</param>
		/// <param name="enddate">终止时间</param>
		/// <param name="productid">商品ID</param>
		/// <returns>记录集</returns>
		public IDataReader GetBillItemDrByProductId(DateTime startdate,DateTime enddate,string productid)
		{
			// Lists each sale of one product with the bill's card and plate and the product name,
			// using the same exclusive time bounds as GetProductSaleDr.
			string sql=string.Format("select bi.productid,bi.amount,bi.saleprice,bi.inprice,"
				+"b.cardid,b.carnum,p.productname from ([{0}billitem] as bi inner join [{0}bill] as b "
				+"on bi.billid=b.billid) inner join [{0}product] as p on bi.productid=p.productid "
				+"where bi.productid=@productid and b.addtime>@startdate and b.addtime<@enddate order by b.addtime ",BaseConfigs.GetTablePrefix);
			// The order productid, startdate, enddate matches the order of the placeholders in the
			// where clause.
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,productid),
				DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate),
				DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate)
			};
			return DbHelper.ExecuteReader(CommandType.Text,sql,parms);
		}
		
		/// <summary>
		/// 写入商品实体信息
		/// </summary>
		/// <param name="info">商品信息</param>
		public void CreateProductInfo(ProductInfo info)
		{
			// Twenty-three columns are inserted, including the starting stock figures store and
			// store1 to store4.
			string sql=string.Format("insert into [{0}product] ([productid],[sortid],[providerid],[productname],"
				+"[shortname],[unit],[saleprice],[inprice],[store],[buyintegral],[salenum],[brokeragetype],[brokeragenum],"
				+"[isitem],[state],[model],[specification],[barcode],[alertstore],[store1],[store2],[store3],[store4]) "
				+"values "
				+" (@productid,@sortid,@providerid,@productname,@shortname,@unit,@saleprice,@inprice,@store,"
				+"@buyintegral,@salenum,@brokeragetype,@brokeragenum,@isitem,@state,@model,@specification,@barcode,@alertstore,"
				+"@store1,@store2,@store3,@store4)",BaseConfigs.GetTablePrefix);
			// The parameters follow the column list exactly because OleDb binds them by position.
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,info.ProductId),
				DbHelper.MakeInParam("@sortid",(DbType)OleDbType.Integer,4,info.Sortid),
				DbHelper.MakeInParam("@providerid",(DbType)OleDbType.Integer,4,info.ProviderId),
				DbHelper.MakeInParam("@productname",(DbType)OleDbType.VarWChar,50,info.ProductName),
				DbHelper.MakeInParam("@shortname",(DbType)OleDbType.VarWChar,20,info.ShortName),
				DbHelper.MakeInParam("@unit",(DbType)OleDbType.VarWChar,20,info.Unit),
				DbHelper.MakeInParam("@saleprice",(DbType)OleDbType.Decimal,8,info.SalePrice),
				DbHelper.MakeInParam("@inprice",(DbType)OleDbType.Decimal,8,info.InPrice),
				DbHelper.MakeInParam("@store",(DbType)OleDbType.Integer,4,info.Store),
				DbHelper.MakeInParam("@buyintegral",(DbType)OleDbType.Integer,4,info.BuyIntegral),
				DbHelper.MakeInParam("@salenum",(DbType)OleDbType.Integer,4,info.SaleNum),
				DbHelper.MakeInParam("@brokeragetype",(DbType)OleDbType.VarWChar,20,info.BrokerageType),
				DbHelper.MakeInParam("@brokeragenum",(DbType)OleDbType.Decimal,8,info.BrokerageNum),
				DbHelper.MakeInParam("@isitem",(DbType)OleDbType.Boolean,10,info.IsItem),
				DbHelper.MakeInParam("@state",(DbType)OleDbType.VarWChar,20,info.State),
				DbHelper.MakeInParam("@model",(DbType)OleDbType.VarWChar,50,info.Model),
				DbHelper.MakeInParam("@specification",(DbType)OleDbType.VarWChar,20,info.Specification),
				DbHelper.MakeInParam("@barcode",(DbType)OleDbType.VarWChar,20,info.BarCode),
				DbHelper.MakeInParam("@alertstore",(DbType)OleDbType.Integer,4,info.AlertStore),
				DbHelper.MakeInParam("@store1",(DbType)OleDbType.Integer,4,info.Store1),
				DbHelper.MakeInParam("@store2",(DbType)OleDbType.Integer,4,info.Store2),
				DbHelper.MakeInParam("@store3",(DbType)OleDbType.Integer,4,info.Store3),
				DbHelper.MakeInParam("@store4",(DbType)OleDbType.Integer,4,info.Store4)
			};
			DbHelper.ExecuteNonQuery(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 修改商品实体
		/// </summary>
		/// <param name="info">商品信息</param>
		public void UpdateProductInfo(ProductInfo info)
		{
			// The stock counts, salenum and state are not touched, so editing a product never
			// resets its stock or undeletes it.
			string sql=string.Format("update [{0}product] set [productname]=@productname,[sortid]=@sortid,[providerid]=@providerid,"
				+"[shortname]=@shortname,[unit]=@unit,[saleprice]=@saleprice,[inprice]=@inprice,"
				+"[buyintegral]=@buyintegral,[brokeragetype]=@brokeragetype,[brokeragenum]=@brokeragenum,[isitem]=@isitem,"
				+"[model]=@model,[specification]=@specification,[barcode]=@barcode,[alertstore]=@alertstore"
				+" where [productid]=@productid ",BaseConfigs.GetTablePrefix);
			// @productid comes last because its placeholder is in the where clause after all the
			// set values. Moving it would shift every binding.
			DbParameter[] parms=
			{
				DbHelper.MakeInParam("@productname",(DbType)OleDbType.VarWChar,50,info.ProductName),
				DbHelper.MakeInParam("@sortid",(DbType)OleDbType.Integer,4,info.Sortid),
				DbHelper.MakeInParam("@providerid",(DbType)OleDbType.Integer,4,info.ProviderId),
				DbHelper.MakeInParam("@shortname",(DbType)OleDbType.VarWChar,20,info.ShortName),
				DbHelper.MakeInParam("@unit",(DbType)OleDbType.VarWChar,20,info.Unit),
				DbHelper.MakeInParam("@saleprice",(DbType)OleDbType.Decimal,8,info.SalePrice),
				DbHelper.MakeInParam("@inprice",(DbType)OleDbType.Decimal,8,info.InPrice),
				DbHelper.MakeInParam("@buyintegral",(DbType)OleDbType.Integer,4,info.BuyIntegral),
				DbHelper.MakeInParam("@brokeragetype",(DbType)OleDbType.VarWChar,20,info.BrokerageType),
				DbHelper.MakeInParam("@brokeragenum",(DbType)OleDbType.Decimal,8,info.BrokerageNum),
				DbHelper.MakeInParam("@isitem",(DbType)OleDbType.Boolean,10,info.IsItem),
				DbHelper.MakeInParam("@model",(DbType)OleDbType.VarWChar,50,info.Model),
				DbHelper.MakeInParam("@specification",(DbType)OleDbType.VarWChar,20,info.Specification),
				DbHelper.MakeInParam("@barcode",(DbType)OleDbType.VarWChar,20,info.BarCode),
				DbHelper.MakeInParam("@alertstore",(DbType)OleDbType.Integer,4,info.AlertStore),
				DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,info.ProductId)
			};
			DbHelper.ExecuteNonQuery(CommandType.Text,sql,parms);
		}
		/// <summary>
		/// 删除商品信息
		/// </summary>
		/// <param name="productid">商品ID</param>
		public void DeleteProductInfo(string productid)
		{
			// A soft delete: the row stays, and its state becomes '已删除', which GetProductDr and
			// Global_ProductSearchCondition both filter out.
			string sql=string.Format("update [{0}product] set [state]='已删除' where [productid]='{1}' ",BaseConfigs.GetTablePrefix,EscapeSql(productid));
			DbHelper.ExecuteNonQuery(CommandType.Text,sql);
		}
		/// <summary>
		/// 返回商品记录
		/// </summary>
		/// <param name="sortid">分类ID（0则全部）</param>
		/// <param name="providerid">供应商ID（0则全部）</param>
		/// <param name="isitem">分类（0全部，1项目，2商品）</param>
		/// <param name="isalertstore">是否低于报警库存？</param>
		/// <param name="searchkey">关键词（商品ID,商品名称,拼音简码）</param>
		/// <returns>商品记录</returns>
		public IDataReader GetProductDr(int sortid,int providerid,int isitem,bool isalertstore,string searchkey)
		{
			// Each unused filter becomes a single space, so the final format string always
			// receives five fragments.
			string sql1=(sortid>=1)?string.Format(" and [sortid]={0} ",sortid):" ";
			string sql2=(providerid>=1)?string.Format(" and [providerid]={0} ",providerid):" ";
			// isitem 0 means all, 1 means Yes, and any other non-zero value means No. For example,
			// 2 selects goods.
			string sql3=(isitem!=0)?string.Format(" and [isitem]={0} ",isitem==1?"Yes":"No"):" ";
			// Products with alertstore 0 are never reported as low on stock, however small their
			// store is.
			string sql4=(isalertstore)?string.Format(" and [store]<=[alertstore] and [alertstore]>=1 "):" ";
			string sql5=(searchkey.Length>=1)?string.Format(" and ([productid] like '%{0}%' or [productname] like '%{0}%' or"
				+" [shortname] like '%{0}%' or [barcode] like '%{0}%') ",EscapeSql(searchkey)):" ";
			string sql=string.Format("select * from [{0}product] where [state]<>'已删除' {1} {2} {3} {4} {5} order by [productname] "
				,BaseConfigs.GetTablePrefix,sql1,sql2,sql3,sql4,sql5);
			return DbHelper.ExecuteReader(CommandType.Text,sql);
		}
		/// <summary>
		/// 获取产品列表
		/// </summary>
		public IDataReader GetProductList(string searchKey)
        {
            // searchKey is inserted verbatim as the whole where condition.
            // Global_ProductSearchCondition builds strings of exactly that form.
            string sql = string.Format("select * from [crm_product] where {0}", searchKey);
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }
		/// <summary>
		/// 返回进销存统计条件（商品管理、销售统计等）
		/// </summary>
		/// <param name="sortid">分类ID</param>
		/// <param name="providerid">供应商ID</param>
		/// <param name="isitem">是否项目</param>
		/// <param name="isalertstore">否低于警报库存量</param>
		/// <param name="searchkey">关键字</param>
		/// <returns>统计条件</returns>
		public string Global_ProductSearchCondition(string sortid,int providerid,int isitem,bool isalertstore,string searchkey)
		{
			// The fixed starting condition lets every clause below begin with AND and keeps
			// soft-deleted products out.
			System.Text.StringBuilder sb=new System.Text.StringBuilder("[id]>0 AND [state]<>'已删除'");
			if(!string.IsNullOrEmpty(sortid))
				sb.AppendFormat(" AND [sortid] in ({0})",sortid);
			if(providerid>0)
				sb.AppendFormat(" AND [providerid] ={0} ",providerid);
			// Here 1 selects service items and 0 selects goods. Any other value, such as -1, adds
			// no filter, which differs from GetProductDr, where 0 means all.
			if(isitem==1)
				sb.AppendFormat(" AND [isitem]=Yes");
			if(isitem==0)
				sb.AppendFormat(" AND [isitem]=No");
			if(isalertstore)
				sb.AppendFormat(" AND [store]<=[alertstore] and [alertstore]>=1 ");
			if(!string.IsNullOrEmpty(searchkey))
				sb.AppendFormat(" and ([productid] like '%{0}%' or [productname] like '%{0}%' or"
					+" [shortname] like '%{0}%' or [barcode] like '%{0}%') ",EscapeSql(searchkey));
			return sb.ToString();
		}
		/// <summary>
		/// 转义SQL字符串常量中的单引号
		/// </summary>
		/// <param name="value">原始值</param>
		/// <returns>转义后的值</returns>
		private static string EscapeSql(string value)
		{
			// Doubling each single quote keeps a value inside one quoted SQL literal. A null value
			// is returned as null.
			return value==null?null:value.Replace("'","''");
		}

		#endregion
	}
}
