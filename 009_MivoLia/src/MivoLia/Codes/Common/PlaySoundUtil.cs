using System;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 播放提示音
    /// </summary>
    public class PlaySoundUtil
    {
        public static void PlaySoundFile(string file)
        {
            string path = Path.Combine(Application.StartupPath, file);
            if (!File.Exists(path))
            {
                ErrorLog.AddLog("PlaySoundFile 文件不存在:" + path);
                return;
            }
            using (SoundPlayer player = new SoundPlayer(path))
            {
                player.Play();
            }
        }
    }
}
