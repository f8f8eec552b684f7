-- The patrol database for SQL Server at version 2 (as AttParamDal.UpdateDB leaves it), with the same
-- tables, columns and first rows as OBMEVAN.Patrol/ZKAccess.sql. Run it in an empty database, e.g.
-- sqlcmd -S <server> -d <database> -f 65001 -i ZKAccess.SqlServer.sql
SET NOCOUNT ON;

CREATE TABLE AttParam (PARANAME nvarchar(20) PRIMARY KEY, PARATYPE nvarchar(2), PARAVALUE nvarchar(100));

CREATE TABLE auth_group (id int IDENTITY(1,1) PRIMARY KEY, name nvarchar(50), Permission nvarchar(255), Remark nvarchar(255));
CREATE TABLE auth_user (id int IDENTITY(1,1) PRIMARY KEY, username nvarchar(50), [password] nvarchar(50), Remark nvarchar(255), RoleID int, last_login datetime);
CREATE TABLE action_log (id int IDENTITY(1,1) PRIMARY KEY, action_time datetime, user_id int, content_type_id int, object_id int, object_repr nvarchar(50),
  action_flag int, change_message nvarchar(50));
CREATE TABLE SystemLog (ID int IDENTITY(1,1) PRIMARY KEY, Operator nvarchar(20), LogTime datetime, MachineAlias nvarchar(20), LogTag smallint, LogDescr nvarchar(50));

CREATE TABLE DEPARTMENTS (DEPTID int IDENTITY(1,1) PRIMARY KEY, DEPTNAME nvarchar(30), SUPDEPTID smallint,
  InheritParentSch smallint, InheritDeptSch smallint, InheritDeptSchClass smallint, AutoSchPlan smallint, InLate smallint, OutEarly smallint,
  InheritDeptRule smallint, MinAutoSchInterval int, RegisterOT smallint, DefaultSchId smallint, ATT smallint, Holiday smallint, OverTime smallint,
  change_operator nvarchar(50), change_time datetime, create_operator nvarchar(50), create_time datetime,
  delete_operator nvarchar(50), delete_time datetime, status int, code nvarchar(50), type nvarchar(50), invalidate datetime);
CREATE TABLE USERINFO (USERID int IDENTITY(1,1) PRIMARY KEY, Badgenumber nvarchar(24), Name nvarchar(40), LastName nvarchar(40),
  CardNo nvarchar(24), privilege int, PASSWORD nvarchar(20), AccGroup int, TimeZones nvarchar(50), SSN nvarchar(20),
  Gender nvarchar(2), Birthday datetime, Hiredday datetime, DefaultDeptID int, Holiday int, status int, morecard_group_id int, hiretype int, emptype int);
CREATE TABLE TEMPLATE (TEMPLATEID int IDENTITY(1,1) PRIMARY KEY, UserID int, FingerID int, Template3 varbinary(max), TEMPLATE4 varbinary(max), UseType int, Flag int,
  DivisionFP int, status int, Valid int, bio_type int, SN int,
  change_operator nvarchar(50), change_time datetime, create_operator nvarchar(50), create_time datetime);
CREATE TABLE personnel_issuecard (ID int IDENTITY(1,1) PRIMARY KEY, UserID_id int);
CREATE TABLE acc_map (id int IDENTITY(1,1) PRIMARY KEY, change_operator nvarchar(50), change_time datetime,
  create_operator nvarchar(50), create_time datetime, delete_operator nvarchar(50), delete_time datetime,
  status int NOT NULL DEFAULT 0, map_name nvarchar(50), map_path nvarchar(max), area_id int, width int DEFAULT 0, height int DEFAULT 0);

CREATE TABLE GP_System (VSNeed int, WaitTimes int, AllowError_f int, AllowError_h int);
CREATE TABLE GP_Device (ReaderID int PRIMARY KEY, SerialNumber nvarchar(50), IsOnlyRFMachine int, Routes nvarchar(255),
  DateFmt int, VSMode int, VSSite bit, IdleMinute int);
