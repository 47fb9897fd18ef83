/*
 * Contract for a splash display showing status text, progress and load completion.
 */
namespace SpinView
{
    public interface ISplashScreen
    {
        void AddMessage(string message);
        void SetProgress(uint progress);
        void LoadComplete();
    }
}
