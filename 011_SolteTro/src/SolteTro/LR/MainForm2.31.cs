namespace SolteTro.LR
{
	public partial class MainForm2 : System.Windows.Forms.Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenSetPriAdvForm(object sender, System.EventArgs e)
		{
			// The main window keeps at most one instance of each settings dialog. This scan looks
			// for an already open one before a new one is created.
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				// Open dialogs are matched by comparing a value read from each entry against a
				// fixed string. Each handler uses its own string, so changing one breaks the
				// single-instance check for that dialog only.
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(249912)))
				{
					// The dialog that is already open is brought forward. The return below means
					// no duplicate is created.
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			// This point is reached only when no matching dialog was found.
			SolteTro.LR.Dialog.SetPriAdvForm form = new SolteTro.LR.Dialog.SetPriAdvForm();
			gBJQPcTZxNjwlmN5T7Dm(form, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenKeyWordsForm(object sender, System.EventArgs e)
		{
			// The sender may not be a menu item. In that case menuItem is null and is still passed
			// on below.
			System.Windows.Forms.ToolStripMenuItem menuItem = sender as System.Windows.Forms.ToolStripMenuItem;
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(29028)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Robot.Frm_KeyWords frm_KeyWords = new SolteTro.LR.Robot.Frm_KeyWords();
			// The new dialog is given a value derived from the menu item that raised the event
			// before it is shown.
			YGj80BTl0eVJpa6qRgiN(frm_KeyWords, MnJDhLTvJBTAjlNkBtqc(menuItem));
			gBJQPcTZxNjwlmN5T7Dm(frm_KeyWords, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenSettingsForm(object sender, System.EventArgs e)
		{
			// The fields below are gathered in a fixed order and then joined into one string, so
			// reordering the Add calls changes the position of every later field.
			System.Diagnostics.Process process = (System.Diagnostics.Process)V1vltATpefWUvUFTj4xD();
			System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
			parts.Add((string)l35pwUTvWS3h0EosL09k(XrNhDwTloEfgOI7UX76A(E6DSj2TvLJ83Kn4fVPHh(NWfNapT2MHUtISWKd3aK()))));
			parts.Add((string)l35pwUTvWS3h0EosL09k(XrNhDwTloEfgOI7UX76A(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()))));
			parts.Add((string)l35pwUTvWS3h0EosL09k(XrNhDwTloEfgOI7UX76A(((PublicData)kPcEH6T2nv4dPsNx4uqI()).serverurl1)));
			parts.Add((string)l35pwUTvWS3h0EosL09k(XrNhDwTloEfgOI7UX76A(((PublicData)kPcEH6T2nv4dPsNx4uqI()).sn)));
			parts.Add((string)l35pwUTvWS3h0EosL09k(((PublicData)kPcEH6T2nv4dPsNx4uqI()).quanxianint.ToString()));
			// A site page-view count of zero is written as a fixed replacement string rather than
			// "0".
			parts.Add((string)l35pwUTvWS3h0EosL09k(((PublicData)kPcEH6T2nv4dPsNx4uqI()).sitepv == 0L ? pHaYxoToIcMst3wBbSa3(249942) : ((PublicData)kPcEH6T2nv4dPsNx4uqI()).sitepv.ToString()));
			parts.Add((string)l35pwUTvWS3h0EosL09k(XrNhDwTloEfgOI7UX76A(C8aIKsTZgE8iYYNCbcvV(NWfNapT2MHUtISWKd3aK())).ToString()));
			// This field is one of two fixed strings, chosen by a static flag.
			parts.Add((string)l35pwUTvWS3h0EosL09k(hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.H6xEjfPYden ? pHaYxoToIcMst3wBbSa3(16558) : pHaYxoToIcMst3wBbSa3(9930)));
			parts.Add((string)l35pwUTvWS3h0EosL09k(Xy8WpeTpXg90sXvY4I1E(process)));
			string info = (string)qW6seNT2VZtcv8avUNCJ(pHaYxoToIcMst3wBbSa3(249956), iUPUOkTX8LsKZFLUBeWF(pHaYxoToIcMst3wBbSa3(242388), FrKnPqTpdfRjrgYQKCc1(parts)));
			// The field list is built before the scan, so it is built even when an open settings
			// dialog is only brought forward.
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(73342)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Dialog.frmSettings frmSettings = new SolteTro.LR.Dialog.frmSettings();
			gBJQPcTZxNjwlmN5T7Dm(frmSettings, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenSetPriAutoAnswerForm(object sender, System.EventArgs e)
		{
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				// This uses the same single-instance pattern as the other dialog handlers, with
				// its own match string.
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(249968)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Dialog.SetPriAutoAnswerForm form = new SolteTro.LR.Dialog.SetPriAutoAnswerForm();
			gBJQPcTZxNjwlmN5T7Dm(form, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenSetPriFriendNameForm(object sender, System.EventArgs e)
		{
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(250012)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Dialog.SetPriFriendNameForm form = new SolteTro.LR.Dialog.SetPriFriendNameForm();
			gBJQPcTZxNjwlmN5T7Dm(form, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenConsumeKeywordsForm(object sender, System.EventArgs e)
		{
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(250056)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Dialog.Frm_Consumekeywords frm_Consumekeywords = new SolteTro.LR.Dialog.Frm_Consumekeywords();
			gBJQPcTZxNjwlmN5T7Dm(frm_Consumekeywords, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void QueueSessionCommand(object sender, System.EventArgs e)
		{
			// Without a current session there is nothing to address, so the handler does nothing.
			if ((object)((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid == null)
			{
				return;
			}
			// The session must also have a row in the shared data set. If the row is gone, nothing
			// is queued for that session id.
			System.Data.DataRow dataRow = (System.Data.DataRow)Ij7LvQTl2HiK45Q7CV4v(X9Y4qiT2HdTy5dvSNAup(((PublicData)kPcEH6T2nv4dPsNx4uqI()).ods), ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid);
			if (dataRow == null)
			{
				return;
			}
			// Only cmd and sid are set. Every other field keeps its default value.
			HttpRequestPM httpRequestPM = default(HttpRequestPM);
			httpRequestPM.cmd = (string)pHaYxoToIcMst3wBbSa3(247360);
			httpRequestPM.sid = ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid;
			// The request is added only if TaskList has no matching entry. Repeated clicks
			// therefore leave at most one pending copy of this command for the session.
			if (!WEQ7nhT2BBgLMDjd7lij(TaskList, (object)httpRequestPM))
			{
				kyxiTqT2auNBieprUPju(TaskList, (object)httpRequestPM);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenMultipleSitesSettingForm(object sender, System.EventArgs e)
		{
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(250098)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Dialog.Frm_MultipleSitesSetting form = new SolteTro.LR.Dialog.Frm_MultipleSitesSetting();
			gBJQPcTZxNjwlmN5T7Dm(form, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenMyContactsForm(object sender, System.EventArgs e)
		{
			for (int index = 0; index < ((System.Array)hq5uhhT0XSGx7foJ1QWV(this)).Length; index++)
			{
				if (O9tU9CTZ21dwjaxHyecS(oQBR7yTl7qtBHcMOATXJ(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]), pHaYxoToIcMst3wBbSa3(185080)))
				{
					cx73fBT0Ym3QTO9QfJYx(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					qEKQodT0Ks3ZP8CpgqJN(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					ifGiiqT0o6AddkLEVi8y(((object[])hq5uhhT0XSGx7foJ1QWV(this))[index]);
					return;
				}
			}
			SolteTro.LR.Dialog.Frm_MyContacts form = new SolteTro.LR.Dialog.Frm_MyContacts();
			gBJQPcTZxNjwlmN5T7Dm(form, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void QueueSessionRequest(object sender, System.EventArgs e)
		{
			// The handler returns early when this check on the current session id is true, so no
			// request is built and the state change below is not made.
			if (ScXNNeT2uk8UMgCVncKY(((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid))
			{
				return;
			}
			// This runs before the request is queued, so the change applies whether or not a
			// matching request is already pending.
			lUck3aTvPY0RfbawUxXc(PIa6vYR8WbM, false);
			HttpRequestPM httpRequestPM = default(HttpRequestPM);
			httpRequestPM.cmd = (string)pHaYxoToIcMst3wBbSa3(247592);
			httpRequestPM.sid = ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid;
			// As in QueueSessionCommand, an existing matching entry in TaskList keeps a second
			// copy from being added.
			if (!WEQ7nhT2BBgLMDjd7lij(TaskList, (object)httpRequestPM))
			{
				kyxiTqT2auNBieprUPju(TaskList, (object)httpRequestPM);
			}
		}
	}
}
