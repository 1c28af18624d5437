-- 销售管理系统数据库：表结构和新安装所需的初始数据（SQLite）
-- 数据库文件第一次使用时由本文件创建

-- 分公司、部门、员工
CREATE TABLE Filiale (FilialeID INTEGER PRIMARY KEY, FilialeName TEXT NOT NULL UNIQUE, FilialeAlias TEXT UNIQUE, ManagerPersonID INT DEFAULT 0, FilialeAddress TEXT, DefaultStoreroomAddress TEXT, CreateTime DATETIME DEFAULT (datetime('now','localtime')), HaveShow BOOLEAN DEFAULT 1);
CREATE TABLE Department (DepartmentID INTEGER PRIMARY KEY, DepartmentName TEXT NOT NULL, FilialeID INT, CoExtension TEXT, Tel TEXT, Memo TEXT, UNIQUE (FilialeID, DepartmentName));
CREATE TABLE Employee (EmployeeID INTEGER PRIMARY KEY, Alias TEXT NOT NULL UNIQUE, Password TEXT NOT NULL DEFAULT '', EmployeeName TEXT NOT NULL, DesktopType INT DEFAULT 2, LastLogonFilialeID INT DEFAULT 0,
	IsLookBuyPrice BOOLEAN DEFAULT 0, LogonWeek TEXT DEFAULT '1111111', LogonBeginTime TEXT DEFAULT '00:00', LogonEndTime TEXT DEFAULT '23:59', IsLock BOOLEAN DEFAULT 0,
	LastRequestTime DATETIME, CreateTime DATETIME DEFAULT (datetime('now','localtime')),
	Sex BOOLEAN DEFAULT 1, Birthday TEXT DEFAULT '', School TEXT DEFAULT '', Speciality TEXT DEFAULT '', Knowledge TEXT DEFAULT '', CoExtension TEXT DEFAULT '', HomeTel TEXT DEFAULT '', Mobile TEXT DEFAULT '',
	IdCard TEXT DEFAULT '', NowAddress TEXT DEFAULT '', HomeMemo TEXT DEFAULT '', Symptom TEXT DEFAULT '', WorkMemo TEXT DEFAULT '', Exigence TEXT DEFAULT '', Memo TEXT DEFAULT '');
CREATE TABLE EmployeeDepartment (EmployeeID INT, DepartmentID INT, IsPartTime BOOLEAN DEFAULT 0, PRIMARY KEY (EmployeeID, DepartmentID));
CREATE TABLE LogonHistory (LogonHistoryID INTEGER PRIMARY KEY, EmployeeID INT, LogonTime DATETIME, LogonIP TEXT);

-- 角色和权限：FunctionID 就是 _Public_Page.FunctionIndex 的值
CREATE TABLE Role (RoleID INTEGER PRIMARY KEY, RoleName TEXT NOT NULL UNIQUE, RoleMemo TEXT, IsPublic BOOLEAN DEFAULT 1, FilialeID INT DEFAULT 0, CanModify BOOLEAN DEFAULT 1);
CREATE TABLE EmployeeRole (EmployeeID INT, RoleID INT, PRIMARY KEY (EmployeeID, RoleID));
CREATE TABLE FunctionInfo (FunctionID INTEGER PRIMARY KEY, ParentFunctionID INT DEFAULT 0, OrderID INT, FunctionName TEXT, FunctionMemo TEXT);
CREATE TABLE RoleFunction (RoleID INT, FunctionID INT, OpEmployeeID INT, PRIMARY KEY (RoleID, FunctionID));

-- 桌面菜单：ParentMenuID 为 0 的是一级菜单；FunctionID 为空的菜单所有员工可见
CREATE TABLE Menu (MenuID INTEGER PRIMARY KEY, ParentMenuID INT DEFAULT 0, MenuName TEXT, ShortName TEXT, Src TEXT, Icon TEXT, FunctionID INT, OrderID INT);

