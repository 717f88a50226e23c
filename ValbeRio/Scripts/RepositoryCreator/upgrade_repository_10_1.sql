-- Brivitro repository upgrade 10.0 -> 10.1, after the Brivitro.Data.Sql.Base upgrade step Upgrade.V10_1: the data_processes and
-- data_flows tables (with IX_data_flows_process_id) and param1..param10 in databases. The Repository Creator runs it
-- after USE [repository], split on GO lines; the first failing batch stops the upgrade.
-- Not here: the step's list of missing constraints and indices and its identity changes (their SQL has no source).
IF NOT EXISTS (SELECT 1 FROM [version] WHERE [version] = 10 AND [update] = 0)
    RAISERROR (N'The repository is older than 10.0: these upgrade scripts start from 10.0.', 16, 1);
GO
IF NOT EXISTS (SELECT 1 FROM [version] WHERE [version] = 10 AND [update] = 1 AND [release] = 0)
    INSERT INTO [version] ([version], [update], [release], [stable]) VALUES (10, 1, 0, 0);
GO
IF OBJECT_ID(N'[dbo].[data_processes]', N'U') IS NULL
CREATE TABLE [dbo].[data_processes] (
    [process_id] int NOT NULL IDENTITY,
    [status] nvarchar(max) NULL,
    [processor_id] int NOT NULL,
    [processor_type] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (GETDATE()),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (GETDATE()),
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_data_processes] PRIMARY KEY ([process_id])
);
GO
IF OBJECT_ID(N'[dbo].[data_flows]', N'U') IS NULL
CREATE TABLE [dbo].[data_flows] (
    [flow_id] int NOT NULL IDENTITY,
    [process_id] int NOT NULL,
    [object_type] nvarchar(max) NULL,
    [object_id] int NOT NULL,
    [direction] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_data_flows] PRIMARY KEY ([flow_id]),
    CONSTRAINT [FK_data_flows_data_processes_process_id] FOREIGN KEY ([process_id]) REFERENCES [dbo].[data_processes] ([process_id]) ON DELETE CASCADE
);
GO
IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE [name] = N'IX_data_flows_process_id' AND [object_id] = OBJECT_ID(N'[dbo].[data_flows]'))
    CREATE NONCLUSTERED INDEX [IX_data_flows_process_id] ON [dbo].[data_flows] ([process_id]);
GO
DECLARE @i int = 1, @sql nvarchar(max);
WHILE @i <= 10
BEGIN
    IF COL_LENGTH(N'dbo.databases', N'param' + CAST(@i AS nvarchar(2))) IS NULL
    BEGIN
        SET @sql = N'ALTER TABLE [dbo].[databases] ADD ' + QUOTENAME(N'param' + CAST(@i AS nvarchar(2))) + N' nvarchar(4000) NULL;';
        EXEC sp_executesql @sql;
    END
    SET @i = @i + 1;
END
GO
UPDATE [version] SET [stable] = 1 WHERE [version] = 10 AND [update] = 1 AND [release] = 0;
GO
