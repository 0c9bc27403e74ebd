namespace FenneTor.Dto.FileUploader
{
    /// <summary>The file a storage authorization is asked for: where it goes, its length and hash.</summary>
    public sealed class DataRequestClass
    {
        public string endPointURL { get; set; }
        public string contentLength { get; set; }
        public string contentHash { get; set; }
    }

    /// <summary>A storage authorization: its date, authorization header and security token.</summary>
    public sealed class DataResponseClass
    {
        public string date { get; set; }
        public string authorizationHeader { get; set; }
        public string securityToken { get; set; }
    }

    public sealed class AuthTokenRequestClass
    {
        public string deviceAuthKey { get; set; }
        public DataRequestClass data { get; set; }
    }

    public sealed class AuthTokenResponseClass
    {
        public string message { get; set; }
        public DataResponseClass data { get; set; }
    }
}
