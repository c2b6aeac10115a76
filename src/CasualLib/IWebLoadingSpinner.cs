/*
 * Shown while a web loader is loading, hidden when it is done.
 */
namespace CasualLib
{
    public interface IWebLoadingSpinner
    {
        void Show();
        void Hide();
    }
}
