// The form's controls: the designer creates them in its layout method and no piece declares them.
namespace CRM.Manage
{
    public partial class ClientInFoEdit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.TextBox firstNameBox;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.TextBox phoneBox;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.Label phoneLabel;
        private System.Windows.Forms.Label addressTextLabel;
        private System.Windows.Forms.Label codeTextLabel;
        private System.Windows.Forms.TextBox addressBox;
        private System.Windows.Forms.Label addressBoxLabel;
        private System.Windows.Forms.Label headerLabel1;
        private System.Windows.Forms.Label headerLabel2;
        private System.Windows.Forms.Label headerLabel4;
        private System.Windows.Forms.Label headerLabel3;
        private System.Windows.Forms.Button actionButton5;
        private System.Windows.Forms.Button actionButton4;
        private System.Windows.Forms.GroupBox separatorGroupBox;
        private System.Windows.Forms.Label infoLabel2;
        private System.Windows.Forms.Label infoLabel3;
        private System.Windows.Forms.ComboBox genderCombo;
        private System.Windows.Forms.ComboBox levelCombo;
        private System.Windows.Forms.ComboBox typeCombo;
        private System.Windows.Forms.Label genderLabel;
        private System.Windows.Forms.Label levelLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.ComboBox regionCombo;
        private System.Windows.Forms.Label regionLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ComboBox statusCombo;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.TextBox noteBox;
        private System.Windows.Forms.Label remarkLabel;
        private System.Windows.Forms.TextBox remarkBox;
        private System.Windows.Forms.CheckBox activeCheck;
        private System.Windows.Forms.TextBox cardNoTextBox;
        private System.Windows.Forms.Label cardNoLabel;
        private System.Windows.Forms.CheckBox vipCheck;
        private System.Windows.Forms.Button sideButton;
        private System.Windows.Forms.Button actionButton1;
        private System.Windows.Forms.Button actionButton3;
        private System.Windows.Forms.Button actionButton2;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label infoLabel1;
        private System.Windows.Forms.PictureBox photoPictureBox;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label tagLabel;
        private System.Windows.Forms.TextBox tagBox;
        private System.Drawing.Size ClientSize;
    }
}
