/*
 * Reads and writes members, stored-value (top-up) records, registration keys, shop settings and
 * base lookup data in an OLE DB database through DbHelper. Most table names start with
 * BaseConfigs.GetTablePrefix. Most methods build a parameter array with DbHelper.MakeInParam and
 * one SQL text, then make a single DbHelper call. OLE DB binds parameters by position, so each
 * array must list its parameters in the order the placeholders appear in the SQL. CreateFullMoney,
 * UpdateFullMoney and DeleteFullMoney open their own OleDbConnection and run several statements in
 * one transaction, so a member's [value] balance and its fullmoney rows change together; on an
 * exception they roll back and rethrow. Methods that return an IDataReader hand it back still open
 * for the caller to read and close.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.OleDb;

using Dalreria;

using Dalreria.Common;
using Dalreria.Data;
using Dalreria.Entity;
using Dalreria.Config;
using System.Data.Common;
namespace Dalreria.Data.Access
{
	/// <summary>
	/// 数据库访问类
	/// </summary>
    public partial class DataProvider:IDataProvider
    {


        /// <summary>
        /// 会员资料
        /// </summary>
        /// <param name="id">会员id</param>
        public MemberInfo GetMemberInfo(int id)
        {
            // Stays null when no row matches the id, so callers must check for null before using
            // the result.
            MemberInfo info = null;
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@id",DbType.Boolean,4,id) 
            };
            // The column list is written out in full because the reader below looks each column up
            // by name; adding a field means changing both the list and the mapping.
            string selectsql = string.Format("select [id],[cardid],[name],[sortid],[state],[shortname],[sex],[mark],[consumetime],[consumeprice],[havebrithawake],[brithtime],[qq],[email],[telnum],[address],[owedmoney],[addtime],[remark],[value],[discount],[pwd] from [{0}member] where [id]=@id", BaseConfigs.GetTablePrefix);
            using (IDataReader r = DbHelper.ExecuteReader(CommandType.Text,selectsql,parms))
            {
                // A new MemberInfo is built for every row read, so if several rows matched, the
                // last one read would win.
                while (r.Read())
                {
                    info = new MemberInfo();
                    // int.Parse has no fallback: a null column becomes an empty string through
                    // ToString and throws FormatException. The Utils.StrToInt calls below instead
                    // fall back to 0.
                    info.Id = int.Parse(r["id"].ToString());
                    info.CardId = r["cardid"].ToString();
                    info.Name = r["name"].ToString();
                    info.SortId = int.Parse(r["sortid"].ToString());
                    info.State = r["state"].ToString();
                    info.ShortName = r["shortname"].ToString();
                    info.Sex = r["sex"].ToString();
                    info.Mark = Utils.StrToInt(r["mark"].ToString(), 0);
                    info.ConsumeTime = Utils.StrToInt(r["consumetime"].ToString(), 0);
                    info.ConsumePrice = Utils.StrToDecimal(r["consumeprice"].ToString(), (decimal)0.0);
                    // bool.Parse only accepts the text of a boolean, such as "True" or "False", so
                    // an empty or null column throws here.
                    info.HaveBrithAwake = bool.Parse(r["havebrithawake"].ToString());
                    // Utils.GetDate is given "1900-01-01" as its fallback, so a missing birth date
                    // still converts to a DateTime.
                    info.BrithTime = Convert.ToDateTime(Utils.GetDate(r["brithtime"].ToString(),"1900-01-01"));
                    info.QQ = r["qq"].ToString();
                    info.Email = r["email"].ToString();
                    info.TelNum = r["telnum"].ToString();
                    info.Address = r["address"].ToString();
                    info.OwedMoney = Utils.StrToDecimal(r["owedmoney"].ToString(), (decimal)0.0);
                    // addtime is converted directly with no fallback, so an empty value throws
                    // FormatException.
                    info.AddTime = Convert.ToDateTime(r["addtime"].ToString());
                    info.Remark = r["remark"].ToString();
                    info.Value = Utils.StrToDecimal(r["value"].ToString(), (decimal)0.0);
                    info.Discount = Utils.StrToDecimal(r["discount"].ToString(), (decimal)0.0);
                    info.Pwd = r["pwd"].ToString();
                }
                r.Close();
            }
            return info; 
        }

        /// <summary>
        /// 获取会员卡号
        /// </summary>
        /// <param name="id">会员id</param>
        public string GetMemberCardid(int id)
        {
            // Uses the same id filter as GetMemberInfo(int) but reads only the card number column.
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@id",DbType.Boolean,4,id) 
            };
            string selectsql = string.Format("select [cardid] from [{0}member] where [id]=@id", BaseConfigs.GetTablePrefix);
			// The scalar result is converted with ToString alone, with no fallback value like the
			// ones GetMemberIdByCardId and GetMemberValue use.
			return DbHelper.ExecuteScalar(CommandType.Text,selectsql,parms).ToString();
        }

        /// <summary>
        /// 会员资料
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        public MemberInfo GetMemberInfo(string cardid)
        {
            // Mirrors GetMemberInfo(int) field by field and differs only in matching on the card
            // number. A column change has to be made in both mappings.
            MemberInfo info=null;
            // The card number parameter is declared with a length of 20 characters.
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid) 
            };
            string selectsql = string.Format("select [id],[cardid],[name],[sortid],[state],[shortname],[sex],[mark],[consumetime],[consumeprice],[havebrithawake],[brithtime],[qq],[email],[telnum],[address],[owedmoney],[addtime],[remark],[value],[discount],[pwd] from [{0}member] where cardid=@cardid", BaseConfigs.GetTablePrefix);
            using (IDataReader r = DbHelper.ExecuteReader(CommandType.Text,selectsql,parms))
            {
                while (r.Read())
                {
                    info=new MemberInfo();
                    info.Id = int.Parse(r["id"].ToString());
                    info.CardId = r["cardid"].ToString();
                    info.Name = r["name"].ToString();
                    info.SortId = int.Parse(r["sortid"].ToString());
                    info.State = r["state"].ToString();
                    info.ShortName = r["shortname"].ToString();
                    info.Sex = r["sex"].ToString();
                    info.Mark = Utils.StrToInt(r["mark"].ToString(), 0);
                    info.ConsumeTime = Utils.StrToInt(r["consumetime"].ToString(), 0);
                    info.ConsumePrice = Utils.StrToDecimal(r["consumeprice"].ToString(), (decimal)0.0);
                    info.HaveBrithAwake = bool.Parse(r["havebrithawake"].ToString());
                    info.BrithTime = Convert.ToDateTime(Utils.GetDate(r["brithtime"].ToString(),"1900-01-01"));
                    info.QQ = r["qq"].ToString();
                    info.Email = r["email"].ToString();
                    info.TelNum = r["telnum"].ToString();
                    info.Address = r["address"].ToString();
                    info.OwedMoney = Utils.StrToDecimal(r["owedmoney"].ToString(), (decimal)0.0);
                    info.AddTime = Convert.ToDateTime(r["addtime"].ToString());
                    info.Remark = r["remark"].ToString();
                    info.Value = Utils.StrToDecimal(r["value"].ToString(), (decimal)0.0);
                    info.Discount = Utils.StrToDecimal(r["discount"].ToString(), (decimal)0.0);
                    info.Pwd = r["pwd"].ToString();
                }
                r.Close();
            }
            return info; 
        }

        /// <summary>
        /// 获取会员id
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        /// <returns></returns>
        public int GetMemberIdByCardId(string cardid)
        {
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid) 
            };
            string selectsql = string.Format("select [id] from [{0}member] where cardid=@cardid", BaseConfigs.GetTablePrefix);
			// Returns 0 when no member has this card number, through the 0 fallback given to
			// Utils.StrToInt.
			return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, selectsql, parms), 0);
        }

        /// <summary>
        /// Reads the member's stored balance, the same [value] column that CreateFullMoney
        /// increases and DeleteFullMoney decreases.
        /// </summary>
        public decimal GetMemberValue(int id)
        {
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@id",DbType.Boolean,4,id) 
            };
            string selectsql = string.Format("select [value] from [{0}member] where [id]=@id", BaseConfigs.GetTablePrefix);
			// The fallback is 0, so an unknown id and a zero balance give the same result.
			return Utils.StrToDecimal(DbHelper.ExecuteScalar(CommandType.Text, selectsql,parms),0);
        }

        #region 会员统计
        public int GetMemberCount(string state)
        {
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@state",(DbType)OleDbType.VarWChar,20,state) 
            };
            string selectsql = string.Format("select count(id) from [{0}member] where state=@state", BaseConfigs.GetTablePrefix);
			// Counts only members whose state text matches exactly. COUNT always returns one row,
			// so the conversion gets a number even when nothing matches.
			return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, selectsql, parms));
        }
        #endregion

		/// <summary>
		/// 是否存在指定的会员卡号
		/// </summary>
		/// <param name="cardid">会员卡号</param>
		/// <returns></returns>
		public bool ExistsMemberCardId(string cardid)
        {
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid) 
            };
            string selectsql = string.Format("SELECT COUNT(1) FROM [{0}member] WHERE [cardid]=@cardid", BaseConfigs.GetTablePrefix);
            // Any count of 1 or more gives true, so a card number stored on several members also
            // reports as existing.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, selectsql, parms))>= 1;
        }


        /// <summary>
        /// 查询会员总储值
        /// </summary>
        /// <returns></returns>
        public decimal GetMemberFullMoney(int id)
        {
            string selectsql = string.Format("select [value] from [{0}member] where id=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@id",DbType.Boolean,4,id) 
            };
            // Reads the same column as GetMemberValue but through ExecuteScalarToStr, with 0.0
            // passed as the fallback.
            return Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text,selectsql,parms),(decimal)0.0);
        }

        /// <summary>
        /// 查询会员总储值
        /// </summary>
        /// <returns></returns>
        public decimal GetMemberFullMoney(string cardid)
        {
            // Same as the id overload, but the member is found by card number.
            string selectsql = string.Format("select [value] from [{0}member] where [cardid]=@cardid ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid) 
            };
            return Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text,selectsql, parms),(decimal)0.0);
        }


        #region 添加储值单、删除储值单
        /// <summary>
        /// 添加储值单
        /// </summary>
        public int CreateFullMoney(FullMoneyInfo info)
        {
            // Keeps the value 0 unless the max(id) query below returns a value.
            int _id = 0;
            // BeforeMoney is stored exactly as the caller gives it; it is not computed from the
            // member's current balance here.
            DbParameter[] clientaddprams = {
                                         DbHelper.MakeInParam("@clientid",DbType.Boolean,4,info.ClientId),
					                     DbHelper.MakeInParam("@money",DbType.SByte,4,info.Money),
                                         DbHelper.MakeInParam("@beforemoney",DbType.SByte,4,info.BeforeMoney),
                                         DbHelper.MakeInParam("@favourtype",(DbType)OleDbType.VarWChar,20,info.FavourType),
                                         DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark)
                                  };
            string commandtext = "insert into [" + BaseConfigs.GetTablePrefix + "fullmoney] ([clientid],[money],[beforemoney],[favourtype],[remark]) values(@clientid,@money,@beforemoney,@favourtype,@remark)";
            // The top-up amount is added to the member's balance instead of replacing it. For
            // example, a balance of 100 and a Money of 50 leave a balance of 150.
            DbParameter[] memberparms = { 
                                         DbHelper.MakeInParam("@fullmoney",DbType.SByte,4,info.Money),  
                                         DbHelper.MakeInParam("@clientid",DbType.Boolean,4,info.ClientId)
                                 };
            string membertext = "update [" + BaseConfigs.GetTablePrefix + "member] set [value] =[value]+@fullmoney where [id]=@clientid";

            // A dedicated connection is needed because both statements must share one transaction,
            // so the record is never saved without the balance change, or the reverse.
            using (OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString))
            {
                conn.Open();
                using (OleDbTransaction myTrans = conn.BeginTransaction())
                {
                    try
                    {
                        // The insert runs before the balance update, and both run inside myTrans,
                        // so a failure in either one is rolled back by the catch block.
                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, commandtext, clientaddprams);
                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, membertext, memberparms);

                        // The new record's id is read back as the largest id in the table, inside
                        // the same transaction as the insert. This query names the crm_fullmoney
                        // table literally instead of using the prefix.
                        object maxid = DbHelper.ExecuteScalar(myTrans, CommandType.Text, "select max(id) from crm_fullmoney ");
                        // The cast to int needs the scalar to be a boxed Int32.
                        _id = maxid != null ? (int)maxid : 0;
                        myTrans.Commit();
                    }
                    catch (Exception e)
                    {
                        // Rolling back undoes both the insert and the balance increase before the
                        // exception is rethrown to the caller.
                        myTrans.Rollback();
                        throw e;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            return _id;
        }

        /// <summary>
        /// 修改储值单
        /// </summary>
        /// <param name="info">储值单</param>
        /// <param name="newfullmoney">新的会员储值</param>
        public void UpdateFullMoney(FullMoneyInfo info, decimal newfullmoney)
        {
            // Only money, beforemoney and favourtype are changed; remark and clientid on the
            // record stay as they were.
            DbParameter[] parms ={
                                         DbHelper.MakeInParam("@money",DbType.SByte,8,info.Money),
                                         DbHelper.MakeInParam("@beforemoney",DbType.SByte,4,info.BeforeMoney),
                                         DbHelper.MakeInParam("@favourtype",(DbType)OleDbType.VarWChar,20,info.FavourType),
                                         DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id)
                                  };
            string commandtext = string.Format("update [{0}fullmoney] set [money]=@money,beforemoney=@beforemoney,favourtype=@favourtype where [id]=@id",BaseConfigs.GetTablePrefix);
            // newfullmoney is added to the member's current [value], not assigned to it. If a
            // record changes from 50 to 80, passing 30 keeps the balance in step with the record;
            // passing 80 would add 80.
            DbParameter[] memberparms = { DbHelper.MakeInParam("@fullmoney",DbType.SByte,8,newfullmoney), 
                                           DbHelper.MakeInParam("@id",DbType.Boolean,4,info.ClientId)
                                      };
            string membertext = string.Format("update [{0}member] set [value] = [value]+@fullmoney where [id]=@id",BaseConfigs.GetTablePrefix);
            using (OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString))
            {
                conn.Open();
                using (OleDbTransaction myTrans = conn.BeginTransaction())
                {
                    try
                    {
                        // The record update and the balance update share myTrans, so they are
                        // committed or rolled back together.
                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, commandtext, parms);

                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, membertext, memberparms);
                        myTrans.Commit();
                    }
                    catch (Exception e)
                    {
                        myTrans.Rollback();
                        throw e;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除会员储值
        /// </summary>
        public void DeleteFullMoney(int id)
        {
            // The joined update subtracts the record's money from its own member's balance. It has
            // to run before the delete below, because the join needs the fullmoney row to still
            // exist. For example, a balance of 150 and a record of 50 leave 100.
            string cs = string.Format("update [{0}member] m inner join [{0}fullmoney] f on m.[id]=f.[clientid] set  m.[value]=m.[value]-f.[money] where f.[id]={1}",BaseConfigs.GetTablePrefix,id);
            string ftext = string.Format("delete from [{0}fullmoney] where [id]={1} ",BaseConfigs.GetTablePrefix,id);
            // Also removes the income/expense rows whose sortid is 36 and whose objectid holds
            // this record's id as text. The id is an int, so the formatted SQL only ever gets
            // digits from it.
            string mtext = string.Format("delete from [{0}moneyinout] where [sortid]={1} and [objectid]='{2}' ",BaseConfigs.GetTablePrefix, 36, id);
            using (OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString))
            {
                conn.Open();
                using (OleDbTransaction myTrans = conn.BeginTransaction())
                {
                    try
                    {
                        // The three statements run in this order in one transaction: restore the
                        // balance, delete the record, then delete its income/expense rows.
                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, cs);
                       //删除储值记录
                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, ftext);
                        //删除对应的出入记录
                        DbHelper.ExecuteNonQuery(myTrans, CommandType.Text, mtext);
                        myTrans.Commit();
                    }
                    catch (Exception e)
                    {
                        myTrans.Rollback();
                        throw e;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 储值资料
        /// </summary>
        /// <param name="id">记录id</param>
        public FullMoneyInfo GetFullMoneyInfo(int id)
        {
           // Starts as an empty object instead of null, so an unknown id returns a FullMoneyInfo
           // with default fields and not null.
           FullMoneyInfo info = new FullMoneyInfo();
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@id",DbType.Boolean,4,id) 
            };
            string selectsql = string.Format("select id,clientid,money,createdate,beforemoney,favourtype,remark from [{0}fullmoney] where id=@id", BaseConfigs.GetTablePrefix);
			using (IDataReader r = DbHelper.ExecuteReader(CommandType.Text,selectsql,parms))
            {
                while (r.Read())
                {
                    info.Id = int.Parse(r["id"].ToString());
                    info.ClientId = int.Parse(r["clientid"].ToString());
                    info.Money = Utils.StrToDecimal(r["money"].ToString(), (decimal)0.0);
                    // createdate is converted without a fallback, so an empty value throws
                    // FormatException.
                    info.CreateDate = Convert.ToDateTime(r["createdate"].ToString());
                    info.BeforeMoney = Utils.StrToDecimal(r["beforemoney"].ToString(), (decimal)0.0);
                    info.FavourType = r["favourtype"].ToString();
                    info.Remark = r["remark"].ToString();
                }
                r.Close();
            }
            return info; ;
        }

        /// <summary>
        /// 返回指定会员的储值记录
        /// </summary>
        /// <param name="clientid">会员id</param>
        public IDataReader GetFullMoneyTable(int clientid)
        {
            DbParameter[] selParms = { 
						DbHelper.MakeInParam("@clientid",DbType.Boolean,4,clientid)
                       };
            // The join with member adds each record's card number, and records are listed newest
            // first.
            string sql = "select f.id,f.clientid,f.money,f.createdate,f.favourtype,f.beforemoney,f.remark,c.cardid from [" + BaseConfigs.GetTablePrefix + "fullmoney] as f,[" + BaseConfigs.GetTablePrefix + "member] as c where f.clientid = c.id and f.clientid=@clientid order by f.createdate desc";
            return DbHelper.ExecuteReader(CommandType.Text, sql, selParms);
        }

        /// <summary>
        /// 返回储值记录
        /// </summary>
        /// <param name="startdate">开始日期.</param>
        /// <param name="enddate">结束日期</param>
        /// <param name="cardid">会员卡号</param>
        public IDataReader GetFullMoneyDr(DateTime startdate, DateTime enddate, string cardid)
        {
            // cardid must not be null because its Length is read. An empty string adds no card
            // filter, and any other value adds a LIKE match.
            string cardidwhere = cardid.Length >= 1 ? " and m.[cardid] like @cardid " : " ";
            // Uses a half-open range: rows on or after startdate and strictly before enddate are
            // returned, ordered by creation time.
            string cs = string.Format("select r.[id] as [id],r.clientid as [clientid],r.[money] as [money],r.beforemoney as [beforemoney],r.favourtype as [favourtype],r.createdate as [createdate],r.[remark] as remark,m.cardid as [cardid] from [{0}fullmoney] as r inner join [{0}member] as m on r.[clientid]=m.[id]  where r.[createdate]>=@startdate and r.[createdate]<@enddate {1} order by r.createdate", BaseConfigs.GetTablePrefix,cardidwhere);
            List<DbParameter> parms = new List<DbParameter>();
            parms.Add(DbHelper.MakeInParam("@startdate",DbType.Decimal,8,startdate));
            parms.Add(DbHelper.MakeInParam("@enddate",DbType.Decimal,8,enddate));
            if (cardid.Length >= 1)
            {
                // Wraps the card number in % so it matches anywhere in the stored card number. The
                // declared size allows for the two wildcards: for "A12", the value is "%A12%" with
                // length 5.
                parms.Add(DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,cardid.Length + 2,"%" + cardid + "%"));
            }
            return DbHelper.ExecuteReader(CommandType.Text, cs, parms.ToArray());
        }
        #endregion

        #region 注册
        public int Reg(string value)
	    {
            // Marks the matching key row with status 1. The value is uppercased first, so the
            // match ignores the caller's letter case against the uppercase keys that InsertEncrypt
            // stores.
            string sql = "update crm_encrypt set status=1 where encryptvalue=@value ";
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@value",(DbType)OleDbType.VarWChar,32,value.ToUpper()) 
            };

            // Returns the number of rows updated, which is 0 when no stored key matches.
            return DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }

        public int IsReg()
        {
            string sql = "select count(id) from crm_encrypt where status=1 ";
            // Counts rows with status 1. int.Parse has no fallback, but COUNT always returns a
            // number.
            return int.Parse(DbHelper.ExecuteScalarToStr(CommandType.Text, sql));
        }

        public void InsertEncrypt()
        {
            // Makes 100 attempts. A key that already exists is skipped without a retry, so fewer
            // than 100 rows can be added.
            for (int i = 0; i < 100; i++)
            {
                // Removing the hyphens from a GUID's text leaves 32 hex characters. The first 16
                // are kept and uppercased to form the key.
                string strKey = Guid.NewGuid().ToString().Replace("-", "").Replace(" ", "").Substring(0, 16).ToUpper();
                // The key is checked against the table before inserting, so the same key is never
                // inserted twice by this loop.
                if (Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, "select count(*) from crm_encrypt where encryptvalue='" + strKey + "'"), 0) == 0)
                {
                    // New keys are stored with an empty companyname and status 0, which is not
                    // counted by IsReg until Reg sets status to 1.
                    string cs = "insert into [" + BaseConfigs.GetTablePrefix + "encrypt] (encryptvalue,companyname,status) values ('" + strKey + "','',0)";
                    DbHelper.ExecuteNonQuery(CommandType.Text, cs);
                }
            }
        }


        public IDataReader GetEncrypt()
        {
            // Returns every key row, registered or not, as an open reader.
            string sql = "select * from crm_encrypt";
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }

        public void UpdateEncrypt(int id, string values)
        {
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@encryptvalue",(DbType)OleDbType.VarWChar,32,values),
                                     DbHelper.MakeInParam("@id",DbType.Boolean,4,id) 
            };

            // Replaces the key text of one row by id. Its status column is left unchanged.
            string cs = "update crm_encrypt set encryptvalue=@encryptvalue where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, cs, parms);
        }

        #endregion

        #region 门店设置信息

        /// <summary>
        /// 添加门店信息
        /// </summary>
        public void CreateShopInfo(ShopInfo info)
        {
            // The ten parameters follow the column order of the insert text, as positional binding
            // requires.
            string selsql = string.Format("insert into [{0}shop] ([shopname],[province],[city],[shopaddress],[shopphone],[shopfax],[shopqq],[managername],[managermobile],[billstyle]) values (@shopname,@province,@city,@shopaddress,@shopphone,@shopfax,@shopqq,@managername,@managermobile,@billstyle)",BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                    DbHelper.MakeInParam("@shopname",(DbType)OleDbType.VarWChar,50,info.ShopName),
                                         DbHelper.MakeInParam("@province",(DbType)OleDbType.VarWChar,20,info.Province),
                                         DbHelper.MakeInParam("@city",(DbType)OleDbType.VarWChar,20,info.City),
                                         DbHelper.MakeInParam("@shopaddress",(DbType)OleDbType.VarWChar,100,info.ShopAddress),
                                         DbHelper.MakeInParam("@shopphone",(DbType)OleDbType.VarWChar,20,info.ShopPhone),
                                         DbHelper.MakeInParam("@shopfax",(DbType)OleDbType.VarWChar,20,info.ShopFax),
                                         DbHelper.MakeInParam("@shopqq",(DbType)OleDbType.VarWChar,20,info.ShopQQ),
                                         DbHelper.MakeInParam("@managername",(DbType)OleDbType.VarWChar,20,info.ManagerName),
                                         DbHelper.MakeInParam("@managermobile",(DbType)OleDbType.VarWChar,20,info.ManagerMobile),
                                         DbHelper.MakeInParam("@billstyle",(DbType)OleDbType.VarWChar,20,info.BillStyle)

                                 };
			DbHelper.ExecuteNonQuery(CommandType.Text,selsql, parms);
        }

        /// <summary>
        /// 修改门店信息
        /// </summary>
        public void UpdateShopInfo(ShopInfo info)
        {
            // This update has no WHERE clause, so it rewrites every row in the shop table with the
            // same values.
            string selsql = string.Format("update [{0}shop] set [shopname]=@shopname,[province]=@province,[city]=@city,[shopaddress]=@shopaddress,[shopphone]=@shopphone,[shopfax]=@shopfax,[shopqq]=@shopqq,[managername]=@managername,[managermobile]=@managermobile,[billstyle]=@billstyle ",BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                    DbHelper.MakeInParam("@shopname",(DbType)OleDbType.VarWChar,50,info.ShopName),
                                         DbHelper.MakeInParam("@province",(DbType)OleDbType.VarWChar,20,info.Province),
                                         DbHelper.MakeInParam("@city",(DbType)OleDbType.VarWChar,20,info.City),
                                         DbHelper.MakeInParam("@shopaddress",(DbType)OleDbType.VarWChar,100,info.ShopAddress),
                                         DbHelper.MakeInParam("@shopphone",(DbType)OleDbType.VarWChar,20,info.ShopPhone),
                                         DbHelper.MakeInParam("@shopfax",(DbType)OleDbType.VarWChar,20,info.ShopFax),
                                         DbHelper.MakeInParam("@shopqq",(DbType)OleDbType.VarWChar,20,info.ShopQQ),
                                         DbHelper.MakeInParam("@managername",(DbType)OleDbType.VarWChar,20,info.ManagerName),
                                         DbHelper.MakeInParam("@managermobile",(DbType)OleDbType.VarWChar,20,info.ManagerMobile),
                                         DbHelper.MakeInParam("@billstyle",(DbType)OleDbType.VarWChar,20,info.BillStyle)
                                 };
            DbHelper.ExecuteNonQuery(CommandType.Text, selsql, parms);
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        public ShopInfo GetShopInfo()
        {
           // Stays null when the shop table is empty.
           ShopInfo info=null;
            string selectsql = string.Format("select * from [{0}shop] ",BaseConfigs.GetTablePrefix);
            using (IDataReader r = DbHelper.ExecuteReader(CommandType.Text, selectsql))
            {
                // Each row read replaces info, so with several shop rows the last one read is
                // returned.
                while (r.Read())
                {
                   info = new ShopInfo();
                    // Unlike the other fields, id goes through Utils.StrToInt with a fallback of
                    // 0.
                    info.Id = Utils.StrToInt(r["id"].ToString(), 0);
                    info.ShopName = r["shopname"].ToString();
                    info.Province =  r["province"].ToString();
                    info.City = r["city"].ToString();
                    info.ShopAddress = r["shopaddress"].ToString();
                    info.ShopPhone = r["shopphone"].ToString();
                    info.ShopFax = r["shopfax"].ToString();
                    info.ShopQQ = r["shopqq"].ToString();
                    info.ManagerName = r["managername"].ToString();
                    info.ManagerMobile = r["managermobile"].ToString();
                    info.BillStyle = r["billstyle"].ToString();
                }
                r.Close();
            }
            return info; ;
        }

        #endregion

        #region 基础数据
        /// <summary>
        /// 添加基础数据
        /// </summary>
        public void CreateBaseData(BaseDataInfo info)
        {
            // isdel is not set by this insert, but the listing methods only return rows where
            // isdel=1.
            DbParameter[] parms ={
                                     DbHelper.MakeInParam("@parentid",DbType.Boolean,4,info.ParentId),
					                     DbHelper.MakeInParam("@value",DbType.Boolean,4,info.Value),
                                         DbHelper.MakeInParam("@text",(DbType)OleDbType.VarWChar,32,info.Text),
                                         DbHelper.MakeInParam("@money",DbType.SByte,4,info.Money),
                                         DbHelper.MakeInParam("@count",DbType.Boolean,4,info.Count),
                                         DbHelper.MakeInParam("@servicetypeid",DbType.Boolean,4,info.Servicetypeid)        
                                 };
            string cs = "insert into [" + BaseConfigs.GetTablePrefix + "basedata] ([parentid],[value],[text],[money],[count],[servicetypeid]) values(@parentid,@value,@text,@money,@count,@servicetypeid)";
            DbHelper.ExecuteNonQuery(CommandType.Text, cs, parms);
        }


        /// <summary>
        /// 修改基础数据
        /// </summary>
        /// <param name="info">信息</param>
        public void UpdateBaseData(BaseDataInfo info)
        {
            // parentid and value are not updated, so a row keeps its place and the value that
            // other tables refer to.
            DbParameter[] parms ={
                                         DbHelper.MakeInParam("@text",(DbType)OleDbType.VarWChar,32,info.Text),
                                         DbHelper.MakeInParam("@money",DbType.SByte,4,info.Money),
                                         DbHelper.MakeInParam("@count",DbType.Boolean,4,info.Count),
                                         DbHelper.MakeInParam("@servicetypeid",DbType.Boolean,4,info.Servicetypeid),   
                                         DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id) 
                                  };
            string cs = "update [" + BaseConfigs.GetTablePrefix + "basedata] set [text]=@text,[money]=@money,[count]=@count,[servicetypeid]=@servicetypeid where id=@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, cs, parms);
        }

        /// <summary>
        /// 删除基础数据
        /// </summary>
        /// <param name="bdid">基础数据id</param>
        /// <param name="type">类型</param>
        public int DeleteBaseData(int bdid, int type)
        {
            // Returns 1 when the row was marked deleted and 0 when it is still in use.
            int i_rs = 0;
            DbParameter[] parms ={
                                         DbHelper.MakeInParam("@id",DbType.Boolean,4,bdid) 
                                  };
            string cs = string.Empty;
            // type chooses which table and column refer to base data: 1 client source, 2 car
            // brand, 3 client group, 4 transaction item, 5 number card item.
            if (type == 1)
            {
                cs = "select count(*) from crm_client where isdel=0 and clientsource ";
            }
            if (type == 2)
            {
                cs = "select count(*) from crm_clientfields where carbrand ";
            }
            if (type == 3)
            {
                cs = "select count(*) from crm_clientfields where clientgroup ";
            }
            if (type == 4)
            {
                cs = "select count(*) from crm_transaction where isdel=0 and item ";
            }
            if (type == 5)
            {
                cs = "select count(*) from crm_numbercard where numbercarditem ";
            }
            // Completes the count query by matching on the row's value, not its id. For type 2
            // this gives "select count(*) from crm_clientfields where carbrand  in(SELECT value
            // from crm_basedata where [id]=@id)".
            cs = cs + " in(SELECT value from crm_basedata where [id]=@id)";
            // The same parms array serves both the count query and the update, because each has
            // exactly one @id placeholder.
            if (Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, cs, parms), 0) == 0)
            {
                // This is a soft delete: isdel becomes 0, and because GetBaseDataDr and
                // GetBaseData select only isdel=1, the row stops being listed but stays in the
                // table.
                string ds = "update [" + BaseConfigs.GetTablePrefix + "basedata] set [isdel]=0 where [id]=@id";
                DbHelper.ExecuteNonQuery(CommandType.Text, ds, parms);
                i_rs = 1;
            }
            return i_rs;
        }

        /// <summary>
        /// 返回指定父类id的基础数据
        /// </summary>
        /// <param name="parentid">父类id</param>
        public IDataReader GetBaseDataDr(int parentid)
        {
            DbParameter[] selParms = { 
						DbHelper.MakeInParam("@parentid",DbType.Boolean,4,parentid)
                       };
            // Lists only rows with isdel=1 under this parent, sorted by text.
            string cs = "select * from [" + BaseConfigs.GetTablePrefix + "basedata] where parentid=@parentid and isdel=1 order by text asc";
            return DbHelper.ExecuteReader(CommandType.Text, cs, selParms);
        }
        /// <summary>
        /// 返回指定父类id的基础数据
        /// </summary>
        /// <param name="parentid">父类id</param>
        /// <param name="servicetypeid">项目类型id</param>
        public DataSet GetBaseData(int parentid,int servicetypeid)
        {
            // A servicetypeid of 1 or more adds a service-type filter. Zero or a negative value
            // lists every active row under the parent.
            if (servicetypeid >= 1)
            {
                DbParameter[] selParms ={ 
						DbHelper.MakeInParam("@parentid",DbType.Boolean,4,parentid),
                        DbHelper.MakeInParam("@servicetypeid",DbType.Boolean,4,servicetypeid)
                       };
                string cs = "select * from [" + BaseConfigs.GetTablePrefix + "basedata] where parentid=@parentid and servicetypeid=@servicetypeid and isdel=1 order by text asc";
                return DbHelper.ExecuteDataset(CommandType.Text, cs, selParms);
            }
            else
            {
                DbParameter[] selParms ={ 
						DbHelper.MakeInParam("@parentid",DbType.Boolean,4,parentid)
                       };
                string cs = "select * from [" + BaseConfigs.GetTablePrefix + "basedata] where parentid=@parentid and isdel=1 order by text asc";
                return DbHelper.ExecuteDataset(CommandType.Text, cs, selParms);
            }
        }
        #endregion
    }
}
