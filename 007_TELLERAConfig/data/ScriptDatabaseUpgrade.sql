-- Database upgrade. {0} is the database's name; batches end at GO lines.
-- The schema in database/ZALVERO.sql is the only version known (2.21): a database made from it has
-- all its tables, so this only brings its version row to 2.21. The program's own steps (user-group
-- grids, sensor models, install version) run after it.
USE [{0}]
GO
IF NOT EXISTS (SELECT * FROM dbo.databaseProperties) INSERT INTO dbo.databaseProperties (databaseMajorVersion, databaseMinorVersion, OEMType, OEMMajorVersion, OEMMinorVersion) VALUES (2, 21, 0, 0, 0) ELSE UPDATE dbo.databaseProperties SET databaseMajorVersion = 2, databaseMinorVersion = 21
GO
