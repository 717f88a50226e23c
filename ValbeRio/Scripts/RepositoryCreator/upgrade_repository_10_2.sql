-- Brivitro repository upgrade 10.1 -> 10.2, after the Brivitro.Data.Sql.Base upgrade step Upgrade.V10_2: the changes_history table
-- (with IX_changes_history_changes_history_id), no unique constraint on glossary term titles any more, and the
-- SAVE_HISTORY_OF_CHANGES configuration row (off until an administrator turns it on). Run split on GO lines.
IF NOT EXISTS (SELECT 1 FROM [version] WHERE [version] = 10 AND [update] = 2 AND [release] = 0)
    INSERT INTO [version] ([version], [update], [release], [stable]) VALUES (10, 2, 0, 0);
GO
IF OBJECT_ID(N'[dbo].[changes_history]', N'U') IS NULL
BEGIN
    CREATE TABLE [dbo].[changes_history] (
        [changes_history_id] int NOT NULL IDENTITY,
        [table] nvarchar(max) NULL,
        [row_id] int NOT NULL,
        [column] nvarchar(max) NULL,
        [value] nvarchar(max) NULL,
        [value_plain] nvarchar(max) NULL,
        [database_id] int NULL,
        [user_id] int NULL,
        [product] nvarchar(max) NULL,
        [client_version] nvarchar(max) NULL,
        [creation_date] datetime2 NOT NULL DEFAULT (GETDATE()),
        [created_by] nvarchar(max) NULL,
        [modified_by] nvarchar(max) NULL,
        CONSTRAINT [PK_changes_history] PRIMARY KEY ([changes_history_id])
    );
    CREATE NONCLUSTERED INDEX [IX_changes_history_changes_history_id] ON [dbo].[changes_history] ([changes_history_id] ASC);
END
GO
IF OBJECT_ID(N'[dbo].[UK_glossary_terms_title]') IS NOT NULL
    ALTER TABLE [dbo].[glossary_terms] DROP CONSTRAINT [UK_glossary_terms_title];
GO
IF NOT EXISTS (SELECT 1 FROM [configuration] WHERE [key] = N'SAVE_HISTORY_OF_CHANGES')
    INSERT INTO [configuration] ([key], [value], [creation_date]) VALUES (N'SAVE_HISTORY_OF_CHANGES', N'DISABLED', GETDATE());
GO
UPDATE [version] SET [stable] = 1 WHERE [version] = 10 AND [update] = 2 AND [release] = 0;
GO
