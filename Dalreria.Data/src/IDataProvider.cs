namespace Dalreria.Data
{
    using System;
    using System.Data;
    using Dalreria.Entity;
    
    /// <summary>
    /// 用于从底层数据库获取数据的数据源接口（interface）
    /// </summary>
    public interface IDataProvider
    {
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="topint">显示前几条数据，小于0代表显示所有</param>
        /// <param name="isdel">是否为删除状态 1为删除 0未正常</param>
        /// <param name="clientsource">客户来源</param>
        /// <param name="str">搜索关键字 可以为空</param>
        /// <param name="isnomoney">过滤所有记账客户，不且记账并且有储值的会员</param>
        /// <param name="oby">排序</param>
        /// <returns>IDataReader</returns>
        IDataReader GetClientList(int topint, int isdel, int clientsource, string str, int isnomoney, int oby);

        /// <summary>
        /// 分页获取客户列表
        /// </summary>
        /// <param name="isdel">是否为删除状态 1为删除 0未正常</param>
        /// <param name="clientsource">客户来源</param>
        /// <param name="str">搜索关键字 可以为空</param>
        /// <param name="isnomoney">过滤所有记账客户，不且记账并且有储值的会员</param>
        /// <param name="oby">排序</param>
        /// <returns>IDataReader</returns>
        IDataReader GetClientList(int isdel, int clientsource, string str, int isnomoney, int oby);

        /// <summary>
        /// 获取当前记录数
        /// </summary>
        /// <returns>当前记录数</returns>
        /// <param name="str">sql语句</param>
        /// <param name="reminddays">提示时间</param>
        int GetCount(string str, int reminddays);

        /// <summary>
        /// 生日提醒
        /// </summary>
        /// <param name="reminddays">提示时间</param>
        /// <returns>IDataReader</returns>
        IDataReader GetBirthdayClient(int reminddays);

        /// <summary>
        /// 保险到期提醒
        /// </summary>
        /// <param name="reminddays">提示时间</param>
        /// <returns>IDataReader</returns>
        IDataReader GetSafeClient(int reminddays);

        /// <summary>
        /// 年审提醒
        /// </summary>
        /// <param name="reminddays">提示时间</param>
        /// <returns>IDataReader</returns>
        IDataReader GetYearCensorClient(int reminddays);

        /// <summary>
        /// 保养提醒
        /// </summary>
        /// <param name="days">客户本次消费时间与本次消费的时间间隔</param>
        /// <param name="reminddays">提示时间</param>
        /// <returns>IDataReader</returns>
        IDataReader GetMaintainDateClient(int days, int reminddays);

        /// <summary>
        /// 获取当前记录数
        /// </summary>
        /// <returns>当前记录数</returns>
        /// <param name="days">客户本次消费时间与本次消费的时间间隔</param>
        /// <param name="reminddays">提示时间</param>
        int GetCount(int days, int reminddays);

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <returns>客户信息</returns>
        ClientInfo GetClientInfo(int id);

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="vipcode">客户编号</param>
        /// <returns>客户信息</returns>
        ClientInfo GetClientInfo(string vipcode);

        /// <summary>
        /// 当前客户总数
        /// </summary>
        /// <param name="isdel"></param>
        /// <returns></returns>
        int GetClientCount(int isdel);

        /// <summary>
        /// 获取消费总额
        /// </summary>
        /// <returns></returns>
        decimal GetMoneySum();

        /// <summary>
        /// 欠款总额
        /// </summary>
        /// <param name="isdel"></param>
        /// <returns></returns>
        decimal GetNomoneySum(int isdel);

        /// <summary>
        /// 新建客户
        /// </summary>
        /// <param name="info">客户信息</param>
        /// <returns>客户ID</returns>
        int CreateClient(ClientInfo info);

        /// <summary>
        /// 更新客户信息
        /// </summary>
        /// <param name="info">客户信息</param>
        void UpdateClient(ClientInfo info);

        void UpdateClientDisCount(int clientid, double discount);

        /// <summary>
        /// 删除客户
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <param name="del">是否为删除状态 1为删除 0未正常</param>	
        void DeleteClient(int id, int del);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">客户ID</param>
        void DeleteClient(int id);

        /// <summary>
        /// 获取新的客户编号
        /// </summary>
        /// <returns>客户编号</returns>
        string GetNewVipcode();

        /// <summary>
        /// 检查vip号是否存在
        /// </summary>
        /// <param name="vipcode">vip号</param>
        /// <returns></returns>
        int IsExistVipcode(string vipcode);

        /// <summary>
        /// 判断客户编号是否存在 注意此处不包括会员卡的检测
        /// </summary>
        /// <param name="vipcode">客户编号</param>
        /// <returns>客户编号</returns>
        bool Exists(string vipcode);

        /// <summary>
        /// 获取客户ID
        /// </summary>
        /// <param name="vipcode">客户编号</param>
        /// <returns>客户ID</returns>
        int GetClientId(string vipcode);

        /// <summary>
        /// 更新客户累计积分
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <param name="integral">累计积分</param>
        void UpdateIntegral(int id, int integral);


        /// <summary>
        /// 添加摘要
        /// </summary>
        /// <param name="id"></param>
        /// <param name="money"></param>
        void AddIntegral(int id, decimal money);

        /// <summary>
        /// 修改积分
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newmoney"></param>
        void UpdateEditIntegral(int id, decimal newmoney);

        /// <summary>
        /// 获取客户累计积分
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <returns>累计积分</returns>
        int GetIntegral(int id);

        /// <summary>
        /// 获取客户累计积分
        /// </summary>
        /// <param name="vipcode">客户会员号</param>
        /// <returns>累计积分</returns>
        int GetIntegral(string vipcode);

        /// <summary>
        /// 客户累计储值总额
        /// </summary>
        /// <param name="id">客户Id</param>
        /// <returns></returns>
        decimal GetClientFullMoney(int id);

        /// <summary>
        /// 检查牌照是否已存在
        /// </summary>
        /// <param name="carlicence">牌照</param>
        /// <returns></returns>
        bool IsCarLicence(string carlicence);

        /// <summary>
        /// 重置最近交易日期
        /// </summary>
        /// <param name="id"></param>
        void ResetRecentDate(int id);

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <returns></returns>
        DataTable GetCilentTable();

        #region  Member

        /// <summary>
        /// 获取会员列表(只是打算做为前台主页面使用)
        /// <para>此方法不考虑cardid</para>
        /// </summary>
        /// <param name="topNum">显示的记录数 -1为全部</param>
        /// <param name="sortid">会员类型 -1为全部类型</param>
        /// <param name="state">会员卡状态 0为正常 1为挂失</param>
        /// <param name="str">搜索关键字</param>
        /// <param name="oby">排序</param>
        /// <param name="isowedmoney">是否过滤欠款情况，部分情况下以上过滤条件失效（当我们想显示所有欠款时）</param>
        /// <returns>IDataReader</returns>
        IDataReader GetMemberList(int topNum, int sortid, string state, string str, int oby, bool isowedmoney);

        /// <summary>
        /// 获取会员列表 为会员快捷报表做准备
        /// <para>此方法不考虑cardid  会员卡状态isdel为0（未销卡）</para>
        /// </summary>
        /// <param name="topNum">显示的记录数 -1为全部</param>
        /// <param name="sortid">会员类型  -1为所有</param>
        /// <param name="state">会员卡状态 0为正常 1为挂失  "-1"为所有</param>
        /// <param name="oby">搜索排序</param>
        /// <returns>IDataReader</returns>
        IDataReader GetMemberList(int topNum, int sortid, string state, string oby);

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="id">会员id</param>
        /// <returns>会员信息</returns>
        MemberInfo GetMemberInfo(int id);

        /// <summary>
        /// 根据会员id获取会员卡号
        /// </summary>
        /// <param name="id">会员id</param>
        /// <returns></returns>
        string GetMemberCardid(int id);

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        /// <returns>会员信息</returns>
        MemberInfo GetMemberInfo(string cardid);

        /// <summary>
        /// 根据会员编号获取会员ID
        /// </summary>
        /// <param name="cardid">会员编号</param>
        /// <returns>会员ID</returns>
        int GetMemberIdByCardId(string cardid);

        /// <summary>
        /// 获取会员累计储值
        /// </summary>
        /// <param name="id">会员ID</param>
        /// <returns>会员累计储值</returns>
        decimal GetMemberValue(int id);

        /// <summary>
        /// 会员总数     会员卡状态 不管正常挂失  状态isdel为0（未销卡）
        /// </summary>
        /// <param name="state">会员状态 0为正常 1为挂失等</param>
        /// <returns>会员总数</returns>
        int GetMemberCount(string state);

        /// <summary>
        /// 检查会员卡号是否已存在
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        /// <returns></returns>
        bool ExistsMemberCardId(string cardid);

        /// <summary>
        /// 新建会员
        /// </summary>
        /// <param name="info">会员信息</param>
        /// <returns>会员ID</returns>
        int CreateMember(MemberInfo info);

        /// <summary>
        /// 更新会员信息
        /// </summary>
        /// <param name="info">会员信息</param>
        void UpdateMember(MemberInfo info);

        /// <summary>
        /// 根据ID清除会员积分
        /// </summary>
        /// <param name="id">会员ID</param>
        void ClearMemberMark(int id);

        /// <summary>
        /// 根据ID把会员积分都清零
        /// </summary>
        void ClearMemberMark();

        int UpdateMemberMarkToMoney(FullMoneyInfo info, int mark, decimal money);

        /// <summary>
        /// 修改会员卡
        /// </summary>
        /// <param name="newcardid">新卡号</param>
        /// <param name="oldcardid">老卡号</param>
        void EditMemberCard(string newcardid, string oldcardid);

        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <param name="state">是否为删除状态 0为正常 1开始 以后更新 -1为注销</param>
        void DeleteMember(int id, string state);

        /// <summary>
        /// 注销
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        /// <param name="id">会员Id</param>
        void DeleteMember(string cardid, int id);

        /// <summary>
        /// 会员累计充值总额
        /// </summary>
        /// <param name="id">会员ID</param>
        /// <returns>会员累计充值总额</returns>
        decimal GetMemberFullMoney(int id);

        /// <summary>
        /// 会员累计充值总额
        /// </summary>
        /// <returns>会员累计充值总额</returns>
        decimal GetMemberFullMoney(string cardid);
        #endregion

        /// <summary>
        /// 创建新的客户车辆关系
        /// </summary>
        /// <param name="carsinfo"></param>
        void CreateCars(CarsInfo carsinfo);

        /// <summary>
        /// 更新客户车辆关系信息
        /// </summary>
        /// <param name="carsinfo"></param>
        void UpdateCars(CarsInfo carsinfo);

        /// <summary>
        /// 根据客户车辆关系ID，删除相应的客户车辆关系
        /// </summary>
        /// <param name="id"></param>
        void DeleteCars(int id);

        /// <summary>
        /// 根据客户车辆关系ID，获取客户车辆关系的相关内容
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        CarsInfo GetCarsInfo(int id);

        /// <summary>
        /// 根据客户车辆关系的牌照，获取客户车辆关系的相关内容
        /// </summary>
        /// <param name="carnum"></param>
        /// <returns></returns>
        CarsInfo GetCarsInfo(string carnum);

        CarsInfo GetCarsInfoTemp(string cardid);

        /// <summary>
        /// 检查客户车辆关系牌照是否已存在
        /// </summary>
        /// <param name="carnum">客户车辆关系牌照</param>
        /// <returns></returns>
        bool ExistsCarsCarNum(string carnum);

        /// <summary>
        /// 根据cardid获取dr表
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns></returns>
        IDataReader GetCarsDr(string cardid);

        /// <summary>
        /// 用于显示消费信息
        /// </summary>
        /// <param name="topint"></param>
        /// <param name="isdel"></param>
        /// <param name="clientid"></param>
        /// <param name="oby"></param>
        /// <returns></returns>
        IDataReader GetTransTable(int topint, int isdel, int clientid, int oby);

        /// <summary>
        /// 根据时间获取消费信息表
        /// </summary>
        /// <param name="startdt"></param>
        /// <param name="enddt"></param>
        /// <param name="isdel"></param>
        /// <param name="clientid"></param>
        /// <param name="oby"></param>
        /// <returns></returns>
        IDataReader GetTransTable(DateTime startdt, DateTime enddt, int isdel, int clientid, int oby);

        /// <summary>
        /// 根据客户ID 获取未结帐
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        IDataReader GetNoMoneyTransTable(int clientid);

        /// <summary>
        /// 导入时代的交易记录
        /// </summary>
        /// <param name="startdt"></param>
        /// <param name="enddt"></param>
        /// <param name="parentid"></param>
        /// <param name="servicetypeid"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        IDataReader GetTransExport(DateTime startdt, DateTime enddt, int parentid, int servicetypeid, int itemid);

        /// <summary>
        /// 报表中导出交易记录
        /// </summary>
        /// <param name="startdt"></param>
        /// <param name="enddt"></param>
        /// <param name="parentid"></param>
        /// <param name="servicetypeid"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        IDataReader GetTransExport_baobiao(DateTime startdt, DateTime enddt, int parentid, int servicetypeid, int itemid);

        /// <summary>
        /// 获取交易记录的table
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        IDataReader GetTransTemp(int parentid);

        /// <summary>
        /// 获取交易记录的table
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        IDataReader GetTransNumberCardTemp(int parentid);

        /// <summary>
        /// 根据id获取交易记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        TransactionInfo GetTransInfo(int id);

        /// <summary>
        /// 创建新的交易记录
        /// </summary>
        /// <param name="info"></param>
        void CreateTrans(TransactionInfo info, string carlicence, string mobile);

        /// <summary>
        /// 更新未结帐
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="transid"></param>
        /// <param name="yesmoney"></param>
        void UpdateNoMoney(int clientid, int transid, decimal yesmoney);

        /// <summary>
        /// 更新交易记录
        /// </summary>
        /// <param name="info"></param>
        void UpdateTrans(TransactionInfo info, ClientInfo clientinfo);

        void UpdateTransRemarks(string id, string remark);

        /// <summary>
        /// 当没有消费时，修改会员最近消费时间
        /// </summary>
        /// <param name="transid"></param>
        /// <param name="dt"></param>
        /// <param name="remark"></param>
        /// <param name="clientid"></param>
        void UpdateTransCard(int transid, DateTime dt, string remark, int clientid);

        /// <summary>
        /// 根据时间消费信息
        /// </summary>
        /// <param name="id"></param>
        void DeleteTrans(int id, bool editCountAndDate);

        /// <summary>
        /// 更新小票打印状态
        /// </summary>
        /// <param name="id"></param>
        void UpdateIsPrint(int id);

        /// <summary>
        /// 本月消费额度
        /// </summary>
        /// <returns></returns>
        decimal GetMonthMoney(string startdate, string enddate);

        /// <summary>
        /// 获取本月未出账额度
        /// </summary>
        /// <returns></returns>
        decimal GetMonthNoMoney(string startdate, string enddate);

        /// <summary>
        /// 消费笔数
        /// </summary>
        /// <returns></returns>
        int GetMonthCount(string startdate, string enddate);

        /// <summary>
        /// 消费客户个数
        /// </summary>
        /// <returns></returns>
        int GetMonthClientCount(string startdate, string enddate);

        /// <summary>
        /// 消费额度前10个客户
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        IDataReader GetTop10Client(string startdate, string enddate);

        /// <summary>
        ///  消费额度前10个项目
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        IDataReader GetTop10Item(string startdate, string enddate);

        /// <summary>
        /// 消费额度前10个客户来源
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        IDataReader GetTop10ClientSource(string startdate, string enddate);

        /// <summary>
        /// 消费额度前10个客户群
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        IDataReader GetTop10ClientGroup(string startdate, string enddate);

        /// <summary>
        /// 新建基础信息
        /// </summary>
        /// <param name="info"></param>
        void CreateBaseData(BaseDataInfo info);

        /// <summary>
        /// 更新基础信息
        /// </summary>
        /// <param name="info"></param>
        void UpdateBaseData(BaseDataInfo info);

        /// <summary>
        /// 删除基础信息
        /// </summary>
        /// <param name="bdid"></param>
        int DeleteBaseData(int bdid, int type);

        /// <summary>
        /// 获取基础信息dr
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        IDataReader GetBaseDataDr(int parentid);

        /// <summary>
        /// 获取基础信息ds
        /// </summary>
        /// <param name="parentid"></param>
        /// <param name="servicetypeid">
        /// 此处增加基础数据中服务类型的项目，借用value域存储，
        /// 做为在开单时服务类型和当前可用服务项目的关联
        /// </param>
        /// <returns></returns>
        DataSet GetBaseData(int parentid, int servicetypeid);

        /// <summary>
        /// 获取基础信息文本
        /// </summary>
        /// <param name="parentid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        string GetBaseDataText(int parentid, int value);

        /// <summary>
        /// 获取基础信息的下一个值
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        int GetNextValue(int parentid);

        /// <summary>
        /// 检查值是否存在
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        int IsExistValue(int parentid);

        /// <summary>
        /// 检查值是否存在 用于检测本金额度是否已经存在
        /// </summary>
        /// <param name="parentid">基础数据Parentid</param>
        /// <param name="text">本金额度</param>
        /// <returns></returns>
        bool IsCheckText(int parentid, string text);

        /// <summary>
        /// 通过基础数据文本获取基础数据值 
        /// <para>主要用于实际充值和赠送充值 通过ID查找数额</para>
        /// <para>2012-09-10 never update if base value changed retore value</para>
        /// </summary>
        /// <param name="parentid"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        int GetBaseDataValue(int parentid, string text);

        /// <summary>
        /// 更新提醒设置
        /// </summary>
        /// <param name="info"></param>
        void UpdateEventWarn(EventWarnInfo info);

        /// <summary>
        /// 获取提醒设置
        /// </summary>
        /// <returns></returns>
        DataSet GetEventWarn();

        /// <summary>
        /// 注册把用户名设置为某值 一般在使用光盘时使用
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        int Reg(string value);

        /// <summary>
        /// 检查是否完成注册
        /// </summary>
        /// <returns></returns>
        int IsReg();

        /// <summary>
        /// 插入加密信息
        /// </summary>
        void InsertEncrypt();

        /// <summary>
        /// 获取加密信息
        /// </summary>
        /// <returns></returns>
        IDataReader GetEncrypt();

        /// <summary>
        /// 更新加密信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="values"></param>
        void UpdateEncrypt(int id, string values);

        /// <summary>
        /// 获取系统设置 不想在写方法
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        string GetSysConfigString(string type);

        /// <summary>
        /// 更新系统设置
        /// </summary>
        /// <param name="type"></param>
        /// <param name="str"></param>
        void UpdateSysConfig(string type, string str);

        #region Member full money

        /// <summary>
        /// 新建充值信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        int CreateFullMoney(FullMoneyInfo info);

        /// <summary>
        /// 更新充值信息
        /// </summary>
        /// <param name="info"></param>
        void UpdateFullMoney(FullMoneyInfo info, decimal newfullmoney);

        /// <summary>
        /// 删除充值信息
        /// <para>此方法使用了事务只支持sqlserver</para>
        /// </summary>
        /// <param name="id"></param>
        void DeleteFullMoney(int id);

        /// <summary>
        /// 根据id获取充值信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        FullMoneyInfo GetFullMoneyInfo(int id);

        /// <summary>
        /// 获取充值记录
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        IDataReader GetFullMoneyTable(int clientid);

        /// <summary>
        /// 根据时间获取充值表 
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="cardid"></param>
        /// <returns></returns>
        IDataReader GetFullMoneyDr(DateTime startdate, DateTime enddate, string cardid);
        #endregion

        #region Client Numbercard
        /// <summary>
        /// 创建新的记次卡 卡里可以放钱
        /// <para>此方法使用了事务 只支持sqlserver数据库</para>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="money">储值金额</param>
        /// <param name="yesmoney">预授权金额</param>
        /// <param name="nomoney">记账金额</param>
        /// <param name="remark">挂单理由</param>
        /// <param name="fullmoney">充值金额</param>
        /// <param name="staffid">理单员</param>
        void CreateCard(NumberCardInfo info, decimal money, decimal yesmoney, decimal nomoney, string remark, decimal fullmoney, int staffid);

        /// <summary>
        /// 更新卡记录 水卡时，传入money实际消费现金数额  nomoney消费的钱存入卡的次数
        /// </summary>
        /// <param name="info"></param>
        /// <param name="nomoney"></param>
        void UpdateCard(NumberCardInfo info, decimal money, decimal yesmoney, decimal nomoney, decimal fullmoney, TransactionInfo traninfo);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="deltrans"></param>
        void DeleteCard(int id, bool deltrans);


        /// <summary>
        /// 根据卡记录的id 获取卡记录信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        NumberCardInfo GetNumberCardInfo(int id);

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="clientid">客户Id 可为-1</param>
        /// <returns></returns>
        IDataReader GetCardTable(int clientid);

        /// <summary>
        /// 是否是水卡的关联消费
        /// </summary>
        /// <param name="transid"></param>
        /// <returns></returns>
        int IsNumberCardTrans(int transid);

        /// <summary>
        /// 更新卡记录  从卡中消费
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="numbercardid"></param>
        /// <param name="carditem"></param>
        /// <param name="dt"></param>
        /// <param name="remark"></param>
        void UpdateCutCard(int clientid, int numbercardid, int carditem, DateTime dt, string remark);

        /// <summary>
        /// 卡超限
        /// </summary>
        /// <param name="numbercardid"></param>
        /// <returns></returns>
        bool IsOvercount(int numbercardid);

        /// <summary>
        /// 导出消费清单
        /// </summary>
        /// <param name="vipvode"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        IDataReader GetNumberCardRxport(string vipvode, string order);

        /// <summary>
        /// 获取将要到期的卡
        /// </summary>
        /// <param name="reminddays"></param>
        /// <returns></returns>
        IDataReader GetCardWarn(int reminddays);

        #endregion

        #region staff
        /// <summary>
        /// 在基础数据中创建理单员、技师
        /// </summary>
        /// <param name="name"></param>
        /// <param name="departmentid"></param>
        void CreateStaff(string name, int departmentid);

        /// <summary>
        /// 在基础数据中更新理单员、技师
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="departmentid"></param>
        void UpdateStaff(int id, string name, int departmentid);

        /// <summary>
        /// 根据ID在基础数据中删除理单员、技师
        /// </summary>
        /// <param name="id"></param>
        void DeleteStaff(int id);

        /// <summary>
        /// 根据编号获取姓名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        string GetStaffName(int id);

        /// <summary>
        /// 理单员、技师列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetStaffList();

        /// <summary>
        /// 根据理单员ID获取理单员信息
        /// </summary>
        /// <returns></returns>
        IDataReader GetStaffList(int id);

        IDataReader GetStaffList_d(int departmentid);

        /// <summary>
        /// 员工绩效明细表
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="type"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        IDataReader GetStaffTransList(int staffid,int type, string startdate, string enddate);

        /// <summary>
        /// 员工交易次数
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="type"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        int GetStaffTransCount(int staffid,int type, string startdate, string enddate);

        /// <summary>
        /// 员工交易额度
        /// </summary>
        /// <param name="staffid"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        decimal GetStaffTransMoney(int staffid, string startdate, string enddate);
        #endregion

        #region dapertment
        /// <summary>
        /// 创建部门
        /// </summary>
        /// <param name="name"></param>
        void CreateDepartment(string name);

        /// <summary>
        /// 更新部门
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        void UpdateDepartment(int id, string name);

        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="id"></param>
        void DeleteDepartment(int id);

        /// <summary>
        /// 获取部门名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        string GetDepartmentName(int id);

        /// <summary>
        /// 部门列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetDepartmentList_dr();

        /// <summary>
        /// 部门列表
        /// </summary>
        /// <returns></returns>
        DataSet GetDepartmentList_ds();
        #endregion

        #region ServiceType
        /// <summary>
        /// 创建服务类型
        /// </summary>
        /// <param name="name"></param>
        void CreateServiceType(string name);

        /// <summary>
        /// 更新服务类型
        /// </summary>
        /// <param name="name"></param>
        /// <param name="id"></param>
        void UpdateServiceType(string name, int id);

        /// <summary>
        /// 删除服务类型
        /// </summary>
        /// <param name="id"></param>
        void DeleteServiceType(int id);

        /// <summary>
        /// 获取服务类型名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        string GetServiceTypeName(int id);

        /// <summary>
        /// 服务类型列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetServiceTypeList_dr();

        /// <summary>
        /// 服务类型列表
        /// </summary>
        /// <returns></returns>
        DataSet GetServiceTypeList_ds();
        #endregion

        #region Repayment
        /// <summary>
        /// 创建欠款记录
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        int CreateRepaymentInfo(RepaymentInfo info);

        RepaymentInfo GetRepaymentInfo(int id);

        /// <summary>
        /// 按照客户编号获取欠款记录
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        IDataReader GetRepaymentDr(int clientid);

        /// <summary>
        /// 按照时间获取欠款记录
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="cardid"></param>
        /// <returns></returns>
        IDataReader GetRepaymentDr(DateTime startdate, DateTime enddate, string cardid);
        #endregion

        #region My365

        #region Awake
        /// <summary>
        /// Creat 新建提醒管理
        /// </summary>
        /// <param name="info">提醒管理</param>
        void CreateAwakeInfo(AwakeInfo info);

        /// <summary>
        /// Update 更新提醒管理
        /// </summary>
        /// <param name="info">提醒管理</param>
        void UpdateAwakeInfo(AwakeInfo info);
       
        /// <summary>
        /// Get 按ID查找提醒管理信息
        /// </summary>
        /// <param name="awakeid">提醒管理</param>
        /// <returns></returns>
        AwakeInfo GetAwakeInfo(int awakeid);

        /// <summary>
        /// Update 将已提醒的客户标志设置为1
        /// </summary>
        /// <param name="awakeid">提醒管理,已提醒为1,未提醒为0.</param>
        void UpdateAwakeResult(string awakeid);

        /// <summary>
        /// Delete 删除提醒管理
        /// </summary>
        /// <param name="awakeid">提醒管理ID</param>
        void DeleteAwakeInfo(string awakeid);


        /// <summary>
        /// 判断CRM客户提醒信息表是否存在
        /// </summary>
        /// <param name="vipcode">车主编号</param>
        /// <param name="type">提醒方式</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        bool IsExistAwakeInfo(string vipcode, string type, DateTime dt);

        /// <summary>
        /// 判断CRM客户年审提醒信息表新增前是否存在
        /// </summary>
        /// <param name="vipcode">车主编号</param>
        /// <param name="carnum">车牌号</param>
        /// <returns></returns>
        int IsExistAwakeYearCheck(string vipcode, string carnum);

        /// <summary>
        /// 判断CRM客户生日提醒信息表新增前是否存在
        /// </summary>
        /// <param name="vipcode">车主编号</param>
        /// <returns></returns>
        int IsExistAwakeBirthday(string vipcode);

        /// <summary>
        /// Update 更新提醒管理信息-生日
        /// </summary>
        /// <param name="info">提醒管理</param>
        void UpdateAwakeBirthday(AwakeInfo info);

        /// <summary>
        /// Update 更新提醒管理信息-年审
        /// </summary>
        /// <param name="info">提醒管理</param>
        /// <param name="oldcarnum"></param>
        void UpdateAwakeYearCheck(AwakeInfo info,string oldcarnum);

        /// <summary>
        /// 获取Awake提醒管理信息列表
        /// </summary>
        /// <param name="type">提醒方式</param>
        /// <returns></returns>
        IDataReader GetAwakeDr(string type, string result, string searchkey, string[] oby);

        /// <summary>
        /// 显示当天、编辑失联状态
        /// </summary>
        /// <returns></returns>
        IDataReader GetAwakeTodayDr();


        /// <summary>
        /// 按日期显示年审客户
        /// </summary>
        /// <returns></returns>
        IDataReader GetAwakeYearCheckDr(string startdate, string enddate);

        /// <summary>
        /// 获取CRM客户提醒信息表中当天未提醒客户总数
        /// </summary>
        /// <returns></returns>
        int GetAwakeTodayCount();
        #endregion

        #region Config
        /// <summary>
        /// 判断关键信息是否存在
        /// </summary>
        /// <param name="shortname">配置名称简称</param>
        /// <returns></returns>
        bool IsExistConfigShortName(string shortname);

        /// <summary>
        /// 新建客户提醒配置
        /// </summary>
        /// <param name="info">客户提醒配置</param>
        void CreateConfigInfo(ConfigInfo info);

        /// <summary>
        /// 更新客户提醒配置
        /// </summary>
        /// <param name="info">客户提醒配置</param>
        void UpdateConfigInfo(ConfigInfo info);

        /// <summary>
        /// 按简称更新客户提醒配置
        /// </summary>
        /// <param name="shortname">客户提醒配置</param>
        void UpdateConfigValue(string shortname, string configvalue1, string configvalue2);

        /// <summary>
        /// 按简称更新单值客户提醒配置
        /// </summary>
        /// <param name="shortname">客户提醒配置</param>
        void UpdateConfigValue1(string shortname, string configvalue1);

        /// <summary>
        /// 更新是否开启
        /// </summary>
        /// <param name="shortname">客户提醒配置</param>
        void UpdateConfigInUse(string shortname, bool inuse);

        /// <summary>
        /// 获取是否开启
        /// </summary>
        /// <param name="shortname">shortname</param>
        /// <returns></returns>
        bool GetConfigInUse(string shortname);

        /// <summary>
        /// 获取配置参数
        /// </summary>
        /// <param name="shortname">shortname</param>
        /// <returns></returns>
        string[] GetConfigValue(string shortname);

        /// <summary>
        /// 按简称查找客户提醒配置信息
        /// </summary>
        /// <param name="shortname">客户提醒配置</param>
        /// <returns></returns>
        ConfigInfo GetConfigInfo(string shortname);
        #endregion

        #region Admin
        /// <summary>
        /// 新建管理员
        /// </summary>
        /// <param name="info">管理员</param>
        void CreateAdminInfo(AdminInfo info);

        /// <summary>
        /// 更新管理员
        /// </summary>
        /// <param name="info">管理员</param>
        void UpdateAdminInfo(AdminInfo info);

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="name">管理员</param>
        void DeleteAdminInfo(string name);

        /// <summary>
        /// 用户名获取管理员
        /// </summary>
        /// <param name="name">管理员</param>
        /// <returns></returns>
        AdminInfo GetAdminInfo(string name);

        /// <summary>
        /// Id获取管理员
        /// </summary>
        /// <param name="id">管理员</param>
        /// <returns></returns>
        AdminInfo GetAdminInfo(int id);

        /// <summary>
        /// 获取Web管理员信息
        /// </summary>
        /// <returns></returns>
        AdminInfo GetWebAdminInfo();

        /// <summary>
        /// 获取管理员列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetAdminDr();

        /// <summary>
        /// 获取管理员列表
        /// </summary>
        /// <param name="name">管理员名称</param>
        /// <param name="pass">管理员密码</param>
        /// <returns></returns>
        AdminInfo GetAdminInfo(string name, string pass);

        #region AdminPower
        /// <summary>
        /// 获取管理员权限
        /// </summary>
        /// <returns></returns>
        IDataReader GetAdminPowerDr();
        IDataReader GetAdminPowerDr(int parentid);

        /// <summary>
        /// 删除管理员一类权限对应关系
        /// </summary>
        void DeleteAdminPowerMapp(int adminid);

        /// <summary>
        /// 新建管理员权限关系 不包括viewcs(程序员模式)
        /// </summary>
        void CreateAdminPowerMapp(int adminid, int powerid);

        /// <summary>
        /// 获得某一类权限的树状列表
        /// </summary>
        /// <param name="modelName">权限模块名称</param>
        /// <returns>权限树</returns>
        DataTable GetOnePowerTreeWithAdminPower(string modelName, int adminId);
        /// <summary>
        /// 返回指定管理员的所有权限
        /// </summary>
        /// <param name="AdminId">管理员Id</param>
        /// <returns>权限列表</returns>
        DataTable GetAdminPower(int AdminId);

        /// <summary>
        /// 判断当前用户是否有该权限
        /// </summary>
        /// <param name="powerName">权限名</param>
        /// <param name="AdminId">管理员Id</param>
        /// <returns>如果有返回true,否则返回false</returns>
        bool IsHavePower(PowerName powerName, int AdminId);
        #endregion

        #endregion

        #region Favour
        /// <summary>
        /// 根据优惠名创建新的优惠信息
        /// </summary>
        /// <param name="info"></param>
        void CreateFavourInfo(FavourInfo info);

        /// <summary>
        /// 更新优惠信息
        /// </summary>
        /// <param name="info"></param>
        void UpdateFavourInfo(FavourInfo info);

        /// <summary>
        /// 根据id删除优惠信息
        /// </summary>
        /// <param name="idList"></param>
        void DeleteFavourInfo(string idList);

        /// <summary>
        /// 根据id获取优惠信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        FavourInfo GetFavourInfo(int id);

        /// <summary>
        /// 根据优惠名获取优惠信息
        /// </summary>
        /// <param name="favourname"></param>
        /// <returns></returns>
        FavourInfo GetFavourInfo(string favourname);

        /// <summary>
        /// 优惠dr
        /// </summary>
        /// <param name="strtype"></param>
        /// <returns></returns>
        IDataReader GetFavourDr(string strtype);

        /// <summary>
        /// 检查优惠名是否已存在
        /// </summary>
        /// <param name="favourname"></param>
        /// <returns></returns>
        int IsExistFavourName(string favourname);

        #endregion

        #region CarBrand
        /// <summary>
        /// 根据车品牌名创建新的车品牌信息
        /// </summary>
        /// <param name="info"></param> 
        void CreateCarBrandInfo(CarBrandInfo info);

        /// <summary>
        /// 更新车品牌信息
        /// </summary>
        /// <param name="info"></param>
        void UpdateCarBrandInfo(CarBrandInfo info);

        /// <summary>
        /// 根据车品牌名删除车品牌信息
        /// </summary>
        /// <param name="brandname"></param>
        void DeleteCarBrandInfo(string brandname);

        /// <summary>
        /// 根据车品牌名获取车品牌信息
        /// </summary>
        /// <param name="brandname"></param>
        /// <returns></returns>
        CarBrandInfo GetCarBrandInfo(string brandname);

        /// <summary>
        /// 车品牌dr
        /// </summary>
        /// <returns></returns>
        IDataReader GetCarBrandDr();

        /// <summary>
        /// 车品牌ds
        /// </summary>
        /// <returns></returns>
        DataSet GetCarBrandDs();

        #endregion

        #region Provider
        /// <summary>
        /// 新增供应商
        /// </summary>
        /// <param name="info">供应商信息</param>
        /// <returns>无</returns>
        void CreateProviderInfo(ProviderInfo info);

        /// <summary>
        /// 更新供应商信息
        /// </summary>
        /// <param name="info">供应商信息</param>
        /// <returns>无</returns>
        void UpdateProviderInfo(ProviderInfo info);

        /// <summary>
        /// 删除供应商信息
        /// </summary>
        /// <param name="id">供应商Id</param>
        /// <returns>无</returns>
        void DeleteProviderInfo(int id);

        /// <summary>
        /// 获取供信息DR
        /// </summary>
        /// <param name="providername">供应商名称</param>
        /// <returns>供应商列表</returns>
        IDataReader GetProviderDr(string providername);

        /// <summary>
        /// 获取供应商信息
        /// </summary>
        /// <param name="id">供应商Id</param>
        /// <returns>供应商洗车</returns>
        ProviderInfo GetProviderInfo(int id);

        #endregion

        #region Insurer
        /// <summary>
        /// 新增保险公司
        /// </summary>
        /// <param name="info"></param>
        void CreateInsurerInfo(InsurerInfo info);

        /// <summary>
        /// 更新保险公司
        /// </summary>
        /// <param name="info"></param>
        void UpdateInsurerInfo(InsurerInfo info);

        /// <summary>
        /// 删除保险公司
        /// </summary>
        /// <param name="id"></param>
        void DeleteInsurerInfo(int id);

        /// <summary>
        /// 按保险公司名称查找dr
        /// </summary>
        /// <param name="insurername"></param>
        /// <returns></returns>
        IDataReader GetInsurerDr(string insurername);

        /// <summary>
        /// 返回保险公司ds
        /// </summary>
        /// <returns></returns>
        DataSet GetInsurerDs();

        /// <summary>
        /// 按保险公司Id查找信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        InsurerInfo GetInsurerInfo(int id);
        #endregion

        #region ConsumptionItem
        /// <summary>
        /// 新增消费项目
        /// </summary>
        /// <param name="info"></param>
        void CreateConsumptionItemInfo(ConsumptionItemInfo info);

        /// <summary>
        /// 更新消费项目
        /// </summary>
        /// <param name="info"></param>
        void UpdateConsumptionItemInfo(ConsumptionItemInfo info);

        /// <summary>
        /// 删除消费项目
        /// </summary>
        /// <param name="consumptionname"></param>
        int DeleteConsumptionItemInfo(string consumptionname);

        /// <summary>
        /// 按消费项目名称查找
        /// </summary>
        /// <param name="consumptionname"></param>
        /// <returns></returns>
        ConsumptionItemInfo GetConsumptionItemInfo(string consumptionname);

        /// <summary>
        /// 按关键字查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        ConsumptionItemInfo GetConsumptionItemInfo(int id);

        /// <summary>
        /// 返回消费项目列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetConsumptionItemDr();

        /// <summary>
        /// 判断消费项目是否已存在
        /// </summary>
        /// <returns></returns>
        int IsExistConsumptionItem();

        /// <summary>
        /// 返回消费项目数据集
        /// </summary>
        /// <param name="consumptionname"></param>
        /// <returns></returns>
        DataSet GetConsumptionItemDs(string consumptionname);

        /// <summary>
        /// 按客户属性返回消费项目数据集
        /// </summary>
        /// <param name="servicetypeid"></param>
        /// <returns></returns>
        DataSet GetConsumptionItemDsByTypeId(int servicetypeid);
        #endregion

        #region TimesCardItem

        /// <summary>
        /// 新增次卡项目
        /// </summary>
        /// <param name="info"></param>
        void CreateTimesCardItemInfo(TimesCardItemInfo info);

        /// <summary>
        /// 更新次卡项目
        /// </summary>
        /// <param name="info"></param>
        void UpdateTimesCardItemInfo(TimesCardItemInfo info);

        /// <summary>
        /// 删除次卡项目
        /// </summary>
        /// <param name="timescardname"></param>
        int DeleteTimesCardItemInfo(string timescardname);

        /// <summary>
        /// 按次卡项目名称查找
        /// </summary>
        /// <param name="timescardname"></param>
        /// <returns></returns>
        TimesCardItemInfo GetTimesCardItemInfo(string timescardname);

        /// <summary>
        /// 按关键字查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        TimesCardItemInfo GetTimesCardItemInfo(int id);

        /// <summary>
        /// 返回次卡项目列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetTimesCardItemDr();

        /// <summary>
        /// 返回次卡项目ds
        /// </summary>
        /// <returns></returns>
        DataSet GetTimesCardItemDs();

        /// <summary>
        /// 判断次卡项目是否已存在
        /// </summary>
        /// <returns></returns>
        int IsExistTimesCardItem();

        #endregion

        #region Shop

        /// <summary>
        /// 创建门店信息
        /// </summary>
        /// <param name="info"></param>
        void CreateShopInfo(ShopInfo info);

        /// <summary>
        /// 更新门店信息
        /// </summary>
        /// <param name="info"></param>
        void UpdateShopInfo(ShopInfo info);

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        ShopInfo GetShopInfo();

        #endregion

        #region Dinner

        /// <summary>
        /// 新增酒类
        /// </summary>
        /// <param name="info"></param>
        int CreateDinnerInfo(DinnerInfo info);

        /// <summary>
        /// 更新酒类
        /// </summary>
        /// <param name="info"></param>
        void UpdateDinnerInfo(DinnerInfo info);

        /// <summary>
        /// 删除酒类
        /// </summary>
        /// <param name="id"></param>
        void DeleteDinnerInfo(string id);

        /// <summary>
        /// 按关键字查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DinnerInfo GetDinnerInfo(int id);

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetDinnerDr();

        /// <summary>
        /// 返回ds
        /// </summary>
        /// <returns></returns>
        DataSet GetDinnerDs();
        #endregion

        #region DinnerItem

        /// <summary>
        /// 新增明细
        /// </summary>
        /// <param name="info"></param>
        void CreateDinnerItemInfo(DinnerItemInfo info);

        /// <summary>
        /// 更新明细
        /// </summary>
        /// <param name="info"></param>
        void UpdateDinnerItemInfo(DinnerItemInfo info);

        /// <summary>
        /// 删除明细
        /// </summary>
        /// <param name="dinnerid"></param>
        void DeleteDinnerItemInfo(int dinnerid);

        /// <summary>
        /// 按关键字查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DinnerItemInfo GetDinnerItemInfo(int id);

        /// <summary>
        /// 返回列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetDinnerItemDr();

        /// <summary>
        /// 按酒类编号返回列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetDinnerItemDr(int dinnerid);

        #endregion

        #region DinnerSale

        /// <summary>
        /// 新增酒类销售记录
        /// </summary>
        /// <param name="info"></param>
        int CreateDinnerSale(DinnerSaleInfo info, decimal owedmoney);

        /// <summary>
        /// 该员工是否正在售酒
        /// </summary>
        /// <param name="dinnerid"></param>
        /// <returns></returns>
        bool IsDoDinnerSale(int dinnerid);

        /// <summary>
        /// 该瓶酒是否已退单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool IsDinnerCancel(int id);

        /// <summary>
        /// 按会员编号查找
        /// </summary>
        /// <param name="cardid"></param>
        /// <param name="iscancel"></param>
        /// <returns></returns>
        IDataReader GetDinnerSaleDr(string cardid, int iscancel, int dinnerid);

        /// <summary>
        /// 获取酒类销售记录列表
        /// </summary>
        /// <returns></returns>
        IDataReader GetDinnerSaleDr(DateTime startdate, DateTime enddate, string cardid, int iscancel, int dinnerid);

        /// <summary>
        /// 按关键字查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        DinnerSaleInfo GetDinnerSaleInfo(int id);

        /// <summary>
        /// 删除酒类记录
        /// </summary>
        /// <param name="dinnersaleid"></param>
        void DeleteDinnerSale(int dinnersaleid);

        /// <summary>
        /// 会员退酒
        /// </summary>
        /// <param name="info"></param>
        void CancelDinner(DinnerSaleInfo info, decimal owedmoney);

        #endregion

        #region MemberDinnerItem

        /// <summary>
        /// 新增会员酒类明细
        /// </summary>
        /// <param name="info"></param>
        void CreateMemberDinnerItem(MemberDinnerItemInfo info);

        /// <summary>
        /// 按会员编号、酒类购买记录号查找
        /// </summary>
        /// <param name="cardid"></param>
        /// <param name="dinnersaleid"></param>
        /// <returns></returns>
        IDataReader GetMemberDinnerItemDr(string cardid, int dinnersaleid);

        IDataReader GetMemberDinnerItemDr(string cardid);

        /// <summary>
        /// 按关键字查找
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MemberDinnerItemInfo GetMemberDinnerItemInfo(int id);

        bool IsHaveMemberDiner(string cardid, int dinnerid);

        #endregion

        #endregion

        #region 管小二库存管理

        #region product

        /// <summary>
        /// 添加商品库存信息
        /// </summary>
        /// <param name="info"></param>
        void CreateProductInfo(ProductInfo info);

        /// <summary>
        /// 修改商品库存信息
        /// </summary>
        /// <param name="info"></param>
        void UpdateProductInfo(ProductInfo info);

        /// <summary>
        /// 删除商品库存信息
        /// </summary>
        /// <param name="productid"></param>
        void DeleteProductInfo(string productid);

        /// <summary>
        /// </summary>
        /// <param name="searchkey"></param>
        /// <returns></returns>
        IDataReader GetProductDr(int sortid, int providerid, int isitem, bool isalertstore, string searchkey);

        ProductInfo GetProductInfo(string productid);

        ProductInfo GetProductInfoTemp(string productid);

        /// <summary>
        /// 获取新的商品编号
        /// </summary>
        /// <returns></returns>
        string GetNewProductId();

        /// <summary>
        /// 判断是否已存在
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        bool IsExistProductId(string productid);

        void ClearProductStore(string productid);        

        #region 进销存

        #region ProductInOut

        /// <summary>
        /// 商品入库单
        /// </summary>
        void CreateProductInInfo(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo, bool isupdateinprice);
        void CreateProductInInfo_temp(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo);

        /// <summary>
        /// 根据商品类型创建品出库单
        /// </summary>
        /// <param name="info"></param>
        void CreateProductOutInfo(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo);

        void CreateProductOutInfo_temp(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo);

        /// <summary>
        /// 添加商品盘点
        /// </summary>
        /// <param name="info"></param>
        void CreateProductCheckInfo(ProductInOutInfo info, ProductCheckInfo[] checkinfo, int[,] store);

        void DeleteProductInInfo(string inoutid);
        void DeleteProductOutInfo(string inoutid);
        void DeleteProductCheckInfo(string inoutid);
        #endregion



        #region ProductInOutItem
        IDataReader GetProductInOutDr(DateTime startdate, DateTime enddate, string type, string inouttype, int providerid,string workerid);

        IDataReader GetProductInOutItemDr(string proinoutid);

        IDataReader GetProductInOutItemDr(DateTime startdate, DateTime enddate, string type);

        /// <summary>
        /// 商品盘点
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        IDataReader GetProductCheckDr(DateTime startdate, DateTime enddate,string workerid);

        /// <summary>
        /// 盘点列表
        /// </summary>
        /// <param name="proinoutid"></param>
        /// <returns></returns>
        IDataReader GetProductCheckItemDr(string proinoutid);

        IDataReader GetProductCheckItemDr(DateTime startdate, DateTime enddate);

        bool IsExistProductInOutID(string inoutid);

        #endregion

        #endregion

        #region Bill

        void CreateBillInfo(BillInfo info, BillItemInfo iteminfo);

        void CreateBillInfo(BillInfo info);

        void UpdateBillInfo(BillInfo info);

        /// <summary>
        /// 销售单明细库存管理使用
        /// </summary>
        /// <param name="info"></param>
        void CreateBillItemInfo(BillItemInfo info);

        void CreateBillItemBrokerage(BrokerageInfo info);

        /// <summary>
        /// 此方法只热那更新对应的洗车卡和会员卡欠款
        /// </summary>
        /// <param name="billid"></param>
        void UpdateMember_Cars_DinnerByBill(string billid);

        void DeleteBillAndBillItem(string billid);

        void DeleteBill(string billid);

        void DeleteBillItemByBillId(string billid);

        BillInfo GetBillInfoByBillId(string billid);

        IDataReader GetBillDrByCardId(string cardid, DateTime startdate, DateTime enddate);

        IDataReader GetBillDr(string searchkey, string billstate, string paytype, string timetype, DateTime startdate, DateTime enddate);

        IDataReader GetBillItemDr(string billid);

        IDataReader GetBrokerageDr(string workerid, DateTime startdate, DateTime enddate);

        int GetBillItemCountByMemberDinnerItemId(int memberdinneritemid, DateTime startdate, DateTime enddate);

        bool IsExistBill(string billid);
        IDataReader GetProductSaleDr(DateTime startdate, DateTime enddate, string item, int sortid);

        IDataReader GetBillItemDrByProductId(DateTime startdate, DateTime enddate, string productid);

        #endregion        

        #endregion

        #endregion

        #region Product

        #region BaseData

        /// <summary>
        /// 创建新的基础数据
        /// </summary>
        /// <param name="info">基础数据</param>
        /// <remarks>无</remarks>
        void KC_CreateBaseData(KCBaseDataInfo info);

        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="info">基础数据</param>
        /// <remarks>无</remarks>
        void KC_UpdateBaseData(KCBaseDataInfo info);

        /// <summary>
        /// 删除基础数据
        /// </summary>
        /// <param name="id">基础数据ID</param>
        /// <param name="type">基础数据类型</param>
        /// <returns>小于0不让删除 大于0成功</returns>
        /// <remarks>无</remarks>
        int KC_DeleteBaseData(int id, int type);

        /// <summary>
        /// 获取基础数据信息DR
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <returns>基础数据DR</returns>
        /// <remarks>无</remarks>
        IDataReader KC_GetBaseDataDr(int parentid);

        /// <summary>
        /// 获取基础数据信息DS
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <returns>基础数据DS</returns>
        /// <remarks>无</remarks>
        DataSet KC_GetBaseData(int parentid);

        /// <summary>
        /// 获取基础数据信息文本
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <param name="value">基础数据ID</param>
        /// <returns>基础数据名称</returns>
        /// <remarks>无</remarks>
        string KC_GetBaseDataText(int parentid, int value);

        /// <summary>
        /// 获取基础数据信息的下一个值
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <returns>下一个值</returns>
        /// <remarks>无</remarks>
        int KC_GetNextValue(int parentid);
        
        /// <summary>
        /// 检查值
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <returns>存在数量</returns>
        /// <remarks>无</remarks>
        int KC_IsExistValue(int parentid);

        /// <summary>
        /// 检查值是否存在 用于检测本金额度是否已经存在
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <param name="text">基础数据名称</param>
        /// <returns>基础数据名称</returns>
        /// <remarks>无</remarks>
        bool KC_IsCheckText(int parentid, string text);

        /// <summary>
        /// 通过基础数据文本获取基础数据值 
        /// 主要用于实际充值和赠送充值 通过ID查找数额
        /// </summary>
        /// <param name="parentid">基础数据类型</param>
        /// <param name="text">基础数据名称</param>
        /// <returns>基础数据ID 2012-09-10 如果值修改基础单位数据会混乱所以恢复</returns>
        /// <remarks>无</remarks>
        int KC_GetBaseDataValue(int parentid, string text);

        decimal KC_GetBaseDataMoney(int parentid, int value);
        int KC_GetBaseDataCount(int parentid, int value);
        #endregion

        #region Product

        /// <summary>
        /// 创建新的商品
        /// </summary>
        /// <param name="info">商品</param>
        /// <remarks>无</remarks>
        void KC_CreateProduct(KCProductInfo info);

        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="info">商品</param>
        /// <remarks>无</remarks>
        void KC_UpdateProduct(KCProductInfo info);

        /// <summary>
        /// 更新商品库存
        /// </summary>
        /// <param name="id">商品ID</param>
        /// <remarks>无</remarks>
        void KC_RefreshProduct(int id);

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="id">商品ID</param>
        /// <returns>返回-14标示有该商品信息 返回0删除失败 返回大于1项目商品名称</returns>
        /// <remarks>无</remarks>
        int KC_DeleteProduct(int id);

        /// <summary>
        /// 删除商品获商品有关信息
        /// </summary>
        /// <param name="id">商品ID</param>
        /// <returns>返回-98商品存在入库信息 返回-97商品存在出库信息 
        /// 返回-96商品存在出库信息 返回-95商品存在盘点信息 返回1成功</returns>
        /// <remarks>无</remarks>
        int KC_DeleteProductAndKC(int id);

        /// <summary>
        /// 获取库存信息
        /// </summary>
        /// <returns>库存信息</returns>
        /// <remarks>无</remarks>
        DataSet KC_GetProductTableDs();

        /// <summary>
        /// 根据名称获取库存信息
        /// </summary>
        /// <param name="name">库存名称</param>
        /// <returns>库存信息</returns>
        /// <remarks>无</remarks>
        DataSet KC_GetProductTableDs(string name);

        /// <summary>
        /// 获取商品表 通过关键字查找
        /// </summary>
        /// <param name="key">关键字</param>
        /// <returns>商品表</returns>
        /// <remarks>无</remarks>
        IDataReader KC_GetProductTable(int address, int type, int unit, string key, int topint);
                
        /// <summary>
        /// 通过关键字查找获取表
        /// </summary>
        /// <param name="id">商品ID</param>
        /// <returns>商品表</returns>
        /// <remarks>无</remarks>
        KCProductInfo KC_GetProductInfo(int id);

        /// <summary>
        /// 通过商品编码获取商品ID
        /// </summary>
        /// <param name="code">商品编码</param>
        /// <returns>商品ID</returns>
        /// <remarks>无</remarks>
        int KC_GetProductID(string code);

        /// <summary>
        /// 获取商品一些信息
        /// </summary>
        /// <param name="fields">指定要返回的DataReader的字段名</param>
        /// <param name="id">商品ID</param>
        /// <returns>返回字符穿</returns>
        string KC_GetProductFields(string fields, int id);

        /// <summary>
        /// 获取当前商品数量
        /// </summary>
        /// <returns>当前商品数量</returns>
        /// <remarks>无</remarks>
        int KC_GetProductSumCount();

        /// <summary>
        /// 获取当前商品金额
        /// </summary>
        /// <returns>当前商品金额</returns>
        /// <remarks>无</remarks>
        decimal KC_GetProductSumPrice();

        /// <summary>
        /// 库存编码是否重复
        /// </summary>
        /// <param name="newcode">库存编码</param>
        bool KC_IsExistProductCode(string newcode);

        int KC_IsExistProductName(string newname);

        /// <summary>
        /// 获取新的库存编码
        /// </summary>
        /// <returns>新库存编码</returns>
        string KC_GetNewProductCode();

        IDataReader GetProductList(string searchKey);

        string Global_ProductSearchCondition(string sortid, int providerid, int isitem, bool isalertstore, string searchkey);
        #endregion

        #region Stock

        void KC_CreateStock(KCStockInfo info);
        void KC_CreateStock(KCStockInfo info, KCProductInfo pinfo);
        void KC_UpdateStock(KCStockInfo info);
        int KC_DeleteStock(int id, KCStockInfo kcstockinfo, KCProductInfo productinfo);
        IDataReader KC_GetStockTable(int id);
        KCStockInfo KC_GetStockInfo(int id);
        IDataReader KC_GetStockReport(int product, string startdate, string enddate);
        int KC_GetStockSumCount(int product, string startdate, string enddate);
        decimal KC_GetStockSumPrice(int product, string startdate, string enddate);
        decimal KC_GetStockSumSpending(int product, string startdate, string enddate);
        IDataReader KC_GetStockDr();

        #endregion

        #region OutStock

        void KC_CreateOutStock(KCOutStockInfo info);
        void KC_UpdateOutStock(KCOutStockInfo info);
        int KC_DeleteOutStock(int id);
        int KC_DeleteOutStock_transid(int transid);
        IDataReader KC_GetOutStockReport(int product, string startdate, string enddate,string oby);
        int KC_GetOutStockSumCount(int product, string startdate, string enddate);
        bool KC_IsExistOutStock(int product);
        decimal KC_GetOutStockSumPrice(int product, string startdate, string enddate);
        decimal KC_GetOutStockSumProfit(int product, string startdate, string enddate);
        IDataReader KC_GetOutStockDr();
        IDataReader KC_GetOutStockDrTemp();

        #endregion

        #region BackStock

        int KC_CreateBackStock(KCBackStockInfo info);
        IDataReader KC_GetBackStockReport(int product, string startdate, string enddate);
        IDataReader KC_GetBackStockDr();

        #endregion

        #endregion

        #region Sort

        int CreateBaseSort(BaseSortInfo info);

        int UpdateBaseSort(BaseSortInfo info);

        int DeleteBaseSort(int id);

        DataTable GetAllSortExceptUnit();
        DataTable GetAllUnit();
        string GetSortNameById(int id);
        int GetIdBySortName(string sortname);
        int GetIdBySortType(string sorttype);
        IDataReader GetBaseSortInfo(int id);

        IDataReader GetSortByMaxId();

        DataTable GetSortByParentId(int parentId);
        DataTable GetSortByParentId();

        IDataReader GetSortBySortName(string sortName);

        DataTable GetSortTypeChildSort(string sortType);
        DataTable GetTypeSort(string sortType);

        void GetSortIdStr(ref string str, int sortid);

        
        bool IsSortIdInUseProduct(int id);
        bool IsSortIdInUseMember(int id);
        bool IsSortIdInUseProvider(int id);
        #endregion

        #region 资金进销 MoneyInOut
        /// <summary>
        /// 创建资金进销
        /// </summary>
        /// <param name="info"></param>
        int CreateMoneyInOut(MoneyInOutInfo info);

        /// <summary>
        /// 修改资金进销
        /// </summary>
        /// <param name="info"></param>
        int UpdateMoneyInOut(MoneyInOutInfo info);

        int UpdateMoneyInOutRemark(string remark, int id);

        /// <summary>
        /// 删除资金进销
        /// </summary>
        /// <param name="id"></param>
        int DeleteMoneyInOut(int id);

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        IDataReader GetMoneyInOutInfo(int id);

        DataTable GetMoneyInOutTable(string condition);

        /// <summary>
        /// 查看客户欠款
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns></returns>
        IDataReader GetMoneyInOutByCardid(string cardid);

        IDataReader GetMoneyInOutList(string condition);

        string Global_MoneyInOutSearchCondition(int sortid, string datatimeSatus, string datatimeEnd);
        #endregion
    }
}
