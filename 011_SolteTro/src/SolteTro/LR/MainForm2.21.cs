/*
 * Turns a prompt data set of counts into a tray balloon and one alert. Each positive count adds a
 * balloon line when its Show setting is on, and the balloon is shown for Config.Period seconds.
 * The first positive count in priority order picks the sound and either a popup or a window flash.
 * Any exception is logged instead of being raised.
 */
using System;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR
{
	public partial class MainForm2 : Form
	{
		void TimerTick(object sender, EventArgs e)
		{
		}

		void ShowPrompt(DS.PromptDS prmDS)
		{
			try{
				if (prmDS == null) {
					return;
				}
				// str stays null until a line is added, so a null check later means there is
				// nothing to show.
				string str = null;

				int pc1 = StdConvert.ToInt32(prmDS.GetValue(PMT.TOTAL));
				if ((pc1>0)&&(Config.ShowTotal)) str += "คำเตือนทั้งหมด:" +pc1.ToString()+"รายการ\n";

				int pc2 = StdConvert.ToInt32(prmDS.GetValue(PMT.WARNING));
				if ((pc2>0)&&(Config.ShowWarning)) str += "มีการแจ้งเตือน:" +pc2.ToString()+"รายการ\n";

				int pc3 = StdConvert.ToInt32(prmDS.GetValue(PMT.ERROR));
				if ((pc3>0)&&(Config.ShowError)) str += "มีผิดพลาด:" +pc3.ToString()+"รายการ\n";

				int pc4 = StdConvert.ToInt32(prmDS.GetValue(PMT.RECALL));
				if ((pc4>0)&&(Config.ShowRecall)) str += "ความเห็น Recall ใหม่:" +pc4.ToString()+"รายการ\n";

				int pc5 = 0;
				// pc5 is read only when km26rJXWMhF is true; otherwise it stays 0 and the last
				// branch cannot run.
				if (km26rJXWMhF) {
					pc5 = StdConvert.ToInt32(prmDS.GetValue(PMT.PROCESS));
					if ((pc5>0)&&(Config.ShowRecall)) str += "กำลังประมวลผล:" +pc5.ToString()+"รายการ";
				}

				if (str != null) {
					// Period is in seconds, so a value of 5 gives a 5000 ms balloon.
					notifyIcon1.ShowBalloonTip(Config.Period*1000,Message.Get(Msg.TITLE),str,ToolTipIcon.Info);
				}

				// Only the first matching branch runs: total, then error plus recall, then
				// warning, then process. For example, pc1=0, pc3=1 and pc2=3 play the error sound.
				// A popup takes the place of the flash, and the flash also needs the matching Show
				// setting.
				if (pc1>0) {
					if (Config.SoundTotal) {
						PlaySound(Config.SoundTotalFile);
					}
					if (Config.PopupTotal) {
						SwitchVisible(true);
					}else if (Config.ShowTotal) {
						FlashWindow(this.Handle,true);
					}
				}else if ((pc3+pc4)>0) {
					if (Config.SoundError) {
						PlaySound(Config.SoundErrorFile);
					}
					if (Config.PopupError) {
						SwitchVisible(true);
					}else if (Config.ShowError) {
						FlashWindow(this.Handle,true);
					}
				}else if (pc2>0) {
					if (Config.SoundWarning) {
						PlaySound(Config.SoundWarningFile);
					}
					if (Config.PopupWarning) {
						SwitchVisible(true);
					}else if (Config.ShowWarning) {
						FlashWindow(this.Handle,true);
					}
				}else if (pc5>0) {
					if (Config.SoundProcess) {
						PlaySound(Config.SoundProcessFile);
					}
					if (Config.PopupProcess) {
						SwitchVisible(true);
					}else if (Config.ShowRecall) {
						FlashWindow(this.Handle,true);
					}
				}
			}catch(Exception ex){
				LibException.Log(Message.Get(Msg.UNCAUGHT_ERROR,ex.ToString()));
			}

		}
	}

}
