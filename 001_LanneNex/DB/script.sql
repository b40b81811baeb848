--!! 1.0
CREATE TABLE [OptionsTable] ([opt_id_] INTEGER PRIMARY KEY, [opt_dbversion] NVARCHAR(20) NOT NULL)
GO
CREATE TABLE [InfoTable] ([info_id_] INTEGER PRIMARY KEY, [info_created] DATETIME NOT NULL, [info_timezone] FLOAT NOT NULL, [info_timediff] INT, [info_dbsuffix] SMALLINT NOT NULL)
GO
CREATE TABLE [EventsTable] ([even_id_] INTEGER PRIMARY KEY, [even_created] DATETIME NOT NULL, [even_type] NVARCHAR(100) NOT NULL, [event_details] NVARCHAR(100))
GO
CREATE TABLE [SelectionsTable] ([sel_id_] INTEGER PRIMARY KEY, [sel_sid] INT NOT NULL, [sel_mid] INT NOT NULL, [sel_name] NVARCHAR(100), [sel_silkimage] NVARCHAR(200), [sel_saddleCloth] NVARCHAR(10), [sel_created] DATETIME NOT NULL, [sel_jockeyname] NVARCHAR(100))
GO
CREATE TABLE [StakePlansTable] ([spla_id_] INTEGER PRIMARY KEY, [spla_created] DATETIME NOT NULL, [spla_mid] INT, [spla_name] NVARCHAR(40) NOT NULL, [spla_decimal] FLOAT, [spla_time] DATETIME, [spla_integer] INT, [spla_bool] BIT)
GO
CREATE TABLE [ResponseTimes] ([rspt_id_] INTEGER PRIMARY KEY, [rspt_date] DATETIME NOT NULL, [rspt_minute] INT NOT NULL, [rspt_type] NVARCHAR(100) NOT NULL, [rspt_completed] BIT NOT NULL, [rspt_average_duration] FLOAT, [rspt_incompleted] INT NOT NULL)
GO
CREATE TABLE [PLTable] ([pl_id_] INTEGER PRIMARY KEY, [pl_mid] INT NOT NULL, [pl_pl] FLOAT NOT NULL, [pl_wallet_pl] FLOAT, [pl_created] DATETIME NOT NULL)
GO
INSERT INTO [OptionsTable] ([opt_dbversion]) VALUES ('1.0')
GO
