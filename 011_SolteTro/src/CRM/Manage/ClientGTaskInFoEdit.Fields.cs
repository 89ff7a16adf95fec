// The form's controls: the designer creates them in its layout method and no piece declares them.
namespace CRM.Manage
{
    public partial class ClientGTaskInFoEdit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList taskImages;
        private System.Windows.Forms.Button rightButton;
        private System.Windows.Forms.Button middleButton;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.TabControl MainTabs;
        private System.Windows.Forms.TabPage BasicInfoTab;
        private System.Windows.Forms.CheckBox ActiveCheckBox;
        private System.Windows.Forms.DateTimePicker StartPicker;
        private System.Windows.Forms.Label startLabel;
        private System.Windows.Forms.SplitContainer DetailSplit;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.DateTimePicker EndPicker;
        private System.Windows.Forms.Label endLabel;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.ComboBox ContactBox;
        private System.Windows.Forms.Label contactLabel;
        private System.Windows.Forms.GroupBox descriptionGroup;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.ComboBox ProjectBox;
        private System.Windows.Forms.Label projectLabel;
        private System.Windows.Forms.Label footerLabel4;
        private System.Windows.Forms.Panel separatorPanel;
        private System.Windows.Forms.Label footerLabel3;
        private System.Windows.Forms.ComboBox StatusBox;
        private System.Windows.Forms.Label footerLabel1;
        private System.Windows.Forms.Label footerLabel2;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button ActionButton;
        private System.Windows.Forms.TabPage AppendixTab;
        private CRM.Manage.UC.Module.UCAppendixManageView AppendixView;
        private System.Windows.Forms.Button leftButton;
        private System.Windows.Forms.Label bottomLabel;
        private System.Drawing.Size ClientSize;
    }
}
