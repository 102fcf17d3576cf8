/*
 * Implements the Access-database side of the data provider for member points and balance, client
 * recent-activity dates, suppliers, cars, insurers and car brands. Each method builds an SQL
 * string, binds values through DbHelper.MakeInParam and runs it through DbHelper's
 * ExecuteNonQuery, ExecuteScalar, ExecuteReader or ExecuteDataset. Most table names are built from
 * BaseConfigs.GetTablePrefix, though a few queries name crm_client or crm_transaction directly.
 * Point changes read the point rule from DatabaseProvider configuration and add to the stored
 * integral, and ResetRecentDate reads a client's latest live transaction before writing.
 * Single-record getters copy one reader row into an entity and return null when nothing matches,
 * while list methods hand an open reader or a DataSet back to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using Dalreria.Common;
using Dalreria.Entity;
using Dalreria.Data;
using Dalreria.Config;

namespace Dalreria.Data.Access
{
    /// <summary>
    /// 提供CRM系统中所有数据库访问的实现(Access 数据库)
    /// </summary>
    public partial class DataProvider : IDataProvider
    {
        /// <summary>
        /// 为指定标识的会员增加数额为money的消费积分
        /// </summary>
        public void AddIntegral(int id, decimal money)
        {
            // Points are money times the first value of the PointRule setting, formatted with "0"
            // to a whole number and parsed back to int. For example, money 12.6 with a rule of 1
            // gives "13" and adds 13 points. A product outside the int range makes int.Parse throw
            // before any SQL runs.
            int integral = int.Parse((money * Convert.ToDecimal(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PointRule.ToString())[0])).ToString("0"));
            // OleDb with Access binds parameters by position, not by name. The array order must
            // therefore match the order of the placeholders in the SQL: @integral first, then @id.
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@integral", DbType.Boolean, 4, integral),
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            // The update adds to the stored value inside the statement, so it never reads the old
            // total first. If no client row has this id, nothing is changed and no error is
            // raised.
            string sqlStr = "update [" + BaseConfigs.GetTablePrefix + "client] set [integral]=[integral]+@integral where [id] =@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlStr, parms);
        }
        /// <summary>
        /// 为指定标识的会员修改数额,修改时原来是减后累加,而不是重新修改。
        /// </summary>
        /// <param name="id">会员标识</param>
        /// <param name="newmoney">修改后的数额</param>
        public void UpdateEditIntegral(int id, decimal newmoney)
        {
            // Uses the same rule and rounding as AddIntegral, applied to newmoney. For example,
            // newmoney 50 with a rule of 2 gives 100 points.
            int integral = int.Parse((newmoney * Convert.ToDecimal(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.PointRule.ToString())[0])).ToString("0"));
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@integral", DbType.Boolean, 4, integral),
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            // This is the same increment statement as AddIntegral. The stored integral grows by
            // the points computed above, and the old value is not overwritten.
            string sqlStr = "update [" + BaseConfigs.GetTablePrefix + "client] set [integral]=[integral]+@integral where [id] =@id";
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlStr, parms);
        }
        /// <summary>
        /// 获取消费积分
        /// </summary>
        /// <param name="id">会员Id</param>
        /// <returns>消费积分</returns>
        public int GetIntegral(int id)
        {
            // Only @id is bound, and it matches the single placeholder in the WHERE clause.
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            string sqlStr = "select integral from [" + BaseConfigs.GetTablePrefix + "client] where id=@id";
            // The scalar result goes to Utils.StrToInt with 0 as the fallback, so callers receive
            // an int rather than a database value.
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlStr, parms), 0);
        }
        /// <summary>
        /// 获取消费积分
        /// </summary>
        /// <param name="vipcode">会员号</param>
        /// <returns>消费积分</returns>
        public int GetIntegral(string vipcode)
        {
            // The member number is bound as a wide-character string of size 10.
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@vipcode", (DbType)OleDbType.VarWChar, 10, vipcode)
			};
            // This is the same lookup as the id overload, but it filters on vipcode. When several
            // clients share a vipcode, which row's integral comes back depends on the database.
            string sqlStr = "select integral from [" + BaseConfigs.GetTablePrefix + "client] where vipcode=@vipcode";
            // As with the id overload, 0 is passed as the fallback for Utils.StrToInt.
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlStr, parms), 0);
        }
        /// <summary>
        /// 获取客户总余额
        /// </summary>
        /// <param name="id">客户标识</param>
        /// <returns>该客户的余额</returns>
        public decimal GetClientFullMoney(int id)
        {
            // This query names crm_client directly instead of building the name from the
            // configured prefix. It reads that table whatever BaseConfigs.GetTablePrefix returns.
            string sqlstr = "select fullmoney from crm_client where id=@id ";
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            // The scalar is read as a string, then converted by Utils.StrToDecimal with 0 as the
            // fallback.
            return Utils.StrToDecimal(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, parms), 0);
        }


        /// <summary>
        /// 检查是否存在carlicence
        /// </summary>
        public bool IsCarLicence(string carlicence)
        {
            // The licence text is bound as a wide-character string of size 10.
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@carlicence", (DbType)OleDbType.VarWChar, 10, carlicence)
			};
            // COUNT(1) always returns a single row, so the scalar is a number even when nothing
            // matches.
            string sqlStr = "SELECT COUNT(1) FROM [" + BaseConfigs.GetTablePrefix + "client] WHERE [carlicence]=@carlicence";
            // Returns true whenever at least one client row has this licence. Two rows with the
            // same licence still give true.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sqlStr, parms)) >= 1;
        }
        /// <summary>
        ///查询并重设客户表的最近消费时间
        /// </summary>
        public void ResetRecentDate(int id)
        {
            // This @id array serves the MAX query and, on the branch below where no dated
            // transaction is found, the fallback update as well.
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            // Takes the newest transactiondate among this client's rows with isdel=0, so
            // soft-deleted transactions do not count. The lookup must run before either update,
            // because the update that follows depends on its result.
            string sqlstr = "select max(transactiondate) from crm_transaction where isdel=0 and clientid=@id ";
            // The code treats an empty string as meaning that no live transaction has a date.
            string newDate = DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, parms);
            // When a date comes back, it becomes the client's recentdate. For example, live
            // transactions on two different days set recentdate to the later of the two.
            if (newDate != "")
            {
                // The date string is converted with Convert.ToDateTime, using the current culture,
                // before it is bound as an OleDb Date. @recentdate comes first to match its place
                // in the SET clause ahead of @id.
                DbParameter[] dateParms =
                {
                    DbHelper.MakeInParam("@recentdate", (DbType)OleDbType.Date, 8, Convert.ToDateTime(newDate)),
                    DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
                };
                sqlstr = "update crm_client set recentdate=@recentdate where id=@id";
                DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, dateParms);
            }
            else
            {
                // Without any live transaction, recentdate falls back to the client's own
                // createdate, copied column to column inside the SQL.
                sqlstr = "update crm_client set recentdate=createdate where id=@id";
                DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parms);
            }
        }
        /// <summary>
        /// 直接读取客户table
        /// </summary>
        public DataTable GetCilentTable()
        {
            // Loads every row and column of crm_client into memory, without a filter or ordering,
            // and returns the first table of the DataSet.
            return DbHelper.ExecuteDataset("select * from crm_client").Tables[0];
        }

        #region 供应商
        /// <summary>
        /// 增加供应商
        /// </summary>
        public void CreateProviderInfo(ProviderInfo info)
        {
            // The id column is not in the insert list, so the database assigns it.
            string sql = string.Format("insert into [{0}provider] (providername,provideraddress,providertel,bankcard,remark) values (@providername,@provideraddress,@providertel,@bankcard,@remark) ", BaseConfigs.GetTablePrefix);
            // The values are bound as wide-character strings, in the same order as the column
            // list. Strings longer than each given size may be cut or rejected by the provider.
            DbParameter[] prams = 
			{ 
				DbHelper.MakeInParam("@providername",(DbType)OleDbType.VarWChar,50,info.ProviderName), 
				DbHelper.MakeInParam("@provideraddress",(DbType)OleDbType.VarWChar,100,info.ProviderAddress), 
				DbHelper.MakeInParam("@providertel",(DbType)OleDbType.VarWChar,20,info.ProviderTel), 
				DbHelper.MakeInParam("@bankcard",(DbType)OleDbType.VarWChar,20,info.BankCard), 
				DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        /// <summary>
        /// 更新供应商
        /// </summary>
        public void UpdateProviderInfo(ProviderInfo info)
        {
            // Overwrites every editable column of the provider whose id matches info.Id.
            string sql = string.Format("update [{0}provider] set [providername]=@providername,[provideraddress]=@provideraddress,[providertel]=@providertel,[bankcard]=@bankcard,[remark]=@remark where [id]=@id ", BaseConfigs.GetTablePrefix);
            // @id is last because its placeholder comes last, in the WHERE clause, and Access
            // binds parameters by position.
            DbParameter[] prams = 
			{ 
				DbHelper.MakeInParam("@providername",(DbType)OleDbType.VarWChar,50,info.ProviderName), 
				DbHelper.MakeInParam("@provideraddress",(DbType)OleDbType.VarWChar,100,info.ProviderAddress), 
				DbHelper.MakeInParam("@providertel",(DbType)OleDbType.VarWChar,20,info.ProviderTel), 
				DbHelper.MakeInParam("@bankcard",(DbType)OleDbType.VarWChar,20,info.BankCard), 
				DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark), 
				DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        /// <summary>
        /// 删除供应商
        /// </summary>
        public void DeleteProviderInfo(int id)
        {
            // Removes the supplier row with this id. If no row has that id, nothing happens.
            string sql = string.Format("delete from [{0}provider] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] prams = 
			{ 
				DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, prams);
        }
        /// <summary>
        /// 获取所有供应商
        /// </summary>
        /// <param name="providername">供应商名字</param>
        public IDataReader GetProviderDr(string providername)
        {
            // A name that is empty or only whitespace binds no parameter at all. Otherwise the
            // untrimmed name is wrapped as a LIKE pattern. For example, "abc" becomes "%abc%" and
            // matches any name that contains abc. A null providername throws here on Trim.
            DbParameter[] prams = providername.Trim().Length == 0 ? new DbParameter[0] : new DbParameter[] { DbHelper.MakeInParam("@providername", (DbType)OleDbType.VarWChar, 100, "%" + providername + "%") };
            // The parameter variable is reused to hold the optional filter clause. It is blank
            // when there is no name, so the SQL and the parameter array stay in step.
            providername = providername.Trim().Length == 0 ? " " : " and [providername] like @providername ";
            // "where 1=1" lets the optional clause always begin with "and", whether or not a
            // filter was added. Results are ordered by providername.
            string sql = string.Format("select * from [{0}provider] where 1=1 {1} order by [providername] ", BaseConfigs.GetTablePrefix, providername);
            // The reader is returned still open. The caller must read it and then close or dispose
            // it.
            return DbHelper.ExecuteReader(CommandType.Text, sql, prams);
        }
        /// <summary>
        /// 获取供应商信息
        /// </summary>
        public ProviderInfo GetProviderInfo(int id)
        {
            // Stays null when no row matches, and callers receive null.
            ProviderInfo info = null;
            string sql = string.Format("select * from [{0}provider] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] prams = 
			{ 
				DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, prams))
            {
                // Each row read replaces info, so if several rows ever matched, the last one would
                // be returned.
                while (dr.Read())
                {
                    info = new ProviderInfo();
                    // The id goes through ToString and then int.Parse. A DBNull id would throw
                    // here.
                    info.Id = int.Parse(dr["id"].ToString());
                    info.ProviderName = dr["providername"].ToString();
                    info.ProviderAddress = dr["provideraddress"].ToString();
                    info.ProviderTel = dr["providertel"].ToString();
                    info.BankCard = dr["bankcard"].ToString();
                    info.Remark = dr["remark"].ToString();
                }
                dr.Close();
            }
            return info;
        }
        #endregion
        #region 车辆
        /// <summary>
        ///创建一条车辆记录
        /// </summary>
        public void CreateCars(CarsInfo carsinfo)
        {
            // The column list and the VALUES list follow one fixed order. This query sets 22
            // columns, and id is left to the database.
            string sql = string.Format(@"insert into [{0}cars] ([carnum],[cardid],[carbrand],[carmodel],[carcolor],[companyname],[carframenum],[engnum],[runkilo],[drivername],[phonenum],[remark],[agentid],[haveagentawake],[agenttime],[haveyearcheck],[yearcheckdate],[consumetimes],[consumemoney],[buycardate],[addtime],[state]) values(@carnum,@cardid,@carbrand,@carmodel,@carcolor,@companyname,@carframenum,@engnum,@runkilo,@drivername,@phonenum,@remark,@agentid,@haveagentawake,@agenttime,@haveyearcheck,@yearcheckdate,@consumetimes,@consumemoney,@buycardate,@addtime,@state)", BaseConfigs.GetTablePrefix);

            // The parameters must stay in exactly the column order above, because Access binds
            // them by position. Adding or moving a column means changing the SQL and this array
            // together.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@carnum", (DbType)OleDbType.VarWChar, 20, carsinfo.CarNum),
                DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar, 20, carsinfo.CardId),
                DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar, 20, carsinfo.CarBrand),
                DbHelper.MakeInParam("@carmodel", (DbType)OleDbType.VarWChar, 20, carsinfo.CarModel),
                DbHelper.MakeInParam("@carcolor", (DbType)OleDbType.VarWChar, 20, carsinfo.CarColor),
                DbHelper.MakeInParam("@companyname", (DbType)OleDbType.VarWChar, 50, carsinfo.CompanyName),
                DbHelper.MakeInParam("@carframenum", (DbType)OleDbType.VarWChar, 20, carsinfo.CarFrameNum),
                DbHelper.MakeInParam("@engnum", (DbType)OleDbType.VarWChar, 20, carsinfo.EngNum),
                DbHelper.MakeInParam("@runkilo",DbType.Boolean,4,carsinfo.RunKilo),               
                DbHelper.MakeInParam("@drivername", (DbType)OleDbType.VarWChar, 20, carsinfo.DriverName),
                DbHelper.MakeInParam("@phonenum", (DbType)OleDbType.VarWChar, 20, carsinfo.PhoneNum),
                DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar, 200, carsinfo.Remark),
                DbHelper.MakeInParam("@agentid", DbType.Boolean, 4, carsinfo.AgentId),
                DbHelper.MakeInParam("@haveagentawake", DbType.Int32, 10, carsinfo.HaveAgentAwake),
                DbHelper.MakeInParam("@agenttime", DbType.Decimal, 8, carsinfo.AgentTime),
                DbHelper.MakeInParam("@haveyearcheck", DbType.Int32, 10, carsinfo.HaveYearCheck),
                DbHelper.MakeInParam("@yearcheckdate", DbType.Decimal, 8, carsinfo.YearCheckDate),
                DbHelper.MakeInParam("@consumetimes", DbType.Boolean, 4, carsinfo.Consumetimes),
                DbHelper.MakeInParam("@consumemoney", (DbType)OleDbType.Decimal, 8, carsinfo.ConsumeMoney),
                DbHelper.MakeInParam("@buycardate", DbType.Decimal, 8, carsinfo.BuyCarDate),
                DbHelper.MakeInParam("@addtime", DbType.Decimal, 8, carsinfo.AddTime),
                DbHelper.MakeInParam("@state", (DbType)OleDbType.VarWChar, 20, carsinfo.State)
            };

            // Runs the insert. Errors from the database are not caught here.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        ///更新一条车辆记录
        /// </summary>
        public void UpdateCars(CarsInfo carsinfo)
        {
            // Rewrites all 22 columns of the car whose id matches carsinfo.Id.
            string sql = string.Format(@"update [{0}cars] set [carnum]=@carnum,[cardid]=@cardid,[carbrand]=@carbrand,[carmodel]=@carmodel,[carcolor]=@carcolor,[companyname]=@companyname,[carframenum]=@carframenum,[engnum]=@engnum,[runkilo]=@runkilo,[drivername]=@drivername,[phonenum]=@phonenum,[remark]=@remark,[agentid]=@agentid,[haveagentawake]=@haveagentawake,[agenttime]=@agenttime,[haveyearcheck]=@haveyearcheck,[yearcheckdate]=@yearcheckdate,[consumetimes]=@consumetimes,[consumemoney]=@consumemoney,[buycardate]=@buycardate,[addtime]=@addtime,[state]=@state where [id]=@id", BaseConfigs.GetTablePrefix);
            // The order matches the SET list, with @id appended last for the WHERE clause.
            // Reordering any entry would write values into the wrong columns.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@carnum", (DbType)OleDbType.VarWChar, 20, carsinfo.CarNum),
                DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar, 20, carsinfo.CardId),
                DbHelper.MakeInParam("@carbrand", (DbType)OleDbType.VarWChar, 20, carsinfo.CarBrand),
                DbHelper.MakeInParam("@carmodel", (DbType)OleDbType.VarWChar, 20, carsinfo.CarModel),
                DbHelper.MakeInParam("@carcolor", (DbType)OleDbType.VarWChar, 20, carsinfo.CarColor),
                DbHelper.MakeInParam("@companyname", (DbType)OleDbType.VarWChar, 50, carsinfo.CompanyName),
                DbHelper.MakeInParam("@carframenum", (DbType)OleDbType.VarWChar, 20, carsinfo.CarFrameNum),
                DbHelper.MakeInParam("@engnum", (DbType)OleDbType.VarWChar, 20, carsinfo.EngNum),
                DbHelper.MakeInParam("@runkilo",DbType.Boolean,4,carsinfo.RunKilo),   
                DbHelper.MakeInParam("@drivername", (DbType)OleDbType.VarWChar, 20, carsinfo.DriverName),
                DbHelper.MakeInParam("@phonenum", (DbType)OleDbType.VarWChar, 20, carsinfo.PhoneNum),
                DbHelper.MakeInParam("@remark", (DbType)OleDbType.VarWChar, 200, carsinfo.Remark),
                DbHelper.MakeInParam("@agentid", DbType.Boolean, 4, carsinfo.AgentId),
                DbHelper.MakeInParam("@haveagentawake", DbType.Int32, 10, carsinfo.HaveAgentAwake),
                DbHelper.MakeInParam("@agenttime", DbType.Decimal, 8, carsinfo.AgentTime),
                DbHelper.MakeInParam("@haveyearcheck", DbType.Int32, 10, carsinfo.HaveYearCheck),
                DbHelper.MakeInParam("@yearcheckdate", DbType.Decimal, 8, carsinfo.YearCheckDate),
                DbHelper.MakeInParam("@consumetimes", DbType.Boolean, 4, carsinfo.Consumetimes),
                DbHelper.MakeInParam("@consumemoney", (DbType)OleDbType.Decimal, 8, carsinfo.ConsumeMoney),
                DbHelper.MakeInParam("@buycardate", DbType.Decimal, 8, carsinfo.BuyCarDate),
                DbHelper.MakeInParam("@addtime", DbType.Decimal, 8, carsinfo.AddTime),
                DbHelper.MakeInParam("@state", (DbType)OleDbType.VarWChar, 20, carsinfo.State),
                DbHelper.MakeInParam("@id",  DbType.Boolean,4,carsinfo.Id),
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 按Id删除一条车辆记录
        /// </summary>
        public void DeleteCars(int id)
        {
            // Deletes by id only. Rows in other tables that refer to this car are not touched
            // here.
            string sql = string.Format("delete from [{0}cars] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms = 
			{
                DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        ///返回一条车辆信息
        /// </summary>
        /// <param name="id">车辆记录id</param>
        /// <returns>实例</returns>
        public CarsInfo GetCarsInfo(int id)
        {
            // Returned as null when no car has this id.
            CarsInfo info = null;
            DbParameter[] parms = 
			{ 
                DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            string sql = string.Format("select * from [{0}cars] where [id]=@id", BaseConfigs.GetTablePrefix);
            // The using block disposes the reader even if a parse below throws. The explicit Close
            // covers only the normal path.
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                // Later rows overwrite earlier ones, but with a lookup by id at most one row is
                // expected.
                while (dr.Read())
                {
                    info = new CarsInfo();
                    // The id is parsed strictly, and a non-numeric value throws.
                    info.Id = int.Parse(dr["id"].ToString());
                    info.CarNum = dr["carnum"].ToString();
                    info.CardId = dr["cardid"].ToString();
                    info.CarBrand = dr["carbrand"].ToString();
                    info.CarModel = dr["carmodel"].ToString();
                    info.CarColor = dr["carcolor"].ToString();
                    info.CompanyName = dr["companyname"].ToString();
                    info.CarFrameNum = dr["carframenum"].ToString();
                    info.EngNum = dr["engnum"].ToString();
                    // Numeric fields go through Utils.StrToInt or StrToDecimal with a fallback of
                    // 0, so an empty value does not throw.
                    info.RunKilo = Utils.StrToInt(dr["runkilo"].ToString(), 0);
                    info.DriverName = dr["drivername"].ToString();
                    info.PhoneNum = dr["phonenum"].ToString();
                    info.Remark = dr["remark"].ToString();
                    info.AgentId = Utils.StrToInt(dr["agentid"].ToString(), 0);
                    // bool.Parse accepts only "True" or "False", ignoring case. The flag column
                    // must therefore render as one of those, and a null or numeric text throws.
                    info.HaveAgentAwake = bool.Parse(dr["haveagentawake"].ToString());
                    // Dates pass through Utils.GetDate with "1900-01-01" as the fallback, then
                    // Convert.ToDateTime. That year-1900 date stands in for a missing date in
                    // every date field here.
                    info.AgentTime = Convert.ToDateTime(Utils.GetDate(dr["agenttime"].ToString(), "1900-01-01"));
                    info.HaveYearCheck = bool.Parse(dr["haveyearcheck"].ToString());
                    info.YearCheckDate = Convert.ToDateTime(Utils.GetDate(dr["yearcheckdate"].ToString(), "1900-01-01"));
                    info.Consumetimes = Utils.StrToInt(dr["consumetimes"].ToString(), 0);
                    info.ConsumeMoney = Utils.StrToDecimal(dr["consumemoney"].ToString(), 0);
                    info.BuyCarDate = Convert.ToDateTime(Utils.GetDate(dr["buycardate"].ToString(), "1900-01-01"));
                    info.AddTime = Convert.ToDateTime(Utils.GetDate(dr["addtime"].ToString(), "1900-01-01"));
                    // State is stored and returned as plain text.
                    info.State = dr["state"].ToString(); 
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        ///返回一条车辆信息
        /// </summary>
        /// <param name="carnum">车辆车牌号码</param>
        /// <returns>实例</returns>
        public CarsInfo GetCarsInfo(string carnum)
        {
            // This lookup is by licence number instead of id. It returns null when nothing
            // matches.
            CarsInfo info = null;
            DbParameter[] parms = 
			{ 
                DbHelper.MakeInParam("@carnum",(DbType)OleDbType.VarWChar,20,carnum)
			};
            string sql = string.Format("select * from [{0}cars] where [carnum]=@carnum", BaseConfigs.GetTablePrefix);
            // The field mapping below repeats the id overload line for line, so a change to one
            // overload belongs in both.
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                // If several cars share this carnum, the values from the last row read are
                // returned.
                while (dr.Read())
                {
                    info = new CarsInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.CarNum = dr["carnum"].ToString();
                    info.CardId = dr["cardid"].ToString();
                    info.CarBrand = dr["carbrand"].ToString();
                    info.CarModel = dr["carmodel"].ToString();
                    info.CarColor = dr["carcolor"].ToString();
                    info.CompanyName = dr["companyname"].ToString();
                    info.CarFrameNum = dr["carframenum"].ToString();
                    info.EngNum = dr["engnum"].ToString();
                    info.RunKilo = Utils.StrToInt(dr["runkilo"].ToString(), 0);
                    info.DriverName = dr["drivername"].ToString();
                    info.PhoneNum = dr["phonenum"].ToString();
                    info.Remark = dr["remark"].ToString();
                    info.AgentId = Utils.StrToInt(dr["agentid"].ToString(), 0);
                    // As in the id overload, bool.Parse throws on any flag text other than True or
                    // False.
                    info.HaveAgentAwake = bool.Parse(dr["haveagentawake"].ToString());
                    info.AgentTime = Convert.ToDateTime(Utils.GetDate(dr["agenttime"].ToString(), "1900-01-01"));
                    info.HaveYearCheck = bool.Parse(dr["haveyearcheck"].ToString());
                    info.YearCheckDate = Convert.ToDateTime(Utils.GetDate(dr["yearcheckdate"].ToString(), "1900-01-01"));
                    info.Consumetimes = Utils.StrToInt(dr["consumetimes"].ToString(), 0);
                    info.ConsumeMoney = Utils.StrToDecimal(dr["consumemoney"].ToString(), 0);
                    info.BuyCarDate = Convert.ToDateTime(Utils.GetDate(dr["buycardate"].ToString(), "1900-01-01"));
                    info.AddTime = Convert.ToDateTime(Utils.GetDate(dr["addtime"].ToString(), "1900-01-01"));
                    info.State = dr["state"].ToString(); 
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        ///返回一条车辆信息
        /// </summary>
        public CarsInfo GetCarsInfoTemp(string cardid)
        {
            // Stays null when no car is tied to this card id.
            CarsInfo info = null;
            DbParameter[] parms = 
			{ 
                DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,20,cardid)
			};
            // Only five columns are selected. Reading any other column name from this reader would
            // throw, because it is not in the result set.
            string sql = string.Format("select [carnum],[carbrand],[carmodel],[engnum],[runkilo] from [{0}cars] where [cardid]=@cardid", BaseConfigs.GetTablePrefix);
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                // If a card id has several cars, only the last row read survives.
                while (dr.Read())
                {
                    // Id, dates, flags and the other fields keep CarsInfo's default values,
                    // because they are not read here.
                    info = new CarsInfo();
                    info.CarNum = dr["carnum"].ToString();
                    info.CarBrand = dr["carbrand"].ToString();
                    info.CarModel = dr["carmodel"].ToString();
                    info.EngNum = dr["engnum"].ToString();
                    info.RunKilo = Utils.StrToInt(dr["runkilo"].ToString(), 0);                                    
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 是否存在车辆车牌号码
        /// </summary>
        /// <param name="carnum">车牌号</param>
        public bool ExistsCarsCarNum(string carnum)
        {
            // The licence number is bound as a wide-character string of size 20.
            DbParameter[] parms =
			{
                DbHelper.MakeInParam("@carnum", (DbType)OleDbType.VarWChar, 20, carnum)
			};
            string sql = string.Format("SELECT COUNT(1) FROM [{0}cars] WHERE [carnum]=@carnum", BaseConfigs.GetTablePrefix);
            // Returns true when one or more cars have this carnum.
            return Convert.ToInt32(DbHelper.ExecuteScalar(CommandType.Text, sql, parms)) >= 1;
        }
        /// <summary>
        ///返回该客户的相关车辆
        /// </summary>
        public IDataReader GetCarsDr(string cardid)
        {
            // Selects every car tied to the given card id, with no ordering.
            string sql = string.Format("select * from [{0}cars] where cardid=@cardid ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms = 
			{ 
                DbHelper.MakeInParam("@cardid", (DbType)OleDbType.VarWChar, 20, cardid)
			};
            // The reader is returned open. The caller owns it and must close it.
            return DbHelper.ExecuteReader(CommandType.Text, sql, parms);
        }
        #endregion
        #region 保险公司

        /// <summary>
        ///创建一个保险公司记录
        /// </summary>
        public void CreateInsurerInfo(InsurerInfo info)
        {
            // The database assigns the id. issys stores info.IsSys.
            string sql = string.Format(@"insert into [{0}insurer] ([insurername],[insureraddress],[insurertel],[issys]) values (@insurername,@insureraddress,@insurertel,@issys)", BaseConfigs.GetTablePrefix);
            // The order matches the column list: name, address, telephone, then issys.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@insurername",(DbType)OleDbType.VarWChar,50,info.InsurerName),
                DbHelper.MakeInParam("@insureraddress",(DbType)OleDbType.VarWChar,100,info.InsurerAddress),
                DbHelper.MakeInParam("@insurertel",(DbType)OleDbType.VarWChar,20,info.InsurerTel),
                DbHelper.MakeInParam("@issys",DbType.Int32,10,info.IsSys)
            };
            // Runs the insert. Nothing is returned to the caller.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        ///更新一个保险公司记录
        /// </summary>
        public void UpdateInsurerInfo(InsurerInfo info)
        {
            // Rewrites the four editable columns of the insurer whose id matches info.Id.
            string sql = string.Format(@"update [{0}insurer] set [insurername]=@insurername,[insureraddress]=@insureraddress,[insurertel]=@insurertel,[issys]=@issys where id=@id ", BaseConfigs.GetTablePrefix);
            // @id comes last, matching the WHERE placeholder after the four SET values.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@insurername",(DbType)OleDbType.VarWChar,50,info.InsurerName),
                DbHelper.MakeInParam("@insureraddress",(DbType)OleDbType.VarWChar,100,info.InsurerAddress),
                DbHelper.MakeInParam("@insurertel",(DbType)OleDbType.VarWChar,20,info.InsurerTel),
                DbHelper.MakeInParam("@issys",DbType.Int32,10,info.IsSys),
                DbHelper.MakeInParam("@id", DbType.Boolean, 4, info.Id)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 按Id删除一条保险公司
        /// </summary>
        public void DeleteInsurerInfo(int id)
        {
            // Deletes the insurer row with this id. If no row matches, nothing happens.
            string sql = string.Format("delete from [{0}insurer] where id=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms = 
			{ 
                DbHelper.MakeInParam("@id", DbType.Boolean, 4, id)
			};
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
       
        /// <summary>
        /// 获取所有符合条件的保险公司DataReader
        /// </summary>
        public IDataReader GetInsurerDr(string insurername)
        {
            // Works the same way as GetProviderDr. A blank name binds nothing, and any other name
            // becomes a "%name%" LIKE pattern. A null name throws on Trim.
            DbParameter[] parms = insurername.Trim().Length == 0 ? new DbParameter[0] : new DbParameter[] { DbHelper.MakeInParam("@insurername", (DbType)OleDbType.VarWChar, 100, "%" + insurername + "%") };
            // The optional clause starts with "and" so it can follow the fixed "where 1=1".
            insurername = insurername.Trim().Length == 0 ? " " : " and [insurername] like @insurername ";
            string sql = string.Format("select * from [{0}insurer] where 1=1 {1} order by [insurername] ", BaseConfigs.GetTablePrefix, insurername);
            // The caller must close the returned reader.
            return DbHelper.ExecuteReader(CommandType.Text, sql, parms);
        }
        /// <summary>
        /// 获取所有保险公司DataSet
        /// </summary>
        public DataSet GetInsurerDs()
        {
            // Returns every insurer without a filter, ordered by name. The "where 1=1" here adds
            // no condition.
            string sql = string.Format("select * from [{0}insurer] where 1=1 order by [insurername] ", BaseConfigs.GetTablePrefix);            
            // Runs the query without parameters and returns the full DataSet.
            return DbHelper.ExecuteDataset(CommandType.Text, sql);
        }
       
        /// <summary>
        ///返回保险公司信息
        /// </summary>
        public InsurerInfo GetInsurerInfo(int id)
        {
            // Returned as null when no insurer has this id.
            InsurerInfo info = null;
            string sql = string.Format("select * from [{0}insurer] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms =
			{
				DbHelper.MakeInParam("@id",DbType.Boolean,4,id)
			};
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, parms))
            {
                // With a lookup by id, at most one row is expected. If several came back, the last
                // one would win.
                while (dr.Read())
                {
                    info = new InsurerInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.InsurerName = dr["insurername"].ToString();
                    info.InsurerAddress = dr["insureraddress"].ToString();
                    info.InsurerTel = dr["insurertel"].ToString();
                    // The issys value must render as "True" or "False", or bool.Parse throws.
                    info.IsSys = bool.Parse(dr["issys"].ToString());
                }
                dr.Close();
            }
            return info;
        }
        #endregion

        #region 汽车品牌

        /// <summary>
        ///创建一个汽车品牌
        /// </summary>
        public void CreateCarBrandInfo(CarBrandInfo info)
        {
            // brandname is bound as a narrow VarChar of size 50, not the wide VarWChar used in the
            // other tables.
            string sql = string.Format(@"insert into [{0}carbrand] ([brandname]) values (@brandname)", BaseConfigs.GetTablePrefix);
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@brandname",(DbType)OleDbType.VarChar,50,info.BrandName)
            };
            // Runs the insert. The database assigns the id.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        /// <summary>
        ///更新一个汽车品牌
        /// </summary>
        public void UpdateCarBrandInfo(CarBrandInfo info)
        {
            // Only the brand name changes. The row is chosen by id.
            string sql = string.Format(@"update [{0}carbrand] set [brandname]=@brandname where [id]=@id ", BaseConfigs.GetTablePrefix);
            // @brandname comes before @id, matching the order of the placeholders.
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@brandname",(DbType)OleDbType.VarChar,50,info.BrandName),
                DbHelper.MakeInParam("@id",DbType.Boolean,4,info.Id)
            };
            // If no brand has this id, the update changes nothing.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, parms);
        }
        #endregion
    }
}
