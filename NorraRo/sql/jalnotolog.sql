-- NorraRo log database (CNN.LogDBname = jalnotolog): the program's log and the workstation rows
-- (buffetconfig). No workstation/licence row ships: GlobalFunctions.SetClientStatus refuses to
-- start without one. frmConfigTrans creates its own copies of the Config.db tables here.

CREATE TABLE IF NOT EXISTS buffetconfig (
  id int(10) NOT NULL AUTO_INCREMENT,
  name varchar(50) NOT NULL DEFAULT '',
  configkey varchar(100) NOT NULL DEFAULT '',
  configvalue varchar(255) NOT NULL DEFAULT '',
  configgroup varchar(100) NOT NULL DEFAULT '',
  description varchar(255) NOT NULL DEFAULT '',
  custom1 varchar(255) NOT NULL DEFAULT '',
  custom2 varchar(255) NOT NULL DEFAULT '',
  custom3 varchar(255) NOT NULL DEFAULT '',
  beforetype varchar(255) NOT NULL DEFAULT '',
  changedate datetime DEFAULT NULL,
  tag1 int(10) NOT NULL DEFAULT 0,
  PRIMARY KEY (id),
  KEY name (name)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;

CREATE TABLE IF NOT EXISTS jalnotolog (
  id int(10) NOT NULL AUTO_INCREMENT,
  TimStamp timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Level varchar(20) NOT NULL DEFAULT '',
  Message text,
  PRIMARY KEY (id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8;