-- 初始数据：总公司、管理部、系统管理员（登录名 admin，密码 admin）和拥有全部权限的角色
INSERT INTO Filiale (FilialeID, FilialeName, FilialeAlias, ManagerPersonID, FilialeAddress) VALUES (1, '总公司', 'HQ', 1, '');
INSERT INTO Department (DepartmentID, DepartmentName, FilialeID) VALUES (1, '管理部', 1);
INSERT INTO Employee (EmployeeID, Alias, Password, EmployeeName, LastLogonFilialeID, IsLookBuyPrice) VALUES (1, 'admin', 'admin', '系统管理员', 1, 1);
INSERT INTO EmployeeDepartment (EmployeeID, DepartmentID) VALUES (1, 1);
INSERT INTO Role (RoleID, RoleName, RoleMemo, IsPublic, CanModify) VALUES (1, '系统管理员', '拥有全部权限', 1, 0);
INSERT INTO EmployeeRole (EmployeeID, RoleID) VALUES (1, 1);
INSERT INTO FunctionInfo (FunctionID, ParentFunctionID, OrderID, FunctionName, FunctionMemo) VALUES
(1,0,1,'不设权限的页面','NoSet'),
(2,0,2,'所有员工可用','ALL'),
(3,0,3,'公共页面','PublicPage'),
(4,0,4,'无需权限','无权限'),
(5,0,5,'系统桌面','_Default'),
(6,0,6,'工作桌面','Desktop'),
(7,0,7,'管理全部模块(超级权限)','管理全部模块'),
(100,0,8,'人力资源管理','人力资源管理'),
(101,100,9,'分公司管理设置','分公司管理设置'),
(102,100,10,'修改员工登录密码','修改登陆密码'),
(103,100,11,'采购价格授权管理','价格授权管理人'),
(104,100,12,'职能管理','职能管理'),
(105,100,13,'保存员工信息','人事权限_保存人员'),
(106,100,14,'组织管理','人事权限_组织管理'),
(107,100,15,'员工权限','人事权限_人员权限'),
(108,100,16,'保存员工权限','人事权限_保存人员权限'),
(109,100,17,'员工登录限制','人事权限_登录限制'),
(110,100,18,'角色管理','人事权限_角色管理'),
(111,100,19,'添加公共角色','人事权限_添加公共角色'),
(112,100,20,'角色列表','角色管理'),
(113,100,21,'编辑角色','角色管理编辑'),
(200,0,22,'基本参数设置','BasicParameterSet_'),
(201,200,23,'批号设置','BasicParameterSet__Batch'),
(202,200,24,'单据编号设置','BasicParameterSet__BillCodeType'),
(203,200,25,'合同模板设置','BasicParameterSet__Contract'),
(204,200,26,'币种设置','BasicParameterSet__MoneyType'),
(205,200,27,'库房设置','BasicParameterSet__Storeroom'),
(206,200,28,'数据备份','DataBackup'),
(300,0,29,'客户管理','Crm_CrmName1'),
(301,300,30,'分配客户','Crm_DistributeClient'),
(302,300,31,'客户资料','Crm_CrmInformation_Define'),
(400,0,32,'询价报价','AskPrice'),
(401,400,33,'添加客户价格记录','Price_ASK'),
(402,400,34,'我的询价计划','Price_ASK_MY'),
(403,400,35,'回复询价计划','Price_AskPrice'),
(404,400,36,'报价单列表','Price_QUOTE'),
(405,400,37,'添加报价单','Price_QUOTE_ADD'),
(406,400,38,'查看报价单','con_Price19'),
(407,400,39,'客户价格记录','con_Price21'),
(408,400,40,'修改客户价格记录','con_Price24'),
(409,400,41,'搜索全部价格','con_Quotation46'),
(410,400,42,'桌面价格搜索','AllPriceSearch'),
(500,0,43,'采购管理','_本人采购申请'),
(501,500,44,'审批采购申请','采购管理_审批采购申请'),
(502,500,45,'查看采购申请','采购管理_查看采购申请'),
(503,500,46,'采购处理','_采购处理'),
(504,500,47,'查询所有采购单','_查询所有采购单'),
(505,500,48,'查看采购单','采购管理_查询采购单'),
(506,500,49,'查看采购价格','采购管理_查看采购价格'),
(507,500,50,'采购退货申请','_本人采购退货申请列表'),
(508,500,51,'审批采购退货','_采购退货审批'),
(600,0,52,'销售管理','Sell'),
(601,600,53,'添加销售单','Sell_New'),
(602,600,54,'审批销售单','Sell_Assgin'),
(603,600,55,'查看待审批销售单','Go_回ConsignExamineLook'),
(604,600,56,'审批销售单客户','J基本_com_cn客户联系人有效性1MJ'),
(605,600,57,'我的销售单','Sell_SellList'),
(606,600,58,'销售合同','Sell_History'),
(607,600,59,'查看销售单','Sell_Bill_View'),
(608,600,60,'销售合同记录','Sell_Reports'),
(609,600,61,'执行中的合同','Sell_NowBargain'),
(610,600,62,'填写销售退货','Sell_SellReturnLook'),
(611,600,63,'销售退货','Go_回SellReturn'),
(612,600,64,'选择退货销售单','L销售_SalesReturn_认定员工查看员工'),
(613,600,65,'审批销售退货','Sell_ReturnApplication_Report'),
(614,600,66,'查看销售退货审批','Go_回SellReturn_Examine_Look'),
(700,0,67,'库房管理','Storeroom_StoreroomInformation_Define'),
(701,700,68,'出库配货','Storeroom_BillOut'),
(702,700,69,'库存查询','Storeroom_ListInfo'),
(703,700,70,'查看库存采购价','Storeroom_BuyPrice'),
(704,700,71,'修改库存','StoreroomInfo_Edit'),
(705,700,72,'手工入库','Storeroom_LittleInInfo'),
(706,700,73,'批量入库','BatchIn'),
(707,700,74,'查看报损报溢审批','StoreroomApplicationInfo_Examine'),
(708,700,75,'审批报损报溢','Storeroom_ProfitAndLoss_Examine'),
(709,700,76,'报损报溢申请','StoreroomDataSelectPage'),
(800,0,77,'分公司调货','MoveWare_Filiale_List'),
(801,800,78,'申请调货','MoveWare_Filiale_Look'),
(802,800,79,'审批调货','MoveWare_Filiale_Examine'),
(803,800,80,'库房移位','MoveWare_Storeroom_Move'),
(900,0,81,'财务管理','财务主题'),
(901,900,82,'收付款','财务_待收款列表'),
(902,900,83,'历史凭证','财务_查询历史收付款凭证'),
(903,900,84,'往来单位凭证','财务_查询历史收付款凭证_财务往来单位'),
(904,900,85,'查看历史凭证','_对帐管理_基本操作_查询历史收付凭证'),
(1000,0,86,'统计分析','订单管理'),
(1100,0,87,'虚拟库存','Price_LookInfo_Dummy'),
(1101,1100,88,'编辑虚拟库存','Price_EditTableSet_Dummy'),
(1200,0,89,'信息功能','UserAddress'),
(1201,1200,90,'员工论坛','EmployeeForum'),
(1202,1200,91,'论坛板块管理','EmployeeForum_SortSet'),
(1203,1200,92,'论坛主题列表','FUN_BBS'),
(1204,1200,93,'删除论坛主题','FUN_BBSManage'),
(1205,1200,94,'规章制度','ManagerForum'),
(1206,1200,95,'编辑规章制度','ManagerForum_AddEvent'),
(1207,1200,96,'公告管理','AnnouncementManage');
INSERT INTO RoleFunction (RoleID, FunctionID, OpEmployeeID) SELECT 1, FunctionID, 1 FROM FunctionInfo;

-- 菜单
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(1, 0, '系统', '系统', '', '', NULL, 99),
(100, 1, '我的工作桌面', '工作桌面', 'Default_MyWork.aspx', '', 6, 0),
(101, 1, '修改我的登陆密码', '修改密码', 'PublicPage/PublicPage__ChagePassword.aspx', '', NULL, 1),
(102, 1, '查看我的历史登陆情况#', '登录历史', 'PublicPage/PublicPage__HistoryLogonInfo.aspx', '', NULL, 2),
(103, 1, '软件注册', '软件注册', 'SetHelp/Default_Register.aspx', '', NULL, 3),
(104, 1, '关于', '关于', 'Set_Help/Help_About.aspx', '', 5, 4),
(105, 1, '金额大写测试', '金额大写', 'VALVIDEX_TestPage.aspx', '', NULL, 5);

