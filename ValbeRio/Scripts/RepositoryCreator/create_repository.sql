-- Brivitro repository: generated from the EF Core model (Brivitro.Repository.EntityFrameworkModel) by
-- ValbeRio/Brivitro.RepositoryCreator.Scripts; do not edit by hand.
CREATE TABLE [dbo].[badges] (
    [badge_id] int NOT NULL IDENTITY,
    [color] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [icon_type] nvarchar(max) NULL,
    [is_displayed_on_menu] bit NOT NULL,
    [description] nvarchar(max) NULL,
    [sort] int NULL,
    [is_displayed_on_link] bit NOT NULL,
    [is_system] bit NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_badges] PRIMARY KEY ([badge_id])
);
GO


CREATE TABLE [dbo].[bookmarks] (
    [bookmark_id] int NOT NULL IDENTITY,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [object_id] int NOT NULL,
    [object_type] nvarchar(max) NULL,
    [user_id] int NOT NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_bookmarks] PRIMARY KEY ([bookmark_id])
);
GO


CREATE TABLE [dbo].[cache_area_ancestors] (
    [ancestor_id] int NOT NULL,
    [area_id] int NOT NULL
);
GO


CREATE TABLE [dbo].[cache_data_flows] (
    [inflow_object_database_id] int NULL,
    [outflow_object_database_id] int NULL,
    [processor_database_id] int NOT NULL,
    [processor_id] int NOT NULL,
    [processor_type] nvarchar(max) NULL,
    [inflow_object_id] int NULL,
    [inflow_object_type] nvarchar(max) NULL,
    [outflow_object_id] int NULL,
    [outflow_object_type] nvarchar(max) NULL,
    [outflow_id] int NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [is_processor_flow] bit NOT NULL
);
GO


CREATE TABLE [dbo].[cache_permissions_areas_full] (
    [object_id] int NOT NULL,
    [documentation_view] int NULL,
    [user_id] int NOT NULL,
    [web_access] int NULL,
    [documentation_edit] int NULL,
    [community_view] int NULL,
    [community_edit] int NULL,
    [source_connection_view] int NULL,
    [profiling_view_distribution] int NULL,
    [profiling_view_data] int NULL,
    [scripts_view] int NULL,
    [schema_changes_view] int NULL,
    [ai_description_generate] int NULL,
    [admin] int NULL,
    [history_view] int NULL,
    [badge] int NULL,
    [manage_external_queries] int NULL,
    [actions] nvarchar(max) NULL
);
GO


CREATE TABLE [dbo].[cache_permissions_databases] (
    [object_id] int NOT NULL,
    [user_id] int NOT NULL
);
GO


CREATE TABLE [dbo].[cache_permissions_databases_full] (
    [object_id] int NOT NULL,
    [documentation_view] int NULL,
    [user_id] int NOT NULL,
    [web_access] int NULL,
    [documentation_edit] int NULL,
    [community_view] int NULL,
    [community_edit] int NULL,
    [source_connection_view] int NULL,
    [profiling_view_distribution] int NULL,
    [profiling_view_data] int NULL,
    [scripts_view] int NULL,
    [schema_changes_view] int NULL,
    [ai_description_generate] int NULL,
    [admin] int NULL,
    [history_view] int NULL,
    [badge] int NULL,
    [manage_external_queries] int NULL,
    [actions] nvarchar(max) NULL
);
GO


CREATE TABLE [dbo].[cache_permissions_domains_full] (
    [object_id] int NOT NULL,
    [documentation_view] int NULL,
    [user_id] int NOT NULL,
    [web_access] int NULL,
    [documentation_edit] int NULL,
    [community_view] int NULL,
    [community_edit] int NULL,
    [source_connection_view] int NULL,
    [profiling_view_distribution] int NULL,
    [profiling_view_data] int NULL,
    [scripts_view] int NULL,
    [schema_changes_view] int NULL,
    [ai_description_generate] int NULL,
    [admin] int NULL,
    [history_view] int NULL,
    [badge] int NULL,
    [manage_external_queries] int NULL,
    [actions] nvarchar(max) NULL
);
GO


CREATE TABLE [dbo].[cache_permissions_repository] (
    [user_id] int NOT NULL
);
GO


CREATE TABLE [dbo].[cache_permissions_repository_full] (
    [object_id] int NOT NULL,
    [documentation_view] int NULL,
    [user_id] int NOT NULL,
    [web_access] int NULL,
    [documentation_edit] int NULL,
    [community_view] int NULL,
    [community_edit] int NULL,
    [source_connection_view] int NULL,
    [profiling_view_distribution] int NULL,
    [profiling_view_data] int NULL,
    [scripts_view] int NULL,
    [schema_changes_view] int NULL,
    [ai_description_generate] int NULL,
    [admin] int NULL,
    [history_view] int NULL,
    [badge] int NULL,
    [manage_external_queries] int NULL,
    [actions] nvarchar(max) NULL
);
GO


CREATE TABLE [dbo].[changes_history] (
    [changes_history_id] int NOT NULL IDENTITY,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [column] nvarchar(max) NULL,
    [value_plain] nvarchar(max) NULL,
    [value] nvarchar(max) NULL,
    [product] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [table] nvarchar(max) NULL,
    [row_id] int NOT NULL,
    [database_id] int NULL,
    [user_id] int NULL,
    [client_version] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_changes_history] PRIMARY KEY ([changes_history_id])
);
GO


CREATE TABLE [dbo].[classificator_values] (
    [custom_field_id] int NOT NULL,
    [value] nvarchar(max) NULL
);
GO


CREATE TABLE [dbo].[classificators] (
    [classificator_id] int NOT NULL IDENTITY,
    [title] nvarchar(max) NULL,
    [custom_field1_id] int NULL,
    [custom_field2_id] int NULL,
    [custom_field3_id] int NULL,
    [custom_field4_id] int NULL,
    [custom_field5_id] int NULL,
    [description] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [custom_field1_name] nvarchar(max) NULL,
    [custom_field1_definition] nvarchar(max) NULL,
    [custom_field1_class_id] int NOT NULL,
    [custom_field2_name] nvarchar(max) NULL,
    [custom_field2_definition] nvarchar(max) NULL,
    [custom_field2_class_id] int NOT NULL,
    [custom_field3_name] nvarchar(max) NULL,
    [custom_field3_definition] nvarchar(max) NULL,
    [custom_field3_class_id] int NOT NULL,
    [custom_field4_name] nvarchar(max) NULL,
    [custom_field4_definition] nvarchar(max) NULL,
    [custom_field4_class_id] int NOT NULL,
    [custom_field5_name] nvarchar(max) NULL,
    [custom_field5_definition] nvarchar(max) NULL,
    [custom_field5_class_id] int NOT NULL,
    [display_name] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [custom_field1_profiling_disabled] nvarchar(max) NULL,
    [custom_field1_profiling_values_disabled] nvarchar(max) NULL,
    [custom_field2_profiling_disabled] nvarchar(max) NULL,
    [custom_field2_profiling_values_disabled] nvarchar(max) NULL,
    [custom_field3_profiling_disabled] nvarchar(max) NULL,
    [custom_field3_profiling_values_disabled] nvarchar(max) NULL,
    [custom_field4_profiling_disabled] nvarchar(max) NULL,
    [custom_field4_profiling_values_disabled] nvarchar(max) NULL,
    [custom_field5_profiling_disabled] nvarchar(max) NULL,
    [custom_field5_profiling_values_disabled] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_classificators] PRIMARY KEY ([classificator_id])
);
GO


CREATE TABLE [dbo].[columns_changes] (
    [id] int NOT NULL IDENTITY,
    [column_id] int NOT NULL,
    [report_id] int NULL,
    [table_id] int NULL,
    [update_id] int NOT NULL,
    [column_name] nvarchar(max) NULL,
    [operation] nvarchar(max) NULL,
    [item_type] nvarchar(max) NULL,
    [database_id] int NULL,
    [description] nvarchar(max) NULL,
    [path] nvarchar(max) NULL,
    [before_column_name] nvarchar(max) NULL,
    [before_computed_formula] nvarchar(max) NULL,
    [computed_formula] nvarchar(max) NULL,
    [before_data_length] nvarchar(max) NULL,
    [data_length] nvarchar(max) NULL,
    [before_datatype] nvarchar(max) NULL,
    [datatype] nvarchar(max) NULL,
    [default_value] nvarchar(max) NULL,
    [before_default_value] nvarchar(max) NULL,
    [before_is_computed] nvarchar(max) NULL,
    [is_computed] bit NOT NULL,
    [before_is_identity] nvarchar(max) NULL,
    [is_identity] bit NOT NULL,
    [before_item_type] nvarchar(max) NULL,
    [level] int NOT NULL,
    [before_level] int NULL,
    [before_nullable] nvarchar(max) NULL,
    [nullable] nvarchar(max) NULL,
    [before_ordinal_position] int NULL,
    [ordinal_position] int NOT NULL,
    [before_parent_id] int NULL,
    [parent_id] int NULL,
    [before_path] nvarchar(max) NULL,
    [description_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_columns_changes] PRIMARY KEY ([id])
);
GO


CREATE TABLE [dbo].[columns_profiling_history] (
    [history_id] int NOT NULL IDENTITY,
    [values_distinct_row_count] int NOT NULL,
    [values_nondistinct_row_count] int NOT NULL,
    [values_empty_row_count] int NOT NULL,
    [values_null_row_count] int NOT NULL,
    [profiling_date] datetime2 NOT NULL,
    [values_unique_values] bigint NULL,
    [row_count] int NOT NULL,
    [column_id] int NOT NULL,
    [profiling_data_type] nvarchar(max) NULL,
    [value_max_string] nvarchar(max) NULL,
    [value_min_string] nvarchar(max) NULL,
    [value_max_date] datetime2 NOT NULL,
    [value_min_date] datetime2 NOT NULL,
    [value_max] float NULL,
    [value_min] float NULL,
    [value_avg] float NULL,
    [value_stddev] float NULL,
    [value_var] float NULL,
    [string_length_max] nvarchar(max) NULL,
    [string_length_min] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_columns_profiling_history] PRIMARY KEY ([history_id])
);
GO


CREATE TABLE [dbo].[configuration] (
    [configuration_id] int NOT NULL IDENTITY,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [key] nvarchar(max) NULL,
    [value] nvarchar(max) NULL,
    [is_default] bit NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_configuration] PRIMARY KEY ([configuration_id])
);
GO


