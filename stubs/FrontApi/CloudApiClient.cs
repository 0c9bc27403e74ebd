// Stand-in for the POS front-end host's cloud API client: posts a request as JSON to the cloud
// address the host's appSettings name (CloudApiAddress) and reads the JSON answer back.
using System;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Brarovo.Front.Api.CloudApi.Client
{
    public class CloudApiClient
    {
        public TResponse Call<TRequest, TResponse>(string route, TRequest request)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                string address = ConfigurationManager.AppSettings["CloudApiAddress"];
                string answer = client.UploadString(new Uri(new Uri(address), route), JsonConvert.SerializeObject(request));
                return JsonConvert.DeserializeObject<TResponse>(answer);
            }
        }
    }
}
