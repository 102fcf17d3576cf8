/*
 * Reads and writes product, discount, repayment and stock-movement rows through DbHelper on an OLE
 * DB connection. Lookups each build one SQL string and bind values with DbHelper.MakeInParam. They
 * then map one row into an entity, return a scalar, or hand an open IDataReader to the caller.
 * Writes that touch several tables (repayments, stock in and stock out) open their own
 * OleDbConnection from DbHelper.ConnectionString and run every statement on one transaction; they
 * commit at the end, or roll back and rethrow on any exception, and the connection is closed in
 * finally. Product lookups use the fixed table name kc_product, while the other tables take the
 * BaseConfigs.GetTablePrefix prefix, and KC_GetNewProductCode relies on KC_IsExistProductCode
 * returning true for an unused code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Dalreria.Config;
using Dalreria.Entity;

namespace Dalreria.Data.Access
{
	public partial class DataProvider : IDataProvider
	{
        #region 库存管理
        /// <summary>
        /// 根据ID，提取一条商品记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public KCProductInfo KC_GetProductInfo(int id)
        {
            // The object is created before the query runs, so an id with no matching row returns
            // an instance holding default field values rather than null; callers cannot detect a
            // miss by checking for null.
            KCProductInfo info = new KCProductInfo();

            // The id is bound as a 4-byte integer parameter rather than written into the SQL text.
            DbParameter[] param ={
                        DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
                                };

            string strsql = "select * from [kc_product] where id=@id ";

            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strsql, param))
            {
                // If several rows matched, each pass overwrites the same object, so the last row
                // read wins.
                while (dr.Read())
                {
                    // int.Parse and DateTime.Parse accept only well-formed text, so an empty
                    // column value (DBNull turns into an empty string through ToString) in id,
                    // Unit, Address, Type, SumCount, OutCount or CreateDate makes the read throw.
                    info.ID = int.Parse(dr["id"].ToString());
                    info.Code = dr["code"].ToString();
                    info.Name = dr["name"].ToString();
                    info.Unit = int.Parse(dr["Unit"].ToString());
                    info.Address = int.Parse(dr["Address"].ToString());
                    info.Type = int.Parse(dr["Type"].ToString());
                    // Prices go through StrToDecimal with 0 as the second argument, unlike the
                    // integer columns, which are parsed strictly with int.Parse.
                    info.RetailPrice = Common.Utils.StrToDecimal(dr["retailprice"].ToString(), 0);
                    info.Model = dr["Model"].ToString();
                    info.SumCount = int.Parse(dr["SumCount"].ToString());
                    info.OutCount = int.Parse(dr["OutCount"].ToString());
                    info.AvgPrice = Common.Utils.StrToDecimal(dr["AvgPrice"].ToString(), 0);
                    info.CreateDate = DateTime.Parse(dr["CreateDate"].ToString());
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 根据ID，提取商品记录的某个字段
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string KC_GetProductFields(string fields, int id)
        {
            DbParameter[] param ={
                        DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
                                };

            // The requested name is wrapped in brackets with every ] doubled, so the whole string
            // is read as one identifier: "name" becomes [name], while "a,b" asks for a single
            // column literally named a,b rather than two columns. A null name turns into empty
            // brackets.
            string strsql = "select [" + (fields ?? string.Empty).Replace("]", "]]") + "] from [kc_product] where id=@id ";

            // Only the first column of the first row comes back, as text from ExecuteScalarToStr.
            return DbHelper.ExecuteScalarToStr(CommandType.Text, strsql, param);
        }
        /// <summary>
        /// 返回商品总数量
        /// </summary>
        /// <returns></returns>
        public int KC_GetProductSumCount()
        {
            // Sums the count column over every row of the table; the scalar text becomes an int
            // through StrToInt with 0 passed as the second argument.
            string strsql = "select sum(sumcount) from [kc_product] ";

            return Common.Utils.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strsql), 0);
        }
        /// <summary>
        /// 返回商品总金额
        /// </summary>
        /// <returns></returns>
        public decimal KC_GetProductSumPrice()
        {
            // Stock value is the sum of count times retail price per row: rows (3, 2.50) and (4,
            // 10) give 3*2.50 + 4*10 = 47.50.
            string strsql = "select sum(sumcount*retailprice) from [kc_product]";

            string result = DbHelper.ExecuteScalarToStr(CommandType.Text, strsql);
            // An empty string result is reported as 0; any other text must parse as a decimal, or
            // Convert.ToDecimal throws.
            if (result == "")
            {
                return 0;
            }
            else
            {
                return Convert.ToDecimal(result);
            }
        }
        /// <summary>
        /// 根据商品编号，返回商品ID
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public int KC_GetProductID(string code)
        {
            // The code is bound as a VarWChar parameter of size 16.
            DbParameter[] param ={
                        DbHelper.MakeInParam("@code",(DbType)OleDbType.VarWChar,16,code)
                                };

            string strsql=" select id from [kc_product] where code=@code ";
            // The scalar text is parsed with 0 passed as the second argument, and callers receive
            // that 0 when the text is not a number.
            return Common.TypeParse.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, strsql, param), 0);
        }
        /// <summary>
        /// 判断库存编号是否存在
        /// </summary>
        /// <param name="newcode"></param>
        /// <returns></returns>
        public bool KC_IsExistProductCode(string newcode)
        {
            // The result is true when the count is exactly "0", that is when no product row
            // carries the code. KC_GetNewProductCode depends on this meaning to accept a
            // candidate, so inverting it would change how codes are generated.
            bool isexist = false;

            string sqlstr = "select count(*) from [kc_product] where code=@code";

            DbParameter[] param ={
                        DbHelper.MakeInParam("@code",(DbType)OleDbType.VarWChar,16,newcode)
                                };

            // The test compares the text of COUNT(*), so any nonzero count gives false.
            if (DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, param) == "0")
            {
                isexist=true;
            }
            else
            {
                isexist = false;
            }

            return isexist;
        }
        /// <summary>
        /// 判断商品名称是否存在
        /// </summary>
        /// <param name="newname"></param>
        /// <returns>返回存在商品编号：0不存在</returns>
        public int KC_IsExistProductName(string newname)
        {
            // Returns the id of a product with exactly this name; per the summary, 0 stands for
            // none. With duplicate names the scalar holds the id from whichever row the query
            // returns first.
            string sqlstr = "select id from [kc_product] where name=@name";

            DbParameter[] param ={
                        DbHelper.MakeInParam("@name",(DbType)OleDbType.VarWChar,16,newname)
                                };

            // The name is bound with size 16, the same as product codes.
            return Common.TypeParse.StrToInt(DbHelper.ExecuteScalarToStr(CommandType.Text, sqlstr, param), 0);
        }
        /// <summary>
        /// 获取一个不重复的商品编号
        /// </summary>
        public string KC_GetNewProductCode()
        {
            string newcode = string.Empty;
            Random rd = new Random();//随机数产生
            // Random.Next excludes its upper bound, so candidates are six-digit numbers from
            // 100000 to 999998.
            string rs = rd.Next(100000, 999999).ToString();
            // A true result means no row uses rs yet, so it is returned. Otherwise the method
            // calls itself for a fresh candidate and repeats until an unused code is drawn.
            if (this.KC_IsExistProductCode(rs))
            {
                newcode = rs;
            }
            else
            {
                newcode = this.KC_GetNewProductCode();
            }
            return newcode;
        }
        #endregion
        #region 优惠方式

        /// <summary>
        /// 创建一个优惠方式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public void CreateFavourInfo(FavourInfo info)
        {
            // The table name is the configured prefix followed by favour. The values are bound in
            // the same order as the placeholders in the VALUES clause.
            string sqlstr = string.Format("insert into [{0}favour] " +
                 "([favourname],[ireal],[favour],[remark],[sort],[type]) " +
                 "values " +
                 "(@favourname,@ireal,@favour,@remark,@sort,@type)",
                    BaseConfigs.GetTablePrefix);

            // The OLE DB provider binds parameters by position, so this array must list values in
            // the order their placeholders appear in sqlstr.
            DbParameter[] param ={
                  DbHelper.MakeInParam("@favourname",(DbType)OleDbType.VarChar,20,info.FavourName),
                  DbHelper.MakeInParam("@ireal",(DbType)OleDbType.Decimal,8,info.IReal),
                  DbHelper.MakeInParam("@favour",(DbType)OleDbType.Decimal,8,info.Favour),
                  DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarChar,100,info.Remark),
                  DbHelper.MakeInParam("@sort",(DbType)OleDbType.Integer,4,info.Sort),
                  DbHelper.MakeInParam("@type",(DbType)OleDbType.VarChar,10,info.Type)
                                };

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, param);
        }
        /// <summary>
        /// 更新一个优惠方式
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public void UpdateFavourInfo(FavourInfo info)
        {
            // Every column is overwritten from info, so any field the caller left unset on the
            // object replaces the stored value rather than keeping it.
            string sqlstr = string.Format("update [{0}favour] " +
                 "set [favourname]=@favourname," +
                 "[ireal]=@ireal," +
                 "[favour]=@favour," +
                 "[remark]=@remark," +
                 "[sort]=@sort," +
                 "[type]=@type" +
                 " where [id]=@id ",
                BaseConfigs.GetTablePrefix);

            // @id comes last because the WHERE placeholder is the last one in the statement; an id
            // with no row updates nothing and raises no error.
            DbParameter[] param ={
                  DbHelper.MakeInParam("@favourname",(DbType)OleDbType.VarChar,20,info.FavourName),
                  DbHelper.MakeInParam("@ireal",(DbType)OleDbType.Decimal,8,info.IReal),
                  DbHelper.MakeInParam("@favour",(DbType)OleDbType.Decimal,8,info.Favour),
                  DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarChar,100,info.Remark),
                  DbHelper.MakeInParam("@sort",(DbType)OleDbType.Integer,4,info.Sort),
                  DbHelper.MakeInParam("@type",(DbType)OleDbType.VarChar,10,info.Type),
                  DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,info.Id)
                                };

            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr, param);
        }
        /// <summary>
        /// 删除一个优惠方式
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public void DeleteFavourInfo(string idList)
        {
            // Splits the comma-separated list and keeps only the parts that parse as integers,
            // each written back out with ToString. As a result the IN list is built from numerals
            // alone: " 3, x,7" yields "3,7".
            List<string> ids = new List<string>();
            foreach (string part in (idList ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            // When nothing valid remains, including a null or empty list, no statement is sent,
            // since an empty IN () list is not valid SQL.
            if (ids.Count == 0)
            {
                return;
            }

            string sqlstr = string.Format("delete from [{0}favour] where [id] in ({1}) ",
                    BaseConfigs.GetTablePrefix, string.Join(",", ids.ToArray()));

            // The ids are written into the SQL text, so this statement takes no parameter array.
            DbHelper.ExecuteNonQuery(CommandType.Text, sqlstr);
        }
        /// <summary>
        /// 获取一条优惠方式
        /// id=int
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FavourInfo GetFavourInfo(int id)
        {
            // Starts as null and is created only when a row is read, so a missing id returns null.
            // KC_GetProductInfo and GetRepaymentInfo instead return an empty object.
            FavourInfo info = null;

            string sqlstr = string.Format("select * from [{0}favour] where [id]=@id ",
                BaseConfigs.GetTablePrefix);

            DbParameter[] param ={
                        DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
                                };

            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlstr, param))
            {
                // The query matches on the key, so at most one row is expected. Convert.ToDecimal
                // and int.Parse throw on empty ireal, favour or sort values.
                while (dr.Read())
                {
                    info = new FavourInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.FavourName = dr["favourname"].ToString();
                    info.IReal = Convert.ToDecimal(dr["ireal"].ToString());
                    info.Favour = Convert.ToDecimal(dr["favour"].ToString());
                    info.Remark = dr["remark"].ToString();
                    info.Sort = int.Parse(dr["sort"].ToString());
                    info.Type = dr["type"].ToString();
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 获取一条优惠方式
        /// </summary>
        /// <param name="favourname"></param>
        /// <returns></returns>
        public FavourInfo GetFavourInfo(string favourname)
        {
            // Same mapping as the id overload but keyed on the name; null when no row matches, and
            // the last row read when names repeat.
            FavourInfo info = null;

            string sqlstr = string.Format("select * from [{0}favour] where [favourname]=@favourname ",
                BaseConfigs.GetTablePrefix);

            DbParameter[] param ={
                        DbHelper.MakeInParam("@favourname",(DbType)OleDbType.VarChar,20,favourname)
                                };

            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlstr, param))
            {
                while (dr.Read())
                {
                    info = new FavourInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.FavourName = dr["favourname"].ToString();
                    info.IReal = Convert.ToDecimal(dr["ireal"].ToString());
                    info.Favour = Convert.ToDecimal(dr["favour"].ToString());
                    info.Remark = dr["remark"].ToString();
                    info.Sort = int.Parse(dr["sort"].ToString());
                    info.Type = dr["type"].ToString();
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 获取系统中所有优惠方式
        /// strtype=employee,client,provider
        /// </summary>
        /// <param name="strtype"></param>
        /// <returns></returns>
        public IDataReader GetFavourDr(string strtype)
        {
            // An empty strtype drops the filter. Any other value, including null, adds the type
            // condition, and a null is then bound as an empty string. The 1=1 lets the optional
            // clause begin with "and".
            string condition = strtype == "" ? "" : " and [type]=@type";
            string sqlstr = string.Format("select * from [{0}favour] where 1=1 {1} order by [sort]",
              BaseConfigs.GetTablePrefix, condition);

            if (condition == "")
            {
                // Without the filter no parameter array is passed. The reader is returned open, so
                // the caller must close it.
                return DbHelper.ExecuteReader(CommandType.Text, sqlstr);
            }

            DbParameter[] param ={
                 DbHelper.MakeInParam("@type",(DbType)OleDbType.VarChar,50,strtype ?? "")
                               };

            // Results come ordered by sort under both branches.
            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, param);
        }
        /// <summary>
        /// 判断优惠方式是否存在
        /// 存在返回优惠方式数量
        /// </summary>
        /// <returns></returns>
        public int  IsExistFavourName(string favourname)
        {


            // Returns how many rows share the name, so 0 means the name is unused and any positive
            // number means it is taken.
            string sqlstr = string.Format("select count(favourname) from [{0}favour] where [favourname]=@favourname ",
              BaseConfigs.GetTablePrefix);

            DbParameter[] param ={
                 DbHelper.MakeInParam("@favourname",(DbType)OleDbType.VarChar,20,favourname)
                               };

            // Unlike the product lookups, this uses ExecuteScalar and passes its result straight
            // to StrToInt.
            return  Common.Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sqlstr, param), 0);

        }
        #endregion

        #region 会员表
        #region 还款表

        /// <summary>
        /// 创建一个客户还款，并减少客户应收款
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int CreateRepaymentInfo(RepaymentInfo info)
        {
            // Stays 0 unless the transaction reaches the max(id) query.
            int Id = 0;

            string sqlstr1 = string.Format("insert into [{0}repayment] (clientid,[money],premoney,remark,createdate) values (@clientid,@money,@premoney,@remark,@createdate)",
                Config.BaseConfigs.GetTablePrefix);

            DbParameter[] param1 ={
                                DbHelper.MakeInParam("@clientid",(DbType)OleDbType.Integer,4,info.ClientId),
                                DbHelper.MakeInParam("@money",(DbType)OleDbType.Decimal,4,info.Money),
                                DbHelper.MakeInParam("@premoney",(DbType)OleDbType.Decimal,4,info.PreMoney),
                                DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                DbHelper.MakeInParam("@createdate",(DbType)OleDbType.Date,12,info.CreateDate)
                                 };

            // Lowers the client's owed balance by both amounts at once: owing 500 with money 120
            // and premoney 30 leaves 350.
            string sqlstr2 = string.Format("update [{0}member] set [owedmoney]=[owedmoney]-@money-@premoney where [id]=@clientid ",
               Config.BaseConfigs.GetTablePrefix);

            // Parameters bind by position, so this third entry fills the @clientid slot even
            // though it is named @id. The order money, premoney, client must follow the
            // placeholders in sqlstr2.
            DbParameter[] param2 ={
                                     DbHelper.MakeInParam("@money",(DbType)OleDbType.Decimal,4,info.Money),
                                     DbHelper.MakeInParam("@premoney",(DbType)OleDbType.Decimal,4,info.PreMoney),
                                     DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,info.ClientId)
                                 };

            // The id returned to the caller is the largest id in the repayment table, read inside
            // the same transaction after the insert.
            string sqlstr3 = string.Format("select max(id) from [{0}repayment]",
              Config.BaseConfigs.GetTablePrefix);


            // A dedicated connection is opened so all three statements share one transaction;
            // finally closes it whether the commit or the rollback ran.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // The order is fixed: insert the repayment, lower the balance, then read the
                    // id. A failure at any step undoes both writes.
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlstr1, param1);
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlstr2, param2);
                    object result = DbHelper.ExecuteScalar(tran, CommandType.Text, sqlstr3);
                    // A null scalar gives 0; any other value is unboxed as int.
                    Id = result == null ? 0 : (int)result;
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back both writes before rethrowing, so the caller sees the failure and
                    // no half-applied repayment stays in the tables.
                    tran.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }

            return Id;
        }

        /// <summary>
        /// 获取一个客户还款
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public RepaymentInfo GetRepaymentInfo(int id)
        {
            // Returns an empty RepaymentInfo, not null, when the id has no row; the last matching
            // row wins if there are several.
            RepaymentInfo info = new RepaymentInfo();

            string sqlstr = string.Format("select id,clientid,[money],premoney,remark,createdate from [{0}repayment] where id=@id ",
                Config.BaseConfigs.GetTablePrefix);

            DbParameter[] param ={            
                                DbHelper.MakeInParam("@id",(DbType)OleDbType.Integer,4,id)
                                 };

            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sqlstr, param))
            {
                while (dr.Read())
                {
                    info.Id=int.Parse(dr["id"].ToString());
                    info.ClientId = int.Parse(dr["clientid"].ToString());
                    // Amounts are parsed with StrToDecimal and 0 as the second argument, while id
                    // and clientid are parsed strictly and throw on empty values.
                    info.Money = Common.Utils.StrToDecimal(dr["money"].ToString(),0);
                    info.PreMoney = Common.Utils.StrToDecimal(dr["premoney"].ToString(), 0);
                    info.Remark = dr["remark"].ToString();
                    // Convert.ToDateTime reads the date back from its text form, so it depends on
                    // the current culture's date format.
                    info.CreateDate = Convert.ToDateTime(dr["createdate"].ToString());
                }
                dr.Close();
            }
            return info;
        }

        /// <summary>
        /// 获取某客户的还款记录
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        public IDataReader GetRepaymentDr(int clientid)
        {

            // Newest repayment first. The caller owns the returned reader and must close it.
            string sqlstr = string.Format("select id,clientid,[money],premoney,remark,createdate from [{0}repayment] where clientid=@clientid order by createdate desc ",
                Config.BaseConfigs.GetTablePrefix);

            DbParameter[] param ={            
                                DbHelper.MakeInParam("@clientid",(DbType)OleDbType.Integer,4,clientid)
                                 };

            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, param);
  
        }

        /// <summary>
        /// 获取某时间段内的还款记录，可按卡号筛选
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="cardid"></param>
        /// <returns></returns>
        public IDataReader GetRepaymentDr(DateTime startdate, DateTime enddate, string cardid)
        {
            // A non-empty cardid adds a substring match on the member's card id. cardid must not
            // be null, since its Length is read here and again below.
            string condition = cardid.Length>=1?" and m.[cardid] like @cardid ":" ";
            // The start date is inclusive and the end date exclusive, so covering one whole day
            // means passing the next midnight as enddate. Because of the inner join, only
            // repayments whose client id exists in the member table appear. Rows come in ascending
            // date order.
            string sqlstr = string.Format("select r.[id] as [id],r.clientid as [clientid],r.[money] as [money],r.premoney as [premoney],r.remark as [remark],r.createdate as [createdate],m.cardid as [cardid] from [{0}repayment] as r inner join [{0}member] as m on r.[clientid]=m.[id]  where r.[createdate]>=@startdate and r.[createdate]<@enddate {1} order by r.createdate",
                Config.BaseConfigs.GetTablePrefix,condition);

            // A list is used so @cardid is added only when its condition is in the SQL, keeping
            // the count and order of parameters aligned with the placeholders: start, end, then
            // card.
            List<DbParameter> param = new List<DbParameter>();
            param.Add(DbHelper.MakeInParam("@startdate",(DbType)OleDbType.Date,8,startdate));
            param.Add(DbHelper.MakeInParam("@enddate",(DbType)OleDbType.Date,8,enddate));
            if (cardid.Length >= 1)
            {
                // Wrapped in % on both sides: "88" becomes "%88%", which matches any card id
                // containing 88.
                param.Add(DbHelper.MakeInParam("@cardid",(DbType)OleDbType.VarWChar,50,"%" + cardid + "%"));
            }

            return DbHelper.ExecuteReader(CommandType.Text, sqlstr, param.ToArray());

        }

        #endregion

        #endregion

        #region 商品出入库
        /// <summary>
        /// 开启事务/创建一条入库记录及其条目，并增加商品库存
        /// </summary>
        /// <param name="info"></param>
        /// <param name="iteminfo"></param>
        /// <param name="isupdateinprice">是否重新计算进货价</param>
        public void CreateProductInInfo(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo, bool isupdateinprice)
        {
            // The header row is written first, inside the transaction, before any item or stock
            // change.
            string sqlstr = string.Format("insert into [{0}productinout] " +
                 "([inoutid],[type],[inouttype],[workerid],[providerid],[productkinds],[allprice],[remark],[storepos],[storeposcol],[storeposcolarrive]) " +
                 "values " +
                 "(@inoutid,@type,@inouttype,@workerid,@providerid,@productkinds,@allprice,@remark,@storepos,@storeposcol,@storeposcolarrive) ",
                    BaseConfigs.GetTablePrefix);

            DbParameter[] param ={
                                DbHelper.MakeInParam("@inoutid",(DbType)OleDbType.VarWChar,20,info.InOutId),
                                DbHelper.MakeInParam("@type",(DbType)OleDbType.VarWChar,20,info.Type),
                                DbHelper.MakeInParam("@inouttype",(DbType)OleDbType.VarWChar,20,info.InOutType),
                                DbHelper.MakeInParam("@workerid",(DbType)OleDbType.VarWChar,20,info.WorkerId),
                                DbHelper.MakeInParam("@providerid",(DbType)OleDbType.Integer,4,info.ProviderId),
                                DbHelper.MakeInParam("@productkinds",(DbType)OleDbType.Integer,4,info.ProductKinds),
                                DbHelper.MakeInParam("@allprice",(DbType)OleDbType.Decimal,8,info.AllPrice),
                                DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                DbHelper.MakeInParam("@storepos",(DbType)OleDbType.VarWChar,20,info.StorePos),
                                DbHelper.MakeInParam("@storeposcol",(DbType)OleDbType.VarWChar,20,info.StorePosCol),
                                DbHelper.MakeInParam("@storeposcolarrive",(DbType)OleDbType.VarWChar,20,info.StorePosColArrive)
                                };

            // One connection and one transaction cover the header, every item and every stock
            // update, so a failure on any item rolls back the whole receipt, header included.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlstr, param);

                    // iteminfo must not be null; an empty array commits the header alone.
                    foreach (ProductInOutItemInfo item in iteminfo)
                    {
                        string sqlitem = string.Format("insert into [{0}productinoutitem] " +
                         "([proinoutid],[productid],[amount],[price]) " +
                         "values " +
                         "(@proinoutid,@productid,@amount,@price) ",
                            BaseConfigs.GetTablePrefix);

                        DbParameter[] param_item ={
                                DbHelper.MakeInParam("@proinoutid",(DbType)OleDbType.VarWChar,20,item.ProInOutId),
                                DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,item.ProductId),
                                DbHelper.MakeInParam("@amount",(DbType)OleDbType.Integer,4,item.Amount),
                                DbHelper.MakeInParam("@price",(DbType)OleDbType.Decimal,8,item.Price)
                                };
                        DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlitem, param_item);

                        // When requested, the purchase price becomes a weighted average of the
                        // held stock and the incoming lot: if the formula reads [store] 10 and
                        // [inprice] 5, receiving 30 at 7 gives (10*5 + 30*7)/(10+30) = 260/40 =
                        // 6.5. Amount and price are written into the SQL text rather than bound as
                        // parameters.
                        string inprice = isupdateinprice ? string.Format(" ,[inprice]=([store]*[inprice]+{0}*{1})/([store]+{0}) ", item.Amount, item.Price) : " ";
                        // Adds the amount both to the total [store] column and to the column named
                        // by info.StorePosCol, with ] doubled so the name stays one bracketed
                        // identifier. All items of one receipt are therefore booked into the same
                        // position column.
                        string sqlupdate = string.Format("update [{0}product] set [store]=[store]+{1},[{2}]=[{2}]+{1}{3} where [productid]=@productid ",
                            BaseConfigs.GetTablePrefix, item.Amount, (info.StorePosCol ?? string.Empty).Replace("]", "]]"), inprice);

                        DbParameter[] param_update ={
                                DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,item.ProductId)
                                };
                        // Only @productid is bound, because the amount and any price terms are
                        // already part of sqlupdate.
                        DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlupdate, param_update);
                    }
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
        /// 开启事务/创建一条入库记录及其条目，不更新商品库存
        /// </summary>
        /// <param name="info"></param>
        /// <param name="iteminfo"></param>
        public void CreateProductInInfo_temp(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo)
        {
            // Writes the header with an explicit addtime, fixed storepos and storeposcol values
            // taken from the SQL text, and no storeposcolarrive column; the other two creators
            // leave addtime out and bind the position values instead.
            string sqlstr = string.Format("insert into [{0}productinout] " +
                 "([inoutid],[type],[inouttype],[workerid],[providerid],[productkinds],[allprice],[addtime],[remark],[storepos],[storeposcol]) " +
                 "values " +
                 "(@inoutid,@type,@inouttype,@workerid,@providerid,@productkinds,@allprice,@addtime,@remark,'仓库A','store1') ",
                    BaseConfigs.GetTablePrefix);

            DbParameter[] param ={
                                DbHelper.MakeInParam("@inoutid",(DbType)OleDbType.VarWChar,20,info.InOutId),
                                DbHelper.MakeInParam("@type",(DbType)OleDbType.VarWChar,20,info.Type),
                                DbHelper.MakeInParam("@inouttype",(DbType)OleDbType.VarWChar,20,info.InOutType),
                                DbHelper.MakeInParam("@workerid",(DbType)OleDbType.VarWChar,20,info.WorkerId),
                                DbHelper.MakeInParam("@providerid",(DbType)OleDbType.Integer,4,info.ProviderId),
                                DbHelper.MakeInParam("@productkinds",(DbType)OleDbType.Integer,4,info.ProductKinds),
                                DbHelper.MakeInParam("@allprice",(DbType)OleDbType.Decimal,8,info.AllPrice),
                                DbHelper.MakeInParam("@addtime",(DbType)OleDbType.Date,8,info.AddTime),
                                DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark)
                                };

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlstr, param);

                    // Only item rows are inserted here; product stock and purchase price are left
                    // unchanged.
                    foreach (ProductInOutItemInfo item in iteminfo)
                    {
                        string sqlitem = string.Format("insert into [{0}productinoutitem] " +
                         "([proinoutid],[productid],[amount],[price]) " +
                         "values " +
                         "(@proinoutid,@productid,@amount,@price) ",
                            BaseConfigs.GetTablePrefix);

                        DbParameter[] param_item ={
                                DbHelper.MakeInParam("@proinoutid",(DbType)OleDbType.VarWChar,20,item.ProInOutId),
                                DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,item.ProductId),
                                DbHelper.MakeInParam("@amount",(DbType)OleDbType.Integer,4,item.Amount),
                                DbHelper.MakeInParam("@price",(DbType)OleDbType.Decimal,8,item.Price)
                                };
                        DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlitem, param_item);
                    }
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
        /// 开启事务/创建一条出库记录及其条目，并减少商品库存；库存调拨时在仓位间转移
        /// </summary>
        /// <param name="info"></param>
        /// <param name="iteminfo"></param>
        public void CreateProductOutInfo(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo)
        {
            // Same header insert as CreateProductInInfo, run before any item so every item is
            // written under an existing header within one transaction.
            string sqlstr = string.Format("insert into [{0}productinout] " +
                 "([inoutid],[type],[inouttype],[workerid],[providerid],[productkinds],[allprice],[remark],[storepos],[storeposcol],[storeposcolarrive]) " +
                 "values " +
                 "(@inoutid,@type,@inouttype,@workerid,@providerid,@productkinds,@allprice,@remark,@storepos,@storeposcol,@storeposcolarrive) ",
                    BaseConfigs.GetTablePrefix);

            DbParameter[] param ={
                                DbHelper.MakeInParam("@inoutid",(DbType)OleDbType.VarWChar,20,info.InOutId),
                                DbHelper.MakeInParam("@type",(DbType)OleDbType.VarWChar,20,info.Type),
                                DbHelper.MakeInParam("@inouttype",(DbType)OleDbType.VarWChar,20,info.InOutType),
                                DbHelper.MakeInParam("@workerid",(DbType)OleDbType.VarWChar,20,info.WorkerId),
                                DbHelper.MakeInParam("@providerid",(DbType)OleDbType.Integer,4,info.ProviderId),
                                DbHelper.MakeInParam("@productkinds",(DbType)OleDbType.Integer,4,info.ProductKinds),
                                DbHelper.MakeInParam("@allprice",(DbType)OleDbType.Decimal,8,info.AllPrice),
                                DbHelper.MakeInParam("@remark",(DbType)OleDbType.VarWChar,200,info.Remark),
                                DbHelper.MakeInParam("@storepos",(DbType)OleDbType.VarWChar,20,info.StorePos),
                                DbHelper.MakeInParam("@storeposcol",(DbType)OleDbType.VarWChar,20,info.StorePosCol),
                                DbHelper.MakeInParam("@storeposcolarrive",(DbType)OleDbType.VarWChar,20,info.StorePosColArrive)
                                };

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlstr, param);

                    // Each item inserts its detail row first and then adjusts stock for the same
                    // product, still inside the transaction.
                    foreach (ProductInOutItemInfo item in iteminfo)
                    {
                        string sqlitem = string.Format("insert into [{0}productinoutitem] " +
                         "([proinoutid],[productid],[amount],[price]) " +
                         "values " +
                         "(@proinoutid,@productid,@amount,@price) ",
                            BaseConfigs.GetTablePrefix);

                        DbParameter[] param_item ={
                                DbHelper.MakeInParam("@proinoutid",(DbType)OleDbType.VarWChar,20,item.ProInOutId),
                                DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,item.ProductId),
                                DbHelper.MakeInParam("@amount",(DbType)OleDbType.Integer,4,item.Amount),
                                DbHelper.MakeInParam("@price",(DbType)OleDbType.Decimal,8,item.Price)
                                };
                        DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlitem, param_item);

                        string sqlupdate = "";
                        // The InOutType text "库存调拨" selects a move between positions: the amount
                        // leaves the StorePosCol column and is added to the StorePosColArrive
                        // column, while [store] is left alone, so total stock is unchanged. Any
                        // other type issues stock out of the warehouse instead.
                        if (info.InOutType == "库存调拨")
                        {
                            sqlupdate = string.Format("update [{0}product] set [{1}]=[{1}]-@amount,[{2}]=[{2}]+@amount where [productid]=@productid ",
                                BaseConfigs.GetTablePrefix, (info.StorePosCol ?? string.Empty).Replace("]", "]]"), (info.StorePosColArrive ?? string.Empty).Replace("]", "]]"));
                        }
                        else
                        {
                            // Lowers both the total and the source position column: issuing 5 when
                            // [store] is 20 and the store1 column is 8 leaves 15 and 3.
                            sqlupdate = string.Format("update [{0}product] set [store]=[store]-@amount,[{1}]=[{1}]-@amount where [productid]=@productid ",
                                BaseConfigs.GetTablePrefix, (info.StorePosCol ?? string.Empty).Replace("]", "]]"));
                        }

                        DbParameter[] param_update ={
                                DbHelper.MakeInParam("@amount",(DbType)OleDbType.Integer,4,item.Amount),
                                DbHelper.MakeInParam("@productid",(DbType)OleDbType.VarWChar,20,item.ProductId)
                                };
                        DbHelper.ExecuteNonQuery(tran, CommandType.Text, sqlupdate, param_update);
                    }
                    // Commits only after every item has been inserted and its stock moved; an
                    // exception in any item rolls everything back.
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
        #endregion
    }
}
