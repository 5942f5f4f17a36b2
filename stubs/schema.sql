-- Stand-in for the SQL Server database: the tables of JALNORELContext in SQLite.
CREATE TABLE Content (Id uniqueidentifier PRIMARY KEY, TaskId uniqueidentifier, IsLive bit NOT NULL, LiveBundleGuid uniqueidentifier);
CREATE TABLE Module (Id uniqueidentifier PRIMARY KEY, ParentModuleId uniqueidentifier, Name nvarchar, [Order] int NOT NULL, Icon nvarchar, Link nvarchar);
CREATE TABLE Role (ContentId uniqueidentifier PRIMARY KEY, Title nvarchar, Slug nvarchar);
CREATE TABLE RoleModule (Id uniqueidentifier PRIMARY KEY, ModuleId uniqueidentifier NOT NULL, RoleId uniqueidentifier NOT NULL);
CREATE TABLE [User] (ContentId uniqueidentifier PRIMARY KEY);
CREATE TABLE UserRole (ContentId uniqueidentifier PRIMARY KEY, RoleId uniqueidentifier NOT NULL, UserId uniqueidentifier NOT NULL, CreateDate datetime NOT NULL);
CREATE TABLE Templates (TemplateID INTEGER PRIMARY KEY, TemplateName nvarchar);
CREATE TABLE TemplateArea (AreaId INTEGER PRIMARY KEY, TemplateId int NOT NULL, AreaName nvarchar);
CREATE TABLE TemplateDatas (DataId INTEGER PRIMARY KEY, DataName nvarchar, DataSourceId int NOT NULL, TemplateId int NOT NULL);
CREATE TABLE TemplateDatasValue (ValueId INTEGER PRIMARY KEY, DataId int NOT NULL, [Key] nvarchar, Value nvarchar);
CREATE TABLE DataSource (Id INTEGER PRIMARY KEY, Title nvarchar, Query nvarchar);
