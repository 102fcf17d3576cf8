/*
 * Reads and writes car brand rows and customer transaction rows in an OLE DB database through
 * DbHelper. Most table names are built from BaseConfigs.GetTablePrefix, while several queries name
 * crm_ tables directly. The listing queries build their SQL text from optional filters and hand
 * back an unread reader or a dataset, and the single-row getters copy one row into an entity
 * object. Create, settle, edit and delete each change both a transaction row and the running
 * totals of its client, so each opens its own OleDbConnection and runs its statements inside one
 * OleDbTransaction. The report methods at the end sum or count undeleted transactions in a date
 * window that includes the start and excludes the end.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using Dalreria.Data;
using Dalreria.Common;
using Dalreria.Entity;
using Dalreria.Config;

namespace Dalreria.Data.Access
{
    public partial class DataProvider : IDataProvider
    {
        #region CarBrand

        /// <summary>
        /// 删除品牌信息
        /// </summary>
        /// <param name="brandname"></param>
        public void DeleteCarBrandInfo(string brandname)
        {
            // The table name comes from the configured prefix, and brandname is bound as a
            // parameter. Every row with that name is removed, so duplicate brand names all go at
            // once.
            string sql = string.Format("delete from [{0}carbrand] where [brandname] = @brandname ", BaseConfigs.GetTablePrefix);
            DbParameter[] parameters =
				{
					DbHelper.MakeInParam("@brandname",(DbType)OleDbType.VarChar,50,brandname)
				};
            // The affected row count is not checked, so deleting a brand that does not exist
            // finishes without an error.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 获取品牌
        /// </summary>
        /// <param name="brandname"></param>
        /// <returns></returns>
        public CarBrandInfo GetCarBrandInfo(string brandname)
        {
            // Stays null when no row matches, so callers must handle a null result.
            CarBrandInfo info = null;
            string strSql = string.Format("select * from [{0}carbrand] where [brandname]=@brandname ", BaseConfigs.GetTablePrefix);
            DbParameter[] parameters =
				{
					DbHelper.MakeInParam("@brandname",(DbType)OleDbType.VarChar,50,brandname)
				};
            using (DbDataReader reader = DbHelper.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                // Each matching row replaces info, so if brand names repeat, the last row read is
                // the one returned.
                while (reader.Read())
                {
                    info = new CarBrandInfo();
                    // int.Parse on the text of a DBNull id would throw, because an empty string
                    // does not parse.
                    info.Id = int.Parse(reader["id"].ToString());
                    // Formatting through "{0}" turns a DBNull brand name into an empty string
                    // instead of throwing.
                    info.BrandName = String.Format("{0}", reader["brandname"]);
                }
                reader.Close();
            }

            return info;
        }

        /// <summary>
        /// 获取品牌
        /// </summary>
        /// <returns></returns>
        public IDataReader GetCarBrandDr()
        {
            // The reader is returned unread, so the caller must read it and dispose of it.
            string sql = string.Format("select * from [{0}carbrand] order by [brandname] ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }

        /// <summary>
        /// 获取品牌
        /// </summary>
        /// <returns></returns>
        public DataSet GetCarBrandDs()
        {
            // Runs the same ordered query as GetCarBrandDr but returns the rows as a DataSet
            // instead of a reader.
            string sql = string.Format("select * from [{0}carbrand] order by [brandname] ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteDataset(CommandType.Text, sql);
        }

        #endregion

        #region Transaction

        /// <summary>
        /// The filter codes work as follows. A topint of zero or less means no row limit. An isdel
        /// other than 0 or 1 keeps deleted and live rows alike. An oby of 1 or -1 sorts by date,
        /// newest or oldest first; 2 or -2 sorts by unpaid amount, largest or smallest first; any
        /// other value adds no ORDER BY. Example: topint 10, isdel 0, clientid 7, oby 1 gives
        /// "select top 10 ID,... where clientid=7 and isdel=0 order by TransactionDate desc".
        /// </summary>
        public IDataReader GetTransTable(int topint, int isdel, int clientid, int oby)
        {
            string sql = "select ";
            // TOP has to follow SELECT directly, so it is appended before the column list.
            if (topint > 0)
            {
                sql += " top " + topint;
            }
            sql += string.Format(" ID,ClientID,parentid, Item, amount, Money, YesMoney, NoMoney, TransactionDate,Remark, IsDel,isprint, CreateDate,staffid  from [{0}transaction] where clientid={1} ", BaseConfigs.GetTablePrefix, clientid);
            // A value such as -1 skips this clause, so the isdel state is left unfiltered.
            if (isdel == 1 || isdel == 0)
            {
                sql += " and isdel=" + isdel + " ";
            }
            //排序操作
            if (oby == 1)
            {
                sql += " order by TransactionDate desc ";
            }
            else if (oby == -1)
            {
                sql += " order by TransactionDate asc ";
            }
            else if (oby == 2)
            {
                sql += " order by nomoney desc ";
            }
            else if (oby == -2)
            {
                sql += " order by nomoney asc ";
            }
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }

        /// <summary>
        /// Same isdel and oby codes as the overload above, but with no row limit and with a date
        /// window instead.
        /// </summary>
        public IDataReader GetTransTable(DateTime startdt, DateTime enddt, int isdel, int clientid, int oby)
        {
            string sql = "select ";
            sql += string.Format(" ID,ClientID,parentid, Item, amount, Money, YesMoney, NoMoney, TransactionDate,Remark, IsDel,isprint, CreateDate,staffid  from [{0}transaction] where clientid={1} ", BaseConfigs.GetTablePrefix, clientid);
            if (isdel == 1 || isdel == 0)
            {
                sql += " and isdel=" + isdel + " ";
            }
            // The window includes startdt and excludes enddt. Example: start at midnight on the
            // 1st and end at midnight on the 2nd returns exactly the rows dated the 1st.
            sql += " and transactiondate>=@startdt and transactiondate<@enddt ";
            //排序操作
            if (oby == 1)
            {
                sql += " order by TransactionDate desc ";
            }
            else if (oby == -1)
            {
                sql += " order by TransactionDate asc ";
            }
            else if (oby == 2)
            {
                sql += " order by nomoney desc ";
            }
            else if (oby == -2)
            {
                sql += " order by nomoney asc ";
            }
            // The parameters are listed in the order their placeholders appear in the SQL, start
            // first. Keep that order, because OLE DB binds parameters by position rather than by
            // name.
            DbParameter[] parameters =
                {
                    DbHelper.MakeInParam("@startdt",DbType.Decimal ,8, startdt),
                    DbHelper.MakeInParam("@enddt",DbType.Decimal, 8,enddt)
                };
            return DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Returns the live rows of one client that still have an unpaid amount, largest debt
        /// first.
        /// </summary>
        public IDataReader GetNoMoneyTransTable(int clientid)
        {
            string sql = "select ";
            sql += " ID,ClientID,parentid, Item, amount, Money, YesMoney, NoMoney, TransactionDate,Remark, IsDel,isprint, CreateDate,staffid  from [" + BaseConfigs.GetTablePrefix + "transaction]  ";
            sql += " where clientid=" + clientid + " and isdel=0 and nomoney>0 order by nomoney desc ";
            return DbHelper.ExecuteReader(CommandType.Text, sql, null);
        }

        /// <summary>
        /// A parentid below 0, a servicetypeid below 1 or an itemid of 0 or less each turns off its
        /// filter. Only clients with isdel 0 and live transactions inside the window are returned,
        /// newest first.
        /// </summary>
        public IDataReader GetTransExport(DateTime startdt, DateTime enddt, int parentid, int servicetypeid, int itemid)
        {
            string sql = "select c.name as name,c.vipcode as vipcode,c.carlicence as carlicence,c.mobile as mobile,t.id as tid,t.ClientID as tclientid,t.parentid as tparentid, t.Item as titem, t.Money as tmoney, ";
            sql += " t.amount as amount, t.YesMoney as tyesmoney, t.NoMoney as tnomoney, t.TransactionDate as ttransactiondate, t.Remark as tremark,t.staffid as staffid  ";
            // The t and c aliases let the output columns carry names such as tmoney and
            // carlicence, which are the names callers must read by.
            sql += " from [" + BaseConfigs.GetTablePrefix + "transaction] t right join [" + BaseConfigs.GetTablePrefix + "client] c on c.id=t.clientid where c.isdel=0 ";
            if (parentid >= 0)
            {
                sql += " and parentid=" + parentid + " ";
            }
            if (servicetypeid >= 1)//服务类型
            {
                // Keeps only items whose consumption-item row has isdel=1 and the requested
                // service type.
                sql += " and item in(select id from crm_consumptionitem where isdel=1 and servicetypeid=" + servicetypeid + ") ";
            }
            if (itemid > 0)
            {
                sql += " and item=" + itemid + " ";
            }
            sql += "  and t.isdel=0 and transactiondate>=@startdt and transactiondate<@enddt order by transactiondate desc ";
            DbParameter[] parameters =
                {
                    DbHelper.MakeInParam("@startdt",DbType.Decimal ,8, startdt),
                    DbHelper.MakeInParam("@enddt",DbType.Decimal, 8,enddt)
                };
            return DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Takes the same filters as GetTransExport but returns one row per (parentid, item) pair
        /// with totals. Example: two live rows for parentid 0 and item 5, with money 30 and 20,
        /// give one row with tcount 2 and tmoney 50.
        /// </summary>
        public IDataReader GetTransExport_baobiao(DateTime startdt, DateTime enddt, int parentid, int servicetypeid, int itemid)
        {
            // The "1=1" condition lets every later filter begin with " and", whichever filters are
            // used.
            string sql = "select parentid as tparentid,item as titem,sum(amount) as tamount,count(id) as tcount,sum(money) as tmoney,sum(nomoney) as tnomoney from crm_transaction where 1=1 ";
            if (parentid >= 0)
            {
                sql += " and parentid=" + parentid + " ";
            }
            if (servicetypeid >= 1)//服务类型
            {
                sql += " and item in(select id from crm_consumptionitem where isdel=1 and servicetypeid=" + servicetypeid + ") ";
            }
            if (itemid > 0)
            {
                sql += " and item=" + itemid + " ";
            }
            sql += "  and isdel=0 and transactiondate>=@startdt and transactiondate<@enddt group by parentid,item";
            DbParameter[] parameters =
                {
                    DbHelper.MakeInParam("@startdt",DbType.Decimal ,8, startdt),
                    DbHelper.MakeInParam("@enddt",DbType.Decimal, 8,enddt)
                };
            return DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Lists the live transactions under one parentid, newest created first. The inner join to
        /// crm_member adds the card id and drops any transaction whose clientid has no member row.
        /// </summary>
        public IDataReader GetTransTemp(int parentid)
        {
            string sql = "select xf.[clientid] as clientid,xf.[item] as item,xf.[money] as [money],xf.[yesmoney] as yesmoney,xf.[nomoney] as nomoney,xf.[transactiondate] as transactiondate,xf.[createdate] as tcreatedate,xf.[staffid] as staffid,xf.[remark] as remark,xf.[isdel] as isdel,yh.cardid as cardid from crm_transaction as xf inner join crm_member as yh on xf.clientid=yh.id  where 1=1 and xf.parentid=@parentid and xf.[isdel]=0 order by xf.createdate desc   ";
            DbParameter[] parameters = { DbHelper.MakeInParam("@parentid", DbType.Boolean, 4, parentid) };
            return DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Same query as GetTransTemp, limited to rows whose money is 0.
        /// </summary>
        public IDataReader GetTransNumberCardTemp(int parentid)
        {
            string sql = "select xf.[clientid] as clientid,xf.[item] as item,xf.[money] as [money],xf.[yesmoney] as yesmoney,xf.[nomoney] as nomoney,xf.[transactiondate] as transactiondate,xf.[createdate] as tcreatedate,xf.[staffid] as staffid,xf.[remark] as remark,xf.[isdel] as isdel,yh.cardid as cardid from crm_transaction as xf inner join crm_member as yh on xf.clientid=yh.id where 1=1 and xf.parentid=@parentid and xf.[money]=0 and xf.[isdel]=0 order by xf.createdate desc  ";
            DbParameter[] parameters = { DbHelper.MakeInParam("@parentid", DbType.Boolean, 4, parentid) };
            return DbHelper.ExecuteReader(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// If no row matches, the new TransactionInfo is returned with its default values rather
        /// than null.
        /// </summary>
        public TransactionInfo GetTransInfo(int id)
        {
            TransactionInfo info = new TransactionInfo();
            DbParameter[] parameters =
                    {
                        DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
                    };
            // iif(isnull(...)) turns a null amount or staffid into 0, so the int.Parse calls below
            // can read them. The other integer columns and the two dates are parsed directly, so a
            // null in any of them would throw.
            string sql = "select ID, ClientID,parentid, Item,iif(isnull(amount),0,amount) as amount, Money,iif(isnull(staffid),0,staffid) as staffid ,  YesMoney, NoMoney, TransactionDate,Remark, IsDel, CreateDate,Numbercardid  from [" + BaseConfigs.GetTablePrefix + "transaction]  where id=@id";
            using (IDataReader reader = DbHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                while (reader.Read())
                {
                    info.ID = int.Parse(reader["ID"].ToString());
                    info.ClientID = int.Parse(reader["ClientID"].ToString());
                    info.ParentID = int.Parse(reader["parentid"].ToString());
                    info.Item = int.Parse(reader["Item"].ToString());
                    info.Amount = int.Parse(reader["Amount"].ToString());
                    info.Money = Utils.StrToDecimal(reader["Money"].ToString(), 0);
                    info.YesMoney = Utils.StrToDecimal(reader["YesMoney"].ToString(), 0);
                    info.NoMoney = Utils.StrToDecimal(reader["NoMoney"].ToString(), 0);
                    info.TransactionDate = Convert.ToDateTime(reader["TransactionDate"].ToString());
                    info.Remark = reader["Remark"].ToString();
                    info.IsDel = int.Parse(reader["IsDel"].ToString());
                    info.CreateDate = Convert.ToDateTime(reader["CreateDate"].ToString());
                    info.StaffID = int.Parse(reader["staffid"].ToString());
                    // Numbercardid is not wrapped in iif above. It is read through
                    // TypeParse.StrToInt with 0 as the default instead.
                    info.NumberCardId = Dalreria.Common.TypeParse.StrToInt(reader["Numbercardid"], 0);
                }
                reader.Close();
            }
            return info;
        }

        /// <summary>
        /// Inserts a new transaction row and adds its money, paid and unpaid amounts onto the
        /// client's totals. The same update increases TransactionCount by one, sets RecentDate to
        /// the transaction date, and overwrites the client's car licence and mobile. Both
        /// statements run in one transaction. The integral and full-money updates run after the
        /// commit, so if they fail, the transaction is already saved.
        /// </summary>
        public void CreateTrans(TransactionInfo info, string carlicence, string mobile)
        {
            DbParameter[] parameters1 =
				{
					DbHelper.MakeInParam("@clientid",DbType.Boolean,4,info.ClientID),
					DbHelper.MakeInParam("@parentid",DbType.Boolean,4,info.ParentID),
					DbHelper.MakeInParam("@item",DbType.Boolean,4,info.Item),
					DbHelper.MakeInParam("@amount",DbType.Boolean,4,info.Amount),
					DbHelper.MakeInParam("@money",DbType.SByte,8,info.Money),
					DbHelper.MakeInParam("@yesmoney",DbType.SByte,8,info.YesMoney),
					DbHelper.MakeInParam("@nomoney",DbType.SByte,8,info.NoMoney),
					DbHelper.MakeInParam("@transactiondate",DbType.Decimal,8,info.TransactionDate),
					DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                    DbHelper.MakeInParam("@staffid",DbType.Boolean ,4,info.StaffID)
				};
            // isdel and isprint are set to 0 here, so a new row starts as live and unprinted.
            // CreateDate is not set by this insert.
            string sql1 = "insert into [" + BaseConfigs.GetTablePrefix + "transaction] ([clientid],[parentid],[item],[amount],[money],[yesmoney],[nomoney],[transactiondate],[remark],[isdel],[isprint],[staffid])  values (@clientid,@parentid,@item,@amount,@money,@yesmoney,@nomoney,@transactiondate,@remark,0,0,@staffid)";

            DbParameter[] parameters2 =
                {
                    DbHelper.MakeInParam("@money",DbType.SByte ,8, info.Money),
                    DbHelper.MakeInParam("@yesmoney",DbType.SByte, 8,info.YesMoney),
                    DbHelper.MakeInParam("@nomoney",DbType.SByte ,8, info.NoMoney),
                    DbHelper.MakeInParam("@transactiondate",DbType.Decimal ,8, info.TransactionDate),
                    DbHelper.MakeInParam("@carlicence",(DbType)OleDbType.VarWChar,10, carlicence),
                    DbHelper.MakeInParam("@mobile",(DbType)OleDbType.VarWChar,20, mobile),

                    DbHelper.MakeInParam("@id",DbType.Boolean,4, info.ClientID),
                };
            // The totals are raised from their current values. Example: a client with money 100
            // and info.Money 30 ends at 130, so running this method twice counts the sale twice.
            string sql2 = "update [" + BaseConfigs.GetTablePrefix + "client] set  [money]=[money]+@money,[yesmoney]=[yesmoney]+@yesmoney,nomoney=[nomoney]+@nomoney,TransactionCount=[TransactionCount]+1,RecentDate=@transactiondate, [carlicence]=@carlicence,[mobile]=@mobile where id=@id ";

            // A separate connection is opened so both statements can share one OleDbTransaction.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // The insert runs before the client update. If the update throws, the rollback
                    // also removes the inserted row.
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql1, parameters1);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, parameters2);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // After the rollback, the exception is rethrown so the caller sees the
                    // failure. The finally block closes the connection on both paths.
                    trans.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }

            //增加会员积分
            AddIntegral(info.ClientID, info.Money);

            //更新满1加油量
            decimal m_fullmoney = GetMemberFullMoney(info.ClientID);
            // Runs only when the member's full-money value is at least 1 and something was paid
            // now. Note that it passes info.Money, not YesMoney.
            if (m_fullmoney >= 1 && info.YesMoney > 0)
            {
                UpdateFullMoney(m_fullmoney, info.Money, info.ClientID);
            }

        }

        /// <summary>
        /// Settles one transaction and moves yesmoney from the client's unpaid total to the paid
        /// total. Example: a client with yes 60 and no 40 settling 40 ends with yes 100 and no 0.
        /// The statements run in one transaction, and the clamp in sql3 runs last.
        /// </summary>
        public void UpdateNoMoney(int clientid, int transid, decimal yesmoney)
        {
            DbParameter[] parameters1 =
				{
					
					DbHelper.MakeInParam("@id",DbType.Boolean,4,transid)
				};
            // Marks the transaction as fully paid whatever the yesmoney argument is. The argument
            // only changes the client totals.
            string sql1 = "update [" + BaseConfigs.GetTablePrefix + "transaction] set [yesmoney]=[money],[nomoney]=0 where id=@id ";
            //更新客户表

            DbParameter[] parameters2 =
				{
					DbHelper.MakeInParam("@yesmoney",DbType.SByte,8,yesmoney),
					DbHelper.MakeInParam("@id",DbType.Boolean,4,clientid)
				};

            //更新客户表
            string sql2 = "update [" + BaseConfigs.GetTablePrefix + "client] set [yesmoney]=[yesmoney]+@yesmoney,nomoney=[nomoney]-@yesmoney where id=@id ";
            // Applies to every row in crm_client, not only this client. Any client with paid above
            // total, or with a negative unpaid amount, is reset to fully paid. Example: yes 100
            // and money 90 become yes 90 and no 0.
            string sql3 = "update crm_client set [yesmoney]=[money],[nomoney]=0 where [yesmoney]>[money] or [nomoney]<0 ";

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql1, parameters1);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, parameters2);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql3);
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
        /// Overwrites the transaction with info and adds clientinfo's Money, YesMoney and NoMoney
        /// to the client totals. Because these values are added, they must be the change from the
        /// old amounts: if money goes from 50 to 80, pass 30. TransactionCount is not changed. The
        /// integral update runs after the commit.
        /// </summary>
        public void UpdateTrans(TransactionInfo info, ClientInfo clientinfo)
        {
            DbParameter[] parameters1 =
				{
					//更新账单表
					DbHelper.MakeInParam("@parentid",DbType.Boolean,4,info.ParentID),
					DbHelper.MakeInParam("@item",DbType.Boolean,4,info.Item),
					DbHelper.MakeInParam("@amount",DbType.Boolean,4,info.Amount),
					DbHelper.MakeInParam("@money",DbType.SByte,8,info.Money),
					DbHelper.MakeInParam("@yesmoney",DbType.SByte,8,info.YesMoney),
					DbHelper.MakeInParam("@nomoney",DbType.SByte,8,info.NoMoney),
					DbHelper.MakeInParam("@transactiondate",DbType.Decimal,8,info.TransactionDate),
					DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                    DbHelper.MakeInParam("@staffid",DbType.Boolean ,4,info.StaffID),
					DbHelper.MakeInParam("@id",DbType.Boolean,4,info.ID),
				};
            // clientid, isdel and isprint are not updated, so the row stays with the same client
            // and keeps its state.
            string sql1 = "update [" + BaseConfigs.GetTablePrefix + "transaction] set [parentid]=@parentid,[item]=@item,[amount]=@amount,[money]=@money,[yesmoney]=@yesmoney, ";
            sql1 += "[nomoney]=@nomoney,[transactiondate]=@transactiondate,[remark]=@remark,[staffid]=@staffid where id=@id ";
            DbParameter[] parameters2 =
				{
					DbHelper.MakeInParam("@money",DbType.SByte,8,clientinfo.Money),
					DbHelper.MakeInParam("@yesmoney",DbType.SByte,8,clientinfo.YesMoney),
					DbHelper.MakeInParam("@nomoney",DbType.SByte,8,clientinfo.NoMoney),
					DbHelper.MakeInParam("@transactiondate",DbType.Decimal,8,clientinfo.RecentDate),
					//更新客户表
					DbHelper.MakeInParam("@id",DbType.Boolean,4,clientinfo.ID)
				};
            string sql2 = "update [" + BaseConfigs.GetTablePrefix + "client] set [money]=[money]+@money,[yesmoney]=[yesmoney]+@yesmoney, ";
            sql2 += " nomoney=[nomoney]+@nomoney,RecentDate=@transactiondate where id=@id ";

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql1, parameters1);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, parameters2);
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

            //更新积分
            UpdateEditIntegral(clientinfo.ID, clientinfo.Money);
        }

        /// <summary>
        /// Changes the date and remark of one transaction and sets the client's RecentDate. The two
        /// statements run separately, not in a transaction, so the first can succeed while the
        /// second fails.
        /// </summary>
        public void UpdateTransCard(int transid, DateTime dt, string remark, int clientid)
        {
            DbParameter[] parameters1 =
				{
					//更新账单表
					DbHelper.MakeInParam("@transactiondate",DbType.Decimal,8,dt),
					DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,remark),
					DbHelper.MakeInParam("@id",DbType.Boolean,4,transid)
				};
            string sql1 = "update [" + BaseConfigs.GetTablePrefix + "transaction] set [transactiondate]=@transactiondate,[remark]=@remark where id=@id ";
            DbParameter[] parameters2 =
				{
					DbHelper.MakeInParam("@RecentDate", DbType.Decimal, 8, dt),
					//更新客户表
					DbHelper.MakeInParam("@id",DbType.Boolean,4,clientid)
				};
            string sql2 = "update [" + BaseConfigs.GetTablePrefix + "client] set RecentDate=@RecentDate where id=@id ";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql1, parameters1);
            DbHelper.ExecuteNonQuery(CommandType.Text, sql2, parameters2);
        }

        /// <summary>
        /// id is a comma-separated list. Each piece is trimmed and parsed, and any piece that does
        /// not parse is dropped. Example: " 3, x,12" becomes "3,12". A null remark is treated as
        /// empty.
        /// </summary>
        public void UpdateTransRemarks(string id, string remark)
        {
            StringBuilder ids = new StringBuilder();
            foreach (string part in (id ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    if (ids.Length > 0)
                    {
                        ids.Append(",");
                    }
                    // Only parsed integers are written into the IN list. If no piece parses, the
                    // list is empty and the statement ends in "id in ()".
                    ids.Append(value);
                }
            }
            DbParameter[] parameters =
                {
                    DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,remark ?? string.Empty)
                };
            // The new text is appended to the existing remark, and the result is cut to its first
            // 200 characters.
            string sql = "update crm_transaction set remark=left(remark+@remark,200) where id in (" + ids + ")";
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Reverses a transaction. It reads the row for its amounts and client, then soft-deletes
        /// the transactions tied to number cards created by this transaction, soft-deletes the
        /// transaction itself, deletes those number card rows, and subtracts the amounts from the
        /// client. If editCountAndDate is true, it also lowers TransactionCount and sets RecentDate
        /// to the deleted row's date.
        /// </summary>
        public void DeleteTrans(int id, bool editCountAndDate)
        {
            #region get money and client ID
            // The row is read before the transaction starts, on its own call, so the amounts used
            // below are the ones stored at that moment.
            TransactionInfo info = GetTransInfo(id);


            #endregion

            #region excute
            // This single @id parameter array is shared by sql3, sql and sql1.
            DbParameter[] parameters = { DbHelper.MakeInParam("@id", DbType.Boolean, 4, id) };
            //伪删除关联次卡的账单
            string sql3 = "update crm_transaction set [isdel]=1 where numbercardid in (select id from crm_numbercard where transactionid=@id)";
            //伪删除账单表
            string sql = "update [" + BaseConfigs.GetTablePrefix + "transaction] set [isdel]=1 where [id]=@id ";
            //删除卡回冲表
            string sql1 = "delete from [" + BaseConfigs.GetTablePrefix + "numbercard] where [transactionid]=@id ";

            DbParameter[] parameters1 =
				{
					DbHelper.MakeInParam("@money",DbType.SByte,8,info.Money),
					DbHelper.MakeInParam("@yesmoney",DbType.SByte,8,info.YesMoney),
					DbHelper.MakeInParam("@nomoney",DbType.SByte,8,info.NoMoney),
					DbHelper.MakeInParam("@transactiondate",DbType.Decimal,8,info.TransactionDate),
					DbHelper.MakeInParam("@id",DbType.Boolean,4,info.ClientID)
				};
            //更新客户表
            string sql2 = "update [" + BaseConfigs.GetTablePrefix + "client] set [money]=[money]-@money,[yesmoney]=[yesmoney]-@yesmoney,nomoney=[nomoney]-@nomoney,TransactionCount=[TransactionCount]-1,RecentDate=@transactiondate where id=@id ";
            if (!editCountAndDate)
            {
                sql2 = "update [" + BaseConfigs.GetTablePrefix + "client] set [money]=[money]-@money,[yesmoney]=[yesmoney]-@yesmoney,nomoney=[nomoney]-@nomoney where id=@id ";
            }

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // sql3 has to run before sql1, because its subquery finds the number cards by
                    // transactionid, and sql1 deletes those rows.
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql3, parameters);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parameters);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql1, parameters);
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, parameters1);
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
            #endregion

        }

        /// <summary>
        /// Marks one transaction as printed. The affected row count is not checked.
        /// </summary>
        public void UpdateIsPrint(int id)
        {

            DbParameter[] parameters = { DbHelper.MakeInParam("@id", DbType.Boolean, 4, id) };
            string sql = "update [" + BaseConfigs.GetTablePrefix + "transaction] set [isprint]=1 where [id]=@id ";

            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);

        }
        #endregion

        #region 使用报表

        /// <summary>
        /// 月消费总额
        /// </summary>
        /// <returns></returns>
        public decimal GetMonthMoney(string startdate, string enddate)
        {
            // The date strings are parsed with Convert.ToDateTime, which throws on text it cannot
            // parse. The window includes the start and excludes the end. When no row matches, SUM
            // yields NULL, and 0 is passed to StrToDecimal as the default.
            DbParameter[] parameters =
                {
                  DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate)),
                  DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate))
                };
            string sql = "SELECT sum(money) from crm_transaction where isdel=0 and transactiondate<@enddate and transactiondate>=@startdate ";
            return Utils.StrToDecimal(DbHelper.ExecuteScalar(CommandType.Text, sql, (DbParameter[])parameters), 0);
        }

        /// <summary>
        /// 月欠款总额
        /// </summary>
        /// <returns></returns>
        public decimal GetMonthNoMoney(string startdate, string enddate)
        {

            // Same window and rules as GetMonthMoney, but sums the unpaid amount.
            DbParameter[] parameters =
                {
                  DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate)),
                  DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate))
                };
            string sql = "SELECT sum(nomoney) from crm_transaction where isdel=0 and transactiondate<@enddate and transactiondate>=@startdate";
            return Utils.StrToDecimal(DbHelper.ExecuteScalar(CommandType.Text, sql, (DbParameter[])parameters), 0);
        }

        /// <summary>
        /// 月消费次数
        /// </summary>
        /// <returns></returns>
        public int GetMonthCount(string startdate, string enddate)
        {

            DbParameter[] parameters =
                {
                  DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate)),
                  DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate))
                };
            // Counts only transactions that are not tied to a number card; a null numbercardid
            // counts as 0. Rows created through a number card are left out.
            string sql = "SELECT count(id) from crm_transaction where isdel=0 and iif(isnull(numbercardid),0,numbercardid)=0 and transactiondate<@enddate and transactiondate>=@startdate";
            return Dalreria.Common.Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters), 0);
        }

        /// <summary>
        /// 月消费客户数
        /// </summary>
        /// <returns></returns>
        public int GetMonthClientCount(string startdate, string enddate)
        {

            DbParameter[] parameters =
                {
                  DbHelper.MakeInParam("@enddate",DbType.Decimal,8,Convert.ToDateTime(enddate)),
                  DbHelper.MakeInParam("@startdate",DbType.Decimal,8,Convert.ToDateTime(startdate))
                };
            // Distinct client ids are selected in a subquery and then counted, because Access SQL
            // has no COUNT(DISTINCT ...).
            string sql = "select count(*) from (SELECT distinct clientid from crm_transaction where isdel=0 and transactiondate<@enddate and transactiondate>=@startdate)";
            return Dalreria.Common.Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters), 0);
        }
        #endregion
    }
}
