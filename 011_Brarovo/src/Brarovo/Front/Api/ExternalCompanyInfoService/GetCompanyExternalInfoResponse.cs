/*
 * Wraps the reply of the company lookup call; GetCompanyInfo treats a null response or a null
 * CompanyExternalInfo as no company found.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Brarovo.Front.Api.ExternalCompanyInfoService
{
	[DataContract][SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
	public class GetCompanyExternalInfoResponse
	{
		[DataMember(IsRequired = false)]
		public CompanyExternalInfo CompanyExternalInfo { get; }

		public GetCompanyExternalInfoResponse(CompanyExternalInfo companyExternalInfo)
		{
			CompanyExternalInfo = companyExternalInfo;
		}
	}
}
