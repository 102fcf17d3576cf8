/*
 * Manages number cards in Access in several ways: deleting a card and optionally reversing the
 * sale that created it, reading one card or all cards of a client, finding the card tied to a
 * transaction, and using one visit off a card. Changes that involve several statements open their
 * own connection and run under one OleDbTransaction, rolling back and rethrowing on failure. A
 * card links to its creating transaction through transactionid, and each later use is logged as a
 * transaction row that carries the card id in numbercardid.
 */
using System;
using System.Data;
using Dalreria.Entity;
using System.Data.OleDb;
using System.Data.Common;
using Dalreria.Config;
using Dalreria.Common;

namespace Dalreria.Data.Access
{
	/// <summary>
	/// 此类是：后台数据返回类，暂用于ACCESS
	/// 用于存储客户信息、成交记录信息、数字卡信息
	/// </summary>
	public partial class DataProvider
	{
		/// <summary>
		/// 删除数字卡
		/// </summary>
		public void DeleteCard(int id, bool deltrans)
		{
			DbParameter[] prams = { DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, id) };

			//加载删除事务的参数
			string sql_updatetran = "update crm_transaction set [isdel]=1 where numbercardid=@id";
			// These lookups run before and outside the transaction, so they read the card and its
			// sale as they were before any change.
			int transid = TypeParse.StrToInt(DbHelper.ExecuteScalar(CommandType.Text,
				"select transactionid from crm_numbercard where id=@id", prams), 0);
			//获得创建数字卡时的事务记录
			TransactionInfo infotrans = GetTransInfo(transid);

			//加载删除事务相应的参数
			DbParameter[] parms_trans = { DbHelper.MakeInParam("@transid", (DbType)OleDbType.Integer, 4, transid) };
			string sql_deletetrans = "update crm_transaction set [isdel]=1 where [id]=@transid";
			string sql_deletecard = "delete from crm_numbercard where id=@id ";


            //加载删除会员的参数(删除会员已有的消费总额)
            DbParameter[] parms_updateclient = { 
					DbHelper.MakeInParam("@money",(DbType)OleDbType.Decimal,8,infotrans.Money),
					DbHelper.MakeInParam("@yesmoney",(DbType)OleDbType.Decimal,8,infotrans.YesMoney),
					DbHelper.MakeInParam("@nomoney",(DbType)OleDbType.Decimal,8,infotrans.NoMoney),
					DbHelper.MakeInParam("@transactiondate",(DbType)OleDbType.Date,8,infotrans.TransactionDate),
					DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,infotrans.ClientID)};

            // Subtracts the creating transaction's amounts from the client's totals, lowers the
            // transaction count by one and sets the recent date to that transaction's date. For
            // example, money 500 with a 200 sale leaves 300.
            string sql_updateclient = "update [" + BaseConfigs.GetTablePrefix + "client] set  [money]=[money]-@money,[yesmoney]=[yesmoney]-@yesmoney,nomoney=[nomoney]-@nomoney,TransactionCount=[TransactionCount]-1,RecentDate=@transactiondate where id=@id ";

			OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
			conn.Open();
			using (OleDbTransaction trans = conn.BeginTransaction())
			{
				try
				{
					// With deltrans false, only the card row is removed, and the client's totals
					// and transaction rows stay as they were.
					if (deltrans)
					{
						// The card's usage rows are marked deleted first, then its creating row,
						// and then the client totals are reversed; the card row itself goes last.
						DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql_updatetran, prams);
						DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql_deletetrans, parms_trans);
						DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql_updateclient, parms_updateclient);
					}
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql_deletecard, prams);

					trans.Commit();
				}
				catch (Exception e)
				{
					trans.Rollback();
					throw e;
				}
				finally
				{
					conn.Close();
				}
			}
		}

		/// <summary>
		/// 获得数字卡实体类
		/// </summary>
		public NumberCardInfo GetNumberCardInfo(int id)
		{
			// If no row matches, the freshly constructed object is returned with its default
			// values.
			NumberCardInfo nc = new NumberCardInfo();
			string sql = "select id,clientid,transactionid,numbercarditem,count,overcount,enddate,createdate from crm_numbercard where id=@id ";
			DbParameter[] parms = { DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, id) };

			using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
			{
				while (dr.Read())
				{
					// DBNull becomes an empty string through ToString, and int.Parse throws on
					// that, so these integer columns must hold values. The two dates pass
					// 1900-01-01 as the fallback to Utils.GetDate.
					nc.Id = int.Parse(dr["id"].ToString());
					nc.ClientId = int.Parse(dr["clientid"].ToString());
					nc.TransactionId = int.Parse(dr["transactionid"].ToString());
					nc.NumberCardItem = int.Parse(dr["numbercarditem"].ToString());
					nc.Count = int.Parse(dr["count"].ToString());
					nc.EndDate = Convert.ToDateTime(Dalreria.Common.Utils.GetDate(dr["enddate"].ToString(), "1900-01-01"));
					nc.OverCount = int.Parse(dr["overcount"].ToString());
					nc.CreateDate = Convert.ToDateTime(Dalreria.Common.Utils.GetDate(dr["createdate"].ToString(), "1900-01-01"));
				}
				dr.Close();
			}
			return nc;
		}

		/// <summary>
		/// 得到数字卡表
		/// </summary>
		public IDataReader GetCardTable(int clientid)
		{
			// Lists the client's cards newest first; the reader is handed back open.
			string strsql = "select id,clientid,transactionid,numbercarditem,count,overcount,enddate,createdate from crm_numbercard where clientid=@clientid order by createdate desc";
			DbParameter[] parms = { DbHelper.MakeInParam("@clientid", (DbType)OleDbType.Integer, 4, clientid) };
			return DbHelper.ExecuteReader(CommandType.Text, strsql, parms);
		}

		/// <summary>
		/// 是否为创建数字卡时的事务记录
		/// </summary>
		public int IsNumberCardTrans(int transid)
		{
			string sql = "select id from crm_numbercard where transactionid=@transid ";
			DbParameter[] parms = { DbHelper.MakeInParam("@transid", (DbType)OleDbType.Integer, 4, transid) };
			// A nonzero result is the id of a card whose transactionid equals transid.
			return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, sql, parms), 0);
		}

		/// <summary>
		/// 执行扣数字卡操作,但不计入成交记录
		/// 程序中改为调用此方法
		/// </summary>
		public void UpdateCutCard(int clientid, int numbercardid, int carditem, DateTime dt, string remark)
		{
			DbParameter[] param1 = { DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, numbercardid) };
			// Lowers the remaining count by one with no floor in the SQL, so 3 becomes 2.
			// IsOvercount reads this same column and reports false once it reaches zero.
			string sql1 = "update [" + BaseConfigs.GetTablePrefix + "numbercard] set [overcount]=[overcount]-1 where id=@id";

			DbParameter[] param2 =
						{
							DbHelper.MakeInParam("@clientid",(DbType)OleDbType.Integer,4,clientid),
							DbHelper.MakeInParam("@item",(DbType)OleDbType.Integer,4,carditem),
							DbHelper.MakeInParam("@transactiondate",(DbType)OleDbType.Date,8,dt),
							DbHelper.MakeInParam("@numbercardid",(DbType)OleDbType.Integer,4,numbercardid),
							DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar ,200,remark) 
						};
			string sql2 = "insert into [" + BaseConfigs.GetTablePrefix + "transaction] ([clientid],[parentid],[item],[money],[yesmoney],[nomoney],[transactiondate],[isdel],[numbercardid],[remark]) ";
			// The use is logged with parentid 5, zero amounts and isdel 0, and carries the card id
			// in numbercardid. DeleteCard's first update marks these rows deleted when the card is
			// removed with deltrans.
			sql2 += " values (@clientid,5,@item,0,0,0,@transactiondate,0,@numbercardid,@remark)";

			DbParameter[] param3 = { 
									   DbHelper.MakeInParam("@recentdate",(DbType)OleDbType.Date,8,dt),
									   DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,clientid) 
								   };
			// Only the client's recent date moves; the money totals and TransactionCount stay
			// unchanged.
			string sql3 = "update [" + BaseConfigs.GetTablePrefix + "client] set [recentdate]=@recentdate where [id]=@id";

			OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
			conn.Open();
			// All three statements commit together or roll back together.
			using (OleDbTransaction trans = conn.BeginTransaction())
			{
				try
				{
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql1, param1);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, param2);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql3, param3);

					trans.Commit();
				}
				catch (Exception e)
				{
					trans.Rollback();
					throw e;
				}
				finally
				{
					conn.Close();
				}
			}
		}
	}
}
