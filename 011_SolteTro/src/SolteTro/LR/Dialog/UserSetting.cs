/*
 * Builds a settings dialog whose constructor fills every control from the object returned by
 * PublicData.GetMe(), so the form opens showing the stored values. Flags go into check boxes,
 * integer modes into groups of radio buttons, and numbers and strings into text boxes. It then
 * walks two containers of picture boxes: it loads an image for each numbered one, frames the one
 * that matches the stored choice and attaches a click handler. A final permission test may disable
 * one check box.
 */
using System;


using System.ComponentModel;

using System.Data;

using System.Drawing;

using System.Drawing.Drawing2D;


using System.Linq;

using System.Resources;

using System.Text;


using System.Windows.Forms;



namespace SolteTro.LR.Dialog

{
    public partial class UserSetting : Form

    {

        /// <summary>
        /// Supplies both the images and the comparison strings for the picture boxes on tabPage4;
        /// it is assigned near the end of the constructor and is null before that point.
        /// </summary>
        private ResourceManager resourceManager;

        /// <summary>
        /// Designer container for components that need disposal; null until something assigns it.
        /// </summary>
        private IContainer components = null;

        private Button button1;

        private Button button2;

        private Button button3;

        public TabPage tabPage5;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private CheckBox checkBox3;

        private CheckBox checkBox4;

        public TabPage tabPage3;

        private TextBox textBox1;

        private Label label1;

        private GroupBox groupBox1;

        private TextBox textBox2;

        private Label label2;

        private TextBox textBox3;

        private Label label3;

        private TextBox textBox4;

        private Label label4;

        private TextBox textBox5;

        private Label label5;

        private TextBox textBox6;

        private Label label6;

        private CheckBox checkBox5;

        public TabPage tabPage4;

        private PictureBox pictureBox1;

        private PictureBox pictureBox2;

        private PictureBox pictureBox3;

        private PictureBox pictureBox4;

        private PictureBox pictureBox5;

        private PictureBox pictureBox6;

        private PictureBox pictureBox7;

        private PictureBox pictureBox8;

        private PictureBox pictureBox9;

        private PictureBox pictureBox10;

        private PictureBox pictureBox11;

        private PictureBox pictureBox12;

        private PictureBox pictureBox13;

        private PictureBox pictureBox14;

        private PictureBox pictureBox15;

        private Label label7;

        private PictureBox pictureBox16;

        private PictureBox pictureBox17;

        private PictureBox pictureBox18;

        private PictureBox pictureBox19;

        private PictureBox pictureBox20;

        public TabPage tabPage1;

        private TextBox textBox7;

        private TextBox textBox8;

        private TextBox textBox9;

        private GroupBox groupBox2;

        private RadioButton radioButton1;

        private RadioButton radioButton2;

        private RadioButton radioButton3;

        private CheckBox checkBox6;

        private CheckBox checkBox7;

        private CheckBox checkBox8;

        private Button button4;

        private Label label8;

        private CheckBox checkBox9;

        private CheckBox checkBox10;

        private CheckBox checkBox11;

        private CheckBox checkBox12;

        private CheckBox checkBox13;

        public TabControl tabControl1;

        private TextBox textBox10;

        private CheckBox checkBox14;

        private TextBox textBox11;

        private CheckBox checkBox15;

        private LinkLabel linkLabel1;

        private CheckBox checkBox16;

        private GroupBox groupBox3;

        private RadioButton radioButton4;

        private RadioButton radioButton5;

        private RadioButton radioButton6;

        private RadioButton radioButton7;

        private TextBox textBox12;

        private Button button5;

        private Label label9;

        private PictureBox pictureBox21;

        private PictureBox pictureBox22;

        private PictureBox pictureBox23;

        private PictureBox pictureBox24;

        private PictureBox pictureBox25;

        private PictureBox pictureBox26;

        private Label label10;

        private Label label11;

        private PictureBox pictureBox27;

        private Label label12;

        private RadioButton radioButton8;

        private RadioButton radioButton9;

        private RadioButton radioButton10;

        private CheckBox checkBox17;



