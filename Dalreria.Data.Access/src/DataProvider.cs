/*
 * Reads and writes the service type, base data (kc_basedata), stock return and bill tables through
 * the shared DbHelper, building SQL text with parameters made by DbHelper.MakeInParam. Service
 * type and bill table names take BaseConfigs.GetTablePrefix as a prefix, while the kc_ tables are
 * named literally. Base data rows are grouped by parentid and keyed within a group by an integer
 * value. They are removed only by setting isdel to 1, so most base data reads filter on isdel=0;
 * KC_GetNextValue, KC_IsExistValue and the subquery in KC_DeleteBaseData do not. The two-statement
 * writes (stock returns, and a bill with one item) open their own OleDb connection and pass one
 * transaction to both statements so they commit or roll back together.
 */
using Dalreria.Entity;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using Dalreria.Data;
using Dalreria.Config;
using Dalreria.Common;
namespace Dalreria.Data.Access
{
    public partial class DataProvider : IDataProvider     
    {
        /// <summary>
        /// 创建服务类型
        /// </summary>
        public void CreateServiceType(string name)
        {
            // The table name is the configured prefix plus servicetype; only the name column is
            // supplied, so any other column is left to the database.
            string strSQL = "insert into [" + BaseConfigs.GetTablePrefix + "servicetype] (name)" + " values (@name)";
            // The OleDb provider binds parameters by position, not by name, so the order of this
            // array must match the order in which the @ names appear in the SQL text.
            DbParameter[] parameters = {						
					DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar,50,name)};
            // A dedicated connection is opened here so that a transaction can be begun on it; the
            // finally block closes it whether the commit or the rollback ran.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the transaction is rolled back before the exception is
                    // rethrown, so the caller sees the error and no commit has taken place.
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        public void UpdateServiceType(string name, int id)
        {
            string strSQL = "update [" + BaseConfigs.GetTablePrefix + "servicetype] set name=@name where id=@id ";
            DbParameter[] parameters = {	
					DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar,50,name),					
					DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer,4,id)
					};
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Removes the row outright, unlike the base data entries below, which are only marked with
        /// isdel. Nothing here checks whether other tables still refer to the id.
        /// </summary>
        public void DeleteServiceType(int id)
        {
            string strSQL = "delete from [" + BaseConfigs.GetTablePrefix + "servicetype] where id=@id ";
            DbParameter[] parameters = {						
					DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer,4,id)};
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Looks up one service type name by id; turning the scalar into text is left to
        /// DbHelper.ExecuteScalarToStr.
        /// </summary>
        public string GetServiceTypeName(int id)
        {
            string strSQL = "select [name] from [" + BaseConfigs.GetTablePrefix + "servicetype] where id=@id";
            DbParameter[] parameters = {DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer,4,id)};
            return DbHelper.ExecuteScalarToStr(CommandType.Text, strSQL,parameters);
        }

        /// <summary>
        /// Returns all service types sorted by name as a reader, which the caller must close.
        /// GetServiceTypeList_ds runs the same query but returns a filled DataSet.
        /// </summary>
        public IDataReader GetServiceTypeList_dr()
        {
            string strSQL = "select * from [" + BaseConfigs.GetTablePrefix + "servicetype] order by [name] ";
            return DbHelper.ExecuteReader(CommandType.Text, strSQL);
        }

        public DataSet GetServiceTypeList_ds()
        {
            string strSQL = "select * from [" + BaseConfigs.GetTablePrefix + "servicetype] order by [name] ";
            return DbHelper.ExecuteDataset(CommandType.Text, strSQL);
        }

        #region 基础资料

        /// <summary>
        /// 创建基础资料
        /// </summary>
        public void KC_CreateBaseData(KCBaseDataInfo info)
        {
            // The parameter order matches the column list of the insert below, as OleDb binding
            // requires. The caller supplies Value, and nothing here checks it against the existing
            // rows of the same parent.
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,info.ParentId),
					 DbHelper.MakeInParam("@value", (DbType)OleDbType.Integer,4,info.Value),
					 DbHelper.MakeInParam("@text", (DbType)OleDbType.VarWChar,32,info.Text),
					 DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar,32,info.Name),
                     DbHelper.MakeInParam("@phone", (DbType)OleDbType.VarWChar,32,info.Phone)
                };

            // isdel is not supplied, so whether a new row counts as live for the isdel=0 filters
            // depends on that column's database default.
            string strSQL = @"insert into [kc_basedata] ([parentid],[value],[text],[name],[phone]) values(@parentid,@value,@text,@name,@phone)";

            DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);
        }

        /// <summary>
        /// 更新基础资料
        /// </summary>
        public void KC_UpdateBaseData(KCBaseDataInfo info)
        {
            // Only text, name and phone change. parentid and value stay fixed, so columns
            // elsewhere that hold this entry's value, such as those counted in KC_DeleteBaseData,
            // still match it. @id is last in both the SQL and the array.
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@text", (DbType)OleDbType.VarWChar,32,info.Text),
					 DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar,32,info.Name),
                     DbHelper.MakeInParam("@phone", (DbType)OleDbType.VarWChar,32,info.Phone),
					 DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer,4,info.Id)
                };

            string strSQL = @"update [kc_basedata] set [text]=@text,[name]=@name,[phone]=@phone where id=@id";

            DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);
        }

        /// <summary>
        /// 删除基础资料
        /// </summary>
        public int KC_DeleteBaseData(int id,int type)
        {
            // Returns 1 when the entry was marked deleted and 0 when it is still in use. type
            // selects the table and column that hold references to the entry's value: 1
            // kc_product.address, 2 crm_product.sortid, 3 kc_product.unit, 4 kc_stock.inmarket.
            int info = 0;
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer,4,id)
					};
            string strSQL = "";
            string strSQL2 = string.Empty;

            if (type == 1)
            {
                strSQL = "select count(*) from kc_product where address ";
            }
            if (type == 2)
            {
                strSQL = "select count(*) from crm_product where sortid ";
            }
            if (type == 3)
            {
                strSQL = "select count(*) from kc_product where unit ";
            }

            if (type == 4)
            {
                strSQL = "select count(*) from kc_stock where inmarket ";
            }
            // The shared tail turns the chosen prefix into a membership test against the entry's
            // value. For example, type 3 and id 7 give select count(*) from kc_product where unit
            // in (SELECT value from kc_basedata where [id]=7), which counts the products whose
            // unit equals entry 7's value.
            strSQL += " in(SELECT value from kc_basedata where [id]=@id)";
            // Only a zero count leads to deletion, and the deletion is soft: isdel becomes 1, so
            // the row drops out of the isdel=0 queries but still counts for KC_GetNextValue and
            // KC_IsExistValue. The count is converted with 0 as the default.
            if (Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, strSQL, parameters),0)==0)
            {
                strSQL2 = @"update [kc_basedata] set [isdel]=1 where [id]=@id";
                // The same parameter array serves both statements because each takes only the
                // single @id.
                DbHelper.ExecuteNonQuery(CommandType.Text, strSQL2, parameters);
                info = 1;
            }
            return info;
            
        }

        /// <summary>
        /// 获得基础数据列表
        /// </summary>
        public IDataReader KC_GetBaseDataDr(int parentid)
        {
            // Lists the live entries of one group sorted by text. KC_GetBaseData returns the same
            // rows as a DataSet instead of a reader.
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid)
					};
            string strSQL = @"select * from [kc_basedata] where parentid=@parentid and isdel=0 order by text asc";
            return DbHelper.ExecuteReader(CommandType.Text, strSQL, parameters);
            
        }
        /// <summary>
        /// 获得基础数据列表
        /// </summary>
        public DataSet KC_GetBaseData(int parentid)
        {
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid)
					};
            string strSQL = @"select * from [kc_basedata] where parentid=@parentid and isdel=0 order by text asc";
            return DbHelper.ExecuteDataset(CommandType.Text, strSQL, parameters);
            
        }
        /// <summary>
        /// 获得后续Value值
        /// </summary>
        public int KC_GetNextValue(int parentid)
        {
            // Returns the current highest value in the group, not the next one, so the caller must
            // add one itself. For example, values 1, 2 and 5 give 5. Soft-deleted rows are
            // included in the max. An empty group makes max return NULL, which is converted with 0
            // as the default.
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid)
					};
            string strSQL = "select max(value) from kc_basedata where parentid=@parentid";
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, strSQL, parameters),0);
        }

        public string KC_GetBaseDataText(int parentid, int value)
        {
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid),
					 DbHelper.MakeInParam("@value", (DbType)OleDbType.Integer,4,value)
					};
            // Maps a parentid and value pair back to the display text of a live entry.
            // KC_GetBaseDataValue does the reverse lookup.
            string strSQL = @"select text from [kc_basedata] where parentid=@parentid and value=@value and isdel=0";
            return DbHelper.ExecuteScalarToStr(CommandType.Text, strSQL, parameters);
        }

        /// <summary>
        /// 验证是否重复
        /// </summary>
        public bool KC_IsCheckText(int parentid, string text)
        {
            // info starts as true and becomes false only when no live row in the group already has
            // this text, so true means a duplicate. Deleted rows are ignored, so a text freed by a
            // soft delete can be entered again.
            bool info = true;
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,2,parentid),
                     DbHelper.MakeInParam("@text", (DbType)OleDbType.VarWChar,32,text)
					};
            string strSQL = "select count(*) from  [kc_basedata] where parentid =@parentid and text=@text and isdel=0";
            if(Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, strSQL, parameters),0)==0)
            {
                info = false;
            }
            return info;
            
        }

        /// <summary>
        /// 检测库存初始但表是否存在基础数据
        /// </summary>
        public int KC_IsExistValue(int parentid)
        {
            // Counts every row of the group, including soft-deleted ones, so a group whose entries
            // were all deleted still reports a nonzero count. The scalar's string form goes
            // through int.Parse.
            string strSQL = "select count(id) from kc_basedata where parentid=@parentid ";
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid)
					};           
            return int.Parse(DbHelper.ExecuteScalar(CommandType.Text, strSQL, parameters).ToString());
            
        }
        #endregion

        #region 库存盘点扩展


        /// <summary>
        /// Reverse of KC_GetBaseDataText: finds the value of a live entry with the given text
        /// within a group. The result is converted with 0 as the default.
        /// </summary>
        public int KC_GetBaseDataValue(int parentid, string text)
        {
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,2,parentid),
                     DbHelper.MakeInParam("@text", (DbType)OleDbType.VarWChar,32,text)
					};
            string strSQL = "select value from  [kc_basedata] where parentid =@parentid and text=@text and isdel=0";
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, strSQL, parameters), 0);

        }
        /// <summary>
        /// 获得基础资料中的价格
        /// </summary>
        public decimal KC_GetBaseDataMoney(int parentid, int value)
        {
            decimal info = new decimal(0);
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid),
                     DbHelper.MakeInParam("@value", (DbType)OleDbType.Integer,4,value)
					};
            string strSQL = "select money from [kc_basedata] where parentid=@parentid and value=@value and isdel=0";
            // An empty string from ExecuteScalarToStr is treated as zero. Any other text goes
            // through Convert.ToDecimal, which parses with the current culture and throws
            // FormatException on text that is not a number.
            string result = DbHelper.ExecuteScalarToStr(CommandType.Text, strSQL, parameters);
            if (result=="")
            {
                info = new decimal(0);
            }
            else
            {
                info = Convert.ToDecimal(result);
            }
            return info;
        }

        public int KC_GetBaseDataCount(int parentid, int value)
        {
            int info = 0;
            DbParameter[] parameters = {
					 DbHelper.MakeInParam("@parentid", (DbType)OleDbType.Integer,4,parentid),
                     DbHelper.MakeInParam("@value", (DbType)OleDbType.Integer,4,value)
					};
            string strSQL = "select count from [kc_basedata] where parentid=@parentid and value=@value and isdel=0";

            // Reads the count column of one live entry. Empty text becomes 0; otherwise int.Parse
            // is used, which throws on a fraction or on text that is not a number.
            string result = DbHelper.ExecuteScalarToStr(CommandType.Text, strSQL, parameters);
            if (result == "")
            {
                info = 0;
            }
            else
            {
                info = int.Parse(result);
            }
            return info;
        }


        /// <summary>
        /// 退货与盘点
        /// </summary>
        public int KC_CreateBackStock(KCBackStockInfo info)
        {
            // Records a return and lowers the stock row's incount in one transaction. For example,
            // incount 10 and Backcount 3 leave 7. Because both statements share the transaction, a
            // failed update also discards the inserted record.
            int i = 0;
            string strSQL = "insert into kc_backstock (stockid,backcount,remark,createdate) values (@stockid,@backcount,@remark,@createdate)";
            DbParameter[] parameters = {
					DbHelper.MakeInParam("@stockid", (DbType)OleDbType.Integer,4,info.StockID),
					DbHelper.MakeInParam("@backcount", (DbType)OleDbType.Integer,4,info.Backcount),
					DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200,info.Remark),
					DbHelper.MakeInParam("@createdate", (DbType)OleDbType.Date,12,info.Createdate)
					};
            // The stock row is found by info.StockID, the same value written to
            // kc_backstock.stockid, which is how the report queries join the two tables.
            string strSQL2 = "update kc_stock set incount=incount-@backcount where id=@id";
            DbParameter[] parameters2 = {
					DbHelper.MakeInParam("@backcount", (DbType)OleDbType.Integer,4,info.Backcount),
					DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer,4,info.StockID)
					};
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, strSQL, parameters);
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, strSQL2, parameters2);
                    tran.Commit();
                    // i is set only after Commit succeeds, and any failure rethrows, so whenever
                    // the method returns, the value is 1.
                    i = 1;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
            

            return i;
        }

        /// <summary>
        /// 获得退货盘点记录
        /// </summary>
        public IDataReader KC_GetBackStockReport(int product,string startdate,string enddate)
        {
            // Both date strings are parsed by Convert.ToDateTime before any query runs, so text
            // that does not parse throws FormatException here. The range is half-open: it covers
            // rows on or after startdate and strictly before enddate.
            DbParameter[] parameters = {							
					DbHelper.MakeInParam("@startdate", (DbType)OleDbType.Date,8,Convert.ToDateTime(startdate)),
					DbHelper.MakeInParam("@enddate", (DbType)OleDbType.Date,8,Convert.ToDateTime(enddate))
					};
            // The left join keeps return records that have no matching stock row and fills their
            // stock columns with nulls. When the product filter is added, those records drop out,
            // because a null s.product never equals a number.
            string strSQL = "select b.id as id,b.stockid as stockid,b.backcount as backcount,b.remark as remark,b.createdate as createdate,s.product as product,s.id,s.inmarket as inmarket from [kc_backstock] b left join [kc_stock] s on b.stockid=s.id where 1=1 ";
            // A product id below 1 means no product filter. Because the id is an int, it is
            // written into the SQL as a number literal. Keeping it out of the array leaves
            // @startdate and @enddate in the positions the SQL text expects.
            if (product >= 1)
            {
                strSQL += " and s.product=" + product + " ";
            }
            strSQL += " and b.createdate>=@startdate and b.createdate<@enddate ";
            strSQL += " order by b.createdate desc";
            return DbHelper.ExecuteReader(CommandType.Text, strSQL, parameters);
            
        }

        public IDataReader KC_GetBackStockDr()
        {
            // string.Format fills {0} with an empty string, so no extra condition follows where
            // 1=1. The inner joins drop returns whose stock or product row is missing. In Access
            // SQL the first join must be in parentheses before a second join can be chained to it.
            string strSQL = string.Format("select b.*,p.[code],s.[inmarket],s.[inprice] from ([kc_backstock] as b inner join [kc_stock] as s on b.[stockid]=s.[id]) inner join [kc_product] as p on s.[product]=p.[id] where 1=1 {0} order by b.[createdate] desc", "");
            // The cast on null selects the DbHelper overload that takes a parameter array, since
            // this query has no parameters.
            return DbHelper.ExecuteReader(CommandType.Text, strSQL, (DbParameter[])null);
        }


        #endregion

        #region 销售结算

        /// <summary>
        /// 创建结算赊帐单和储值金账单(2级对象信息)
        /// </summary>
        public void CreateBillInfo(BillInfo info,BillItemInfo iteminfo1)
        {
            // Inserts a bill header and one bill item together. Each carries its own BillId: the
            // item's comes from iteminfo1 and is not copied from info, so the caller must set both
            // to the same value for the item to belong to this bill.
            string strSQL = string.Format( @"insert into [{0}bill] ([billid],[cardid],[carnum],[favourtype],[needpay],[realpay],[owedmoney],[integral],[cardescr],[carintime],[carouttime],[addtime],[paytime],[billstate],[carinworker],[kilometer],[fuel],[carbrand],[carmodel],[engnum],[paytype],[payintegral],[remark],[salestore],[productinoutid]) " + 
											 "values (@billid,@cardid,@carnum,@favourtype,@needpay,@realpay,@owedmoney,@integral,@cardescr,@carintime,@carouttime,@addtime,@paytime,@billstate,@carinworker,@kilometer,@fuel,@carbrand,@carmodel,@engnum,@paytype,@payintegral,@remark,@salestore,@productinoutid) ",BaseConfigs.GetTablePrefix);
            // Twenty-five parameters, in the same order as both the column list and the values
            // list, because OleDb binds by position. Adding a column means adding it at the same
            // place in all three.
            DbParameter[] parameters = {
					DbHelper.MakeInParam("@billid", (DbType)OleDbType.VarWChar,20,info.BillId),
					DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar,20,info.CardId),
					DbHelper.MakeInParam("@carnum", (DbType)OleDbType.VarWChar,20,info.CarNum),
					DbHelper.MakeInParam("@favourtype", (DbType)OleDbType.VarWChar,20,info.FavourType),
					DbHelper.MakeInParam("@needpay", (DbType)OleDbType.Decimal,8,info.NeedPay),
					DbHelper.MakeInParam("@realpay", (DbType)OleDbType.Decimal,8,info.RealPay),
					DbHelper.MakeInParam("@owedmoney", (DbType)OleDbType.Decimal,8,info.OwedMoney),
					DbHelper.MakeInParam("@integral", (DbType)OleDbType.Integer,4,info.Integral),
					DbHelper.MakeInParam("@cardescr", (DbType)OleDbType.VarWChar,100,info.CarDescr),
					DbHelper.MakeInParam("@carintime", (DbType)OleDbType.Date,12,info.CarInTime),
					DbHelper.MakeInParam("@carouttime", (DbType)OleDbType.Date,12,info.CarOutTime),
					DbHelper.MakeInParam("@addtime", (DbType)OleDbType.Date,12,info.AddTime),
					DbHelper.MakeInParam("@paytime", (DbType)OleDbType.Date,12,info.PayTime),
					DbHelper.MakeInParam("@billstate", (DbType)OleDbType.VarWChar,20,info.BillState),
					DbHelper.MakeInParam("@carinworker", (DbType)OleDbType.VarWChar,20,info.CarInWorker),
					DbHelper.MakeInParam("@kilometer", (DbType)OleDbType.Integer,4,info.Kilometer),
					DbHelper.MakeInParam("@fuel", (DbType)OleDbType.VarWChar,20,info.Fuel),
					DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar,20,info.CarBrand),
					DbHelper.MakeInParam("@carmodel", (DbType)OleDbType.VarWChar,20,info.CarModel),
					DbHelper.MakeInParam("@engnum", (DbType)OleDbType.VarWChar,20,info.EngNum),
					DbHelper.MakeInParam("@paytype", (DbType)OleDbType.VarWChar,20,info.PayType),
					DbHelper.MakeInParam("@payintegral", (DbType)OleDbType.Integer,4,info.PayIntegral),
					DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200,info.Remark),
					DbHelper.MakeInParam("@salestore", (DbType)OleDbType.VarWChar,20,info.SaleStore),
					DbHelper.MakeInParam("@productinoutid", (DbType)OleDbType.VarWChar,20,info.ProductInOutId)};


            // Twelve item columns, with the parameters below in the same positional order.
            string strSQL2 = string.Format("insert into [{0}billitem] ([billid],[productid],[consumetype],[inprice],[saleprice],[discount],[amount],[prointegral],[workersid],[workers],[brokeragetype],[brokeragenum]) values (@billid,@productid,@consumetype,@inprice,@saleprice,@discount,@amount,@prointegral,@workersid,@workers,@brokeragetype,@brokeragenum)", BaseConfigs.GetTablePrefix);
            DbParameter[] parameters2 = {
					DbHelper.MakeInParam("@billid", (DbType)OleDbType.VarWChar,20,iteminfo1.BillId),
					DbHelper.MakeInParam("@productid",  (DbType)OleDbType.VarWChar,20,iteminfo1.ProductId),
					DbHelper.MakeInParam("@consumetype", (DbType)OleDbType.VarWChar,20,iteminfo1.ConsumeType),
					DbHelper.MakeInParam("@inprice", (DbType)OleDbType.Decimal,8,iteminfo1.InPrice),
					DbHelper.MakeInParam("@saleprice", (DbType)OleDbType.Decimal,8,iteminfo1.SalePrice),
					DbHelper.MakeInParam("@discount", (DbType)OleDbType.Decimal,8,iteminfo1.Discount),
					DbHelper.MakeInParam("@amount", (DbType)OleDbType.Integer,4,iteminfo1.Amount),
					DbHelper.MakeInParam("@prointegral", (DbType)OleDbType.Integer,4,iteminfo1.ProIntegral),
					DbHelper.MakeInParam("@workersid", (DbType)OleDbType.VarWChar,100,iteminfo1.WorkersId),
					DbHelper.MakeInParam("@workers", (DbType)OleDbType.VarWChar,255,iteminfo1.Workers),
					DbHelper.MakeInParam("@brokeragetype", (DbType)OleDbType.VarWChar,20,iteminfo1.BrokerageType),
					DbHelper.MakeInParam("@brokeragenum",(DbType)OleDbType.Decimal,8,iteminfo1.BrokerageNum)
					};

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // The header is inserted before the item, and both run on the same
                    // transaction, so a failing item insert also rolls back the header.
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, strSQL, parameters);
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, strSQL2, parameters2);
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 创建结算赊帐和储值金账单（1级对象）
        /// </summary>
        public void CreateBillInfo(BillInfo info)
        {
            // The same header insert as the two-argument overload, but as a single statement with
            // no explicit transaction, and no item row is written.
            string strSQL = string.Format(@"insert into [{0}bill] ([billid],[cardid],[carnum],[favourtype],[needpay],[realpay],[owedmoney],[integral],[cardescr],[carintime],[carouttime],[addtime],[paytime],[billstate],[carinworker],[kilometer],[fuel],[carbrand],[carmodel],[engnum],[paytype],[payintegral],[remark],[salestore],[productinoutid]) " +
                                         "values (@billid,@cardid,@carnum,@favourtype,@needpay,@realpay,@owedmoney,@integral,@cardescr,@carintime,@carouttime,@addtime,@paytime,@billstate,@carinworker,@kilometer,@fuel,@carbrand,@carmodel,@engnum,@paytype,@payintegral,@remark,@salestore,@productinoutid) ", BaseConfigs.GetTablePrefix);
            DbParameter[] parameters = {
					DbHelper.MakeInParam("@billid", (DbType)OleDbType.VarWChar,20,info.BillId),
					DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar,20,info.CardId),
					DbHelper.MakeInParam("@carnum", (DbType)OleDbType.VarWChar,20,info.CarNum),
					DbHelper.MakeInParam("@favourtype", (DbType)OleDbType.VarWChar,20,info.FavourType),
					DbHelper.MakeInParam("@needpay", (DbType)OleDbType.Decimal,8,info.NeedPay),
					DbHelper.MakeInParam("@realpay", (DbType)OleDbType.Decimal,8,info.RealPay),
					DbHelper.MakeInParam("@owedmoney", (DbType)OleDbType.Decimal,8,info.OwedMoney),
					DbHelper.MakeInParam("@integral", (DbType)OleDbType.Integer,4,info.Integral),
					DbHelper.MakeInParam("@cardescr", (DbType)OleDbType.VarWChar,100,info.CarDescr),
					DbHelper.MakeInParam("@carintime", (DbType)OleDbType.Date,12,info.CarInTime),
					DbHelper.MakeInParam("@carouttime", (DbType)OleDbType.Date,12,info.CarOutTime),
					DbHelper.MakeInParam("@addtime", (DbType)OleDbType.Date,12,info.AddTime),
					DbHelper.MakeInParam("@paytime", (DbType)OleDbType.Date,12,info.PayTime),
					DbHelper.MakeInParam("@billstate", (DbType)OleDbType.VarWChar,20,info.BillState),
					DbHelper.MakeInParam("@carinworker", (DbType)OleDbType.VarWChar,20,info.CarInWorker),
					DbHelper.MakeInParam("@kilometer", (DbType)OleDbType.Integer,4,info.Kilometer),
					DbHelper.MakeInParam("@fuel", (DbType)OleDbType.VarWChar,20,info.Fuel),
					DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar,20,info.CarBrand),
					DbHelper.MakeInParam("@carmodel", (DbType)OleDbType.VarWChar,20,info.CarModel),
					DbHelper.MakeInParam("@engnum", (DbType)OleDbType.VarWChar,20,info.EngNum),
					DbHelper.MakeInParam("@paytype", (DbType)OleDbType.VarWChar,20,info.PayType),
					DbHelper.MakeInParam("@payintegral", (DbType)OleDbType.Integer,4,info.PayIntegral),
					DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200,info.Remark),
					DbHelper.MakeInParam("@salestore", (DbType)OleDbType.VarWChar,20,info.SaleStore),
					DbHelper.MakeInParam("@productinoutid", (DbType)OleDbType.VarWChar,20,info.ProductInOutId)};

           DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);    
        }

        /// <summary>
        /// 更新结算赊帐和储值金账单（1级对象）
        /// </summary>
        public void UpdateBillInfo(BillInfo info)
        {
            // Rewrites every header column except billid and cardid and matches the row by billid,
            // so the card a bill belongs to cannot be changed here. @billid comes last in the SQL,
            // so it is the last entry in the array.
            string strSQL = string.Format(@"update [{0}bill] set [carnum]=@carnum,[favourtype]=@favourtype,[needpay]=@needpay,[realpay]=@realpay,[owedmoney]=@owedmoney,[integral]=@integral,[cardescr]=@cardescr,[carintime]=@carintime,[carouttime]=@carouttime,[addtime]=@addtime,[paytime]=@paytime,[billstate]=@billstate,[carinworker]=@carinworker,[kilometer]=@kilometer,[fuel]=@fuel,
                                            [carbrand]=@carbrand,[carmodel]=@carmodel,[engnum]=@engnum,[paytype]=@paytype,[payintegral]=@payintegral,[remark]=@remark,[salestore]=@salestore,[productinoutid]=@productinoutid where [billid]=@billid ", BaseConfigs.GetTablePrefix);
            DbParameter[] parameters = {
					DbHelper.MakeInParam("@carnum", (DbType)OleDbType.VarWChar,20,info.CarNum),
					DbHelper.MakeInParam("@favourtype", (DbType)OleDbType.VarWChar,20,info.FavourType),
					DbHelper.MakeInParam("@needpay", (DbType)OleDbType.Decimal,8,info.NeedPay),
					DbHelper.MakeInParam("@realpay", (DbType)OleDbType.Decimal,8,info.RealPay),
					DbHelper.MakeInParam("@owedmoney", (DbType)OleDbType.Decimal,8,info.OwedMoney),
					DbHelper.MakeInParam("@integral", (DbType)OleDbType.Integer,4,info.Integral),
					DbHelper.MakeInParam("@cardescr", (DbType)OleDbType.VarWChar,100,info.CarDescr),
					DbHelper.MakeInParam("@carintime", (DbType)OleDbType.Date,12,info.CarInTime),
					DbHelper.MakeInParam("@carouttime", (DbType)OleDbType.Date,12,info.CarOutTime),
					DbHelper.MakeInParam("@addtime", (DbType)OleDbType.Date,12,info.AddTime),
					DbHelper.MakeInParam("@paytime", (DbType)OleDbType.Date,12,info.PayTime),
					DbHelper.MakeInParam("@billstate", (DbType)OleDbType.VarWChar,20,info.BillState),
					DbHelper.MakeInParam("@carinworker", (DbType)OleDbType.VarWChar,20,info.CarInWorker),
					DbHelper.MakeInParam("@kilometer", (DbType)OleDbType.Integer,4,info.Kilometer),
					DbHelper.MakeInParam("@fuel", (DbType)OleDbType.VarWChar,20,info.Fuel),
					DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar,20,info.CarBrand),
					DbHelper.MakeInParam("@carmodel", (DbType)OleDbType.VarWChar,20,info.CarModel),
					DbHelper.MakeInParam("@engnum", (DbType)OleDbType.VarWChar,20,info.EngNum),
					DbHelper.MakeInParam("@paytype", (DbType)OleDbType.VarWChar,20,info.PayType),
					DbHelper.MakeInParam("@payintegral", (DbType)OleDbType.Integer,4,info.PayIntegral),
					DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar,200,info.Remark),
					DbHelper.MakeInParam("@salestore", (DbType)OleDbType.VarWChar,20,info.SaleStore),
					DbHelper.MakeInParam("@productinoutid", (DbType)OleDbType.VarWChar,20,info.ProductInOutId),
					DbHelper.MakeInParam("@billid", (DbType)OleDbType.VarWChar,20,info.BillId)};

            DbHelper.ExecuteNonQuery(CommandType.Text, strSQL, parameters);    
        }
        #endregion

    }
}
