/*
 * Reads and writes the stock, department, meal-sale, consumption-item and base-sort tables through
 * DbHelper, building Access-style SQL text with bracketed names and, for most tables, a prefix
 * from BaseConfigs.GetTablePrefix. Lookups and single-table changes go straight to DbHelper.
 * Changes that touch several tables (recording, cancelling or deleting a sale) open their own
 * OleDbConnection and run every statement inside one OleDbTransaction, then commit. On any
 * exception they roll back and rethrow, and finally closes the connection. CreateDinnerSale raises
 * a member's totals and CancelDinner lowers them by the amounts the caller passes in, while
 * methods returning an IDataReader hand it open to the caller, who must close it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Dalreria.Common;
using Dalreria.Config;
using Dalreria.Entity;

namespace Dalreria.Data.Access
{
    public partial class DataProvider : IDataProvider
    {
        #region 库存统计
        /// <summary>
        /// Sums the profit column of kc_outstock over a half-open date range, optionally for one
        /// product; a product of zero or less leaves the product filter off, so every product is
        /// summed.
        /// </summary>
        public decimal KC_GetOutStockSumProfit(int product, string startdate, string enddate)
        {
            // Both strings go through Convert.ToDateTime here, so a malformed date throws
            // FormatException before any query runs.
            DbParameter[] parms ={
				DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))};
          
            // "where 1=1" lets each optional filter below be appended with a leading "and" without
            // tracking whether it is the first condition.
            string sql = "select sum(profit) from [kc_outstock] where 1=1 ";
            if (product > 0)
            {
                // The product id is an int, so concatenating it puts only digits into the SQL
                // text.
                sql += " and product=" + product;
            }
            // The end date is exclusive: to cover one whole day, pass that day as startdate and
            // the following day as enddate.
            sql += " and createdate>=@startdate and createdate<@enddate ";
            string str = DbHelper.ExecuteScalarToStr(CommandType.Text, sql, parms);
            // An empty string from the scalar helper yields 0 instead of reaching
            // Convert.ToDecimal, which would throw on "".
            if (str == "")
                return 0;
            return Convert.ToDecimal(str);
        }
        /// <summary>
        /// Returns true only when the count of kc_outstock rows for the product comes back as
        /// exactly "0", so true means no out-stock row refers to the product and false means at
        /// least one does.
        /// </summary>
        public bool KC_IsExistOutStock(int product)
        {
            bool re = false;
            string sql = "select count(*) from [kc_outstock] where product=@product";
            DbParameter[] parms ={DbHelper.MakeInParam("@product", DbType.Boolean, 4, product)};
            if (DbHelper.ExecuteScalarToStr(CommandType.Text, sql, parms) == "0")
            {
                re = true;
            }
            else
            {
                re = false;
            }
            return re;
        }
        /// <summary>
        /// The inner join keeps only out-stock rows whose product id matches a kc_product row and
        /// adds that product's code; rows come newest first.
        /// </summary>
        public IDataReader KC_GetOutStockDr()
        {
            string sql = string.Format(@"select o.*,p.[code] from [kc_outstock] as o inner join [kc_product] as p on o.[product]=p.[id] where 1=1 order by o.[createdate] desc");
            return DbHelper.ExecuteReader(CommandType.Text, sql, null);
        }
        public IDataReader KC_GetOutStockDrTemp()
        {
            // Access needs the nested parentheses to chain several inner joins. A row appears only
            // when the stock line has a matching transaction, member and product in/out record,
            // and transactions whose isdel is not 0 are left out. The transaction's createdate is
            // renamed tcreatedate so it does not clash with the stock line's createdate.
            string sql = string.Format(@"select ck.transid as transid,ck.createdate as createdate,ck.product as product,ck.outprice as outprice,ck.outcount as outcount,xf.[clientid] as clientid,xf.[item] as item,xf.[money] as [money],xf.[yesmoney] as yesmoney,xf.[nomoney] as nomoney,xf.[transactiondate] as transactiondate,xf.[createdate] as tcreatedate,xf.[staffid] as staffid,xf.[remark] as remark,xf.[isdel] as isdel,m.[cardid] as cardid,p.[inoutid] as inoutid from (([kc_outstock] as ck inner join [crm_transaction] as xf on ck.transid=xf.id) inner join [crm_member] as m on xf.[clientid]=m.[id]) inner join [crm_productinout] as p on ck.transid=p.oldtransid where 1=1 and xf.[isdel]=0 order by ck.[createdate] desc");
            return DbHelper.ExecuteReader(CommandType.Text, sql, null);
        }
        #endregion

    

        #region 部门管理
        /// <summary>
        /// 添加部门
        /// </summary>
        public void CreateDepartment(string name)
        {
            // Table names here and below are the configured prefix plus a fixed suffix, so the
            // prefix must match the database's actual table names.
            string sql = "insert into [" + BaseConfigs.GetTablePrefix + "department] (name) values (@name)";
            DbParameter[] parms ={
				DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,name)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 修改部门
        /// </summary>
        public void UpdateDepartment(int id, string name)
        {
            string sql = "update [" + BaseConfigs.GetTablePrefix + "department] set name=@name where id=@id ";
            DbParameter[] parms ={
			    DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,name),
				DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            // The connection is opened before the transaction starts; on an exception the
            // transaction is rolled back and the exception rethrown.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw ex;
                }
                finally
                {
                    // The connection is not in a using block, so this finally is what closes it
                    // after either commit or rollback.
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// 删除部门
        /// </summary>
        public void DeleteDepartment(int id)
        {
            // Deletes by id with the same open, commit-or-roll-back and close pattern as
            // UpdateDepartment.
            string sql = "delete from [" + BaseConfigs.GetTablePrefix + "department] where id=@id ";
            DbParameter[] parms ={
			    DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
                    trans.Commit();
                }
                catch (Exception ex)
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
        /// <summary>
		/// 获取部门名称
		/// </summary>
		public string GetDepartmentName(int id)
        {
            string sql = "select name from [" + BaseConfigs.GetTablePrefix + "department] where id=@id";
            DbParameter[] parms ={
			    DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            // Returns whatever string DbHelper.ExecuteScalarToStr makes of the name column for
            // that id.
            return DbHelper.ExecuteScalarToStr(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 获取部门列表
        /// </summary>
        public IDataReader GetDepartmentList_dr()
        {
            // Both list methods sort departments alphabetically by name; this one leaves the
            // reader open for the caller, the DataSet version returns disconnected data.
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "department] order by [name] ";
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }
        /// <summary>
        /// 获取部门列表
        /// </summary>
        public DataSet GetDepartmentList_ds()
        {
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "department] order by [name] ";
            return DbHelper.ExecuteDataset(CommandType.Text, sql);
        }

        #endregion

        #region 消费品消费记录操作
        /// <summary>
        /// 添加消费记录
        /// </summary>
        public int CreateDinnerSale(DinnerSaleInfo info, decimal owedmoney)
        {
            // Records a sale and updates the member in one transaction, then returns the new
            // sale's id.
            int id = 0;
            string sql = string.Format("insert into [{0}dinnersale] ([cardid],[dinnerid],[realpay],[addtime],[endtime],[paymark],[iscancel],[cancelpay],[cancelmark],[isvaluepay])" +
                        "values(@cardid,@dinnerid,@realpay,@addtime,@endtime,@paymark,@iscancel,@cancelpay,@cancelmark,@isvaluepay)", BaseConfigs.GetTablePrefix);
            // A new sale always starts uncancelled, with zero cancel payment and zero cancel
            // points; the cancel columns are filled later by CancelDinner.
            DbParameter[] parms ={
				DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,info.CardId),
				DbHelper.MakeInParam("@dinnerid",DbType.Boolean,4,info.DinnerId),
				DbHelper.MakeInParam("@realpay",DbType.SByte,8,info.RealPay),
				DbHelper.MakeInParam("@addtime",DbType.Decimal,8,info.AddTime),
				DbHelper.MakeInParam("@endtiome",DbType.Decimal,8,info.EndTime),
				DbHelper.MakeInParam("@paymark",DbType.Boolean,4,info.PayMark),
                DbHelper.MakeInParam("@iscancel",DbType.Int32,4,false),
                DbHelper.MakeInParam("@cancelpay",DbType.SByte,8,0),
                DbHelper.MakeInParam("@cancelmark",DbType.Boolean,4,0),
                DbHelper.MakeInParam("@isvaluepay",DbType.Int32,4,info.IsValuePay)
			};

            // The member row, found by card id, gains owedmoney in its debt, paymark in its
            // points, one more visit, and realpay plus owedmoney in its spending total. Example:
            // realpay 80, owedmoney 20 and paymark 5 raise consumeprice by 100, owedmoney by 20,
            // mark by 5 and consumetime by 1.
            string upSql = string.Format("update [{0}member] set [owedmoney]=[owedmoney]+@owedmoney,[mark]=[mark]+@paymark,[consumetime]=[consumetime]+1,[consumeprice]=[consumeprice]+@realpay+@owedmoney where [cardid]=@cardid",
                        BaseConfigs.GetTablePrefix);
            // When the sale is paid from stored value, the same update also subtracts realpay from
            // the member's value column, so in the example above value drops by 80.
            if (info.IsValuePay == true)
            {
                upSql = string.Format("update [{0}member] set [owedmoney]=[owedmoney]+@owedmoney,[mark]=[mark]+@paymark, [consumetime]=[consumetime]+1,[consumeprice]=[consumeprice]+@realpay+@owedmoney,[value]=[value]-@realpay where [cardid]=@cardid",
                        BaseConfigs.GetTablePrefix);
            }
            DbParameter[] upParms ={
				DbHelper.MakeInParam("@owedmoney",DbType.SByte,8,owedmoney),
				DbHelper.MakeInParam("@paymark",DbType.Boolean,4,info.PayMark),
				DbHelper.MakeInParam("@realpay",DbType.SByte,8,info.RealPay),		
				DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,info.CardId)
			};
            // The new id is read as the largest id in dinnersale, taken inside the same
            // transaction right after the insert.
            string insql = string.Format("select max([id]) from [{0}dinnersale]", BaseConfigs.GetTablePrefix);
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // The insert must run before the max query so the new row is included; if any
                    // of the three steps throws, Rollback undoes the insert and the member update
                    // together.
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, upSql, upParms);
                    object result = DbHelper.ExecuteScalar(trans, CommandType.Text, insql);
                    // ExecuteScalar returns an object: a null result gives 0, and anything else is
                    // cast straight to int.
                    id = (result == null ? 0 : (int)result);
                    trans.Commit();

                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
            return id;
        }

        #region 还原会员消费记录的消费信息
        /// <summary>
        /// 判断是否有消费信息
        /// </summary>
        public bool IsDoDinnerSale(int dinnerid)
        {
            // True when at least one sale row references the meal id; a result that cannot be read
            // as a number becomes -1, which also gives false.
            string sql = string.Format("select count(id) from [{0}dinnersale] where [dinnerid]=@dinnerid", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={DbHelper.MakeInParam("@dinnerid",DbType.Boolean,4,dinnerid)};
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parms), -1) > 0;
        }
        /// <summary>
        /// 判断此消费记录是否已作废
        /// </summary>
        public bool IsDinnerCancel(int id)
        {
            string sql = string.Format("select [iscancel] from [{0}dinnersale] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={DbHelper.MakeInParam("@id",DbType.Boolean,4,id)};
            object result = DbHelper.ExecuteScalar(CommandType.Text, sql, parms);
            // A missing row gives a null scalar and is reported as cancelled, so an unknown sale
            // id gets the same true answer as a cancelled one.
            return result == null || (bool)result;
        }
        #endregion

        #region 获取消费记录
        /// <summary>
        /// 获取消费记录
        /// </summary>
        public IDataReader GetDinnerSaleDr(string cardid, int iscancel, int dinnerid)
        {
            // parms stays null unless a card id is given, since that is the only parameterized
            // filter in this overload.
            DbParameter[] parms = null;
            string sql = string.Format("select * from [{0}dinnersale] where 1=1 ", BaseConfigs.GetTablePrefix);
            if (!string.IsNullOrEmpty(cardid))
            {
                sql += " and [cardid]=@cardid";
                parms = new DbParameter[] { DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar, 20, cardid) };
            }
            // iscancel is a three-way switch: 0 applies no filter, 1 keeps only sales not
            // cancelled, and any other value keeps only cancelled ones. The bool is formatted as
            // True or False, which Access SQL reads as boolean literals.
            if (iscancel != 0)
            {
                sql += string.Format(" and [iscancel]={0} ", iscancel == 1 ? false : true);
            }
            if (dinnerid != 0)
            {
                // A dinnerid of 0 means any meal; the int is inlined directly into the text.
                sql += string.Format(" and [dinnerid]={0}", dinnerid);
            }
            // Newest sales come first, with id breaking ties among equal add times.
            sql += string.Format(" order by [addtime] desc,[id] desc");
            return DbHelper.ExecuteReader(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 获取消费记录
        /// </summary>
        public IDataReader GetDinnerSaleDr(DateTime startdate, DateTime enddate, string cardid, int iscancel, int dinnerid)
        {
            // The two dates are always parameters and come first, matching the order of @startdate
            // and @enddate in the statement; a card id, when given, is appended after them to line
            // up with the later @cardid placeholder.
            DbParameter[] parms ={
				DbHelper.MakeInParam("@startdate",DbType.Decimal,8,startdate),
				DbHelper.MakeInParam("@enddate",DbType.Decimal,8,enddate)
			};
            // addtime must fall in [startdate, enddate), so rows stamped exactly at enddate are
            // excluded.
            string sql = string.Format("select * from [{0}dinnersale] where 1=1 and [addtime]>=@startdate and [addtime]<@enddate ", BaseConfigs.GetTablePrefix);
            if (!string.IsNullOrEmpty(cardid))
            {
                sql += " and [cardid]=@cardid";
                List<DbParameter> list = new List<DbParameter>(parms);
                list.Add(DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar, 20, cardid));
                parms = list.ToArray();
            }
            if (iscancel != 0)
            {
                sql += string.Format(" and [iscancel]={0} ", iscancel == 1 ? false : true);
            }
            if (dinnerid != 0)
            {
                sql += string.Format(" and [dinnerid]={0}", dinnerid);
            }
            // Unlike the overload without dates, rows here run from the oldest add time, with only
            // id sorted descending.
            sql += string.Format(" order by [addtime],[id] desc");
            return DbHelper.ExecuteReader(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 根据ID获取消费记录
        /// </summary>
        public DinnerSaleInfo GetDinnerSaleInfo(int id)
        {
            // Stays null when no row has the id; if more than one row matched, the last row read
            // would win.
            DinnerSaleInfo info = null;
            string sql = string.Format("select * from [{0}dinnersale] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={DbHelper.MakeInParam("@id",DbType.Boolean,4,id)};
            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                while (dr.Read())
                {
                    info = new DinnerSaleInfo();
                    // int.Parse throws if the id text is not a number, while the Utils conversions
                    // below are given 0 as a fallback.
                    info.Id = int.Parse(dr["id"].ToString());
                    info.DinnerId = Utils.StrToInt(dr["dinnerid"].ToString(), 0);
                    info.CardId = dr["cardid"].ToString();
                    info.EndTime = Convert.ToDateTime(dr["endtime"].ToString());
                    info.AddTime = Convert.ToDateTime(dr["addtime"].ToString());
                    info.RealPay = Utils.StrToDecimal(dr["realpay"].ToString(), 0);
                    info.PayMark = Utils.StrToInt(dr["paymark"].ToString(), 0);
                    // Convert.ToBoolean is given the raw column value rather than its text.
                    info.IsCancel = Convert.ToBoolean(dr["iscancel"]);
                    info.CancelPay = Utils.StrToDecimal(dr["cancelpay"].ToString(), 0);
                    info.CancelMark = Utils.StrToInt(dr["cancelmark"].ToString(), 0);
                    // canceltime is written only by CancelDinner, so uncancelled sales hold DBNull
                    // there; the check keeps Convert.ToDateTime off that value and leaves
                    // CancelTime at its default.
                    if (dr["canceltime"] != DBNull.Value)
                        info.CancelTime = Convert.ToDateTime(dr["canceltime"].ToString());
                }
                dr.Close();
            }
            return info;
        }
        #endregion

        #region 删除消费、作废消费
        /// <summary>
        /// 删除消费记录
        /// </summary>
        public void DeleteDinnerSale(int dinnersaleid)
        {
            // Removes the sale and every memberdinneritem row linked to it in one transaction, so
            // neither is left without the other; member totals are not adjusted here.
            string sql = string.Format("delete from [{0}dinnersale] where [id]=@id", BaseConfigs.GetTablePrefix);
            string delextrasql = string.Format("delete from [{0}memberdinneritem] where [dinnersaleid]=@id", BaseConfigs.GetTablePrefix);
            // One parameter array serves both statements because each has a single @id placeholder
            // bound to the sale id.
            DbParameter[] parm ={DbHelper.MakeInParam("@id",DbType.Boolean,4,dinnersaleid)};
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parm);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, delextrasql, parm);
                    trans.Commit();
                }
                catch (Exception ex)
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
        /// <summary>
        /// 作废消费
        /// </summary>
        public void CancelDinner(DinnerSaleInfo info, decimal owedmoney)
        {
            // Marks the sale cancelled with the Access literal Yes and stores the cancel payment,
            // cancel points and cancel time taken from info.
            string sql = string.Format("update [{0}dinnersale] set [iscancel]=Yes,[cancelpay]=@cancelpay,[cancelmark]=@cancelmark,[canceltime]=@canceltime where id=@id",
                    BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
				DbHelper.MakeInParam("@cancelpay",DbType.SByte,8,info.CancelPay),
				DbHelper.MakeInParam("@cancelmark",DbType.Boolean,4,info.CancelMark),
				DbHelper.MakeInParam("@canceltime",DbType.Decimal,8,info.CancelTime),
				DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id)};

            // Reverses the member totals: consumeprice drops by cancelpay plus owedmoney,
            // owedmoney by owedmoney, and mark by CancelMark. Example: cancelpay 80, owedmoney 20
            // and cancelmark 5 lower them by 100, 20 and 5, matching what CreateDinnerSale added
            // for the same amounts. consumetime and value are not changed here.
            string upsql = string.Format("update [{0}member] set [consumeprice]=[consumeprice]-@cancelpay-@owedmoney,[owedmoney]=[owedmoney]-@owedmoney,[mark]=[mark]-@mark where [cardid]=@cardid",
                        BaseConfigs.GetTablePrefix);
            DbParameter[] upparms ={
				DbHelper.MakeInParam("@cancelpay",DbType.SByte,8,info.CancelPay),
				DbHelper.MakeInParam("@owedmoney",DbType.SByte,8,owedmoney),
				DbHelper.MakeInParam("@mark",DbType.Boolean,4,info.CancelMark),
				DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,info.CardId)};

            // Only item rows tied to both this card and this sale are removed.
            string delextrasql = string.Format("delete from [{0}memberdinneritem] where [cardid]=@cardid and [dinnersaleid]=@dinnersaleid",BaseConfigs.GetTablePrefix);
            DbParameter[] delextraparms ={
				DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,info.CardId),
				DbHelper.MakeInParam("@dinnersaleid",DbType.Boolean,4,info.Id)};
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // All three statements share the transaction, so a failure in any of them
                    // rolls back the cancel flag, the member totals and the item deletion
                    // together.
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, upsql, upparms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, delextrasql, delextraparms);
                    trans.Commit();
                }
                catch (Exception ex)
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
        #endregion

        #endregion
        #region 消费项目管理
        /// <summary>
        /// 创建一个消费项目
        /// </summary>
        public void CreateConsumptionItemInfo(ConsumptionItemInfo info)
        {
            // isdel is stored as given; the list and lookup queries below treat isdel=1 as an item
            // that is still available.
            string sql = string.Format("insert into [{0}consumptionitem] ([consumptionname],[consumptionmoney],[isdel],[servicetypeid]) values (@consumptionname,@consumptionmoney,@isdel,@servicetypeid)", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
				DbHelper.MakeInParam("@consumptionname",(DbType)OleDbType.VarWChar,20,info.ConsumptionName),
				DbHelper.MakeInParam("@consumptionmoney",DbType.SByte,8,info.ConsumptionMoney),
				DbHelper.MakeInParam("@isdel",DbType.Boolean,4,info.IsDel),
                DbHelper.MakeInParam("@servicetypeid",DbType.Boolean,4,info.ServiceTypeId)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 更新消费项目信息
        /// </summary>
        public void UpdateConsumptionItemInfo(ConsumptionItemInfo info)
        {
            string sql = string.Format("update [{0}consumptionitem] set [consumptionname]=@consumptionname,[consumptionmoney]=@consumptionmoney,[isdel]=@isdel,[servicetypeid]=@servicetypeid where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
				DbHelper.MakeInParam("@consumptionname",(DbType)OleDbType.VarWChar,20,info.ConsumptionName),
				DbHelper.MakeInParam("@consumptionmoney",DbType.SByte,8,info.ConsumptionMoney),
				DbHelper.MakeInParam("@isdel",DbType.Boolean,4,info.IsDel),
				DbHelper.MakeInParam("@servicetypeid",DbType.Boolean,4,info.ServiceTypeId),
				DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 根据项目名称删除消费项目
        /// </summary>
        public int DeleteConsumptionItemInfo(string consumptionname)
        {
            // Soft-deletes by name. It returns 1 after setting isdel to 0 on every item with that
            // name. It returns 0 and changes nothing when a transaction with isdel=0 still uses
            // one of those items.
            int result = 0;
            DbParameter[] parms ={
			    DbHelper.MakeInParam("@consumptionname",(DbType)OleDbType.VarWChar,20,consumptionname)
			};
            string sql = string.Empty;
            // The subquery matches all consumption item ids carrying the name, so items sharing a
            // name are checked and hidden together.
            sql = string.Format("select count(*) from {0}transaction where isdel=0 and item in(SELECT [id] from {0}consumptionitem where [consumptionname]=@consumptionname)",
                BaseConfigs.GetTablePrefix);
            if (Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parms), 0) == 0)
            {
                // Setting isdel to 0 removes the item from every query below that filters on
                // isdel=1, but the row itself stays in the table.
                string _sql = string.Format("update [{0}consumptionitem] set [isdel]=0 where [consumptionname]=@consumptionname",
                    BaseConfigs.GetTablePrefix);
                DbParameter[] upparms ={
                    DbHelper.MakeInParam("@consumptionname",(DbType)OleDbType.VarWChar,20,consumptionname)
                };
                DbHelper.ExecuteNonQuery(CommandType.Text, _sql, upparms);
                result = 1;
            }
            return result;
        }
        /// <summary>
        /// 根据项目名称查找消费项目
        /// </summary>
        public ConsumptionItemInfo GetConsumptionItemInfo(string consumptionname)
        {
            ConsumptionItemInfo info = null;
            // Only available items (isdel=1) are found by name; if several share the name, the
            // last row read is returned, and null when none match.
            string sql = string.Format("select * from [{0}consumptionitem] where [consumptionname]=@consumptionname and [isdel]=1 ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
            DbHelper.MakeInParam("@consumptionname",(DbType)OleDbType.VarChar,50,consumptionname)
			};
            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                while (dr.Read())
                {
                    info = new ConsumptionItemInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.ConsumptionName = dr["consumptionname"].ToString();
                    // A DBNull money column becomes "" through ToString, so it is read as 0
                    // instead of going through Convert.ToDecimal.
                    if (dr["consumptionmoney"].ToString() != "")
                    {
                        info.ConsumptionMoney = Convert.ToDecimal(dr["consumptionmoney"]);
                    }
                    else
                    {
                        info.ConsumptionMoney = 0;
                    }
                    // IsDel and ServiceTypeId fall back to 0 when their text is not a number.
                    info.IsDel = Utils.StrToInt(dr["isdel"].ToString(), 0);
                    info.ServiceTypeId = Utils.StrToInt(dr["servicetypeid"].ToString(), 0);
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 根据ID查找消费项目
        /// </summary>
        public ConsumptionItemInfo GetConsumptionItemInfo(int id)
        {
            ConsumptionItemInfo info = null;
            // Lookup by id has no isdel filter, so it also returns items already soft-deleted by
            // DeleteConsumptionItemInfo.
            string sql = string.Format("select * from [{0}consumptionitem] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={DbHelper.MakeInParam("@id",DbType.Boolean,4,id)};
            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                while (dr.Read())
                {
                    info = new ConsumptionItemInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.ConsumptionName = dr["consumptionname"].ToString();
                    if (dr["consumptionmoney"].ToString() != "")
                    {
                        info.ConsumptionMoney = Convert.ToDecimal(dr["consumptionmoney"]);
                    }
                    else
                    {
                        info.ConsumptionMoney = 0;
                    }
                    info.IsDel = Utils.StrToInt(dr["isdel"].ToString(), 0);
                    info.ServiceTypeId = Utils.StrToInt(dr["servicetypeid"].ToString(), 0);
                }
                dr.Close();
            }
            return info;
        }

        /// <summary>
        /// 取得消费项目列表
        /// </summary>
        public IDataReader GetConsumptionItemDr()
        {
            string sql = string.Format("select * from [{0}consumptionitem] where [isdel]=1 ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }
        /// <summary>
        /// 判断有无可用的消费项目
        /// </summary>
        public int IsExistConsumptionItem()
        {
            // Returns the number of available items rather than a flag; 0 means none.
            string sql = string.Format("select count(0) from [{0}consumptionitem] where [isdel]=1 ", BaseConfigs.GetTablePrefix);
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql), 0);
        }

        /// 取得消费项目
        public DataSet GetConsumptionItemDs(string consumptionname)
        {
            DbParameter[] parms = null;
            string sql = string.Format("select * from [{0}consumptionitem] where isdel=1", BaseConfigs.GetTablePrefix);
            if (!string.IsNullOrEmpty(consumptionname))
            {
                sql += " and [consumptionname] like @consumptionname ";
                // The name is wrapped in % wildcards, so it matches anywhere inside
                // consumptionname, and the match text stays a parameter.
                parms = new DbParameter[] { DbHelper.MakeInParam("@consumptionname", (DbType)OleDbType.VarWChar, 50, "%" + consumptionname + "%") };
            }
            sql += string.Format("  order by [consumptionname] asc");
            return DbHelper.ExecuteDataset(CommandType.Text, sql, parms);
        }
        public DataSet GetConsumptionItemDsByTypeId(int servicetypeid)
        {
            string sql = string.Format("select * from [{0}consumptionitem] where [isdel]=1", BaseConfigs.GetTablePrefix);
            // A service type of 0 or less leaves the type filter off and returns every available
            // item; the type id is an int inlined into the text.
            if (servicetypeid > 0)
            {
                sql += string.Format(" and [servicetypeid] ={0} ", servicetypeid);
            }
            return DbHelper.ExecuteDataset(CommandType.Text, sql, null);
        }
        #endregion

        #region 基础资料分类管理

        /// <summary>
		/// 增加一个分类信息
		/// </summary>
		/// <param name="info">分类类型的实体类对象</param>
		public int CreateBaseSort(BaseSortInfo info)
        {
            // The array follows the order of the placeholders in the insert statement below.
            DbParameter[] parms ={
				DbHelper.MakeInParam("@sortname",(DbType)OleDbType.VarWChar,50,info.SortName),
				DbHelper.MakeInParam("@parentid",DbType.Boolean,4,info.ParentId),
				DbHelper.MakeInParam("@sorttype",(DbType)OleDbType.VarWChar,32,info.SortType),
				DbHelper.MakeInParam("@settingtype",DbType.Boolean,4,info.SettingType)
			};
            string sql = "insert into [" + BaseConfigs.GetTablePrefix + "basesort] ([sortname],[parentid],[sorttype],[settingtype]) values(@sortname,@parentid,@sorttype,@settingtype)";
            // Returns the value DbHelper.ExecuteNonQuery reports for the insert.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 更新一个分类信息
        /// </summary>
        /// <param name="info">分类类型的实体类对象</param>
        public int UpdateBaseSort(BaseSortInfo info)
        {
            DbParameter[] parms ={
				DbHelper.MakeInParam("@sortname",(DbType)OleDbType.VarWChar,50,info.SortName),
				DbHelper.MakeInParam("@parentid",DbType.Boolean,4,info.ParentId),
				DbHelper.MakeInParam("@sorttype",(DbType)OleDbType.VarWChar,32,info.SortType),
				DbHelper.MakeInParam("@settingtype",DbType.Boolean,4,info.SettingType),
				DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id)
			};
            string sql = "update [" + BaseConfigs.GetTablePrefix + "basesort] set [sortname]=@sortname,[parentid]=@parentid,[sorttype]=@sorttype,[settingtype]=@settingtype where id=@id";
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 通过ID删除一个分类信息
        /// </summary>
        /// <param name="id">分类编号</param>
        public int DeleteBaseSort(int id)
        {
            // id is an int, so concatenation puts only a number into the delete.
            string sql = "delete from [" + BaseConfigs.GetTablePrefix + "basesort] where id=" + id;
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        /// <summary>
        /// 读取所有的分类数据（不包括品牌）
        /// </summary>
        public DataTable GetAllSortExceptUnit()
        {
            // Returns rows whose parentid differs from the id of the row with sorttype 'Unit'.
            // Rows with a null parentid fail the <> comparison and are left out. If no 'Unit' row
            // exists, the subquery yields null and no rows come back.
            string sql = "select * from crm_basesort where parentid <> (select id from crm_basesort where sorttype='Unit')";
            return DbHelper.ExecuteDataset(CommandType.Text, sql).Tables[0];
        }
        /// <summary>
        /// 读取所有的品牌
        /// </summary>
        public DataTable GetAllUnit()
        {
            // For non-null parents this is the complement of GetAllSortExceptUnit: only direct
            // children of the 'Unit' row are returned.
            string sql = "select * from crm_basesort where parentid =(select id from crm_basesort where sorttype='Unit')";
            return DbHelper.ExecuteDataset(CommandType.Text, sql).Tables[0];
        }
        /// <summary>
        /// 根据分类编号查出分类名称
        /// </summary>
        /// <param name="id">分类编号</param>
        public string GetSortNameById(int id)
        {
            string sql = "select [sortname] from crm_basesort where id=" + id;
            return DbHelper.ExecuteScalarToStr(CommandType.Text, sql);
        }
        /// <summary>
        /// 按分类名称查分类编号
        /// </summary>
        /// <param name="sortname">分类名称</param>
        public int GetIdBySortName(string sortname)
        {
            string sql = "select [id] from crm_basesort where sortname=@sortname";
            DbParameter[] parms ={DbHelper.MakeInParam("@sortname",(DbType)OleDbType.VarWChar,50,sortname)};
            // Yields 0 through the fallback when no sort has the name; if several share it, the
            // scalar comes from the first row returned.
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parms), 0);
        }
        #endregion

    }
}
