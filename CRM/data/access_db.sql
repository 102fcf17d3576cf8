-- 管车婆 CRM database (access_db.config): the schema the program's SQL uses and the rows it needs to start.
-- Built with sqlite3 for the Jet stand-in (stubs/OleDb). Yes/No is 1/0; dates are 'yyyy-MM-dd HH:mm:ss' text.
PRAGMA journal_mode=WAL;

CREATE TABLE [crm_admin] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [name] VARCHAR(50) COLLATE NOCASE,
  [pass] VARCHAR(50),
  [isweb] BIT DEFAULT 0
);
CREATE TABLE [crm_sysconfig] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE [crm_adminpower] (
  [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [ParentId] INT DEFAULT 0,
  [Power] VARCHAR(255) COLLATE NOCASE,
  [PowerName] VARCHAR(255) COLLATE NOCASE
);
CREATE TABLE [crm_adminpowermapp] (
  [AdminId] INT DEFAULT 0,
  [PowerId] INT DEFAULT 0,
  [Flag] INT DEFAULT 0
);
CREATE TABLE [crm_awake] (
  [awakeid] INTEGER PRIMARY KEY AUTOINCREMENT,
  [vipcode] VARCHAR(50) COLLATE NOCASE,
  [carnum] VARCHAR(50) COLLATE NOCASE,
  [status] VARCHAR(255) COLLATE NOCASE DEFAULT '',
  [type] VARCHAR(50) COLLATE NOCASE,
  [awaketime] DATETIME,
  [content] VARCHAR(200) COLLATE NOCASE,
  [result] VARCHAR(50) COLLATE NOCASE DEFAULT '未联系',
  [addtime] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime'))
);
CREATE TABLE [crm_basedata] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [parentid] INT DEFAULT 0,
  [value] INT DEFAULT 0,
  [text] VARCHAR(32) COLLATE NOCASE,
  [money] MONEY DEFAULT 0,
  [count] INT DEFAULT 0,
  [servicetypeid] INT DEFAULT 0,
  [isdel] INT DEFAULT 1
);
CREATE TABLE [crm_basesort] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [sortname] VARCHAR(50) COLLATE NOCASE,
  [parentid] INT DEFAULT 0,
  [sorttype] VARCHAR(32) COLLATE NOCASE,
  [settingtype] INT DEFAULT 0
);
CREATE TABLE [crm_bill] (
  [billid] VARCHAR(20) COLLATE NOCASE,
  [cardid] VARCHAR(20) COLLATE NOCASE,
  [carnum] VARCHAR(20) COLLATE NOCASE,
  [favourtype] VARCHAR(20) COLLATE NOCASE,
  [needpay] MONEY DEFAULT 0,
  [realpay] MONEY DEFAULT 0,
  [owedmoney] MONEY DEFAULT 0,
  [integral] INT DEFAULT 0,
  [cardescr] VARCHAR(100) COLLATE NOCASE,
  [carintime] DATETIME,
  [carouttime] DATETIME,
  [addtime] DATETIME,
  [paytime] DATETIME,
  [billstate] VARCHAR(20) COLLATE NOCASE,
  [carinworker] VARCHAR(20) COLLATE NOCASE,
  [kilometer] INT DEFAULT 0,
  [fuel] VARCHAR(20) COLLATE NOCASE,
  [carbrand] VARCHAR(20) COLLATE NOCASE,
  [carmodel] VARCHAR(20) COLLATE NOCASE,
  [engnum] VARCHAR(20) COLLATE NOCASE,
  [paytype] VARCHAR(20) COLLATE NOCASE,
  [payintegral] INT DEFAULT 0,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [salestore] VARCHAR(20) COLLATE NOCASE,
  [productinoutid] VARCHAR(20) COLLATE NOCASE
);
CREATE TABLE [crm_billitem] (
  [billid] VARCHAR(20) COLLATE NOCASE,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [consumetype] VARCHAR(20) COLLATE NOCASE,
  [inprice] MONEY DEFAULT 0,
  [saleprice] MONEY DEFAULT 0,
  [discount] MONEY DEFAULT 0,
  [amount] INT DEFAULT 0,
  [prointegral] INT DEFAULT 0,
  [workersid] VARCHAR(100) COLLATE NOCASE,
  [workers] VARCHAR(255) COLLATE NOCASE,
  [brokeragetype] VARCHAR(20) COLLATE NOCASE,
  [brokeragenum] MONEY DEFAULT 0,
  [memberdinneritemid] INT DEFAULT 0
);
CREATE TABLE [crm_brokerage] (
  [workerid] VARCHAR(20) COLLATE NOCASE,
  [workername] VARCHAR(20) COLLATE NOCASE,
  [billid] VARCHAR(20) COLLATE NOCASE,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [saleprice] MONEY DEFAULT 0,
  [brokeragetype] VARCHAR(20) COLLATE NOCASE,
  [brokeragenum] MONEY DEFAULT 0,
  [amount] INT DEFAULT 0,
  [addtime] DATETIME
);
CREATE TABLE [crm_carbrand] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [brandname] VARCHAR(50) COLLATE NOCASE
);
CREATE TABLE [crm_cars] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [carnum] VARCHAR(20) COLLATE NOCASE,
  [cardid] VARCHAR(20) COLLATE NOCASE,
  [carbrand] VARCHAR(20) COLLATE NOCASE,
  [carmodel] VARCHAR(20) COLLATE NOCASE,
  [carcolor] VARCHAR(20) COLLATE NOCASE,
  [companyname] VARCHAR(50) COLLATE NOCASE,
  [carframenum] VARCHAR(20) COLLATE NOCASE,
  [engnum] VARCHAR(20) COLLATE NOCASE,
  [runkilo] INT DEFAULT 0,
  [drivername] VARCHAR(20) COLLATE NOCASE,
  [phonenum] VARCHAR(20) COLLATE NOCASE,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [agentid] INT DEFAULT 0,
  [haveagentawake] BIT DEFAULT 0,
  [agenttime] DATETIME,
  [haveyearcheck] BIT DEFAULT 0,
  [yearcheckdate] DATETIME,
  [consumetimes] INT DEFAULT 0,
  [consumemoney] MONEY DEFAULT 0,
  [buycardate] DATETIME,
  [addtime] DATETIME,
  [state] VARCHAR(20) COLLATE NOCASE
);
CREATE TABLE [crm_client] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [name] VARCHAR(20) COLLATE NOCASE,
  [vipcode] VARCHAR(10) COLLATE NOCASE,
  [carlicence] VARCHAR(10) COLLATE NOCASE,
  [mobile] VARCHAR(20) COLLATE NOCASE,
  [transactioncount] INT DEFAULT 0,
  [fullmoney] MONEY DEFAULT 0,
  [money] MONEY DEFAULT 0,
  [yesmoney] MONEY DEFAULT 0,
  [nomoney] MONEY DEFAULT 0,
  [recentdate] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime')),
  [safe] DATETIME,
  [yearcensor] DATETIME,
  [maintaindate] DATETIME,
  [clientsource] INT DEFAULT 0,
  [discount] DOUBLE DEFAULT 1,
  [integral] INT DEFAULT 0,
  [rating] INT DEFAULT 0,
  [isdel] INT DEFAULT 0,
  [createdate] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime'))
);
CREATE TABLE [crm_clientfields] (
  [id] INT DEFAULT 0,
  [birthday] DATETIME,
  [qq] VARCHAR(12) COLLATE NOCASE,
  [email] VARCHAR(50) COLLATE NOCASE,
  [company] VARCHAR(32) COLLATE NOCASE,
  [carbrand] VARCHAR(50) COLLATE NOCASE,
  [enginenumber] VARCHAR(32) COLLATE NOCASE,
  [mileage] VARCHAR(10) COLLATE NOCASE,
  [lav] VARCHAR(50) COLLATE NOCASE,
  [rate] DOUBLE DEFAULT 0,
  [clientgroup] INT DEFAULT 0
);
CREATE TABLE [crm_config] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [configshortname] VARCHAR(20) COLLATE NOCASE,
  [configname] VARCHAR(20) COLLATE NOCASE,
  [configinuse] BIT DEFAULT 0,
  [configvalue1] VARCHAR(100) COLLATE NOCASE,
  [configvalue2] VARCHAR(100) COLLATE NOCASE
);
CREATE TABLE [crm_consumptionitem] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [consumptionname] VARCHAR(50) COLLATE NOCASE,
  [consumptionmoney] MONEY DEFAULT 0,
  [isdel] INT DEFAULT 0,
  [servicetypeid] INT DEFAULT 0
);
CREATE TABLE [crm_department] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [name] VARCHAR(50) COLLATE NOCASE
);
CREATE TABLE [crm_dinner] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [dinnername] VARCHAR(20) COLLATE NOCASE,
  [dinnerprice] MONEY DEFAULT 0,
  [effecttimetype] VARCHAR(20) COLLATE NOCASE,
  [effecttime] INT DEFAULT 0,
  [dinnermark] INT DEFAULT 0,
  [dinnerremark] VARCHAR(200) COLLATE NOCASE
);
CREATE TABLE [crm_dinneritem] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [dinnerid] INT DEFAULT 0,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [discount] DOUBLE DEFAULT 0,
  [times] INT DEFAULT 0,
  [dinnertype] VARCHAR(20) COLLATE NOCASE,
  [timelimitarea] INT DEFAULT 0,
  [timelimit] INT DEFAULT 0,
  [timelimittype] VARCHAR(20) COLLATE NOCASE
);
CREATE TABLE [crm_dinnersale] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [cardid] VARCHAR(20) COLLATE NOCASE,
  [dinnerid] INT DEFAULT 0,
  [realpay] MONEY DEFAULT 0,
  [addtime] DATETIME,
  [endtime] DATETIME,
  [paymark] INT DEFAULT 0,
  [iscancel] BIT DEFAULT 0,
  [cancelpay] MONEY DEFAULT 0,
  [cancelmark] INT DEFAULT 0,
  [canceltime] DATETIME DEFAULT '1900-01-01 00:00:00',
  [isvaluepay] BIT DEFAULT 0
);
CREATE TABLE [crm_encrypt] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [encryptvalue] VARCHAR(32) COLLATE NOCASE,
  [companyname] VARCHAR(255) COLLATE NOCASE,
  [status] INT DEFAULT 0
);
CREATE TABLE [crm_eventwarn] (
  [eventid] INT DEFAULT 0,
  [first] INT DEFAULT 0,
  [second] INT DEFAULT 0,
  [third] INT DEFAULT 0
);
CREATE TABLE [crm_favour] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [favourname] VARCHAR(20) COLLATE NOCASE,
  [ireal] MONEY DEFAULT 0,
  [favour] MONEY DEFAULT 0,
  [remark] VARCHAR(100) COLLATE NOCASE,
  [sort] INT DEFAULT 0,
  [type] VARCHAR(50) COLLATE NOCASE
);
CREATE TABLE [crm_fullmoney] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [clientid] INT DEFAULT 0,
  [money] MONEY DEFAULT 0,
  [beforemoney] MONEY DEFAULT 0,
  [favourtype] VARCHAR(20) COLLATE NOCASE,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [createdate] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime'))
);
CREATE TABLE [crm_insurer] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [insurername] VARCHAR(100) COLLATE NOCASE,
  [insureraddress] VARCHAR(100) COLLATE NOCASE,
  [insurertel] VARCHAR(20) COLLATE NOCASE,
  [issys] BIT DEFAULT 0
);
CREATE TABLE [crm_member] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [cardid] VARCHAR(20) COLLATE NOCASE,
  [name] VARCHAR(20) COLLATE NOCASE,
  [sortid] INT DEFAULT 0,
  [state] VARCHAR(20) COLLATE NOCASE,
  [shortname] VARCHAR(20) COLLATE NOCASE,
  [sex] VARCHAR(10) COLLATE NOCASE,
  [mark] INT DEFAULT 0,
  [consumetime] INT DEFAULT 0,
  [consumeprice] MONEY DEFAULT 0,
  [havebrithawake] BIT DEFAULT 0,
  [brithtime] DATETIME DEFAULT '1900-01-01 00:00:00',
  [qq] VARCHAR(20) COLLATE NOCASE,
  [email] VARCHAR(100) COLLATE NOCASE,
  [telnum] VARCHAR(20) COLLATE NOCASE,
  [address] VARCHAR(100) COLLATE NOCASE,
  [owedmoney] MONEY DEFAULT 0,
  [addtime] DATETIME,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [value] MONEY DEFAULT 0,
  [discount] MONEY DEFAULT 0,
  [pwd] VARCHAR(32) COLLATE NOCASE
);
CREATE TABLE [crm_memberdinneritem] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [cardid] VARCHAR(20) COLLATE NOCASE,
  [dinnerid] INT DEFAULT 0,
  [dinnersaleid] INT DEFAULT 0,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [lasttime] VARCHAR(20) COLLATE NOCASE,
  [discount] DOUBLE DEFAULT 0,
  [dinnertype] VARCHAR(20) COLLATE NOCASE,
  [timelimitarea] INT DEFAULT 0,
  [timelimit] INT DEFAULT 0,
  [timelimittype] VARCHAR(20) COLLATE NOCASE
);
CREATE TABLE [crm_moneyinout] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [inout] VARCHAR(50) COLLATE NOCASE,
  [sortid] INT DEFAULT 0,
  [money] MONEY DEFAULT 0,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [adminid] INT DEFAULT 0,
  [objectid] VARCHAR(50) COLLATE NOCASE,
  [addtime] DATETIME
);
CREATE TABLE [crm_numbercard] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [clientid] INT DEFAULT 0,
  [transactionid] INT DEFAULT 0,
  [numbercarditem] INT DEFAULT 0,
  [count] INT DEFAULT 0,
  [overcount] INT DEFAULT 0,
  [enddate] DATETIME,
  [createdate] DATETIME
);
CREATE TABLE [crm_product] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [sortid] INT DEFAULT 0,
  [providerid] INT DEFAULT 0,
  [productname] VARCHAR(50) COLLATE NOCASE,
  [shortname] VARCHAR(20) COLLATE NOCASE,
  [unit] VARCHAR(20) COLLATE NOCASE,
  [saleprice] MONEY DEFAULT 0,
  [inprice] MONEY DEFAULT 0,
  [store] INT DEFAULT 0,
  [buyintegral] INT DEFAULT 0,
  [salenum] INT DEFAULT 0,
  [brokeragetype] VARCHAR(20) COLLATE NOCASE,
  [brokeragenum] MONEY DEFAULT 0,
  [isitem] BIT DEFAULT 0,
  [state] VARCHAR(20) COLLATE NOCASE,
  [model] VARCHAR(50) COLLATE NOCASE,
  [specification] VARCHAR(20) COLLATE NOCASE,
  [barcode] VARCHAR(20) COLLATE NOCASE,
  [alertstore] INT DEFAULT 0,
  [store1] INT DEFAULT 0,
  [store2] INT DEFAULT 0,
  [store3] INT DEFAULT 0,
  [store4] INT DEFAULT 0,
  [addtime] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime'))
);
CREATE TABLE [crm_productcheck] (
  [proinoutid] VARCHAR(20) COLLATE NOCASE,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [preamount] INT DEFAULT 0,
  [afteramount] INT DEFAULT 0,
  [inprice] MONEY DEFAULT 0,
  [store1] INT DEFAULT 0,
  [store2] INT DEFAULT 0,
  [store3] INT DEFAULT 0,
  [store4] INT DEFAULT 0
);
CREATE TABLE [crm_productinout] (
  [inoutid] VARCHAR(20) COLLATE NOCASE,
  [type] VARCHAR(20) COLLATE NOCASE,
  [inouttype] VARCHAR(20) COLLATE NOCASE,
  [workerid] VARCHAR(20) COLLATE NOCASE,
  [providerid] INT DEFAULT 0,
  [productkinds] INT DEFAULT 0,
  [allprice] MONEY DEFAULT 0,
  [addtime] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime')),
  [remark] VARCHAR(200) COLLATE NOCASE,
  [storepos] VARCHAR(20) COLLATE NOCASE,
  [storeposcol] VARCHAR(20) COLLATE NOCASE,
  [storeposcolarrive] VARCHAR(20) COLLATE NOCASE,
  [oldtransid] INT DEFAULT 0
);
CREATE TABLE [crm_productinoutitem] (
  [proinoutid] VARCHAR(20) COLLATE NOCASE,
  [productid] VARCHAR(20) COLLATE NOCASE,
  [amount] INT DEFAULT 0,
  [price] MONEY DEFAULT 0
);
CREATE TABLE [crm_provider] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [providername] VARCHAR(100) COLLATE NOCASE,
  [provideraddress] VARCHAR(100) COLLATE NOCASE,
  [providertel] VARCHAR(20) COLLATE NOCASE,
  [bankcard] VARCHAR(20) COLLATE NOCASE,
  [remark] VARCHAR(200) COLLATE NOCASE
);
CREATE TABLE [crm_repayment] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [clientid] INT DEFAULT 0,
  [money] MONEY DEFAULT 0,
  [premoney] MONEY DEFAULT 0,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [createdate] DATETIME
);
CREATE TABLE [crm_servicetype] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [name] VARCHAR(50) COLLATE NOCASE
);
CREATE TABLE [crm_shop] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [shopname] VARCHAR(50) COLLATE NOCASE,
  [province] VARCHAR(20) COLLATE NOCASE,
  [city] VARCHAR(20) COLLATE NOCASE,
  [shopaddress] VARCHAR(100) COLLATE NOCASE,
  [shopphone] VARCHAR(20) COLLATE NOCASE,
  [shopfax] VARCHAR(20) COLLATE NOCASE,
  [shopqq] VARCHAR(20) COLLATE NOCASE,
  [managername] VARCHAR(20) COLLATE NOCASE,
  [managermobile] VARCHAR(20) COLLATE NOCASE,
  [billstyle] VARCHAR(20) COLLATE NOCASE
);
CREATE TABLE [crm_staff] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [name] VARCHAR(50) COLLATE NOCASE,
  [departmentid] INT DEFAULT 0,
  [createdate] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime'))
);
CREATE TABLE [crm_timescarditem] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [timescardname] VARCHAR(50) COLLATE NOCASE,
  [timescardmoney] MONEY DEFAULT 0,
  [isdel] INT DEFAULT 0,
  [count] INT DEFAULT 0
);
CREATE TABLE [crm_transaction] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [clientid] INT DEFAULT 0,
  [parentid] INT DEFAULT 0,
  [item] INT DEFAULT 0,
  [amount] INT DEFAULT 0,
  [money] MONEY DEFAULT 0,
  [yesmoney] MONEY DEFAULT 0,
  [nomoney] MONEY DEFAULT 0,
  [transactiondate] DATETIME,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [isdel] INT DEFAULT 0,
  [isprint] INT DEFAULT 0,
  [createdate] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime')),
  [staffid] INT DEFAULT 0,
  [numbercardid] INT DEFAULT 0
);
CREATE TABLE [kc_backstock] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [stockid] INT DEFAULT 0,
  [backcount] INT DEFAULT 0,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [createdate] DATETIME
);
CREATE TABLE [kc_basedata] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [parentid] INT DEFAULT 0,
  [value] INT DEFAULT 0,
  [text] VARCHAR(32) COLLATE NOCASE,
  [name] VARCHAR(32) COLLATE NOCASE,
  [phone] VARCHAR(32) COLLATE NOCASE,
  [money] MONEY DEFAULT 0,
  [count] INT DEFAULT 0,
  [isdel] INT DEFAULT 0
);
CREATE TABLE [kc_outstock] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [transid] INT DEFAULT 0,
  [product] INT DEFAULT 0,
  [outcount] INT DEFAULT 0,
  [outprice] MONEY DEFAULT 0,
  [profit] MONEY DEFAULT 0,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [createdate] DATETIME
);
CREATE TABLE [kc_product] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [code] VARCHAR(16) COLLATE NOCASE,
  [name] VARCHAR(50) COLLATE NOCASE,
  [unit] INT DEFAULT 0,
  [address] INT DEFAULT 0,
  [type] INT DEFAULT 0,
  [retailprice] MONEY DEFAULT 0,
  [model] VARCHAR(32) COLLATE NOCASE,
  [sumcount] INT DEFAULT 0,
  [outcount] INT DEFAULT 0,
  [avgprice] MONEY DEFAULT 0,
  [createdate] DATETIME DEFAULT (strftime('%Y-%m-%d %H:%M:%S','now','localtime'))
);
CREATE TABLE [kc_stock] (
  [id] INTEGER PRIMARY KEY AUTOINCREMENT,
  [product] INT DEFAULT 0,
  [incount] INT DEFAULT 0,
  [inprice] MONEY DEFAULT 0,
  [spending] MONEY DEFAULT 0,
  [remark] VARCHAR(200) COLLATE NOCASE,
  [inmarket] INT DEFAULT 0,
  [createdate] DATETIME
);
-- 管理员 admin / admin, 有全部权限
INSERT INTO [crm_admin] ([id],[name],[pass],[isweb]) VALUES (1,'admin','admin',0);
INSERT INTO [crm_adminpower] ([id],[parentid],[power],[powername]) VALUES
(1,0,'Main','主菜单'),
(2,0,'Member','客户信息'),
(3,0,'Query','查询统计'),
(4,0,'Product','商品库存'),
(5,1,'frm_BillHome','frm_BillHome'),
(6,1,'frm_ProductView','frm_ProductView'),
(7,1,'frm_MemberView','frm_MemberView'),
(8,1,'frm_Sendmsg','frm_Sendmsg'),
(9,1,'frm_AwakeView','frm_AwakeView'),
(10,1,'frm_MoneyInOut','frm_MoneyInOut'),
(11,1,'顾客留存','顾客留存'),
(12,2,'客户信息_新增删除客户','新增删除客户'),
(13,2,'客户信息_查看客户信息','查看客户信息'),
(14,2,'客户信息_办理套餐','办理套餐'),
(15,2,'客户信息_充值','充值'),
(16,2,'客户信息_删除客户','删除客户'),
(17,2,'客户信息_还款','还款'),
(18,2,'客户信息_挂失与启用','挂失与启用'),
(19,3,'查询统计_客户积分排行','客户积分排行'),
(20,3,'查询统计_客户欠款统计','客户欠款统计'),
(21,3,'查询统计_客户消费总额排行','客户消费总额排行'),
(22,3,'查询统计_客户还款记录','客户还款记录'),
(23,3,'查询统计_客户充值记录','客户充值记录'),
(24,4,'商品库存_添加商品','添加商品'),
(25,4,'商品库存_添加入库','添加入库'),
(26,4,'商品库存_添加出库','添加出库'),
(27,4,'商品库存_操作盘点','操作盘点'),
(28,4,'商品库存_单据管理','单据管理'),
(29,4,'商品库存_编辑','编辑'),
(30,4,'商品库存_删除','删除'),
(31,4,'商品库存_清零库存','清零库存'),
(32,4,'商品库存_查询报表_入库单','入库单'),
(33,4,'商品库存_查询报表_出库单','出库单'),
(34,4,'商品库存_查询报表_出入库明细','出入库明细'),
(35,4,'商品库存_查询报表_盘点单','盘点单'),
(36,4,'商品库存_查询报表_盘点明细','盘点明细');
INSERT INTO [crm_adminpowermapp] ([adminid],[powerid],[flag]) SELECT 1,[id],1 FROM [crm_adminpower] WHERE [parentid]>0;

