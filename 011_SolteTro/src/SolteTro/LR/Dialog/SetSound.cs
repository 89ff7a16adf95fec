/*
 * Lets the user edit, for each of four events picked in a drop-down, whether a balloon shows,
 * whether something opens automatically, whether a sound plays and which sound file. The combo
 * box's selected index picks which group of Settings.Default properties every handler reads or
 * writes: 0 newvisitor, 1 newchat, 2 guestmsg, 3 transfer. Changing the index reloads the controls
 * from that group, and each control's change handler writes straight back into the same group, so
 * edits land in Settings.Default at once. OK passes the websiteid to PublicData.SaveSiteidUserSets
 * before closing; Cancel only closes and does not undo edits already written.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog;

public partial class SetSoundFrm : Form
{
	private IContainer components;

	private CheckBox showBalloonCheckBox;

	private CheckBox playSoundCheckBox;

	private Label soundLabel;

	private TextBox soundFileTextBox;

	private Button playButton;

	private Button browseButton;

	/// <summary>
	/// Its SelectedIndex is the shared key for every handler below; any index outside 0 to 3, such
	/// as -1 with nothing selected, makes them do nothing.
	/// </summary>
	private ComboBox eventComboBox;

	private Button okButton;

	private Button cancelButton;

	private Button resetButton;

	private CheckBox autoOpenCheckBox;

	private OpenFileDialog openFileDialog;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Resource keys such as lrvisitorcb do not match the field names. The handlers are attached
	/// here, so they also fire for later programmatic changes. okButton and cancelButton become the
	/// form's Accept and Cancel buttons, so Enter and Escape trigger them.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SetSoundFrm));
		showBalloonCheckBox = new CheckBox();
		playSoundCheckBox = new CheckBox();
		soundLabel = new Label();
		soundFileTextBox = new TextBox();
		playButton = new Button();
		browseButton = new Button();
		eventComboBox = new ComboBox();
		okButton = new Button();
		cancelButton = new Button();
		resetButton = new Button();
		autoOpenCheckBox = new CheckBox();
		openFileDialog = new OpenFileDialog();
		SuspendLayout();
		showBalloonCheckBox.AccessibleDescription = null;
		showBalloonCheckBox.AccessibleName = null;
		componentResourceManager.ApplyResources(showBalloonCheckBox, "lrvisitorcb");
		showBalloonCheckBox.BackgroundImage = null;
		showBalloonCheckBox.Font = null;
		showBalloonCheckBox.Name = "lrvisitorcb";
		showBalloonCheckBox.UseVisualStyleBackColor = true;
		showBalloonCheckBox.CheckedChanged += showBalloonCheckBox_CheckedChanged;
		playSoundCheckBox.AccessibleDescription = null;
		playSoundCheckBox.AccessibleName = null;
		componentResourceManager.ApplyResources(playSoundCheckBox, "lrchatcb");
		playSoundCheckBox.BackgroundImage = null;
		playSoundCheckBox.Font = null;
		playSoundCheckBox.Name = "lrchatcb";
		playSoundCheckBox.UseVisualStyleBackColor = true;
		playSoundCheckBox.CheckedChanged += playSoundCheckBox_CheckedChanged;
		soundLabel.AccessibleDescription = null;
		soundLabel.AccessibleName = null;
		componentResourceManager.ApplyResources(soundLabel, "label1");
		soundLabel.Font = null;
		soundLabel.Name = "label1";
		soundFileTextBox.AccessibleDescription = null;
		soundFileTextBox.AccessibleName = null;
		componentResourceManager.ApplyResources(soundFileTextBox, "mp3");
		soundFileTextBox.BackgroundImage = null;
		soundFileTextBox.Font = null;
		soundFileTextBox.Name = "mp3";
		soundFileTextBox.TextChanged += soundFileTextBox_TextChanged;
		playButton.AccessibleDescription = null;
		playButton.AccessibleName = null;
		componentResourceManager.ApplyResources(playButton, "btChatPlay");
		playButton.BackgroundImage = null;
		playButton.Font = null;
		playButton.Name = "btChatPlay";
		playButton.UseVisualStyleBackColor = true;
		playButton.Click += playButton_Click;
		browseButton.AccessibleDescription = null;
		browseButton.AccessibleName = null;
		componentResourceManager.ApplyResources(browseButton, "gbSoundChoose");
		browseButton.BackgroundImage = null;
		browseButton.Font = null;
		browseButton.Name = "gbSoundChoose";
		browseButton.UseVisualStyleBackColor = true;
		browseButton.Click += browseButton_Click;
		eventComboBox.AccessibleDescription = null;
		eventComboBox.AccessibleName = null;
		componentResourceManager.ApplyResources(eventComboBox, "playLength");
		eventComboBox.BackgroundImage = null;
		eventComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		eventComboBox.Font = null;
		eventComboBox.FormattingEnabled = true;
		eventComboBox.Items.AddRange(new object[4]
		{
			componentResourceManager.GetString("playLength.Items"),
			componentResourceManager.GetString("playLength.Items1"),
			componentResourceManager.GetString("playLength.Items2"),
			componentResourceManager.GetString("playLength.Items3")
		});
		eventComboBox.Name = "playLength";
		eventComboBox.SelectedIndexChanged += eventComboBox_SelectedIndexChanged;
		okButton.AccessibleDescription = null;
		okButton.AccessibleName = null;
		componentResourceManager.ApplyResources(okButton, "btOk");
		okButton.BackgroundImage = null;
		okButton.Font = null;
		okButton.Name = "btOk";
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += okButton_Click;
		cancelButton.AccessibleDescription = null;
		cancelButton.AccessibleName = null;
		componentResourceManager.ApplyResources(cancelButton, "btCancel");
		cancelButton.BackgroundImage = null;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Font = null;
		cancelButton.Name = "btCancel";
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += cancelButton_Click;
		resetButton.AccessibleDescription = null;
		resetButton.AccessibleName = null;
		componentResourceManager.ApplyResources(resetButton, "btStop");
		resetButton.BackgroundImage = null;
		resetButton.Font = null;
		resetButton.Name = "btStop";
		resetButton.UseVisualStyleBackColor = true;
		resetButton.Click += resetButton_Click;
		autoOpenCheckBox.AccessibleDescription = null;
		autoOpenCheckBox.AccessibleName = null;
		componentResourceManager.ApplyResources(autoOpenCheckBox, "lrguestmsgcb");
		autoOpenCheckBox.BackgroundImage = null;
		autoOpenCheckBox.Font = null;
		autoOpenCheckBox.Name = "lrguestmsgcb";
		autoOpenCheckBox.UseVisualStyleBackColor = true;
		autoOpenCheckBox.CheckedChanged += autoOpenCheckBox_CheckedChanged;
		openFileDialog.FileName = "openFileDialog1";
		componentResourceManager.ApplyResources(openFileDialog, "openFileDialog1");
		AcceptButton = okButton;
		AccessibleDescription = null;
		AccessibleName = null;
		AutoScaleMode = AutoScaleMode.None;
		componentResourceManager.ApplyResources(this, "$this");
		base.BackgroundImage = null;
		CancelButton = cancelButton;
		Controls.Add(autoOpenCheckBox);
		Controls.Add(resetButton);
		Controls.Add(cancelButton);
		Controls.Add(okButton);
		Controls.Add(eventComboBox);
		Controls.Add(browseButton);
		Controls.Add(playButton);
		Controls.Add(soundFileTextBox);
		Controls.Add(soundLabel);
		Controls.Add(playSoundCheckBox);
		Controls.Add(showBalloonCheckBox);
		Font = null;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Icon = null;
		MaximizeBox = false;
		base.Name = "SetSound";
		ShowIcon = false;
		ShowInTaskbar = false;
		ResumeLayout(performLayout: false);
		PerformLayout();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public SetSoundFrm()
	{
		InitializeComponent();
		Font = AppFonts.GetDefaultFont();
		// This must follow InitializeComponent: setting the index fires
		// eventComboBox_SelectedIndexChanged, which fills the controls from the newvisitor group,
		// and the handler is only wired there.
		eventComboBox.SelectedIndex = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void eventComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		LoadEventSettings();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LoadEventSettings()
	{
		int num = eventComboBox.SelectedIndex;
		switch (num)
		{
		case 0:
			showBalloonCheckBox.Checked = Settings.Default.newvisitor_ShowBalloon;
			autoOpenCheckBox.Checked = Settings.Default.newvisitor_AutoOpen;
			playSoundCheckBox.Checked = Settings.Default.newvisitor_PlaySound;
			soundFileTextBox.Text = Settings.Default.newvisitor_Sound;
			break;
		case 1:
			showBalloonCheckBox.Checked = Settings.Default.newchat_ShowBalloon;
			autoOpenCheckBox.Checked = Settings.Default.newchat_AutoOpen;
			playSoundCheckBox.Checked = Settings.Default.newchat_PlaySound;
			soundFileTextBox.Text = Settings.Default.newchat_Sound;
			break;
		case 2:
			showBalloonCheckBox.Checked = Settings.Default.guestmsg_ShowBalloon;
			autoOpenCheckBox.Checked = Settings.Default.guestmsg_AutoOpen;
			playSoundCheckBox.Checked = Settings.Default.guestmsg_PlaySound;
			soundFileTextBox.Text = Settings.Default.guestmsg_Sound;
			break;
		case 3:
			showBalloonCheckBox.Checked = Settings.Default.transfer_ShowBalloon;
			autoOpenCheckBox.Checked = Settings.Default.transfer_AutoOpen;
			playSoundCheckBox.Checked = Settings.Default.transfer_PlaySound;
			soundFileTextBox.Text = Settings.Default.transfer_Sound;
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void playSoundCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		switch (eventComboBox.SelectedIndex)
		{
		case 0:
			Settings.Default.newvisitor_PlaySound = playSoundCheckBox.Checked;
			break;
		case 1:
			Settings.Default.newchat_PlaySound = playSoundCheckBox.Checked;
			break;
		case 2:
			Settings.Default.guestmsg_PlaySound = playSoundCheckBox.Checked;
			break;
		case 3:
			Settings.Default.transfer_PlaySound = playSoundCheckBox.Checked;
			break;
		}
		// The file box, Browse and Play are usable only while sound is on for the current event.
		bool enabled = playSoundCheckBox.Checked;
		soundFileTextBox.Enabled = enabled;
		browseButton.Enabled = enabled;
		playButton.Enabled = enabled;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void okButton_Click(object sender, EventArgs e)
	{
		// Only the websiteid is passed; what gets saved is decided by PublicData.
		PublicData.SaveSiteidUserSets(Settings.Default.websiteid);
		Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void resetButton_Click(object sender, EventArgs e)
	{
		// Resets all four events, not just the selected one, to every option on with Windows
		// Ding.wav as the sound.
		Settings.Default.newvisitor_ShowBalloon = true;
		Settings.Default.newvisitor_AutoOpen = true;
		Settings.Default.newvisitor_PlaySound = true;
		Settings.Default.newvisitor_Sound = "Windows Ding.wav";
		Settings.Default.newchat_ShowBalloon = true;
		Settings.Default.newchat_AutoOpen = true;
		Settings.Default.newchat_PlaySound = true;
		Settings.Default.newchat_Sound = "Windows Ding.wav";
		Settings.Default.guestmsg_ShowBalloon = true;
		Settings.Default.guestmsg_AutoOpen = true;
		Settings.Default.guestmsg_PlaySound = true;
		Settings.Default.guestmsg_Sound = "Windows Ding.wav";
		Settings.Default.transfer_ShowBalloon = true;
		Settings.Default.transfer_AutoOpen = true;
		Settings.Default.transfer_PlaySound = true;
		Settings.Default.transfer_Sound = "Windows Ding.wav";
		// Refreshes the controls so the selected event shows the reset values.
		LoadEventSettings();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void cancelButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void playButton_Click(object sender, EventArgs e)
	{
		// The entry is lowercased before it reaches PInvoke.PlaySoundFile.
		string text = soundFileTextBox.Text.ToLower();
		if (text.StartsWith("http://"))
		{
			text = Application.StartupPath + "\\Media\\" + text;
		}
		PInvoke.PlaySoundFile(text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void browseButton_Click(object sender, EventArgs e)
	{
		string text = soundFileTextBox.Text.ToLower();
		if (text.StartsWith("http://"))
		{
			text = Application.StartupPath + "\\Media\\" + text;
		}
		// The picker opens in the Media folder under the application's start directory, with the
		// current entry as the suggested file name.
		openFileDialog.InitialDirectory = Application.StartupPath.ToLower() + "\\Media";
		openFileDialog.FileName = text;
		if (openFileDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		// Whatever file is chosen is kept lowercased.
		text = openFileDialog.FileName.ToLower();
		if (text.StartsWith(Application.StartupPath.ToLower() + "\\Media"))
		{
			text = text.Replace(Application.StartupPath.ToLower() + "\\Media\\", "");
		}
		// Setting the text raises soundFileTextBox_TextChanged, which stores it as the selected
		// event's sound.
		soundFileTextBox.Text = text;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void soundFileTextBox_TextChanged(object sender, EventArgs e)
	{
		// Every edit, typed or from Browse, becomes the selected event's sound at once, with no
		// check that the file exists.
		int num = eventComboBox.SelectedIndex;
		switch (num)
		{
		case 0:
			Settings.Default.newvisitor_Sound = soundFileTextBox.Text;
			break;
		case 1:
			Settings.Default.newchat_Sound = soundFileTextBox.Text;
			break;
		case 2:
			Settings.Default.guestmsg_Sound = soundFileTextBox.Text;
			break;
		case 3:
			Settings.Default.transfer_Sound = soundFileTextBox.Text;
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void showBalloonCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		switch (eventComboBox.SelectedIndex)
		{
		case 0:
			Settings.Default.newvisitor_ShowBalloon = showBalloonCheckBox.Checked;
			break;
		case 1:
			Settings.Default.newchat_ShowBalloon = showBalloonCheckBox.Checked;
			break;
		case 2:
			Settings.Default.guestmsg_ShowBalloon = showBalloonCheckBox.Checked;
			break;
		case 3:
			Settings.Default.transfer_ShowBalloon = showBalloonCheckBox.Checked;
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void autoOpenCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		switch (eventComboBox.SelectedIndex)
		{
		case 0:
			Settings.Default.newvisitor_AutoOpen = autoOpenCheckBox.Checked;
			break;
		case 1:
			Settings.Default.newchat_AutoOpen = autoOpenCheckBox.Checked;
			break;
		case 2:
			Settings.Default.guestmsg_AutoOpen = autoOpenCheckBox.Checked;
			break;
		case 3:
			Settings.Default.transfer_AutoOpen = autoOpenCheckBox.Checked;
			break;
		}
	}
}
