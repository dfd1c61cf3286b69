/*
 * Declares callback shapes for a successful result of any type and for an error carrying a message
 * and a code.
 */
namespace Assets.CustomAssets.Scripts.Foundation.Network
{
    public delegate void OkHandler<T>(T data);

    public delegate void ErrorHandler(string errorMessage, string errorCode);

    public interface IResponseHandler
    {
        void OkHandler<T>(T data);

        void ErrorHandler(string errorMessage, string errorCode);
    }
}