INSERT INTO [crm_shop] ([shopname],[province],[city],[shopaddress],[shopphone],[shopfax],[managername],[billstyle]) VALUES ('管车婆汽车服务中心','广东','广州','天河路1号','020-12345678','020-12345679','店长','Ticket');

-- 散户 (walk-in) 000000000
INSERT INTO [crm_client] ([id],[name],[vipcode],[carlicence],[mobile],[discount],[isdel]) VALUES (1,'散户','000000000','','',1,0);
INSERT INTO [crm_clientfields] ([id]) VALUES (1);
INSERT INTO [crm_member] ([cardid],[name],[sortid],[state],[sex],[addtime],[remark],[pwd]) VALUES ('000000000','散客',6,'可用','男','2026-01-01 00:00:00','散客消费','');

INSERT INTO [crm_config] ([configshortname],[configname],[configinuse],[configvalue1],[configvalue2]) VALUES
('IntegralMultiple','充值积分倍数',0,'1',''),
('PointRule','消费积分规则',0,'1',''),
('PointRate','积分抵现金',0,'',''),
('DefaultCarNum','默认车牌',1,'粤',''),
('SanHuDir','散户明细编号',0,'000',''),
('ClientStatementsDir','结算单编号',0,'000',''),
('PZR_DHT','流水账编号',0,'000',''),
('timescardNegative','次卡可为负数',0,'',''),
('CompanyBank','公司开户行',1,'',''),
('StatementTitle','结算单标题',1,'汽车服务结算单',''),
('StatementBank','结算单开户行',1,'',''),
('StatementBankUser','结算单户名',1,'',''),
('StatementBankCode','结算单帐号',1,'',''),
('Statementremark','结算单备注',1,'备注：',''),
('Statementtips','结算单提示',1,'',''),
('Statementremark1','结算单备注1',1,'',''),
('Statementremark2','结算单备注2',1,'',''),
('Statementremark3','结算单备注3',1,'',''),
('Statementremark4','结算单备注4',1,'',''),
('Statementremark5','结算单备注5',1,'',''),
('StatementInUse','充值单声明',0,'',''),
('StatementItem1','声明1',1,'',''),
('StatementItem2','声明2',1,'',''),
('StatementItem3','声明3',1,'',''),
('StatementItem4','声明4',1,'',''),
('StatementItem5','声明5',1,'',''),
('TicketBrand','小票抬头',1,'欢迎光临','谢谢惠顾'),
('TicketBlankRows','小票空行',1,'0',''),
('FeedRow','走纸行数',1,'0',''),
('YHQSJB','套餐单标题',1,'套餐办理单',''),
('TFBT','套餐条款标题',0,'',''),
('TFText1','套餐条款1',1,'',''),
('TFText2','套餐条款2',1,'',''),
('TFText3','套餐条款3',1,'',''),
('TFText4','套餐条款4',1,'',''),
('TFText5','套餐条款5',1,'',''),
('ShortComment','小票结尾',1,'欢迎再次光临','谢谢'),
('Account','帐户信息',0,'',''),
('AccountBank','开户行',1,'',''),
('Name','户名',1,'',''),
('AccountNumber','帐号',1,'',''),
('Notice','注意事项',0,'',''),
('NoticeTitle','注意事项标题',1,'注意事项',''),
('Notice1','注意事项1',1,'',''),
('Notice2','注意事项2',1,'',''),
('Notice3','注意事项3',1,'',''),
('Notice4','注意事项4',1,'',''),
('Notice5','注意事项5',1,'',''),
('TemHead','单据抬头',1,'',''),
('Greeting','问候语',1,'欢迎光临','谢谢惠顾'),
('AdEnter','广告换行',1,'0','');

