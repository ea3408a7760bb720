-- Schema of Tida.mdb for the Jet stand-in (stubs/OleDb.cs), which keeps it in SQLite.
CREATE TABLE Projects (Id INTEGER PRIMARY KEY AUTOINCREMENT, ProjectNumber varchar(255), ProjectName varchar(255));
CREATE TABLE Tida (Id INTEGER PRIMARY KEY AUTOINCREMENT, DateT DATETIME, TimeT DATETIME, InOut INT, ProjectId INT);
CREATE TABLE Settings (KeyName varchar(255), KeyValue varchar(255));
INSERT INTO Settings VALUES('Version', '2.62');
INSERT INTO Settings VALUES('Worktime', '480');