CREATE TABLE [dbo].[configuration_ai_engines] (
    [configuration_ai_engine_id] int NOT NULL IDENTITY,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [name] nvarchar(max) NULL,
    [engine_type] nvarchar(max) NULL,
    [platform] nvarchar(max) NULL,
    [max_tokens] int NOT NULL,
    [temperature] float NOT NULL,
    [frequency_penalty] float NOT NULL,
    [presence_penalty] float NOT NULL,
    [authentication_token] nvarchar(max) NULL,
    [endpoint] nvarchar(max) NULL,
    [additional_context] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_configuration_ai_engines] PRIMARY KEY ([configuration_ai_engine_id])
);
GO


CREATE TABLE [dbo].[custom_field_classes] (
    [custom_field_class_id] int NOT NULL IDENTITY,
    [code] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_custom_field_classes] PRIMARY KEY ([custom_field_class_id])
);
GO


CREATE TABLE [dbo].[dashboards] (
    [dashboard_id] int NOT NULL IDENTITY,
    [title] nvarchar(max) NULL,
    [guid] uniqueidentifier NOT NULL,
    [is_system] bit NOT NULL,
    [role_action] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards] PRIMARY KEY ([dashboard_id])
);
GO


CREATE TABLE [dbo].[dashboards_datasets] (
    [dashboard_dataset_id] int NOT NULL IDENTITY,
    [name] nvarchar(max) NULL,
    [refreshed_at] datetime2 NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_datasets] PRIMARY KEY ([dashboard_dataset_id])
);
GO


CREATE TABLE [dbo].[data_processes] (
    [process_id] int NOT NULL IDENTITY,
    [status] nvarchar(max) NULL,
    [processor_id] int NOT NULL,
    [processor_type] nvarchar(max) NULL,
    [script] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    CONSTRAINT [PK_data_processes] PRIMARY KEY ([process_id])
);
GO


CREATE TABLE [dbo].[database_update_log] (
    [id] uniqueidentifier NOT NULL,
    [error_message] nvarchar(max) NULL,
    [stable] bit NULL
);
GO


CREATE TABLE [dbo].[databases] (
    [database_id] int NOT NULL IDENTITY,
    [parse_sql] bit NOT NULL,
    [class] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [type] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [show_schema] bit NOT NULL,
    [different_schema] bit NULL,
    [dbms_version] nvarchar(max) NULL,
    [host] nvarchar(max) NULL,
    [port] int NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [show_schema_override] bit NULL,
    [multiple_schemas] bit NULL,
    [modified_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [service_name] nvarchar(max) NULL,
    [network_alias] nvarchar(max) NULL,
    [windows_authentication] bit NULL,
    [connection_type] nvarchar(max) NULL,
    [user] nvarchar(max) NULL,
    [password] nvarchar(max) NULL,
    [filter] nvarchar(max) NULL,
    [ssl_key_path] nvarchar(max) NULL,
    [ssl_cert_path] nvarchar(max) NULL,
    [ssl_ca_path] nvarchar(max) NULL,
    [ssl_cipher] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_databases] PRIMARY KEY ([database_id])
);
GO


CREATE TABLE [dbo].[documentation_custom_fields] (
    [custom_field_id] int NOT NULL IDENTITY,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_documentation_custom_fields] PRIMARY KEY ([custom_field_id])
);
GO


CREATE TABLE [dbo].[domains] (
    [domain_id] int NOT NULL IDENTITY,
    [type] nvarchar(max) NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    [workflow_status_id] int NOT NULL,
    CONSTRAINT [PK_domains] PRIMARY KEY ([domain_id])
);
GO


CREATE TABLE [dbo].[dq_failed_rows] (
    [rule_instance_id] int NOT NULL,
    [row_id] nvarchar(450) NOT NULL,
    [last_seen] datetime2 NOT NULL,
    [row_values] nvarchar(max) NULL,
    [first_seen] datetime2 NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dq_failed_rows] PRIMARY KEY ([rule_instance_id], [row_id])
);
GO


CREATE TABLE [dbo].[dq_rule_definitions] (
    [rule_id] int NOT NULL IDENTITY,
    [like_pattern] nvarchar(max) NULL,
    [clr_function_name] nvarchar(max) NULL,
    [data_types] nvarchar(max) NULL,
    [is_built_in] bit NOT NULL,
    [null_can_be_error] bit NOT NULL,
    [type] nvarchar(max) NULL,
    [library] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [dimension] nvarchar(max) NULL,
    [object_type] nvarchar(max) NULL,
    [is_external] bit NOT NULL,
    [saving_failed_rows_enabled] bit NOT NULL,
    [description] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [tested_rows_count_definition] nvarchar(max) NULL,
    [parameters] nvarchar(max) NULL,
    [restrictions] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dq_rule_definitions] PRIMARY KEY ([rule_id])
);
GO


CREATE TABLE [dbo].[dq_rule_instance_history] (
    [rule_instance_id] int NOT NULL,
    [modified_date] datetime2 NOT NULL,
    [rule_parameters] nvarchar(max) NULL,
    [rule_filter_sql] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [severity] int NOT NULL,
    [null_is_error] bit NOT NULL,
    [save_failed_rows] bit NOT NULL,
    [failed_rows_columns_id] nvarchar(max) NULL,
    [failed_rows_columns_sorting] nvarchar(max) NULL,
    [failed_rows_columns_additional] nvarchar(max) NULL,
    [modified_by] int NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dq_rule_instance_history] PRIMARY KEY ([rule_instance_id], [modified_date])
);
GO


CREATE TABLE [dbo].[dwh_dates] (
    [date_id] int NOT NULL IDENTITY,
    [month_label] nvarchar(max) NULL,
    [date] datetime2 NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dwh_dates] PRIMARY KEY ([date_id])
);
GO


CREATE TABLE [dbo].[explorer_keywords] (

);
GO


CREATE TABLE [dbo].[explorer_names] (

);
GO


CREATE TABLE [dbo].[glossary_term_relationship_types] (
    [type_id] int NOT NULL IDENTITY,
    [is_symmetrical] bit NOT NULL,
    [title_reverse] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [sort_reverse] int NOT NULL,
    [sort] int NOT NULL,
    [code] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_glossary_term_relationship_types] PRIMARY KEY ([type_id])
);
GO


CREATE TABLE [dbo].[glossary_term_types] (
    [term_type_id] int NOT NULL IDENTITY,
    [code] nvarchar(max) NULL,
    [list_name] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [icon_id] int NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [sort] int NOT NULL,
    CONSTRAINT [PK_glossary_term_types] PRIMARY KEY ([term_type_id])
);
GO


CREATE TABLE [dbo].[hash] (
    [hash_id] int NOT NULL IDENTITY,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_hash] PRIMARY KEY ([hash_id])
);
GO


CREATE TABLE [dbo].[licenses] (
    [license_id] int NOT NULL IDENTITY,
    [login] nvarchar(max) NULL,
    [deleted] bit NOT NULL DEFAULT CAST(0 AS bit),
    [email] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [external_id] nvarchar(max) NULL,
    [avatar] nvarchar(max) NULL,
    [guid] uniqueidentifier NOT NULL DEFAULT (NEWID()),
    [is_offline] bit NOT NULL,
    [key] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_licenses] PRIMARY KEY ([license_id])
);
GO


CREATE TABLE [dbo].[login_access_codes] (
    [login_access_code_id] int NOT NULL IDENTITY,
    [expires_at] datetime2 NOT NULL,
    [email] nvarchar(max) NULL,
    [code] nvarchar(max) NULL,
    [used_at] datetime2 NULL,
    CONSTRAINT [PK_login_access_codes] PRIMARY KEY ([login_access_code_id])
);
GO


CREATE TABLE [dbo].[notification_texts] (
    [notification_text_id] int NOT NULL IDENTITY,
    [notification_group] nvarchar(max) NULL,
    [notification_text_name] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_notification_texts] PRIMARY KEY ([notification_text_id])
);
GO


CREATE TABLE [dbo].[object_keywords] (
    [object_id] int NOT NULL,
    [object_type] nvarchar(450) NOT NULL,
    [database_id] int NOT NULL,
    [keyword] nvarchar(max) NULL,
    [type] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_object_keywords] PRIMARY KEY ([object_type], [object_id], [database_id])
);
GO


CREATE TABLE [dbo].[open_lineage_events] (
    [event_id] int NOT NULL IDENTITY,
    [run_id] nvarchar(max) NULL,
    [event_type] nvarchar(max) NULL,
    [event_time] datetime2 NOT NULL,
    [job_namespace] nvarchar(max) NULL,
    [job_name] nvarchar(max) NULL,
    [event_data] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_open_lineage_events] PRIMARY KEY ([event_id])
);
GO


CREATE TABLE [dbo].[parameters_changes] (
    [id] int NOT NULL IDENTITY,
    [procedure_id] int NULL,
    [report_id] int NULL,
    [parameter_id] int NOT NULL,
    [update_id] int NOT NULL,
    [operation] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [name] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [before_data_length] nvarchar(max) NULL,
    [data_length] nvarchar(max) NULL,
    [datatype] nvarchar(max) NULL,
    [before_datatype] nvarchar(max) NULL,
    [before_ordinal_position] int NULL,
    [ordinal_position] int NOT NULL,
    [before_parameter_mode] nvarchar(max) NULL,
    [parameter_mode] nvarchar(max) NULL,
    [description_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_parameters_changes] PRIMARY KEY ([id])
);
GO


CREATE TABLE [dbo].[populated_calculated_columns] (
    [column_id] int NOT NULL IDENTITY,
    [connection_type] nvarchar(max) NULL,
    [value] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_populated_calculated_columns] PRIMARY KEY ([column_id])
);
GO


CREATE TABLE [dbo].[procedures_changes] (
    [id] int NOT NULL IDENTITY,
    [procedure_id] int NOT NULL,
    [update_id] int NULL,
    [object_type] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [operation] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [schema] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [before_definition] nvarchar(max) NULL,
    [function_type] nvarchar(max) NULL,
    [before_function_type] nvarchar(max) NULL,
    [before_object_type] nvarchar(max) NULL,
    [before_subtype] nvarchar(max) NULL,
    [description_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_procedures_changes] PRIMARY KEY ([id])
);
GO


CREATE TABLE [dbo].[reports_changes] (
    [id] int NOT NULL IDENTITY,
    [report_id] int NOT NULL,
    [update_id] int NULL,
    [object_type] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [schema] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [operation] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [before_schema] nvarchar(max) NULL,
    [before_name] nvarchar(max) NULL,
    [before_object_type] nvarchar(max) NULL,
    [before_subtype] nvarchar(max) NULL,
    [before_definition] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [before_external_id] nvarchar(max) NULL,
    [external_id] nvarchar(max) NULL,
    [before_folder_external_id] nvarchar(max) NULL,
    [folder_external_id] nvarchar(max) NULL,
    [before_url] nvarchar(max) NULL,
    [url] nvarchar(max) NULL,
    [before_embed_url] nvarchar(max) NULL,
    [embed_url] nvarchar(max) NULL,
    [description_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_reports_changes] PRIMARY KEY ([id])
);
GO


