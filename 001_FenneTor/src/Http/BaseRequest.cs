using System.Runtime.Serialization;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace FenneTor.Http
{
    /// <summary>
    /// DataContract means only members marked DataMember get serialized; none exist yet.
    /// </summary>
    [DataContract]
    sealed class BaseRequest
    {
        public BaseRequest()
        {
        }
    }
}
