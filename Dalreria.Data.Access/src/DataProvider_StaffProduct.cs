/*
 * Runs parameterized SQL through DbHelper to serve sales rankings, staff records and staff
 * performance, reminder settings, card packages and product stock. Most tables are named with the
 * configured prefix, while crm_ and kc_ tables are named directly. Reads return open IDataReader
 * objects, DataSets, or scalars converted by Utils with 0 as the fallback. The three staff writes
 * and the product-and-stock delete open their own OleDbConnection and transaction, roll back and
 * rethrow on failure, and close the connection in finally. Parameters are listed in the order
 * their placeholders appear in the SQL, which matters when the provider binds by position, as OLE
 * DB does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using Dalreria.Common;
using Dalreria.Config;
using Dalreria.Entity;
namespace Dalreria.Data.Access
{
    public partial class DataProvider : IDataProvider 
    {
        /// <summary>
        /// 统计单位成交排行榜TOP10
        /// </summary>
        public IDataReader GetTop10Client(string startdate, string enddate)
        {
            // The range is half-open (>= start, < end): with start on the first of a month and end
            // on the first of the next, each transaction of that month counts once.
            // Convert.ToDateTime throws on text it cannot parse, before any query runs.
            DbParameter[] cmdParms = new DbParameter[] { 
            DbHelper.MakeInParam("@enddate", (DbType)OleDbType.Date, 8, Convert.ToDateTime(enddate)),
            DbHelper.MakeInParam("@startdate", (DbType)OleDbType.Date, 8,  Convert.ToDateTime(startdate))
            };
            //结果集
            string sql = "select top 10 clientid, sum(money) as summoney from crm_transaction where clientid in (select id from crm_clientfields) and isdel=0 and transactiondate<@enddate and transactiondate>=@startdate group by clientid order by sum(money) desc";
            // Only clients whose id appears in crm_clientfields count. Each client's non-deleted
            // (isdel=0) amounts are summed, and the reader yields clientid and summoney, ten
            // largest totals first. The caller reads and closes it.
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }
        /// <summary>
        /// 统计项目成交排行榜TOP10
        /// </summary>
        public IDataReader GetTop10Item(string startdate, string enddate)
        {
            // Uses the same half-open range as GetTop10Client, but all non-deleted transactions
            // count, with no client check.
            DbParameter[] cmdParms = new DbParameter[] { 
            DbHelper.MakeInParam("@enddate", (DbType)OleDbType.Date, 8, Convert.ToDateTime(enddate)),
            DbHelper.MakeInParam("@startdate", (DbType)OleDbType.Date, 8,  Convert.ToDateTime(startdate))
            };
            //结果集
            string sql = "select top 10 parentid,item, sum(money) as summoney from crm_transaction where isdel=0 and transactiondate<@enddate and transactiondate>=@startdate group by parentid,item order by sum(money) desc";
            // Rows are grouped by the pair parentid and item, so the same item under two parents
            // ranks as two entries. Columns are parentid, item and summoney.
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }
        /// <summary>
        /// 单位来源统计排行榜
        /// </summary>
        public IDataReader GetTop10ClientSource(string startdate, string enddate)
        {
            // The end date comes first, matching where its placeholder appears in the SQL below.
            DbParameter[] cmdParms = new DbParameter[] { 
            DbHelper.MakeInParam("@enddate", (DbType)OleDbType.Date, 8, Convert.ToDateTime(enddate)),
            DbHelper.MakeInParam("@startdate", (DbType)OleDbType.Date, 8,  Convert.ToDateTime(startdate))
            };
            //结果集
            string sql = "select top 10 clientsource, count(clientsource) as countsource,sum(money) as moneys  from (  select clientid,t.money,clientsource from crm_transaction t left join crm_client c on  t.clientid=c.id where t.isdel=0 and t.clientid in (select id from crm_client) and transactiondate<@enddate and transactiondate>=@startdate ) group by clientsource order by count(clientsource) desc";
            // The inner query joins each in-range, non-deleted transaction to its crm_client row
            // to pick up clientsource. The outer query counts transactions, not distinct clients,
            // per source and sums their money, so one client with five transactions adds 5 to its
            // source's countsource. Ranking is by that count, not by money.
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }

        /// <summary>
        /// 统计客户类型成交
        /// </summary>
        public IDataReader GetTop10ClientGroup(string startdate, string enddate)
        {
            // Same half-open date range as the other rankings.
            DbParameter[] cmdParms = new DbParameter[] { 
            DbHelper.MakeInParam("@enddate", (DbType)OleDbType.Date, 8, Convert.ToDateTime(enddate)),
            DbHelper.MakeInParam("@startdate", (DbType)OleDbType.Date, 8,  Convert.ToDateTime(startdate))
            };
            //结果集
            string sql = "select top 10 clientgroup,sum(money) as summoney from (  select clientid,money,clientgroup from crm_transaction t left join crm_clientfields c on  t.clientid=c.id where isdel=0 and t.clientid in (select id from crm_clientfields) and isdel=0 and transactiondate<@enddate and transactiondate>=@startdate ) group by clientgroup order by sum(money) desc";
            // Like the source ranking, but joined to crm_clientfields for clientgroup and ranked
            // by summed money. Transactions whose client is absent from crm_clientfields are
            // excluded by the IN test.
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }
        #region 员工管理

        #region 创建员工
        /// <summary>
        /// 创建员工
        /// </summary>
        public void CreateStaff(string name,int departmentid)
        {
            // The table name comes from the configured prefix. Name and department are parameters,
            // the name declared up to 50 wide characters.
            string sql = "insert into [" + BaseConfigs.GetTablePrefix + "staff] (name,departmentid) values (@name,@departmentid)";
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,name),
            DbHelper.MakeInParam("@departmentid",(DbType)OleDbType.Integer,4,departmentid)};

            // A dedicated connection is opened and a transaction begun on it. Any exception rolls
            // back and is rethrown, and finally closes the connection on both paths.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, sql, cmdParms);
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

        #region 修改员工
        /// <summary>
        /// 修改员工
        /// </summary>
        public void UpdateStaff(int id, string name, int departmentid)
        { 
            // Parameters follow placeholder order: name, departmentid, id. An unknown id updates
            // nothing and raises no error.
            string sql = "update [" + BaseConfigs.GetTablePrefix + "staff] set name=@name,departmentid=@departmentid where id=@id ";
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,name),
            DbHelper.MakeInParam("@departmentid",(DbType)OleDbType.Integer,4,departmentid),
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, sql, cmdParms);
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

        #region 删除员工
        /// <summary>
        /// 删除员工
        /// </summary>
        public void DeleteStaff(int id)
        {
            // Staff row removal; it runs second, after the transactions have been reassigned.
            string sql = "delete from [" + BaseConfigs.GetTablePrefix + "staff] where id=@id ";
            string sql2 = "update crm_transaction set staffid=0 where staffid=@id";//交易表中对应的员工字段设为0，即默认主管

            // One array serves both statements, since each has a single @id placeholder.
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};

            // The reassignment and the delete share this connection's transaction.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // Transactions are moved to staffid 0 before the staff row goes, and both
                    // statements run on one transaction. Either both changes commit or neither
                    // does, so no transaction is left pointing at a removed staff id.
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, cmdParms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql, cmdParms);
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

        #region 获取员工名称
        /// <summary>
        /// 获取员工名称
        /// </summary>
        public string GetStaffName(int id)
        {
            // Looks up the single name column for the given id.
            string sql = "select name from [" + BaseConfigs.GetTablePrefix + "staff] where id=@id";
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
            // The scalar is returned as text.
            return DbHelper.ExecuteScalarToStr(CommandType.Text, sql, cmdParms);
        }
        #endregion

        #region 获取员工信息
        /// <summary>
        /// 获取员工信息
        /// </summary>
        public IDataReader GetStaffList()
        {
            // All staff, newest createdate first.
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "staff] order by createdate desc ";
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }
        #endregion

        #region GetStaffList
        /// <summary>
        /// GetStaffList
        /// </summary>
        public IDataReader GetStaffList(int id)
        {
            // Staff rows with the given id.
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "staff] where id=@id";
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }
        #endregion

        #region GetStaffList
        /// <summary>
        /// GetStaffList
        /// </summary>
        public IDataReader GetStaffList_d(int departmentid)
        {
            // Staff rows of one department. The single parameter carries the department id.
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "staff] where departmentid=@departmentid";
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,departmentid)};
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }
        #endregion

        #region 获取员工业绩列表

        /// <summary>
        /// 获取员工业绩列表
        /// </summary>
        /// <param name="staffid">员工</param>
        /// <param name="type">类型：1-交易 2-卡务 3-营业额  默认0全部</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        public IDataReader GetStaffTransList(int staffid, int type,string startdate,string enddate)
        {
            // Base query: the staff member's non-deleted transactions. The filters below are
            // appended to it.
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "transaction] where staffid=@staffid and [isdel]=0 ";
            // Type 1 keeps transactions whose id is not listed as a transactionid in numbercard,
            // and type 2 keeps only those that are. Any other type, 0 and 3 included, adds no
            // filter here.
            if (type == 1)
            {
                sql = sql + " and id not in(select transactionid from [" + BaseConfigs.GetTablePrefix + "numbercard])";//非卡务 - 未包含在卡务消费中的交易使用情况
            }
            if (type == 2)
            {
                sql = sql + " and id in(select transactionid from [" + BaseConfigs.GetTablePrefix + "numbercard])";//卡务 
            }
            // A date clause is added only for a non-empty string. The end bound is inclusive (<=),
            // unlike the half-open ranges of the Top10 queries.
            if (!string.IsNullOrEmpty(startdate))
            {
                sql += " and transactiondate>=@startdate ";
            }
            if (!string.IsNullOrEmpty(enddate))
            {
                sql += " and transactiondate<=@enddate ";
            }

            // MakeStaffTransParms applies the same non-empty tests, so the parameters match the
            // clauses added above. With only an end date, the SQL has one date clause and the
            // parameters are staffid, then enddate.
            DbParameter[] cmdParms = MakeStaffTransParms(staffid, startdate, enddate);
            return DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms);
        }
        #endregion

        #region 获取员工业绩

        /// <summary>
        /// 获取员工业绩列表
        /// </summary>
        /// <param name="staffid">员工</param>
        /// <param name="type">类型：1-交易 2-卡务 3-营业额  默认0全部</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        public int GetStaffTransCount(int staffid, int type, string startdate, string enddate)
        {
            // Same filters as GetStaffTransList, but the query returns a count of ids.
            string sql = "select count(id) from [" + BaseConfigs.GetTablePrefix + "transaction] where staffid=@staffid and [isdel]=0 ";
            if (type == 1)
            {
                sql = sql + " and id not in(select transactionid from [" + BaseConfigs.GetTablePrefix + "numbercard])";//非卡务 - 未包含在卡务消费中的交易使用情况
            }
            if (type == 2)
            {
                sql = sql + " and id in(select transactionid from [" + BaseConfigs.GetTablePrefix + "numbercard])";//卡务 
            }
            // Type 3 replaces the whole statement with a money sum, dropping any numbercard
            // filter. The date clauses below still apply.
            if (type == 3)
            {
                sql = "select sum(money) from [" + BaseConfigs.GetTablePrefix + "transaction] where staffid=@staffid and [isdel]=0 ";
            }
            if (!string.IsNullOrEmpty(startdate))
            {
                sql += " and transactiondate>=@startdate ";
            }
            if (!string.IsNullOrEmpty(enddate))
            {
                sql += " and transactiondate<=@enddate ";
            }

            DbParameter[] cmdParms = MakeStaffTransParms(staffid, startdate, enddate);
            // Utils.StrToInt turns the scalar text into an int, with 0 as the fallback.
            return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, sql, cmdParms),0);
        }

        /// <summary>
        /// 获取员工业绩列表
        /// </summary>
        /// <param name="staffid">员工</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">结束时间</param>
        public decimal GetStaffTransMoney(int staffid, string startdate, string enddate)
        {
            // Sums money over the staff member's non-deleted transactions, with the same optional
            // inclusive date bounds.
            string sql = "select sum(money) from [" + BaseConfigs.GetTablePrefix + "transaction] where staffid=@staffid and [isdel]=0 ";
            if (!string.IsNullOrEmpty(startdate))
            {
                sql += " and transactiondate>=@startdate ";
            }
            if (!string.IsNullOrEmpty(enddate))
            {
                sql += " and transactiondate<=@enddate ";
            }

            DbParameter[] cmdParms = MakeStaffTransParms(staffid, startdate, enddate);
            // The text result is parsed to decimal, with 0 as the fallback.
            return Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text, sql, cmdParms), 0);
        }

        /// <summary>
        /// Builds the staff-transaction parameters: staffid first, then startdate and enddate only
        /// when their strings are non-empty, in the order the callers append the date clauses.
        /// Non-empty text that is not a date makes Convert.ToDateTime throw.
        /// </summary>
        private static DbParameter[] MakeStaffTransParms(int staffid, string startdate, string enddate)
        {
            List<DbParameter> parms = new List<DbParameter>();
            parms.Add(DbHelper.MakeInParam("@staffid",(DbType)OleDbType.Integer,4,staffid));
            if (!string.IsNullOrEmpty(startdate))
                parms.Add(DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,Convert.ToDateTime(startdate)));
            if (!string.IsNullOrEmpty(enddate))
                parms.Add(DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,Convert.ToDateTime(enddate)));
            return parms.ToArray();
        }
        #endregion


        #endregion


        #region 提醒设置
        /// <summary>
        /// 修改提醒设置
        /// </summary>
        public void UpdateEventWarn(EventWarnInfo info)
        {
            // eventid selects the row, and first, second and third overwrite its three integer
            // settings.
            DbParameter[] cmdParms = new DbParameter[] {
			DbHelper.MakeInParam("@first",(DbType)OleDbType.Integer,4,info.First),
			DbHelper.MakeInParam("@second",(DbType)OleDbType.Integer,4,info.Second),
			DbHelper.MakeInParam("@third",(DbType)OleDbType.Integer,4,info.Third),
            DbHelper.MakeInParam("@eventid",(DbType)OleDbType.Integer,4,info.EventId)
            };
            // Only an existing row is changed; no row is created for an unknown eventid.
            string sql = "update [" + BaseConfigs.GetTablePrefix + "eventwarn] set [first]=@first,[second]=@second,[third]=@third where [eventid]=@eventid";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, cmdParms);
        }

        /// <summary>
        /// 获取提醒设置
        /// </summary>
        public DataSet GetEventWarn()
        {
            // The whole eventwarn table, returned as a DataSet.
            return DbHelper.ExecuteDataset("SELECT * from [" + BaseConfigs.GetTablePrefix + "eventwarn]");
        }
        #endregion


        #region 套餐项目
        /// <summary>
        /// 创建卡务套餐
        /// </summary>
        public void CreateTimesCardItemInfo(TimesCardItemInfo info)
        {
            // The new package row takes isdel and count from info as given. The reads in this
            // region treat isdel=1 as active.
            string strSqlCmd = string.Format("insert into [{0}timescarditem] ([timescardname],[timescardmoney],[isdel],[count]) values (@timescardname,@timescardmoney,@isdel,@count)", BaseConfigs.GetTablePrefix);
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@timescardname",(DbType)OleDbType.VarWChar,20,info.TimesCardName),
            DbHelper.MakeInParam("@timescardmoney",(DbType)OleDbType.Decimal,8,info.TimesCardMoney),
            DbHelper.MakeInParam("@isdel",(DbType)OleDbType.Integer,4,info.IsDel),
            DbHelper.MakeInParam("@count",(DbType)OleDbType.Integer,4,info.Count)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd, cmdParms);
        }

        /// <summary>
        /// 修改卡务套餐
        /// </summary>
        public void UpdateTimesCardItemInfo(TimesCardItemInfo info)
        {
            // Overwrites every column of the row whose id is info.Id.
            string strSqlCmd = string.Format("update [{0}timescarditem] set [timescardname]=@timescardname,[timescardmoney]=@timescardmoney,[isdel]=@isdel,[count]=@count where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@timescardname",(DbType)OleDbType.VarWChar,20,info.TimesCardName),
            DbHelper.MakeInParam("@timescardmoney",(DbType)OleDbType.Decimal,8,info.TimesCardMoney),
            DbHelper.MakeInParam("@isdel",(DbType)OleDbType.Integer,4,info.IsDel),
            DbHelper.MakeInParam("@count",(DbType)OleDbType.Integer,4,info.Count),
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,info.Id)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd, cmdParms);
        }

        /// <summary>
        /// 删除卡务套餐
        /// </summary>
        public int DeleteTimesCardItemInfo(string timescardname)
        {
            // sln stays 0 unless the package is removed, so 0 means the delete was refused.
            int sln = 0;
            DbParameter[] cmdParms = new DbParameter[] { 
            DbHelper.MakeInParam("@timescardname",(DbType)OleDbType.VarWChar,20,timescardname)
            };
            //先判断是否存在相关联的卡号信息
            string sqlcmd = string.Empty;
            // Counts numbercard rows whose numbercarditem is the id of any package with this name.
            // If any exist, the package is left untouched and 0 is returned.
            sqlcmd = string.Format("select count(*) from {0}numbercard where numbercarditem in(SELECT [id] from {0}timescarditem where [timescardname]=@timescardname)", BaseConfigs.GetTablePrefix);
            if (Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlcmd, cmdParms), 0) == 0)
            {
                //删除套餐信息
                string sql = string.Format("update [{0}timescarditem] set [isdel]=0 where [timescardname]=@timescardname", BaseConfigs.GetTablePrefix);
                // A fresh parameter array is built for the update instead of reusing cmdParms.
                DbParameter[] delParms = new DbParameter[] { 
                DbHelper.MakeInParam("@timescardname",(DbType)OleDbType.VarWChar,20,timescardname)
                };
                // The removal is soft: isdel becomes 0, which hides the package from every read
                // here that filters on isdel=1. All packages sharing the name are affected.
                DbHelper.ExecuteNonQuery(CommandType.Text, sql, delParms);
                sln = 1;
            }
            return sln;
        }

        /// <summary>
        /// 获取+卡务套餐信息
        /// </summary>
        public TimesCardItemInfo GetTimesCardItemInfo(string timescardname)
        {
            // Stays null when no active package has the name.
            TimesCardItemInfo list = null;
            string sql = string.Format("select * from [{0}timescarditem] where [timescardname]=@timescardname and [isdel]=1 ", BaseConfigs.GetTablePrefix);
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@timescardname",(DbType)OleDbType.VarChar,50,timescardname)
            };
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms))
            {
                // Each matching row overwrites list, so with duplicate names the last row returned
                // wins.
                while (rdr.Read())
                {
                    list = new TimesCardItemInfo();
                    // int.Parse throws if the id text is not an integer.
                    list.Id = int.Parse(rdr["id"].ToString());
                    list.TimesCardName = rdr["timescardname"].ToString();
                    // A null column reads as empty text, so the empty test maps a missing amount
                    // to 0 instead of passing it to Convert.ToDecimal.
                    if (rdr["timescardmoney"].ToString() != "")
                    {
                        list.TimesCardMoney = Convert.ToDecimal(rdr["timescardmoney"].ToString());
                    }
                    else
                    {
                        list.TimesCardMoney = 0;
                    }
                    list.IsDel = Utils.StrToInt(rdr["isdel"].ToString(), 0);
                    list.Count = Utils.StrToInt(rdr["count"].ToString(), 0);

                }
                rdr.Close();
            }
            return list;
        }

        /// <summary>
        /// 获取+卡务套餐信息
        /// </summary>
        public TimesCardItemInfo GetTimesCardItemInfo(int id)
        {
            // There is no isdel filter here, so a soft-deleted package is still found by id.
            TimesCardItemInfo list = null;
            string sql = string.Format("select * from [{0}timescarditem] where [id]=@id ", BaseConfigs.GetTablePrefix);

            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
            };
            using (IDataReader rdr = DbHelper.ExecuteReader(CommandType.Text, sql, cmdParms))
            {
                while (rdr.Read())
                {
                    // The row-to-object mapping matches the by-name overload.
                    list = new TimesCardItemInfo();
                    list.Id = int.Parse(rdr["id"].ToString());
                    list.TimesCardName = rdr["timescardname"].ToString();
                    if (rdr["timescardmoney"].ToString() != "")
                    {
                        list.TimesCardMoney = Convert.ToDecimal(rdr["timescardmoney"].ToString());
                    }
                    else
                    {
                        list.TimesCardMoney = 0;
                    }
                    list.IsDel = Utils.StrToInt(rdr["isdel"].ToString(), 0);
                    list.Count = Utils.StrToInt(rdr["count"].ToString(), 0);
                }
                rdr.Close();
            }
            return list;
        }

        /// <summary>
        /// 获取卡务套餐数据字典
        /// </summary>
        public IDataReader GetTimesCardItemDr()
        {
            // Active packages only, as an open reader that the caller closes.
            string strSqlCmd = string.Format("select * from [{0}timescarditem] where [isdel]=1 ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, strSqlCmd);
        }

        /// <summary>
        /// 获取卡务套餐数据库结果集
        /// </summary>
        public DataSet GetTimesCardItemDs()
        {
            string strSqlCmd = string.Format("select * from [{0}timescarditem] where [isdel]=1", BaseConfigs.GetTablePrefix);
            // Same active-package query, loaded into a DataSet.
            return DbHelper.ExecuteDataset(CommandType.Text, strSqlCmd);
        }

        /// <summary>
        /// 判断是否存在卡务套餐
        /// </summary>
        public int IsExistTimesCardItem()
        {
            // Returns the number of active packages, so any positive value means at least one
            // exists.
            string strSqlCmd = string.Format("select count(0) from [{0}timescarditem] where [isdel]=1 ", BaseConfigs.GetTablePrefix);
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, strSqlCmd), 0);
        }

        #endregion

        #region 产品管理

        #region 创建产品信息
        /// <summary>
        /// 创建产品信息
        /// </summary>
        public void KC_CreateProduct(KCProductInfo info)
        {
            // Parameters follow the column order of the insert. Stock totals come from info here
            // and are recomputed later by KC_RefreshProduct.
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@code",(DbType)OleDbType.VarWChar,16,info.Code),
            DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,info.Name),
            DbHelper.MakeInParam("@unit",(DbType)OleDbType.Integer,4,info.Unit),
            DbHelper.MakeInParam("@address",(DbType)OleDbType.Integer,4,info.Address),
            DbHelper.MakeInParam("@type",(DbType)OleDbType.Integer,4,info.Type),
            DbHelper.MakeInParam("@retailprice",(DbType)OleDbType.Decimal,8,info.RetailPrice),
            DbHelper.MakeInParam("@model",(DbType)OleDbType.VarWChar,32,info.Model),
            DbHelper.MakeInParam("@sumcount",(DbType)OleDbType.Integer,4,info.SumCount),
            DbHelper.MakeInParam("@outcount",(DbType)OleDbType.Integer,4,info.OutCount),
            DbHelper.MakeInParam("@avgprice",(DbType)OleDbType.Decimal,8,info.AvgPrice)};
            string strSqlCmd = "insert into [kc_product] ([code],[name],[unit],[address],[type],[retailprice],[model],[sumcount],[outcount],[avgprice]) ";
            strSqlCmd += " values(@code,@name,@unit,@address,@type,@retailprice,@model,@sumcount,@outcount,@avgprice)";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd, cmdParms);
        }
        #endregion

        #region 编辑产品信息
        /// <summary>
        /// 编辑产品信息
        /// </summary>
        public void KC_UpdateProduct(KCProductInfo info)
        {
            // Only descriptive fields are written; sumcount, outcount and avgprice are left to
            // KC_RefreshProduct.
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@code",(DbType)OleDbType.VarWChar,16,info.Code),
            DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,info.Name),
            DbHelper.MakeInParam("@unit",(DbType)OleDbType.Integer,4,info.Unit),
            DbHelper.MakeInParam("@address",(DbType)OleDbType.Integer,4,info.Address),
            DbHelper.MakeInParam("@type",(DbType)OleDbType.Integer,4,info.Type),
            DbHelper.MakeInParam("@model",(DbType)OleDbType.VarWChar,32,info.Model),
            DbHelper.MakeInParam("@retailprice",(DbType)OleDbType.Decimal,8,info.RetailPrice),
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,info.ID)};
            string strSqlCmd = "update [kc_product] set [code]=@code,[name]=@name,[unit]=@unit,[address]=@address,[type]=@type,[model]=@model,[retailprice]=@retailprice where id=@id ";
            DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd, cmdParms);
        }
        #endregion

        #region 刷新
        /// <summary>
        /// 刷新
        /// </summary>
        public void KC_RefreshProduct(int id)
        {
            // One @id array is shared by the three read queries below.
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
            //取得该ID的总入库
            string strSqlCmd1 = "select sum(incount) from kc_stock where product=@id ";
            //取出该ID的总出库
            string strSqlCmd2 = "select sum(outcount) from kc_outstock where product=@id ";
            //取得该ID的平均产品出价
            string strSqlCmd3 = "select (sum(inprice*incount)+sum(spending))/sum(incount) from kc_stock where product=@id ";
            // Totals are read as text with a fallback of 0, so a product with no stock rows gets
            // sumcount 0.
            int sumcount = Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strSqlCmd1, cmdParms), 0);//总入库
            int outcount = Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strSqlCmd2, cmdParms), 0);//总出库
            // nowcount is stock on hand: 100 received and 30 issued gives 70. That value is stored
            // in sumcount, while outcount stores 30.
            int nowcount = sumcount - outcount;
            //如果总入库大于0，则更新S
            if (sumcount > 0)
            {
                // The average cost spreads spending over received units: 10 units at 5 and 10 at
                // 7, with spending 20, gives (50 + 70 + 20) / 20 = 7. It runs only when sumcount >
                // 0, so its divisor is not zero.
                decimal avginprice = Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text, strSqlCmd3, cmdParms), 0);//平均价

                string strSqlCmd4 = "update kc_product set sumcount=@sumcount,avgprice=@avgprice,outcount=@outcount where id=@id ";
                cmdParms = new DbParameter[] {
                DbHelper.MakeInParam("@sumcount",(DbType)OleDbType.Integer,4,nowcount),
                DbHelper.MakeInParam("@avgprice",(DbType)OleDbType.Decimal,8,avginprice),
                DbHelper.MakeInParam("@outcount",(DbType)OleDbType.Integer,4,outcount),
                DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
                DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd4, cmdParms);
            }
            else
            {
                // With nothing received, avgprice keeps its old value and only the counts are
                // written.
                string strSqlCmd4 = "update kc_product set sumcount=@sumcount,outcount=@outcount where id=@id ";
                cmdParms = new DbParameter[] {
                DbHelper.MakeInParam("@sumcount",(DbType)OleDbType.Integer,4,nowcount),
                DbHelper.MakeInParam("@outcount",(DbType)OleDbType.Integer,4,outcount),
                DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
                DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd4, cmdParms);
            }
        }
        #endregion

        #region 删除商品
        /// <summary>
        /// 删除商品
        /// </summary>
        public int KC_DeleteProduct(int id)
        {
            // Removes the product row only; stock records remain. The return value is the affected
            // row count from ExecuteNonQuery.
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
            string strSqlCmd = "delete from [kc_product] where [id]=@id";
            return DbHelper.ExecuteNonQuery(CommandType.Text, strSqlCmd, cmdParms);
        }
        #endregion

        #region 删除产品及其出入库数据
        /// <summary>
        /// 删除产品及出入库数据
        /// </summary>
        public int KC_DeleteProductAndKC(int id)
        {
            // Set to 1 after the commit. On failure the exception propagates after the rollback.
            int result = 0;
            DbParameter[] cmdParms = new DbParameter[] {
            DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)};
            string strSqlCmd1 = "delete from [kc_product] where [id]=@id";
            //删除入库退货

            string strSqlCmd4 = "delete from [kc_backstock] where stockid in(select id from [kc_stock] where [product]=@id)";
            //删除入库
            string strSqlCmd2 = " delete from [kc_stock] where [product]=@id";
            //删除出库
            string strSqlCmd3 = " delete from [kc_outstock] where [product]=@id";

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // Order matters: kc_backstock rows are found through kc_stock ids, so they
                    // must go before kc_stock. All four statements share one transaction, so a
                    // failure rolls back every one.
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, strSqlCmd1, cmdParms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, strSqlCmd4, cmdParms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, strSqlCmd2, cmdParms);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, strSqlCmd3, cmdParms);
                    trans.Commit();
                    result = 1;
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
            return result;
        }
        #endregion

        #region 获取产品项目结果集
        /// <summary>
        /// 获取产品项目结果集
        /// </summary>
        public DataSet KC_GetProductTableDs()
        {
            // Id and name of every product, sorted by name, with no parameters.
            string strSqlCmd = "select id,name from [kc_product]  order by [name] asc";
            return DbHelper.ExecuteDataset(CommandType.Text, strSqlCmd, null);
        }
        #endregion

        #region
        /// <summary>
        /// 获取产品项目结果集
        /// </summary>
        public DataSet KC_GetProductTableDs(string name)
        {
            // "where 1=1" lets the optional name condition start with "and".
            string strSqlCmd = "select id,name from [kc_product] where 1=1 ";
            DbParameter[] cmdParms = null;
            if (!string.IsNullOrEmpty(name))
            {
                // The name is wrapped in % so it matches anywhere in the product name. When it is
                // empty, cmdParms stays null and all products return.
                strSqlCmd = strSqlCmd + " and [name] like @name ";
                cmdParms = new DbParameter[] {
                DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,255,"%" + name + "%")};
            }
            strSqlCmd += " order by [name] asc";
            return DbHelper.ExecuteDataset(CommandType.Text, strSqlCmd, cmdParms);
        }
        #endregion

        #region 获取产品项目列表
        /// <summary>
        /// 获取产品项目列表
        /// </summary>
        public IDataReader KC_GetProductTable(int address, int type, int unit, string key, int topint)
        {
            // topint >= 1 adds TOP N; 0 or less returns every matching row.
            string strSqlCmd = " select ";
            if (topint >= 1)
            {
                strSqlCmd = strSqlCmd + " top " + topint + " ";
            }
            strSqlCmd += " * from ( select * from [kc_product] where 1=1 ";
            // address, type and unit are integers written into the SQL text, and a value of 0 or
            // less disables that filter.
            if (address >= 1)
            {
                strSqlCmd = strSqlCmd + " and [address]=" + address + " ";
            }
            if (type >= 1)
            {
                strSqlCmd = strSqlCmd + " and [type]=" + type + " ";
            }
            if (unit >= 1)
            {
                strSqlCmd = strSqlCmd + " and [unit]=" + unit + " ";
            }
            // The inner select closes here, so the keyword test below applies to the already
            // filtered set.
            strSqlCmd += " order by [name] asc )";
            DbParameter[] cmdParms = null;
            if (!string.IsNullOrEmpty(key))
            {
                // One key is matched against code, name or model, with three parameters of the
                // same "%key%" value, one per placeholder. Key "ab" keeps any row whose code, name
                // or model contains "ab".
                strSqlCmd = strSqlCmd + " where [code] like @code or [name] like @name or [model] like @model  ";
                cmdParms = new DbParameter[] {
                DbHelper.MakeInParam("@code",(DbType)OleDbType.VarWChar,255,"%" + key + "%"),
                DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,255,"%" + key + "%"),
                DbHelper.MakeInParam("@model",(DbType)OleDbType.VarWChar,255,"%" + key + "%")};
            }
            // The final ordering by name applies to the outer result returned to the caller.
            strSqlCmd += " order by [name] asc ";
            return DbHelper.ExecuteReader(CommandType.Text, strSqlCmd, cmdParms);
        }
        #endregion      
        #endregion
    }

}
