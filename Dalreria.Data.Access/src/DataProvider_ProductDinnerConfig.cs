/*
 * Reads and writes the product, set-meal ("dinner"), config and client tables through DbHelper,
 * with each table name built from BaseConfigs.GetTablePrefix. Most methods build one SQL
 * statement, bind OleDb parameters in the order their placeholders appear, and either map reader
 * rows onto an entity or run a non-query. Creating and deleting set meals open their own
 * OleDbConnection and run two statements in one transaction, so both commit or neither does. The
 * reminder methods assemble SQL text from sort codes, day counts and a search string to list
 * clients or count upcoming birthdays, insurance, yearly inspection, debt and card expiry.
 */
using System;
using System.Data;
using Dalreria.Common;
using Dalreria.Config;
using Dalreria.Entity;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections.Generic;
namespace Dalreria.Data.Access
{
	public partial class DataProvider : IDataProvider
	{
		#region 产品表===============================================

		public ProductInfo GetProductInfo(string productid)
		{
			// Stays null when no row matches, so callers must null-check; if several rows match,
			// the loop keeps the last one.
			ProductInfo info = null;
			string sql = string.Format("select * from [{0}product] where [productid]=@productid ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] {DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,productid)};
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{
				while (dr.Read())
				{
					info = new ProductInfo();
					// The direct (int) casts need the column to be a 32-bit integer; a DBNull or
					// other numeric type throws InvalidCastException.
					info.Id = (int)dr["id"];
					info.ProductId = dr["productid"].ToString();
					info.IsItem = Convert.ToBoolean(dr["isitem"].ToString());
					info.Sortid = (int)dr["sortid"];
					info.ProviderId = (int)dr["providerid"];
					info.ProductName = dr["productname"].ToString();
					info.ShortName = dr["shortname"].ToString();
					info.Unit = dr["unit"].ToString();
					// A DBNull becomes an empty string here, and Convert.ToDecimal of an empty
					// string throws FormatException.
					info.SalePrice = Convert.ToDecimal(dr["saleprice"].ToString());
					info.InPrice = Convert.ToDecimal(dr["inprice"].ToString());
					info.Store = (int)dr["store"];
					info.BuyIntegral = (int)dr["buyintegral"];
					info.SaleNum = (int)dr["salenum"];
					info.BrokerageType = dr["brokeragetype"].ToString();
					info.BrokerageNum = Convert.ToDecimal(dr["brokeragenum"].ToString());
					info.State = dr["state"].ToString();
					info.Model = dr["model"].ToString();
					// The date text and the 1900-01-01 value both go to Utils.GetDate, and
					// Convert.ToDateTime parses whatever string it returns.
					info.AddTime = Convert.ToDateTime(Utils.GetDate(dr["addtime"].ToString(),"1900-01-01"));
					info.Specification = dr["specification"].ToString();
					info.BarCode = dr["barcode"].ToString();
					info.AlertStore = (int)dr["alertstore"];
	                info.Store1 = (int)dr["store1"];
	                info.Store2 = (int)dr["store2"];
	                info.Store3 = (int)dr["store3"];
	                info.Store4 = (int)dr["store4"];
				}
				dr.Close();
			}
			return info;
		}

		/// <summary>
		/// Loads only the sale price and purchase points, leaving every other ProductInfo field at
		/// its default, and returns null when the product id is not found.
		/// </summary>
		public ProductInfo GetProductInfoTemp(string productid)
		{
			ProductInfo info = null;
			string sql = string.Format("select [saleprice],[buyintegral] from [{0}product] where [productid]=@productid ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@productid", (DbType)OleDbType.VarWChar, 20, productid) };
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{
				while (dr.Read())
				{
					info = new ProductInfo();
					info.SalePrice = Convert.ToDecimal(dr["saleprice"].ToString());
					info.BuyIntegral = (int)dr["buyintegral"];
				}
				dr.Close();
			}
			return info;
		}
		/// <summary>
		/// 生成一个新的MERC_SN
		/// </summary>
		public string GetNewProductId()
		{
			string re=string.Empty;
			Random Rnd=new Random();
			// Random.Next excludes its upper bound, so the candidate is a six-digit number from
			// 100000 to 999998.
			string newcode=	Rnd.Next(100000,999999).ToString();
			if(KC_IsExistProductCode(newcode))
			{
				re=newcode;
			}
			else
			{
				KC_GetNewProductCode();
			}
			return re;
		}
		/// <summary>
		/// 检查产品编码是否已存在
		/// </summary>
		public bool IsExistProductId(string productid)
		{
			string sql = string.Format("select count(0) from [{0}product] where productid=@productid", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@productid", (DbType)OleDbType.VarWChar, 20, productid) };
			// The count comes back as text; only the exact string "0" counts as absent, and any
			// other result counts as existing.
			return DbHelper.ExecuteScalarToStr(CommandType.Text, sql, parms) == "0" ? false : true;
		}
		/// <summary>
		/// 庫存盤點，先清0，再再添加現有庫存
		/// </summary>
		public void ClearProductStore(string productid)
		{
			// Zeroes the total and all four per-store quantities together, so that a stocktake can
			// add the counted stock back from zero.
			string sql = string.Format("update [{0}product] set [store]=0,[store1]=0,[store2]=0,[store3]=0,[store4]=0  where [productid]=@productid ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@productid", (DbType)OleDbType.VarWChar, 20, productid)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		# endregion

		#region 套餐表================================
		/// <summary>
		/// 添加套餐
		/// </summary>
		public int CreateDinnerInfo(DinnerInfo info)
		{
			string sql = string.Format("insert into [{0}dinner] (dinnername,dinnerprice,effecttimetype,effecttime,dinnermark,dinnerremark) values (@dinnername,@dinnerprice,@effecttimetype,@effecttime,@dinnermark,@dinnerremark)", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@dinnername",(DbType)OleDbType.VarWChar,20,info.DinnerName),
                DbHelper.MakeInParam("@dinnerprice",(DbType)OleDbType.Decimal,8,info.DinnerPrice),
                DbHelper.MakeInParam("@effecttimetype",(DbType)OleDbType.VarWChar,20,info.EffectTimeType),
                DbHelper.MakeInParam("@effecttime",(DbType)OleDbType.Integer,4,info.EffectTime),
                DbHelper.MakeInParam("@dinnermark",(DbType)OleDbType.Integer,4,info.DinnerMark),
                DbHelper.MakeInParam("@dinnerremark",(DbType)OleDbType.VarWChar,200,info.DinnerRemark)};
			// Holds the new set-meal id, which is read back inside the same transaction right
			// after the insert.
			int re = 0;
			string sql2 = string.Format("select top 1 id from [{0}dinner] order by [id] desc",BaseConfigs.GetTablePrefix);
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parms);
                    // Takes the highest id in the dinner table as the new row's id; a non-numeric
                    // result turns into 0.
                    re = Utils.StrToInt(DbHelper.ExecuteScalar(trans,CommandType.Text, sql2),0);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back the insert and rethrows; the finally block closes the connection
                    // on both paths.
                    trans.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
			return re;
		}
		/// <summary>
		/// 修改套餐
		/// </summary>
		public void UpdateDinnerInfo(DinnerInfo info)
		{
			// OleDb binds parameters by position, so @id is added last to match its place in the
			// WHERE clause.
			string sql = string.Format("update [{0}dinner] set dinnername=@dinnername,dinnerprice=@dinnerprice,effecttimetype=@effecttimetype,effecttime=@effecttime,dinnermark=@dinnermark,dinnerremark=@dinnerremark where id=@id ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@dinnername",(DbType)OleDbType.VarWChar,20,info.DinnerName),
                DbHelper.MakeInParam("@dinnerprice",(DbType)OleDbType.Decimal,8,info.DinnerPrice),
                DbHelper.MakeInParam("@effecttimetype",(DbType)OleDbType.VarWChar,20,info.EffectTimeType),
                DbHelper.MakeInParam("@effecttime",(DbType)OleDbType.Integer,4,info.EffectTime),
                DbHelper.MakeInParam("@dinnermark",(DbType)OleDbType.Integer,4,info.DinnerMark),
                DbHelper.MakeInParam("@dinnerremark",(DbType)OleDbType.VarWChar,200,info.DinnerRemark),
                DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,info.Id)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		/// <summary>
		/// 删除套餐
		/// </summary>
		public void DeleteDinnerInfo(string id)
		{
			// Keeps only the comma-separated parts that parse as integers before they are pasted
			// into the IN lists; for example "3, x,5" becomes "3,5".
			List<string> ids = new List<string>();
			foreach (string part in (id ?? string.Empty).Split(','))
			{
				int value;
				if (int.TryParse(part.Trim(), out value))
					ids.Add(value.ToString());
			}
			id = string.Join(",", ids.ToArray());
			// Removes the set meals and the dinneritem rows that point to them in one transaction,
			// so no item is left without its set meal.
			string sql = string.Format("delete from [{0}dinner] where [id] in ({1}) ", BaseConfigs.GetTablePrefix, id);
			string sql2 = string.Format("delete from [{0}dinneritem] where [dinnerid] in ({1}) ", BaseConfigs.GetTablePrefix, id);
			OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
			conn.Open();
			using (OleDbTransaction trans = conn.BeginTransaction())
			{
				try
				{
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2);
					trans.Commit();	
				}
				catch (Exception ex)
				{		
					// Any failure in either delete undoes both before the exception is rethrown.
					trans.Rollback();
					throw ex;
				}
				finally
				{
					conn.Close();
				}
			}
		}
		/// <summary>
		/// 获取指定套餐ID的套餐
		/// </summary>
		public DinnerInfo GetDinnerInfo(int id)
		{
			DinnerInfo info = null;
			string sql = string.Format("select * from [{0}dinner] where [id]=@id ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, id) };
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{
				while (dr.Read())
				{
					info = new DinnerInfo();
					// The numeric columns go through ToString and back to int; Utils.StrToInt is
					// given 0 as its default for the time and mark fields.
					info.Id = int.Parse(dr["id"].ToString());
					info.DinnerName = dr["dinnername"].ToString();
					info.DinnerPrice = Convert.ToDecimal(dr["dinnerprice"].ToString());
					info.EffectTimeType = dr["effecttimetype"].ToString();
					info.EffectTime = Utils.StrToInt(dr["effecttime"].ToString(),0);
					info.DinnerMark = Utils.StrToInt(dr["dinnermark"].ToString(),0);
					info.DinnerRemark = dr["dinnerremark"].ToString();
				}
				dr.Close();
			}
			return info;
		}
		/// <summary>
		/// 获取套餐列表
		/// </summary>
		public IDataReader GetDinnerDr()
		{
			// Returns an open reader, so the caller owns it and must close it to release the
			// connection; the 1=1 adds no filter.
			string sql = string.Format("select * from [{0}dinner] where 1=1 order by [id] desc",BaseConfigs.GetTablePrefix);
			return DbHelper.ExecuteReader(CommandType.Text, sql);
		}
		/// <summary>
		/// 获取套餐列表
		/// </summary>
		public DataSet GetDinnerDs()
		{
			string sql = string.Format("select * from [{0}dinner] where 1=1 order by [id] desc", BaseConfigs.GetTablePrefix);
			// Same query as GetDinnerDr but loaded into a DataSet, so no reader stays open.
			return DbHelper.ExecuteDataset(CommandType.Text, sql);
		}
		#endregion

		#region 配置表============================
		/// <summary>
		/// 检查配置类别名是否已存在
		/// </summary>
		public bool IsExistConfigShortName(string shortname)
		{
			string sql = string.Format("select count(0) from [{0}config] where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@configshortname", (DbType)OleDbType.VarWChar, 20, shortname) };
			// A scalar that is missing or not numeric turns into 0, which reads as not existing.
			return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parms), 0) < 1 ? false : true;
		}
		/// <summary>
		/// 添加配置类别
		/// </summary>
		public void CreateConfigInfo(ConfigInfo info)
		{
			string sql = string.Format("insert into [{0}config] (configshortname,configname,configinuse,configvalue1,configvalue2) values (@configshortname,@configname,@configinuse,@configvalue1,@configvalue2) ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@configshortname",(DbType)OleDbType.VarWChar,20,info.ConfigShortName),
                DbHelper.MakeInParam("@configname",(DbType)OleDbType.VarWChar,20,info.ConfigName),
                DbHelper.MakeInParam("@configinuse",(DbType)OleDbType.Boolean,10,info.ConfigInUse),
                DbHelper.MakeInParam("@configvalue1",(DbType)OleDbType.VarWChar,100,info.ConfigValue1),
                DbHelper.MakeInParam("@configvalue2",(DbType)OleDbType.VarWChar,100,info.ConfigValue2)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		/// <summary>
		/// 修改配置类别
		/// </summary>
		public void UpdateConfigInfo(ConfigInfo info)
		{
			// Rows are matched by configshortname, so the short name itself cannot be changed
			// here, and its parameter comes last to suit positional binding.
			string sql = string.Format("update [{0}config] set configname=@configname,configinuse=@configinuse,configvalue1=@configvalue1,configvalue2=@configvalue2 where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@configname",(DbType)OleDbType.VarWChar,20,info.ConfigName),
                DbHelper.MakeInParam("@configinuse",(DbType)OleDbType.Boolean,10,info.ConfigInUse),
                DbHelper.MakeInParam("@configvalue1",(DbType)OleDbType.VarWChar,100,info.ConfigValue1),
                DbHelper.MakeInParam("@configvalue2",(DbType)OleDbType.VarWChar,100,info.ConfigValue2),
                DbHelper.MakeInParam("@configshortname",(DbType)OleDbType.VarWChar,20,info.ConfigShortName)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		/// <summary>
		/// 更改配置的数据值
		/// </summary>
		/// <param name="shortname">配置的类别简称</param>
		/// <param name="configvalue1">配置信息1</param>
		/// <param name="configvalue2">配置信息2</param>
		public void UpdateConfigValue(string shortname, string configvalue1, string configvalue2)
		{
			string sql = string.Format("update [{0}config] set configvalue1=@configvalue1,configvalue2=@configvalue2 where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@configvalue1",(DbType)OleDbType.VarWChar,100,configvalue1),
                DbHelper.MakeInParam("@configvalue2",(DbType)OleDbType.VarWChar,100,configvalue2),
                DbHelper.MakeInParam("@configshortname",(DbType)OleDbType.VarWChar,20,shortname)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		/// <summary>
		/// 更改配置的数据值1
		/// </summary>
		/// <param name="shortname">配置的类别简称</param>
		/// <param name="configvalue1">配置信息1</param>
		public void UpdateConfigValue1(string shortname, string configvalue1)
		{
			string sql = string.Format("update [{0}config] set configvalue1=@configvalue1 where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@configvalue1",(DbType)OleDbType.VarWChar,100,configvalue1),
                DbHelper.MakeInParam("@configshortname",(DbType)OleDbType.VarWChar,20,shortname)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		/// <summary>
		/// 启用禁用某项配置
		/// </summary>
		/// <param name="shortname">配置的类别简称</param>
		/// <param name="inuse">启用：true,禁用：false</param>
		public void UpdateConfigInUse(string shortname, bool inuse)
		{
			string sql = string.Format("update [{0}config] set configinuse=@configinuse where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[]{
                DbHelper.MakeInParam("@configinuse",(DbType)OleDbType.Boolean,10,inuse),
                DbHelper.MakeInParam("@configshortname",(DbType)OleDbType.VarWChar,20,shortname)};
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}
		/// <summary>
		/// 某配置类是否启用
		/// </summary>
		public bool GetConfigInUse(string shortname)
		{
			string sql = string.Format("select configinuse from [{0}config] where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@configshortname", (DbType)OleDbType.VarWChar, 20, shortname) };
			// Convert.ToBoolean turns a null result into false.
			return Convert.ToBoolean(DbHelper.ExecuteScalar(CommandType.Text, sql, parms));
		}
		/// <summary>
		/// 获取配置类的数据值
		/// </summary>
		/// <param name="shortname">配置的类别简称</param>
		/// <returns>返回一String的一维数组：string[0]="configvalue1",string[1]="configvalue2"</returns>
		public string[] GetConfigValue(string shortname)
		{
            // Starts as two empty strings, so an unknown short name returns {"", ""} rather than
            // null.
            string[] strvalue ={ "", "" };
			string sql = string.Format("select configvalue1,configvalue2 from [{0}config] where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@configshortname", (DbType)OleDbType.VarWChar, 20, shortname) };
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{
				while (dr.Read())
				{
					strvalue[0] = dr["configvalue1"].ToString();
					strvalue[1] = dr["configvalue2"].ToString();
				}
				dr.Close();
			}
			return strvalue;
		}
		/// <summary>
		/// 获取配置类的实体类
		/// </summary>
		/// <param name="shortname">配置的类别简称</param>
		/// <returns>返回ConfigInfo实体类</returns>
		public ConfigInfo GetConfigInfo(string shortname)
		{
			ConfigInfo info = null;
			string sql = string.Format("select id,configshortname,configname,configinuse,configvalue1,configvalue2 from [{0}config] where configshortname=@configshortname ", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = new DbParameter[] { DbHelper.MakeInParam("@configshortname", (DbType)OleDbType.VarWChar, 20, shortname) };
			using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{
				while (dr.Read())
				{
					info = new ConfigInfo();
					info.Id = int.Parse(dr["id"].ToString());
					info.ConfigShortName = dr["configshortname"].ToString();
					info.ConfigName = dr["configname"].ToString();
					// bool.Parse needs the text "True" or "False" from the configinuse column.
					info.ConfigInUse = bool.Parse(dr["configinuse"].ToString());
					info.ConfigValue1 = dr["configvalue1"].ToString();
					info.ConfigValue2 = dr["configvalue2"].ToString();
				}
				dr.Close();
			}
			return info;
		}
		#endregion

		#region  用于系统提醒======================
		/// <summary>
		/// 得到客户列表
		/// </summary>
		public IDataReader GetClientList(int topint,int isdel, int clientsource, string str, int isnomoney,int oby)
		{
			// @isdel appears in both halves of the union, but only one parameter object is bound.
			DbParameter[] parms = new DbParameter[] { 
                DbHelper.MakeInParam("@isdel",(DbType)OleDbType.Integer,4,isdel) };
			// The first half of the union selects clients whose vipcode is '000000000', with no
			// top limit, source filter or sort.
			string sql = string.Format(" select a.*,b.birthday,b.carbrand from [{0}client] as a ,[{0}clientfields] as b where a.id=b.id and isdel=@isdel and vipcode='000000000' ",BaseConfigs.GetTablePrefix);
			if (isnomoney==1)
			{
				sql += " and nomoney<>0 ";
			}
			// The second half takes the other clients; topint 10 gives "top 9", and 0 or below
			// gives "top 100 percent".
			sql+=" union all (select "+(topint>0?" top "+(topint-1):" top 100 percent ")+" * from (select a.*,b.birthday,b.carbrand from [" + BaseConfigs.GetTablePrefix + "client] as a ,["+ BaseConfigs.GetTablePrefix + "clientfields] as b where a.id=b.id and isdel=@isdel and vipcode<>'000000000' ";
			if (isnomoney == 1)
			{
				sql += " and nomoney<>0 ";
			}
			if (clientsource != 0)
			{
				sql += string.Format(" and a.clientsource={0} ", clientsource);
			}
			// oby picks the sort column and direction: a positive code sorts ascending and its
			// negative sorts descending (1 safe, 2 yearcensor, 4 transactioncount, 5 money, 6
			// nomoney, 7 vipcode, 8 recentdate); any other code adds no ORDER BY.
			if (oby == 1)
			{
				sql += " order by safe asc ";
			}
			else if (oby == -1)
			{
				sql += " order by safe desc ";
			}
			else if (oby == 2)
			{
				sql += " order by yearcensor asc";
			}
			else if (oby == -2)
			{
				sql += " order by yearcensor desc";
			}
			else if (oby == 4)
			{
				sql += " order by transactioncount asc";
			}
			else if (oby == -4)
			{
				sql += " order by transactioncount desc";
			}
			else if (oby == 5)
			{
				sql += " order by money asc";
			}
			else if (oby == -5)
			{
				sql += " order by money desc";
			}
			else if (oby == 6)
			{
				sql += " order by nomoney asc";
			}
			else if (oby == -6)
			{
				sql += " order by nomoney desc";
			}
			else if (oby == 7)
			{
				sql += " order by vipcode asc";
			}
			else if (oby == -7)
			{
				sql += " order by vipcode desc";
			}
			else if (oby == 8)
			{
				sql += " order by recentdate asc";
			}
			else if (oby == -8)
			{
				sql += " order by recentdate desc";
			} 

			sql +=" )";
			if (!string.IsNullOrEmpty(str))
			{
				// Single quotes are doubled because the search text goes into the SQL literally;
				// it is then matched as a substring of name, vipcode, CarLicence or Mobile.
				str = str.Replace("'", "''");
				sql += " where name like '%" + str + "%' or vipcode like '%" + str + "%' or CarLicence like'%" + str + "%' or Mobile like '%" + str + "%' ";
			}
			// The same oby codes are added again after the search filter, for the outer query.
			if (oby == 1)
			{
				sql += " order by safe asc ";
			}
			else if (oby == -1)
			{
				sql += " order by safe desc ";
			}
			else if (oby == 2)
			{
				sql += " order by yearcensor asc";
			}
			else if (oby == -2)
			{
				sql += " order by yearcensor desc";
			}
			else if (oby == 4)
			{
				sql += " order by transactioncount asc";
			}
			else if (oby == -4)
			{
				sql += " order by transactioncount desc";
			}
			else if (oby == 5)
			{
				sql += " order by money asc";
			}
			else if (oby == -5)
			{
				sql += " order by money desc";
			}
			else if (oby == 6)
			{
				sql += " order by nomoney asc";
			}
			else if (oby == -6)
			{
				sql += " order by nomoney desc";
			}
			else if (oby == 7)
			{
				sql += " order by vipcode asc";
			}
			else if (oby == -7)
			{
				sql += " order by vipcode desc";
			}
			else if (oby == 8)
			{
				sql += " order by recentdate asc";
			}
			else if (oby == -8)
			{
				sql += " order by recentdate desc";
			} 

			sql +=")";

			return DbHelper.ExecuteReader(CommandType.Text, sql, parms);
			
		}
		/// <summary>
		/// 得到客户列表，用于发短信
		/// </summary>
		public IDataReader GetClientList(int isdel, int clientsource, string str, int isnomoney, int oby)
		{
			DbParameter[] parms = new DbParameter[] { 
                DbHelper.MakeInParam("@isdel",(DbType)OleDbType.Integer,4,isdel) };
            // Returns only id, name and mobile for clients who have a non-empty mobile, for
            // sending text messages.
            string sql = "select * from( select a.id,a.name,a.mobile from  [" + BaseConfigs.GetTablePrefix + "client] as a , [" + BaseConfigs.GetTablePrefix + "clientfields] as b where a.id=b.id  and mobile<>'' ";
			sql += " and isdel=@isdel " ;
			if (isnomoney==1)
			{
				sql += " and nomoney<>0 ";
			}
			if (clientsource != 0)
			{
				sql += " and a.clientsource=" + clientsource + " ";
			}
			// oby 0 sorts by most recent date, newest first; codes 7, 8 and their negatives add no
			// sort here.
			if (oby == 0)
			{
				sql += " order by recentdate desc ";
			}
			if (oby == 1)
			{
				sql += " order by safe asc ";
			}
			else if (oby == -1)
			{
				sql += " order by safe desc ";
			}
			else if (oby == 2)
			{
				sql += " order by yearcensor asc";
			}
			else if (oby == -2)
			{
				sql += " order by yearcensor desc";
			}
			else if (oby == 4)
			{
				sql += " order by transactioncount asc";
			}
			else if (oby == -4)
			{
				sql += " order by transactioncount desc";
			}
			else if (oby == 5)
			{
				sql += " order by money asc";
			}
			else if (oby == -5)
			{
				sql += " order by money desc";
			}
			else if (oby == 6)
			{
				sql += " order by nomoney asc";
			}
			else if (oby == -6)
			{
				sql += " order by nomoney desc";
			}

			sql +=" )";
			
			if (!string.IsNullOrEmpty(str))
			{
				str = str.Replace("'", "''");
				// With a search string the matches are re-sorted by recentdate descending; the
				// search also covers pilotnumber and drivename.
				sql += " where name like '%" + str + "%' or vipcode like '%" + str + "%' or CarLicence like'%" + str + "%' or Mobile like '%" + str + "%' or pilotnumber like '%" + str + "%' or drivename like '%" + str + "%'  order by recentdate desc";
			}
			

			return DbHelper.ExecuteReader(CommandType.Text, sql, parms);

		}
		/// <summary>
		/// 得到即将到生日、年检、保险、票务、最新消费客户的数量
		/// </summary>
		public int GetCount(string str,int reminddays)
		{
			// str chooses the reminder kind; for any value other than the five handled here, sql
			// stays empty.
			string sql = "";
			if (str == "birthday")
			{
				sql = " select * from ( ";
				// Format to "mm-dd" and cdate give the client's birthday as a date in the current
				// year, kept as oby for sorting.
				sql += " SELECT c.id,c.vipcode,c.name,c.carlicence,c.mobile,birthday,cdate(Format(birthday, \"mm-dd\")) as oby from crm_client c right join crm_clientfields f ";
				sql += " on c.id=f.id where c.isdel=0 and len(birthday)>1 and year(birthday)>1900 ";
				// The first branch counts birthdays from today up to today plus reminddays in the
				// current year.
				sql += " and cdate(Format(birthday, \"mm-dd\"))>=date() ";
				sql += " and cdate(Format(birthday, \"mm-dd\"))<=dateadd('d'," + reminddays + ",date()) ";
				sql += " union all ";
				// The second branch moves the birthday into next year to catch windows that cross
				// New Year; for example, today 28 Dec and reminddays 7 gives a window ending 4
				// Jan, so a 2 Jan birthday matches through next year's date.
				sql += " SELECT c.id,c.vipcode,c.name,c.carlicence,c.mobile,birthday,dateadd('yyyy',1,cdate(Format(birthday, \"mm-dd\"))) as oby from crm_client c right join crm_clientfields f ";
				sql += " on c.id=f.id where c.isdel=0 and len(birthday)>1 and year(birthday)>1900 ";
				sql += " and year(dateadd('yyyy',1,cdate(Format(birthday, \"mm-dd\"))))=year(dateadd('d'," + reminddays + ",date())) ";
				sql += " and dateadd('yyyy',1,cdate(Format(birthday, \"mm-dd\")))<=dateadd('d'," + reminddays + ",date()) ";
				sql += " )order by oby ";
				sql = "select count(*) from (" + sql + ") ";
			}
			else if (str == "safe")
			{
				// Counts clients whose safe date falls from today up to, but not including, today
				// plus reminddays; with reminddays 30 that is today through the 29th day ahead.
				sql = "select id,vipcode,name,carlicence,mobile,safe from crm_client c where isdel=0 and  safe>=date() and safe < DateAdd('d'," + reminddays + ",date()) order by safe";
				sql = "select count(*) from (" + sql + ") ";
			}
			else if (str == "yearcensor")
			{
				sql = "select id,vipcode,name,carlicence,mobile,yearcensor from crm_client c where isdel=0 and  yearcensor>=date() and yearcensor < DateAdd('d'," + reminddays + ",date()) order by yearcensor";
				sql = "select count(*) from (" + sql + ") ";
			}
			else if (str == "nomoney")
			{
				// The debt count ignores reminddays and counts every undeleted client whose
				// nomoney is above zero.
				sql = "select count(*) from crm_client where isdel=0 and nomoney>0";
			}
			else if (str=="cardwarn")
			{
				// Joins clients to their number cards and counts cards whose end date is today or
				// later and no later than today plus reminddays.
				sql = "select count(*) from crm_client c right join crm_numbercard n  on c.id = n.clientid where isdel=0 and  enddate>=date() and Format(enddate, \"yyyy-mm-dd\") <= DateAdd('d'," + reminddays + ",date())";
			}

			// int.Parse throws if the scalar text is not a whole number.
			return int.Parse(DbHelper.ExecuteScalarToStr(CommandType.Text, sql));
		}
		#endregion
	}
}
