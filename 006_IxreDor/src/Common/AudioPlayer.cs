/*
 * Plays an audio URL through one Windows Media Player COM instance. The instance is created on the
 * first call and reused by later calls. Any thrown step is logged and makes the method return
 * false.
 */
using System;
using System.Diagnostics;

namespace IxreDor.Common
{ 
	public class AudioPlayer
	{
		private static WMPLib.WindowsMediaPlayer wmp;

		public static bool PlayAcc(string url)
		{
			//播放器初始
			try
			{
				
				//有后续操作时，只执行一次以下代码
				if (wmp == null)
				{
					Type t = Type.GetTypeFromCLSID(new Guid("6BF52A52-394A-11d3-B153-00C04F79FAA6"));
					wmp = (WMPLib.WindowsMediaPlayer)Activator.CreateInstance(t);
				}
				wmp.URL = url;
				
				wmp.controls.play();
				return true;
			}
			catch (Exception ex)
			{
				ErrorLog.AddDebug("通知语速放音异常故障" + ex.ToString());
				return false;
			}
		}

		private static void Output(object sendProcess, DataReceivedEventArgs output)
		{
			Process process = sendProcess as Process;
			// Echoes the received line only after the sending process has exited with code 1.
			if (process.HasExited && process.ExitCode == 1)
			{
				Console.WriteLine(output.Data);
			}
		}
	}
}
