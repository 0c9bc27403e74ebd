/*
 * Wraps the terminal's REST endpoints on the configured server: pairing, starting sale or refund
 * transactions, polling a transaction's state, cancelling the current transaction and fetching
 * reports. Each public call builds a URL from the server and terminal settings and goes through
 * Get, Post or Delete. Those helpers attach the bearer token, log the traffic and turn any
 * exception into a null result, except Delete, which only logs. Pair must succeed first so that
 * token holds a value for the authenticated calls. JSON replies are then mapped onto the response
 * classes.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Brarovo.Front.Api.PaxPlugin
{
	public static class Pax
	{
		/// <summary>
		/// Read from settings when the class first loads. Connect overwrites both this and the
		/// setting after a successful pairing, so later requests use the new value.
		/// </summary>
		public static string token { get; set; } = Properties.Settings.Default.token;

		public static PairResponse Pair(string code, string tid)
		{
			// Sent without the bearer header, since no token exists before pairing; an empty or
			// failed reply gives null.
			var result = Get(url: $"https://{Properties.Settings.Default.server}/POSitiveWebLink/1.0.0/rest/pair", query: "pairingCode=" + code + "&tid=" + tid, auth: false);
			if(string.IsNullOrEmpty(result)) return null;
			return JsonConvert.DeserializeObject<PairResponse>(result);
		}

		/// <summary>
		/// Returns the uti the terminal assigns, or null on an HTTP failure or an empty reply.
		/// Amounts go in minor units and are truncated by the int cast, so 12.345 becomes 1234.
		/// </summary>
		public static string Transaction(string id, decimal sum, string type, decimal? grat = null)
		{
			var url = $"https://{Properties.Settings.Default.server}/POSitiveWebLink/1.0.0/rest/transaction?tid={Properties.Settings.Default.terminal}";
			var request = new TransactionRequest() {
				transType = type,
				amountTrans = (int)(sum*100),
			};
			// A null or empty id leaves uti null, and the Ignore setting drops it from the JSON
			// along with a missing gratuity.
			if(!string.IsNullOrEmpty(id)) request.uti = id;
			if(grat != null) request.amountGratuity = (int)(grat.Value*100);

			var rstr = Post(url, JsonConvert.SerializeObject(request, new JsonSerializerSettings {NullValueHandling = NullValueHandling.Ignore }));
			if(rstr == null) return null;
			var r = JsonConvert.DeserializeObject<TransctionState>(rstr);
			return r?.uti;
		}

		public static void CancelTransaction()
		{
			Delete($"https://{Properties.Settings.Default.server}/POSitiveWebLink/1.0.0/rest/transaction?tid={Properties.Settings.Default.terminal}");
		}

		internal static TransctionState GetState(string uti)
		{
			try
			{
				var url = $"https://{Properties.Settings.Default.server}/POSitiveWebLink/1.0.0/rest/transaction";
				var res = Get(url, $"tid={Properties.Settings.Default.terminal}&uti={uti}");
				if(res == null) return null;
				// Any reply that is not a JSON object, and any parse error, comes back as null, so
				// the caller simply polls again.
				if(!res.StartsWith("{")) return null;
				return JsonConvert.DeserializeObject<TransctionState>(res);
			}
			catch(Exception ex)
			{
				return null;
			}
		}

		public static Report Report(string report)
		{
			string url = $"https://{Properties.Settings.Default.server}/POSitiveWebLink/1.0.0/rest/reports";
			var query = $"tid={Properties.Settings.Default.terminal}&reportType={report}&disablePrinting=false";
			var result = Get(url, query);
			if(string.IsNullOrEmpty(result)) return null;
			return JsonConvert.DeserializeObject<Report>(result);
		}

		private static string Get(string url, string query, bool auth = true)
		{
			try
			{
				// The query, which for Pair carries the pairing code, is logged only for
				// authenticated calls, and so is the reply.
				PluginContext.Log.Info("GET " + url + (auth ? "?" + query : ""));
				WebClient wc = new WebClient();
				if(auth)
				{
					wc.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + token);
					wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
				}
				var str = wc.DownloadString(url + "?" + query);
				if(auth) PluginContext.Log.Info(str);
				return str;
			}
			catch(WebException ex)
			{
				PluginContext.Log.Error(ex.ToString());
				// For HTTP error statuses the server's body is read and logged before the response
				// is closed and null returned.
				var s = ex.Response?.GetResponseStream();
				if(s != null)
				{
					var text = new StreamReader(s).ReadToEnd();
					PluginContext.Log.Info(text);
				}
				ex.Response?.Close();
				return null;
			}
			catch(Exception ex)
			{
				PluginContext.Log.Error(ex.ToString());
				return null;
			}
		}

		private static void Delete(string url)
		{
			// Runs on the thread pool and returns at once; callers never see the outcome, which is
			// only logged.
			Task.Run(() =>
			{
				try
				{
					PluginContext.Log.Info("DELETE " + url);
					WebClient wc = new WebClient()
					{
						Headers = {
							{ HttpRequestHeader.Authorization, "Bearer " + token },
							{ HttpRequestHeader.ContentType, "application/json" },
						}
					};
					var str = wc.UploadString(url, "DELETE", "");
					PluginContext.Log.Info(str);
				}
				catch(WebException ex)
				{
					PluginContext.Log.Error(ex.ToString());
					var s = ex.Response?.GetResponseStream();
					if(s != null)
					{
						var text = new StreamReader(s).ReadToEnd();
						PluginContext.Log.Info(text);
					}
					ex.Response?.Close();
				}
				catch(Exception ex)
				{
					PluginContext.Log.Error(ex.ToString());
				}
			});
		}

		private static string Post(string url, string request, bool auth = true)
		{
			try
			{
				PluginContext.Log.Info("POST " + url);
				PluginContext.Log.Info(request);
				WebClient wc = new WebClient();
				if(auth)
				{
					wc.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + token);
					wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
				}
				var str = wc.UploadString(url, request);
				PluginContext.Log.Info(str);
				return str;
			}
			catch(WebException ex)
			{
				PluginContext.Log.Error(ex.ToString());
				var s = ex.Response?.GetResponseStream();
				if(s != null)
				{
					var text = new StreamReader(s).ReadToEnd();
					PluginContext.Log.Info(text);
				}
				ex.Response?.Close();
				return null;
			}
			catch(Exception ex)
			{
				PluginContext.Log.Error(ex.ToString());
				return null;
			}
		}
	}
}