-- 通讯簿（part 001）：员工自己的文件夹和联系人；联系人的 AddressGroupID 是所在的文件夹
CREATE TABLE AddressGroup (AddressGroupID INTEGER PRIMARY KEY, EmployeeID INT NOT NULL, GroupName TEXT NOT NULL DEFAULT '');
CREATE TABLE AddressPerson (MyAddressPersonId INTEGER PRIMARY KEY, AddressGroupID INT NOT NULL, EmployeeID INT NOT NULL, PersonName TEXT NOT NULL, Email TEXT, Sex INT DEFAULT 0, BirthDay DATETIME,
	Tel TEXT, HomeTel TEXT, Mobile TEXT, MessageTel TEXT, Fax TEXT, HomePage TEXT, MessageTool TEXT, HomeAddress TEXT, NowAddress TEXT, MyMemo TEXT, ErectTime DATETIME DEFAULT (datetime('now','localtime')));
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(13, 0, '信息功能', '信息功能', '', '', NULL, 13),
(1301, 13, '我的通讯簿', '通讯簿', 'Address/Address_Default.aspx', '', 1200, 1);
-- 信息功能：员工论坛、规章制度、公告和在线消息（part 017）
CREATE TABLE BBSSort (BbsSortID INTEGER PRIMARY KEY, SortName TEXT NOT NULL);
CREATE TABLE BBSTitle (BBSTitleID INTEGER PRIMARY KEY, BbsSortID INT, Title TEXT, Info TEXT, EmployeeID INT, CreateTime DATETIME);
CREATE TABLE BBSReply (BBSReplyID INTEGER PRIMARY KEY, BBSTitleID INT, Info TEXT, EmployeeID INT, CreateTime DATETIME);
CREATE TABLE Bylaw (BylawID INTEGER PRIMARY KEY, Title TEXT, Info TEXT, EmployeeID INT, CreateTime DATETIME);
CREATE TABLE CallBoard (CallBoardID INTEGER PRIMARY KEY, Title TEXT, Info TEXT, EmployeeID INT, CreateTime DATETIME, HaveShow BOOLEAN DEFAULT 0);
CREATE TABLE OnlineMessage (OnlineMessageID INTEGER PRIMARY KEY, SendEmployeeID INT, ReceiveEmployeeID INT, Info TEXT, CreateTime DATETIME, HaveRead BOOLEAN DEFAULT 0);
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(1310, 13, '员工交流论坛', '论坛', 'BBS/BBS_Default.aspx', '', 1201, 10),
(1311, 13, '规章制度', '规章制度', 'InfoFunction/Bylaw_Default.aspx', '', 1205, 11),
(1312, 13, '公告管理', '公告管理', 'InfoFunction/CallBoardManage_Default.aspx', '', 1207, 12);
-- 设置帮助（part 014）
-- 型号（连同厂商）、批号、封装、货币（ForDollar 是对美元的汇率；声明为 DOUBLE，因为 Mono.Data.Sqlite 把 REAL 读成 Single）、合同模板
CREATE TABLE Model (ModelID INTEGER PRIMARY KEY, ModelName TEXT NOT NULL, ModelRemark TEXT, ManufacturerName TEXT, ManufacturerRemark TEXT);
CREATE TABLE Batch (BatchID INTEGER PRIMARY KEY, BatchName TEXT NOT NULL, BatchRemark TEXT);
CREATE TABLE Envelop (EnvelopID INTEGER PRIMARY KEY, EnvelopName TEXT NOT NULL, EnvelopRemark TEXT);
CREATE TABLE MoneyType (MoneyTypeID INTEGER PRIMARY KEY, MoneyTypeName TEXT NOT NULL, ForDollar DOUBLE DEFAULT 1, MoneyTypeRemark TEXT);
CREATE TABLE Contract (ContractID INTEGER PRIMARY KEY, ContractTitle TEXT NOT NULL, ContractMemo TEXT);
-- 库房属于分公司，存放位置属于库房
CREATE TABLE StoreroomHouse (StoreroomHouseID INTEGER PRIMARY KEY, FilialeID INT, HouseRoomName TEXT NOT NULL, StoreroomAddress TEXT);
CREATE TABLE StoreroomPosition (StoreroomPositionID INTEGER PRIMARY KEY, StoreroomHouseID INT, PositionName TEXT NOT NULL, Remark TEXT);
-- 单据编号代码，各种单据一行
CREATE TABLE BillCodeType (BillCodeTypeID INTEGER PRIMARY KEY, BillCodeTypeName TEXT NOT NULL, CodeValue TEXT);
-- 分公司的审批开关：销售单、采购申请是否需要审批（没有行时都不需要）
CREATE TABLE FilialeSwitch (FilialeID INTEGER PRIMARY KEY, IfExamineSell BOOLEAN DEFAULT 0, IfExamineBuy BOOLEAN DEFAULT 0);
CREATE TABLE DataBackup (DataBackupID INTEGER PRIMARY KEY, FilePath TEXT, OpEmployeeID INT, CreateTime DATETIME);

INSERT INTO BillCodeType (BillCodeTypeID, BillCodeTypeName, CodeValue) VALUES
(1, '销售单', 'XS'), (2, '采购单', 'CG'), (3, '采购申请单', 'SQ'), (4, '报价单', 'BJ'), (5, '入库单', 'RK'), (6, '出库单', 'CK'),
(7, '收款凭证', 'SK'), (8, '付款凭证', 'FK'), (9, '销售退货单', 'XT'), (10, '采购退货单', 'CT'), (11, '调货单', 'DH');

INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(2, 0, '设置帮助', '设置帮助', '', '', NULL, 2),
(201, 2, '基本参数设置', '基本参数', 'Set_Help/BasicParameterSet_Default.aspx', '', 200, 1),
(202, 2, '分公司软件开关设置#', '软件开关', 'Set_Help/Switch_Set.aspx', '', 200, 2),
(203, 2, '数据备份', '数据备份', 'SetHelp/DataBackup.aspx', '', 206, 3);
-- 人事权限（part 009）
-- 新员工没有任何角色（也就没有任何权限），默认每天任何时间都可以登录；部门属于建立它时所在的分公司，
-- 员工通过所在（含兼岗）部门进入分公司，分公司的负责人也可以进入该分公司。
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(3, 0, '人事权限', '人事权限', '', '', NULL, 3),
(301, 3, '分公司管理设置', '分公司', 'Human/Human_FilialeManage_Default.aspx', '', 101, 1),
(302, 3, '人员组织管理', '组织管理', 'Human/Human_Department_Default.aspx', '', 106, 2),
(303, 3, '角色管理', '角色管理', 'Human/Human_Role_List.aspx', '', 112, 3),
(304, 3, '人员权限管理#', '人员权限', 'Human/Human_Function_Default.aspx', '', 104, 4),
(305, 3, '员工登陆限制', '登陆限制', 'Human/Human_LogonRestrict_Default.aspx', '', 109, 5),
(306, 3, '采购价格授权管理', '价格授权', 'Human/Human_PriceManage_Default.aspx', '', 103, 6);
-- 客户管理（part 004）
-- 公司类型和交易方式：固定的查询表。公司类型 1 供应商、2 客户、4 货运公司 也是 _GetCRMLinkmanID 添加公司时的类型
CREATE TABLE CrmCompanyType (CompanyTypeID INTEGER PRIMARY KEY, CompanyTypeName TEXT NOT NULL);
CREATE TABLE TradeType (TradeTypeID INTEGER PRIMARY KEY, TradeTypeName TEXT NOT NULL);
-- 客户公司（供应商、货运公司也在这里）：EmployeeID 是拥有它的员工（0 为没有），OpEmployeeID、OpTime 是添加它的员工和时间；
-- Bank、BankNumber、TaxNumber、Other1、Other2 是销售单打印用的开户行、帐号、税号和另两行
CREATE TABLE CrmCompany (CrmCompanyID INTEGER PRIMARY KEY, CompanyName TEXT NOT NULL, EnglishName TEXT, CompanyTypeID INT DEFAULT 2, Tel TEXT, OtherTel TEXT, Fax TEXT, Email TEXT, WebSite TEXT,
	ZipCode TEXT, Address TEXT, Bank TEXT, BankNumber TEXT, TaxNumber TEXT, Other1 TEXT, Other2 TEXT, EmployeeID INT DEFAULT 0, OpEmployeeID INT, OpTime DATETIME DEFAULT (datetime('now','localtime')));
-- 客户的联系人：单据用 CrmLinkmanID 指向联系人，删除只做标记
CREATE TABLE CrmLinkman (CrmLinkmanID INTEGER PRIMARY KEY, CrmCompanyID INT NOT NULL, LinkmanName TEXT NOT NULL DEFAULT '', Mobile TEXT, PositionName TEXT, IsDelete BOOLEAN DEFAULT 0);
INSERT INTO CrmCompanyType (CompanyTypeID, CompanyTypeName) VALUES (1, '供应商'), (2, '客户'), (3, '其他'), (4, '货运公司');
INSERT INTO TradeType (TradeTypeID, TradeTypeName) VALUES (1, '现款现货'), (2, '货到付款'), (3, '款到发货'), (4, '月结');
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(4, 0, '客户管理', '客户管理', '', '', NULL, 4),
(401, 4, '添加新的客户', '添加客户', 'Crm/Crm_AddNew.aspx', '', 300, 1),
(402, 4, '查询我的客户', '我的客户', 'Crm/Crm_SelectMyClient.aspx', '', 300, 2),
(403, 4, '客户来往交易查询#', '来往交易', 'Crm/Crm_AffiliateWith.aspx', '', 300, 3),
(404, 4, '分配客户资源', '分配客户', 'Crm/Crm_DistributeClient_Default.aspx', '', 301, 4);
-- 采购管理（part 016）
-- 单据类型（BillTypeID，固定的查询表）：待入库单的类型 10 采购入库、11 销售退货入库、12 其它入库；待出库单的备货状态 20 销售出库、21 采购退货出库、22 备货出库（无客户）；
-- 收付款凭证的类型沿用引发它的单据（付款 10、11、12，收款 20、21、22），手工添加的凭证为 333
CREATE TABLE BillType (BillTypeID INTEGER PRIMARY KEY, BillTypeName TEXT NOT NULL);
-- 采购申请：ExamineResult -1 未审批、0 拒绝、1 同意（分公司的软件开关不要求审批时，添加时即为同意）；同意的申请的型号进入采购队列
CREATE TABLE BuyApplyBill (BuyApplyBillID INTEGER PRIMARY KEY, BuyApplyBillCode TEXT, FilialeID INT, OpEmployeeID INT, MoneyTypeID INT, Remark TEXT, CreateTime DATETIME,
	ExamineResult INT DEFAULT -1, ExamineRemark TEXT, ExamineEmployeeID INT DEFAULT 0, ExamineTime DATETIME);
CREATE TABLE BuyApplyBillInventory (BuyApplyBillInventoryID INTEGER PRIMARY KEY, BuyApplyBillID INT, ModelID INT, BatchID INT, EnvelopID INT, Number INT, EstimatePrice DOUBLE, IsTax BOOLEAN, Remark TEXT);
-- 采购单：CrmLinkmanID 是供应商的联系人；FlowStep 是流程的位置：0 新单、1 待入库、2 待付款、3 流程结束（FlowStopTime 结束时间）
CREATE TABLE BuyBill (BuyBillID INTEGER PRIMARY KEY, BuyBillCode TEXT, FilialeID INT, OpEmployeeID INT, CrmLinkmanID INT, Money_Freightage DOUBLE DEFAULT 0, Money_Other DOUBLE DEFAULT 0,
	Money_OtherRemark TEXT, MoneyTypeID INT, ConsignDay TEXT, TradeTypeID INT, Remark TEXT, Contract TEXT, CreateTime DATETIME, FlowStep INT DEFAULT 0, FlowStopTime DATETIME);
