using System.Runtime.Serialization;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace FenneTor.Http
{
    /// <summary>
    /// DataContract means only members marked DataMember get serialized.
    /// </summary>
    [DataContract]
    sealed class BaseRequest
    {
        public BaseRequest()
        {
        }

        [DataMember]
        public object data { get; set; }
    }
}