CREATE TABLE [dbo].[reports_usage_metrics] (
    [report_id] int NOT NULL
);
GO


CREATE TABLE [dbo].[roles] (
    [role_id] int NOT NULL IDENTITY,
    [description] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [default] bit NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_roles] PRIMARY KEY ([role_id])
);
GO


CREATE TABLE [dbo].[schema_updates] (
    [update_id] int NOT NULL IDENTITY,
    [description] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [description_by] nvarchar(max) NULL,
    [datetime] datetime2 NULL,
    [description_date] datetime2 NOT NULL,
    [repository_login] nvarchar(max) NULL,
    [connection_database_name] nvarchar(max) NULL,
    [connection_host] nvarchar(max) NULL,
    [connection_user] nvarchar(max) NULL,
    [connection_dbms_version] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_schema_updates] PRIMARY KEY ([update_id])
);
GO


CREATE TABLE [dbo].[sessions] (
    [session_id] int NOT NULL IDENTITY,
    [product] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [login] nvarchar(max) NULL,
    [user_id] int NULL,
    [datetime] datetime2 NOT NULL,
    [authentication] nvarchar(max) NULL,
    [product_version] nvarchar(max) NULL,
    [ip] nvarchar(max) NULL,
    [user_agent] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [source_id] int NOT NULL,
    [role_actions] nvarchar(max) NULL,
    CONSTRAINT [PK_sessions] PRIMARY KEY ([session_id])
);
GO


CREATE TABLE [dbo].[suggestions_glossary_terms] (
    [suggestion_id] int NOT NULL IDENTITY,
    [term] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    [approved] bit NULL,
    [approved_by] nvarchar(max) NULL,
    [approved_at] datetime2 NULL,
    CONSTRAINT [PK_suggestions_glossary_terms] PRIMARY KEY ([suggestion_id])
);
GO


CREATE TABLE [dbo].[suggestions_glossary_terms_details] (
    [column_id] int NULL,
    [term] nvarchar(max) NULL,
    [database_id] int NOT NULL
);
GO


CREATE TABLE [dbo].[suggestions_primary_keys] (
    [suggestion_id] int NOT NULL IDENTITY,
    [probability] int NULL,
    [table_id] int NOT NULL,
    [pk_name] nvarchar(max) NULL,
    [column_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    [approved] bit NULL,
    [approved_by] nvarchar(max) NULL,
    [approved_at] datetime2 NULL,
    CONSTRAINT [PK_suggestions_primary_keys] PRIMARY KEY ([suggestion_id])
);
GO


CREATE TABLE [dbo].[suggestions_primary_keys_details] (
    [table_id] int NOT NULL,
    [pk_name] nvarchar(max) NULL,
    [column_id] int NOT NULL
);
GO


CREATE TABLE [dbo].[system_events] (
    [system_event_id] int NOT NULL IDENTITY,
    [error_message] nvarchar(max) NULL,
    [duration] int NOT NULL,
    [modified_by] nvarchar(max) NULL,
    [event] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_system_events] PRIMARY KEY ([system_event_id])
);
GO


CREATE TABLE [dbo].[tables_changes] (
    [id] int NOT NULL IDENTITY,
    [table_id] int NOT NULL,
    [update_id] int NULL,
    [object_type] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [schema] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [operation] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [before_schema] nvarchar(max) NULL,
    [before_name] nvarchar(max) NULL,
    [before_object_type] nvarchar(max) NULL,
    [before_subtype] nvarchar(max) NULL,
    [before_definition] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [description_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_tables_changes] PRIMARY KEY ([id])
);
GO


CREATE TABLE [dbo].[triggers_changes] (
    [id] int NOT NULL IDENTITY,
    [trigger_id] int NOT NULL,
    [table_id] int NOT NULL,
    [update_id] int NOT NULL,
    [type] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [operation] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [before_before] nvarchar(max) NULL,
    [before] nvarchar(max) NULL,
    [before_after] nvarchar(max) NULL,
    [after] nvarchar(max) NULL,
    [before_instead_of] nvarchar(max) NULL,
    [instead_of] nvarchar(max) NULL,
    [before_on_insert] nvarchar(max) NULL,
    [on_insert] nvarchar(max) NULL,
    [before_on_update] nvarchar(max) NULL,
    [on_update] nvarchar(max) NULL,
    [before_on_delete] nvarchar(max) NULL,
    [on_delete] nvarchar(max) NULL,
    [before_disabled] nvarchar(max) NULL,
    [disabled] nvarchar(max) NULL,
    [before_definition] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [description_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    CONSTRAINT [PK_triggers_changes] PRIMARY KEY ([id])
);
GO


CREATE TABLE [dbo].[user_connections] (
    [connection_id] int NOT NULL IDENTITY,
    [license_id] int NOT NULL,
    CONSTRAINT [PK_user_connections] PRIMARY KEY ([connection_id])
);
GO


CREATE TABLE [dbo].[user_groups] (
    [user_group_id] int NOT NULL IDENTITY,
    [name] nvarchar(max) NULL,
    [default] bit NOT NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    CONSTRAINT [PK_user_groups] PRIMARY KEY ([user_group_id])
);
GO


CREATE TABLE [dbo].[user_notifications_configurations] (
    [user_id] int NOT NULL,
    [disabled_notification_group] nvarchar(450) NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_user_notifications_configurations] PRIMARY KEY ([user_id], [disabled_notification_group])
);
GO


CREATE TABLE [dbo].[version] (
    [release] int NOT NULL,
    [update] int NOT NULL,
    [version] int NOT NULL,
    [stable] bit NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_version] PRIMARY KEY ([version], [update], [release])
);
GO


CREATE TABLE [dbo].[workflows] (
    [workflow_id] int NOT NULL IDENTITY,
    [default] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_workflows] PRIMARY KEY ([workflow_id])
);
GO


