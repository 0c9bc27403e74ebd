/*
 * JSON shapes exchanged with the terminal: the transaction request, its state reply, the pairing
 * reply and the report totals, with amounts in minor units.
 */
using System;

namespace Brarovo.Front.Api.PaxPlugin
{
	public class TransctionState
	{
		public string responseCode { get; set; }
		/// <summary>
		/// Null while the terminal has no decision; Pay and Refund poll until it holds true or
		/// false.
		/// </summary>
		public bool? transApproved { get; set; }
		public bool? transCancelled { get; set; }
		public string errorText { get; set; }


		/// <summary>
		/// Not part of the reply: Pay fills these three before storing the record.
		/// </summary>
		public Guid orderId { get; set; }
		public Guid transaction { get; set; }
		public string uti { get; set; }
		public int amountGratuity { get; set; }
	}

	public class TransactionRequest
	{
		public string language { get; set; } = "en_GB";
		public string transType { get; set; }
		/// <summary>
		/// Minor units, so 12.34 is sent as 1234.
		/// </summary>
		public int amountTrans { get; set; }
		public int? amountGratuity { get; set; }
		public int amountCashback { get; set; }
		public string reference { get; set; } = "Test";
		public string uti { get; set; }
	}

	public class PairResponse
	{
		public string sserialNumber { get; set; }
		public string authToken { get; set; }
	}

	public class Report
	{
		public int cashbackAmount { get; set; }
		public int cashbackCount { get; set; }
		public int completionAmount { get; set; }
		public int completionCount { get; set; }
		public int gratuityAmount { get; set; }
		public int gratuityCount { get; set; }
		public int refundAmount { get; set; }
		public int refundCount { get; set; }
		public bool reportResponse { get; set; }
		public string reportType { get; set; }
		public int saleAmount { get; set; }
		public int saleCount { get; set; }
	}
}
