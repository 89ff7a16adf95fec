// The program's sound player, which MainFrm, the report exporter and SetSoundFrm call and no file holds (written
// from its callers): a name without a folder is taken from the program's Media folder, as SetSoundFrm stores it.
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace SolteTro.LR
{
    internal static class PInvoke
    {
        /// <summary>Plays a .wav file without waiting; like the system call it stands for, a bad file is ignored.</summary>
        internal static void PlaySoundFile(string file)
        {
            try
            {
                if (!Path.IsPathRooted(file)) file = Path.Combine(Application.StartupPath, "Media", file);
                new SoundPlayer(file).Play();
            }
            catch { }
        }
    }
}
