using Microsoft.AspNetCore.SignalR;
using System.Reflection;
using System.Text.Json;
using Brivitro.Api.Configuration;
using Brivitro.Api.Configuration.Sentry;
using Brivitro.Api.Configuration.Swashbuckle;
using Brivitro.Api.Extensions.ServiceCollection;
using Brivitro.Api.Hubs;
using Brivitro.Api.Middlewares;
using Brivitro.Api.Services.BackgroundServices;
using Brivitro.Application;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.HealthChecks;
using Brivitro.Persistence;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Repository.Services.Settings;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;

namespace Brivitro.Api
{
    /// <summary>
    /// Registers and joins the API's services and request pipeline. Startup, StartupDemo and StartupSAAS (picked by
    /// the host environment) fill the three hooks: where the e-mail settings come from, the user session services
    /// and the OAuth2 services.
    /// </summary>
    public abstract class StartupBase
    {
        public const string CorsPolicyName = "BrivitroClient";
        public const string HealthCheckPath = "/health";
        public const string NotificationHubPath = "/hubs/notifications";
        public const string AiDescriptionsHubPath = "/hubs/ai-descriptions";

        protected StartupBase(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        protected abstract void AddEmailSettings(IServiceCollection services);

        protected abstract void AddUserSessionServicesConfiguration(IServiceCollection services);

        protected abstract void AddOAuth2Configuration(IServiceCollection services);

        public virtual void ConfigureServices(IServiceCollection services)
        {
            // The web's object kinds (tree nodes, feedback, dependencies ...) for the shared enums.
            ObjectTypesStrategy.SetStrategy(new WebObjectTypesStrategy());

            // Settings bound from appsettings.json.
            services.ConfigureAppSettings(Configuration);
            services.Configure<Settings.NotificationSettings>(Configuration.GetSection("Notifications"));

            // Sign-in: JWT bearer is the default scheme; the SAML session has a cookie scheme of its own.
            services.ConfigureJwt(Configuration);
            services.ConfigureSaml(Configuration);
            services.AddAuthorization();

            // The API's own registrations (Brivitro.Api), feature by feature.
            services.AddBase();
            services.AddSettings();
            services.AddSieve();
            services.AddActivityLog();
            services.AddClassification();
            services.AddDataLineage();
            services.AddFeedback();
            services.AddFollowing();
            services.AddKeyword();
            services.AddLogin();
            services.AddNotification();
            services.AddObject();
            services.AddPermission();
            services.AddPermissionAttributes();
            services.AddProfiling();
            services.AddSCTS();
            services.AddStewardHub();
            services.AddUsersManagement();
            services.AddValidations();

            AddEmailSettings(services);
            AddUserSessionServicesConfiguration(services);
            AddOAuth2Configuration(services);

            // The layers below: MediatR handlers (Brivitro.Application) and persistence (Brivitro.Persistence), health checks (Brivitro.HealthChecks).
            services.AddApplication();
            services.AddPersistence();
            services.AddBrivitroHealthChecks(Configuration);
            services.AddAutoMapper(cfg => { }, GetMappingAssemblies());

            // Background jobs whose intervals come from the "DataWarehouse" and "Notifications" sections (the
            // notification sender and the cleanup are registered by AddNotification).
            services.AddHostedService<RefreshDataWarehouseTablesBackgroundService>();
            services.AddHostedService<NonApiWorkflowStatusChangeScannerBackgroundService>();

            services.AddMemoryCache();
            services.AddControllers();
            services.AddSignalR(options => options.AddFilter<AuthenticationHubFilter>());
            services.AddCors(options => options.AddPolicy(CorsPolicyName, policy => ConfigureCors(policy)));
            services.AddEndpointsApiExplorer();
            services.AddSwaggerGen(options =>
            {
                options.SwaggerDoc("v1", new OpenApiInfo { Title = "Brivitro API", Version = "v1" });
                options.CustomSchemaIds(type => type.FullName);
                options.OperationFilter<ParameterOperationFilter>();
                options.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
                {
                    Name = "Authorization",
                    In = ParameterLocation.Header,
                    Type = SecuritySchemeType.Http,
                    Scheme = "bearer",
                    BearerFormat = "JWT"
                });
                options.AddSecurityRequirement(new OpenApiSecurityRequirement
                {
                    {
                        new OpenApiSecurityScheme { Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = "Bearer" } },
                        new string[0]
                    }
                });
            });
        }

        public virtual void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            SentryConfiguration sentryConfiguration = SentryConfiguration.FromConfiguration(Configuration);

            app.UseCustomExceptionHandler(sentryConfiguration);

            if (env.IsDevelopment())
            {
                app.UseSwagger();
                app.UseSwaggerUI();
            }

            app.UseRouting();
            app.UseCors(CorsPolicyName);
            app.UseSentryTracing(sentryConfiguration);
            app.UseAuthentication();
            app.UseAuthorization();
            app.UseMiddleware<InitializeMiddleware>();
            app.UseMiddleware<ActivityLogMiddleware>();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapHealthChecks(HealthCheckPath, new HealthCheckOptions { ResponseWriter = WriteHealthReport });
                endpoints.MapHub<NotificationHub>(NotificationHubPath);
                endpoints.MapHub<AiDescriptionsHub>(AiDescriptionsHubPath);
                endpoints.MapControllers();
            });
        }

        /// <summary>
        /// The front end at ClientSettings:Url may call the API and its hubs with credentials; without a URL no other
        /// origin is allowed.
        /// </summary>
        private void ConfigureCors(Microsoft.AspNetCore.Cors.Infrastructure.CorsPolicyBuilder policy)
        {
            string clientUrl = Configuration.GetSection(nameof(ClientSettings)).Get<ClientSettings>()?.Url;
            if (string.IsNullOrWhiteSpace(clientUrl))
            {
                return;
            }

            policy.WithOrigins(clientUrl.TrimEnd('/'))
                .AllowAnyHeader()
                .AllowAnyMethod()
                .AllowCredentials();
        }

        /// <summary>
        /// The assemblies that hold AutoMapper profiles: persistence, application and this API.
        /// </summary>
        private static Assembly[] GetMappingAssemblies()
        {
            return new[]
            {
                typeof(Brivitro.Persistence.DependencyInjection).Assembly,
                typeof(Brivitro.Application.DependencyInjection).Assembly,
                typeof(StartupBase).Assembly
            };
        }

        /// <summary>
        /// The overall status and each check with its status, description and data, as JSON; the status code is
        /// 200 when healthy or degraded and 503 when unhealthy.
        /// </summary>
        private static Task WriteHealthReport(HttpContext context, HealthReport report)
        {
            context.Response.ContentType = "application/json";
            var body = new
            {
                status = report.Status.ToString(),
                totalDuration = report.TotalDuration.TotalMilliseconds,
                checks = report.Entries.ToDictionary(
                    entry => entry.Key,
                    entry => new
                    {
                        status = entry.Value.Status.ToString(),
                        description = entry.Value.Description,
                        data = entry.Value.Data,
                        tags = entry.Value.Tags
                    })
            };
            return context.Response.WriteAsync(JsonSerializer.Serialize(body));
        }
    }
}
