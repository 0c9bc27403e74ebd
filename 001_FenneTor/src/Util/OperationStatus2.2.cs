namespace FenneTor.Util
{
    public sealed partial class OperationStatus2
    {
        public int statusCode;

        public string message;
    }

    public enum DAErrorCodes
    {
        InvalidAuthKey = 401
    }
}
