/*
 * Keeps approved payment records in memory and persists them as data.json in the plug-in's data
 * directory, from which the static constructor reloads them. A missing file or null JSON gives an
 * empty list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brarovo.Front.Api.PaxPlugin
{
	public static class Storage
	{
		private static List<TransctionState> data { get; set; }
		static readonly object lock_obj = new object();

		static Storage()
		{
			var path = Path.Combine(PluginContext.Integration.GetDataStorageDirectoryPath(), "data.json");
			if(!File.Exists(path))
			{
				data = new List<TransctionState>();
				return;
			}
			data = JsonConvert.DeserializeObject<List<TransctionState>>(File.ReadAllText(path));
			if(data == null) data = new List<TransctionState>();
		}

		public static void AddData(TransctionState item)
		{
			data.Add(item);
		}

		public static void RemoveData(Guid OrderId)
		{
			data.RemoveAll(a => a.orderId == OrderId);
		}

		public static void Save()
		{
			lock(lock_obj)
			{
				System.IO.File.WriteAllText(Path.Combine(PluginContext.Integration.GetDataStorageDirectoryPath(), "data.json"), JsonConvert.SerializeObject(data));
			}
		}

		/// <summary>
		/// LastOrDefault returns the newest matching record when several share an order and
		/// transaction.
		/// </summary>
		internal static TransctionState GetData(Guid OrderId, Guid transaction) => data.LastOrDefault(a => a.orderId == OrderId && a.transaction == transaction);

		/// <summary>
		/// Replaces the list in memory only; Save must follow for the file to be cleared.
		/// </summary>
		internal static void RemoveAllData() => data = new List<TransctionState>();
	}


}
