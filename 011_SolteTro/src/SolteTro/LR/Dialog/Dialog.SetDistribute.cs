/*
 * Builds a dialog whose tabs and controls depend on the user's distribute and upgrade rights, then
 * runs an HTTP post on a background worker and returns the outcome as the worker's result.
 * StartDistribute collects settings, locks the UI, shows the progress bar and sets the request
 * mode before it starts the worker. The worker sends the site id and every entry of the shared
 * hashtable as form fields. On the expected response header, it writes matching headers back into
 * that hashtable and returns the body as a MemoryStream; otherwise it returns a string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class SetDistribute : Form
	{
		public SetDistribute()
		{
			this.InitializeComponent();
			this.Font = this.ovdEqE1Untf.Font = SystemFonts.DialogFont;
			this.qlVEqD68ITr.SetToolTip(this.irpEqCbfnoe, PublicData.upgradeurl);
			this.irpEqCbfnoe.ForeColor = Color.Blue;
			this.irpEqCbfnoe.Text = PublicData.upgradeurl;
			this.VgtE6p5yWXw.Clear();
			this.QeGEqmwJMdv.Clear();
			this.zjpE6rwi4k7.Clear();
			this.SlCEqKQ3QNH.Clear();
			zt2EqiiOpyI = PublicData.HasRight(RightType.DistributeAll);
			// This flag is true only when the user lacks the all-rights flag but has the
			// own-rights flag, so at most one of the two flags is set and the layout branch below
			// picks one layout.
			rpWEqvxwk5C = !zt2EqiiOpyI && PublicData.HasRight(RightType.DistributeOwn);
			hUsEqrwnbvD = new Hashtable();
			// These four keys start empty; the worker posts them and then replaces each with the
			// URL-decoded response header of the same name.
			hUsEqrwnbvD.Add("425196", "");
			hUsEqrwnbvD.Add("425252", "");
			hUsEqrwnbvD.Add("425314", "");
			hUsEqrwnbvD.Add("425372", "");
			if (!zt2EqiiOpyI)
			{
				// Tabs are removed from the highest index down so earlier removals do not shift
				// the indexes of the tabs still to be removed.
				a93Eq7VaFmi.TabPages.RemoveAt(3);
				a93Eq7VaFmi.TabPages.RemoveAt(2);
				a93Eq7VaFmi.TabPages.RemoveAt(1);
			}
			else
			{
				vHLEquAn10b.Visible = false;
				eShEq5IGCIO.Visible = false;
				EZbEqGTtjp7.Visible = false;
			}
			// All five controls are hidden first and only the set matching the user's right is
			// shown again; with neither right, all five stay hidden.
			gLNEqlotKgs.Visible = false;
			EpTEqRKqUQm.Visible = false;
			Ta9EqWq0kPn.Visible = false;
			oRUEqOQWw2g.Visible = false;
			tMWEqwUhViZ.Visible = false;
			if (zt2EqiiOpyI)
			{
				Ta9EqWq0kPn.Visible = true;
				oRUEqOQWw2g.Visible = true;
				tMWEqwUhViZ.Visible = true;
			}
			else if (rpWEqvxwk5C)
			{
				gLNEqlotKgs.Visible = true;
				EpTEqRKqUQm.Visible = true;
				EpTEqRKqUQm.Location = new Point(24, 95);
				gLNEqlotKgs.Location = new Point(24, 121);
			}
			// Tab SvKEqFUqwZd is kept only when the user has the Upgrade right and the language
			// string is "_cn".
			CwREqfIvYjH = PublicData.HasRight(RightType.Upgrade) && RAString.Instance.getLang == "_cn";
			if (!CwREqfIvYjH)
			{
				a93Eq7VaFmi.TabPages.Remove(SvKEqFUqwZd);
			}
			RegisterCtrl();
		}

		private void setControlValue(bool en)
		{
			KVEEqVcVHpy.Enabled = en;
			cHZE6oA3jXl.Enabled = en;
			VgtE6p5yWXw.Enabled = en;
			kITEq0dgQjf.Enabled = en;
			QeGEqmwJMdv.Enabled = en;
			OkAEqQysvO4.Enabled = en;
			T7pE6vPB45W.Enabled = en;
			zjpE6rwi4k7.Enabled = en;
			NxNEqUAaQwf.Enabled = en;
			SlCEqKQ3QNH.Enabled = en;
			cd2E6iYsBiq.Enabled = en;
			A4XE63dgB70.Enabled = en;
			Y87Eq1kCuoD.Enabled = en;
			fC9Eqnms2YF.Enabled = en;
			CnvEqhrW2SS.Enabled = en;
			gXNEq4H9iVO.Enabled = en;
			VaZEqHaeBCS.Enabled = en;
		}

		private void StepProgress()
		{
			// The step shrinks as the bar fills: 5.2 below 65, 1.6 below 85, 0.2 below 95, 0.04
			// below 100. For example, thirteen ticks from 0 give 67.6, which shows as 68, so the
			// next tick adds 1.6. The bar shows the rounded value while f2PEqpMQXa2 keeps the
			// fraction. The 100 guard keeps the bar from going past its end.
			if (O5KEqcLxv5e.Value < 65)
			{
				f2PEqpMQXa2 += 5.2;
				if (f2PEqpMQXa2 <= 100)
				{
					O5KEqcLxv5e.Value = Convert.ToInt32(f2PEqpMQXa2);
				}
			}
			else if (O5KEqcLxv5e.Value < 85)
			{
				f2PEqpMQXa2 += 1.6;
				if (f2PEqpMQXa2 <= 100)
				{
					O5KEqcLxv5e.Value = Convert.ToInt32(f2PEqpMQXa2);
				}
			}
			else if (O5KEqcLxv5e.Value < 95)
			{
				f2PEqpMQXa2 += 0.2;
				if (f2PEqpMQXa2 <= 100)
				{
					O5KEqcLxv5e.Value = Convert.ToInt32(f2PEqpMQXa2);
				}
			}
			else if (O5KEqcLxv5e.Value < 100)
			{
				f2PEqpMQXa2 += 0.04;
				if (f2PEqpMQXa2 <= 100)
				{
					O5KEqcLxv5e.Value = Convert.ToInt32(f2PEqpMQXa2);
				}
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			StepProgress();
		}

		private void StartDistribute()
		{
			// A second start while the worker is running is ignored.
			if (UbMEqgVKUhx.IsBusy)
			{
				return;
			}
			CollectSettings();
			YtdEqaNk9C6 = new OperatorsDS1();
			QjcEqqxK3mf.Enabled = false;
			JEqEqIa59dB.Enabled = false;
			a93Eq7VaFmi.Enabled = false;
			kYoEqTcdhDj.Enabled = false;
			o30EqMsTFy3.Text = RAString.Uploading;
			O5KEqcLxv5e.Visible = true;
			O5KEqcLxv5e.Value = 0;
			oMjEq8cjbB0.Enabled = true;
			// This mode selects the first posting branch in the worker.
			t47Eq3F6Nv2 = "32S66725";
			UbMEqgVKUhx.RunWorkerAsync();
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			StreamReader sr = null;
			try
			{
				Zoos_Http.wwHttp wwt = new Zoos_Http.wwHttp();
				wwt.Timeout = 2;
				wwt.ThrowExceptions = true;
				wwt.Form("siteid", PublicData.Instance.sn);
				System.ComponentModel.BackgroundWorker backgroundWorker = sender as System.ComponentModel.BackgroundWorker;
				// Cancellation is checked before the request is built and again after the post.
				if (backgroundWorker.CancellationPending)
				{
					e.Cancel = true;
				}
				else
				{
					System.Collections.IDictionaryEnumerator en = (System.Collections.IDictionaryEnumerator)hUsEqrwnbvD.GetEnumerator();
					while (en.MoveNext())
					{
						System.Collections.DictionaryEntry item = (System.Collections.DictionaryEntry)en.Current;
						// A null value is sent as an empty string.
						wwt.Form(item.Key.ToString(), (item.Value == null) ? "" : item.Value.ToString());
					}
					if (t47Eq3F6Nv2 == "32S66725")
					{
						string url = PublicData.Instance.serverurl + "/API/UploadFile/GetReturnSoltetro?code=" + PublicData.code + "&siteid=" + PublicData.siteid + "&input=" + t47Eq3F6Nv2;
						sr = wwt.Post(url);
					}
					else if (t47Eq3F6Nv2 == "下载色块配方并转成Livews.sql")
					{
						// This mode needs the caller to pass a MemoryStream as the worker
						// argument. Its response reader is not kept, so sr stays null.
						MemoryStream msStream = (MemoryStream)e.Argument;
						wwt.Form("b1db8302", msStream);
						string url = PublicData.Instance.serverurl + "/API/UploadFile/GetReturnSoltetro?code=" + PublicData.code + "&siteid=" + PublicData.siteid + "&input=" + t47Eq3F6Nv2;
						wwt.Post(url);
					}
					if (backgroundWorker.CancellationPending)
					{
						e.Cancel = true;
					}
					else if (wwt.Error)
					{
						e.Result = wwt.ErrorMessage;
					}
					else
					{
						string text;
						// If the header is missing, text is null and becomes the result. If the
						// header has any other value, that value becomes the result.
						if ((text = wwt.ResponseHeaders["82e1"]) != null)
						{
							if (text == "bec09102")
							{
								string[] allKeys = wwt.ResponseHeaders.AllKeys;
								foreach (string text2 in allKeys)
								{
									if (hUsEqrwnbvD.ContainsKey(text2))
									{
										hUsEqrwnbvD[text2] = HttpUtility.UrlDecode(wwt.ResponseHeaders[text2]);
									}
								}
								System.IO.MemoryStream memoryStream = (System.IO.MemoryStream)wwt.GetResponseBinary(sr, false);
								// An empty body yields a fixed string result instead of the
								// stream.
								if (memoryStream.Length > 0)
								{
									e.Result = memoryStream;
								}
								else
								{
									e.Result = "f600e002";
								}
							}
							else
							{
								e.Result = text;
							}
						}
						else
						{
							e.Result = text;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions are logged and not rethrown, so e.Result stays unset.
				PublicData.WriteDebug("25872d2a" + ex.ToString());
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}
			}
		}
	}
}
