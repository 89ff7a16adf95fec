/*
 * Builds the dialog's controls, applies their localized text and layout from the form's resources,
 * and attaches their event handlers, including a cancellable background worker and a 400 ms timer.
 */
using SolteTro.LR.Core;
using SolteTro.LR.Core.Resources;
using SolteTro.LR.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SetAllAutoAnswerFrm : Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetAllAutoAnswerFrm));
            this.captionLabel = new System.Windows.Forms.Label();
            this.answerComboBox = new System.Windows.Forms.ComboBox();
            this.autoAnswerCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.applyButton2 = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.answerGroupBox = new System.Windows.Forms.GroupBox();
            this.htmlEditor = new SolteTro.LR.HtmlEdit2();
            this.allAnswersRadio = new System.Windows.Forms.RadioButton();
            this.disableRadio = new System.Windows.Forms.RadioButton();
            this.answerGroup = new System.Windows.Forms.GroupBox();
            this.allowAutoCheckBox = new System.Windows.Forms.CheckBox();
            this.lbua6Vcd46C = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.modeComboBox = new System.Windows.Forms.ComboBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.statusStrip.SuspendLayout();
            this.answerGroupBox.SuspendLayout();
            this.answerGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "oVEa6Sot2cL");
            this.captionLabel.Name = "oVEa6Sot2cL";
            // 
            // answerComboBox
            // 
            this.answerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.answerComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.answerComboBox, "Cnva60J8LQS");
            this.answerComboBox.Name = "Cnva60J8LQS";
            this.answerComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLoad);
            // 
            // autoAnswerCheckBox
            // 
            resources.ApplyResources(this.autoAnswerCheckBox, "M2fa6KqmqGj");
            this.autoAnswerCheckBox.Name = "M2fa6KqmqGj";
            this.autoAnswerCheckBox.UseVisualStyleBackColor = true;
            this.autoAnswerCheckBox.TextChanged += new System.EventHandler(this.LoadAutoAnswers);
            this.autoAnswerCheckBox.CheckedChanged += new System.EventHandler(this.SaveAutoAnswers);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "sXUa6meGLtY");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Name = "sXUa6meGLtY";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnPollTick);
            // 
            // applyButton2
            // 
            resources.ApplyResources(this.applyButton2, "Bmaa6H63YDH");
            this.applyButton2.Name = "Bmaa6H63YDH";
            this.applyButton2.UseVisualStyleBackColor = true;
            this.applyButton2.Click += new System.EventHandler(this.BuildAnswerList);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            resources.ApplyResources(this.statusStrip, "VZwa62ScLFb");
            this.statusStrip.Name = "VZwa62ScLFb";
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "Wx2a67tbeGL";
            resources.ApplyResources(this.statusLabel, "Wx2a67tbeGL");
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "Evba6b5n4wk";
            resources.ApplyResources(this.progressBar, "Evba6b5n4wk");
            // 
            // worker
            // 
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoSetAllAnswers);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkerCompleted);
            // 
            // pollTimer
            // 
            this.pollTimer.Interval = 400;
            this.pollTimer.Tick += new System.EventHandler(this.zgca6JkTo9m);
            // 
            // answerGroupBox
            // 
            this.answerGroupBox.Controls.Add(this.htmlEditor);
            resources.ApplyResources(this.answerGroupBox, "KN1a63JE7FT");
            this.answerGroupBox.Name = "KN1a63JE7FT";
            this.answerGroupBox.TabStop = false;
            // 
            // htmlEditor
            // 
            this.htmlEditor.EnableEditorPad = false;
            this.htmlEditor.EnableEmotionPad = true;
            this.htmlEditor.EnableFontPad = false;
            this.htmlEditor.EnableImagePad = false;
            this.htmlEditor.EnableMessageClipPad = false;
            this.htmlEditor.EnableShockButton = false;
            this.htmlEditor.EnableSoundPad = true;
            this.htmlEditor.EnableTransparent = false;
            this.htmlEditor.EnableUBB = true;
            this.htmlEditor.EnableUBBPad = false;
            this.htmlEditor.IncomePost = false;
            this.htmlEditor.IsReadOnly = false;
            this.htmlEditor.LimitLength = 0;
            resources.ApplyResources(this.htmlEditor, "G98a6WnYqtO");
            this.htmlEditor.MessageMode = false;
            this.htmlEditor.Modified = false;
            this.htmlEditor.MultiLine = false;
            this.htmlEditor.Name = "G98a6WnYqtO";
            this.htmlEditor.SendMode = false;
            this.htmlEditor.ShowSoundPad = true;
            this.htmlEditor.ShowUBB = false;
            this.htmlEditor.TextChanged += new System.EventHandler(this.OnApplyClicked);
            this.htmlEditor.OnRecordSound += new SolteTro.LR.HtmlEdit2.OnRecordSoundHandler(this.SPva6pWMmSC);
            // 
            // allAnswersRadio
            // 
            resources.ApplyResources(this.allAnswersRadio, "kdra6E33e0e");
            this.allAnswersRadio.Checked = true;
            this.allAnswersRadio.Name = "kdra6E33e0e";
            this.allAnswersRadio.TabStop = true;
            this.allAnswersRadio.UseVisualStyleBackColor = true;
            this.allAnswersRadio.CheckedChanged += new System.EventHandler(this.OnDialogShown);
            // 
            // disableRadio
            // 
            resources.ApplyResources(this.disableRadio, "lBVa6udfhJ7");
            this.disableRadio.Name = "lBVa6udfhJ7";
            this.disableRadio.TabStop = true;
            this.disableRadio.UseVisualStyleBackColor = true;
            this.disableRadio.CheckedChanged += new System.EventHandler(this.UpdateButtonStates);
            // 
            // answerGroup
            // 
            this.answerGroup.Controls.Add(this.disableRadio);
            this.answerGroup.Controls.Add(this.allAnswersRadio);
            resources.ApplyResources(this.answerGroup, "hZwa6yPXQHI");
            this.answerGroup.Name = "hZwa6yPXQHI";
            this.answerGroup.TabStop = false;
            // 
            // allowAutoCheckBox
            // 
            resources.ApplyResources(this.allowAutoCheckBox, "LCOa6t19jZs");
            this.allowAutoCheckBox.Name = "LCOa6t19jZs";
            this.allowAutoCheckBox.UseVisualStyleBackColor = true;
            this.allowAutoCheckBox.TextChanged += new System.EventHandler(this.eWja6gby0dO);
            this.allowAutoCheckBox.CheckedChanged += new System.EventHandler(this.tuva6i7QIri);
            // 
            // lbua6Vcd46C
            // 
            resources.ApplyResources(this.lbua6Vcd46C, "lbua6Vcd46C");
            this.lbua6Vcd46C.Name = "lbua6Vcd46C";
            this.lbua6Vcd46C.UseVisualStyleBackColor = true;
            this.lbua6Vcd46C.Click += new System.EventHandler(this.Ixha64gyVq6);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "B7ga6TU4a9l");
            this.applyButton.Name = "B7ga6TU4a9l";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.EPVa6wTBdl8);
            // 
            // modeComboBox
            // 
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.modeComboBox, "bfya65IyDnB");
            this.modeComboBox.Name = "bfya65IyDnB";
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.FeIa6n3ZMs4);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "FISa6CtLBtY");
            this.descriptionLabel.Name = "FISa6CtLBtY";
            // 
            // SetAllAutoAnswerFrm
            // 
            this.AcceptButton = this.lbua6Vcd46C;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.modeComboBox);
            this.Controls.Add(this.answerComboBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.lbua6Vcd46C);
            this.Controls.Add(this.allowAutoCheckBox);
            this.Controls.Add(this.answerGroup);
            this.Controls.Add(this.answerGroupBox);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.applyButton2);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.autoAnswerCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SetAllAutoAnswerFrm";
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.mIAa6aoZ2fx);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.answerGroupBox.ResumeLayout(false);
            this.answerGroup.ResumeLayout(false);
            this.answerGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Casts its argument to HtmlEdit2 and returns its Html; any other type throws
        /// InvalidCastException, and null throws NullReferenceException.
        /// </summary>
        internal static object GetHtml(object editor) => ((HtmlEdit2)editor).Html;
    }
}
