-- HostEntriesDb: the SQL Server database that SmartX rebuilds its cache file from
-- (Utility.GetData and Utility.CreateCSVFile in src/Utility.cs).
CREATE DATABASE HostEntriesDb;
GO
USE HostEntriesDb;
GO

-- One row per hosts line: EnvID is the environment the line belongs to, IP and Site make the line.
CREATE TABLE dbo.HostEntries
(
    EnvID int NOT NULL,
    IP varchar(45) NOT NULL,
    Site varchar(255) NOT NULL
);
GO

-- @User is the Windows user and @Tool the ClickOnce version of the SmartX that asks.
CREATE PROCEDURE dbo.GetHostEntries_1
    @User varchar(256),
    @Tool varchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT EnvID, IP, Site FROM dbo.HostEntries;
END
GO
