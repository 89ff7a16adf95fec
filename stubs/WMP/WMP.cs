// STAND-IN for the Windows Media Player interop (WMPLib), a sound device that can't run here: only the called
// members. Its COM class can't be created on this machine, so the callers' failure paths run.
namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
        void stop();
        void pause();
    }

    public interface WindowsMediaPlayer
    {
        string URL { get; set; }
        IWMPControls controls { get; }
    }
}
