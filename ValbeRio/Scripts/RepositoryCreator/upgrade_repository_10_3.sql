-- Brivitro repository upgrade 10.2 -> 10.3, after the Brivitro.Data.Sql.Base upgrade step Upgrade.V10_3: the erd_post_its table (with
-- IX_erd_post_its_module_id), the data_columns_flows table (with its four descending indexes and custom fields
-- field1..field100), erd_show_nullable in modules and script in data_processes. Run split on GO lines.
-- Not here: the step's clean-up of incorrect ERD node columns (its SQL has no source).
IF NOT EXISTS (SELECT 1 FROM [version] WHERE [version] = 10 AND [update] = 3 AND [release] = 0)
    INSERT INTO [version] ([version], [update], [release], [stable]) VALUES (10, 3, 0, 0);
GO
IF OBJECT_ID(N'[dbo].[erd_post_its]', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[erd_post_its] (
        [post_it_id] int NOT NULL IDENTITY,
        [module_id] int NOT NULL,
        [pos_x] int NULL,
        [pos_y] int NULL,
        [pos_z] int NULL,
        [color] nvarchar(max) NULL,
        [width] int NULL,
        [height] int NULL,
        [text] nvarchar(max) NULL,
        [text_position] nvarchar(max) NULL,
        [created_by] nvarchar(max) NULL,
        [modified_by] nvarchar(max) NULL,
        CONSTRAINT [PK_erd_post_its] PRIMARY KEY ([post_it_id])
    );
    CREATE NONCLUSTERED INDEX [IX_erd_post_its_module_id] ON [dbo].[erd_post_its] ([module_id]);
END
GO
IF OBJECT_ID(N'[dbo].[data_columns_flows]', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[data_columns_flows] (
        [data_columns_flow_id] int NOT NULL IDENTITY,
        [inflow_id] int NULL,
        [inflow_column_id] int NULL,
        [inflow_column_type] nvarchar(max) NULL,
        [outflow_id] int NULL,
        [outflow_column_id] int NULL,
        [outflow_column_type] nvarchar(max) NULL,
        [transformation] nvarchar(max) NULL,
        [description] nvarchar(max) NULL,
        [source] nvarchar(max) NULL,
        [status] nvarchar(max) NULL,
        [is_direct] bit NOT NULL DEFAULT (0),
        [creation_date] datetime2 NOT NULL DEFAULT (GETDATE()),
        [created_by] nvarchar(max) NULL,
        [last_modification_date] datetime2 NOT NULL DEFAULT (GETDATE()),
        [modified_by] nvarchar(max) NULL,
        CONSTRAINT [PK_data_columns_flows] PRIMARY KEY ([data_columns_flow_id]),
        CONSTRAINT [FK_data_columns_flows_data_flows_inflow_id] FOREIGN KEY ([inflow_id]) REFERENCES [dbo].[data_flows] ([flow_id]),
        CONSTRAINT [FK_data_columns_flows_data_flows_outflow_id] FOREIGN KEY ([outflow_id]) REFERENCES [dbo].[data_flows] ([flow_id])
    );
    CREATE NONCLUSTERED INDEX [IX_data_columns_flows_inflow_id] ON [dbo].[data_columns_flows] ([inflow_id] DESC);
    CREATE NONCLUSTERED INDEX [IX_data_columns_flows_inflow_column_id] ON [dbo].[data_columns_flows] ([inflow_column_id] DESC);
    CREATE NONCLUSTERED INDEX [IX_data_columns_flows_outflow_id] ON [dbo].[data_columns_flows] ([outflow_id] DESC);
    CREATE NONCLUSTERED INDEX [IX_data_columns_flows_outflow_column_id] ON [dbo].[data_columns_flows] ([outflow_column_id] DESC);
END
GO
DECLARE @i int = 1, @sql nvarchar(max);
WHILE @i <= 100
BEGIN
    IF COL_LENGTH(N'dbo.data_columns_flows', N'field' + CAST(@i AS nvarchar(3))) IS NULL
    BEGIN
        SET @sql = N'ALTER TABLE [dbo].[data_columns_flows] ADD ' + QUOTENAME(N'field' + CAST(@i AS nvarchar(3))) + N' nvarchar(max) NULL;';
        EXEC sp_executesql @sql;
    END
    SET @i = @i + 1;
END
GO
IF COL_LENGTH(N'dbo.modules', N'erd_show_nullable') IS NULL
    ALTER TABLE [dbo].[modules] ADD [erd_show_nullable] bit DEFAULT (0) NOT NULL;
GO
IF COL_LENGTH(N'dbo.data_processes', N'script') IS NULL
    ALTER TABLE [dbo].[data_processes] ADD [script] ntext NULL;
GO
UPDATE [version] SET [stable] = 1 WHERE [version] = 10 AND [update] = 3 AND [release] = 0;
GO