-- 采购单的行：一个采购队列中的申请型号（型号、批号、封装、数量在申请型号中）和它的采购价、建议价
CREATE TABLE BuyBillInventory (BuyBillInventoryID INTEGER PRIMARY KEY, BuyBillID INT, BuyApplyBillInventoryID INT, BuyPrice DOUBLE, AdvicePrice DOUBLE, IsTax BOOLEAN, Remark TEXT);
-- 采购退货单：审批同 BuyApplyBill；FlowStep 0 未开始、1 待出库、2 待收款、3 流程结束
CREATE TABLE BuyBackBill (BuyBackBillID INTEGER PRIMARY KEY, BuyBackBillCode TEXT, BuyBillID INT, FilialeID INT, OpEmployeeID INT, ReturnInfo TEXT, CreateTime DATETIME,
	ExamineResult INT DEFAULT -1, ExamineRemark TEXT, ExamineEmployeeID INT DEFAULT 0, ExamineTime DATETIME, FlowStep INT DEFAULT 0, FlowStopTime DATETIME);
CREATE TABLE BuyBackBillInventory (BuyBackBillInventoryID INTEGER PRIMARY KEY, BuyBackBillID INT, BuyBillInventoryID INT, ReturnNumber INT);
-- 流程记录（采购、销售共用）：BillKind 单据的种类（Buy 采购单、BuyBack 采购退货单、Sell 销售单、SellBack 销售退货单），BillID 该单据的编号
CREATE TABLE FlowLog (FlowLogID INTEGER PRIMARY KEY, BillKind TEXT NOT NULL, BillID INT NOT NULL, InfoTitle TEXT, Remark TEXT, OpEmployeeID INT, CreateTime DATETIME);
-- 待入库单：BillTypeID 10、11、12，SourceBillID 是引发它的单据（10 采购单、11 销售退货单）；入库后 HaveIn 为 1，InTime 入库时间
CREATE TABLE InBill (InBillID INTEGER PRIMARY KEY, InBillCode TEXT, BillTypeID INT, SourceBillID INT, FilialeID INT, CrmLinkmanID INT, OpEmployeeID INT, CreateTime DATETIME,
	HaveIn BOOLEAN DEFAULT 0, InTime DATETIME);
-- 待出库单：StockUpState 20、21、22，SourceBillID 是引发它的单据（20 销售单、21 采购退货单），CrmLinkmanID 为 -1 时没有客户；出库后 HaveOut 为 1，OutTime 出库时间，
-- 出库时记下货运公司的联系人 FreightCrmLinkmanID（没有运费时为 -1）、运费 Freightage 和它的货币 FreightMoneyTypeID、备注 OutRemark 和出库的员工 OutEmployeeID
CREATE TABLE OutBill (OutBillID INTEGER PRIMARY KEY, OutBillCode TEXT, StockUpState INT, SourceBillID INT, FilialeID INT, CrmLinkmanID INT, OpEmployeeID INT, CreateTime DATETIME,
	HaveOut BOOLEAN DEFAULT 0, OutTime DATETIME, FreightCrmLinkmanID INT DEFAULT -1, Freightage DOUBLE DEFAULT 0, FreightMoneyTypeID INT DEFAULT 0, OutRemark TEXT, OutEmployeeID INT DEFAULT 0);
-- 收付款凭证：VoucherType 1 收款、2 付款；BillTypeID、SourceBillID 是引发它的单据；对方是联系人 CrmLinkmanID 或另一分公司 ToFilialeID；
-- AllMoney 应收（付）金额，收（付）的每一笔记在 VoucherMoney，收（付）齐时 StopTime 为结束时间
CREATE TABLE Voucher (VoucherID INTEGER PRIMARY KEY, VoucherCode TEXT, VoucherType INT, BillTypeID INT, SourceBillID INT, FilialeID INT, CrmLinkmanID INT DEFAULT 0, ToFilialeID INT DEFAULT 0,
	MoneyTypeID INT, AllMoney DOUBLE, Remark TEXT, OpEmployeeID INT, CreateTime DATETIME, StopTime DATETIME);
CREATE TABLE VoucherMoney (VoucherMoneyID INTEGER PRIMARY KEY, VoucherID INT, Money DOUBLE, Remark TEXT, OpEmployeeID INT, CreateTime DATETIME);
INSERT INTO BillType (BillTypeID, BillTypeName) VALUES (10, '采购入库'), (11, '销售退货入库'), (12, '其它入库'), (20, '销售出库'), (21, '采购退货出库'), (22, '备货出库'), (333, '手工凭证');
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(6, 0, '采购管理', '采购管理', '', '', NULL, 6),
(601, 6, '添加采购申请', '采购申请', 'Buy/BuyApply_AddNew.aspx', '', 500, 1),
(602, 6, '查看我的采购申请', '我的申请', 'Buy/BuyApply_ListMyApply.aspx', '', 502, 2),
(603, 6, '审批采购申请#', '审批申请', 'Buy/BuyApply_Examine.aspx', '', 501, 3),
(604, 6, '生成采购单', '生成采购单', 'Buy/Buy_AddNew.aspx', '', 503, 4),
(605, 6, '查询我的采购单#', '查询采购单', 'Buy/Buy_ListInfo.aspx', '', 503, 5),
(606, 6, '添加采购退货单', '采购退货', 'Buy/Buy_Return.aspx', '', 503, 6),
(607, 6, '采购退货单查询', '退货查询', 'Buy/Buy_ReturnList.aspx', '', 507, 7),
(608, 6, '采购退货审批', '退货审批', 'Buy/Buy_Return_Examine.aspx', '', 508, 8);
-- 询价报价（part 003）
-- 询价计划：员工为一个型号请求报价，Availability 是有效时间（小时），CreateTime 加 Availability 小时后过期，过期后不能再回复；
-- 回复是其他员工给出的客户（CrmLinkmanID）的报价。未注册版本的询价数就是询价计划的行数
CREATE TABLE AskPriceQuery (AskPriceQueryID INTEGER PRIMARY KEY, ModelID INT, BatchID INT, EnvelopID INT, Availability INT, MinNumber INT, Remark TEXT, EmployeeID INT, CreateTime DATETIME);
CREATE TABLE AskPriceQueryReply (AskPriceQueryReplyID INTEGER PRIMARY KEY, AskPriceQueryID INT NOT NULL, MinNumber INT, SellPrice DOUBLE, MoneyTypeID INT, IsSpot BOOLEAN, IsTax BOOLEAN,
	CrmLinkmanID INT, Remark TEXT, EmployeeID INT, CreateTime DATETIME);
