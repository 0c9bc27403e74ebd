/*
 * Parsed server reply, or a locally built ERROR with the exception message when sending fails.
 */
namespace Brarovo.Front.Api.YandexPlugin
{
    public class Response
    {
        public Response(Status status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public Status status { get; set; }

        public string message { get; set; }
    }
}
