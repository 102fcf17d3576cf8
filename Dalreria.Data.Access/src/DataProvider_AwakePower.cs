/*
 * Data access methods for an Access/OLE DB store that cover set-menu items, customer reminders,
 * administrator permissions and count cards (次卡). Each method builds SQL against tables, most of
 * them named with the configured prefix, and runs it through DbHelper. Most methods run a single
 * statement and bind values as parameters in the order their placeholders appear. List, count and
 * existence queries return readers, tables or scalars converted to numbers. The count-card methods
 * open their own OleDbConnection and run several inserts and updates in one OleDbTransaction. They
 * pass that transaction to the private UpdateFullMoney overload, so the stored-value balance
 * change commits or rolls back with the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

using Dalreria.Common;
using Dalreria.Entity;
using Dalreria.Config;

namespace Dalreria.Data.Access
{
    /// <summary>
    /// 数据接口access
    /// </summary>
	public partial class DataProvider:IDataProvider
	{
	
        #region 菜单套餐
        /// <summary>
        /// 修改菜单套餐
        /// </summary>
        public void UpdateDinnerItemInfo(DinnerItemInfo info)
        {
            // Each placeholder takes the matching DinnerItemInfo property, and info.Id picks the
            // row. Every other column is overwritten, including with any empty or zero values the
            // caller left in info.
            string strSql = string.Format("update [{0}dinneritem] set dinnerid=@dinnerid,productid=@productid,discount=@discount,times=@times,dinnertype=@dinnertype,timelimitarea=@timelimitarea,timelimit=@timelimit,timelimittype=@timelimittype where id=@id ", BaseConfigs.GetTablePrefix);
            // OLE DB binds parameters by position, not by name, so this array must list values in
            // the same order the placeholders appear in the SQL above, with @id last.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@dinnerid", (DbType)DataType.Int, 4, info.DinnerId),
                DbHelper.MakeInParam("@productid", (DbType)DataType.NVarChar, 20, info.ProductId),
                DbHelper.MakeInParam("@discount", (DbType)DataType.Double, 1, info.Discount),
                DbHelper.MakeInParam("@times", (DbType)DataType.Int, 4, info.Times),
                DbHelper.MakeInParam("@dinnertype", (DbType)DataType.NVarChar, 20, info.DinnerType),
                DbHelper.MakeInParam("@timelimitarea", (DbType)DataType.Int, 4, info.TimeLimitArea),
                DbHelper.MakeInParam("@timelimit", (DbType)DataType.Int, 4, info.TimeLimit),
                DbHelper.MakeInParam("@timelimittype", (DbType)DataType.NVarChar, 20, info.TimeLimitType),
                DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, info.Id)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// 删除菜单套餐
        /// </summary>
        /// <param name="dinnerid">菜单id</param>
        public void DeleteDinnerItemInfo(int dinnerid)
        {
            // Removes every item row that belongs to the given menu id, not a single item.
            // dinnerid is an int, so formatting it into the SQL can only insert digits and a sign.
            string strSql = string.Format("delete from [{0}dinneritem] where [dinnerid] = {1} ", BaseConfigs.GetTablePrefix, dinnerid);
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }
        /// <summary>
        /// 返回菜单项信息
        /// </summary>
        /// <param name="id">菜单项id</param>
        /// <returns>返回菜单项信息</returns>
        public DinnerItemInfo GetDinnerItemInfo(int id)
        {
            // Stays null when no row matches, so callers must check the result for null.
            DinnerItemInfo info = null;
            string strSql = string.Format("select * from [{0}dinneritem] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, id)
            };
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strSql, parms))
            {
                // The id filter is expected to yield at most one row. If several come back, each
                // overwrites info and the last one read is returned.
                while (dr.Read())
                {
                    info = new DinnerItemInfo();
                    // int.Parse, and double.Parse for discount, throw on an empty or non-numeric
                    // column. The Utils.StrToInt calls are given 0 as their fallback value.
                    info.Id = int.Parse(dr["id"].ToString());
                    info.DinnerId = Utils.StrToInt(dr["dinnerid"].ToString(), 0);
                    info.ProductId = dr["productid"].ToString();
                    info.Discount = double.Parse(dr["discount"].ToString());
                    info.Times = Utils.StrToInt(dr["times"].ToString(), 0);
                    info.DinnerType = dr["dinnertype"].ToString();
                    info.TimeLimitArea = Utils.StrToInt(dr["timelimitarea"].ToString(), 0);
                    info.TimeLimit = Utils.StrToInt(dr["timelimit"].ToString(), 0);
                    info.TimeLimitType = dr["timelimittype"].ToString();
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 菜单DataReader
        /// </summary>
        public IDataReader GetDinnerItemDr()
        {
            // The caller receives an open reader and must close it. Rows come in descending id
            // order, and the 1=1 condition filters nothing.
            string strSql = string.Format("select * from [{0}dinneritem] where 1=1 order by [id] desc", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }
        /// <summary>
        /// 菜单DataReade
        /// </summary>
        /// <param name="dinnerid">菜单id</param>
        /// <returns>返回菜单</returns>
        public IDataReader GetDinnerItemDr(int dinnerid)
        {
            // Works like the parameterless overload but keeps only one menu's items. The int
            // dinnerid is formatted directly into the SQL.
            string strSql = string.Format("select * from [{0}dinneritem] where 1=1 and [dinnerid]={1} order by [id] desc", BaseConfigs.GetTablePrefix, dinnerid);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }
        #endregion

        #region 提醒管理
        /// <summary>
        /// 创建提醒
        /// </summary>
        /// <param name="info">提醒信息</param>
        public void CreateAwakeInfo(AwakeInfo info)
        {
            // Only five columns are written; awakeid, status, result and addtime are not set by
            // this insert.
            string strSql = string.Format("insert into [{0}awake] (vipcode,carnum,type,awaketime,content) values (@vipcode,@carnum,@type,@awaketime,@content)", BaseConfigs.GetTablePrefix);
            // Values are bound in the same order as the column list, because OLE DB binds
            // parameters by position.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@vipcode", (DbType)DataType.Varchar, 10, info.VipCode),
                                  DbHelper.MakeInParam("@carnum", (DbType)DataType.Varchar, 10, info.CarNum), 
                                  DbHelper.MakeInParam("@type", (DbType)DataType.Varchar, 10, info.Type),
                                  DbHelper.MakeInParam("@awaketime", (DbType)DataType.DateTime, 12, info.AwakeTime),
                                  DbHelper.MakeInParam("@content", (DbType)DataType.Varchar, 200, info.Content)
                                  };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// 修改年检、保险提醒
        /// </summary>
        /// <param name="info">提醒信息</param>
        public void UpdateAwakeInfo(AwakeInfo info)
        {
            // The row is chosen by awakeid. vipcode and status are not in the SET list, so this
            // method cannot move a reminder to another owner.
            string strSql = string.Format("update [{0}awake] set carnum=@carnum,type=@type,awaketime=@awaketime,content=@content,result=@result where awakeid=@awakeid ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@carnum", (DbType)DataType.Varchar, 10, info.CarNum), 
                                  DbHelper.MakeInParam("@type", (DbType)DataType.Varchar, 10, info.Type),
                                  DbHelper.MakeInParam("@awaketime", (DbType)DataType.DateTime, 12, info.AwakeTime),
                                  DbHelper.MakeInParam("@content", (DbType)DataType.Varchar, 200, info.Content),
                                  DbHelper.MakeInParam("@result", (DbType)DataType.Varchar, 10, info.Result),
                                  DbHelper.MakeInParam("@awakeid", (DbType)DataType.Int, 4, info.AwakeId)
				                  };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// 修改提醒结果为已联系
        /// </summary>
        /// <param name="awakeid">提醒id</param>
        public void UpdateAwakeResult(string awakeid)
        {
            // The id list goes through FilterIdList before it is placed inside IN (...), so only
            // integer ids reach the SQL. Every listed reminder gets the literal result '已联系'.
            string strSql = string.Format("update [{0}awake] set result='已联系' where awakeid in ({1}) ", BaseConfigs.GetTablePrefix, FilterIdList(awakeid));
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }
        /// <summary>
        /// 删除提醒
        /// </summary>
        /// <param name="awakeid">提醒id</param>
        public void DeleteAwakeInfo(string awakeid)
        {
            // Deletes every reminder whose id is in the comma-separated list, after the same
            // integer filtering as UpdateAwakeResult.
            string strSql = string.Format("delete from [{0}awake] where awakeid in ({1}) ", BaseConfigs.GetTablePrefix, FilterIdList(awakeid));
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }
        /// <summary>
        /// 只保留逗号分隔的整数id
        /// </summary>
        /// <param name="ids">逗号分隔的id</param>
        /// <returns>逗号分隔的整数id</returns>
        private static string FilterIdList(string ids)
        {
            // Rebuilds the list from parsed integers only. For example " 3, x,07 ," yields "3,7":
            // whitespace is trimmed, "x" and the empty tail are dropped, and "07" is rendered
            // again as 7.
            List<string> list = new List<string>();
            // A null argument is treated as an empty string, so the result is an empty string
            // rather than an exception.
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                    list.Add(value.ToString());
            }
            return string.Join(",", list.ToArray());
        }
        /// <summary>
        /// 返回提醒信息
        /// </summary>
        /// <param name="awakeid">提醒id</param>
        /// <returns>返回提醒信息</returns>
        public AwakeInfo GetAwakeInfo(int awakeid)
        {
            AwakeInfo info = null;
            // Uses an explicit column list that includes status and addtime, which CreateAwakeInfo
            // does not write.
            string strSql = string.Format("select awakeid,vipcode,carnum,status,type,awaketime,content,result,addtime from [{0}awake] where awakeid=@awakeid ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@awakeid", (DbType)DataType.Int, 4, awakeid)
                                  };
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strSql, parms))
            {
                while (dr.Read())
                {
                    info = new AwakeInfo();
                    // int.Parse and Convert.ToDateTime throw if awakeid, awaketime or addtime
                    // cannot be parsed from its string form.
                    info.AwakeId = int.Parse(dr["awakeid"].ToString());
                    info.VipCode = dr["vipcode"].ToString();
                    info.CarNum = dr["carnum"].ToString();
                    info.Status = dr["status"].ToString();
                    info.Type = dr["type"].ToString();
                    info.AwakeTime = Convert.ToDateTime(dr["awaketime"].ToString());
                    info.Content = dr["content"].ToString();
                    info.Result = dr["result"].ToString();
                    info.AddTime = Convert.ToDateTime(dr["addtime"].ToString());
                }
                dr.Close();
            }
            // Null when no reminder has that id.
            return info;
        }
        /// <summary>
        /// 根据车主、类别、日期判断提醒是否存在
        /// </summary>
        /// <param name="vipcode">车主编码</param>
        /// <param name="type">类别</param>
        /// <param name="dt">日期</param>
        /// <returns>存在返回:true;不存在返回:false</returns>
        public bool IsExistAwakeInfo(string vipcode, string type, DateTime dt)
        {
            // datediff('d', awaketime, @dt)=0 compares calendar days only, so a reminder stored at
            // 09:00 matches a @dt of 18:00 on the same day. The query counts every such row for
            // this owner and type.
            string strSql = string.Format("select count(0) from [{0}awake] where vipcode=@vipcode and type=@type and datediff('d',[awaketime], @dt)=0 ", BaseConfigs.GetTablePrefix);
            // A null vipcode or type becomes an empty string so each parameter has a value. The
            // parameters follow placeholder order.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@vipcode", (DbType)DataType.Varchar, 50, vipcode ?? string.Empty),
                                  DbHelper.MakeInParam("@type", (DbType)DataType.Varchar, 50, type ?? string.Empty),
                                  DbHelper.MakeInParam("@dt", (DbType)DataType.DateTime, 12, dt)
                                  };
            int num = Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strSql, parms), 0);
            // A count of 1 or more gives true. A result of 0, or one the conversion falls back to
            // 0 for, gives false.
            return num < 1 ? false : true;
        }
        /// <summary>
        /// 判断年检提醒是否存在
        /// </summary>
        /// <param name="vipcode">车主编码</param>
        /// <param name="carnum">车牌号码</param>
        /// <returns>存在返回:提醒id;不存在返回:0</returns>
        public int IsExistAwakeYearCheck(string vipcode, string carnum)
        {
            // The type is fixed to the literal '年检提醒', so only reminders of that type for this
            // owner and plate are found.
            string strSql = string.Format("select awakeid from [{0}awake] where vipcode=@vipcode and type='年检提醒' and carnum=@carnum ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@vipcode", (DbType)DataType.Varchar, 50, vipcode ?? string.Empty),
                                  DbHelper.MakeInParam("@carnum", (DbType)DataType.Varchar, 50, carnum ?? string.Empty)
                                  };
            // The scalar is the awakeid of the first matching row. With no row the conversion
            // falls back to 0, which the doc comment defines as "not found".
            return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strSql, parms), 0);
        }
        /// <summary>
        /// 判断车主是否有生日提醒
        /// </summary>
        /// <param name="vipcode">车主编码</param>
        /// <returns>存在返回:提醒id;不存在返回:0</returns>
        public int IsExistAwakeBirthday(string vipcode)
        {
            // Ordering by awaketime makes the scalar the id of the owner's earliest '生日提醒'
            // reminder when there are several.
            string strSql = string.Format("select awakeid from [{0}awake] where vipcode=@vipcode and type='生日提醒' order by awaketime ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@vipcode", (DbType)DataType.Varchar, 50, vipcode ?? string.Empty)
                                  };
            return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strSql, parms), 0);
        }
        /// <summary>
        /// 修改生日提醒
        /// </summary>
        /// <param name="info">提醒信息</param>
        public void UpdateAwakeBirthday(AwakeInfo info)
        {
            // The WHERE clause matches on vipcode and type instead of awakeid, so every reminder
            // of that type for the owner gets the same new values.
            string strSql = string.Format("update [{0}awake] set carnum=@carnum,awaketime=@awaketime,content=@content,result=@result where vipcode=@vipcode and type=@type ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@carnum", (DbType)DataType.Varchar, 10, info.CarNum), 
                                  DbHelper.MakeInParam("@awaketime", (DbType)DataType.DateTime, 12, info.AwakeTime),
                                  DbHelper.MakeInParam("@content", (DbType)DataType.Varchar, 200, info.Content),
                                  DbHelper.MakeInParam("@result", (DbType)DataType.Varchar, 10, info.Result),
                                  DbHelper.MakeInParam("@vipcode", (DbType)DataType.Varchar, 10, info.VipCode),
                                  DbHelper.MakeInParam("@type", (DbType)DataType.Varchar, 10, info.Type)
                                  };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// 修改年检
        /// </summary>
        /// <param name="info">提醒信息</param>
        /// <param name="oldcarnum">旧车牌号</param>
        public void UpdateAwakeYearCheck(AwakeInfo info, string oldcarnum)
        {
            // Matching on @oldcarnum lets the plate itself change. For example, oldcarnum A and
            // info.CarNum B moves the owner's matching reminder from plate A to plate B.
            string strSql = string.Format("update [{0}awake] set carnum=@carnum,awaketime=@awaketime,content=@content,result=@result where vipcode=@vipcode and type=@type and carnum=@oldcarnum ", BaseConfigs.GetTablePrefix);
            // @oldcarnum comes last because it is the last placeholder in the SQL, and binding is
            // positional.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@carnum", (DbType)DataType.Varchar, 10, info.CarNum), 
                                  DbHelper.MakeInParam("@awaketime", (DbType)DataType.DateTime, 12, info.AwakeTime),
                                  DbHelper.MakeInParam("@content", (DbType)DataType.Varchar, 200, info.Content),
                                  DbHelper.MakeInParam("@result", (DbType)DataType.Varchar, 10, info.Result),
                                  DbHelper.MakeInParam("@vipcode", (DbType)DataType.Varchar, 10, info.VipCode),
                                  DbHelper.MakeInParam("@type", (DbType)DataType.Varchar, 10, info.Type),
                                  DbHelper.MakeInParam("@oldcarnum", (DbType)DataType.Varchar, 10, oldcarnum)
                                  };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// 返回提醒DataReader
        /// </summary>
        /// <param name="type">提醒类别</param>
        /// <param name="result">提醒结果</param>
        /// <param name="searchkey">关键字查询:车主编码或车牌号</param>
        /// <param name="oby">排序方式数组:oby[0]:字段 oby[1]:desc或asc</param>
        /// <returns>返回DataReader</returns>
        public IDataReader GetAwakeDr(string type, string result, string searchkey, string[] oby)
        {
            // The filters are optional. Each non-blank argument adds its parameter here and is
            // then replaced by its SQL fragment, so parameters are added in the order their
            // fragments appear in the query.
            List<DbParameter> parms = new List<DbParameter>();
            // type, result and searchkey must not be null, since Trim is called on each. A blank
            // value is replaced by a single space, so its format slot adds no condition.
            if (type.Trim().Length >= 1)
            {
                parms.Add(DbHelper.MakeInParam("@type", (DbType)DataType.Varchar, 50, type));
                type = " and [type]=@type ";
            }
            else
            {
                type = " ";
            }
            if (result.Trim().Length >= 1)
            {
                parms.Add(DbHelper.MakeInParam("@result", (DbType)DataType.Varchar, 50, result));
                result = " and [result]=@result ";
            }
            else
            {
                result = " ";
            }
            if (searchkey.Trim().Length >= 1)
            {
                // The same pattern is bound twice because a positional OLE DB parameter cannot
                // fill two placeholders. Searching "88" matches any vipcode or carnum that
                // contains 88.
                parms.Add(DbHelper.MakeInParam("@vipcodekey", (DbType)DataType.Varchar, 200, "%" + searchkey + "%"));
                parms.Add(DbHelper.MakeInParam("@carnumkey", (DbType)DataType.Varchar, 200, "%" + searchkey + "%"));
                searchkey = " and ( [vipcode] like @vipcodekey or [carnum] like @carnumkey) ";
            }
            else
            {
                searchkey = " ";
            }
            // oby must have at least two elements. Closing brackets are removed from the field
            // name so it cannot end the [ ] that wraps it in ORDER BY, and a null field becomes
            // empty.
            string orderfield = (oby[0] ?? string.Empty).Replace("]", string.Empty);
            // Only "desc", in any letter case and with surrounding spaces allowed, gives
            // descending order. Anything else, including null, becomes asc.
            string orderdirection = string.Equals((oby[1] ?? string.Empty).Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
            string strSql = @"select awakeid,vipcode,carnum,status,type,awaketime,content,result,addtime from [{0}awake] where 1=1 {1} {2} {3} order by [{4}] {5}";
            strSql = string.Format(strSql, BaseConfigs.GetTablePrefix, type, result, searchkey, orderfield, orderdirection);
            return DbHelper.ExecuteReader(CommandType.Text, strSql, parms.ToArray());
        }
        /// <summary>
        /// 返回今天需提醒的记录
        /// </summary>
        /// <returns>返回DataReader</returns>
        public IDataReader GetAwakeTodayDr()
        {
            // Returns reminders dated on the database's current day whose result is still '未联系',
            // ordered by owner code. The caller must close the reader.
            string strSql = string.Format("select awakeid,vipcode,carnum,status,type,awaketime,content,result,addtime from [{0}awake] where datediff('d',[awaketime], now())=0 and [result]='未联系' order by [vipcode] ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }
        /// <summary>
        /// 返回两个日期间的提醒记录
        /// </summary>
        /// <param name="startdate">起始日期</param>
        /// <param name="enddate">结束日期</param>
        /// <returns>返回DataReader</returns>
        public IDataReader GetAwakeYearCheckDr(string startdate,string enddate)
        {
            // Convert.ToDateTime parses the string arguments with the current culture and throws
            // on text it cannot read.
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@startdate", (DbType)DataType.DateTime, 8, Convert.ToDateTime(startdate)),
                                  DbHelper.MakeInParam("@enddate", (DbType)DataType.DateTime, 8, Convert.ToDateTime(enddate))
                                  };
            // The range is half-open: a reminder at exactly @enddate is excluded, so an end of
            // 00:00 leaves that whole day out. Only '年检提醒' rows still marked '未联系' are returned,
            // earliest first.
            string strSql = string.Format("select awakeid,vipcode,carnum,status,type,awaketime,content,result,addtime from [{0}awake] where [awaketime]>=@startdate and [awaketime] <@enddate and [result]='未联系' and [type]='年检提醒' order by [awaketime] ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, strSql,parms);
        }
        /// <summary>
        /// 返回今天需提醒的记录数量
        /// </summary>
        /// <returns>返回记录数量</returns>
        public int GetAwakeTodayCount()
        {
            // Uses the same conditions as GetAwakeTodayDr, so at the same moment the count equals
            // the number of rows that reader returns.
            string strSql = string.Format("select count(0) from [{0}awake] where datediff('d',[awaketime], now())=0 and [result]='未联系' ", BaseConfigs.GetTablePrefix);
            return Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strSql), 0);
        }
        #endregion

        #region 管理员权限
        /// <summary>
        /// 删除管理员权限
        /// </summary>
        /// <param name="adminid">管理员id</param>
        public void DeleteAdminPowerMapp(int adminid)
        {
            // Removes every permission mapping row for the admin, not a single permission.
            string strSql = string.Format("delete from [{0}adminpowermapp] where adminid=@adminid ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms = 
            {
                DbHelper.MakeInParam("@adminid", (DbType)DataType.Int, 4, adminid)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// 添加管理员权限
        /// </summary>
        /// <param name="adminid">管理员id</param>
        /// <param name="powerid">权限id</param>
        public void CreateAdminPowerMapp(int adminid, int powerid)
        {
            // Each call inserts one mapping row with flag fixed at 1.
            string strSql = string.Format("insert into [{0}adminpowermapp] (adminid,powerid,flag) values (@adminid,@powerid,1) ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@adminid", (DbType)DataType.Int, 4, adminid),
                                  DbHelper.MakeInParam("@powerid",(DbType)DataType.Int,4,powerid)
                                  };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }
        /// <summary>
        /// Returns the child permissions of the permission whose Power equals modelName, except
        /// 'SetLan', each left-joined with this admin's mapping. Children the admin lacks have null
        /// Flag and PowerId, which tells granted entries from ungranted ones.
        /// </summary>
        public DataTable GetOnePowerTreeWithAdminPower(string modelName,int adminId)
        {
            // adminId is an int formatted into the joined subquery, while modelName is bound
            // through the @power parameter.
            string sql = string.Format("Select * from ( Select * from [crm_AdminPower] where [power]<>'SetLan' and parentid in (Select id from [crm_AdminPower] where Power = @power) ) as t1 "+
                                        " left join (Select Flag,PowerId from crm_AdminPowerMapp Where AdminId ={0}) as vapm on vapm.powerid = t1.id",adminId);
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@power", (DbType)DataType.Varchar, 200, modelName ?? string.Empty)
                                  };
            return DbHelper.ExecuteDataset(CommandType.Text, sql, parms).Tables[0];
        }
        /// <summary>
        /// Joins the mapping, permission and admin tables to return the full permission rows
        /// granted to one admin. An admin id with no mappings yields an empty table.
        /// </summary>
        public DataTable GetAdminPower(int AdminId)
        {
            string sql = String.Format("Select vap.* from [crm_AdminPowerMapp] vapm,[crm_AdminPower] vap, [crm_Admin] va "+
                                        " Where vapm.PowerId =  vap.Id And vapm.AdminId = va.Id And va.Id={0}", AdminId);
            return DbHelper.ExecuteDataset(CommandType.Text, sql).Tables[0];
        }
        /// <summary>
        /// 判断权限
        /// </summary>
        /// <param name="AdminId">管理员id</param>
        public bool IsHavePower(PowerName powerName,int AdminId)
         {
            // Loads all of the admin's permissions and scans them, so each check costs one query
            // plus a linear scan.
            DataTable dt= GetAdminPower(AdminId);
             for(int i=0;i<dt.Rows.Count;i++)
             {
                 // Compares the Power column with the enum member's name, ignoring case. For
                 // example, a stored "ABC" matches a member named Abc.
                 if (dt.Rows[i]["Power"].ToString().ToLower() == powerName.ToString().ToLower())
                     return true;
             }
             return false;
         }

        /// <summary>
        /// 返回管理员中心权限表
        /// </summary>
        /// <returns>返回管理员中心权限表</returns>
        public IDataReader GetAdminPowerDr()
        {
            // Returns every permission row, including parentid for building the tree, in one open
            // reader that the caller must close.
            string strSql = string.Format("select id,parentid,power,powername from [{0}adminpower] ", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }
        /// <summary>
        /// 返回管理员中心权限
        /// </summary>
        /// <param name="parentid">父id</param>
        /// <returns>返回管理员中心权限表</returns>
        public IDataReader GetAdminPowerDr(int parentid)
        {
            // Only the direct children of parentid are returned, not deeper descendants.
            string strSql = string.Format("select id,parentid,power,powername from [{0}adminpower] where parentid={1} ", BaseConfigs.GetTablePrefix, parentid);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }
        #endregion

        #region 次卡
        /// <summary>
        /// 创建次卡
        /// </summary>
        /// <param name="info">次卡信息</param>
        /// <param name="money">实际充值金额(购买次卡收款金额)</param>
        /// <param name="yesmoney">收取财务金额</param>
        /// <param name="nomoney">子业务金额</param>
        /// <param name="remark">备注</param>
        /// <param name="fullmoney">充值金额</param>
        /// <param name="staffid">营业员id</param>
        public void CreateCard(NumberCardInfo info,decimal money,decimal yesmoney,decimal nomoney,string remark,decimal fullmoney,int staffid)
        {
            // Stays 0 until the transaction row exists. It then holds the id that links the new
            // card to that row.
            int transactionid = 0;
            // Every count-card purchase row gets parentid 5 and isdel 0.
            string strSql = "insert into [" + BaseConfigs.GetTablePrefix + "transaction] ([clientid],[parentid],[item],[money],[yesmoney],[nomoney],[transactiondate],[remark],[isdel],[staffid]) ";
            strSql += " values (@clientid,5,@item,@money,@yesmoney,@nomoney,@transactiondate,@remark,0,@staffid)";
            DbParameter[] parms ={
                                  DbHelper.MakeInParam("@clientid", (DbType)DataType.Int, 4, info.ClientId),
                                  DbHelper.MakeInParam("@item", (DbType)DataType.Int, 4, info.NumberCardItem),
                                  DbHelper.MakeInParam("@money", (DbType)DataType.Money, 8, money), 
                                  DbHelper.MakeInParam("@yesmoney", (DbType)DataType.Money, 8, yesmoney),
                                  DbHelper.MakeInParam("@nomoney", (DbType)DataType.Money, 8, nomoney),
                                  DbHelper.MakeInParam("@transactiondate", (DbType)DataType.DateTime, 8, info.CreateDate),
                                  DbHelper.MakeInParam("@remark", (DbType)DataType.Varchar, 200, remark),
                                  DbHelper.MakeInParam("@staffid", (DbType)DataType.Int, 4, staffid)
                                  };
            // A dedicated connection lets every statement below share one OleDbTransaction. The
            // finally block closes it whether the work commits or fails.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction sqlTran = conn.BeginTransaction())
            {
                try
                {
                    // The remaining steps run only when exactly one row was inserted. Otherwise
                    // Commit is never reached and none of the work is kept.
                    if (DbHelper.ExecuteNonQuery(sqlTran, CommandType.Text, strSql, parms) == 1)
                    {
                        // The new transaction id is read as the largest id in crm_transaction,
                        // inside the same transaction right after the insert.
                        transactionid = int.Parse(DbHelper.ExecuteScalar(sqlTran, CommandType.Text, "select max([id]) from crm_transaction").ToString());

                        string sqlcard = "insert into [crm_numbercard] ([clientid],[transactionid],[numbercarditem],[count],[overcount],[enddate],[createdate]) values (@clientid,@transactionid,@numbercarditem,@count,@overcount,@endate,@createdate) ";
                        DbParameter[] cardparms = new DbParameter[] { DbHelper.MakeInParam("@clientid", (DbType)DataType.Int, 4, info.ClientId),
                                                    DbHelper.MakeInParam("@transactionid", (DbType)DataType.Int, 4, transactionid),
                                                    DbHelper.MakeInParam("@numbercarditem", (DbType)DataType.Int, 4, info.NumberCardItem),
                                                    DbHelper.MakeInParam("@count", (DbType)DataType.Int, 4, info.Count),
                                                    DbHelper.MakeInParam("@overcount", (DbType)DataType.Int, 4, info.OverCount),
                                                    DbHelper.MakeInParam("@enddate", (DbType)DataType.DateTime, 8, info.EndDate),
                                                    DbHelper.MakeInParam("@createdate", (DbType)DataType.DateTime, 8, info.CreateDate)
                                                    };
                        string sqlclient ="update [" + BaseConfigs.GetTablePrefix + "client] set " 
                                           +" [money]=[money]+@money,[yesmoney]=[yesmoney]+@yesmoney, "
                                           +" nomoney=[nomoney]+@nomoney,TransactionCount=[TransactionCount]+1,RecentDate=@RecentDate,"
                                           +"integral=[integral]+@integral where [id]=@id ";
                        // Points equal the paid money times the first value of the
                        // IntegralMultiple config, rounded to a whole number by the "0" format.
                        // For example, money 100 with a multiple of 1.5 gives 150.
                        int integral = int.Parse((money * Convert.ToDecimal(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.IntegralMultiple.ToString())[0])).ToString("0"));

                        // The client's money fields and points are increased rather than
                        // overwritten. TransactionCount goes up by one and RecentDate records the
                        // time of this purchase.
                        DbParameter[] clientparms = new DbParameter[] { DbHelper.MakeInParam("@money", (DbType)DataType.Money, 8, money), 
                                    DbHelper.MakeInParam("@yesmoney", (DbType)DataType.Money, 8, yesmoney),
                                    DbHelper.MakeInParam("@nomoney", (DbType)DataType.Money, 8, nomoney),
                                    DbHelper.MakeInParam("@RecentDate", (DbType)DataType.DateTime, 8, System.DateTime.Now),
                                    DbHelper.MakeInParam("@integral", (DbType)DataType.Int, 4, integral),
                                    DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, info.ClientId)
                        };
                         
                        // The card row is written with the transaction id read above, then the
                        // client's totals are updated, both within sqlTran.
                        DbHelper.ExecuteNonQuery(sqlTran, CommandType.Text, sqlcard, cardparms);
                        DbHelper.ExecuteNonQuery(sqlTran, CommandType.Text, sqlclient, clientparms);
                        // When fullmoney is at least 1, the stored-value balance is also reduced.
                        // The deduction receives sqlTran so it rolls back with the rest if
                        // anything throws.
                        if (fullmoney >= 1)
                        {
                            UpdateFullMoney(fullmoney, money, info.ClientId, sqlTran);
                        }
                        
                        // Nothing is saved before this Commit. Any exception above goes to the
                        // catch, which rolls back and rethrows to the caller.
                        sqlTran.Commit();
                    }
                }
                catch (System.Exception)
                {
                    sqlTran.Rollback();
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// 充值次卡(修改次卡及交易表)
        /// </summary>
        /// <param name="info">次卡信息</param>
        /// <param name="money">实际充值金额(购买次卡收款金额)</param>
        /// <param name="yesmoney">收取财务金额</param>
        /// <param name="nomoney">子业务金额</param>
        /// <param name="fullmoney">充值金额大于1的话，修改充值金额</param>
        /// <param name="traninfo">次卡对应的交易信息</param>
        public void UpdateCard(NumberCardInfo info, decimal money, decimal yesmoney, decimal nomoney, decimal fullmoney, TransactionInfo traninfo)
        {
            //更新次卡
            string strSql = "update [crm_numbercard] set [numbercarditem]=@numbercarditem,[count]=@count,[overcount]=@overcount,[enddate]=@enddate,[createdate]=@createdate where [id]=@id ";
            // These values update the card chosen by info.Id. They follow placeholder order
            // because OLE DB binds by position.
            DbParameter[] parms ={DbHelper.MakeInParam("@numbercarditem", (DbType)DataType.Int, 4, info.NumberCardItem),
                                  DbHelper.MakeInParam("@count", (DbType)DataType.Int, 4, info.Count),
                                  DbHelper.MakeInParam("@overcount", (DbType)DataType.Int, 4, info.OverCount),
                                  DbHelper.MakeInParam("@endate", (DbType)DataType.DateTime, 8, info.EndDate), 
                                  DbHelper.MakeInParam("@createdate", (DbType)DataType.DateTime, 8, info.CreateDate),
                                  DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, info.Id)
                                  };
            //更新交易表
            string cardtransql = "update [crm_transaction] set [item]=@item,[money]=@money,[yesmoney]=@yesmoney, ";
            // The transaction row is chosen by info.TransactionId. Its money fields, remark and
            // staff come from traninfo, while item and date come from the card info.
            cardtransql += "[nomoney]=@nomoney,[remark]=@remark,[transactiondate]=@transactiondate,[staffid]=@staffid where [id]=@id ";
            DbParameter[] tranparms = new DbParameter[] {                                  
                                  DbHelper.MakeInParam("@item", (DbType)DataType.Int, 4, info.NumberCardItem),
                                  DbHelper.MakeInParam("@money", (DbType)DataType.Money, 8, traninfo.Money), 
                                  DbHelper.MakeInParam("@yesmoney", (DbType)DataType.Money, 8, traninfo.YesMoney),
                                  DbHelper.MakeInParam("@nomoney", (DbType)DataType.Money, 8, traninfo.NoMoney),
                                  DbHelper.MakeInParam("@remark", (DbType)DataType.Varchar, 200, traninfo.Remark),
                                  DbHelper.MakeInParam("@transactiondate", (DbType)DataType.DateTime, 8, info.CreateDate),
                                  DbHelper.MakeInParam("@staffid", (DbType)DataType.Int, 4, traninfo.StaffID),
                                  DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, info.TransactionId)
                                  };
            //更新客户
            string clienttionsql = "update [" + BaseConfigs.GetTablePrefix + "client]  set "
                                    +" [money]=[money]+@money,[yesmoney]=[yesmoney]+@yesmoney, "
                                    +" nomoney=[nomoney]+@nomoney,[integral]=[integral]+@integral where [id]=@id ";

            // Points are computed from money as in CreateCard and added to the client along with
            // money, yesmoney and nomoney. Unlike CreateCard, TransactionCount and RecentDate are
            // left unchanged.
            int integral = int.Parse((money * Convert.ToDecimal(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.IntegralMultiple.ToString())[0])).ToString("0"));
            DbParameter[] clientparms = new DbParameter[] { DbHelper.MakeInParam("@money", (DbType)DataType.Money, 8, money), 
                                        DbHelper.MakeInParam("@yesmoney", (DbType)DataType.Money, 8, yesmoney),
                                        DbHelper.MakeInParam("@nomoney", (DbType)DataType.Money, 8, nomoney),
                                        DbHelper.MakeInParam("@integral", (DbType)DataType.Int, 4, integral),
                                        DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, info.ClientId)
                                      };
            // As in CreateCard, one connection and one transaction cover the three updates and the
            // optional balance change.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction sqlTran = conn.BeginTransaction())
            {
                try
                {
                    // Runs in order: card, then its transaction row, then client totals. Affected
                    // row counts are not checked here, so zero matched rows still lead to the
                    // commit.
                    DbHelper.ExecuteNonQuery(sqlTran, CommandType.Text, strSql, parms);
                    DbHelper.ExecuteNonQuery(sqlTran, CommandType.Text, cardtransql, tranparms);
                    DbHelper.ExecuteNonQuery(sqlTran, CommandType.Text, clienttionsql, clientparms);
                    if (fullmoney >= 1)
                    {
                        UpdateFullMoney(fullmoney, money, info.ClientId, sqlTran);
                    }
                    // Reached only if every statement above succeeded.
                    sqlTran.Commit();
                }
                catch (System.Exception)
                {
                    sqlTran.Rollback();
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// 次卡充值修改充值卡余额
        /// </summary>
        /// <param name="fullmoney">充值金额</param>
        /// <param name="money">实际充值金额(购买充值卡收款金额)</param>
        /// <param name="clientid">车主id</param>
        protected void UpdateFullMoney(decimal fullmoney,decimal money,int clientid)
        {
            // Passing null runs the balance change on its own, outside any transaction.
            UpdateFullMoney(fullmoney, money, clientid, null);
        }
        /// <summary>
        /// The balance is reduced by money, the amount charged, and fullmoney only picks the
        /// branch. For example, fullmoney 300 and money 200 subtract 200, while fullmoney 150 and
        /// money 200 set the balance to 0.
        /// </summary>
        private void UpdateFullMoney(decimal fullmoney, decimal money, int clientid, OleDbTransaction tran)
        {
            string strSql = "";
            DbParameter[] parms ={};
            if (fullmoney >= money)
            {
                strSql = "update [" + BaseConfigs.GetTablePrefix + "client] set [fullmoney]=[fullmoney]-@money where id=@id ";
                parms = new DbParameter[] { DbHelper.MakeInParam("@money", (DbType)DataType.Money, 8, money), DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, clientid) };
            }
            else if (fullmoney >= 1 && fullmoney < money)
            {
                strSql = "update [" + BaseConfigs.GetTablePrefix + "client] set [fullmoney]=0 where id=@id ";
                parms = new DbParameter[] { DbHelper.MakeInParam("@id", (DbType)DataType.Int, 4, clientid) };
            }
            // With a transaction the statement joins it, as CreateCard and UpdateCard require.
            // Without one it runs by itself.
            if (tran == null)
                DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
            else
                DbHelper.ExecuteNonQuery(tran, CommandType.Text, strSql, parms);
        }
        #endregion
	}
}
