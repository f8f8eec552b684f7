-- The patrol database at version 2 (as AttParamDal.UpdateDB leaves it) with the rows a first start
-- needs. Database.targets builds ZKAccess.mdb from it with sqlite3; the Jet OLE DB stand-in reads
-- it: autonumbers are INTEGER PRIMARY KEY AUTOINCREMENT, Yes/No columns are bit (True = -1), dates
-- are datetime holding 'yyyy-MM-dd HH:mm:ss', Memo is text, text compares without case as in Jet,
-- and an index named [x] on table t is [t_x].
BEGIN;

CREATE TABLE AttParam (PARANAME varchar(20) COLLATE NOCASE PRIMARY KEY, PARATYPE varchar(2) COLLATE NOCASE, PARAVALUE varchar(100) COLLATE NOCASE);

CREATE TABLE auth_group (id INTEGER PRIMARY KEY AUTOINCREMENT, name varchar(50) COLLATE NOCASE, Permission varchar(255) COLLATE NOCASE, Remark varchar(255) COLLATE NOCASE);
CREATE TABLE auth_user (id INTEGER PRIMARY KEY AUTOINCREMENT, username varchar(50) COLLATE NOCASE, password varchar(50), Remark varchar(255) COLLATE NOCASE, RoleID int, last_login datetime);
CREATE TABLE action_log (id INTEGER PRIMARY KEY AUTOINCREMENT, action_time datetime, user_id int, content_type_id int, object_id int, object_repr varchar(50) COLLATE NOCASE, action_flag int, change_message varchar(50) COLLATE NOCASE);
CREATE TABLE SystemLog (ID INTEGER PRIMARY KEY AUTOINCREMENT, Operator varchar(20) COLLATE NOCASE, LogTime datetime, MachineAlias varchar(20) COLLATE NOCASE, LogTag smallint, LogDescr varchar(50) COLLATE NOCASE);

CREATE TABLE DEPARTMENTS (DEPTID INTEGER PRIMARY KEY AUTOINCREMENT, DEPTNAME varchar(30) COLLATE NOCASE, SUPDEPTID smallint,
  InheritParentSch smallint, InheritDeptSch smallint, InheritDeptSchClass smallint, AutoSchPlan smallint, InLate smallint, OutEarly smallint,
  InheritDeptRule smallint, MinAutoSchInterval int, RegisterOT smallint, DefaultSchId smallint, ATT smallint, Holiday smallint, OverTime smallint,
  change_operator varchar(50) COLLATE NOCASE, change_time datetime, create_operator varchar(50) COLLATE NOCASE, create_time datetime,
  delete_operator varchar(50) COLLATE NOCASE, delete_time datetime, status int, code varchar(50) COLLATE NOCASE, type varchar(50) COLLATE NOCASE, invalidate datetime);
CREATE TABLE USERINFO (USERID INTEGER PRIMARY KEY AUTOINCREMENT, Badgenumber varchar(24) COLLATE NOCASE, Name varchar(40) COLLATE NOCASE, LastName varchar(40) COLLATE NOCASE,
  CardNo varchar(24) COLLATE NOCASE, privilege int, PASSWORD varchar(20), AccGroup int, TimeZones varchar(50) COLLATE NOCASE, SSN varchar(20) COLLATE NOCASE,
  Gender varchar(2) COLLATE NOCASE, Birthday datetime, Hiredday datetime, DefaultDeptID int, Holiday int, status int, morecard_group_id int, hiretype int, emptype int);
CREATE TABLE TEMPLATE (TEMPLATEID INTEGER PRIMARY KEY AUTOINCREMENT, UserID int, FingerID int, Template3 blob, TEMPLATE4 blob, UseType int, Flag int,
  DivisionFP int, status int, Valid int, bio_type int, SN int,
  change_operator varchar(50) COLLATE NOCASE, change_time datetime, create_operator varchar(50) COLLATE NOCASE, create_time datetime);
CREATE TABLE personnel_issuecard (ID INTEGER PRIMARY KEY AUTOINCREMENT, UserID_id int);
CREATE TABLE acc_map (id INTEGER PRIMARY KEY AUTOINCREMENT, change_operator varchar(50) COLLATE NOCASE, change_time datetime,
  create_operator varchar(50) COLLATE NOCASE, create_time datetime, delete_operator varchar(50) COLLATE NOCASE, delete_time datetime,
  status int DEFAULT 0, map_name varchar(50) COLLATE NOCASE, map_path text COLLATE NOCASE, area_id int, width int, height int);

CREATE TABLE GP_System (VSNeed int, WaitTimes int, AllowError_f int, AllowError_h int);
CREATE TABLE GP_Device (ReaderID int PRIMARY KEY, SerialNumber varchar(50) COLLATE NOCASE, IsOnlyRFMachine int, Routes varchar(255) COLLATE NOCASE,
  DateFmt int, VSMode int, VSSite bit, IdleMinute int);