-- 分类: 1 商品根, 2 客户根 (会员分类), 3 商品, 4 项目, 5 单位, 30/31 收支 (35 账单收入, 36 充值收入)
INSERT INTO [crm_basesort] ([id],[sortname],[parentid],[sorttype],[settingtype]) VALUES
(1,'全部商品',0,'Product',0),(2,'全部客户',0,'Member',0),(3,'商品',1,'',0),(4,'项目',1,'',0),(5,'单位',0,'Unit',0),
(6,'普通会员',2,'',0),(7,'VIP会员',2,'',0),(8,'机油',3,'',0),(9,'配件',3,'',0),(10,'洗车美容',4,'',0),(11,'维修保养',4,'',0),
(12,'个',5,'',0),(13,'瓶',5,'',0),(14,'套',5,'',0),
(30,'收入',0,'MoneyIn',0),(31,'支出',0,'MoneyOut',0),(35,'消费收入',30,'',0),(36,'充值收入',30,'',0),(37,'其他收入',30,'',0),
(40,'房租水电',31,'',0),(41,'员工工资',31,'',0),(42,'采购支出',31,'',0),(43,'其他支出',31,'',0);

-- 客户来源
INSERT INTO [crm_basedata] ([parentid],[value],[text],[isdel]) VALUES (1,1,'朋友介绍',1),(1,2,'路过',1),(1,3,'广告',1);
INSERT INTO [kc_basedata] ([parentid],[value],[text],[isdel]) VALUES (3,0,'个',0),(3,1,'瓶',0),(3,2,'套',0),(1,1,'仓库A',0);
INSERT INTO [crm_servicetype] ([id],[name]) VALUES (1,'美容'),(2,'维修'),(3,'代理'),(4,'其他');
INSERT INTO [crm_consumptionitem] ([consumptionname],[consumptionmoney],[isdel],[servicetypeid]) VALUES ('洗车',20,1,1),('打蜡',80,1,1),('更换机油',150,1,2);
INSERT INTO [crm_department] ([id],[name]) VALUES (1,'维修部');
INSERT INTO [crm_staff] ([name],[departmentid]) VALUES ('张师傅',1),('李师傅',1);
INSERT INTO [crm_carbrand] ([brandname]) VALUES ('大众'),('丰田'),('本田');
INSERT INTO [crm_insurer] ([insurername],[insureraddress],[insurertel],[issys]) VALUES ('平安保险','','95511',1),('中国人保','','95518',1);
-- 服务项目与套餐
INSERT INTO [crm_product] ([productid],[sortid],[productname],[shortname],[unit],[saleprice],[inprice],[isitem],[state],[model],[specification],[barcode],[brokeragetype]) VALUES
('XM001',10,'普通洗车','XC','次',30,0,1,'','','','','无提成'),('XM002',10,'打蜡','DL','次',100,0,1,'','','','','无提成');
INSERT INTO [crm_dinner] ([id],[dinnername],[dinnerprice],[effecttimetype],[effecttime],[dinnermark],[dinnerremark]) VALUES (1,'洗车10次卡',200,'年',1,0,'一年内洗车10次');
INSERT INTO [crm_dinneritem] ([dinnerid],[productid],[discount],[times],[dinnertype],[timelimitarea],[timelimit],[timelimittype]) VALUES (1,'XM001',1,10,'计次',0,0,'');
INSERT INTO [crm_favour] ([favourname],[ireal],[favour],[remark],[sort],[type]) VALUES ('充1000送100',1000,100,'',1,'充值优惠');
