-- Jalnotote.db (config key DBLite): the terminal's copy of the menu and its print queue. The
-- tables have the columns of their MySQL twins in lanriro.sql, since CNN.getHostTable copies them
-- row by row (select * from MySQL into select * here).

CREATE TABLE IF NOT EXISTS menucatagory (
  MenuCatagoryID int(10) NOT NULL,
  section int(10) NOT NULL DEFAULT 0,
  EnName varchar(100) NOT NULL DEFAULT '',
  CNCatagoryName varchar(100) NOT NULL DEFAULT '',
  NotShowWeekDays varchar(50) DEFAULT NULL,
  SubMenuRows int(10) NOT NULL DEFAULT 0,
  PrintSeq int(10) NOT NULL DEFAULT 0,
  ShowSeq int(10) NOT NULL DEFAULT 0,
  TaxType int(10) NOT NULL DEFAULT 0,
  StartTime int(10) NOT NULL DEFAULT 0,
  EndTime int(10) NOT NULL DEFAULT 24,
  disabled int(1) NOT NULL DEFAULT 0,
  AlsoPrintAlone int(1) NOT NULL DEFAULT 0,
  NoShowInAnyCombo int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (MenuCatagoryID)
);

CREATE TABLE IF NOT EXISTS submenu (
  SubmenuID varchar(50) NOT NULL,
  MenuCatagoryID int(10) NOT NULL DEFAULT 0,
  parentid varchar(50) NOT NULL DEFAULT '',
  EnDishName varchar(200) NOT NULL DEFAULT '',
  CnDishName varchar(200) NOT NULL DEFAULT '',
  Price1 double(15,5) NOT NULL DEFAULT 0,
  Price2 double(15,5) NOT NULL DEFAULT 0,
  adjustPrice double(15,5) NOT NULL DEFAULT 0,
  taxable int(1) NOT NULL DEFAULT 1,
  Disabled int(1) NOT NULL DEFAULT 0,
  NotPrintInPack int(1) NOT NULL DEFAULT 0,
  spcat int(10) NOT NULL DEFAULT 0,
  nextcat int(10) NOT NULL DEFAULT 0,
  NextCatCount int(10) NOT NULL DEFAULT 0,
  autoappend int(1) NOT NULL DEFAULT 0,
  isComboDish int(1) NOT NULL DEFAULT 0,
  hide int(1) NOT NULL DEFAULT 0,
  isSubItem int(1) NOT NULL DEFAULT 0,
  IsColor int(1) NOT NULL DEFAULT 0,
  IsAccounted int(1) NOT NULL DEFAULT 0,
  ShowSeq int(10) NOT NULL DEFAULT 0,
  DishPrintSeq int(10) NOT NULL DEFAULT 0,
  ItemDesc varchar(255) NOT NULL DEFAULT '',
  PrintLabel int(1) NOT NULL DEFAULT 0,
  AutoDish varchar(200) NOT NULL DEFAULT '',
  Price3 double(15,5) DEFAULT -1,
  smPic varchar(255) NOT NULL DEFAULT '',
  lgPic varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (SubmenuID)
);

