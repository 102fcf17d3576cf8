/*
 * Reads number-card data from an Access database through DbHelper in three ways: a remaining-count
 * check for one card, an export reader that joins cards to their non-deleted clients, and a
 * reminder reader for cards close to their end date. The export accepts a caller-supplied order
 * clause only after IsOrderByClause confirms it holds nothing but column names and directions.
 */
using System;
using System.Data;
using System.Data.Common;
using Dalreria.Entity;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace Dalreria.Data.Access
{
    /// <summary>
    /// 此类是：后台数据返回类，暂用于ACCESS
    /// 用于存储客户信息、成交记录信息、数字卡信息
    /// </summary>
    public partial class DataProvider
    {
        public bool IsOvercount(int numbercardid)
        {
            bool result = true;
            DbParameter[] parameters = { DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, numbercardid) };
            string sql = "select overcount from crm_numbercard where id=@id";
            // A count that converts to 0 or less gives false, so overcount 0 reports false and
            // overcount 3 reports true.
            int count = Dalreria.Common.Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parameters), 0);
            if (count <= 0)
            {
                result = false;
            }
            return result;
        }

        public IDataReader GetNumberCardRxport(string vipvode, string order)
        {
            string strSql = "select c.name as name,c.vipcode as vipcode,c.carlicence as carlicence,c.mobile as mobile,t.id as tid,t.ClientID as tclientid, t.numbercarditem as tnumbercarditem, t.count as tcount, t.overcount as tovercount,t.enddate,t.createdate as tcreatedate  from [crm_numbercard] t left join [crm_client] c on c.id=t.clientid where c.isdel=0 ";
            if (!string.IsNullOrEmpty(vipvode))
            {
                // Single quotes are doubled so that a code such as O'B stays inside the string
                // literal.
                strSql += "and vipcode= '" + vipvode.Replace("'", "''") + "' ";
            }
            // Any order text that fails the pattern, such as one containing a function call, is
            // replaced by ascending remaining count.
            if (string.IsNullOrEmpty(order) || !IsOrderByClause(order))
            {
                strSql += "order by t.overcount asc";
            }
            else
            {
                strSql += order;
            }
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }

        /// <summary>
        /// 判断是否为仅由列名及排序方向组成的 order by 子句
        /// </summary>
        private static bool IsOrderByClause(string order)
        {
            const string column = @"(\[?\w+\]?\.)?\[?\w+\]?(\s+(asc|desc))?";
            // The whole string must match: "order by", then one or more comma-separated columns,
            // each optionally bracketed and alias-qualified and each with an optional asc or desc.
            // "ORDER BY t.enddate desc, c.name" passes, while "order by len(name)" fails on the
            // parentheses.
            return Regex.IsMatch(order, @"^\s*order\s+by\s+" + column + @"(\s*,\s*" + column + @")*\s*$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 得到优惠卡提醒数据表
        /// </summary>
        /// <returns>返回IDataReader</returns>
        public IDataReader GetCardWarn(int reminddays)
        {
            // Keeps cards whose end date falls between today and today plus reminddays, using the
            // Access functions Date(), Format and DateAdd. With reminddays 7, cards ending today
            // through one week later are returned, soonest first.
            string strsql = "select c.id,vipcode,name,carlicence,mobile,numbercarditem,overcount,enddate from crm_client c right join crm_numbercard n  on c.id = n.clientid where isdel=0 and  enddate>=date() and Format(enddate, \"yyyy-mm-dd\") <= DateAdd('d'," + reminddays + ",date()) order by enddate";

            return DbHelper.ExecuteReader(CommandType.Text, strsql);
        }
    }
}