-- 客户价格记录：员工记下的客户对一个型号的报价，Quantity 是最少数量
CREATE TABLE AskPrice (AskPriceID INTEGER PRIMARY KEY, ModelID INT, BatchID INT, EnvelopID INT, Quantity INT, Price DOUBLE, MoneyTypeID INT, IsSpot BOOLEAN, IsTax BOOLEAN,
	CrmLinkmanID INT, Remark TEXT, EmployeeID INT, CreateTime DATETIME);
-- 报价单（属于做它的员工所在的分公司，一个星期内可以修改）和它的型号；销售单可以从报价单开始
CREATE TABLE QuotedPrice (QuotedPriceID INTEGER PRIMARY KEY, BillCode TEXT, CrmLinkmanID INT, MoneyTypeID INT, Remark TEXT, EmployeeID INT, FilialeID INT, CreateTime DATETIME);
CREATE TABLE QuotePriceInventory (QuotePriceInventoryID INTEGER PRIMARY KEY, QuotedPriceID INT NOT NULL, ModelID INT, BatchID INT, EnvelopID INT, Price DOUBLE, Quantity INT, IsTax BOOLEAN, Remark TEXT);
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(5, 0, '询价报价', '询价报价', '', '', NULL, 5),
(501, 5, '添加询价计划', '添加询价', 'Price/Price_AskPrice_MyQuery_Add.aspx', '', 402, 1),
(502, 5, '我的询价计划', '我的询价', 'Price/Price_AskPrice_MyQuery.aspx', '', 402, 2),
(503, 5, '回复询价计划#', '回复询价', 'Price/Price_AskPrice_ReplyList.aspx', '', 403, 3),
(504, 5, '添加价格信息', '添加价格', 'Price/Price_MyAskPrice_AddNew.aspx', '', 401, 4),
(505, 5, '我的价格信息#', '我的价格', 'Price/Price_MyAskPrice_List.aspx', '', 407, 5),
(506, 5, '添加报价单', '添加报价', 'Price/Price_QuotePrice_AddNew.aspx', '', 405, 6),
(507, 5, '报价单列表#', '报价单', 'Price/Price_QuotePrice_List.aspx', '', 404, 7),
(508, 5, '搜索全部价格', '全部价格', 'Price/Price_SelectAllPrice.aspx', '', 409, 8);
-- 虚拟库存（part 010）
-- 虚拟库存：从 Excel 文件批量导入的其他公司的报价，型号、厂商、批号、封装、含税都是文字；RemarkTime 是 Excel 中的时间，OpEmployeeID、OpTime 是导入的员工和时间
CREATE TABLE DummyStoreroom (DummyStoreroomID INTEGER PRIMARY KEY, Model TEXT, ManufacturerName TEXT, BatchName TEXT, EnvelopName TEXT, Number INT, Price DOUBLE, Tax TEXT, MoneyTypeID INT,
	Remark TEXT, RemarkTime TEXT, Company TEXT, Tel TEXT, Fax TEXT, OpEmployeeID INT, OpTime DATETIME);
-- 上传的 Excel 文件中各字段所在列的列名和工作表名（只有一行）
CREATE TABLE DummyStoreroomExcel (ModelName TEXT, ManufacturerName TEXT, EnvelopName TEXT, BatchName TEXT, Number TEXT, Price TEXT, Tax TEXT, MoneyTypeName TEXT, Time TEXT, Company TEXT, Tel TEXT, Fax TEXT, Remark TEXT, TableName TEXT);
INSERT INTO DummyStoreroomExcel VALUES ('型号', '厂商', '封装', '批号', '数量', '价格', '含税', '货币', '时间', '公司', '电话', '传真', '备注', 'Sheet1');
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(12, 0, '虚拟库存', '虚拟库存', '', '', NULL, 12),
(1201, 12, '虚拟库存列表', '虚拟库存', 'DummyStoreroom/DummyStoreroom_Default.aspx', '', 1100, 1),
(1202, 12, '批量上传虚拟库存', '批量上传', 'DummyStoreroom/DummyStoreroom_BatcnInput.aspx', '', 1101, 2);
-- 销售管理（part 005）
-- 销售单（审批同意后即是销售合同）：CrmLinkmanID 是客户的联系人；ConsignDay 预计出货日期（可以为空）；Money_Back 退款、Money_Freightage 运费、Money_Other 其他费用；
-- 审批同 BuyApplyBill（分公司的软件开关不要求审批销售单时，添加时即为同意）；FlowStep 是流程的位置：0 未开始、1 待出库、2 待收款、3 流程结束（FlowStopTime 结束时间）
CREATE TABLE SellBill (SellBillID INTEGER PRIMARY KEY, SellBillCode TEXT, FilialeID INT, OpEmployeeID INT, CrmLinkmanID INT, ConsignDay DATETIME, TradeTypeID INT, MoneyTypeID INT,
	Money_Back DOUBLE DEFAULT 0, Money_Freightage DOUBLE DEFAULT 0, Money_Other DOUBLE DEFAULT 0, Money_OtherRemark TEXT, DeliverAddress TEXT, Remark TEXT, Contract TEXT, CreateTime DATETIME,
	ExamineResult INT DEFAULT -1, ExamineRemark TEXT, ExamineEmployeeID INT DEFAULT 0, ExamineTime DATETIME, FlowStep INT DEFAULT 0, FlowStopTime DATETIME);
CREATE TABLE SellBillInventory (SellBillInventoryID INTEGER PRIMARY KEY, SellBillID INT, ModelID INT, BatchID INT, EnvelopID INT, Price DOUBLE, Number INT, IsTax BOOLEAN, Remark TEXT);
-- 销售退货单：CompensateMoney 补偿金额（和退货的货款一起付给客户）；审批同 BuyApplyBill；FlowStep 0 未开始、1 待入库、2 待付款、3 流程结束
CREATE TABLE SellBackBill (SellBackBillID INTEGER PRIMARY KEY, SellBackBillCode TEXT, SellBillID INT, FilialeID INT, OpEmployeeID INT, ReturnInfo TEXT, CompensateMoney DOUBLE DEFAULT 0,
	CompensateMemo TEXT, CreateTime DATETIME, ExamineResult INT DEFAULT -1, ExamineRemark TEXT, ExamineEmployeeID INT DEFAULT 0, ExamineTime DATETIME, FlowStep INT DEFAULT 0, FlowStopTime DATETIME);
