-- NorraRo main database (CNN.DBname, config key DBname = lanriro): every table and column the
-- program's SQL reads or writes. Amounts are double(15,5), as in the program's own DDL
-- (MainLib.AutoFixDB). Flags are int(1), as that DDL has isenable/paystatus/CookStatus: the code
-- reads flags as numbers (CNN.GetBoolean compares with "1", DataTable filters say "finished = 1"),
-- and MySql.Data hands tinyint(1) back as Boolean. The *history tables keep the column order of
-- their base tables, since GlobalFunctions copies rows with INSERT ... SELECT *. The tables
-- MainLib.AutoFixDB, GlobalFunctions and ManOrderLib create themselves (credittransinfonfc,
-- closereport, clientinfo, clientorderdetails, clientspecialdetails, precredittrans, checktables,
-- printerstatus and the temp* tables) are left to the program.

CREATE TABLE IF NOT EXISTS orders (
  OrderID int(10) NOT NULL AUTO_INCREMENT,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  orderdate datetime DEFAULT NULL,
  OrderType int(10) NOT NULL DEFAULT 0,
  TodaysID int(10) NOT NULL DEFAULT 0,
  WaiterID int(10) NOT NULL DEFAULT 0,
  customerid int(10) NOT NULL DEFAULT 0,
  CustName varchar(100) NOT NULL DEFAULT '',
  tables varchar(100) NOT NULL DEFAULT '',
  tbID varchar(50) NOT NULL DEFAULT '',
  numPerson int(10) NOT NULL DEFAULT 0,
  Subtotal double(15,5) NOT NULL DEFAULT 0,
  Tax double(15,5) NOT NULL DEFAULT 0,
  discount double(15,5) NOT NULL DEFAULT 0,
  dcharge double(15,5) NOT NULL DEFAULT 0,
  Gratuity double(15,5) NOT NULL DEFAULT 0,
  tipRateBeforePay double(15,5) NOT NULL DEFAULT 0,
  paidamount double(15,5) NOT NULL DEFAULT 0,
  couponTotal double(15,5) NOT NULL DEFAULT 0,
  CouponCodes varchar(200) NOT NULL DEFAULT '',
  ServiceCharge double(15,5) NOT NULL DEFAULT 0,
  taxable int(1) NOT NULL DEFAULT 1,
  finished int(1) NOT NULL DEFAULT 0,
  paystatus int(1) NOT NULL DEFAULT 0,
  locked int(1) NOT NULL DEFAULT 0,
  OrderIsVoid int(1) NOT NULL DEFAULT 0,
  isPrintChecked int(1) NOT NULL DEFAULT 0,
  printed int(1) NOT NULL DEFAULT 0,
  BuffetTimeWarned int(1) DEFAULT NULL,
  OperaterID int(10) DEFAULT NULL,
  CookStatus int(1) NOT NULL DEFAULT 0,
  OtherCharge double(15,5) DEFAULT 0,
  FristTime varchar(20) DEFAULT NULL,
  LastEditTime varchar(20) DEFAULT NULL,
  host varchar(50) DEFAULT NULL,
  DiscountPerncent double(15,5) DEFAULT 0,
  PreUnionpay varchar(200) DEFAULT NULL,
  OrderStatus int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (OrderID),
  KEY orderdate (orderdate),
  KEY TimStamp (TimStamp)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS ordershistory (
  OrderID int(10) NOT NULL DEFAULT 0,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  orderdate datetime DEFAULT NULL,
  OrderType int(10) NOT NULL DEFAULT 0,
  TodaysID int(10) NOT NULL DEFAULT 0,
  WaiterID int(10) NOT NULL DEFAULT 0,
  customerid int(10) NOT NULL DEFAULT 0,
  CustName varchar(100) NOT NULL DEFAULT '',
  tables varchar(100) NOT NULL DEFAULT '',
  tbID varchar(50) NOT NULL DEFAULT '',
  numPerson int(10) NOT NULL DEFAULT 0,
  Subtotal double(15,5) NOT NULL DEFAULT 0,
  Tax double(15,5) NOT NULL DEFAULT 0,
  discount double(15,5) NOT NULL DEFAULT 0,
  dcharge double(15,5) NOT NULL DEFAULT 0,
  Gratuity double(15,5) NOT NULL DEFAULT 0,
  tipRateBeforePay double(15,5) NOT NULL DEFAULT 0,
  paidamount double(15,5) NOT NULL DEFAULT 0,
  couponTotal double(15,5) NOT NULL DEFAULT 0,
  CouponCodes varchar(200) NOT NULL DEFAULT '',
  ServiceCharge double(15,5) NOT NULL DEFAULT 0,
  taxable int(1) NOT NULL DEFAULT 1,
  finished int(1) NOT NULL DEFAULT 0,
  paystatus int(1) NOT NULL DEFAULT 0,
  locked int(1) NOT NULL DEFAULT 0,
  OrderIsVoid int(1) NOT NULL DEFAULT 0,
  isPrintChecked int(1) NOT NULL DEFAULT 0,
  printed int(1) NOT NULL DEFAULT 0,
  BuffetTimeWarned int(1) DEFAULT NULL,
  OperaterID int(10) DEFAULT NULL,
  CookStatus int(1) NOT NULL DEFAULT 0,
  OtherCharge double(15,5) DEFAULT 0,
  FristTime varchar(20) DEFAULT NULL,
  LastEditTime varchar(20) DEFAULT NULL,
  host varchar(50) DEFAULT NULL,
  DiscountPerncent double(15,5) DEFAULT 0,
  PreUnionpay varchar(200) DEFAULT NULL,
  OrderStatus int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (OrderID),
  KEY orderdate (orderdate),
  KEY TimStamp (TimStamp)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS orderdetails (
  indexs int(10) NOT NULL DEFAULT 0,
  DishID varchar(50) NOT NULL DEFAULT '',
  OrderID int(10) NOT NULL DEFAULT 0,
  quantity double(15,5) NOT NULL DEFAULT 1,
  Fee double(15,5) NOT NULL DEFAULT 0,
  dishprice double(15,5) NOT NULL DEFAULT 0,
  finished int(1) NOT NULL DEFAULT 0,
  deleted int(1) NOT NULL DEFAULT 0,
  printtime datetime DEFAULT NULL,
  taxable int(1) NOT NULL DEFAULT 1,
  freedish int(1) NOT NULL DEFAULT 0,
  PrintSeq int(10) DEFAULT NULL,
  IsAccounted int(1) NOT NULL DEFAULT 0,
  IsColor int(1) NOT NULL DEFAULT 0,
  IsSendAll int(1) NOT NULL DEFAULT 0,
  IsPaid int(1) NOT NULL DEFAULT 0,
  CookStatus int(1) NOT NULL DEFAULT 0,
  SplitID int(2) NOT NULL DEFAULT 0,
  SplitTag int(1) NOT NULL DEFAULT 0,
  Discount double(15,5) NOT NULL DEFAULT 0,
  empdish int(1) unsigned NOT NULL DEFAULT 0,
  KEY OrderID (OrderID, indexs),
  KEY DishID (DishID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS orderdetailshistory (
  indexs int(10) NOT NULL DEFAULT 0,
  DishID varchar(50) NOT NULL DEFAULT '',
  OrderID int(10) NOT NULL DEFAULT 0,
  quantity double(15,5) NOT NULL DEFAULT 1,
  Fee double(15,5) NOT NULL DEFAULT 0,
  dishprice double(15,5) NOT NULL DEFAULT 0,
  finished int(1) NOT NULL DEFAULT 0,
  deleted int(1) NOT NULL DEFAULT 0,
  printtime datetime DEFAULT NULL,
  taxable int(1) NOT NULL DEFAULT 1,
  freedish int(1) NOT NULL DEFAULT 0,
  PrintSeq int(10) DEFAULT NULL,
  IsAccounted int(1) NOT NULL DEFAULT 0,
  IsColor int(1) NOT NULL DEFAULT 0,
  IsSendAll int(1) NOT NULL DEFAULT 0,
  IsPaid int(1) NOT NULL DEFAULT 0,
  CookStatus int(1) NOT NULL DEFAULT 0,
  SplitID int(2) NOT NULL DEFAULT 0,
  SplitTag int(1) NOT NULL DEFAULT 0,
  Discount double(15,5) NOT NULL DEFAULT 0,
  empdish int(1) unsigned NOT NULL DEFAULT 0,
  KEY OrderID (OrderID, indexs),
  KEY DishID (DishID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS specialdetails (
  oid int(10) NOT NULL DEFAULT 0,
  DishIDindex int(10) NOT NULL DEFAULT 0,
  specialid int(10) NOT NULL DEFAULT 0,
  methodid int(10) DEFAULT NULL,
  subfee decimal(19,4) NOT NULL DEFAULT 0,
  item int(10) NOT NULL DEFAULT 1,
  addid int(3) unsigned NOT NULL DEFAULT 1,
  KEY oid (oid, DishIDindex),
  KEY specialid (specialid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS specialdetailshistory (
  oid int(10) NOT NULL DEFAULT 0,
  DishIDindex int(10) NOT NULL DEFAULT 0,
  specialid int(10) NOT NULL DEFAULT 0,
  methodid int(10) DEFAULT NULL,
  subfee decimal(19,4) NOT NULL DEFAULT 0,
  item int(10) NOT NULL DEFAULT 1,
  addid int(3) unsigned NOT NULL DEFAULT 1,
  KEY oid (oid, DishIDindex),
  KEY specialid (specialid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS invoice (
  InvoiceID int(10) NOT NULL AUTO_INCREMENT,
  OrderID int(10) NOT NULL DEFAULT 0,
  paytime timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  amount double(15,5) NOT NULL DEFAULT 0,
  Tip double(15,5) NOT NULL DEFAULT 0,
  paymenttype int(10) NOT NULL DEFAULT 0,
  OpTag int(10) NOT NULL DEFAULT 0,
  voidflag int(1) NOT NULL DEFAULT 0,
  Cashierid int(10) DEFAULT NULL,
  cashierWaiterID int(10) DEFAULT NULL,
  SubOrderID varchar(50) NOT NULL DEFAULT '',
  tipconfirm int(1) NOT NULL DEFAULT 0,
  Signature mediumtext,
  unionpay varchar(200) DEFAULT NULL,
  host varchar(50) DEFAULT NULL,
  isDeliAcct int(1) DEFAULT NULL,
  PayAmount double(15,5) NOT NULL DEFAULT 0,
  PayChange double(15,5) NOT NULL DEFAULT 0,
  PRIMARY KEY (InvoiceID),
  KEY OrderID (OrderID),
  KEY paytime (paytime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS invoicehistory (
  InvoiceID int(10) NOT NULL DEFAULT 0,
  OrderID int(10) NOT NULL DEFAULT 0,
  paytime timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  amount double(15,5) NOT NULL DEFAULT 0,
  Tip double(15,5) NOT NULL DEFAULT 0,
  paymenttype int(10) NOT NULL DEFAULT 0,
  OpTag int(10) NOT NULL DEFAULT 1,
  voidflag int(1) NOT NULL DEFAULT 0,
  Cashierid int(10) DEFAULT NULL,
  cashierWaiterID int(10) DEFAULT NULL,
  SubOrderID varchar(50) NOT NULL DEFAULT '',
  tipconfirm int(1) NOT NULL DEFAULT 0,
  Signature mediumtext,
  unionpay varchar(200) DEFAULT NULL,
  host varchar(50) DEFAULT NULL,
  isDeliAcct int(1) DEFAULT NULL,
  PayAmount double(15,5) NOT NULL DEFAULT 0,
  PayChange double(15,5) NOT NULL DEFAULT 0,
  PRIMARY KEY (InvoiceID),
  KEY OrderID (OrderID),
  KEY paytime (paytime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS credittransinfomps (
  InvoiceID int(10) NOT NULL DEFAULT 0,
  AcctNo varchar(50) DEFAULT NULL,
  ExpDate varchar(10) DEFAULT NULL,
  CardType varchar(20) DEFAULT NULL,
  AmountPurchase double(15,5) NOT NULL DEFAULT 0,
  AmountAuthorize double(15,5) NOT NULL DEFAULT 0,
  AmountGratuity double(15,5) NOT NULL DEFAULT 0,
  AmountTax double(15,5) NOT NULL DEFAULT 0,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  CVVData varchar(50) DEFAULT NULL,
  AvsAddress varchar(100) DEFAULT NULL,
  AvsZip varchar(20) DEFAULT NULL,
  TranCode varchar(30) NOT NULL DEFAULT '',
  AuthCode varchar(30) DEFAULT NULL,
  AcqRefData varchar(100) DEFAULT NULL,
  RecordNo varchar(100) DEFAULT NULL,
  OperatorID varchar(50) DEFAULT NULL,
  IsVoid int(1) NOT NULL DEFAULT 0,
  PostTimeStamp datetime DEFAULT NULL,
  AvsResult varchar(20) DEFAULT NULL,
  CVVResult varchar(20) DEFAULT NULL,
  RefNo varchar(50) DEFAULT NULL,
  Track2 varchar(100) NOT NULL DEFAULT '',
  IsAdjusting int(1) NOT NULL DEFAULT 0,
  TransactionIDVCode varchar(50) DEFAULT NULL,
  VarLenFIDValue varchar(100) DEFAULT NULL,
  CClastfor varchar(4) NOT NULL DEFAULT '',
  FirstName varchar(50) NOT NULL DEFAULT '',
  LastName varchar(50) NOT NULL DEFAULT '',
  IsCaptured int(1) NOT NULL DEFAULT 0,
  IsCloseBatch int(1) NOT NULL DEFAULT 0,
  host varchar(50) DEFAULT NULL,
  SigCapture text DEFAULT NULL,
  KEY InvoiceID (InvoiceID),
  KEY TimStamp (TimStamp)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS credittransinfompshistory (
  InvoiceID int(10) NOT NULL DEFAULT 0,
  AcctNo varchar(50) DEFAULT NULL,
  ExpDate varchar(10) DEFAULT NULL,
  CardType varchar(20) DEFAULT NULL,
  AmountPurchase double(15,5) NOT NULL DEFAULT 0,
  AmountAuthorize double(15,5) NOT NULL DEFAULT 0,
  AmountGratuity double(15,5) NOT NULL DEFAULT 0,
  AmountTax double(15,5) NOT NULL DEFAULT 0,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  CVVData varchar(50) DEFAULT NULL,
  AvsAddress varchar(100) DEFAULT NULL,
  AvsZip varchar(20) DEFAULT NULL,
  TranCode varchar(30) NOT NULL DEFAULT '',
  AuthCode varchar(30) DEFAULT NULL,
  AcqRefData varchar(100) DEFAULT NULL,
  RecordNo varchar(100) DEFAULT NULL,
  OperatorID varchar(50) DEFAULT NULL,
  IsVoid int(1) NOT NULL DEFAULT 0,
  PostTimeStamp datetime DEFAULT NULL,
  AvsResult varchar(20) DEFAULT NULL,
  CVVResult varchar(20) DEFAULT NULL,
  RefNo varchar(50) DEFAULT NULL,
  Track2 varchar(100) NOT NULL DEFAULT '',
  IsAdjusting int(1) NOT NULL DEFAULT 0,
  TransactionIDVCode varchar(50) DEFAULT NULL,
  VarLenFIDValue varchar(100) DEFAULT NULL,
  CClastfor varchar(4) NOT NULL DEFAULT '',
  FirstName varchar(50) NOT NULL DEFAULT '',
  LastName varchar(50) NOT NULL DEFAULT '',
  IsCaptured int(1) NOT NULL DEFAULT 0,
  IsCloseBatch int(1) NOT NULL DEFAULT 0,
  host varchar(50) DEFAULT NULL,
  SigCapture text DEFAULT NULL,
  KEY InvoiceID (InvoiceID),
  KEY TimStamp (TimStamp)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS credittransinfo (
  InvoiceID int(10) NOT NULL DEFAULT 0,
  CC_Number varchar(50) NOT NULL DEFAULT '',
  ExpDate varchar(10) DEFAULT NULL,
  Amount varchar(20) NOT NULL DEFAULT '0',
  TotalAmount double(15,5) NOT NULL DEFAULT 0,
  PostAmount double(15,5) NOT NULL DEFAULT 0,
  TranCode varchar(30) NOT NULL DEFAULT '',
  respind varchar(20) NOT NULL DEFAULT '',
  AuthCode varchar(30) NOT NULL DEFAULT '',
  RefNum varchar(50) NOT NULL DEFAULT '',
  BatchNum varchar(20) NOT NULL DEFAULT '',
  TerminalID varchar(50) NOT NULL DEFAULT '',
  TimStamp datetime DEFAULT NULL,
  AvsResltCode varchar(20) NOT NULL DEFAULT '',
  AvsResltSect1 varchar(20) NOT NULL DEFAULT '',
  AvsResltSect2 varchar(20) NOT NULL DEFAULT '',
  AvsResltSect3 varchar(20) NOT NULL DEFAULT '',
  CvvRefCode varchar(20) NOT NULL DEFAULT '',
  IsPostAuth int(1) NOT NULL DEFAULT 0,
  Isvoid int(1) NOT NULL DEFAULT 0,
  PostTranCode varchar(30) NOT NULL DEFAULT '',
  PostBatchNum varchar(20) NOT NULL DEFAULT '',
  PostRefNum varchar(50) NOT NULL DEFAULT '',
  PostTimeStamp datetime DEFAULT NULL,
  KEY InvoiceID (InvoiceID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- backups that frmForceInputCardNum reads card numbers and tips from
CREATE TABLE IF NOT EXISTS credittransinfo_bak LIKE credittransinfo;
CREATE TABLE IF NOT EXISTS invoicebak LIKE invoice;

CREATE TABLE IF NOT EXISTS creditgifttrans (
  id int(10) NOT NULL DEFAULT 0,
  CC_Number varchar(50) NOT NULL DEFAULT '',
  Amount varchar(20) NOT NULL DEFAULT '0',
  TranCode varchar(30) NOT NULL DEFAULT '',
  respind varchar(20) NOT NULL DEFAULT '',
  AuthCode varchar(30) NOT NULL DEFAULT '',
  RefNum varchar(50) NOT NULL DEFAULT '',
  Batchnum varchar(20) NOT NULL DEFAULT '',
  TerminalID varchar(50) NOT NULL DEFAULT '',
  TimStamp datetime DEFAULT NULL,
  AvsResltCode varchar(20) NOT NULL DEFAULT '',
  AvsResltSect1 varchar(20) NOT NULL DEFAULT '',
  AvsResltSect2 varchar(20) NOT NULL DEFAULT '',
  AvsResltSect3 varchar(20) NOT NULL DEFAULT '',
  CvvRefCode varchar(20) NOT NULL DEFAULT '',
  isPostAuth int(1) NOT NULL DEFAULT 0,
  KEY id (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS creditinfo (
  CustomerID int(10) NOT NULL DEFAULT 0,
  FirstName varchar(50) NOT NULL DEFAULT '',
  LastName varchar(50) NOT NULL DEFAULT '',
  Address varchar(200) NOT NULL DEFAULT '',
  Zip varchar(20) NOT NULL DEFAULT '',
  CC_Number varchar(50) NOT NULL DEFAULT '',
  CC_Exp varchar(10) NOT NULL DEFAULT '',
  CCLastFor varchar(4) NOT NULL DEFAULT '',
  track2 varchar(100) NOT NULL DEFAULT '',
  CVVData varchar(50) NOT NULL DEFAULT '',
  saveTime datetime DEFAULT NULL,
  KEY CustomerID (CustomerID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS gifttransinfo (
  InvoiceID int(10) NOT NULL DEFAULT 0,
  Track2 varchar(100) NOT NULL DEFAULT '',
  TransCode varchar(30) NOT NULL DEFAULT '',
  respind varchar(20) NOT NULL DEFAULT '',
  AuthCode varchar(30) NOT NULL DEFAULT '',
  Amount varchar(20) NOT NULL DEFAULT '0',
  CardBalance varchar(20) NOT NULL DEFAULT '0',
  TimStamp datetime DEFAULT NULL,
  footer1 varchar(200) NOT NULL DEFAULT '',
  footer2 varchar(200) NOT NULL DEFAULT '',
  footer3 varchar(200) NOT NULL DEFAULT '',
  keycode varchar(100) NOT NULL DEFAULT '',
  KEY InvoiceID (InvoiceID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS giftcard (
  CardID varchar(50) NOT NULL,
  Balance double(15,5) NOT NULL DEFAULT 0,
  AmountTotal double(15,5) NOT NULL DEFAULT 0,
  SaleAmountTotal double(15,5) NOT NULL DEFAULT 0,
  PRIMARY KEY (CardID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS giftcardlog (
  CardID varchar(50) NOT NULL DEFAULT '',
  OperateTime datetime DEFAULT NULL,
  OperateType varchar(50) NOT NULL DEFAULT '',
  CardAmount double(15,5) NOT NULL DEFAULT 0,
  Amount double(15,5) NOT NULL DEFAULT 0,
  Balance double(15,5) NOT NULL DEFAULT 0,
  WaiterID int(10) NOT NULL DEFAULT 0,
  InvoiceID int(10) NOT NULL DEFAULT 0,
  cashierid int(10) DEFAULT NULL,
  cashierWaiterID int(10) DEFAULT NULL,
  PaymentMethod int(10) NOT NULL DEFAULT 0,
  void int(1) NOT NULL DEFAULT 0,
  KEY CardID (CardID),
  KEY InvoiceID (InvoiceID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS customer (
  customerid int(10) NOT NULL AUTO_INCREMENT,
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
  parea int(3) unsigned NOT NULL DEFAULT 0,
  phone int(7) unsigned NOT NULL DEFAULT 0,
  Distance varchar(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci DEFAULT NULL,
  directio varchar(50) DEFAULT NULL,
  PRIMARY KEY (customerid),
  KEY phone1 (phone1)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS customernotes (
  notesID int(10) NOT NULL,
  cNotes varchar(255) NOT NULL DEFAULT '',
  eNotes varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (notesID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS zipmap (
  zipcode varchar(20) NOT NULL,
  charge double(15,5) DEFAULT NULL,
  PRIMARY KEY (zipcode)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS phoneinfo (
  id int(10) NOT NULL AUTO_INCREMENT,
  phoneno varchar(50) NOT NULL DEFAULT '',
  name varchar(100) NOT NULL DEFAULT '',
  Line int(3) NOT NULL DEFAULT 0,
  CallDate datetime DEFAULT NULL,
  Calltime timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Status varchar(1) DEFAULT NULL,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS employee (
  staffid int(10) NOT NULL,
  fname varchar(50) NOT NULL DEFAULT '',
  lname varchar(50) NOT NULL DEFAULT '',
  phone varchar(50) NOT NULL DEFAULT '',
  gender int(1) NOT NULL DEFAULT 0,
  role int(10) NOT NULL DEFAULT 0,
  password varchar(50) NOT NULL DEFAULT '',
  comments varchar(255) NOT NULL DEFAULT '',
  enddate datetime DEFAULT NULL,
  PRIMARY KEY (staffid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS employeecard (
  cardID varchar(50) NOT NULL,
  staffID int(10) NOT NULL DEFAULT 0,
  ischeckedin int(1) NOT NULL DEFAULT 0,
  lastactionid int(10) DEFAULT NULL,
  wage double(15,5) NOT NULL DEFAULT 0,
  PRIMARY KEY (cardID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS employeelog (
  ID int(10) NOT NULL AUTO_INCREMENT,
  cardID varchar(50) NOT NULL DEFAULT '',
  intime datetime DEFAULT NULL,
  outtime datetime DEFAULT NULL,
  paystatus int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (ID),
  KEY cardID (cardID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS cashieropeninfo (
  OrderID int(10) NOT NULL DEFAULT 0,
  Timstamp datetime DEFAULT NULL,
  WaiterID int(10) NOT NULL DEFAULT 0,
  CashierID int(10) NOT NULL DEFAULT 0,
  PaidAmount double(15,5) NOT NULL DEFAULT 0,
  ChangeAmount double(15,5) NOT NULL DEFAULT 0,
  KEY OrderID (OrderID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS cashierloginfo (
  logid int(10) NOT NULL AUTO_INCREMENT,
  cashierid int(10) NOT NULL DEFAULT 0,
  OrderID int(10) NOT NULL DEFAULT 0,
  InvoiceID int(10) NOT NULL DEFAULT 0,
  Staffid int(10) NOT NULL DEFAULT 0,
  Roleid int(10) NOT NULL DEFAULT 0,
  paymentstatus int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (logid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS cashpayout (
  id int(10) NOT NULL AUTO_INCREMENT,
  amount double(15,5) NOT NULL DEFAULT 0,
  cashierid int(10) NOT NULL DEFAULT 0,
  timstamp datetime DEFAULT NULL,
  void int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS orderntable (
  OrderID int(10) NOT NULL DEFAULT 0,
  tbID varchar(50) NOT NULL DEFAULT '',
  status int(10) NOT NULL DEFAULT 0,
  KEY OrderID (OrderID),
  KEY tbID (tbID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS tablesettinglog (
  OrderID int(10) NOT NULL DEFAULT 0,
  TbID varchar(50) NOT NULL DEFAULT '',
  KEY OrderID (OrderID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS suborders (
  OrderID int(10) NOT NULL DEFAULT 0,
  subOrderID varchar(50) NOT NULL DEFAULT '',
  discount double(15,5) NOT NULL DEFAULT 0,
  paidamount double(15,5) NOT NULL DEFAULT 0,
  locked int(1) NOT NULL DEFAULT 0,
  KEY OrderID (OrderID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS splitinfor (
  OrderID int(10) NOT NULL DEFAULT 0,
  NewID int(10) NOT NULL DEFAULT 0,
  SplitMode int(1) NOT NULL DEFAULT 0,
  KEY OrderID (OrderID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- getnewid hands out numbers: INSERT IGNORE and a read-back, so (id, idtype) is unique.
CREATE TABLE IF NOT EXISTS getnewid (
  id int(10) NOT NULL DEFAULT 0,
  idtype varchar(50) NOT NULL DEFAULT '',
  host varchar(50) NOT NULL DEFAULT '',
  PRIMARY KEY (id, idtype)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- One row: CreditFunction counts with UPDATE sequence SET id=LAST_INSERT_ID(id+1).
CREATE TABLE IF NOT EXISTS sequence (
  id int(10) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8;
INSERT INTO sequence (id) SELECT 0 FROM DUAL WHERE NOT EXISTS (SELECT * FROM sequence);


-- menu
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
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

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
  PRIMARY KEY (SubmenuID),
  KEY MenuCatagoryID (MenuCatagoryID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS printset (
  DishID varchar(50) NOT NULL DEFAULT '',
  printerid int(10) NOT NULL DEFAULT 0,
  KEY DishID (DishID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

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
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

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
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS quickspecial (
  id int(10) NOT NULL,
  menucatid int(10) NOT NULL DEFAULT 0,
  methodid int(10) NOT NULL DEFAULT 0,
  specialid int(10) NOT NULL DEFAULT 0,
  disabled int(1) NOT NULL DEFAULT 0,
  ShowSeq int(10) NOT NULL DEFAULT 0,
  PrintSeq int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS comboinfo (
  id int(10) NOT NULL AUTO_INCREMENT,
  menuid varchar(50) NOT NULL DEFAULT '',
  itemcount int(10) NOT NULL DEFAULT 0,
  categoryid int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS sprequestinfo (
  id int(10) NOT NULL,
  SubMenuID varchar(50) NOT NULL DEFAULT '',
  CategoryID int(10) NOT NULL DEFAULT 0,
  NoOfFree int(10) NOT NULL DEFAULT 0,
  price double(15,5) NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS menuitemspecial (
  id int(10) NOT NULL AUTO_INCREMENT,
  MenuItemID varchar(50) NOT NULL DEFAULT '',
  specialid int(10) NOT NULL DEFAULT 0,
  methodid int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS sections (
  roomid int(10) NOT NULL,
  CnName varchar(100) NOT NULL DEFAULT '',
  enname varchar(100) NOT NULL DEFAULT '',
  enable int(1) NOT NULL DEFAULT 1,
  showseq int(10) NOT NULL DEFAULT 0,
  isbuffet int(1) NOT NULL DEFAULT 0,
  AnyCombo int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (roomid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS tablesections (
  roomid int(10) NOT NULL,
  CnName varchar(100) NOT NULL DEFAULT '',
  enname varchar(100) NOT NULL DEFAULT '',
  PRIMARY KEY (roomid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS tablesetting (
  TbID varchar(50) NOT NULL,
  showname varchar(50) NOT NULL DEFAULT '',
  section int(10) NOT NULL DEFAULT 0,
  x int(10) NOT NULL DEFAULT 0,
  y int(10) NOT NULL DEFAULT 0,
  Width int(10) NOT NULL DEFAULT 80,
  Height int(10) NOT NULL DEFAULT 80,
  Figuretype int(10) NOT NULL DEFAULT 0,
  FontSize double(15,5) NOT NULL DEFAULT 12,
  PRIMARY KEY (TbID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- settings of the main database: one row, ID 0 (frmRateSet saves "where ID = 0"), with the date of
-- the database in Dbversion (CommonBase.MainLib.loadRATEinfo reads it as a date)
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
) ENGINE=InnoDB DEFAULT CHARSET=utf8;
INSERT IGNORE INTO description (ID, Dbversion) SELECT 0, NOW() FROM DUAL WHERE NOT EXISTS (SELECT * FROM description);
-- The menu's one section: the order screen lays its dish buttons out for at least one section.
INSERT IGNORE INTO sections (roomid, CnName, enname) VALUES (1, 'Main', 'Main');
-- Category 0 holds the program's own dishes (split package, open food); the screens list ids > 0.
INSERT IGNORE INTO menucatagory (MenuCatagoryID, section) VALUES (0, 0);

-- print layout lines (MainLib.loadPrintpre, getPreContent); the same table as Config.db's
CREATE TABLE IF NOT EXISTS printerprev (
  id int(10) NOT NULL DEFAULT 0,
  pagename varchar(45) DEFAULT NULL,
  linename varchar(45) DEFAULT NULL,
  content varchar(100) DEFAULT NULL,
  fontname varchar(45) DEFAULT NULL,
  fontstyle varchar(2) DEFAULT NULL,
  fontsize varchar(3) DEFAULT NULL,
  isenable int(1) DEFAULT 0,
  iscenter int(1) DEFAULT 0,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS managerright (
  id int(10) NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- The print queue of the web orders (frmMaster.wwwPOSPrt_Tick). AutoFixDB creates it without the
-- TimStamp the queue deletes by, so it ships here with it.
CREATE TABLE IF NOT EXISTS preprintdata (
  id int(10) unsigned NOT NULL AUTO_INCREMENT,
  PrintPageID varchar(100) NOT NULL DEFAULT '127.0.0.1',
  PrintTime datetime NOT NULL DEFAULT '1979-12-31 16:00:00',
  PrintLine varchar(255) NOT NULL DEFAULT '',
  FontName varchar(20) NOT NULL DEFAULT 'GulimChe',
  FontStyle int(2) NOT NULL DEFAULT 0,
  FontSize int(3) NOT NULL DEFAULT 12,
  PrintStyle varchar(10) NOT NULL DEFAULT '0',
  xPos int(3) NOT NULL DEFAULT 0,
  PrintControl int(2) NOT NULL DEFAULT 0,
  IFColor int(1) unsigned NOT NULL DEFAULT 0,
  PageTag int(1) unsigned NOT NULL DEFAULT 0,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (id),
  KEY PrintPageID (PrintPageID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- coupons, VIP cards and points
CREATE TABLE IF NOT EXISTS coupon (
  Coupon_ID int(10) NOT NULL AUTO_INCREMENT,
  coupon_code varchar(50) NOT NULL DEFAULT '',
  name varchar(100) NOT NULL DEFAULT '',
  description varchar(255) NOT NULL DEFAULT '',
  max_use int(10) NOT NULL DEFAULT 0,
  times_used int(10) NOT NULL DEFAULT 0,
  custom1 varchar(100) NOT NULL DEFAULT '',
  custom2 varchar(100) NOT NULL DEFAULT '',
  custom3 varchar(100) NOT NULL DEFAULT '',
  custom4 varchar(100) NOT NULL DEFAULT '',
  custom5 varchar(100) NOT NULL DEFAULT '',
  date_added datetime DEFAULT NULL,
  last_modified datetime DEFAULT NULL,
  expiredate datetime DEFAULT NULL,
  active int(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (Coupon_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vipcard (
  CardNo varchar(50) NOT NULL,
  CustomerID int(10) NOT NULL DEFAULT 0,
  rate int(10) NOT NULL DEFAULT 0,
  RateEnName varchar(100) NOT NULL DEFAULT '',
  RateCnName varchar(100) NOT NULL DEFAULT '',
  Percentage int(10) NOT NULL DEFAULT 0,
  WaiterID int(10) NOT NULL DEFAULT 0,
  IssueTime datetime DEFAULT NULL,
  expiretime datetime DEFAULT NULL,
  void int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (CardNo)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vipcardsetup (
  Rate int(10) NOT NULL,
  RateEnName varchar(100) NOT NULL DEFAULT '',
  RateCnName varchar(100) NOT NULL DEFAULT '',
  Percentage int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (Rate)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vipcardpoint (
  CardNo varchar(50) NOT NULL,
  PRate int(10) NOT NULL DEFAULT 0,
  Point int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (CardNo)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vipcardpointsetup (
  PRate int(10) NOT NULL,
  PointCent int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (PRate)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vippaymentthreshold (
  PRange int(10) NOT NULL,
  `MinValue` double(15,5) NOT NULL DEFAULT 0,
  `MaxValue` double(15,5) NOT NULL DEFAULT 0,
  PointAdd int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (PRange)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vippaymenttypesetup (
  PType int(10) NOT NULL,
  PTypeEnabled int(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (PType)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vipeventtype (
  EventType int(10) NOT NULL,
  EventName1 varchar(100) NOT NULL DEFAULT '',
  EventName2 varchar(100) NOT NULL DEFAULT '',
  PRIMARY KEY (EventType)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS vipevent (
  EventID int(10) NOT NULL AUTO_INCREMENT,
  customerid varchar(50) NOT NULL DEFAULT '',
  eventtype varchar(50) NOT NULL DEFAULT '',
  eventdate datetime DEFAULT NULL,
  eventdesc varchar(255) NOT NULL DEFAULT '',
  PRIMARY KEY (EventID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

-- The menu editors flag "Menu Synchronization" in buffetconfig of this database, and
-- GlobalFunctions.SetClientStatus reads it from jalnotolog.buffetconfig: one table under both names.
CREATE OR REPLACE VIEW buffetconfig AS SELECT * FROM jalnotolog.buffetconfig;
