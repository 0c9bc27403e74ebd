/*
 * Holds a status code and message, and an error-code enum.
 */
namespace FenneTor.Util
{
    public sealed partial class OperationStatus
    {
        public int statusCode;

        public string message;
    }

    public enum DAErrorCodes
    {
        /// <summary>
        /// Same number as HTTP's 401 Unauthorized status.
        /// </summary>
        InvalidAuthKey = 401
    }
}
