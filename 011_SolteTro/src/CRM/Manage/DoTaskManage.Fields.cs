// The form's controls: the designer creates them in its layout method and no piece declares them.
namespace CRM.Manage
{
    public partial class DoTaskManage
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label HeaderCaptionLabel;
        private System.Windows.Forms.Label HeaderValueLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.SplitContainer MainSplitContainer;
        private System.Windows.Forms.GroupBox EditGroupBox;
        private System.Windows.Forms.Button SelectButton;
        private System.Windows.Forms.PictureBox MediaPictureBox;
        private System.Windows.Forms.Button UploadButton;
        private System.Windows.Forms.Label InfoValueLabel;
        private System.Windows.Forms.CheckBox EnabledCheckBox;
        private System.Windows.Forms.Label InfoCaptionLabel;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.ComboBox CategoryComboBox;
        private System.Windows.Forms.Label CategoryLabel;
        private System.Windows.Forms.TextBox ValueTextBox;
        private System.Windows.Forms.Label ValueLabel;
        private System.Windows.Forms.GroupBox TopGroupBox;
        private System.Windows.Forms.Button AuxButton2;
        private System.Windows.Forms.Label SecondValueLabel;
        private System.Windows.Forms.Button ActionButton;
        private System.Windows.Forms.Label SecondCaptionLabel;
        private System.Windows.Forms.Button AuxButton1;
        private System.Windows.Forms.Button ConfirmButton;
        private CRM.Manage.UC.UCScrollPanel DetailScrollPanel;
        private System.Windows.Forms.ImageList IconImageList;
        private System.Windows.Forms.DateTimePicker StartDatePicker;
        private System.Windows.Forms.NumericUpDown AmountUpDown;
        private System.Drawing.Size ClientSize;
    }
}