CREATE TABLE GP_Tag (TagID INTEGER PRIMARY KEY AUTOINCREMENT, TagName varchar(48) COLLATE NOCASE, TagSN varchar(24) COLLATE NOCASE, Style int, Active bit);
CREATE TABLE GP_Event (EventID INTEGER PRIMARY KEY AUTOINCREMENT, EventName varchar(50) COLLATE NOCASE, EventCard varchar(50) COLLATE NOCASE, Remark varchar(255) COLLATE NOCASE);
CREATE TABLE GP_Route (RouteID INTEGER PRIMARY KEY AUTOINCREMENT, RouteName varchar(24) COLLATE NOCASE, Tags text COLLATE NOCASE, Events text COLLATE NOCASE,
  RoundMin int, Intervals text COLLATE NOCASE, Errors text COLLATE NOCASE, BeforeMin int, AfterMin int, Style int, IsBatch bit, IsGroup bit);
CREATE TABLE GP_Personnel (Pin2 int, UserType int);
CREATE TABLE GP_Task (TaskID INTEGER PRIMARY KEY AUTOINCREMENT, RouteID int, StartTime varchar(20), FinishTime varchar(20), OutOfDay bit,
  Weeks varchar(32), Flag int, CreateTime datetime);
CREATE INDEX [GP_Task_RouteID] ON GP_Task(RouteID);
CREATE TABLE GP_Plan (PlanID INTEGER PRIMARY KEY AUTOINCREMENT, PlanDate varchar(20), StartTime varchar(20), FinishTime varchar(20), OutOfDay bit,
  RouteID int, Pin2 int, OverTime bit, ErrorPoint bit, LeakPoint bit, RepPatrol bit, MorePoint bit, Style int);
CREATE INDEX [GP_Plan_Pin2] ON GP_Plan(Pin2);
CREATE TABLE GP_Record (ID INTEGER PRIMARY KEY AUTOINCREMENT, ReaderID int, RouteID int, TagID int, Pin2 int, ReadingTime datetime,
  Events varchar(255) COLLATE NOCASE, Remark text COLLATE NOCASE, VSNeed int, VSReal int, PlanID int, Flag int);
CREATE INDEX [GP_Record_Pin2] ON GP_Record(Pin2);

CREATE TABLE GP_HisPersonnel (ID INTEGER PRIMARY KEY AUTOINCREMENT, Pin2 int, Name varchar(40) COLLATE NOCASE, LastName varchar(40) COLLATE NOCASE,
  UserCard varchar(24) COLLATE NOCASE, StartTime datetime, FinishTime datetime);
CREATE INDEX [GP_HisPersonnel_Pin2] ON GP_HisPersonnel(Pin2);
CREATE TABLE GP_HisTag (ID INTEGER PRIMARY KEY AUTOINCREMENT, TagID int, TagName varchar(48) COLLATE NOCASE, TagSN varchar(24) COLLATE NOCASE, Style int,
  StartTime datetime, FinishTime datetime);
CREATE TABLE GP_HisEvent (ID INTEGER PRIMARY KEY AUTOINCREMENT, EventID int, EventName varchar(50) COLLATE NOCASE, EventCard varchar(50) COLLATE NOCASE,
  StartTime datetime, FinishTime datetime);
CREATE TABLE GP_HisRoute (ID INTEGER PRIMARY KEY AUTOINCREMENT, RouteID int, RouteName varchar(24) COLLATE NOCASE, Tags text COLLATE NOCASE, Events text COLLATE NOCASE,
  RoundMin int, StartTime datetime, FinishTime datetime, Intervals text COLLATE NOCASE, Errors text COLLATE NOCASE, BeforeMin int, AfterMin int, Style int,
  IsBatch bit, IsGroup bit);

CREATE TABLE GP_MapLine (ID INTEGER PRIMARY KEY AUTOINCREMENT, MapID int, TagAID int, TagBID int);
CREATE INDEX [GP_MapLine_MapID] ON GP_MapLine(MapID);
CREATE TABLE GP_MapTag (ID INTEGER PRIMARY KEY AUTOINCREMENT, MapID int, TagID int, PointX int, PointY int);
CREATE INDEX [GP_MapTag_MapID] ON GP_MapTag(MapID);
CREATE INDEX [GP_MapTag_TagID] ON GP_MapTag(TagID);
CREATE TABLE GP_IDENTITY (id int);

INSERT INTO AttParam (PARANAME, PARAVALUE) VALUES ('DBVersionPatrol', '2');
INSERT INTO auth_group (name, Permission, Remark) VALUES ('administrator', '333333333333333333333333333333333333333333333333333333333', '超级管理员');
INSERT INTO auth_user (username, password, RoleID) VALUES ('admin', 'admin', 1);
INSERT INTO DEPARTMENTS (DEPTNAME, SUPDEPTID) VALUES ('总公司', 0);
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 999) INSERT INTO GP_IDENTITY (id) SELECT i FROM n;

COMMIT;
