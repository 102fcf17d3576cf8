/*
 * Stores and queries members in an Access database whose table names carry the prefix configured
 * in BaseConfigs. Single-statement changes go straight through DbHelper. Changes that touch
 * several statements or tables open their own OleDbConnection instead: creating a member and
 * reading back its id, turning points into stored value, changing a card number everywhere, and
 * hard deletion. Each of these runs every statement under one OleDbTransaction and commits; on any
 * exception it rolls back and rethrows, and it closes the connection in both cases. Members are
 * linked to other tables partly by card number and partly by member id, so the two keys must stay
 * in step.
 */
using System;
using System.Data;
using Dalreria.Entity;
using Dalreria.Config;
using Dalreria.Common;
using System.Data.OleDb;
using System.Data.Common;

namespace Dalreria.Data.Access
{
	/// <summary>
	/// 此类是：后台数据返回类，线用于ACCESS
	/// 用于存储客户信息、成交记录信息、数字卡信息
	/// </summary>
	public partial class DataProvider
	{
		/// <summary>
		/// 添加会员
		/// </summary>
		/// <param name="info">会员实体</param>
		public int CreateMember(MemberInfo info)
		{
            // The placeholders here and the parms array below list the same 21 fields in the same
            // order. OLE DB binds text-command parameters by position, so reordering only one of
            // the two lists shifts values into the wrong columns.
            string strSql = string.Format(@"insert into [{0}member] ([cardid],[name],[sortid],[state],[shortname],[sex],[mark],[consumetime],[consumeprice],[havebrithawake],[brithtime],[qq],[email],[telnum],[address],[owedmoney],[addtime],[remark],[value],[discount],[pwd]) values (@cardid,@name,@sortid,@state,@shortname,@sex,@mark,@consumetime,@consumeprice,@havebrithawake,@brithtime,@qq,@email,@telnum,@address,@owedmoney,@addtime,@remark,@value,@discount,@pwd)", BaseConfigs.GetTablePrefix);
			// The sizes cap text lengths, for example 20 for cardid and name, 100 for email and
			// address, and 200 for remark.
			DbParameter[] parms =
										{
											DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,info.CardId),
											DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,20,info.Name),
											DbHelper.MakeInParam("@sortid",(DbType)OleDbType.Integer,4,info.SortId),
											DbHelper.MakeInParam("@state",(DbType)OleDbType.VarWChar,20,info.State),
											DbHelper.MakeInParam("@shortname",(DbType)OleDbType.VarWChar,20,info.ShortName),
											DbHelper.MakeInParam("@sex",(DbType)OleDbType.VarWChar,10,info.Sex),
											DbHelper.MakeInParam("@mark",(DbType)OleDbType.Integer,4,info.Mark),
											DbHelper.MakeInParam("@consumetime",(DbType)OleDbType.Integer,4,info.ConsumeTime),
											DbHelper.MakeInParam("@consumeprice",(DbType)OleDbType.Decimal,8,info.ConsumePrice),
											DbHelper.MakeInParam("@havebrithawake",(DbType)OleDbType.Boolean,10,info.HaveBrithAwake),
											DbHelper.MakeInParam("@brithtime",(DbType)OleDbType.Date,8,info.BrithTime),
											DbHelper.MakeInParam("@qq",(DbType)OleDbType.VarWChar,20,info.QQ),
											DbHelper.MakeInParam("@email",(DbType)OleDbType.VarWChar,100,info.Email),
											DbHelper.MakeInParam("@telnum",(DbType)OleDbType.VarWChar,20,info.TelNum),
											DbHelper.MakeInParam("@address",(DbType)OleDbType.VarWChar,100,info.Address),
											DbHelper.MakeInParam("@owedmoney",(DbType)OleDbType.Decimal,8,info.OwedMoney),
											DbHelper.MakeInParam("@addtime",(DbType)OleDbType.Date,8,info.AddTime),
											DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
											DbHelper.MakeInParam("@value",(DbType)OleDbType.Decimal,4,info.Value),
											DbHelper.MakeInParam("@discount",(DbType)OleDbType.Decimal,4,info.Discount),
											DbHelper.MakeInParam("@pwd",(DbType)OleDbType.VarWChar,32,info.Pwd)
										};