-- 销售退货单的行：已经出库的销售单行，StoreroomID 是它出自的库存（0 为不分库存），ReturnNumber 退货数量
CREATE TABLE SellBackBillInventory (SellBackBillInventoryID INTEGER PRIMARY KEY, SellBackBillID INT, SellBillInventoryID INT, StoreroomID INT DEFAULT 0, ReturnNumber INT);
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(8, 0, '销售管理', '销售管理', '', '', NULL, 8),
(801, 8, '添加新的销售单', '添加销售单', 'Sell/Sell_AddNew.aspx', '', 601, 1),
(802, 8, '查看我的销售单', '我的销售单', 'Sell/Sell_ListData.aspx', '', 605, 2),
(803, 8, '审批销售单#', '审批销售单', 'Sell/Sell_ExamineSallBill.aspx', '', 602, 3),
(804, 8, '查看运行中的合同', '运行中合同', 'Sell/Sell_NowBargain.aspx', '', 609, 4),
(805, 8, '查询我的历史合同#', '历史合同', 'Sell/Sell_HistoryBargain.aspx', '', 605, 5),
(806, 8, '销售退货申请', '销售退货', 'Sell/Sell_SellReturn.aspx', '', 611, 6),
(807, 8, '查看我的销售退货申请', '我的退货', 'Sell/Sell_SellReturnList.aspx', '', 601, 7),
(808, 8, '销售退货审批', '退货审批', 'Sell/Sell_SellReturn_Examine.aspx', '', 613, 8);
-- 库房管理（part 015）
-- 库存：一个存放位置上的一批货一行。Number 入库数量，NowNumber 现有数量，LockNumber 已经分配给待出库单、还没有出库的数量（可用数量为 NowNumber-LockNumber）；
-- BuyPrice 进价、AdvicePrice 建议价，MoneyTypeID 它们的货币，IsTax 含税；Depositary 存放人；InStoreroomType 入库方式（采购入库、销售退货入库、手工入库、批量入库 ...），
-- BuyEmployeeID、ExamineEmployeeID 采购人和采购申请的审批人（不是采购来的为 0），InStoreroomEmployeeID、InStoreroomInfo、CreateTime 入库的员工、说明和时间
CREATE TABLE Storeroom (StoreroomID INTEGER PRIMARY KEY, FilialeID INT, ModelID INT, BatchID INT DEFAULT 0, EnvelopID INT DEFAULT 0, Number INT, NowNumber INT, LockNumber INT DEFAULT 0,
	BuyPrice DOUBLE DEFAULT 0, AdvicePrice DOUBLE DEFAULT 0, MoneyTypeID INT, IsTax BOOLEAN DEFAULT 0, StoreroomPositionID INT, Depositary TEXT, InStoreroomType TEXT,
	BuyEmployeeID INT DEFAULT 0, ExamineEmployeeID INT DEFAULT 0, InStoreroomEmployeeID INT, InStoreroomInfo TEXT, CreateTime DATETIME);
-- 库存的变动（入库、出库、损益、调货、移位）：LogType 变动的方式，BillCode 引起它的入库单、出库单的编号（手工入库和损益为空），Number 入为正、出为负
CREATE TABLE StoreroomLog (StoreroomLogID INTEGER PRIMARY KEY, StoreroomID INT, LogType TEXT, BillCode TEXT, Number INT, Remark TEXT, OpEmployeeID INT, CreateTime DATETIME);
-- 待出库单的行分配到的库存：InventoryID 是来源单据的行，StoreroomID 为 -1 时这些数量需要采购（不占用库存）；分配的数量在出库前锁定在库存的 LockNumber 中
CREATE TABLE OutBillStoreroom (OutBillStoreroomID INTEGER PRIMARY KEY, OutBillID INT, InventoryID INT, StoreroomID INT, Number INT);
-- 损益类型：Sign 为 -1 时审批同意后减少库存（报损），为 1 时增加（报溢）
CREATE TABLE ProfitAndLossType (ProfitAndLossTypeID INTEGER PRIMARY KEY, ProfitAndLossTypeName TEXT NOT NULL, Sign INT);
-- 损益申请：审批同 BuyApplyBill，同意时按各行的类型改变库存的现有数量
CREATE TABLE ProfitAndLossBill (ProfitAndLossBillID INTEGER PRIMARY KEY, FilialeID INT, OpEmployeeID INT, Remark TEXT, CreateTime DATETIME,
	ExamineResult INT DEFAULT -1, ExamineRemark TEXT, ExamineEmployeeID INT DEFAULT 0, ExamineTime DATETIME);