CREATE TABLE IF NOT EXISTS printset (
  DishID varchar(50) NOT NULL DEFAULT '',
  printerid int(10) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS special (
  S_ID int(10) NOT NULL,
  Catagory int(10) NOT NULL DEFAULT 0,
  Content varchar(200) NOT NULL DEFAULT '',
  enContent varchar(200) NOT NULL DEFAULT '',
  p1 double(15,5) NOT NULL DEFAULT 0,
  p2 double(15,5) NOT NULL DEFAULT 0,
  p3 double(15,5) NOT NULL DEFAULT 0,
  p4 double(15,5) NOT NULL DEFAULT 0,
  p5 double(15,5) NOT NULL DEFAULT 0,
  p6 double(15,5) NOT NULL DEFAULT 0,
  p11 double(15,5) NOT NULL DEFAULT 0,
  p12 double(15,5) NOT NULL DEFAULT 0,
  p13 double(15,5) NOT NULL DEFAULT 0,
  p14 double(15,5) NOT NULL DEFAULT 0,
  p15 double(15,5) NOT NULL DEFAULT 0,
  p16 double(15,5) NOT NULL DEFAULT 0,
  disabled int(1) NOT NULL DEFAULT 0,
  showseq int(10) NOT NULL DEFAULT 0,
  NotPrintTo varchar(100) NOT NULL DEFAULT '',
  p7 decimal(19,4) DEFAULT NULL,
  p8 decimal(19,4) DEFAULT NULL,
  PRIMARY KEY (S_ID)
);

CREATE TABLE IF NOT EXISTS spcat (
  spcatid int(10) NOT NULL,
  cnname varchar(100) NOT NULL DEFAULT '',
  enname varchar(100) NOT NULL DEFAULT '',
  Showseq int(10) NOT NULL DEFAULT 0,
  disabled int(1) NOT NULL DEFAULT 0,
  StartTime int(10) NOT NULL DEFAULT 0,
  EndTime int(10) NOT NULL DEFAULT 24,
  MenuCatagoryID int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (spcatid)
);

CREATE TABLE IF NOT EXISTS quickspecial (
  id int(10) NOT NULL,
  menucatid int(10) NOT NULL DEFAULT 0,
  methodid int(10) NOT NULL DEFAULT 0,
  specialid int(10) NOT NULL DEFAULT 0,
  disabled int(1) NOT NULL DEFAULT 0,
  ShowSeq int(10) NOT NULL DEFAULT 0,
  PrintSeq int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS comboinfo (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  menuid varchar(50) NOT NULL DEFAULT '',
  itemcount int(10) NOT NULL DEFAULT 0,
  categoryid int(10) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS sections (
  roomid int(10) NOT NULL,
  CnName varchar(100) NOT NULL DEFAULT '',
  enname varchar(100) NOT NULL DEFAULT '',
  enable int(1) NOT NULL DEFAULT 1,
  showseq int(10) NOT NULL DEFAULT 0,
  isbuffet int(1) NOT NULL DEFAULT 0,
  AnyCombo int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (roomid)
);

CREATE TABLE IF NOT EXISTS tablesections (
  roomid int(10) NOT NULL,
  CnName varchar(100) NOT NULL DEFAULT '',
  enname varchar(100) NOT NULL DEFAULT '',
  PRIMARY KEY (roomid)
);

CREATE TABLE IF NOT EXISTS description (
  ID int(10) NOT NULL,
  taxrate double(15,5) NOT NULL DEFAULT 0,
  taxrate1 double(15,5) NOT NULL DEFAULT 0,
  taxrate2 double(15,5) NOT NULL DEFAULT 0,
  taxrate3 double(15,5) NOT NULL DEFAULT 0,
  tiprate double(15,5) NOT NULL DEFAULT 0,
  specialtext varchar(255) NOT NULL DEFAULT '',
  specialtext2 varchar(255) NOT NULL DEFAULT '',
  AdjustPrice int(1) NOT NULL DEFAULT 0,
  AdjustPriceWalkin int(1) NOT NULL DEFAULT 0,
  AdjustAmount double(15,5) NOT NULL DEFAULT 0,
  printseq int(1) NOT NULL DEFAULT 0,
  showseq int(1) NOT NULL DEFAULT 0,
  ComboSeparator varchar(50) NOT NULL DEFAULT '',
  PrefixString varchar(50) NOT NULL DEFAULT '***',
  MaxNumber int(10) NOT NULL DEFAULT 5,
  bagprinter int(10) NOT NULL DEFAULT 0,
  reportprinter int(10) NOT NULL DEFAULT 0,
  TodaysIDprinter int(10) NOT NULL DEFAULT 0,
  TodaysIDPrint int(1) NOT NULL DEFAULT 0,
  autoprintmap int(1) NOT NULL DEFAULT 0,
  DminForcharge int(10) NOT NULL DEFAULT 0,
  Dbversion datetime DEFAULT NULL,
  StartAmount double(15,5) NOT NULL DEFAULT 0,
  GeoLocation varchar(50) NOT NULL DEFAULT '',
  DistanceDcharge varchar(100) NOT NULL DEFAULT '',
  PRIMARY KEY (ID)
);

CREATE TABLE IF NOT EXISTS customer (
  customerid INTEGER PRIMARY KEY AUTOINCREMENT,
  phone1 varchar(50) NOT NULL DEFAULT '',
  Name varchar(100) NOT NULL DEFAULT '',
  street varchar(200) NOT NULL DEFAULT '',
  city varchar(100) NOT NULL DEFAULT '',
  State varchar(50) NOT NULL DEFAULT '',
  zip varchar(20) NOT NULL DEFAULT '',
  type varchar(50) NOT NULL DEFAULT '',
  comments varchar(255) NOT NULL DEFAULT '',
  comments2 varchar(255) NOT NULL DEFAULT '',
  currnumber varchar(50) NOT NULL DEFAULT '',
  notesID int(10) NOT NULL DEFAULT 0,
  charge double(15,5) NOT NULL DEFAULT 0,
  dcharge double(15,5) NOT NULL DEFAULT 0,
  parea int(3) NOT NULL DEFAULT 0,
  phone int(7) NOT NULL DEFAULT 0,
  Distance varchar(50) DEFAULT NULL,
  directio varchar(50) DEFAULT NULL
);

CREATE TABLE IF NOT EXISTS customernotes (
  notesID int(10) NOT NULL,
  cNotes varchar(255) NOT NULL DEFAULT '',
  eNotes varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (notesID)
);

CREATE TABLE IF NOT EXISTS preprintdata (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  PrintPageID varchar(100) NOT NULL DEFAULT '127.0.0.1',
  PrintTime datetime NOT NULL DEFAULT '1979-12-31 16:00:00',
  PrintLine varchar(255) NOT NULL DEFAULT '',
  FontName varchar(20) NOT NULL DEFAULT 'GulimChe',
  FontStyle int(2) NOT NULL DEFAULT 0,
  FontSize int(3) NOT NULL DEFAULT 12,
  PrintStyle varchar(10) NOT NULL DEFAULT '0',
  xPos int(3) NOT NULL DEFAULT 0,
  PrintControl int(2) NOT NULL DEFAULT 0,
  IFColor int(1) NOT NULL DEFAULT 0,
  PageTag int(1) NOT NULL DEFAULT 0,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP
);

INSERT OR IGNORE INTO description (ID, Dbversion) SELECT 0, datetime('now') WHERE NOT EXISTS (SELECT * FROM description);
-- The menu's one section: the order screen lays its dish buttons out for at least one section.
INSERT OR IGNORE INTO sections (roomid, CnName, enname) VALUES (1, 'Main', 'Main');