CREATE TABLE [dbo].[badge_links] (
    [badge_link_id] int NOT NULL IDENTITY,
    [object_id] int NOT NULL,
    [object_type] nvarchar(max) NULL,
    [license_id] int NOT NULL,
    [badge_id] int NOT NULL,
    [comment] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_badge_links] PRIMARY KEY ([badge_link_id]),
    CONSTRAINT [FK_badge_links_badges_badge_id] FOREIGN KEY ([badge_id]) REFERENCES [dbo].[badges] ([badge_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dashboards_parameters] (
    [dashboard_parameter_id] int NOT NULL IDENTITY,
    [default_value] nvarchar(max) NULL,
    [values] nvarchar(max) NULL,
    [dashboard_id] int NOT NULL,
    [type] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [enable_for_object] bit NOT NULL,
    [label] nvarchar(max) NULL,
    [guid] uniqueidentifier NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_parameters] PRIMARY KEY ([dashboard_parameter_id]),
    CONSTRAINT [FK_dashboards_parameters_dashboards_dashboard_id] FOREIGN KEY ([dashboard_id]) REFERENCES [dbo].[dashboards] ([dashboard_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dashboards_tabs] (
    [dashboard_tab_id] int NOT NULL IDENTITY,
    [dashboard_id] int NOT NULL,
    [title] nvarchar(max) NULL,
    [column_count] int NOT NULL,
    [ordinal_position] int NOT NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_tabs] PRIMARY KEY ([dashboard_tab_id]),
    CONSTRAINT [FK_dashboards_tabs_dashboards_dashboard_id] FOREIGN KEY ([dashboard_id]) REFERENCES [dbo].[dashboards] ([dashboard_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dashboards_datasets_parameters] (
    [dashboard_dataset_parameter_id] int NOT NULL IDENTITY,
    [guid] uniqueidentifier NOT NULL,
    [dataset_id] int NOT NULL,
    [name] nvarchar(max) NULL,
    [label] nvarchar(max) NULL,
    [type] nvarchar(max) NULL,
    [values] nvarchar(max) NULL,
    [default_value] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_datasets_parameters] PRIMARY KEY ([dashboard_dataset_parameter_id]),
    CONSTRAINT [FK_dashboards_datasets_parameters_dashboards_datasets_dataset_id] FOREIGN KEY ([dataset_id]) REFERENCES [dbo].[dashboards_datasets] ([dashboard_dataset_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dashboards_datasets_visualizations] (
    [dashboard_dataset_visualization_id] int NOT NULL IDENTITY,
    [type] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [dashboard_dataset_visualization_type_id] int NOT NULL,
    [dashboard_dataset_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_datasets_visualizations] PRIMARY KEY ([dashboard_dataset_visualization_id]),
    CONSTRAINT [FK_dashboards_datasets_visualizations_dashboards_datasets_dashboard_dataset_id] FOREIGN KEY ([dashboard_dataset_id]) REFERENCES [dbo].[dashboards_datasets] ([dashboard_dataset_id]) ON DELETE CASCADE
);
GO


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


CREATE TABLE [dbo].[procedures] (
    [procedure_id] int NOT NULL IDENTITY,
    [function_type] nvarchar(max) NULL,
    [external_id] nvarchar(max) NULL,
    [linked_source_id] int NOT NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [object_type] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [schema] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [description_source] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [dbms_creation_date] datetime2 NOT NULL,
    [dbms_last_modification_date] datetime2 NOT NULL,
    [synchronization_date] datetime2 NOT NULL,
    [synchronized_by] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [language] nvarchar(max) NULL,
    [parent_id] int NOT NULL,
    [parent_object_type] nvarchar(max) NULL,
    CONSTRAINT [PK_procedures] PRIMARY KEY ([procedure_id]),
    CONSTRAINT [FK_procedures_databases_database_id] FOREIGN KEY ([database_id]) REFERENCES [dbo].[databases] ([database_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[reports] (
    [report_id] int NOT NULL IDENTITY,
    [type] nvarchar(max) NULL,
    [sub_type] nvarchar(max) NULL,
    [display_name_filter] nvarchar(max) NULL,
    [show_schema] bit NOT NULL,
    [data_source_id] int NULL,
    [embed_url] nvarchar(max) NULL,
    [url] nvarchar(max) NULL,
    [location] nvarchar(max) NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [object_type] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [schema] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [description_source] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [dbms_creation_date] datetime2 NOT NULL,
    [dbms_last_modification_date] datetime2 NOT NULL,
    [synchronization_date] datetime2 NOT NULL,
    [synchronized_by] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [language] nvarchar(max) NULL,
    [parent_id] int NOT NULL,
    [parent_object_type] nvarchar(max) NULL,
    CONSTRAINT [PK_reports] PRIMARY KEY ([report_id]),
    CONSTRAINT [FK_reports_databases_database_id] FOREIGN KEY ([database_id]) REFERENCES [dbo].[databases] ([database_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[tables] (
    [table_id] int NOT NULL IDENTITY,
    [stats_row_count] int NOT NULL,
    [location] nvarchar(max) NULL,
    [stats_datetime] datetime2 NULL,
    [stats_row_count_filtered] bigint NULL,
    [stats_where_filter] nvarchar(max) NULL,
    [description_ai] nvarchar(max) NULL,
    [stats_source] nvarchar(max) NULL,
    [external_id] nvarchar(max) NULL,
    [linked_source_id] int NOT NULL,
    [description_ai_creation_date] datetime2 NOT NULL,
    [description_ai_by] nvarchar(max) NULL,
    [embed_url] nvarchar(max) NULL,
    [url] nvarchar(max) NULL,
    [last_query_datetime] datetime2 NULL,
    [last_user_update] datetime2 NULL,
    [last_load_time] datetime2 NULL,
    [number_of_user_queries] bigint NULL,
    [number_of_user_updates] bigint NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [object_type] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [schema] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [description_source] nvarchar(max) NULL,
    [database_id] int NOT NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [dbms_creation_date] datetime2 NOT NULL,
    [dbms_last_modification_date] datetime2 NOT NULL,
    [synchronization_date] datetime2 NOT NULL,
    [synchronized_by] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [language] nvarchar(max) NULL,
    [parent_id] int NOT NULL,
    [parent_object_type] nvarchar(max) NULL,
    CONSTRAINT [PK_tables] PRIMARY KEY ([table_id]),
    CONSTRAINT [FK_tables_databases_database_id] FOREIGN KEY ([database_id]) REFERENCES [dbo].[databases] ([database_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[domain_links] (
    [domain_link_id] int NOT NULL IDENTITY,
    [object_type] nvarchar(max) NULL,
    [domain_id] int NOT NULL,
    [object_id] int NOT NULL,
    [is_important] bit NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_domain_links] PRIMARY KEY ([domain_link_id]),
    CONSTRAINT [FK_domain_links_domains_domain_id] FOREIGN KEY ([domain_id]) REFERENCES [dbo].[domains] ([domain_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dq_rule_instances] (
    [rule_instance_id] int NOT NULL IDENTITY,
    [object_type] nvarchar(max) NULL,
    [save_failed_rows] bit NOT NULL,
    [filter_sql] nvarchar(max) NULL,
    [failed_rows_columns_id] nvarchar(max) NULL,
    [rule_id] int NOT NULL,
    [enabled] bit NULL,
    [severity] int NOT NULL,
    [description] nvarchar(max) NULL,
    [object_id] int NOT NULL,
    [database_id] int NOT NULL,
    [failed_rows_limit] int NULL,
    [parameters] nvarchar(max) NULL,
    [failed_rows_columns_additional] nvarchar(max) NULL,
    [failed_rows_columns_sorting] nvarchar(max) NULL,
    [table_id] int NOT NULL,
    [last_modified_date] datetime2 NOT NULL,
    [null_is_error] bit NOT NULL,
    [last_modified_by] int NULL,
    [column_id] int NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [use_only_complete_statistics] bit NOT NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dq_rule_instances] PRIMARY KEY ([rule_instance_id]),
    CONSTRAINT [FK_dq_rule_instances_databases_database_id] FOREIGN KEY ([database_id]) REFERENCES [dbo].[databases] ([database_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_dq_rule_instances_dq_rule_definitions_rule_id] FOREIGN KEY ([rule_id]) REFERENCES [dbo].[dq_rule_definitions] ([rule_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[feedback] (
    [feedback_id] int NOT NULL IDENTITY,
    [type] nvarchar(max) NULL,
    [comment] nvarchar(max) NULL,
    [user_id] int NULL,
    [rating] int NULL,
    [resolved] bit NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_feedback] PRIMARY KEY ([feedback_id]),
    CONSTRAINT [FK_feedback_licenses_user_id] FOREIGN KEY ([user_id]) REFERENCES [dbo].[licenses] ([license_id])
);
GO


CREATE TABLE [dbo].[following] (
    [object_id] int NOT NULL,
    [object_type] nvarchar(450) NOT NULL,
    [user_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_following] PRIMARY KEY ([user_id], [object_type], [object_id]),
    CONSTRAINT [FK_following_licenses_user_id] FOREIGN KEY ([user_id]) REFERENCES [dbo].[licenses] ([license_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[user_details] (
    [license_id] int NOT NULL,
    [last_name] nvarchar(max) NULL,
    [first_name] nvarchar(max) NULL,
    [company] nvarchar(max) NULL,
    [consent] bit NULL,
    [role] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_user_details] PRIMARY KEY ([license_id]),
    CONSTRAINT [FK_user_details_licenses_license_id] FOREIGN KEY ([license_id]) REFERENCES [dbo].[licenses] ([license_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[notifications] (
    [notification_id] int NOT NULL IDENTITY,
    [notified_user_id] int NOT NULL,
    [show] bit NOT NULL,
    [initiator_user_id] int NULL,
    [object_id] int NULL,
    [object_type] nvarchar(max) NULL,
    [notification_text_id] int NOT NULL,
    [from_api] bit NOT NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    CONSTRAINT [PK_notifications] PRIMARY KEY ([notification_id]),
    CONSTRAINT [FK_notifications_notification_texts_notification_text_id] FOREIGN KEY ([notification_text_id]) REFERENCES [dbo].[notification_texts] ([notification_text_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[role_actions] (
    [role_id] int NOT NULL,
    [action_code] nvarchar(450) NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_role_actions] PRIMARY KEY ([role_id], [action_code]),
    CONSTRAINT [FK_role_actions_roles_role_id] FOREIGN KEY ([role_id]) REFERENCES [dbo].[roles] ([role_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[portal_activity_logs] (
    [portal_activity_log_id] int NOT NULL IDENTITY,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [session_id] int NOT NULL,
    [object_id] int NOT NULL,
    [object_type] nvarchar(max) NULL,
    [section] nvarchar(max) NULL,
    [event_date] datetime2 NOT NULL,
    [event_duration] nvarchar(max) NULL,
    [event_url] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_portal_activity_logs] PRIMARY KEY ([portal_activity_log_id]),
    CONSTRAINT [FK_portal_activity_logs_sessions_session_id] FOREIGN KEY ([session_id]) REFERENCES [dbo].[sessions] ([session_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[permissions] (
    [permission_id] int NOT NULL IDENTITY,
    [database_id] int NULL,
    [object_type] nvarchar(max) NULL,
    [user_id] int NULL,
    [role_id] int NOT NULL,
    [user_group_id] int NULL,
    [user_type] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_permissions] PRIMARY KEY ([permission_id]),
    CONSTRAINT [FK_permissions_licenses_user_id] FOREIGN KEY ([user_id]) REFERENCES [dbo].[licenses] ([license_id]),
    CONSTRAINT [FK_permissions_roles_role_id] FOREIGN KEY ([role_id]) REFERENCES [dbo].[roles] ([role_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_permissions_user_groups_user_group_id] FOREIGN KEY ([user_group_id]) REFERENCES [dbo].[user_groups] ([user_group_id])
);
GO


CREATE TABLE [dbo].[users_user_groups] (
    [id] int NOT NULL IDENTITY,
    [user_id] int NOT NULL,
    [user_group_id] int NOT NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_users_user_groups] PRIMARY KEY ([id]),
    CONSTRAINT [FK_users_user_groups_licenses_user_id] FOREIGN KEY ([user_id]) REFERENCES [dbo].[licenses] ([license_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_users_user_groups_user_groups_user_group_id] FOREIGN KEY ([user_group_id]) REFERENCES [dbo].[user_groups] ([user_group_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[workflow_statuses] (
    [workflow_status_id] int NOT NULL IDENTITY,
    [color_name] nvarchar(max) NULL,
    [workflow_status_histories] nvarchar(max) NULL,
    [color_dark_theme] nvarchar(max) NULL,
    [color_light_theme] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [sort] int NOT NULL,
    [workflow_id] int NOT NULL,
    [published] bit NOT NULL,
    [cta_text] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_workflow_statuses] PRIMARY KEY ([workflow_status_id]),
    CONSTRAINT [FK_workflow_statuses_workflows_workflow_id] FOREIGN KEY ([workflow_id]) REFERENCES [dbo].[workflows] ([workflow_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[workflows_category_types] (
    [workflow_id] int NOT NULL,
    [category_type] nvarchar(450) NOT NULL,
    [category_name] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_workflows_category_types] PRIMARY KEY ([workflow_id], [category_type]),
    CONSTRAINT [FK_workflows_category_types_workflows_workflow_id] FOREIGN KEY ([workflow_id]) REFERENCES [dbo].[workflows] ([workflow_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dashboards_dashboards_datasets_parameters] (
    [dashboard_dashboard_dataset_parameter_id] int NOT NULL IDENTITY,
    [dashboard_parameter_id] int NOT NULL,
    [dataset_parameter_id] int NOT NULL,
    [guid] uniqueidentifier NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_dashboards_datasets_parameters] PRIMARY KEY ([dashboard_dashboard_dataset_parameter_id]),
    CONSTRAINT [FK_dashboards_dashboards_datasets_parameters_dashboards_datasets_parameters_dataset_parameter_id] FOREIGN KEY ([dataset_parameter_id]) REFERENCES [dbo].[dashboards_datasets_parameters] ([dashboard_dataset_parameter_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_dashboards_dashboards_datasets_parameters_dashboards_parameters_dashboard_parameter_id] FOREIGN KEY ([dashboard_parameter_id]) REFERENCES [dbo].[dashboards_parameters] ([dashboard_parameter_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dashboards_widgets] (
    [dashboard_widget_id] int NOT NULL IDENTITY,
    [dashboard_dataset_visualization_id] int NOT NULL,
    [dashboard_tab_id] int NOT NULL,
    [ordinal_position] int NOT NULL,
    [column_count] int NOT NULL,
    [row_count] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dashboards_widgets] PRIMARY KEY ([dashboard_widget_id]),
    CONSTRAINT [FK_dashboards_widgets_dashboards_datasets_visualizations_dashboard_dataset_visualization_id] FOREIGN KEY ([dashboard_dataset_visualization_id]) REFERENCES [dbo].[dashboards_datasets_visualizations] ([dashboard_dataset_visualization_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_dashboards_widgets_dashboards_tabs_dashboard_tab_id] FOREIGN KEY ([dashboard_tab_id]) REFERENCES [dbo].[dashboards_tabs] ([dashboard_tab_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[data_columns_flows] (
    [data_columns_flow_id] int NOT NULL IDENTITY,
    [inflow_flow_id] int NULL,
    [outflow_flow_id] int NULL,
    [outflow_column_id] int NULL,
    [inflow_column_id] int NULL,
    [outflow_column_type] nvarchar(max) NULL,
    [inflow_column_type] nvarchar(max) NULL,
    [transformation] nvarchar(max) NULL,
    [line_from] int NULL,
    [line_to] int NULL,
    [char_from] int NULL,
    [char_to] int NULL,
    [description] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [is_direct] bit NOT NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_data_columns_flows] PRIMARY KEY ([data_columns_flow_id]),
    CONSTRAINT [FK_data_columns_flows_data_flows_inflow_flow_id] FOREIGN KEY ([inflow_flow_id]) REFERENCES [dbo].[data_flows] ([flow_id]),
    CONSTRAINT [FK_data_columns_flows_data_flows_outflow_flow_id] FOREIGN KEY ([outflow_flow_id]) REFERENCES [dbo].[data_flows] ([flow_id])
);
GO


CREATE TABLE [dbo].[parameters] (
    [parameter_id] int NOT NULL IDENTITY,
    [procedure_id] int NULL,
    [name] nvarchar(max) NULL,
    [datatype] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [report_id] int NULL,
    [parameter_mode] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_source] nvarchar(max) NULL,
    [data_length] nvarchar(max) NULL,
    [ordinal_position] int NOT NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_parameters] PRIMARY KEY ([parameter_id]),
    CONSTRAINT [FK_parameters_procedures_procedure_id] FOREIGN KEY ([procedure_id]) REFERENCES [dbo].[procedures] ([procedure_id]),
    CONSTRAINT [FK_parameters_reports_report_id] FOREIGN KEY ([report_id]) REFERENCES [dbo].[reports] ([report_id])
);
GO


CREATE TABLE [dbo].[tables_relations] (
    [table_relation_id] int NOT NULL IDENTITY,
    [pk_table_id] int NOT NULL,
    [fk_table_id] int NOT NULL,
    [fk_type] nvarchar(max) NULL,
    [pk_type] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [disabled] bit NULL,
    [delete_rule] nvarchar(max) NULL,
    [update_rule] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_tables_relations] PRIMARY KEY ([table_relation_id]),
    CONSTRAINT [FK_tables_relations_tables_fk_table_id] FOREIGN KEY ([fk_table_id]) REFERENCES [dbo].[tables] ([table_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_tables_relations_tables_pk_table_id] FOREIGN KEY ([pk_table_id]) REFERENCES [dbo].[tables] ([table_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[tables_stats] (
    [table_id] int NOT NULL,
    [stats_datetime] datetime2 NOT NULL,
    [row_count] int NULL,
    [stats_row_count_filtered] bigint NULL,
    [stats_source] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_tables_stats] PRIMARY KEY ([table_id], [stats_datetime]),
    CONSTRAINT [FK_tables_stats_tables_table_id] FOREIGN KEY ([table_id]) REFERENCES [dbo].[tables] ([table_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[triggers] (
    [trigger_id] int NOT NULL IDENTITY,
    [name] nvarchar(max) NULL,
    [type] nvarchar(max) NULL,
    [table_id] int NOT NULL,
    [description] nvarchar(max) NULL,
    [subtype] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [before] bit NOT NULL,
    [after] bit NOT NULL,
    [instead_of] bit NOT NULL,
    [on_insert] bit NOT NULL,
    [on_update] bit NOT NULL,
    [on_delete] bit NOT NULL,
    [disabled] bit NOT NULL,
    [modified_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_triggers] PRIMARY KEY ([trigger_id]),
    CONSTRAINT [FK_triggers_tables_table_id] FOREIGN KEY ([table_id]) REFERENCES [dbo].[tables] ([table_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[unique_constraints] (
    [unique_constraint_id] int NOT NULL IDENTITY,
    [primary_key] bit NOT NULL,
    [table_id] int NOT NULL,
    [source] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [disabled] bit NULL,
    [created_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [source_id] int NULL,
    [temp_sync_status] bit NOT NULL,
    [update_id] int NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_unique_constraints] PRIMARY KEY ([unique_constraint_id]),
    CONSTRAINT [FK_unique_constraints_tables_table_id] FOREIGN KEY ([table_id]) REFERENCES [dbo].[tables] ([table_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[dq_rule_runs] (
    [creation_date] datetime2 NOT NULL,
    [rule_instance_id] int NOT NULL,
    [status] nvarchar(max) NULL,
    [tested_rows] bigint NULL,
    [failed_rows] bigint NULL,
    [start_date] datetime2 NOT NULL,
    [errors] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_dq_rule_runs] PRIMARY KEY ([rule_instance_id], [creation_date]),
    CONSTRAINT [FK_dq_rule_runs_dq_rule_instances_rule_instance_id] FOREIGN KEY ([rule_instance_id]) REFERENCES [dbo].[dq_rule_instances] ([rule_instance_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[feedback_comments] (
    [comment_id] int NOT NULL IDENTITY,
    [feedback_id] int NOT NULL,
    [comment] nvarchar(max) NULL,
    [action] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [user_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_feedback_comments] PRIMARY KEY ([comment_id]),
    CONSTRAINT [FK_feedback_comments_feedback_feedback_id] FOREIGN KEY ([feedback_id]) REFERENCES [dbo].[feedback] ([feedback_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_feedback_comments_licenses_user_id] FOREIGN KEY ([user_id]) REFERENCES [dbo].[licenses] ([license_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[feedback_links] (
    [object_type] nvarchar(450) NOT NULL,
    [object_id] int NOT NULL,
    [feedback_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_feedback_links] PRIMARY KEY ([feedback_id], [object_type], [object_id]),
    CONSTRAINT [FK_feedback_links_feedback_feedback_id] FOREIGN KEY ([feedback_id]) REFERENCES [dbo].[feedback] ([feedback_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[areas] (
    [area_id] int NOT NULL IDENTITY,
    [domain_id] int NOT NULL,
    [parent_area_id] int NULL,
    [erd_link_style] nvarchar(max) NULL,
    [erd_show_types] bit NULL,
    [erd_show_nullable] bit NOT NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [description_search] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    [workflow_status_id] int NOT NULL,
    CONSTRAINT [PK_areas] PRIMARY KEY ([area_id]),
    CONSTRAINT [FK_areas_areas_parent_area_id] FOREIGN KEY ([parent_area_id]) REFERENCES [dbo].[areas] ([area_id]),
    CONSTRAINT [FK_areas_domains_domain_id] FOREIGN KEY ([domain_id]) REFERENCES [dbo].[domains] ([domain_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_areas_workflow_statuses_workflow_status_id] FOREIGN KEY ([workflow_status_id]) REFERENCES [dbo].[workflow_statuses] ([workflow_status_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[glossary_terms] (
    [term_id] int NOT NULL IDENTITY,
    [database_id] int NOT NULL,
    [title] nvarchar(max) NULL,
    [parent_id] int NULL,
    [workflow_status_id] int NOT NULL,
    [type_id] int NOT NULL,
    [description_plain] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [workflow_status_changed_by_user_id] int NOT NULL,
    [workflow_status_changed_by_user] nvarchar(max) NULL,
    [workflow_status_change_date] datetime2 NOT NULL,
    [workflow_status_change_note] nvarchar(max) NULL,
    [description_ai_creation_date] datetime2 NOT NULL,
    [description_ai] nvarchar(max) NULL,
    [description_ai_by] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [workflow_statuses_workflow_status_id] int NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_glossary_terms] PRIMARY KEY ([term_id]),
    CONSTRAINT [FK_glossary_terms_databases_database_id] FOREIGN KEY ([database_id]) REFERENCES [dbo].[databases] ([database_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_glossary_terms_glossary_term_types_type_id] FOREIGN KEY ([type_id]) REFERENCES [dbo].[glossary_term_types] ([term_type_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_glossary_terms_glossary_terms_parent_id] FOREIGN KEY ([parent_id]) REFERENCES [dbo].[glossary_terms] ([term_id]),
    CONSTRAINT [FK_glossary_terms_workflow_statuses_workflow_statuses_workflow_status_id] FOREIGN KEY ([workflow_statuses_workflow_status_id]) REFERENCES [dbo].[workflow_statuses] ([workflow_status_id])
);
GO


CREATE TABLE [dbo].[lookups] (
    [lookup_id] int NOT NULL IDENTITY,
    [modified_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [database_id] int NOT NULL,
    [workflow_status_id] int NOT NULL,
    [name] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [description_plain] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [workflow_statuses_workflow_status_id] int NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_lookups] PRIMARY KEY ([lookup_id]),
    CONSTRAINT [FK_lookups_databases_database_id] FOREIGN KEY ([database_id]) REFERENCES [dbo].[databases] ([database_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_lookups_workflow_statuses_workflow_statuses_workflow_status_id] FOREIGN KEY ([workflow_statuses_workflow_status_id]) REFERENCES [dbo].[workflow_statuses] ([workflow_status_id])
);
GO


CREATE TABLE [dbo].[workflow_status_history] (
    [workflow_status_history_id] int NOT NULL IDENTITY,
    [object_id] int NOT NULL,
    [object_type] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [name] nvarchar(max) NULL,
    [status_id] int NULL,
    [users_notified] bit NOT NULL,
    CONSTRAINT [PK_workflow_status_history] PRIMARY KEY ([workflow_status_history_id]),
    CONSTRAINT [FK_workflow_status_history_workflow_statuses_status_id] FOREIGN KEY ([status_id]) REFERENCES [dbo].[workflow_statuses] ([workflow_status_id])
);
GO


CREATE TABLE [dbo].[area_links] (
    [area_link_id] int NOT NULL IDENTITY,
    [is_important] bit NOT NULL,
    [object_type] nvarchar(max) NULL,
    [area_id] int NOT NULL,
    [object_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_area_links] PRIMARY KEY ([area_link_id]),
    CONSTRAINT [FK_area_links_areas_area_id] FOREIGN KEY ([area_id]) REFERENCES [dbo].[areas] ([area_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[erd_links] (
    [link_id] int NOT NULL IDENTITY,
    [relation_id] int NOT NULL,
    [area_id] int NOT NULL,
    [link_style] nvarchar(max) NULL,
    [show_label] bit NOT NULL,
    [show_join_condition] bit NOT NULL,
    [hidden] bit NOT NULL,
    [areas_area_id] int NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_erd_links] PRIMARY KEY ([link_id]),
    CONSTRAINT [FK_erd_links_areas_areas_area_id] FOREIGN KEY ([areas_area_id]) REFERENCES [dbo].[areas] ([area_id]),
    CONSTRAINT [FK_erd_links_tables_relations_relation_id] FOREIGN KEY ([relation_id]) REFERENCES [dbo].[tables_relations] ([table_relation_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[erd_nodes] (
    [node_id] int NOT NULL IDENTITY,
    [area_id] int NOT NULL,
    [table_id] int NOT NULL,
    [pos_x] int NULL,
    [pos_y] int NULL,
    [width] int NULL,
    [color] nvarchar(max) NULL,
    [areas_area_id] int NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_erd_nodes] PRIMARY KEY ([node_id]),
    CONSTRAINT [FK_erd_nodes_areas_areas_area_id] FOREIGN KEY ([areas_area_id]) REFERENCES [dbo].[areas] ([area_id]),
    CONSTRAINT [FK_erd_nodes_tables_table_id] FOREIGN KEY ([table_id]) REFERENCES [dbo].[tables] ([table_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[erd_post_its] (
    [post_it_id] int NOT NULL IDENTITY,
    [area_id] int NOT NULL,
    [pos_x] int NULL,
    [pos_y] int NULL,
    [pos_z] int NULL,
    [color] nvarchar(max) NULL,
    [width] int NULL,
    [height] int NULL,
    [text] nvarchar(max) NULL,
    [text_position] nvarchar(max) NULL,
    [areas_area_id] int NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_erd_post_its] PRIMARY KEY ([post_it_id]),
    CONSTRAINT [FK_erd_post_its_areas_areas_area_id] FOREIGN KEY ([areas_area_id]) REFERENCES [dbo].[areas] ([area_id])
);
GO


CREATE TABLE [dbo].[glossary_mappings] (
    [mapping_id] int NOT NULL IDENTITY,
    [object_id] int NOT NULL,
    [element_id] int NULL,
    [object_type] nvarchar(max) NULL,
    [term_id] int NOT NULL,
    [element_type] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_glossary_mappings] PRIMARY KEY ([mapping_id]),
    CONSTRAINT [FK_glossary_mappings_glossary_terms_term_id] FOREIGN KEY ([term_id]) REFERENCES [dbo].[glossary_terms] ([term_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[glossary_term_relationships] (
    [relationship_id] int NOT NULL IDENTITY,
    [destination_term_id] int NOT NULL,
    [source_term_id] int NOT NULL,
    [type_id] int NOT NULL,
    [description] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_glossary_term_relationships] PRIMARY KEY ([relationship_id]),
    CONSTRAINT [FK_glossary_term_relationships_glossary_term_relationship_types_type_id] FOREIGN KEY ([type_id]) REFERENCES [dbo].[glossary_term_relationship_types] ([type_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_glossary_term_relationships_glossary_terms_destination_term_id] FOREIGN KEY ([destination_term_id]) REFERENCES [dbo].[glossary_terms] ([term_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_glossary_term_relationships_glossary_terms_source_term_id] FOREIGN KEY ([source_term_id]) REFERENCES [dbo].[glossary_terms] ([term_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[columns] (
    [column_id] int NOT NULL IDENTITY,
    [data_type] nvarchar(max) NULL,
    [sub_type] nvarchar(max) NULL,
    [is_nullable] bit NOT NULL,
    [computed_default] nvarchar(max) NULL,
    [display_name_filter] nvarchar(max) NULL,
    [id] int NOT NULL,
    [table_id] int NULL,
    [name] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [item_type] nvarchar(max) NULL,
    [source] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [path] nvarchar(max) NULL,
    [values_unique_values] bigint NULL,
    [report_id] int NULL,
    [values_list_mode] nvarchar(max) NULL,
    [datatype] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [row_count] int NOT NULL,
    [values_null_row_count] int NULL,
    [parent_id] int NULL,
    [nullable] bit NULL,
    [sort] int NOT NULL,
    [level] int NOT NULL,
    [profiling_data_type] nvarchar(max) NULL,
    [is_identity] bit NOT NULL,
    [default_value] nvarchar(max) NULL,
    [data_length] nvarchar(max) NULL,
    [ordinal_position] int NULL,
    [description_source] nvarchar(max) NULL,
    [lookup_id] int NULL,
    [is_computed] bit NOT NULL,
    [computed_formula] nvarchar(max) NULL,
    [value_min] float NULL,
    [value_max] float NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [description_ai] nvarchar(max) NULL,
    [description_ai_by] nvarchar(max) NULL,
    [primary_key] nvarchar(max) NULL,
    [values_empty_row_count] int NOT NULL,
    [values_distinct_row_count] int NOT NULL,
    [values_nondistinct_row_count] int NOT NULL,
    [string_length_max] bigint NULL,
    [string_length_min] bigint NULL,
    [value_min_string] nvarchar(max) NULL,
    [value_max_string] nvarchar(max) NULL,
    [value_min_date] datetime2 NOT NULL,
    [value_max_date] datetime2 NOT NULL,
    [parent_column_id] int NULL,
    [string_length_avg] float NULL,
    [string_length_stddev] float NULL,
    [string_length_var] float NULL,
    [value_avg] float NULL,
    [value_stddev] float NULL,
    [value_var] float NULL,
    [description_ai_creation_date] datetime2 NOT NULL,
    [default_def] nvarchar(max) NULL,
    [profiling_date] datetime2 NOT NULL,
    [values_default_row_count] int NOT NULL,
    [values_list_rows_count] int NOT NULL,
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_columns] PRIMARY KEY ([column_id]),
    CONSTRAINT [FK_columns_columns_parent_column_id] FOREIGN KEY ([parent_column_id]) REFERENCES [dbo].[columns] ([column_id]),
    CONSTRAINT [FK_columns_columns_parent_id] FOREIGN KEY ([parent_id]) REFERENCES [dbo].[columns] ([column_id]),
    CONSTRAINT [FK_columns_lookups_lookup_id] FOREIGN KEY ([lookup_id]) REFERENCES [dbo].[lookups] ([lookup_id]),
    CONSTRAINT [FK_columns_reports_report_id] FOREIGN KEY ([report_id]) REFERENCES [dbo].[reports] ([report_id]),
    CONSTRAINT [FK_columns_tables_table_id] FOREIGN KEY ([table_id]) REFERENCES [dbo].[tables] ([table_id])
);
GO


CREATE TABLE [dbo].[custom_fields] (
    [custom_field_id] int NOT NULL IDENTITY,
    [option_name] nvarchar(max) NULL,
    [field_value] nvarchar(max) NULL,
    [field_name] nvarchar(max) NULL,
    [type] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [ordinal_position] int NOT NULL,
    [pinned] bit NOT NULL,
    [format] nvarchar(max) NULL,
    [documentation_visibility] bit NULL,
    [custom_field_class_id] int NULL,
    [code] nvarchar(max) NULL,
    [description] nvarchar(max) NULL,
    [definition] nvarchar(max) NULL,
    [area_visibility] bit NULL,
    [column_lineage_visibility] bit NULL,
    [column_visibility] bit NULL,
    [domain_visibility] bit NULL,
    [key_visibility] bit NULL,
    [lookup_value_visibility] bit NULL,
    [lookup_visibility] bit NULL,
    [parameter_visibility] bit NULL,
    [procedure_visibility] bit NULL,
    [report_visibility] bit NULL,
    [table_visibility] bit NULL,
    [term_visibility] bit NULL,
    [trigger_visibility] bit NULL,
    [is_overriding_normal_field] bit NOT NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [relation_visibility] bit NULL,
    [created_by] nvarchar(max) NULL,
    [databases_database_id] int NULL,
    [glossary_terms_term_id] int NULL,
    [lookups_lookup_id] int NULL,
    [modified_by] nvarchar(max) NULL,
    [procedures_procedure_id] int NULL,
    [reports_report_id] int NULL,
    [tables_table_id] int NULL,
    CONSTRAINT [PK_custom_fields] PRIMARY KEY ([custom_field_id]),
    CONSTRAINT [FK_custom_fields_custom_field_classes_custom_field_class_id] FOREIGN KEY ([custom_field_class_id]) REFERENCES [dbo].[custom_field_classes] ([custom_field_class_id]),
    CONSTRAINT [FK_custom_fields_databases_databases_database_id] FOREIGN KEY ([databases_database_id]) REFERENCES [dbo].[databases] ([database_id]),
    CONSTRAINT [FK_custom_fields_glossary_terms_glossary_terms_term_id] FOREIGN KEY ([glossary_terms_term_id]) REFERENCES [dbo].[glossary_terms] ([term_id]),
    CONSTRAINT [FK_custom_fields_lookups_lookups_lookup_id] FOREIGN KEY ([lookups_lookup_id]) REFERENCES [dbo].[lookups] ([lookup_id]),
    CONSTRAINT [FK_custom_fields_procedures_procedures_procedure_id] FOREIGN KEY ([procedures_procedure_id]) REFERENCES [dbo].[procedures] ([procedure_id]),
    CONSTRAINT [FK_custom_fields_reports_reports_report_id] FOREIGN KEY ([reports_report_id]) REFERENCES [dbo].[reports] ([report_id]),
    CONSTRAINT [FK_custom_fields_tables_tables_table_id] FOREIGN KEY ([tables_table_id]) REFERENCES [dbo].[tables] ([table_id])
);
GO


CREATE TABLE [dbo].[lookups_values] (
    [value_id] int NOT NULL IDENTITY,
    [lookup_id] int NOT NULL,
    [description] nvarchar(max) NULL,
    [value] nvarchar(max) NULL,
    [title] nvarchar(max) NULL,
    [status] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [field1] nvarchar(max) NULL,
    [field2] nvarchar(max) NULL,
    [field3] nvarchar(max) NULL,
    [field4] nvarchar(max) NULL,
    [field5] nvarchar(max) NULL,
    [field6] nvarchar(max) NULL,
    [field7] nvarchar(max) NULL,
    [field8] nvarchar(max) NULL,
    [field9] nvarchar(max) NULL,
    [field10] nvarchar(max) NULL,
    [field11] nvarchar(max) NULL,
    [field12] nvarchar(max) NULL,
    [field13] nvarchar(max) NULL,
    [field14] nvarchar(max) NULL,
    [field15] nvarchar(max) NULL,
    [field16] nvarchar(max) NULL,
    [field17] nvarchar(max) NULL,
    [field18] nvarchar(max) NULL,
    [field19] nvarchar(max) NULL,
    [field20] nvarchar(max) NULL,
    [field21] nvarchar(max) NULL,
    [field22] nvarchar(max) NULL,
    [field23] nvarchar(max) NULL,
    [field24] nvarchar(max) NULL,
    [field25] nvarchar(max) NULL,
    [field26] nvarchar(max) NULL,
    [field27] nvarchar(max) NULL,
    [field28] nvarchar(max) NULL,
    [field29] nvarchar(max) NULL,
    [field30] nvarchar(max) NULL,
    [field31] nvarchar(max) NULL,
    [field32] nvarchar(max) NULL,
    [field33] nvarchar(max) NULL,
    [field34] nvarchar(max) NULL,
    [field35] nvarchar(max) NULL,
    [field36] nvarchar(max) NULL,
    [field37] nvarchar(max) NULL,
    [field38] nvarchar(max) NULL,
    [field39] nvarchar(max) NULL,
    [field40] nvarchar(max) NULL,
    [field41] nvarchar(max) NULL,
    [field42] nvarchar(max) NULL,
    [field43] nvarchar(max) NULL,
    [field44] nvarchar(max) NULL,
    [field45] nvarchar(max) NULL,
    [field46] nvarchar(max) NULL,
    [field47] nvarchar(max) NULL,
    [field48] nvarchar(max) NULL,
    [field49] nvarchar(max) NULL,
    [field50] nvarchar(max) NULL,
    [field51] nvarchar(max) NULL,
    [field52] nvarchar(max) NULL,
    [field53] nvarchar(max) NULL,
    [field54] nvarchar(max) NULL,
    [field55] nvarchar(max) NULL,
    [field56] nvarchar(max) NULL,
    [field57] nvarchar(max) NULL,
    [field58] nvarchar(max) NULL,
    [field59] nvarchar(max) NULL,
    [field60] nvarchar(max) NULL,
    [field61] nvarchar(max) NULL,
    [field62] nvarchar(max) NULL,
    [field63] nvarchar(max) NULL,
    [field64] nvarchar(max) NULL,
    [field65] nvarchar(max) NULL,
    [field66] nvarchar(max) NULL,
    [field67] nvarchar(max) NULL,
    [field68] nvarchar(max) NULL,
    [field69] nvarchar(max) NULL,
    [field70] nvarchar(max) NULL,
    [field71] nvarchar(max) NULL,
    [field72] nvarchar(max) NULL,
    [field73] nvarchar(max) NULL,
    [field74] nvarchar(max) NULL,
    [field75] nvarchar(max) NULL,
    [field76] nvarchar(max) NULL,
    [field77] nvarchar(max) NULL,
    [field78] nvarchar(max) NULL,
    [field79] nvarchar(max) NULL,
    [field80] nvarchar(max) NULL,
    [field81] nvarchar(max) NULL,
    [field82] nvarchar(max) NULL,
    [field83] nvarchar(max) NULL,
    [field84] nvarchar(max) NULL,
    [field85] nvarchar(max) NULL,
    [field86] nvarchar(max) NULL,
    [field87] nvarchar(max) NULL,
    [field88] nvarchar(max) NULL,
    [field89] nvarchar(max) NULL,
    [field90] nvarchar(max) NULL,
    [field91] nvarchar(max) NULL,
    [field92] nvarchar(max) NULL,
    [field93] nvarchar(max) NULL,
    [field94] nvarchar(max) NULL,
    [field95] nvarchar(max) NULL,
    [field96] nvarchar(max) NULL,
    [field97] nvarchar(max) NULL,
    [field98] nvarchar(max) NULL,
    [field99] nvarchar(max) NULL,
    [field100] nvarchar(max) NULL,
    CONSTRAINT [PK_lookups_values] PRIMARY KEY ([value_id]),
    CONSTRAINT [FK_lookups_values_lookups_lookup_id] FOREIGN KEY ([lookup_id]) REFERENCES [dbo].[lookups] ([lookup_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[column_profile] (
    [row_count] int NOT NULL,
    [value_min] float NULL,
    [value_max] float NULL,
    [group_label] nvarchar(max) NULL,
    [column_id] int NOT NULL,
    [value_sort] int NULL,
    CONSTRAINT [FK_column_profile_columns_column_id] FOREIGN KEY ([column_id]) REFERENCES [dbo].[columns] ([column_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[column_values] (
    [column_id] int NOT NULL,
    [row_count] int NOT NULL,
    [value] nvarchar(max) NULL,
    CONSTRAINT [FK_column_values_columns_column_id] FOREIGN KEY ([column_id]) REFERENCES [dbo].[columns] ([column_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[erd_nodes_columns] (
    [node_column_id] int NOT NULL IDENTITY,
    [node_id] int NOT NULL,
    [column_id] int NOT NULL,
    [area_id] int NOT NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_erd_nodes_columns] PRIMARY KEY ([node_column_id]),
    CONSTRAINT [FK_erd_nodes_columns_areas_area_id] FOREIGN KEY ([area_id]) REFERENCES [dbo].[areas] ([area_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_erd_nodes_columns_columns_column_id] FOREIGN KEY ([column_id]) REFERENCES [dbo].[columns] ([column_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_erd_nodes_columns_erd_nodes_node_id] FOREIGN KEY ([node_id]) REFERENCES [dbo].[erd_nodes] ([node_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[tables_relations_columns] (
    [table_relation_column_id] int NOT NULL IDENTITY,
    [table_relation_id] int NOT NULL,
    [column_fk_id] int NOT NULL,
    [column_pk_id] int NOT NULL,
    [ordinal_position] int NOT NULL,
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [modified_by] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [status] nvarchar(max) NULL,
    CONSTRAINT [PK_tables_relations_columns] PRIMARY KEY ([table_relation_column_id]),
    CONSTRAINT [FK_tables_relations_columns_columns_column_fk_id] FOREIGN KEY ([column_fk_id]) REFERENCES [dbo].[columns] ([column_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_tables_relations_columns_columns_column_pk_id] FOREIGN KEY ([column_pk_id]) REFERENCES [dbo].[columns] ([column_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_tables_relations_columns_tables_relations_table_relation_id] FOREIGN KEY ([table_relation_id]) REFERENCES [dbo].[tables_relations] ([table_relation_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[unique_constraints_columns] (
    [unique_constraint_column_id] int NOT NULL IDENTITY,
    [column_id] int NOT NULL,
    [ordinal_position] int NOT NULL,
    [unique_constraint_id] int NOT NULL,
    [status] nvarchar(max) NULL,
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_unique_constraints_columns] PRIMARY KEY ([unique_constraint_column_id]),
    CONSTRAINT [FK_unique_constraints_columns_columns_column_id] FOREIGN KEY ([column_id]) REFERENCES [dbo].[columns] ([column_id]) ON DELETE CASCADE,
    CONSTRAINT [FK_unique_constraints_columns_unique_constraints_unique_constraint_id] FOREIGN KEY ([unique_constraint_id]) REFERENCES [dbo].[unique_constraints] ([unique_constraint_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[custom_fields_values] (
    [custom_field_id] int NOT NULL,
    [object_id] int NOT NULL,
    [object_type] nvarchar(max) NULL,
    [value] nvarchar(max) NULL,
    CONSTRAINT [PK_custom_fields_values] PRIMARY KEY ([custom_field_id], [object_id]),
    CONSTRAINT [FK_custom_fields_values_custom_fields_custom_field_id] FOREIGN KEY ([custom_field_id]) REFERENCES [dbo].[custom_fields] ([custom_field_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[workflow_rules] (
    [workflow_rule_id] int NOT NULL IDENTITY,
    [rule_target] nvarchar(max) NULL,
    [role_id] int NULL,
    [user_group_id] int NULL,
    [custom_field_id] int NULL,
    [rule_type] nvarchar(max) NULL,
    [workflow_status_id] int NOT NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [last_modification_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_workflow_rules] PRIMARY KEY ([workflow_rule_id]),
    CONSTRAINT [FK_workflow_rules_custom_fields_custom_field_id] FOREIGN KEY ([custom_field_id]) REFERENCES [dbo].[custom_fields] ([custom_field_id]),
    CONSTRAINT [FK_workflow_rules_roles_role_id] FOREIGN KEY ([role_id]) REFERENCES [dbo].[roles] ([role_id]),
    CONSTRAINT [FK_workflow_rules_user_groups_user_group_id] FOREIGN KEY ([user_group_id]) REFERENCES [dbo].[user_groups] ([user_group_id]),
    CONSTRAINT [FK_workflow_rules_workflow_statuses_workflow_status_id] FOREIGN KEY ([workflow_status_id]) REFERENCES [dbo].[workflow_statuses] ([workflow_status_id]) ON DELETE CASCADE
);
GO


CREATE TABLE [dbo].[lookups_values_count] (
    [value_id] int NOT NULL,
    [column_id] int NOT NULL,
    [row_count] bigint NOT NULL,
    [creation_date] datetime2 NOT NULL DEFAULT (CURRENT_TIMESTAMP),
    [created_by] nvarchar(max) NULL,
    [modified_by] nvarchar(max) NULL,
    CONSTRAINT [PK_lookups_values_count] PRIMARY KEY ([value_id], [column_id]),
    CONSTRAINT [FK_lookups_values_count_lookups_values_value_id] FOREIGN KEY ([value_id]) REFERENCES [dbo].[lookups_values] ([value_id]) ON DELETE CASCADE
);
GO


CREATE INDEX [IX_area_links_area_id] ON [dbo].[area_links] ([area_id]);
GO


CREATE INDEX [IX_areas_domain_id] ON [dbo].[areas] ([domain_id]);
GO


CREATE INDEX [IX_areas_parent_area_id] ON [dbo].[areas] ([parent_area_id]);
GO


CREATE INDEX [IX_areas_workflow_status_id] ON [dbo].[areas] ([workflow_status_id]);
GO


CREATE INDEX [IX_badge_links_badge_id] ON [dbo].[badge_links] ([badge_id]);
GO


CREATE INDEX [IX_classificators_custom_field1_id] ON [dbo].[classificators] ([custom_field1_id]);
GO


CREATE INDEX [IX_classificators_custom_field2_id] ON [dbo].[classificators] ([custom_field2_id]);
GO


CREATE INDEX [IX_classificators_custom_field3_id] ON [dbo].[classificators] ([custom_field3_id]);
GO


CREATE INDEX [IX_classificators_custom_field4_id] ON [dbo].[classificators] ([custom_field4_id]);
GO


CREATE INDEX [IX_classificators_custom_field5_id] ON [dbo].[classificators] ([custom_field5_id]);
GO


CREATE INDEX [IX_column_profile_column_id] ON [dbo].[column_profile] ([column_id]);
GO


CREATE INDEX [IX_column_values_column_id] ON [dbo].[column_values] ([column_id]);
GO


CREATE INDEX [IX_columns_lookup_id] ON [dbo].[columns] ([lookup_id]);
GO


CREATE INDEX [IX_columns_parent_column_id] ON [dbo].[columns] ([parent_column_id]);
GO


CREATE INDEX [IX_columns_parent_id] ON [dbo].[columns] ([parent_id]);
GO


CREATE INDEX [IX_columns_report_id] ON [dbo].[columns] ([report_id]);
GO


CREATE INDEX [IX_columns_table_id] ON [dbo].[columns] ([table_id]);
GO


CREATE INDEX [IX_custom_fields_custom_field_class_id] ON [dbo].[custom_fields] ([custom_field_class_id]);
GO


CREATE INDEX [IX_custom_fields_databases_database_id] ON [dbo].[custom_fields] ([databases_database_id]);
GO


CREATE INDEX [IX_custom_fields_glossary_terms_term_id] ON [dbo].[custom_fields] ([glossary_terms_term_id]);
GO


CREATE INDEX [IX_custom_fields_lookups_lookup_id] ON [dbo].[custom_fields] ([lookups_lookup_id]);
GO


CREATE INDEX [IX_custom_fields_procedures_procedure_id] ON [dbo].[custom_fields] ([procedures_procedure_id]);
GO


CREATE INDEX [IX_custom_fields_reports_report_id] ON [dbo].[custom_fields] ([reports_report_id]);
GO


CREATE INDEX [IX_custom_fields_tables_table_id] ON [dbo].[custom_fields] ([tables_table_id]);
GO


CREATE INDEX [IX_dashboards_dashboards_datasets_parameters_dashboard_parameter_id] ON [dbo].[dashboards_dashboards_datasets_parameters] ([dashboard_parameter_id]);
GO


CREATE INDEX [IX_dashboards_dashboards_datasets_parameters_dataset_parameter_id] ON [dbo].[dashboards_dashboards_datasets_parameters] ([dataset_parameter_id]);
GO


CREATE INDEX [IX_dashboards_datasets_parameters_dataset_id] ON [dbo].[dashboards_datasets_parameters] ([dataset_id]);
GO


CREATE INDEX [IX_dashboards_datasets_visualizations_dashboard_dataset_id] ON [dbo].[dashboards_datasets_visualizations] ([dashboard_dataset_id]);
GO


CREATE INDEX [IX_dashboards_parameters_dashboard_id] ON [dbo].[dashboards_parameters] ([dashboard_id]);
GO


CREATE INDEX [IX_dashboards_tabs_dashboard_id] ON [dbo].[dashboards_tabs] ([dashboard_id]);
GO


CREATE INDEX [IX_dashboards_widgets_dashboard_dataset_visualization_id] ON [dbo].[dashboards_widgets] ([dashboard_dataset_visualization_id]);
GO


CREATE INDEX [IX_dashboards_widgets_dashboard_tab_id] ON [dbo].[dashboards_widgets] ([dashboard_tab_id]);
GO


CREATE INDEX [IX_data_columns_flows_inflow_flow_id] ON [dbo].[data_columns_flows] ([inflow_flow_id]);
GO


CREATE INDEX [IX_data_columns_flows_outflow_flow_id] ON [dbo].[data_columns_flows] ([outflow_flow_id]);
GO


CREATE INDEX [IX_data_flows_process_id] ON [dbo].[data_flows] ([process_id]);
GO


CREATE INDEX [IX_domain_links_domain_id] ON [dbo].[domain_links] ([domain_id]);
GO


CREATE INDEX [IX_domains_workflow_status_id] ON [dbo].[domains] ([workflow_status_id]);
GO


CREATE INDEX [IX_dq_rule_instances_database_id] ON [dbo].[dq_rule_instances] ([database_id]);
GO


CREATE INDEX [IX_dq_rule_instances_rule_id] ON [dbo].[dq_rule_instances] ([rule_id]);
GO


CREATE INDEX [IX_erd_links_areas_area_id] ON [dbo].[erd_links] ([areas_area_id]);
GO


CREATE INDEX [IX_erd_links_relation_id] ON [dbo].[erd_links] ([relation_id]);
GO


CREATE INDEX [IX_erd_nodes_areas_area_id] ON [dbo].[erd_nodes] ([areas_area_id]);
GO


CREATE INDEX [IX_erd_nodes_table_id] ON [dbo].[erd_nodes] ([table_id]);
GO


CREATE INDEX [IX_erd_nodes_columns_area_id] ON [dbo].[erd_nodes_columns] ([area_id]);
GO


CREATE INDEX [IX_erd_nodes_columns_column_id] ON [dbo].[erd_nodes_columns] ([column_id]);
GO


CREATE INDEX [IX_erd_nodes_columns_node_id] ON [dbo].[erd_nodes_columns] ([node_id]);
GO


CREATE INDEX [IX_erd_post_its_areas_area_id] ON [dbo].[erd_post_its] ([areas_area_id]);
GO


CREATE INDEX [IX_feedback_user_id] ON [dbo].[feedback] ([user_id]);
GO


CREATE INDEX [IX_feedback_comments_feedback_id] ON [dbo].[feedback_comments] ([feedback_id]);
GO


CREATE INDEX [IX_feedback_comments_user_id] ON [dbo].[feedback_comments] ([user_id]);
GO


CREATE INDEX [IX_glossary_mappings_term_id] ON [dbo].[glossary_mappings] ([term_id]);
GO


CREATE INDEX [IX_glossary_term_relationships_destination_term_id] ON [dbo].[glossary_term_relationships] ([destination_term_id]);
GO


CREATE INDEX [IX_glossary_term_relationships_source_term_id] ON [dbo].[glossary_term_relationships] ([source_term_id]);
GO


CREATE INDEX [IX_glossary_term_relationships_type_id] ON [dbo].[glossary_term_relationships] ([type_id]);
GO


CREATE INDEX [IX_glossary_terms_database_id] ON [dbo].[glossary_terms] ([database_id]);
GO


CREATE INDEX [IX_glossary_terms_parent_id] ON [dbo].[glossary_terms] ([parent_id]);
GO


CREATE INDEX [IX_glossary_terms_type_id] ON [dbo].[glossary_terms] ([type_id]);
GO


CREATE INDEX [IX_glossary_terms_workflow_statuses_workflow_status_id] ON [dbo].[glossary_terms] ([workflow_statuses_workflow_status_id]);
GO


CREATE INDEX [IX_lookups_database_id] ON [dbo].[lookups] ([database_id]);
GO


CREATE INDEX [IX_lookups_workflow_statuses_workflow_status_id] ON [dbo].[lookups] ([workflow_statuses_workflow_status_id]);
GO


CREATE INDEX [IX_lookups_values_lookup_id] ON [dbo].[lookups_values] ([lookup_id]);
GO


CREATE INDEX [IX_notifications_notification_text_id] ON [dbo].[notifications] ([notification_text_id]);
GO


CREATE INDEX [IX_parameters_procedure_id] ON [dbo].[parameters] ([procedure_id]);
GO


CREATE INDEX [IX_parameters_report_id] ON [dbo].[parameters] ([report_id]);
GO


CREATE INDEX [IX_permissions_role_id] ON [dbo].[permissions] ([role_id]);
GO


CREATE INDEX [IX_permissions_user_group_id] ON [dbo].[permissions] ([user_group_id]);
GO


CREATE INDEX [IX_permissions_user_id] ON [dbo].[permissions] ([user_id]);
GO


CREATE INDEX [IX_portal_activity_logs_session_id] ON [dbo].[portal_activity_logs] ([session_id]);
GO


CREATE INDEX [IX_procedures_database_id] ON [dbo].[procedures] ([database_id]);
GO


CREATE INDEX [IX_reports_database_id] ON [dbo].[reports] ([database_id]);
GO


CREATE INDEX [IX_tables_database_id] ON [dbo].[tables] ([database_id]);
GO


CREATE INDEX [IX_tables_relations_fk_table_id] ON [dbo].[tables_relations] ([fk_table_id]);
GO


CREATE INDEX [IX_tables_relations_pk_table_id] ON [dbo].[tables_relations] ([pk_table_id]);
GO


CREATE INDEX [IX_tables_relations_columns_column_fk_id] ON [dbo].[tables_relations_columns] ([column_fk_id]);
GO


CREATE INDEX [IX_tables_relations_columns_column_pk_id] ON [dbo].[tables_relations_columns] ([column_pk_id]);
GO


CREATE INDEX [IX_tables_relations_columns_table_relation_id] ON [dbo].[tables_relations_columns] ([table_relation_id]);
GO


CREATE INDEX [IX_triggers_table_id] ON [dbo].[triggers] ([table_id]);
GO


CREATE INDEX [IX_unique_constraints_table_id] ON [dbo].[unique_constraints] ([table_id]);
GO


CREATE INDEX [IX_unique_constraints_columns_column_id] ON [dbo].[unique_constraints_columns] ([column_id]);
GO


CREATE INDEX [IX_unique_constraints_columns_unique_constraint_id] ON [dbo].[unique_constraints_columns] ([unique_constraint_id]);
GO


CREATE INDEX [IX_users_user_groups_user_group_id] ON [dbo].[users_user_groups] ([user_group_id]);
GO


CREATE INDEX [IX_users_user_groups_user_id] ON [dbo].[users_user_groups] ([user_id]);
GO


CREATE INDEX [IX_workflow_rules_custom_field_id] ON [dbo].[workflow_rules] ([custom_field_id]);
GO


CREATE INDEX [IX_workflow_rules_role_id] ON [dbo].[workflow_rules] ([role_id]);
GO


CREATE INDEX [IX_workflow_rules_user_group_id] ON [dbo].[workflow_rules] ([user_group_id]);
GO


CREATE INDEX [IX_workflow_rules_workflow_status_id] ON [dbo].[workflow_rules] ([workflow_status_id]);
GO


CREATE INDEX [IX_workflow_status_history_status_id] ON [dbo].[workflow_status_history] ([status_id]);
GO


CREATE INDEX [IX_workflow_statuses_workflow_id] ON [dbo].[workflow_statuses] ([workflow_id]);
GO



CREATE ROLE [users];
GO
CREATE ROLE [admins];
GO
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON SCHEMA::[dbo] TO [users];
GO
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON SCHEMA::[dbo] TO [admins];
GO
INSERT INTO [version] ([version], [update], [release], [stable]) VALUES (10, N'3', N'0', N'1');
GO
INSERT INTO [roles] ([name], [default]) VALUES (N'Admin', 0);
GO
INSERT INTO [role_actions] ([role_id], [action_code]) SELECT [role_id], [action_code] FROM [roles] CROSS JOIN (VALUES (N'WEB_ACCESS'), (N'DOCUMENTATION_VIEW'), (N'DOCUMENTATION_EDIT'), (N'COMMUNITY_VIEW'), (N'COMMUNITY_EDIT'), (N'SOURCE_CONNECTION_VIEW'), (N'PROFILING_VIEW_DISTRIBUTION'), (N'PROFILING_VIEW_DATA'), (N'SCRIPTS_VIEW'), (N'SCHEMA_CHANGES_VIEW'), (N'AI_DESCRIPTION_GENERATE'), (N'ADMIN'), (N'HISTORY_VIEW'), (N'BADGE'), (N'MANAGE_EXTERNAL_QUERIES')) AS [actions] ([action_code]) WHERE [name] = N'Admin';
GO
