-- Config.db: the terminal's settings (CNN.DBConfig), read by MainLibLite into CNN.DTconfig,
-- DTsetting, printertb, spMethodTB, OrderTypeTB, DtLang and Printpre. The columns are those
-- frmConfigTrans copies to and from jalnotolog. Only the settings the start needs filled are set,
-- and the keys the program saves are there empty; every other key is absent. Empty and absent
-- both read as "" (CNN.config), 0 or false.

CREATE TABLE IF NOT EXISTS config (
  id INTEGER PRIMARY KEY,
  configkey varchar(100) UNIQUE,
  configvalue varchar(100) DEFAULT NULL,
  configtype int(2) NOT NULL DEFAULT 0,
  manage int(2) DEFAULT 0,
  chinese varchar(100) DEFAULT NULL,
  english varchar(100) DEFAULT NULL,
  description varchar(200) DEFAULT NULL,
  isbool int(1) DEFAULT 0
);

CREATE TABLE IF NOT EXISTS setting (
  id INTEGER PRIMARY KEY,
  name varchar(100) DEFAULT NULL,
  configkey varchar(100) UNIQUE,
  configvalue varchar(100) DEFAULT NULL,
  configfunction varchar(100) UNIQUE,
  configgroup varchar(100) DEFAULT NULL,
  description varchar(200) DEFAULT NULL,
  custom1 varchar(100) DEFAULT NULL,
  custom2 varchar(100) DEFAULT NULL,
  custom3 varchar(100) DEFAULT NULL
);

CREATE TABLE IF NOT EXISTS Printers (
  Pname varchar(200) DEFAULT NULL,
  Lname varchar(20) DEFAULT NULL,
  Language int(1) DEFAULT 0,
  eatincopies int(2) NOT NULL DEFAULT 0,
  carryoutcopies int(2) NOT NULL DEFAULT 0,
  kitchencopies int(2) NOT NULL DEFAULT 0,
  PrinterPort varchar(100) DEFAULT NULL
);