CREATE TABLE ProfitAndLossBillInventory (ProfitAndLossBillInventoryID INTEGER PRIMARY KEY, ProfitAndLossBillID INT, StoreroomID INT, ApplyNumber INT, ProfitAndLossTypeID INT, ApplyRemark TEXT);
INSERT INTO ProfitAndLossType (ProfitAndLossTypeID, ProfitAndLossTypeName, Sign) VALUES (1, '损坏报损', -1), (2, '丢失报损', -1), (3, '盘点报溢', 1);
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(7, 0, '库房管理', '库房管理', '', '', NULL, 7),
(701, 7, '查看待入库单', '待入库单', 'Storeroom/Storeroom_BillIn_Default.aspx', '', 700, 1),
(702, 7, '出库单分配库存', '分配库存', 'Storeroom/Storeroom_BillOut_Default.aspx', '', 701, 2),
(703, 7, '出库单出库操作', '出库', 'Storeroom/Storeroom_BillOut_OutList.aspx', '', 700, 3),
(704, 7, '查看备货列表', '备货列表', 'Storeroom/Storeroom_BillOut_StockUpList.aspx', '', 700, 4),
(705, 7, '备货完成出库列表#', '备货完成', 'Storeroom/Storeroom_BillOut_StockUpStopList.aspx', '', 700, 5),
(706, 7, '查看库存信息', '库存信息', 'Storeroom/Storeroom_ListInfo_List.aspx', '', 702, 6),
(707, 7, '历史出入库单据查询#', '历史单据', 'Storeroom/Storeroom_HistoryBillInAndBillOutInfo.aspx', '', 700, 7),
(708, 7, '少量库存上传', '少量上传', 'Storeroom/Storeroom_LittleInInfo_Default.aspx', '', 705, 8),
(709, 7, '批量上传库存#', '批量上传', 'Storeroom/Storeroom_BatchInInfo_Default.aspx', '', 706, 9),
(710, 7, '查询库房提交损益申请', '损益申请', 'Storeroom/Storeroom_ProfitAndLoss_Apply.aspx', '', 302, 10),
(711, 7, '查看我添加的库存损益申请', '我的损益', 'Storeroom/Storeroom_ProfitAndLoss_ListMyInfo.aspx', '', 709, 11),
(712, 7, '审批库存损益申请', '损益审批', 'Storeroom/Storeroom_ProfitAndLoss_Examine.aspx', '', 708, 12);
-- 统计分析（part 008）
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(11, 0, '统计分析', '统计分析', '', '', NULL, 11),
(1101, 11, '报价统计分析', '报价统计', 'Statistics/Statistics_Default.aspx?Type=1', '', 1000, 1),
(1102, 11, '销售统计分析', '销售统计', 'Statistics/Statistics_Default.aspx?Type=2', '', 1000, 2),
(1103, 11, '询价统计分析', '询价统计', 'Statistics/Statistics_Default.aspx?Type=3', '', 1000, 3),
(1104, 11, '采购统计分析', '采购统计', 'Statistics/Statistics_Default.aspx?Type=4', '', 1000, 4),
(1105, 11, '库存可用数统计分析#', '库存统计', 'Statistics/Statistics_Default.aspx?Type=5', '', 1000, 5),
(1106, 11, '本公司未完成的收款', '未完成收款', 'Statistics/Statistics_AtelicGathering.aspx', '', 1000, 6),
(1107, 11, '本公司未完成的付款#', '未完成付款', 'Statistics/Statistics_AtelicPayment.aspx', '', 1000, 7),
(1108, 11, '本公司未完成的销售合同', '未完成销售', 'Statistics/Statistics_AtelicSell.aspx', '', 1000, 8),
(1109, 11, '本公司未完成的采购合同#', '未完成采购', 'Statistics/Statistics_AtelicBuy.aspx', '', 1000, 9),
(1110, 11, '销售毛利润统计', '毛利润', 'Statistics/Statistics_Gain.aspx', '', 1000, 10);
-- 分公司调货（part 006）
-- 调货申请：主调方 ThisFilialeID 向被调方 ToFilialeID 申请调货（编号为调货单的编号）；双方各自审批：StatusID -1 未审批、0 拒绝、1 同意，EmployeeID、Time、Remark 是审批人、时间和意见；
-- 被调方同意时给出调货的其他费用 Money（货币 MoneyTypeID，描述 MoneyRemark）。双方都同意时库存从被调方调到主调方（调货出库、调货入库记入 StoreroomLog），任何一方拒绝时中止
CREATE TABLE MoveWareApplyFiliale (MoveWareApplyFilialeID INTEGER PRIMARY KEY, MoveWareApplyFilialeCode TEXT, ThisFilialeID INT, ToFilialeID INT, OpEmployeeID INT, CreateTime DATETIME, Remark TEXT,
	ThisStatusID INT DEFAULT -1, ThisEmployeeID INT DEFAULT 0, ThisTime DATETIME, ThisRemark TEXT, ToStatusID INT DEFAULT -1, ToEmployeeID INT DEFAULT 0, ToTime DATETIME, ToRemark TEXT,
	Money DOUBLE DEFAULT 0, MoneyTypeID INT DEFAULT 0, MoneyRemark TEXT);
-- 调货申请的行：被调方的库存和申请的数量
CREATE TABLE MoveWareApplyInventory (MoveWareApplyInventoryID INTEGER PRIMARY KEY, MoveWareApplyFilialeID INT, StoreroomID INT, HaveNumber INT);
-- 库房移位：库存 StoreroomID 的 Number 个从 OldPositionID 移到 NewPositionID，NewStoreroomID 是移动一部分时分出的新库存（全部移动时同 StoreroomID）
CREATE TABLE StoreroomMove (StoreroomMoveID INTEGER PRIMARY KEY, StoreroomID INT, NewStoreroomID INT, OldPositionID INT, NewPositionID INT, Number INT, OpEmployeeID INT, CreateTime DATETIME);
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(10, 0, '分公司调货', '分公司调货', '', '', NULL, 10),
(1001, 10, '查看分公司库存申请调货', '申请调货', 'MoveWare/MoveWare_Filiale_Default.aspx', '', 800, 1),
(1002, 10, '分公司调货审批', '调货审批', 'MoveWare/MoveWare_Filiale_Examine.aspx', '', 802, 2),
(1003, 10, '查看分公司调货历史记录#', '调货历史', 'MoveWare/MoveWare_Filiale_HistoryList.aspx', '', 800, 3),
(1004, 10, '货物库房移位', '库房移位', 'MoveWare/MoveWare_Storeroom_Default.aspx', '', 803, 4),
(1005, 10, '库房移位历史记录', '移位历史', 'MoveWare/MoveWare_Storeroom_History.aspx', '', 803, 5);
-- 财务管理（part 007）：收付款凭证的表 Voucher、VoucherMoney 和单据类型 BillType 在采购管理（part 016）中
INSERT INTO Menu (MenuID, ParentMenuID, MenuName, ShortName, Src, Icon, FunctionID, OrderID) VALUES
(9, 0, '财务管理', '财务管理', '', '', NULL, 9),
(901, 9, '查看待收款凭证', '待收款', 'Finance/Finance_GatheringVoucher_Default.aspx', '', 901, 1),
(902, 9, '查看待付款凭证#', '待付款', 'Finance/Finance_PaymentVoucher_Default.aspx', '', 901, 2),
(903, 9, '手工添加收款凭证', '添加收款', 'Finance/Finance_ManualAdd_GatheringVoucher.aspx', '', 900, 3),
(904, 9, '手工添加付款凭证#', '添加付款', 'Finance/Finance_ManualAdd_PaymentVoucher.aspx', '', 900, 4),
(905, 9, '查询历史收付凭证', '历史凭证', 'Finance/Finance_HistoryVoucher_Default.aspx', '', 902, 5),
(906, 9, '按公司查看收付明细', '往来单位', 'Finance/Finance_HistoryVoucher_ToCompany_Default.aspx', '', 903, 6);
