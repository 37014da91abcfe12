-- Pre-TELLERA upgrade, run before ScriptDatabaseUpgrade.sql on a database older than 2.13.
-- {0} is the database's name ({1}, the user running the upgrade, is not needed here).
-- The schema in database/ZALVERO.sql is the only version known: a database made from it has all
-- its tables and only lacks the version row, which this gives the first TELLERA version, 2.13.
USE [{0}]
GO
IF NOT EXISTS (SELECT * FROM dbo.databaseProperties) INSERT INTO dbo.databaseProperties (databaseMajorVersion, databaseMinorVersion, OEMType, OEMMajorVersion, OEMMinorVersion) VALUES (2, 13, 0, 0, 0)
GO