CREATE TABLE IF NOT EXISTS SpecialMethod (
  MethodID int(2) NOT NULL DEFAULT 0 PRIMARY KEY,
  EnName varchar(50) DEFAULT NULL,
  CnName varchar(50) DEFAULT NULL,
  seq int(2) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS ordertype (
  id int(2) NOT NULL DEFAULT 0 PRIMARY KEY,
  enname varchar(20) DEFAULT NULL,
  cnname varchar(20) DEFAULT NULL,
  isenable int(1) DEFAULT 0,
  isdefault int(1) DEFAULT 0,
  homeseq int(2) DEFAULT 0
);

CREATE TABLE IF NOT EXISTS languages (
  id int(4) DEFAULT 0,
  BaseTxt varchar(255) DEFAULT NULL,
  EnTxt varchar(255) DEFAULT NULL,
  CnTxt varchar(255) DEFAULT NULL
);

-- MainLibLite.loadMenuSetting reads it into CNN.menusetting, which nothing reads further.
CREATE TABLE IF NOT EXISTS menusetting (
  id INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS printerprev (
  id int(10) NOT NULL DEFAULT 0 PRIMARY KEY,
  pagename varchar(45) DEFAULT NULL,
  linename varchar(45) DEFAULT NULL,
  content varchar(100) DEFAULT NULL,
  fontname varchar(45) DEFAULT NULL,
  fontstyle varchar(2) DEFAULT NULL,
  fontsize varchar(3) DEFAULT NULL,
  isenable int(1) DEFAULT 0,
  iscenter int(1) DEFAULT 0
);

-- The MySQL server and databases (CNN.StartupConfig.cs), the window, the style folder, the business day, the
-- taxes the start parses with Convert (GstTax, PstTax), English, the home menu as first screen,
-- the menu grid (a 0 there divides by zero in the order screens), the station number every invoice
-- and drawer log is written with (CashierID) and the printed English font size (10, the program's
-- own default; the tickets divide the line width by it).
INSERT OR IGNORE INTO config (id, configkey, configvalue) VALUES
  (1, 'DBdir', '127.0.0.1'),
  (2, 'DBname', 'lanriro'),
  (3, 'DBLite', 'Jalnotote.db'),
  (4, 'PosStyle', '01'),
  (5, 'WinFormWidth', '1024'),
  (6, 'WinFormHeight', '768'),
  (7, 'BIZ_DAY_START_TIME', '00:00'),
  (8, 'GstTax', '0'),
  (9, 'PstTax', '0'),
  (10, 'Language', '0'),
  (11, 'DefaultLoadPage', '3'),
  (12, 'MenuRowNum', '11'),
  (13, 'MenuColNum', '4'),
  (14, 'CashierID', '1'),
  (15, 'EnglishFontSizeInPackage', '10');

-- Keys the program writes with CNN.SaveConfig, which only updates rows: empty, as if absent.
INSERT OR IGNORE INTO config (id, configkey, configvalue, isbool) VALUES
  (100, 'AppEdition', '', 0),
  (101, 'BossPasswordForCashPay', '', 1),
  (102, 'CarryOutPrintingControl', '', 0),
  (103, 'CataCols', '', 0),
  (104, 'CataRows', '', 0),
  (105, 'ChangeWaiterNeedPassword', '', 1),
  (106, 'creditcardpayment', '', 1),
  (107, 'DefaultOrderType', '', 0),
  (108, 'DeleteDishNeedManagerPassword', '', 1),
  (109, 'DineInPrintingControl', '', 0),
  (110, 'DirectAccessMysqlNotNeedSqliteMenu', '', 1),
  (111, 'EmployeeReportOnlyBossPassword', '', 1),
  (112, 'EnableReturnOrder', '', 1),
  (113, 'EnableSetGiftTipAfterPaid', '', 1),
  (114, 'ExitNeedAdminPassword', '', 1),
  (115, 'GiftCardVersion', '', 0),
  (116, 'HomeEmpReportLocation', '', 0),
  (117, 'HomeMenuAutoSort', '', 1),
  (118, 'HomePayNeedManagePassword', '', 1),
  (119, 'HomeQuickCashPay', '', 1),
  (120, 'HomeQuickCashPayNeedManagePassword', '', 1),
  (121, 'HomeQuickCreditPay', '', 1),
  (122, 'LoadTablePageNoNeedPassword', '', 1),
  (123, 'MainMenuWaiterLogin', '', 1),
  (124, 'MainPhoneIn', '', 1),
  (125, 'MenuCatagoryColor', '', 0),
  (126, 'MenuFontShowBold', '', 1),
  (127, 'MenuFontShowSize', '', 0),
  (128, 'MenuListFontShowBold', '', 1),
  (129, 'MenuListFontShowSize', '', 0),
  (130, 'NewCustomerToKitchen', '', 1),
  (131, 'NoCashPayOutAtHomePage', '', 1),
  (132, 'NoClosingReportAtHomePage', '', 1),
  (133, 'OnlyDeliveryNoNeedPassword', '', 1),
  (134, 'OpenOrderShowWaiterOwnerOrder', '', 1),
  (135, 'PasswordForEachPay', '', 1),
  (136, 'PasswordForNewOrder', '', 1),
  (137, 'PasswordFromHomeToManagerOrder', '', 1),
  (138, 'ReplaceWaiterWithCashierInCheck', '', 1),
  (139, 'RequiredPasswordForCashier', '', 1),
  (140, 'RequirePasswordEditorder', '', 1),
  (141, 'SelectTableNeedPassword', '', 1),
  (142, 'TipNeedManagePassword', '', 1),
  (143, 'UseTimeCard', '', 1),
  (144, 'VIPPointSetting', '', 0),
  (145, 'WaiterCanOpenCashdrawerWithPassword', '', 1),
  (146, 'WaiterManagerOnwerOrder', '', 1);

-- The order types of CNN.OrdertypesEn/Cn; the first four are in use.
INSERT OR IGNORE INTO ordertype (id, enname, cnname, isenable, isdefault, homeseq) VALUES
  (0, 'Delivery', '外送', 1, 0, 0),
  (1, 'Dine In', '堂吃', 1, 0, 1),
  (2, 'Wait', '外等', 1, 0, 2),
  (3, 'PickUp', '來取', 1, 0, 3),
  (4, 'Buffet', '自助', 0, 0, 4),
  (5, 'To Go', '外賣', 0, 0, 5),
  (6, 'Drive Thou', '汽車外賣', 0, 0, 6);

-- The special request methods of CNN.specialMethod/specialMethodCN.
INSERT OR IGNORE INTO SpecialMethod (MethodID, EnName, CnName, seq) VALUES
  (0, '(Clear)', '(清除)', 0),
  (1, 'Add', '加', 1),
  (2, 'More', '多', 2),
  (3, 'Sub', '换', 3),
  (4, 'Less', '少', 4),
  (5, 'No', '不要', 5),
  (6, 'With', '跟', 6),
  (7, 'Only', '只要', 7);

-- One printer: the print code reaches printers by position (CNN.printertb.Rows[bagprinter]).
INSERT INTO Printers (Pname, Lname, Language, eatincopies, carryoutcopies, kitchencopies, PrinterPort)
  SELECT 'Printer', 'Receipt', 0, 1, 1, 1, '' WHERE NOT EXISTS (SELECT * FROM Printers);

-- The print layout's language of checks and receipts (CNN.getPreContent): 0 English; without it a
-- check prints no dish lines.
INSERT OR IGNORE INTO printerprev (id, pagename, linename, content, isenable) VALUES
  (1, 'common', 'PrintCheckLanguage', '0', 1);
-- and of the package receipt: without it a receipt prints no dish lines.
INSERT OR IGNORE INTO printerprev (id, pagename, linename, content, isenable) VALUES
  (3, 'common', 'PackagePrintLanguage', '0', 1);
