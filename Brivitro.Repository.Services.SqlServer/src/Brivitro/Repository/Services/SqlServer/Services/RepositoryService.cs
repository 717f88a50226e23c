/*
 * Connects the web application to a Brivitro repository on SQL Server and creates its first
 * account. ConnectionString is read once from the options snapshot. SetRepository validates a
 * newly entered connection, requires a version row of at least 7, optionally swaps in a dedicated
 * login, and stores the result through the settings service. CountRepositoryUsers,
 * CheckLoginExists and CreateFirstAccount guard first-account setup with a static flag shared by
 * every instance in the process. Login, user and license rows are written with direct ADO.NET
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Brivitro.Helpers;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Exceptions;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Settings.Cryptography;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.SqlServer.Services;

public class RepositoryService : BaseService, IRepositoryService
{
	/// <summary>
	/// Appears only in the SetRepository error text, which together with DEDICATED_USERS_LIMIT
	/// lists brivitro_web_app, then brivitro_web_app_2 up to brivitro_web_app_100.
	/// </summary>
	public const string DEDICATED_USER_NAME = "brivitro_web_app";
	public const int DEDICATED_USERS_LIMIT = 100;
	/// <summary>
	/// Captured once at construction, so a connection string that SetRepository stores later is not
	/// seen by this instance.
	/// </summary>
	public string ConnectionString { get; }

	private static readonly object lockFirstAccount = new();
	/// <summary>
	/// Shared by all instances and starts true. CountRepositoryUsers clears it once it finds
	/// licenses or an Azure SQL database, and only ResetFirstAccountAttemptFlag sets it back.
	/// </summary>
	private static bool isFirstAccount = true;

	private static bool IsFirstAccountAttempt
	{
		get
		{
			lock (lockFirstAccount)
			{
				return isFirstAccount;
			}
		}
		set
		{
			lock (lockFirstAccount)
			{
				isFirstAccount = value;
			}
		}
	}
	
	private readonly IPermissionService repositoryPermissionService;
	private readonly IRepositoryManagementService repositoryManagementService;
	private readonly ICacheStorage cacheStorage;
	private readonly IAzureSqlDatabaseChecker azureSqlDatabaseChecker;
	private readonly IRepositoryUserManager repositoryUserManager;
	private readonly IRepositorySettingsProvider repositorySettingsProvider;
	private readonly IAppSettingsService appSettingsService;
	private readonly IRepositoryUpgradeService repositoryUpgradeService;
	private readonly IRepositoryConfigurationService repositoryConfigurationService;
	private readonly IRepositoryVersionProvider repositoryVersionProvider;
	private readonly IDatabaseConnectionBuilder databaseConnectionBuilder;

	public RepositoryService(RepositoryDbContext repositoryContext, 
		IOptionsSnapshot<DefaultConnection> defaultConnection,
		IPermissionService repositoryPermissionService,
		IRepositoryManagementService repositoryManagementService,
		ICacheStorage cacheStorage,
		IAzureSqlDatabaseChecker azureSqlDatabaseChecker, 
		IRepositoryUserManager repositoryUserManager,
		IRepositorySettingsProvider repositorySettingsProvider, 
		IAppSettingsService appSettingsService, 
		IRepositoryUpgradeService repositoryUpgradeService,
		IRepositoryConfigurationService repositoryConfigurationService,
		IRepositoryVersionProvider repositoryVersionProvider, 
		IDatabaseConnectionBuilder databaseConnectionBuilder)
		: base(repositoryContext)
	{
		ConnectionString = defaultConnection.Value.ConnectionString;
		this.repositoryPermissionService = repositoryPermissionService;
		this.repositoryManagementService = repositoryManagementService;
		this.cacheStorage = cacheStorage;
		this.azureSqlDatabaseChecker = azureSqlDatabaseChecker;
		this.repositoryUserManager = repositoryUserManager;
		this.repositorySettingsProvider = repositorySettingsProvider;
		this.appSettingsService = appSettingsService;
		this.repositoryUpgradeService = repositoryUpgradeService;
		this.repositoryConfigurationService = repositoryConfigurationService;
		this.repositoryVersionProvider = repositoryVersionProvider;
		this.databaseConnectionBuilder = databaseConnectionBuilder;
	}

	/// <summary>
	/// The port is appended only when it is set and not 1433: server "srv" with port 1450 gives
	/// "srv,1450", while port 1433 or null gives just "srv". The Windows type uses integrated
	/// security and sends no credentials. Other types send the login and password, with null
	/// becoming empty, plus the Authentication mode chosen by the enum helper.
	/// </summary>
	private SqlConnectionStringBuilder ToConnectionStringBuilder(RepositoryConnection data)
	{
		var c = new SqlConnectionStringBuilder()
		{
			DataSource = data.Port is not null && data.Port != 1433 ? $"{data.ServerName},{data.Port}" : data.ServerName,
			TrustServerCertificate = true,
			IntegratedSecurity = data.RepositoryConnectionType == RepositoryConnectionTypeEnum.RepositoryConnectionType.Windows
		};

		if (data.RepositoryConnectionType != RepositoryConnectionTypeEnum.RepositoryConnectionType.Windows)
		{
			c.UserID = data.Login ?? "";
			c.Password = data.Password ?? "";
			c.Authentication = RepositoryConnectionTypeEnum.GetSqlServerAuthenticationMethod(data.RepositoryConnectionType);
		}

		return c;
	}

	public async Task<RepositoryInfoDTO> GetRepositoryInfo() => new RepositoryInfoDTO(await repositoryPermissionService.IsUserPermittedAsync(RoleActionType.RoleAction.SourceConnectionView), ConnectionString);

	public string GetConnectionString() => SimpleAES.GetEncrypted(ConnectionString);

	/// <summary>
	/// Only log entries whose Stable flag is false are returned, reduced to their id and error
	/// message.
	/// </summary>
	public async Task<IEnumerable<DatabaseUpdateLogDTO>> GetDatabaseUpdateLog() => await RepositoryContext.DatabaseUpdateLog
		.Where(x => x.Stable == false)
		.Select(x => new DatabaseUpdateLogDTO
		{
			Id = x.Id,
			ErrorMessage = x.ErrorMessage
		}).ToListAsync();
	
	/// <summary>
	/// The createDedicatedUser argument is passed on to the management service.
	/// </summary>
	public Task CreateRepository(RepositoryConnection repository, bool createDedicatedUser = false)
		=> repositoryManagementService.CreateRepository(repository, false, ConnectionString, createDedicatedUser: createDedicatedUser);

	public static void ResetFirstAccountAttemptFlag() => IsFirstAccountAttempt = true;

	/// <summary>
	/// Once the flag is cleared, this returns 1 without a query, so callers then only learn that
	/// some account exists. Azure SQL returns 1 and clears the flag straight away. Otherwise the
	/// license rows are counted, and the flag stays set only for 0: for example, 3 licenses return
	/// 3 and every later call returns 1. Any failure returns 0.
	/// </summary>
	public async Task<int> CountRepositoryUsers(string connectionString)
	{
		if (!IsFirstAccountAttempt)
		{
			return 1;
		}

		try
		{
			using SqlConnection connection = new(connectionString);

			if (await azureSqlDatabaseChecker.IsAzureSqlDatabase(connectionString))
			{
				IsFirstAccountAttempt = false;
				return 1;
			}
			var commandText = $@"SELECT count(1) as [count] FROM licenses";
			var command = new SqlCommand(commandText, connection);
			await command.Connection.OpenAsync();
			var reader = await command.ExecuteReaderAsync();
			reader.Read();
			int count = (int)reader["count"];
			IsFirstAccountAttempt = count == 0;
			return count;
		}
		catch
		{
			return 0;
		}
	}

	/// <summary>
	/// Works on whatever connection string it is given and returns true when a databases row with
	/// database_id 0 exists. The connection is disposed in finally, but errors from opening or
	/// querying reach the caller.
	/// </summary>
	public static async Task<bool> HasWelcomeDocumentation(string connectionString)
	{
		var db = new SqlConnection(connectionString);
		SqlCommand command;
		try
		{
			var commandText = $@"SELECT 1 FROM [databases] WHERE [database_id] = 0";
			command = new SqlCommand(commandText, db);
			await command.Connection.OpenAsync();
			return (await command.ExecuteReaderAsync()).HasRows;
		}
		finally
		{
			db?.Dispose();
		}
	}

	/// <summary>
	/// Returns the first version, in the provider's listing order, that is lower than or equal to
	/// appVersion. With no match, or an empty list, it throws with the version written as
	/// major.minor.build, e.g. 5.2.1.
	/// </summary>
	public RepositoryVersion FindCompatibleRepositoryVersionFor(Version appVersion)
	{
		foreach (var repositoryUpgradeVersion in repositoryVersionProvider.ListRepositoryUpgradeVersions())
		{
			if (repositoryUpgradeVersion.IsLowerOrEqual(appVersion))
			{
				return repositoryUpgradeVersion;
			}
		}
		
		throw new RepositoryNotSupportedException($"No matching repository version has been found for {appVersion.Major}.{appVersion.Minor}.{appVersion.Build} application version.");
	}
	
	/// <summary>
	/// Runs only before setup: after clearing the cache, it refuses when the configured string
	/// already counts as configured. The steps then run in order: credential check, version check,
	/// optional dedicated login, and finally the connected flag and the saved setting, both using
	/// the final connection string.
	/// </summary>
	public async Task SetRepository(RepositoryConnection repository, bool createDedicatedUser = false)
	{
		cacheStorage.ClearAll();
		SqlConnectionStringBuilder connection = ToConnectionStringBuilder(repository);
		connection.InitialCatalog = repository.Database;
		// Quoted name used in error messages; under integrated security it is the Windows identity
		// of the running process.
		string username = GetUsername(connection);
		if (ConnectionStringHelpers.IsConfigured(ConnectionString))
		{
			throw new RepositoryAlreadyConfiguredException("The repository is already configured.");
		}

		// This open only proves that the server is reachable and the credentials work; a
		// SqlException here becomes a message naming the user.
		try
		{
			using SqlConnection db = new(connection.ConnectionString);
			await db.OpenAsync();
		}
		catch (SqlException exception)
		{
			throw new RepositoryNotSupportedException($"Given credentials do not match for {username}. {exception.Message} {exception.InnerException?.Message}");
		}

		try
		{
			using SqlConnection db = new(connection.ConnectionString);
			// No rows means the database is not treated as a repository. That exception is not a
			// SqlException, so it passes the catch below, which only turns failures such as a
			// missing version table into its own message.
			var versions = new SqlCommand($@"SELECT * FROM version WHERE version >= 7", db);
			versions.Connection.Open();
			var dataReader = await versions.ExecuteReaderAsync();
			if (!dataReader.HasRows)
			{
				throw new RepositoryNotSupportedException(
					"The '" + repository.Database + "' database is not a Brivitro repository.");
			}
		}
		catch (SqlException)
		{
			throw new RepositoryNotSupportedException(
				"Cannot fetch version of the '" + repository.Database + "' repository.");
		}


		// The dedicated login is created with the credentials just verified. Its login and
		// password then replace those in the builder, with integrated security switched off, so
		// everything saved afterwards uses the dedicated login.
		if (createDedicatedUser)
		{
			try
			{
				var dedicatedUser = await repositoryUserManager.CreateDedicatedUser(
					connectionString: connection.ConnectionString,
					useTransaction: true, 
					grantSaPermission: true
				);

				connection.Password = dedicatedUser.Password;
				connection.UserID = dedicatedUser.Login;
				connection.IntegratedSecurity = false;
			}
			catch (SqlException)
			{
				throw new RepositoryNotSupportedException(
					$"Cannot create the '{DEDICATED_USER_NAME}' dedicated database user."
					+ $" Make sure that a '{DEDICATED_USER_NAME}', '{DEDICATED_USER_NAME}_2' .. '{DEDICATED_USER_NAME}_{DEDICATED_USERS_LIMIT}'"
					+ $" user doesn't exists in database and you have permissions to create new database user.");
			}
		}
			
		await repositoryConfigurationService.SetFlagWebCatalogConnected(connection.ConnectionString);
		appSettingsService.ChangeConfigConnectionString(connection.ConnectionString);
		await Task.Delay(2000); // wait for file to be saved

	  }

	/// <summary>
	/// The cache is cleared first; the upgrade then gets the given credentials and the configured
	/// connection string.
	/// </summary>
	public async Task UpgradeRepository(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType, string login, string password)
	{
		cacheStorage.ClearAll();
		await repositoryUpgradeService.UpgradeRepository(repositoryConnectionType, login, password, ConnectionString);
	}

	/// <summary>
	/// A missing login or password gives false, converted into a Result, without connecting. A
	/// connection that cannot be opened gives a cannotOpenDatabase failure. Otherwise the settings
	/// provider answers using the open connection built for the requested user.
	/// </summary>
	public async Task<Result<bool>> IsDboDefaultSchema(RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType, string login, string password)
	{
		if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(password))
		{
			return false;
		}

		SqlConnectionStringBuilder connectionBuilder = databaseConnectionBuilder.GetRequestedUserConnection(repositoryConnectionType, login, password, ConnectionString);
		await using SqlConnection db = new(connectionBuilder.ConnectionString);
		try
		{
			db.Open();
		}
		catch
		{
			return Result<bool>.Failure(ApplicationError.cannotOpenDatabase);
		}
		bool isDboDefaultSchema = await repositorySettingsProvider.IsDboDefaultSchema(db);
		return isDboDefaultSchema;
	}

	/// <summary>
	/// Probes the local SQLEXPRESS instance by Windows authentication with a 2-second timeout. It
	/// returns that server name only when the instance has no databases besides master, tempdb,
	/// model and msdb; existing user databases or any failure give null.
	/// </summary>
	public async Task<string> SearchLocalServerName()
	{
		string serverName = @"localhost\SQLEXPRESS";
		try
		{
			SqlConnectionStringBuilder connection = new()
			{
				DataSource = serverName,
				TrustServerCertificate = true,
				IntegratedSecurity = true,
				ConnectTimeout = 2
			};

			using SqlConnection db = new(connection.ConnectionString);
			SqlCommand command = new("SELECT name FROM master.dbo.sysdatabases WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb')", db);
			command.Connection.Open();
			var dataReader = await command.ExecuteReaderAsync();
			if (!dataReader.HasRows)
			{
				return serverName;
			}
			return null;
		}
		catch (Exception)
		{
			// server not found
			return null;
		}
	}

	public async Task<int> CountRepositoryUsers()
		=> await CountRepositoryUsers(ConnectionString);

	/// <summary>
	/// Doubles each escape character: "it's" with a quote becomes "it''s", and "a]b" with ']'
	/// becomes "a]]b". Null stays null. Callers pass ']' for bracketed names and a quote for string
	/// literals.
	/// </summary>
	private static string EscapeSql(string sql, char escape)
	{
		var replacement = escape.ToString();
		return sql?.Replace(replacement, replacement + replacement);
	}

	/// <summary>
	/// username must not be null, and it may not equal the configured login, ignoring case. sa and
	/// db_owner members get only a license row; anyone else also gets a login, a database user and
	/// roles.
	/// </summary>
	public async Task CreateFirstAccount(bool windowsAuthentication, string username, string password = null)
	{
		var builder = new SqlConnectionStringBuilder(ConnectionString);
		if (username.ToLower() == builder.UserID.ToLower())
		{
			throw new Exception("The login has already been used to connect the repository. Please provide different username.");
		}

		var isDbOwner = false;
		using (SqlConnection db = new(builder.ConnectionString))
		{
			try
			{
				db.Open();
				isDbOwner = await IsDbOwner(username, db);
			}
			catch (SqlException exception)
			{
				// Error 18456 is SQL Server's login failure. It leaves isDbOwner false and the
				// method continues, while any other SqlException is rethrown.
				if (exception.Number != 18456)
				{
					throw;
				}
			}
		}

		if (username?.ToLower().Equals("sa") == true || isDbOwner)
		{
			await CreateSpecialUserLicense(username, builder);
		}
		else
		{
			await CreateStandardUser(windowsAuthentication, username, password, builder);
		}
	}

	private string GetUsername(SqlConnectionStringBuilder connection) => !connection.IntegratedSecurity
		? "'" + connection.UserID + "'"
		: "'" + WindowsIdentity.GetCurrent().Name + "'";

	/// <summary>
	/// The query is parameterized, so the name needs no escaping. Only a first value of "1" means
	/// owner; 0 or NULL give false.
	/// </summary>
	private static async Task<bool> IsDbOwner(string username, SqlConnection db)
	{
		bool isDbOwner = false;
		using (SqlCommand checkRole = new(@"select is_rolemember('db_owner', @username) as is_dbowner", db))
		{
			checkRole.Parameters.AddWithValue("username", (object)username ?? DBNull.Value);
			var queryReading = await checkRole.ExecuteReaderAsync();
			while (queryReading.Read())
			{
				if (queryReading.HasRows)
				{
					isDbOwner = queryReading["is_dbowner"]?.ToString().Equals("1") == true;
					break;
				}
				else
				{
					isDbOwner = false;
				}
			}
			queryReading.Close();
		}
		return isDbOwner;
	}

	/// <summary>
	/// For sa or db_owner accounts, only the license row is inserted, in its own transaction.
	/// </summary>
	private static async Task CreateSpecialUserLicense(string username, SqlConnectionStringBuilder builder)
	{
		using SqlConnection db = new(builder.ConnectionString);
		db.Open();
		var transaction = db.BeginTransaction();
			
		var insert = new SqlCommand(GetTnsertLicenceCmdText(username, builder), db, transaction);
		await insert.ExecuteNonQueryAsync();
		transaction.Commit();
	}

	/// <summary>
	/// All commands share one transaction, and Commit follows only after the login, user, both
	/// roles and the license insert succeed. CheckLoginExists uses its own connection and throws
	/// once any license is counted, so this path serves only the first account.
	/// </summary>
	private async Task CreateStandardUser(bool windowsAuthentication, string username, string password, SqlConnectionStringBuilder builder)
	{
		using SqlConnection db = new(builder.ConnectionString);
		db.Open();
		var transaction = db.BeginTransaction();

		// An existing server login is reused; in that case only the database user, roles and
		// license are added.
		if (!await CheckLoginExists(username))
		{
			if (!windowsAuthentication)
			{
				// Names and password are interpolated into the command text, hence the doubled
				// brackets and quotes. Expiration checks are off, and the default database is the
				// repository catalog.
				var login =
					new SqlCommand(
						$@"create login[{EscapeSql(username, ']')}] with password = '{EscapeSql(password, '\'')}', check_expiration = off, default_database = [{EscapeSql(builder.InitialCatalog, ']')}]",
						db,
						transaction);
				await login.ExecuteNonQueryAsync();
			}
			else
			{
				try
				{
					var login =
						new SqlCommand(
							$@"create login[{EscapeSql(username, ']')}] from windows with default_database = [{EscapeSql(builder.InitialCatalog, ']')}]",
							db,
							transaction);
					await login.ExecuteNonQueryAsync();
				}
				catch (SqlException exception)
				{
					switch (exception.Number)
					{
						case 15401:
							throw new WindowsAuthNameNotFoundException(username,
								"The Windows Authentication user or group '" + username +
								"' not found. Check the name again.");
						case 15407:
							throw new WindowsAuthNameFormatException(username,
								"The '" + username +
								"' is not a valid Windows Authentication name. Give the complete name: <domain\\username>.");
						default:
							throw;
					}
				}
			}
		}

		var user =
			new SqlCommand($@"create user[{EscapeSql(username, ']')}] for login[{EscapeSql(username, ']')}]", db,
				transaction);
		await user.ExecuteNonQueryAsync();

		var userRole = new SqlCommand(
			"exec sp_addrolemember @rolename = 'users', @membername = '" + EscapeSql(username, '\'') + "'", db,
			transaction);
		await userRole.ExecuteNonQueryAsync();

		var adminRole = new SqlCommand(
			"exec sp_addrolemember @rolename = 'admins', @membername = '" + EscapeSql(username, '\'') + "'", db,
			transaction);
		await adminRole.ExecuteNonQueryAsync();

		var insert = new SqlCommand(GetTnsertLicenceCmdText(username, builder), db, transaction);
		await insert.ExecuteNonQueryAsync();
		transaction.Commit();
	}

	/// <summary>
	/// The license row gets an empty key, is_offline 0, and the configured connection's UserID as
	/// creator and modifier; that value is empty when the connection string has no user id.
	/// </summary>
	private static string GetTnsertLicenceCmdText(string username, SqlConnectionStringBuilder builder)
	{
		return
			$@"insert into licenses([login], [key], [created_by], [modified_by], [is_offline]) "
			+ $@"values('{EscapeSql(username, '\'')}', '', '{EscapeSql(builder.UserID, '\'')}', '{EscapeSql(builder.UserID, '\'')}', 0)";
	}

	/// <summary>
	/// Refuses once CountRepositoryUsers reports an account, including its flag-based 1, while a
	/// failed count of 0 lets the check run. An empty login gives false; otherwise it reports
	/// whether master.dbo.syslogins lists that name.
	/// </summary>
	public async Task<bool> CheckLoginExists(string login)
	{
		if (await CountRepositoryUsers() > 0)
		{
			throw new Exception("You can check if login is available until first account is created.");
		}

		if (string.IsNullOrEmpty(login))
		{
			return false;
		}
			
		using (SqlConnection db = new(ConnectionString))
		{
			var checkUserExists = new SqlCommand($@"select loginname from master.dbo.syslogins where loginname = @login", db);
			checkUserExists.Parameters.AddWithValue("login", login);
			checkUserExists.Connection.Open();
			var userReader = await checkUserExists.ExecuteReaderAsync();
			return await userReader.ReadAsync();
		}
	}
    
    public async Task<bool> IsIntegratedSecurityOnly()
    {
	    return await repositorySettingsProvider.IsIntegratedSecurityOnly(ConnectionString);
    }
}