CREATE TABLE GP_Tag (TagID int IDENTITY(1,1) PRIMARY KEY, TagName nvarchar(48), TagSN nvarchar(24), Style int, Active bit);
CREATE TABLE GP_Event (EventID int IDENTITY(1,1) PRIMARY KEY, EventName nvarchar(50), EventCard nvarchar(50), Remark nvarchar(255));
CREATE TABLE GP_Route (RouteID int IDENTITY(1,1) PRIMARY KEY, RouteName nvarchar(24), Tags varchar(8000), Events varchar(1024),
  RoundMin int, Intervals varchar(8000), Errors varchar(8000), BeforeMin int, AfterMin int, Style int, IsBatch bit, IsGroup bit);
CREATE TABLE GP_Personnel (Pin2 int, UserType int);
CREATE TABLE GP_Task (TaskID int IDENTITY(1,1) PRIMARY KEY, RouteID int, StartTime nvarchar(20), FinishTime nvarchar(20), OutOfDay bit NOT NULL,
  Weeks varchar(50), Flag int, CreateTime datetime);
CREATE INDEX RouteID ON GP_Task(RouteID);
CREATE TABLE GP_Plan (PlanID int IDENTITY(1,1) PRIMARY KEY, PlanDate nvarchar(20), StartTime nvarchar(20), FinishTime nvarchar(20), OutOfDay bit,
  RouteID int, Pin2 int, OverTime bit, ErrorPoint bit, LeakPoint bit, RepPatrol bit, MorePoint bit, Style int);
CREATE INDEX Pin2 ON GP_Plan(Pin2);
CREATE TABLE GP_Record (ID int IDENTITY(1,1) PRIMARY KEY, ReaderID int, RouteID int, TagID int, Pin2 int, ReadingTime datetime,
  Events nvarchar(255), Remark nvarchar(1024), VSNeed int, VSReal int, PlanID int, Flag int);
CREATE INDEX Pin2 ON GP_Record(Pin2);

CREATE TABLE GP_HisPersonnel (ID int IDENTITY(1,1) PRIMARY KEY, Pin2 int, Name nvarchar(40), LastName nvarchar(40),
  UserCard nvarchar(24), StartTime datetime, FinishTime datetime);
CREATE INDEX UserID ON GP_HisPersonnel(Pin2);
CREATE TABLE GP_HisTag (ID int IDENTITY(1,1) PRIMARY KEY, TagID int, TagName nvarchar(48), TagSN nvarchar(24), Style int,
  StartTime datetime, FinishTime datetime);
CREATE TABLE GP_HisEvent (ID int IDENTITY(1,1) PRIMARY KEY, EventID int, EventName nvarchar(50), EventCard nvarchar(50),
  StartTime datetime, FinishTime datetime);
CREATE TABLE GP_HisRoute (ID int IDENTITY(1,1) PRIMARY KEY, RouteID int, RouteName nvarchar(24), Tags varchar(8000), Events varchar(1024),
  RoundMin int, StartTime datetime, FinishTime datetime, Intervals varchar(8000), Errors varchar(8000), BeforeMin int, AfterMin int, Style int,
  IsBatch bit, IsGroup bit);

CREATE TABLE GP_MapLine (ID int IDENTITY(1,1) PRIMARY KEY, MapID int, TagAID int, TagBID int);
CREATE INDEX MapID ON GP_MapLine(MapID);
CREATE TABLE GP_MapTag (ID int IDENTITY(1,1) PRIMARY KEY, MapID int, TagID int, PointX int, PointY int);
CREATE INDEX MapID ON GP_MapTag(MapID);
CREATE INDEX TagID ON GP_MapTag(TagID);
CREATE TABLE GP_IDENTITY (id int NOT NULL);

INSERT INTO AttParam (PARANAME, PARAVALUE) VALUES ('DBVersionPatrol', '2');
INSERT INTO auth_group (name, Permission, Remark) VALUES ('administrator', '333333333333333333333333333333333333333333333333333333333', N'超级管理员');
INSERT INTO auth_user (username, [password], RoleID) VALUES ('admin', 'admin', 1);
INSERT INTO DEPARTMENTS (DEPTNAME, SUPDEPTID) VALUES (N'总公司', 0);
DECLARE @i int = 0;
WHILE @i < 1000
BEGIN
  INSERT INTO GP_IDENTITY (id) VALUES (@i);
  SET @i = @i + 1;
END
