/*
 * Reply outcome; callers treat anything other than OK as failure.
 */
namespace Brarovo.Front.Api.YandexPlugin
{
    public enum Status
    {
        OK,
        ERROR
    }
}