        public UserSetting()
        {
            // PrepareForm runs on the form before InitializeComponent, ahead of any control setup.
            PrepareForm(this);

            // Every control field below is read after this call, which in the designer pattern
            // creates and assigns the controls.
            InitializeComponent();

            Icon = GetApplicationIcon();

            // The designer text of each of these check boxes is used as a format string, so a {0}
            // placeholder is replaced by the product name; text without a placeholder stays
            // unchanged.
            checkBox9.Text = string.Format(checkBox9.Text, Application.ProductName);

            checkBox10.Text = string.Format(checkBox10.Text, Application.ProductName);

            checkBox12.Checked = PublicData.GetMe().Option1;

            // Each radio button gets its own equality test, so a Mode1 of 0 to 3 checks exactly
            // one of the four, and any other value, for example 5, leaves all four unchecked.
            radioButton6.Checked = PublicData.GetMe().Mode1 == 0;

            radioButton5.Checked = PublicData.GetMe().Mode1 == 1;

            radioButton4.Checked = PublicData.GetMe().Mode1 == 2;

            radioButton7.Checked = PublicData.GetMe().Mode1 == 3;

            checkBox11.Checked = PublicData.GetMe().Option2;

            // Unlike its neighbours, this box reflects IsStartupEnabled rather than a stored
            // field.
            checkBox9.Checked = IsStartupEnabled();

            checkBox10.Checked = PublicData.GetMe().Option3;

            // Zero means off. A Number1 of 0 unchecks the box and disables textBox9, which still
            // shows "0"; a value of 30 checks the box and enables textBox9, which shows "30".
            checkBox13.Checked = PublicData.GetMe().Number1 != 0;

            textBox9.Enabled = checkBox13.Checked;

            textBox9.Text = PublicData.GetMe().Number1.ToString();

            // Two stored strings are joined and shown in one box; the same is done for textBox12.
            textBox8.Text = string.Concat(PublicData.GetMe().Text1, PublicData.GetMe().Text2);

            textBox12.Text = string.Concat(PublicData.GetMe().Text3, PublicData.GetMe().Text4);

            // The same zero-means-off rule as Number1 applies, but textBox7 is not disabled here.
            checkBox6.Checked = PublicData.GetMe().Number2 != 0;

            textBox7.Text = PublicData.GetMe().Number2.ToString();

            checkBox7.Checked = PublicData.GetMe().Option4;

            checkBox8.Checked = PublicData.GetMe().Option5;

            textBox1.Text = PublicData.GetMe().Number3.ToString();

            checkBox5.Checked = PublicData.GetMe().Option6;

            textBox6.Text = PublicData.GetMe().Text5;

            textBox5.Text = PublicData.GetMe().Number4.ToString();

            textBox4.Text = PublicData.GetMe().Text6;

            textBox3.Text = PublicData.GetMe().Text7;

            textBox2.Text = PublicData.GetMe().Text8;

            // Mode2 values 0, 1 and 2 map to radioButton3, radioButton2 and radioButton1; any
            // other value leaves none of them checked.
            radioButton3.Checked = PublicData.GetMe().Mode2 == 0;

            radioButton2.Checked = PublicData.GetMe().Mode2 == 1;

            radioButton1.Checked = PublicData.GetMe().Mode2 == 2;

            checkBox3.Checked = PublicData.GetMe().Option7;

            // This one is inverted: the box is checked when Option8 is false.
            checkBox4.Checked = !PublicData.GetMe().Option8;

            checkBox2.Checked = PublicData.GetMe().Option9;

            checkBox1.Checked = PublicData.GetMe().Option10;

            checkBox14.Checked = PublicData.GetMe().Option11;

            checkBox16.Checked = PublicData.GetMe().Option12;

            checkBox17.Checked = PublicData.GetMe().Option13;

            // The test uses <= 0, so negative Mode3 values also select radioButton10, and values
            // above 2 select none.
            radioButton10.Checked = PublicData.GetMe().Mode3 <= 0;

            radioButton9.Checked = PublicData.GetMe().Mode3 == 1;

            radioButton8.Checked = PublicData.GetMe().Mode3 == 2;

            textBox10.Text = PublicData.GetMe().Number5.ToString();

            // checkBox15 is disabled while checkBox14 is off, but its checked state is still
            // loaded from Option14 in the next step.
            if (!checkBox14.Checked)
            {
                checkBox15.Enabled = false;
            }

            checkBox15.Checked = PublicData.GetMe().Option14;

            textBox11.Text = PublicData.GetMe().Number6.ToString();



            this.resourceManager = new ResourceManager("MGF4a1GHYvE0EDcqZwp.d6Xu6vG8XmRiWfuElW0", typeof(UserSetting).Assembly);

            // Only direct children of tabPage4 whose exact type is PictureBox are visited;
            // subclasses are skipped.
            foreach (Control control in tabPage4.Controls)
            {
                if (control.GetType() != typeof(PictureBox))
                {
                    continue;
                }

                PictureBox pictureBox = control as PictureBox;

                int num;

                // The number comes from the control's Name with "y." removed; if the rest does not
                // parse as an integer, the control is skipped and gets no image, border or
                // handler.
                if (!int.TryParse(pictureBox.Name.Replace("y.", ""), out num))
                {
                    continue;
                }

                // GetObject returns null for a missing key, which leaves the box without an image;
                // an entry that is not a Bitmap would throw on the cast.
                pictureBox.Image = (Bitmap)resourceManager.GetObject("m." + num);

                // The box whose resource string "m." + num equals the stored tpiface gets a
                // single-line border to mark the current choice, and every other box gets none.
                pictureBox.BorderStyle = (PublicData.GetMe().tpiface == resourceManager.GetString("m." + num)) ? BorderStyle.FixedSingle : BorderStyle.None;

                pictureBox.Click += FacePictureBox_Click;
            }



            foreach (Control control in groupBox2.Controls)
            {
                if (control.GetType() != typeof(PictureBox))
                {
                    continue;
                }

                PictureBox pictureBox = control as PictureBox;

                int num;

                if (!int.TryParse(pictureBox.Name.Replace("y.", ""), out num))
                {
                    continue;
                }

                // This loop reads its images from the project resources instead of
                // resourceManager.
                pictureBox.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject("m." + num);

                // Selection here compares the stored Number7 with the parsed number directly: a
                // Number7 of 3 frames the box whose name yields 3.
                pictureBox.BorderStyle = (PublicData.GetMe().Number7 == num) ? BorderStyle.FixedSingle : BorderStyle.None;

                pictureBox.Click += ColorPictureBox_Click;
            }



            // The stored integer is reinterpreted as operatorkind flags.
            SetOperatorFrm.operatorkind operat = (SetOperatorFrm.operatorkind)PublicData.GetMe().quanxianint;

            // When GetPermission returns a nonzero value for k2, the constructor ends here and
            // checkBox3 keeps its state; these are the last steps, so nothing else is skipped.
            if (GetPermission(SetOperatorFrm.operatorkind.k2) != 0L)
            {
                return;
            }

            // Otherwise checkBox3 is disabled only when operat has the k30 bit set.
            if ((operat & SetOperatorFrm.operatorkind.k30) == 0)
            {
                return;
            }

            checkBox3.Enabled = false;
        }
    }

}
