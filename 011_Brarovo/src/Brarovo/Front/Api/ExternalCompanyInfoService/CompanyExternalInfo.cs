/*
 * Defines the data shapes for a company lookup. CompanyExternalInfo holds the company details
 * returned for a tax id; they are set once in its constructor and read through get-only
 * properties. CompanyInfoRequest carries the organization, tax id and settings that the plugin
 * sends. Data contract attributes mark the members that are serialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Brarovo.Front.Api.ExternalCompanyInfoService
{
	[DataContract][SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
	public class CompanyExternalInfo
	{
		[DataMember(IsRequired = false)]
		public string Company { get; }

		/// <summary>
		/// The only member marked required; every other field may be absent.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string TaxId { get; }

		[DataMember(IsRequired = false)]
		public string FiscalCode { get; }

		[DataMember(IsRequired = false)]
		public string RecipientCode { get; }

		[DataMember(IsRequired = false)]
		public string Email { get; }

		[DataMember(IsRequired = false)]
		public string Postcode { get; }

		[DataMember(IsRequired = false)]
		public string Country { get; }

		[DataMember(IsRequired = false)]
		public string Region { get; }

		[DataMember(IsRequired = false)]
		public string City { get; }

		[DataMember(IsRequired = false)]
		public string Street { get; }

		[DataMember(IsRequired = false)]
		public string Building { get; }

		/// <summary>
		/// Nullable so that an absent value stays distinct from false.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool? NonGovernamentalOrganization { get; }

		[DataMember(IsRequired = false)]
		public bool? SplitPayment { get; }

		public CompanyExternalInfo(string company, string taxId, string fiscalCode, string recipientCode,
			string email, string postcode, string country, string region, string city, string street, string building, bool? nonGovernamentalOrganization, bool? splitPayment)
		{
			Company = company;
			TaxId = taxId;
			FiscalCode = fiscalCode;
			RecipientCode = recipientCode;
			Email = email;
			Postcode = postcode;
			Country = country;
			Region = region;
			City = city;
			Street = street;
			Building = building;
			NonGovernamentalOrganization = nonGovernamentalOrganization;
			SplitPayment = splitPayment;
		}
	}

	/// <summary>
	/// Body of the cloud call made by GetCompanyInfo; unlike the response types, it has no data
	/// contract attributes.
	/// </summary>
	internal sealed class CompanyInfoRequest
	{
		public Guid OrganizationId { get; set; }
		public string CustomerVatId { get; set; }
		/// <summary>
		/// Holds the whole parsed settings dictionary, so every key=value setting is sent with the
		/// request.
		/// </summary>
		public Dictionary<string, string> Params { get; set; }
	}
}
