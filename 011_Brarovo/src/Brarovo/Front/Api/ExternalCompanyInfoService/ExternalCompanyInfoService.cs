/*
 * Registers a provider with the host that looks up company details by tax id through a cloud API.
 * The constructor picks a settings group from the application settings, logs it, creates the cloud
 * client and registers GetCompanyInfo. If no settings are found, it shuts the plugin down instead.
 * Each lookup sends the host department id, the tax id and the chosen settings. It then maps the
 * reply onto the host's company info type, or returns null when the reply has none.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Reactive.Disposables;
using Newtonsoft.Json;
using Brarovo.Front.Api.Attributes;
using Brarovo.Front.Api.CloudApi.Client;
using Brarovo.Front.Api.ExternalCompanyInfoService.Properties;

namespace Brarovo.Front.Api.ExternalCompanyInfoService
{
	[PluginLicenseModuleId(21008008)]
	[SuppressMessage("ReSharper", "UnusedType.Global")]
	public sealed class ExternalCompanyInfoService : IFrontPlugin
	{
		private const string IsActiveKey = "IsActive";
		private const string Route = "PluginsExternalOrganizationsV2/GetCompanyExternalInfo";

		private readonly CloudApiClient CloudTransportClient;
		private Dictionary<string, string> ServiceSettings { get; set; }

		private readonly CompositeDisposable subscriptions = new CompositeDisposable();

		private readonly HttpClient httpClient = new HttpClient
		{
			BaseAddress = new Uri("http://localhost:9035/api/"),
		};

		public ExternalCompanyInfoService()
		{
			// Each settings property overwrites ServiceSettings, and the loop stops at the first
			// group whose IsActive value parses true; if none does, the last group read is kept.
			// An IsActive value other than true or false makes bool.Parse throw.
			foreach (SettingsProperty settingsProp in Settings.Default.Properties)
			{
				ServiceSettings = ServiceSettingsToDictionary(Settings.Default[settingsProp.Name] as StringCollection);
				if (ServiceSettings.TryGetValue(IsActiveKey, out var isActiveValue) && bool.Parse(isActiveValue))
					break;
			}

			// Null only when there are no settings properties at all, since the helper never
			// returns null.
			if (ServiceSettings == null)
			{
				PluginContext.Shutdown("The problem occurred when launching the plugin. Check the service settings and restart the plugin.");
				return;
			}
			foreach (var parameter in ServiceSettings)
				PluginContext.Log.Info($"{parameter.Key} set to: {parameter.Value}");
			PluginContext.Log.Info($"Route set to: {Route}");

			CloudTransportClient = new CloudApiClient();

			PluginContext.Operations.RegisterExternalCompanyInfoSearchProvider(GetCompanyInfo);
		}

		private static Dictionary<string, string> ServiceSettingsToDictionary(StringCollection settings)
		{
			var servicesParamsDictionary = new Dictionary<string, string>();
			if (settings == null)
				return servicesParamsDictionary;
			foreach (var setting in settings)
			{
				// IsActive=true gives key IsActive and value true; a=b=c keeps a and c; =x leaves
				// one part and is skipped. A repeated key makes Add throw.
				var splitedParameter = setting.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
				if (splitedParameter.Length >= 2)
					servicesParamsDictionary.Add(splitedParameter.First(), splitedParameter.Last());
			}
			return servicesParamsDictionary;
		}

		private Api.Data.Brd.ExternalCompanyInfo GetCompanyInfo(string taxId)
		{
			try
			{
				var request = new CompanyInfoRequest { OrganizationId = PluginContext.Operations.GetHostRestaurant().DepartmentId, CustomerVatId = taxId, Params = ServiceSettings };

				PluginContext.Log.Info($"Request: {request}, Route: {Route}");

				var response = CloudTransportClient.Call<CompanyInfoRequest, GetCompanyExternalInfoResponse>(Route, request);

				PluginContext.Log.Info($"Response: {JsonConvert.SerializeObject(response, Formatting.Indented)}");

				var info = response?.CompanyExternalInfo;

				// Null strings become empty, except Building, which stays null or is cut to at
				// most 8 characters, so Building 12A becomes Building.
				return info == null
					? null
					: new Api.Data.Brd.ExternalCompanyInfo(
						info.Company ?? String.Empty, info.TaxId ?? String.Empty, info.FiscalCode ?? string.Empty,
						info.RecipientCode ?? string.Empty, info.Email ?? String.Empty, info.Postcode ?? String.Empty,
						info.Country ?? String.Empty, info.Region ?? String.Empty, info.City ?? string.Empty,
						info.Street ?? String.Empty, info.Building?.Substring(0, Math.Min(8, info.Building.Length)));
			}
			catch (Exception e)
			{
				// Logged and rethrown, so the host still sees the failure.
				PluginContext.Log.Error($"Error while calling CloudApiClient method GetCompanyExternalInfo. ExceptionType = {e.GetType().FullName}, Message = {e.Message}");

				throw;
			}
		}

		public void Dispose()
		{
			subscriptions.Dispose();
		}
	}
}