            int retval = 0;
            // The new member's id is taken as the highest id in the table, read right after the
            // insert inside the same transaction.
            string sqlg = string.Format("select top 1 id from [{0}member] order by id desc", BaseConfigs.GetTablePrefix);

            // This connection belongs to this method alone and is closed in the finally block
            // below.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, parms);
                    retval = Utils.StrToInt(DbHelper.ExecuteScalar(trans, CommandType.Text, sqlg), 0);
                    trans.Commit();
                }

                catch (Exception e)
                {
                    // Rollback removes the inserted row, so a failure leaves no new member behind;
                    // the exception then propagates to the caller.
                    trans.Rollback();
                    throw e;
                }
                finally
                {
                    // Runs on success and on failure alike, releasing the connection that this
                    // method opened.
                    conn.Close();
                }
            }

            // Returns 0 only when the read-back id did not convert to a number.
            return retval;
		}

		/// <summary>
		/// 修改会员基本信息
		/// </summary>
		/// <param name="info">会员实体</param>
		public void UpdateMember(MemberInfo info)
		{
            // Card number is not among the updated columns; EditMemberCard changes it together
            // with every table that refers to it.
            string strSql = string.Format(@"update [{0}member] set [name]=@name,[sortid]=@sortid,[state]=@state,[shortname]=@shortname,[sex]=@sex,[mark]=@mark,[consumetime]=@consumetime,[consumeprice]=@consumeprice,[havebrithawake]=@havebrithawake,[brithtime]=@brithtime,[qq]=@qq,[email]=@email,[telnum]=@telnum,[address]=@address,[owedmoney]=@owedmoney,[addtime]=@addtime,[remark]=@remark,[value]=@value,[discount]=@discount,[pwd]=@pwd where [id]=@id", BaseConfigs.GetTablePrefix);
			// @id comes last because its placeholder is the last one, in the where clause;
			// position, not name, decides the binding.
			DbParameter[] parms =
										{
											DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,20,info.Name),
											DbHelper.MakeInParam("@sortid",(DbType)OleDbType.Integer,4,info.SortId),
											DbHelper.MakeInParam("@state",(DbType)OleDbType.VarWChar,20,info.State),
											DbHelper.MakeInParam("@shortname",(DbType)OleDbType.VarWChar,20,info.ShortName),
											DbHelper.MakeInParam("@sex",(DbType)OleDbType.VarWChar,10,info.Sex),
											DbHelper.MakeInParam("@mark",(DbType)OleDbType.Integer,4,info.Mark),
											DbHelper.MakeInParam("@consumetime",(DbType)OleDbType.Integer,4,info.ConsumeTime),
											DbHelper.MakeInParam("@consumeprice",(DbType)OleDbType.Decimal,8,info.ConsumePrice),
											DbHelper.MakeInParam("@havebrithawake",(DbType)OleDbType.Boolean,10,info.HaveBrithAwake),
											DbHelper.MakeInParam("@brithtime",(DbType)OleDbType.Date,8,info.BrithTime),
											DbHelper.MakeInParam("@qq",(DbType)OleDbType.VarWChar,20,info.QQ),
											DbHelper.MakeInParam("@email",(DbType)OleDbType.VarWChar,100,info.Email),
											DbHelper.MakeInParam("@telnum",(DbType)OleDbType.VarWChar,20,info.TelNum),
											DbHelper.MakeInParam("@address",(DbType)OleDbType.VarWChar,100,info.Address),
											DbHelper.MakeInParam("@owedmoney",(DbType)OleDbType.Decimal,8,info.OwedMoney),
											DbHelper.MakeInParam("@addtime",(DbType)OleDbType.Date,8,info.AddTime),
											DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
											DbHelper.MakeInParam("@value",(DbType)OleDbType.Decimal,4,info.Value),
											DbHelper.MakeInParam("@discount",(DbType)OleDbType.Decimal,4,info.Discount),
											DbHelper.MakeInParam("@pwd",(DbType)OleDbType.VarWChar,32,info.Pwd),
											DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,info.Id)
										};
			// Runs outside any transaction; an id that matches no row changes nothing and raises
			// no error.
			DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);

		}

		/// <summary>
		/// 清除用户标记状态
		/// </summary>
		/// <param name="id">客户ID</param>
		public void ClearMemberMark(int id)
		{
			// Resets one member's points to zero; the member's other columns stay untouched.
			string strSql = string.Format("update [{0}member] set [mark]=0 where [id]=@id", BaseConfigs.GetTablePrefix);
			DbParameter[] parms = { DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, id) };
			DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
		}

		/// <summary>
		/// 清除所有用户的标记状态
		/// </summary>
		public void ClearMemberMark()
		{
			// Has no where clause, so every member row's mark becomes 0.
			string strSql = string.Format("update [{0}member] set [mark]=0", BaseConfigs.GetTablePrefix);
			DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
		}

		/// <summary>
		/// Records a fullmoney row from info, adds info.Money to the member's stored value and
		/// subtracts mark points, all in one transaction, then returns the highest fullmoney id.
		/// For example, value 100 and mark 200, with info.Money 20 and mark 50, become value 120
		/// and mark 150.
		/// </summary>
		public int UpdateMemberMarkToMoney(FullMoneyInfo info, int mark,decimal money)
		{
            int retval = 0;
            DbParameter[] parms1 =
								{
									DbHelper.MakeInParam("@clientid",(DbType)OleDbType.Integer,4,info.ClientId),
									DbHelper.MakeInParam("@money",(DbType)OleDbType.Decimal,4,info.Money),
									DbHelper.MakeInParam("@beforemoney",(DbType)OleDbType.Decimal,4,info.BeforeMoney),
									DbHelper.MakeInParam("@favourtype",(DbType)OleDbType.VarWChar,20,info.FavourType),
									DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark)
								};
			// The fullmoney row keeps the amount, the balance before it, the favour type and a
			// remark for the client.
			string sql1 = "insert into [" + BaseConfigs.GetTablePrefix + "fullmoney] ([clientid],[money],[beforemoney],[favourtype],[remark]) values(@clientid,@money,@beforemoney,@favourtype,@remark)";

			DbParameter[] parms2 =
								{
                                    DbHelper.MakeInParam("@fullmoney",(DbType)OleDbType.Decimal,4,info.Money),
									DbHelper.MakeInParam("@mark",(DbType)OleDbType.Integer,4,mark),
									DbHelper.MakeInParam("@clientid",(DbType)OleDbType.Integer,4,info.ClientId)
								};

			// Both changes are applied relative to the stored values, so repeating a call with the
			// same arguments applies them a second time.
			string sql2 = "update [" + BaseConfigs.GetTablePrefix + "member] set [value] =[value]+@fullmoney,[mark]=[mark]-@mark where [id]=@clientid";

			OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
			conn.Open();
			using (OleDbTransaction trans = conn.BeginTransaction())
			{
				try
				{
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql1, parms1);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, parms2);
					// Read after both statements inside the same transaction, before commit.
					object obj = DbHelper.ExecuteScalar(trans, CommandType.Text, "select max(id) from crm_fullmoney ");
					retval = obj != null ? (int)obj : 0;
					// Commit happens only after all three statements succeed, so the history row
					// and the balance change always land together.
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
            return retval;
		}

		/// <summary>
		/// 修改会员卡的卡号
		/// </summary>
		/// <param name="newcardid">新卡号</param>
		/// <param name="oldcardid">老卡号</param>
		public void EditMemberCard(string newcardid, string oldcardid)
		{
			// The same two parameters serve all six updates. Each update names @newcardid in its
			// set clause before @oldcardid in its where clause, which matches the array order.
			DbParameter[] parms =
									{
										DbHelper.MakeInParam("@newcardid",(DbType)OleDbType.VarWChar,20,newcardid),
										DbHelper.MakeInParam("@oldcardid",(DbType)OleDbType.VarWChar,20,oldcardid)
									};
			string sqlMember = string.Format("update [{0}member] set [cardid]=@newcardid where [cardid]=@oldcardid", BaseConfigs.GetTablePrefix);
			string sqlAwake = string.Format("update [{0}awake] set [vipcode]=@newcardid where [vipcode]=@oldcardid", BaseConfigs.GetTablePrefix);
			string sqlBill = string.Format("update [{0}bill] set [cardid]=@newcardid where [cardid]=@oldcardid", BaseConfigs.GetTablePrefix);
			string sqlCars = string.Format("update [{0}cars] set [cardid]=@newcardid where [cardid]=@oldcardid ", BaseConfigs.GetTablePrefix);
			string sqlDinnerSale = string.Format("update [{0}dinnersale] set [cardid]=@newcardid where [cardid]=@oldcardid ", BaseConfigs.GetTablePrefix);
			string sqlMemberDinnerItem = string.Format("update [{0}memberdinneritem] set [cardid]=@newcardid where [cardid]=@oldcardid", BaseConfigs.GetTablePrefix);

			// The six updates share one transaction. The member row and its awake, bill, cars,
			// dinnersale and memberdinneritem rows switch to the new number together or not at
			// all; awake stores the number in vipcode.
			OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
			conn.Open();
			using (OleDbTransaction trans = conn.BeginTransaction())
			{
				try
				{
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMember, parms);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlAwake, parms);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlBill, parms);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlCars, parms);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlDinnerSale, parms);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMemberDinnerItem, parms);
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
		/// 删除会员,并非完全删除，而是修改正常状态status
		/// </summary>
		public void DeleteMember(int id, String state)
		{
			// Soft delete: only the state column changes, so related rows remain. The
			// GetMemberList state filters then decide whether the member still appears.
			DbParameter[] parms =
									   {
											DbHelper.MakeInParam("@state",(DbType)OleDbType.VarWChar,20,state),
											DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
										};
			string sql = string.Format("update [{0}member] set [state]=@state where [id]=@id ", BaseConfigs.GetTablePrefix);
			DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
		}

		/// <summary>
		/// 删除会员，将某会员及跟该会员有关的信息都全部一并删除
		/// </summary>
		/// <param name="cardid">会员卡号</param>
		/// <param name="id">会员实体ID</param>
		public void DeleteMember(string cardid, int id)
		{
			// Two parameter arrays are needed because the eight deletes key on different columns:
			// member, fullmoney and repayment by id, and the rest by card number.
			DbParameter[] parms2 =
									   {
											DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
										};
			DbParameter[] parmsCard =
									   {
											DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid)
										};
			string sqlMember = string.Format("delete from [{0}member] where [id]=@id ", BaseConfigs.GetTablePrefix);
			string sqlMemberCars = string.Format("delete from [{0}cars] where cardid=@cardid ", BaseConfigs.GetTablePrefix);
			string sqlMoney = string.Format("delete from [{0}fullmoney] where clientid=@id ", BaseConfigs.GetTablePrefix);
			string sqlDinnerSale = string.Format("delete from [{0}dinnersale] where cardid=@cardid ", BaseConfigs.GetTablePrefix);
			string sqlBill = string.Format("delete from [{0}bill] where cardid=@cardid ", BaseConfigs.GetTablePrefix);
			string sqlMemberDinnerItem = string.Format("delete from [{0}memberdinneritem] where cardid=@cardid ", BaseConfigs.GetTablePrefix);
			string sqlAwake = string.Format("delete from [{0}awake] where vipcode=@cardid ", BaseConfigs.GetTablePrefix);
			string sqlRepayment = string.Format("delete from [{0}repayment] where clientid=@id ", BaseConfigs.GetTablePrefix);

			// All eight deletes run in one transaction, so if any fails none of them stay applied
			// and the exception is rethrown.
			OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
			conn.Open();
			using (OleDbTransaction trans = conn.BeginTransaction())
			{
				try
				{
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMember, parms2);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMemberCars, parmsCard);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMoney, parms2);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlDinnerSale, parmsCard);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlBill, parmsCard);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMemberDinnerItem, parmsCard);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlAwake, parmsCard);
					DbHelper.ExecuteNonQuery(trans, CommandType.Text, sqlRepayment, parms2);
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
        /// 获得会员IDataReader(返回所有会员表记录)
        /// </summary>
        /// <param name="topNum">返回条记录(0返回所有)</param>
        /// <param name="sortid">会员级别</param>
        /// <param name="state">状态</param>
        /// <param name="str">查找的字符串</param>
        /// <param name="isowedmoney">显示欠款（mark标记优先）</param>
        /// <param name="oby">排序方式</param>
        /// <returns></returns>
        public IDataReader GetMemberList(int topNum, int sortid, string state,string str, int oby,bool isowedmoney)
		{
			// @state is the only bound parameter; rows whose state equals it are excluded from
			// both halves of the union.
			DbParameter[] parms =
									  {
										DbHelper.MakeInParam("@state",(DbType)OleDbType.VarWChar,20,state)
									  };
			//散客，没有卡号，只消费的客户处理-------开始
			string innersql = string.Format(@" select m.*,c.carnum,c.carbrand,c.agenttime,c.yearcheckdate,c.consumemoney from [{0}member] as m left join[{0}cars] as c  on m.[cardid]=c.[cardid] where m.[state]<>@state and m.[cardid]='000000000' ", BaseConfigs.GetTablePrefix);
			// The result has the shape: walk-in rows union all (select top N * from (carded rows,
			// filtered and ordered) plus an optional keyword filter).
			innersql += string.Format("union all (select");
			// topNum 10 asks for the top 9 carded rows, while topNum 0 or less uses top 100
			// percent, which means every row.
			innersql += topNum > 0 ? string.Format(" top {0} ", (topNum - 1)) : " top 100 percent ";
			innersql += string.Format(" * from (select m.*,c.carnum,c.carbrand,c.agenttime,c.yearcheckdate,c.consumemoney from [{0}member] as m left join [{0}cars] as c on m.[cardid]=c.[cardid] where m.[state]<>@state and m.[cardid]<>'000000000'", BaseConfigs.GetTablePrefix);
			// A sortid of 0 or less means all levels; a positive value is written into the SQL as
			// an integer.
			if (sortid > 0)
			{
				innersql += string.Format(" and m.[sortid]={0}", sortid);
			}
            // Owed-money mode keeps only nonzero balances, largest first; otherwise the newest
            // members come first by addtime.
            if (isowedmoney)
            {
                innersql += string.Format(" and m.[owedmoney]<> 0", sortid);
                innersql += string.Format(" order by m.[owedmoney] desc", sortid);
            }
            else
            {
				innersql += string.Format(" order by m.[addtime] desc", sortid);
			}
			innersql += string.Format(" )", sortid);
			// The keyword filter attaches to the outer select over the derived table, so it
			// narrows only carded rows. Walk-in rows from the first branch are returned whatever
			// the keyword is. Quotes are doubled so the text stays inside each like literal.
			if (!string.IsNullOrEmpty(str))
			{
				string keyword = str.Replace("'", "''");
				innersql = innersql + " where name like '%" + keyword + "%' or cardid like '%" + keyword + "%' or carnum like '%" + keyword + "%' or telnum like '%" + keyword + "%' or carbrand like '%" + keyword + "%' ";
			}

            // Closes the parenthesis opened after union all.
            innersql += string.Format(" )", sortid);
            // The reader is returned open with @state bound; the oby argument does not take part
            // in the query.
            return DbHelper.ExecuteReader(CommandType.Text, innersql, parms);
		}

        /// <summary>
        /// 得到会员IDataReader(返回所有会员表记录)
        /// </summary>
        /// <param name="topNum">返回条记录(0返回所有)</param>
        /// <param name="sortid">会员级别</param>
        /// <param name="state">状态</param>
        /// <param name="oby">排序方式</param>
        /// <returns></returns>
        public IDataReader GetMemberList(int topNum, int sortid, string state, string oby)
        {
            string strSql = string.Format("select");
            // topNum 20 gives top 20, while 0 or less returns all matching rows.
            strSql += topNum > 0 ? string.Format(" top {0} ", topNum) : " top 100 percent ";
            // Rows with card number '000000000' are excluded, as in the carded half of the other
            // overload.
            strSql += string.Format(" * from [{0}member] where [cardid]<>'000000000' ", BaseConfigs.GetTablePrefix);
            if (sortid > 0) strSql += string.Format(" and [sortid]={0}", sortid);
            // state must not be null because Trim is called on it. Blank text skips the filter;
            // otherwise only that exact state matches, unlike the other overload, which excludes
            // it.
            if (state.Trim().Length > 0) strSql += string.Format(" and [state]='{0}'", state.Replace("'", "''"));
            // oby picks both a filter and an order: mark, owedmoney and consumeprice keep only
            // positive values, largest first. Any other value, including null, lists every row by
            // id, newest first.
            if (oby == "mark") strSql += string.Format(" and [mark]>0 order by [mark] desc", sortid);
            else if (oby == "owedmoney") strSql += string.Format(" and [owedmoney]>0 order by [owedmoney] desc", sortid);
            else if (oby == "consumeprice") strSql += string.Format(" and [consumeprice]>0 order by [consumeprice] desc", sortid);
            else strSql += string.Format(" order by [id] desc", sortid);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }   
    }
}
