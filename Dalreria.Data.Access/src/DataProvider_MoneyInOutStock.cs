/*
 * Supplies base-data lookups, income/expense (moneyinout) records, system settings, stock-in rows
 * (kc_stock), product creation and stock-out rows (kc_outstock) for the same partial DataProvider
 * class, together with date-range stock reports. KC_CreateStock with a product and KC_DeleteStock
 * each run their steps in one OleDbTransaction on their own connection. Stock-out profit is
 * computed from the product's avgprice, read through
 * DatabaseProvider.GetInstance().KC_GetProductFields. Several methods put a caller-supplied
 * condition or column name straight into the SQL text. Global_MoneyInOutSearchCondition builds
 * such a condition for GetMoneyInOutTable and GetMoneyInOutList. The report methods convert their
 * date strings with Convert.ToDateTime and match a range that includes the start date and excludes
 * the end date.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using Dalreria.Entity;

using Dalreria.Common;
using Dalreria.Config;

namespace Dalreria.Data.Access
{
    //  数据库访问类
    public partial class DataProvider : IDataProvider
    {
        #region 系统基础表操作方法集合
        /// <summary>
        /// 获取下一个value值实现自动排序
        /// </summary>
        /// <param name="parentid">指定父Id</param>
        /// <returns>最大排序值</returns>
        public int GetNextValue(int parentid)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@parentid",DbType.Boolean,4,parentid)
                                  };
            string sqlstr = "SELECT max(value) from crm_basedata where parentid=@parentid and isdel=1 ";
            // Returns the current largest value among active rows of the parent, not the largest
            // plus one, and returns 0 when the parent has no active rows.
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlstr,parms),0);
        }

        /// <summary>
        /// 通过父Id和Value获取text值
        /// </summary>
        /// <param name="parentid">指定父Id</param>
        /// <param name="value">Value值</param>
        /// <returns>text值</returns>
        public string GetBaseDataText(int parentid, int value)
        {
            
            DbParameter[] parms = { DbHelper.MakeInParam("@parentid",DbType.Boolean,4,parentid),
                                    DbHelper.MakeInParam("@value",DbType.Boolean,4,value)
                                  };
            string sqlstr = "select text from [" + BaseConfigs.GetTablePrefix + "basedata] where parentid=@parentid and value=@value and isdel=1";
            // Only active rows (isdel=1) match, so the text of a soft-deleted entry is not
            // returned.
            return DbHelper.ExecuteScalarToStr(CommandType.Text,sqlstr,parms);
        }

        /// <summary>
        /// 查看是否已经存在此text值
        /// </summary>
        /// <param name="parentid">指定父Id</param>
        /// <param name="text">text值</param>
        /// <returns>bool值</returns>
        public bool IsCheckText(int parentid, string text)
        {
            // Starts as true and becomes false only when the count is exactly 0, so any active row
            // with the same text under this parent counts as a duplicate.
            bool flag = true;
            DbParameter[] parms = { DbHelper.MakeInParam("@parentid",DbType.Boolean,2,parentid),
                                    DbHelper.MakeInParam("@text",(DbType)OleDbType.VarWChar,32,text)
                                  }; 
            string sqlstr = "select count(*) from  [" + BaseConfigs.GetTablePrefix + "basedata] where parentid=@parentid and text=@text and isdel=1";
            if (Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlstr, parms), 0) == 0)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 是否存在此值
        /// </summary>
        /// <param name="parentid">指定父Id</param>
        /// <returns>记录数</returns>
        public int IsExistValue(int parentid)
        {
            string sqlstr = "select count(id) from crm_basedata where parentid=@parentid and isdel=1 ";
            DbParameter[] parms = { DbHelper.MakeInParam("@parentid",DbType.Boolean,4,parentid)
                                  };
            // Counts active rows under the parent. COUNT always returns a row, so Int32.Parse gets
            // a number.
            return Int32.Parse(DbHelper.ExecuteScalar(CommandType.Text,sqlstr,parms).ToString());
        }

        /// <summary>
        /// 通过父Id和Text获取value值
        /// </summary>
        /// <param name="parentid">指定父Id</param>
        /// <param name="text">Text值</param>
        /// <returns>value</returns>
        public int GetBaseDataValue(int parentid, string text)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@parentid",DbType.Boolean,2,parentid),
                                    DbHelper.MakeInParam("@text",(DbType)OleDbType.VarWChar,32,text)
                                  };
            string sqlstr = "select value from  [" + BaseConfigs.GetTablePrefix + "basedata] where parentid =@parentid and text=@text and isdel=1";
            // Returns 0 both when no active row has this text and when the matching row's value is
            // 0.
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text,sqlstr,parms),0);
        }
        #endregion

        #region  MoneyInOut

        /// <summary>
        /// 添加收支记录(D)
        /// </summary>
        /// <returns>1</returns>
        public int CreateMoneyInOut(MoneyInOutInfo info)
        {
            DbParameter[] parms = { 
                DbHelper.MakeInParam("@inout", (DbType)OleDbType.VarWChar,50, info.InOut),
                DbHelper.MakeInParam("@sortid", DbType.Boolean,4, info.SortId), 
                DbHelper.MakeInParam("@money", DbType.SByte, 4, info.Money),
                DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200, info.Remark),
                DbHelper.MakeInParam("@adminid", DbType.Boolean, 4,info.Adminid),
                DbHelper.MakeInParam("@objectid", (DbType)OleDbType.VarWChar,50, info.ObjectId),
                DbHelper.MakeInParam("@addtime", DbType.Decimal,12,info.AddTime)
                                  };
            string sqlstr = "insert into [" + BaseConfigs.GetTablePrefix + "moneyinout] ([inout],[sortid],[money],[remark],[adminid],[objectid],[addtime]) values(@inout,@sortid,@money,@remark,@adminid,@objectid,@addtime)";
            // Returns the number of rows inserted, which is 1 on success.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr,parms);
        }

        /// <summary>
        /// 跟新收支登记(D)
        /// </summary>
        /// <returns>1</returns>
        public int UpdateMoneyInOut(MoneyInOutInfo info)
        {
            DbParameter[] parms = { 
                DbHelper.MakeInParam("@inout", (DbType)OleDbType.VarWChar,50,info.InOut),
                DbHelper.MakeInParam("@sortid", DbType.Boolean,4, info.SortId), 
                DbHelper.MakeInParam("@money", DbType.SByte, 4,info.Money),
                DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200, info.Remark),
                DbHelper.MakeInParam("@adminid", DbType.Boolean,4, info.Adminid),
                DbHelper.MakeInParam("@objectid", (DbType)OleDbType.VarWChar,50, info.ObjectId),
                DbHelper.MakeInParam("@addtime", DbType.Decimal,12, info.AddTime),
                DbHelper.MakeInParam("@id", DbType.Boolean, 4,info.Id)
                                  };
            // Overwrites every column of the row with this id, so each field of info must be
            // filled in, not only the ones being changed.
            string sqlstr = "update [" + BaseConfigs.GetTablePrefix + "moneyinout]  set [inout]=@inout,[sortid]=@sortid,[money]=@money,[remark]=@remark,[adminid]=@adminid,[objectid]=@objectid,[addtime]=@addtime where id=@id";
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr,parms);
        }

        /// <summary>
        /// 更新账目备注(D)
        /// </summary>
        /// <returns>1</returns>
        public int UpdateMoneyInOutRemark(string remark, int id)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200, remark),
                                    DbHelper.MakeInParam("@id", DbType.Boolean,4, id)
                                  };
            string sqlstr = "update [" + BaseConfigs.GetTablePrefix + "moneyinout]  set [remark]=@remark where id=@id";
            // Changes only the remark of one record.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parms);
        }

        /// <summary>
        /// 删除账目信息(D)
        /// </summary>
        /// <returns>1</returns>
        public int DeleteMoneyInOut(int id)
        {
            // id is an int, so the concatenated text only ever contains digits.
            string sqlstr = "delete from [" + BaseConfigs.GetTablePrefix + "moneyinout] where id=" + id;
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr);
        }

        /// <summary>
        /// 账目获取DataReader(D)
        /// </summary>
        /// <returns>DataReader</returns>
        public IDataReader GetMoneyInOutInfo(int id)
        {
            string sqlstr = "select * from [" + BaseConfigs.GetTablePrefix + "moneyinout] where id=" + id;
            // Returns all columns of one record as an open reader; there is no row when the id is
            // unknown.
            return DbHelper.ExecuteReader(CommandType.Text, sqlstr);
        }

        /// <summary>
        /// 获取账目记录集(D)
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>MoneyInOutInfo datatable 集合</returns>
        public DataTable GetMoneyInOutTable(string condition)
        {
            // condition is placed verbatim after WHERE and must be a complete SQL condition, such
            // as the text from Global_MoneyInOutSearchCondition. Tables[0] is the single result
            // set of this query.
            string sqlstr = "select * from crm_moneyinout where " + condition;
            return DbHelper.ExecuteDataset(CommandType.Text, sqlstr).Tables[0];
        }

        /// <summary>
        /// 获取账目记录信息(D)
        /// </summary>
        /// <returns>DataReader</returns>
        public IDataReader GetMoneyInOutByCardid(string cardid)
        {
            // Matches records whose remark contains the card number inside 【】 brackets. For "A12"
            // the pattern is "%【A12】%".
            DbParameter[] parms = { DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar, 200, "%【" + cardid + "】%") };
            string sqlstr = "select * from crm_moneyinout where [remark] like @cardid";
            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, parms);
        }

        /// <summary>
        /// 账目记录混合搜索(D)
        /// </summary>
        /// <returns>DataReader</returns>
        public IDataReader GetMoneyInOutList(string condition)
        {
            // Same query as GetMoneyInOutTable, but returned as an open reader instead of a filled
            // table.
            string sqlstr = "select * from crm_moneyinout where " + condition;
            return DbHelper.ExecuteReader(CommandType.Text, sqlstr);
        }
        #endregion

        #region 账目统计 GlobalFunctions
        /// <summary>
        /// 账目统计搜索条件(D)
        /// </summary>
        /// <returns>搜索条件</returns>
        public string Global_MoneyInOutSearchCondition(int sortid, string datatimeSatus,string datatimeEnd)
        {
            // Starts with the condition "[id]>0" so every optional clause below can begin with
            // AND, even when none of them is added.
            StringBuilder wheresql = new StringBuilder("[id]>0 ");
            // sortid -1 keeps only records whose sortid exists in crm_basesort; sortid 0 adds no
            // category filter.
            if (sortid == -1) wheresql.AppendFormat(" AND [sortid] in (select id from crm_basesort)", sortid);
            // A positive sortid matches that category and its direct children. For 5 this appends
            // " AND [sortid] in (select id from crm_basesort where parentid=5 or id=5)".
            if (sortid > 0) wheresql.AppendFormat(" AND [sortid] in (select id from crm_basesort where parentid={0} or id={0})", sortid);
            // Dates are wrapped in # signs as date literals and inserted as given. Both bounds are
            // inclusive, unlike the kc_ reports, which exclude the end date.
            if (!Utils.StrIsNullOrEmpty(datatimeSatus)) wheresql.AppendFormat(" AND addtime>=#{0}#", datatimeSatus);
            if (!Utils.StrIsNullOrEmpty(datatimeEnd)) wheresql.AppendFormat(" AND addtime<=#{0}#", datatimeEnd);
            return wheresql.ToString();
        }
        #endregion

        #region 系统配置
        /// <summary>
        /// 获取系统配置字符串(D)
        /// </summary>
        /// <param name="type">type类型</param>
        /// <returns>配置字符串</returns>
        public string GetSysConfigString(string type)
        {
            // type is a column name placed directly in the SQL, and the value of that column is
            // read from the first row of sysconfig.
            string sqlstr = "select " + type + " from [" + BaseConfigs.GetTablePrefix + "sysconfig]";
            
            return DbHelper.ExecuteScalar(CommandType.Text, sqlstr).ToString();
        }
        /// <summary>
        /// 更新系统配置(D)
        /// </summary>
        /// <param name="type">type类型</param>
        /// <param name="str">数值</param>
        public void UpdateSysConfig(string type, string str)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@str", (DbType)OleDbType.VarWChar,50, str) };
            // type becomes the column name inside brackets. With no WHERE clause, the value is
            // written to every sysconfig row.
            string sqlstr = "update [" + BaseConfigs.GetTablePrefix + "sysconfig] set [" + type + "]=@str";
            DbHelper.ExecuteNonQuery(CommandType.Text,sqlstr,parms);
        }
        #endregion

        #region 库存信息增删改
        /// <summary>
        /// 库存入库操作（已经产品在库存中存在的入库操作方法）
        /// </summary>
        /// <param name="info">KCStockInfo对像</param>
        public void KC_CreateStock(KCStockInfo info)
        {
            // Inserts one stock-in row for an existing product. The product's sumcount and
            // avgprice are not changed by this method.
            DbParameter[] parms = { DbHelper.MakeInParam("@product",DbType.Boolean,4,info.Product),
                                    DbHelper.MakeInParam("@incount",DbType.Boolean,4,info.InCount),
                                    DbHelper.MakeInParam("@inprice",DbType.SByte,4,info.InPrice),
                                    DbHelper.MakeInParam("@spending",DbType.SByte,4,info.Spending),
                                    DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                    DbHelper.MakeInParam("@inmarket",DbType.Boolean,4,info.InMarket),
                                    DbHelper.MakeInParam("@createdate",DbType.Decimal,12,info.CreateDate)
                                  };
            // The kc_ tables are named literally, without the configured prefix.
            string sqlstr = "insert into [kc_stock] ([product],[incount],[inprice],[spending],[remark],[inmarket],[createdate]) ";
            sqlstr += " values(@product,@incount,@inprice,@spending,@remark,@inmarket,@createdate)";
            
            DbHelper.ExecuteNonQuery(CommandType.Text,sqlstr,parms);

        }

        /// <summary>
        ///库存入库操作（已经产品在系统中未创建的方法）
        /// </summary>
        /// <param name="info">KCStockInfo对像</param>
        public void KC_CreateStock(KCStockInfo info,KCProductInfo pinfo)
        {
            //先写入到产品表中
            DbParameter[] parms = { DbHelper.MakeInParam("@code",(DbType)OleDbType.VarWChar,16,pinfo.Code),
                                    DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,50,pinfo.Name),
                                    DbHelper.MakeInParam("@unit",DbType.Boolean,4,pinfo.Unit),
                                    DbHelper.MakeInParam("@address",DbType.Boolean,4,pinfo.Address),
                                    DbHelper.MakeInParam("@type",DbType.Boolean,4,pinfo.Type),
                                    DbHelper.MakeInParam("@retailprice",DbType.SByte,8,pinfo.RetailPrice),
                                    DbHelper.MakeInParam("@model",(DbType)OleDbType.VarWChar,32,pinfo.Model),
                                    DbHelper.MakeInParam("@sumcount",DbType.Boolean,4,pinfo.SumCount),
                                    DbHelper.MakeInParam("@outcount",DbType.Boolean,4,pinfo.OutCount),
                                    DbHelper.MakeInParam("@avgprice",DbType.SByte,8,pinfo.AvgPrice)
                                  };
            // The product row is inserted first, because the stock row needs the new product's id.
            string sqlstr = "insert into [kc_product] ([code],[name],[unit],[address],[type],[retailprice],[model],[sumcount],[outcount],[avgprice]) ";
            sqlstr += " values(@code,@name,@unit,@address,@type,@retailprice,@model,@sumcount,@outcount,@avgprice)";
            // The connection and transaction are not in using blocks; the finally block closes and
            // disposes them.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();

            OleDbTransaction st = conn.BeginTransaction();
            try
            {
                //创建产品
                DbHelper.ExecuteNonQuery(st, CommandType.Text, sqlstr, parms);

                //产品创建得到id
                if (info.InCount > 0)
                {
                    // The new product's id is taken as the largest id in kc_product, read inside
                    // the same transaction as the insert.
                    sqlstr = "select max(id) from [kc_product] ";
                    int rid = Utils.StrToInt(DbHelper.ExecuteScalar(st, CommandType.Text, sqlstr, null),0);
                    //在存库中写入记录
                    DbParameter[] parmA = { DbHelper.MakeInParam("@product",DbType.Boolean,4,rid),
                                    DbHelper.MakeInParam("@incount",DbType.Boolean,4,info.InCount),
                                    DbHelper.MakeInParam("@inprice",DbType.SByte,4,info.InPrice),
                                    DbHelper.MakeInParam("@spending",DbType.SByte,4,info.Spending),
                                    DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                    DbHelper.MakeInParam("@inmarket",DbType.Boolean,4,info.InMarket),
                                    DbHelper.MakeInParam("@createdate",DbType.Decimal,12,info.CreateDate)
                                  };
                    sqlstr = "insert into [kc_stock] ([product],[incount],[inprice],[spending],[remark],[inmarket],[createdate]) ";
                    sqlstr += " values(@product,@incount,@inprice,@spending,@remark,@inmarket,@createdate)";

                    DbHelper.ExecuteNonQuery(st, CommandType.Text, sqlstr, parmA);
                }

                // Committing here makes the product insert and the stock insert permanent
                // together. Any exception rolls back both of them.
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw ex;
            }
            finally
            {
                conn.Close();
                if (st != null)
                    st.Dispose();
            }
        }

        /// <summary>
        /// 修改库存入库信息
        /// </summary>
        /// <param name="info">KCStockInfo对像</param>
        public void KC_UpdateStock(KCStockInfo info)
        {
            // The product column is not updated, so a stock row stays linked to its original
            // product.
            DbParameter[] parms = { DbHelper.MakeInParam("@incount",DbType.Boolean,4,info.InCount),
                                    DbHelper.MakeInParam("@inprice",DbType.SByte,4,info.InPrice),
                                    DbHelper.MakeInParam("@spending",DbType.SByte,4,info.Spending),
                                    DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                    DbHelper.MakeInParam("@inmarket",DbType.Boolean,4,info.InMarket),
                                    DbHelper.MakeInParam("@createdate",DbType.Decimal,12,info.CreateDate),
                                    DbHelper.MakeInParam("@id",DbType.Boolean,4,info.ID)};
            string sqlstr = "update [kc_stock] set [incount]=@incount,[inprice]=@inprice,[spending]=@spending,";
            sqlstr += "[remark]=@remark,[inmarket]=@inmarket,[createdate]=@createdate where id=@id ";
            
            DbHelper.ExecuteNonQuery(CommandType.Text,sqlstr,parms);

        }

        /// <summary>
        /// 删除库存入库操作
        /// </summary>
        /// <param name="id">入库id</param>
        /// <param name="kcstockinfo">KCStockInfo 对象</param>
        /// <param name="productinfo">KCProductInfo 对象</param>
        /// <returns>1成功</returns>
        public int KC_DeleteStock(int id, KCStockInfo kcstockinfo, KCProductInfo productinfo)
        {
            // num is the product's quantity left after this stock row is removed.
            int num = productinfo.SumCount - kcstockinfo.InCount;
            decimal AvgPrice;
            if (num != 0)
            {
                // Recomputes the weighted average cost without this row. For example, SumCount 10
                // at avg 12 is a total of 120; a row with InCount 4, InPrice 10 and Spending 8
                // cost 48; (120 - 48) / 6 = 12.
                AvgPrice = (((productinfo.AvgPrice * productinfo.SumCount) - ((kcstockinfo.InPrice * kcstockinfo.InCount) + kcstockinfo.Spending)) / num);
            }
            else
            {
                // With no quantity left, the average is set to 0, which also avoids dividing by
                // zero.
                AvgPrice = 0;
            }

            int flag = 0;
            DbParameter[] parms ={ DbHelper.MakeInParam("@id",DbType.Boolean,4,id)};

            string sqlstrA = "delete from [kc_stock] where [id]=@id";
            string sqlstrB = "select count(*) from [kc_backstock] where [stockid]=@id";
            // The backstock rows are counted before the transaction starts and outside it. The
            // count decides below whether the backstock delete must run.
            int b = Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstrB, parms), 0);
            
            string sqlstrC = "delete from [kc_backstock] where [stockid]=@id";

            // These values are computed from the objects passed in, not re-read from the database.
            DbParameter[] parm ={ DbHelper.MakeInParam("@sumcount",DbType.Boolean,4,num),
                                  DbHelper.MakeInParam("@avgprice",DbType.SByte,4,AvgPrice),
                                  DbHelper.MakeInParam("@productid",DbType.Boolean,4,productinfo.ID)
            };
            string sqlstrD = "update kc_product set sumcount=@sumcount,avgprice=@avgprice where id=@productid  ";

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            OleDbTransaction st = conn.BeginTransaction();

            try
            {
                int a = DbHelper.ExecuteNonQuery(st, CommandType.Text, sqlstrA, parms);
                // c starts at 1 so the success check still passes when there were no backstock
                // rows to delete.
                int c = 1;
                if (b >= 1)
                {
                    c = DbHelper.ExecuteNonQuery(st, CommandType.Text, sqlstrC, parms);
                }
                int d = DbHelper.ExecuteNonQuery(st, CommandType.Text, sqlstrD, parm);
                // Commits only if exactly one stock row and one product row were changed and, when
                // present, backstock rows were deleted. Otherwise flag stays 0 and the transaction
                // is disposed without a commit, which rolls back its work.
                if ((a == 1) && (c >= 1) && (d == 1))
                {
                    st.Commit();
                    flag = 1;
                }
                else
                {
                    st.Dispose();
                }

            }
            catch (Exception ex)
            {
                st.Rollback();
                throw ex;
            }
            finally
            {
                conn.Close();
                if (st != null)
                    st.Dispose();
            }
            return flag;
        }

        /// <summary>
        /// 获取某产品的入库记录
        /// </summary>
        /// <param name="id">产品id</param>
        /// <returns>入库记录DataReader</returns>
        public IDataReader KC_GetStockTable(int id)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@id",DbType.Boolean,4,id)};
            // Lists one product's stock-in rows, newest first, as an open reader.
            string sqlstr = "select * from [kc_stock] where product=@id order by [createdate] desc";

            return DbHelper.ExecuteReader(CommandType.Text,sqlstr,parms);
        }

        /// <summary>
        /// 获取指定的库存记录
        /// </summary>
        /// <param name="id">库存记录id</param>
        /// <returns>隶属库存记录</returns>
        public KCStockInfo KC_GetStockInfo(int id)
        {
            // Returns an empty KCStockInfo rather than null when no row has this id.
            KCStockInfo kcstockinfo = new KCStockInfo();
            DbParameter[] parms = { DbHelper.MakeInParam("@id",DbType.Boolean,4,id)};
            string sqlstr = "select * from [kc_stock] where id=@id ";
            using (DbDataReader datareader = DbHelper.ExecuteReader(CommandType.Text, sqlstr, parms))
            {
                while (datareader.Read())
                {
                    kcstockinfo.ID = Int32.Parse(datareader["id"].ToString());
                    kcstockinfo.Product = Int32.Parse(datareader["Product"].ToString());
                    kcstockinfo.InCount = Int32.Parse(datareader["InCount"].ToString());
                    kcstockinfo.InPrice = Utils.StrToDecimal(datareader["InPrice"].ToString(),0);
                    kcstockinfo.Spending = Utils.StrToDecimal(datareader["Spending"].ToString(),0);
                    kcstockinfo.Remark = datareader["Remark"].ToString();
                    // Int32.Parse and DateTime.Parse have no fallback, so an empty InMarket or
                    // CreateDate column throws.
                    kcstockinfo.InMarket = Int32.Parse(datareader["InMarket"].ToString());
                    kcstockinfo.CreateDate = DateTime.Parse(datareader["CreateDate"].ToString());
                }
                datareader.Close();
            }
            return kcstockinfo;
        }
        #endregion

        #region 库存报表
        /// <summary>
        /// 通过条件获得入库报表
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <returns>IDataReader</returns>
        public IDataReader KC_GetStockReport(int product,string startdate,string enddate)
        {
            // Convert.ToDateTime throws FormatException when either date string cannot be parsed.
            // The range includes startdate and excludes enddate.
            DbParameter[] parms = { DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                    DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                  };
            string sqlstr = "select * from [kc_stock] where 1=1 ";
            // A product of 0 or less adds no product filter. A positive id is an int, so only
            // digits are concatenated into the SQL.
            if (product>0) {sqlstr+=" and product="+product;}
            sqlstr += " and createdate>=@startdate and createdate<@enddate order by [createdate] desc";

            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, parms);

        }

        /// <summary>
        /// 获取制定时间的总入库数量
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <returns>总数量</returns>
        public int KC_GetStockSumCount(int product, string startdate, string enddate)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                    DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                  };
            string sqlstr = "select sum(incount) from [kc_stock] where 1=1 ";
            if (product>0) {sqlstr+=" and product="+product;}
            sqlstr += " and createdate>=@startdate and createdate<@enddate ";

            // SUM over no rows gives a null result, which falls back to 0.
            return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, parms), 0);
        }

        /// <summary>
        /// 获取制定时间的总价格
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <returns>总价格</returns>
        public decimal KC_GetStockSumPrice(int product, string startdate, string enddate)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                    DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                  };
            // Each row's cost is its quantity times its unit price plus its extra spending. For
            // example, 4 × 10 + 8 = 48.
            string sqlstr = "select sum(incount*inprice+spending) from [kc_stock] where 1=1 ";
            if (product>0) {sqlstr+=" and product="+product;}
            sqlstr += " and createdate>=@startdate and createdate<@enddate ";

            return Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, parms),0);
        }

        /// <summary>
        /// 获取制定时间的总花费
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <returns>总花费价格</returns>
        public decimal KC_GetStockSumSpending(int product, string startdate, string enddate)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                    DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                  };
            string sqlstr = "select sum(spending) from [kc_stock] where 1=1 ";
            if (product > 0) { sqlstr += " and product=" + product; }
            sqlstr += " and createdate>=@startdate and createdate<@enddate ";

            string s = DbHelper.ExecuteScalarToStr(CommandType.Text,sqlstr, parms);
            // An empty string means SUM found no rows, so 0 is returned. Any other text is
            // converted with Convert.ToDecimal.
            if (s == "") return 0;
            else
                return Convert.ToDecimal(s);
        }

        /// <summary>
        /// 获取库存报表DR
        /// </summary>
        /// <returns>DataReader</returns>
        public IDataReader KC_GetStockDr()
        {
            // The inner join adds each product's code and leaves out stock rows whose product is
            // not in kc_product. String.Format has no arguments here, so the text is used as
            // written.
            string sqlstr = String.Format("select s.*,p.[code] from [kc_stock] as s inner join [kc_product] as p on s.[product]=p.[id] where 1=1 order by s.[createdate] desc");
            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, null);
        }
        #endregion

        #region 出库信息处理
        /// <summary>
        /// 出库信息
        ///  因为所有产品都必须先进入仓库 因此出库的时候先查询一下入库表中是否有数据
        /// </summary>
        /// <param name="info">KCOutStockInfo对象 </param>
        public void KC_CreateOutStock(KCOutStockInfo info)
        {
            // Reads the product's current average cost, which falls back to 0 when it cannot be
            // read as a number.
            decimal AvgPrice = Utils.StrToDecimal(DatabaseProvider.GetInstance().KC_GetProductFields("avgprice", info.Product),0);
            // Profit is written back onto info, so the caller sees it too. For example, an
            // OutPrice of 15, an avg of 12 and an OutCount of 3 give (15 - 12) × 3 = 9.
            info.Profit =(info.OutPrice - AvgPrice) * info.OutCount;

            DbParameter[] parms = { DbHelper.MakeInParam("@transid",DbType.Boolean,4,info.TransID),
                                    DbHelper.MakeInParam("@product",DbType.Boolean,4,info.Product),
                                    DbHelper.MakeInParam("@outcount",DbType.Boolean,4,info.OutCount),
                                    DbHelper.MakeInParam("@outprice",DbType.SByte,4,info.OutPrice),
                                    DbHelper.MakeInParam("@profit",DbType.SByte,4,info.Profit),
                                    DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                    DbHelper.MakeInParam("@createdate",DbType.Decimal,12,info.CreateDate) 
            };
            string sqlstr = "insert into [kc_outstock] ([transid],[product],[outcount],[outprice],[profit],[remark],[createdate]) ";
            sqlstr += " values(@transid,@product,@outcount,@outprice,@profit,@remark,@createdate)";
            try
            {
                DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parms);
            }
            catch(Exception e){
                throw e;
            }
        }

        /// <summary>
        /// 修改出库信息
        /// </summary>
        /// <param name="info">KCOutStockInfo对象</param>
        public void KC_UpdateOutStock(KCOutStockInfo info)
        {
            //总利润=(产品出库单价-对应的产品加权均价)*出库数量
            decimal AvgPrice = Utils.StrToDecimal(DatabaseProvider.GetInstance().KC_GetProductFields("avgprice",info.Product),0);
            // Profit is recomputed with the product's average cost at the time of the update, not
            // the average that applied when the row was created.
            info.Profit = ( info.OutPrice - AvgPrice ) * info.OutCount;

            DbParameter[] parms ={ 
                                    DbHelper.MakeInParam("@product",DbType.Boolean,4,info.Product),
                                    DbHelper.MakeInParam("@outcount",DbType.Boolean,4,info.OutCount),
                                    DbHelper.MakeInParam("@outprice",DbType.SByte,4,info.OutPrice),
                                    DbHelper.MakeInParam("@profit",DbType.SByte,4,info.Profit),
                                    DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                    DbHelper.MakeInParam("@createdate",DbType.Decimal,12,info.CreateDate),
                                    DbHelper.MakeInParam("@transid",DbType.Boolean,4,info.TransID)  
            };
            // Rows are matched by transid, so every outstock row of that sale gets the same
            // product, count, price and profit.
            string sqlstr = "update [kc_outstock] set [product]=@product,[outcount]=@outcount,[outprice]=@outprice,[profit]=@profit,";
            sqlstr += " [remark]=@remark,[createdate]=@createdate where transid=@transid ";
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parms);

        }

        /// <summary>
        /// 删除指定出库记录
        /// </summary>
        /// <param name="id">出库记录id</param>
        /// <returns>1成功</returns>
        public int KC_DeleteOutStock(int id)
        {
            DbParameter[] parms ={ 
                                    DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
            
            };
            string sqlstr = "delete from [kc_outstock] where [id]=@id";
            // Returns the number of rows deleted: 1 when the id exists, 0 otherwise.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parms);
        }

        /// <summary>
        /// 按销售单删除出库记录
        /// </summary>
        /// <param name="transid">销售单id</param>
        /// <returns>1 2</returns>
        public int KC_DeleteOutStock_transid(int transid)
        {
            DbParameter[] parms ={ 
                                    DbHelper.MakeInParam("@transid",DbType.Boolean,4,transid)
            
            };
            string sqlstr = "delete from [kc_outstock] where [transid]=@transid";
            // Deletes all outstock rows of the sale and returns how many there were, which can be
            // more than 1.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parms);

        }
        #endregion

        #region 出库报表
        /// <summary>
        /// 通过条件获得出库报表
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <param name="oby">outcount 或者profit or createtime</param>
        /// <returns>IDataReader</returns>
        public IDataReader KC_GetOutStockReport(int product, string startdate, string enddate, string oby)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                    DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                  };
            string sqlstr = "select * from [kc_outstock] where 1=1 ";

            if (product > 0)
            {
                sqlstr += " and product=" + product;
            }
            sqlstr += " and createdate>=@startdate and createdate<@enddate ";
            // "outcount" or "profit" sorts by that column in descending order; any other value,
            // including null, sorts by createdate with the newest first.
            if (oby == "outcount") sqlstr += " order by [outcount] desc";
            else
                if (oby == "profit") sqlstr += " order by [profit] desc";
                else
                    sqlstr += " order by [createdate] desc";
            
            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, parms);
        }

        /// <summary>
        /// 获取制定时间的总出库数量
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <returns>总出库数量</returns>
        public int KC_GetOutStockSumCount(int product, string startdate, string enddate)
        {
            DbParameter[] parms = { DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                    DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                  };
            string sqlstr = "select sum(outcount) from [kc_outstock] where 1=1 ";
            if (product>0) {sqlstr+=" and product="+product;}
            sqlstr += " and createdate>=@startdate and createdate<@enddate ";

            // Like the stock-in sum, a range with no rows gives an empty result that falls back to
            // 0.
            return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, parms), 0);
        }

        /// <summary>
        /// 获取制定时间的总出库价格
        /// </summary>
        /// <param name="product">产品id 0为不限</param>
        /// <param name="startdate">开始时间</param>
        /// <param name="enddate">截至日期</param>
        /// <returns>总出库价格</returns>
        public decimal KC_GetOutStockSumPrice(int product, string startdate, string enddate)
        {
            DbParameter[] parms ={ DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate)),
                                         DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate))
                                     };
            // Totals sales revenue as quantity times unit price per row. For example, 3 × 15 = 45.
            // Profit is not included in this sum.
            string sqlstr = "select sum(outcount*outprice) from [kc_outstock] where 1=1 ";
            if (product>0) {sqlstr+=" and product="+product;}
            sqlstr += " and createdate>=@startdate and createdate<@enddate ";

            return Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, parms), 0);

        }
        #endregion
    }
}
