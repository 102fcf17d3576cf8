/*
 * Reads and writes customer records in an Access database through OLE DB. It uses the shared
 * DbHelper for single statements, and opens its own OleDbConnection with a transaction wherever
 * several statements must succeed or fail together. Each customer spans two rows joined on id: the
 * client row holds contact details, money totals, reminder dates and the isdel flag, and the
 * clientfields row holds birthday, contact extras, vehicle details and rate. The reminder queries
 * return open readers listing customers whose birthday, safe, yearcensor or maintenance date falls
 * in a window starting today. Vipcode lookups support creation: CreateClient refuses a code that
 * Exists finds, and GetNewVipcode keeps drawing random codes until IsExistVipcode reports none.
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
	/// 客户管理
	/// </summary>
	public partial class DataProvider : IDataProvider
	{
		#region 客户提醒
		/// <summary>
		/// Lists active customers whose next birthday falls between today and today plus
		/// reminddays, sorted by that upcoming date, oby. Only birthdays with a year after 1900
		/// qualify. The result is an open reader, which the caller must close.
		/// </summary>
		public IDataReader GetBirthdayClient(int reminddays)
		{
			string sqlGetBirthday = @" select * from ( ";
			// Format(birthday, "mm-dd") drops the year, and cdate turns the month-day back into a
			// date in the current year. This first branch therefore catches birthdays still ahead
			// this year.
			sqlGetBirthday += " SELECT c.id,c.vipcode,c.name,c.carlicence,c.mobile,birthday,cdate(Format(birthday, \"mm-dd\")) as oby from crm_client c right join crm_clientfields f ";
			// Because the where clause requires c.isdel=0, rows from the right join that have no
			// client row are dropped.
			sqlGetBirthday += " on c.id=f.id where c.isdel=0 and len(birthday)>1 and year(birthday)>1900 ";
			sqlGetBirthday += " and cdate(Format(birthday, \"mm-dd\"))>=date() ";
			sqlGetBirthday += " and cdate(Format(birthday, \"mm-dd\"))<=dateadd('d'," + reminddays + ",date()) ";
			sqlGetBirthday += " union all ";
			// The second branch moves the birthday one year forward to catch windows that cross
			// New Year. Example: today is Dec 28 and reminddays is 7, so the window ends Jan 4. A
			// Jan 2 birthday becomes Jan 2 of this year, which is before today, so the first
			// branch misses it. Shifted by one year, it lands in the window end's year and before
			// Jan 4, so it is listed here.
			sqlGetBirthday += " SELECT c.id,c.vipcode,c.name,c.carlicence,c.mobile,birthday,dateadd('yyyy',1,cdate(Format(birthday, \"mm-dd\"))) as oby from crm_client c right join crm_clientfields f ";
			sqlGetBirthday += " on c.id=f.id where c.isdel=0 and len(birthday)>1 and year(birthday)>1900 ";
			// Requiring the shifted date's year to equal the window end's year keeps this branch
			// empty when the whole window lies inside the current year, so union all never lists a
			// birthday twice.
			sqlGetBirthday += " and year(dateadd('yyyy',1,cdate(Format(birthday, \"mm-dd\"))))=year(dateadd('d'," + reminddays + ",date())) ";
			sqlGetBirthday += " and dateadd('yyyy',1,cdate(Format(birthday, \"mm-dd\")))<=dateadd('d'," + reminddays + ",date()) ";
			sqlGetBirthday += " )order by oby ";

			// The parameter array is null because reminddays is written straight into the SQL
			// text.
			return DbHelper.ExecuteReader(CommandType.Text, sqlGetBirthday, null);
		}
		/// <summary>
		/// Lists customers whose safe date runs from today up to, but not including, today plus
		/// reminddays. For example, reminddays 30 covers today through today+29. This upper bound
		/// is exclusive, unlike the inclusive one in the birthday and maintenance queries.
		/// </summary>
		public IDataReader GetSafeClient(int reminddays)
		{
			string sqlGetSafe = "select id,vipcode,name,carlicence,mobile,safe from crm_client c where isdel=0 and " +
			" safe>=date() and safe < DateAdd('d'," + reminddays + ",date()) order by safe";

			return DbHelper.ExecuteReader(CommandType.Text, sqlGetSafe, null);
		}
		/// <summary>
		/// Uses the same window and exclusive upper bound as GetSafeClient, applied to yearcensor.
		/// </summary>
		public IDataReader GetYearCensorClient(int reminddays)
		{
			string str = "select id,vipcode,name,carlicence,mobile,yearcensor from crm_client c where isdel=0 and " +
			" yearcensor>=date() and yearcensor < DateAdd('d'," + reminddays + ",date()) order by yearcensor";
			return DbHelper.ExecuteReader(CommandType.Text, str, null);
		}
		/// <summary>
		/// The due date rmtdate is maintaindate plus days, and a customer is listed while that due
		/// date lies between today and today plus reminddays, both ends included. Example: days 90
		/// and maintaindate Jan 1 of a non-leap year give rmtdate Apr 1; with reminddays 10 the
		/// customer appears from Mar 22 through Apr 1. Sorting by maintaindate gives the same order
		/// as rmtdate, since the offset is constant.
		/// </summary>
		public IDataReader GetMaintainDateClient(int days, int reminddays)
		{
			string str = "select id,vipcode,name,carlicence,mobile,maintaindate," +
						"DateAdd('d'," + days + ",maintaindate) as rmtdate from crm_client c where isdel=0 and " +
						"DateAdd('d'," + days + ",maintaindate)>=date() and DateAdd('d'," + days + ",maintaindate)<=DateAdd('d'," + reminddays + ",date()) order by maintaindate";
			return DbHelper.ExecuteReader(CommandType.Text, str, null);
		}
		/// <summary>
		/// Counts the rows GetMaintainDateClient returns for the same arguments. The filter is
		/// repeated here by hand, so any change to one must be copied to the other. The scalar text
		/// goes through int.Parse.
		/// </summary>
		public int GetCount(int days, int reminddays)
		{
			string str = "select id,vipcode,name,carlicence,mobile,maintaindate from crm_client c where isdel=0 and " +
						"DateAdd('d'," + days + ",maintaindate)>=date() and DateAdd('d'," + days + ",maintaindate)<=DateAdd('d'," + reminddays + ",date()) order by maintaindate";
			str = "select count(*) from (" + str + ") ";
			return int.Parse(DbHelper.ExecuteScalarToStr(CommandType.Text, str));
		}
		#endregion

		#region 客户
		/// <summary>
		/// Loads one customer by id from client and clientfields, joined by the where clause. A
		/// customer without a clientfields row is therefore not found. When nothing matches, it
		/// returns a new ClientInfo with default values rather than null, unlike the vipcode
		/// overload.
		/// </summary>
		public ClientInfo GetClientInfo(int id)
		{
			ClientInfo info = new ClientInfo();
			DbParameter[] parms = { DbHelper.MakeInParam("@id", DbType.Boolean, 4, id) };

			// The iif(isnull(...)) terms supply 1 for a missing discount and 0 for a missing rate,
			// so double.Parse and float.Parse below always receive a number.
			string sqlSelect = "select a.id,name,vipcode,carlicence,mobile,transactioncount,fullmoney,money,yesmoney,nomoney,recentdate,safe,yearcensor,maintaindate,clientsource,iif(isnull(discount),1,discount) as discount, "
							  + " integral,rating,createdate,birthday,qq,email,company,carbrand,enginenumber,iif(isnull(rate),0,rate) as rate,mileage,lav from ["
							  + BaseConfigs.GetTablePrefix + "client] as a,[" + BaseConfigs.GetTablePrefix + "clientfields] as b where a.id=b.id and a.id=@id";

			using (IDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, sqlSelect, parms))
			{
				// If several rows matched, each pass overwrites the same object and the last row
				// wins.
				while (dataReader.Read())
				{
					info.ID = int.Parse(dataReader["id"].ToString());
					info.Name = dataReader["name"].ToString();
					info.VipCode = dataReader["vipcode"].ToString();
					info.CarLicence = dataReader["carlicence"].ToString();
					info.Mobile = dataReader["mobile"].ToString();
					info.DisCount = double.Parse(dataReader["discount"].ToString());
					info.TransactionCount = int.Parse(dataReader["transactioncount"].ToString());
					// Money columns go through Utils.StrToDecimal with 0 passed as the fallback.
					info.FullMoney = Utils.StrToDecimal(dataReader["fullmoney"].ToString(), 0);
					info.Money = Utils.StrToDecimal(dataReader["money"].ToString(), 0);
					info.YesMoney = Utils.StrToDecimal(dataReader["yesmoney"].ToString(), 0);
					info.NoMoney = Utils.StrToDecimal(dataReader["nomoney"].ToString(), 0);
					// recentdate and createdate are converted with no fallback, so those columns
					// must hold parseable dates. The other date columns go through Utils.GetDate
					// with "1900-01-01" as the default text.
					info.RecentDate = Convert.ToDateTime(dataReader["recentdate"].ToString());
					info.Safe = Convert.ToDateTime(Utils.GetDate(dataReader["safe"].ToString(), "1900-01-01"));
					info.YearCensor = Convert.ToDateTime(Utils.GetDate(dataReader["yearcensor"].ToString(), "1900-01-01"));
					info.MaintainDate = Convert.ToDateTime(Utils.GetDate(dataReader["maintaindate"].ToString(), "1900-01-01"));
					info.ClientSource = int.Parse(dataReader["clientsource"].ToString());
					info.Integral = int.Parse(dataReader["integral"].ToString());
					info.Rating = int.Parse(dataReader["rating"].ToString());

					info.Birthday = Convert.ToDateTime(Utils.GetDate(dataReader["birthday"].ToString(), "1900-01-01"));
					info.QQ = dataReader["qq"].ToString();
					info.Email = dataReader["email"].ToString();
					info.Company = dataReader["company"].ToString();
					info.CarBrand = dataReader["carbrand"].ToString();
					info.EngineNumber = dataReader["enginenumber"].ToString();
					info.Mileage = dataReader["mileage"].ToString();
					info.Lav = dataReader["lav"].ToString();
					info.Rate = float.Parse(dataReader["rate"].ToString());
					info.CreateDate = Convert.ToDateTime(dataReader["createdate"].ToString());
				}
			}
			return info;
		}
		/// <summary>
		/// Uses the same columns and mapping as the id overload, but keyed on vipcode. info stays
		/// null when no row matches, so callers must check for null.
		/// </summary>
		public ClientInfo GetClientInfo(string vipcode)
		{
			ClientInfo info = null;
			DbParameter[] parms = { DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar, 10, vipcode) };

			string sqlSelect = "select a.[id],a.[name],a.[vipcode],carlicence,mobile,transactioncount,fullmoney,money,yesmoney,iif(isnull(discount),1,discount) as discount,nomoney,recentdate,safe,yearcensor,maintaindate,clientsource,integral,rating,createdate,birthday,qq,email,company,iif(isnull(rate),0,rate) as rate,carbrand,enginenumber,mileage,lav from ["
							  + BaseConfigs.GetTablePrefix + "client] as a,[" + BaseConfigs.GetTablePrefix + "clientfields] as b where a.[id]=b.[id] and a.vipcode=@vipcode";

			using (IDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, sqlSelect, parms))
			{
				while (dataReader.Read())
				{
					// A fresh object is made for each row read, so with duplicate vipcodes the
					// last row is the one returned.
					info = new ClientInfo();
					info.ID = int.Parse(dataReader["id"].ToString());
					info.Name = dataReader["name"].ToString();
					info.VipCode = dataReader["vipcode"].ToString();
					info.CarLicence = dataReader["carlicence"].ToString();
					info.Mobile = dataReader["mobile"].ToString();
                    info.DisCount = double.Parse(dataReader["discount"].ToString());
					info.TransactionCount = int.Parse(dataReader["transactioncount"].ToString());
					info.FullMoney = Utils.StrToDecimal(dataReader["fullmoney"].ToString(), 0);
					info.Money = Utils.StrToDecimal(dataReader["money"].ToString(), 0);
					info.YesMoney = Utils.StrToDecimal(dataReader["yesmoney"].ToString(), 0);
					info.NoMoney = Utils.StrToDecimal(dataReader["nomoney"].ToString(), 0);
					info.RecentDate = Convert.ToDateTime(dataReader["recentdate"].ToString());
					info.Safe = Convert.ToDateTime(Utils.GetDate(dataReader["safe"].ToString(), "1900-01-01"));
					info.YearCensor = Convert.ToDateTime(Utils.GetDate(dataReader["yearcensor"].ToString(), "1900-01-01"));
					info.MaintainDate = Convert.ToDateTime(Utils.GetDate(dataReader["maintaindate"].ToString(), "1900-01-01"));
					info.ClientSource = int.Parse(dataReader["clientsource"].ToString());
					info.Integral = int.Parse(dataReader["integral"].ToString());
					info.Rating = int.Parse(dataReader["rating"].ToString());

					info.Birthday = Convert.ToDateTime(Utils.GetDate(dataReader["birthday"].ToString(), "1900-01-01"));
					info.QQ = dataReader["qq"].ToString();
					info.Email = dataReader["email"].ToString();
					info.Company = dataReader["company"].ToString();
					info.CarBrand = dataReader["carbrand"].ToString();
					info.EngineNumber = dataReader["enginenumber"].ToString();
					info.Mileage = dataReader["mileage"].ToString();
					info.Lav = dataReader["lav"].ToString();
					info.Rate = float.Parse(dataReader["rate"].ToString());
					info.CreateDate = Convert.ToDateTime(dataReader["createdate"].ToString());
				}
			}
			return info;
		}
		/// <summary>
		/// Counts customers whose isdel equals the argument, for example 0 for active rows, or the
		/// flag value that DeleteClient(id, del) wrote.
		/// </summary>
		public int GetClientCount(int isdel)
		{
			DbParameter[] parms = { DbHelper.MakeInParam("@isdel", DbType.Boolean, 4, isdel) };
			string str = "select count(id) from [" + BaseConfigs.GetTablePrefix + "client] where isdel=@isdel";
			return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, str, parms));
		}

		/// <summary>
		/// Sums money over every customer row, with no isdel filter, so soft-deleted customers are
		/// included. An empty sum is handed to Utils.StrToDecimal with 0 as the fallback.
		/// </summary>
		public decimal GetMoneySum()
		{
			string str = "select sum(money) from [" + BaseConfigs.GetTablePrefix + "client] ";
			return Utils.StrToDecimal(DbHelper.ExecuteScalar(CommandType.Text, str), 0);
		}
		/// <summary>
		/// Only positive nomoney values among customers with the given isdel flag are added in.
		/// </summary>
		public decimal GetNomoneySum(int isdel)
		{
			DbParameter[] parms = { DbHelper.MakeInParam("@isdel", DbType.Boolean, 4, isdel) };
			string str = "select sum(nomoney) from [" + BaseConfigs.GetTablePrefix + "client] where isdel=@isdel and nomoney>0 ";
			return Utils.StrToDecimal(DbHelper.ExecuteScalar(CommandType.Text, str, parms), 0);
		}

		/// <summary>
		/// Returns -1 without writing anything when the vipcode already exists. Otherwise it
		/// inserts the client and clientfields rows in one transaction and returns the new id.
		/// </summary>
		public int CreateClient(ClientInfo info)
		{
			if (Exists(info.VipCode)) { return -1; }

			// OLE DB matches parameters to placeholders by position, so this order must follow the
			// insert's value list. The trailing @isdel has no placeholder, because the insert
			// writes the literal 0 for isdel.
			DbParameter[] parms1 = {
			    DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar,20,info.Name),
			    DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar,10,info.VipCode),
			    DbHelper.MakeInParam("@carlicence", (DbType)OleDbType.VarWChar,10,info.CarLicence),
			    DbHelper.MakeInParam("@mobile", (DbType)OleDbType.VarWChar,20,info.Mobile),
			    DbHelper.MakeInParam("@transactioncount", DbType.Boolean, 4, info.TransactionCount),
				DbHelper.MakeInParam("@recentdate", DbType.Decimal, 8, info.RecentDate),
				DbHelper.MakeInParam("@safe", DbType.Decimal, 12, info.Safe),
				DbHelper.MakeInParam("@yearcensor", DbType.Decimal, 12, info.YearCensor),
				DbHelper.MakeInParam("@maintaindate", DbType.Decimal, 12, info.MaintainDate),
                DbHelper.MakeInParam("@clientsource", DbType.Boolean, 4, info.ClientSource),
				DbHelper.MakeInParam("@rating", DbType.String, 1, info.Rating),
				DbHelper.MakeInParam("@isdel", DbType.String, 1, info.IsDel)
			};
			// parms2 follows the order of the clientfields insert. The id is not among these
			// parameters; it is concatenated into that statement.
			DbParameter[] parms2 = {
				DbHelper.MakeInParam("@birthday", DbType.Decimal, 8, info.Birthday),
				DbHelper.MakeInParam("@qq", (DbType)OleDbType.VarWChar, 12, info.QQ),
				DbHelper.MakeInParam("@email", (DbType)OleDbType.VarWChar, 50, info.Email),
				DbHelper.MakeInParam("@company", (DbType)OleDbType.VarWChar, 32, info.Company),
				DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar, 50, info.CarBrand),
				DbHelper.MakeInParam("@enginenumber", (DbType)OleDbType.VarWChar, 32, info.EngineNumber),
				DbHelper.MakeInParam("@mileage", (DbType)OleDbType.VarWChar, 10, info.Mileage),
				DbHelper.MakeInParam("@lav", (DbType)OleDbType.VarWChar, 50, info.Lav),
				DbHelper.MakeInParam("@rate", DbType.Date,10,info.Rate)
			};

			string sqlInsert = string.Empty;
			int id = 0;

			using (OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString))
			{
				conn.Open();
				using (OleDbTransaction tran = conn.BeginTransaction())
				{
					try
					{
						// New customers always start with fullmoney, money, yesmoney, nomoney,
						// integral and isdel at 0, whatever info carries.
						sqlInsert = "insert into [" + BaseConfigs.GetTablePrefix + "client] ([name],[vipcode],[carlicence],[mobile],[transactioncount],[fullmoney],[money],[yesmoney],[nomoney], [recentdate],[safe],[yearcensor],[maintaindate],[clientsource],[integral],[rating],[isdel])  values(@name,@vipcode,@carlicence,@mobile,@transactioncount,0,0,0,0,@recentdate,@safe,@yearcensor,@maintaindate,@clientsource,0,@rating,0)";
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlInsert, parms1);

						// Reads the highest id inside the same transaction, right after the
						// insert. That value is taken as the new client's id and used as the key
						// of the clientfields row.
						id = int.Parse((DbHelper.ExecuteScalar(tran, CommandType.Text, "select top 1 id from [" + BaseConfigs.GetTablePrefix + "client] order by id desc")).ToString());
						sqlInsert = "insert into [" + BaseConfigs.GetTablePrefix + "clientfields] ([id],[birthday],[qq],[email],[company],[carbrand],[enginenumber],[mileage],[lav],[rate]) values (" + id + ",@birthday,@qq,@email,@company,@carbrand,@enginenumber,@mileage,@lav,@rate)";
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlInsert, parms2);

						// Commit comes only after both inserts, so a failure in the second insert
						// also removes the first row.
						tran.Commit();
					}
					catch (Exception e)
					{
						// Rolls back and rethrows so the caller sees the failure. The finally
						// block closes the connection on both paths.
						tran.Rollback();
						throw e;
					}
					finally { conn.Close(); }
				}
			}
			// The id is converted through Utils.StrToInt with -1 as the fallback.
			return Dalreria.Common.Utils.StrToInt(id, -1);
		}
		/// <summary>
		/// Overwrites the editable fields of both rows for info.ID in one transaction. Money
		/// totals, transactioncount, recentdate, integral and isdel appear in neither statement, so
		/// they keep their stored values.
		/// </summary>
		public void UpdateClient(ClientInfo info)
		{
			// The order must match the placeholders in sql1, ending with @id for the where clause.
			DbParameter[] parms1 = {
			    DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar,20,info.Name),
			    DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar,10,info.VipCode),
			    DbHelper.MakeInParam("@carlicence", (DbType)OleDbType.VarWChar,10,info.CarLicence),
			    DbHelper.MakeInParam("@mobile", (DbType)OleDbType.VarWChar,20,info.Mobile),
			    DbHelper.MakeInParam("@safe", DbType.Decimal, 8, info.Safe),
				DbHelper.MakeInParam("@yearcensor", DbType.Decimal, 8, info.YearCensor),
				DbHelper.MakeInParam("@maintaindate", DbType.Decimal, 8, info.MaintainDate),
				DbHelper.MakeInParam("@clientsource", DbType.Boolean, 4, info.ClientSource),
				DbHelper.MakeInParam("@rating", DbType.String, 1, info.Rating),
				DbHelper.MakeInParam("@discount", DbType.Date, 4, info.DisCount),
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, info.ID)
			};
			string sql1 = "update [" + BaseConfigs.GetTablePrefix +
				"client] set [name]=@name,[vipcode]=@vipcode,[carlicence]=@carlicence,[mobile]=@mobile, [safe]=@safe,[yearcensor]=@yearcensor,[maintaindate]=@maintaindate,[clientsource]=@clientsource,[rating]=@rating,[discount]=@discount where [id]=@id ";

			// The same rule applies to sql2. Its @id is again last, and is a separate parameter
			// object from the one in parms1.
			DbParameter[] parms2 = {
				DbHelper.MakeInParam("@birthday", DbType.Decimal, 8, info.Birthday),
				DbHelper.MakeInParam("@qq", (DbType)OleDbType.VarWChar, 12,info.QQ),
				DbHelper.MakeInParam("@email", (DbType)OleDbType.VarWChar,50,info.Email),
				DbHelper.MakeInParam("@company", (DbType)OleDbType.VarWChar,32,info.Company),
				DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar,50,info.CarBrand),
				DbHelper.MakeInParam("@enginenumber", (DbType)OleDbType.VarWChar,32,info.EngineNumber),
				DbHelper.MakeInParam("@mileage", (DbType)OleDbType.VarWChar,10,info.Mileage),
				DbHelper.MakeInParam("@lav", (DbType)OleDbType.VarWChar,50,info.Lav),
				DbHelper.MakeInParam("@rate", DbType.Date,10,info.Rate),
				DbHelper.MakeInParam("@id", DbType.Boolean,4,info.ID)
			};
			string sql2 = "update [" + BaseConfigs.GetTablePrefix +
				"clientfields] set [birthday]=@birthday,[qq]=@qq,[email]=@email,[company]=@company,[carbrand]=@carbrand,[enginenumber] =@enginenumber,[mileage]=@mileage,[lav]=@lav,[rate]=@rate where [id]=@id";

			using (OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString))
			{
				conn.Open();
				using (OleDbTransaction tran = conn.BeginTransaction())
				{
					try
					{
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sql1, parms1);
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sql2, parms2);
						// Both updates are committed together or rolled back together.
						tran.Commit();
					}
					catch (Exception e)
					{
						tran.Rollback();
						throw e;
					}
					finally { conn.Close(); }
				}
			}
		}
        /// <summary>
        /// Sets only the discount for one customer, as a single statement outside any transaction.
        /// </summary>
        public void UpdateClientDisCount(int clientid, double discount)
        {
            DbParameter[] parms = {
				DbHelper.MakeInParam("@discount", DbType.Date, 1, discount),
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, clientid)
			};
            string sql1 = "update [" + BaseConfigs.GetTablePrefix + "client] set [discount]=@discount where [id]=@id ";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql1, parms);
        }
		/// <summary>
		/// Soft delete: writes del into isdel and leaves the rows in place. Passing 0 makes the
		/// customer visible again to the queries that filter on isdel=0.
		/// </summary>
		public void DeleteClient(int id, int del)
		{
			DbParameter[] parms = { 
				DbHelper.MakeInParam("@isdel", DbType.String, 1, del),
				DbHelper.MakeInParam("@id", DbType.Boolean,4,id)
			};
			string str = "update [" + BaseConfigs.GetTablePrefix + "client] set [isdel]=@isdel where [id]=@id ";
			DbHelper.ExecuteNonQuery(CommandType.Text, str, parms);
		}
		/// <summary>
		/// Hard delete of a customer. It first undoes each of the customer's transactions through
		/// DatabaseProvider, then removes the matching rows from five tables, all keyed on the
		/// customer id.
		/// </summary>
		public void DeleteClient(int id)
		{
			DbParameter[] parms1 = { DbHelper.MakeInParam("@id", DbType.Boolean, 4, id) };
			string sqlCheckGroup = "select id from crm_transaction where clientid=@id ";
			// The reader stays open while each loop pass calls DatabaseProvider methods. Those
			// calls run before, and outside, the database transaction opened below.
			using (IDataReader dataReader = DbHelper.ExecuteReader(CommandType.Text, sqlCheckGroup, parms1))
			{
				while (dataReader.Read())
				{
					int id_trans = Dalreria.Common.TypeParse.StrToInt(dataReader["id"], 0);
                    Dalreria.Entity.TransactionInfo  _tran = DatabaseProvider.GetInstance().GetTransInfo(id_trans);
                    int _parentid = _tran.ParentID;
                    int _item = _tran.Item;
                    int _numbercardid = _tran.NumberCardId;
                    // DeleteTrans receives false only when the record has a number card id above 0
                    // and a parent id of 5; every other record passes true.
                    if (_numbercardid > 0 && _parentid == 5)//如果是储值卡购物，则只删除销售记录
                    {
                        DatabaseProvider.GetInstance().DeleteTrans(id_trans, false);
                    }
                    else
                    { DatabaseProvider.GetInstance().DeleteTrans(id_trans, true); }
                    // For parent id 0, it removes the outbound stock record tied to the
                    // transaction and then refreshes the product named by Item, in that order.
                    if (_parentid == 0)
                    {
                        DatabaseProvider.GetInstance().KC_DeleteOutStock_transid(id_trans);
                        DatabaseProvider.GetInstance().KC_RefreshProduct(_item);
                    }
				}
			}

			// The same parms1 serves all five statements, since each has a single @id placeholder.
			string sqlDelClient = "delete * from crm_client where id=@id ";
			string sqlDelClientfields = "delete * from crm_clientfields where id=@id ";
			string sqlDelFullmoney = "delete * from crm_fullmoney where clientid=@id ";
			string sqlDelNumberCard = "delete * from crm_numbercard where clientid=@id ";
			string sqlDelTransaction = "delete * from crm_transaction where clientid=@id ";

			using (OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString))
			{
				conn.Open();
				using (OleDbTransaction tran = conn.BeginTransaction())
				{
					try
					{
						// All five deletes are committed or rolled back together.
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlDelClient, parms1);
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlDelClientfields, parms1);
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlDelFullmoney, parms1);
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlDelNumberCard, parms1);
						DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlDelTransaction, parms1);
						tran.Commit();
					}
					catch (Exception e)
					{
						tran.Rollback();
						throw e;
					}
					finally { conn.Close(); }
				}
			}
		}
		/// <summary>
		/// Draws a six-digit number; Random.Next excludes its upper bound, so the range is 100000
		/// to 999998. If IsExistVipcode finds the number in use, the method calls itself for
		/// another draw until an unused code turns up.
		/// </summary>
		public string GetNewVipcode()
		{
			string sd = string.Empty;
			Random r = new Random();
			string ss = r.Next(100000, 999999).ToString();

			if (IsExistVipcode(ss) < 1)
			{
				sd = ss;
			}
			else { sd = GetNewVipcode(); }
			return sd;
		}
		/// <summary>
		/// Returns the id of a customer with this vipcode, or 0 when there is none, via
		/// Utils.StrToInt with 0 as the fallback. There is no isdel filter, so soft-deleted
		/// customers count. GetNewVipcode treats any result below 1 as a free code.
		/// </summary>
		public int IsExistVipcode(string vipcode)
		{
			string sqlSelect = string.Empty;
			sqlSelect = "select id from [" + BaseConfigs.GetTablePrefix + "client] where vipcode=@vipcode ";
			DbParameter[] parms = { DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar, 10, vipcode) };
			return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlSelect, parms), 0);
		}
		/// <summary>
		/// Returns true when at least one row, deleted or not, holds this vipcode. CreateClient
		/// calls it to refuse duplicates.
		/// </summary>
		public bool Exists(string vipcode)
		{
			DbParameter[] parms = { DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar, 10, vipcode) };
			return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(1) FROM [" + BaseConfigs.GetTablePrefix + "client] WHERE [vipcode]=@vipcode", parms)) >= 1;
		}
		/// <summary>
		/// Runs the same lookup as IsExistVipcode and returns 0 when no customer has the code.
		/// </summary>
		public int GetClientId(string vipcode)
		{
			DbParameter[] parms = { DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar, 10, vipcode) };
			return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, "SELECT id FROM [" + BaseConfigs.GetTablePrefix + "client] WHERE [vipcode]=@vipcode", parms), 0);
		}
		/// <summary>
		/// 更新客户积分
		/// </summary>
		/// <param name="id"></param>
		/// <param name="integral"></param>
		public void UpdateIntegral(int id, int integral)
		{
			// Subtracts integral from the stored points, so a negative argument adds points
			// instead. The statement sets no lower bound, so the stored value can drop below zero.
			DbParameter[] parms = {
				DbHelper.MakeInParam("@integral", DbType.Boolean, 4, integral),
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
			string sql1 = "update [" + BaseConfigs.GetTablePrefix + "client] set [integral]=[integral]-@integral where [id] =@id";
			DbHelper.ExecuteNonQuery(CommandType.Text, sql1, parms);
		}
		#endregion
	}
}
