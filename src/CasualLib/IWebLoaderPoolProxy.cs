/*
 * What a web loader's pool does with it: adopt it, queue it, and take it back when it finished or failed.
 */
namespace CasualLib
{
    public interface IWebLoaderPoolProxy
    {
        void Attach(WebLoader loader);
        void Ready(WebLoader loader);
        void Finish(WebLoader loader);
        void Error(WebLoader loader);
    }
}
