namespace SolteTro.LR.Dialog
{
    partial class frmPermission
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPermission));
            this.bgwData = new System.ComponentModel.BackgroundWorker();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlEntete = new System.Windows.Forms.Panel();
            this.lblTitre = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.gpbLigneHaut = new System.Windows.Forms.GroupBox();
            this.gpbLigneBas = new System.Windows.Forms.GroupBox();
            this.tlpContenu = new System.Windows.Forms.TableLayoutPanel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabSelection = new System.Windows.Forms.TabPage();
            this.gpbSelection = new System.Windows.Forms.GroupBox();
            this.tlpSelection = new System.Windows.Forms.TableLayoutPanel();
            this.chkSelection = new System.Windows.Forms.CheckedListBox();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.cmdTout = new System.Windows.Forms.Button();
            this.cmdInverser = new System.Windows.Forms.Button();
            this.lblSelection = new System.Windows.Forms.Label();
            this.tabDroit = new System.Windows.Forms.TabPage();
            this.gpbDroit = new System.Windows.Forms.GroupBox();
            this.tlpDroit = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDroit = new System.Windows.Forms.Panel();
            this.lstDroit = new System.Windows.Forms.ListBox();
            this.pnlDroitCommande = new System.Windows.Forms.Panel();
            this.cmdAjouter = new System.Windows.Forms.Button();
            this.cmdSuppression = new System.Windows.Forms.Button();
            this.pnlOption = new System.Windows.Forms.Panel();
            this.chkOption = new System.Windows.Forms.CheckBox();
            this.tabFichier = new System.Windows.Forms.TabPage();
            this.gpbFichiers = new System.Windows.Forms.GroupBox();
            this.chkFichiers = new System.Windows.Forms.CheckedListBox();
            this.pnlFichier = new System.Windows.Forms.Panel();
            this.cboFichier = new System.Windows.Forms.ComboBox();
            this.lblFichier = new System.Windows.Forms.Label();
            this.tabParametre = new System.Windows.Forms.TabPage();
            this.gpbParametre = new System.Windows.Forms.GroupBox();
            this.lblParametre = new System.Windows.Forms.Label();
            this.gpbMode = new System.Windows.Forms.GroupBox();
            this.optMode1 = new System.Windows.Forms.RadioButton();
            this.optMode2 = new System.Windows.Forms.RadioButton();
            this.optMode3 = new System.Windows.Forms.RadioButton();
            this.chkParametre = new System.Windows.Forms.CheckBox();
            this.tabFiltre = new System.Windows.Forms.TabPage();
            this.tlpFiltre = new System.Windows.Forms.TableLayoutPanel();
            this.pnlFiltre = new System.Windows.Forms.Panel();
            this.lblFiltre = new System.Windows.Forms.Label();
            this.chkFiltre = new System.Windows.Forms.CheckBox();
            this.txtFiltreDetail = new System.Windows.Forms.TextBox();
            this.txtFiltre = new System.Windows.Forms.TextBox();
            this.pnlFiltreDetail = new System.Windows.Forms.Panel();
            this.lblFiltreDetail = new System.Windows.Forms.Label();
            this.tabRequete = new System.Windows.Forms.TabPage();
            this.tlpRequete = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRequete = new System.Windows.Forms.Panel();
            this.chkRequete = new System.Windows.Forms.CheckBox();
            this.lblRequete = new System.Windows.Forms.Label();
            this.txtRequeteDetail = new System.Windows.Forms.TextBox();
            this.txtRequete = new System.Windows.Forms.TextBox();
            this.pnlRequeteDetail = new System.Windows.Forms.Panel();
            this.lblRequeteDetail = new System.Windows.Forms.Label();
            this.tlpCommande = new System.Windows.Forms.TableLayoutPanel();
            this.pnlCommande = new System.Windows.Forms.Panel();
            this.cmdAnnuler = new System.Windows.Forms.Button();
            this.cmdPrecedent = new System.Windows.Forms.Button();
            this.cmdSuivant = new System.Windows.Forms.Button();
            this.cmdTerminer = new System.Windows.Forms.Button();
            this.cmdModification = new System.Windows.Forms.Button();
            this.cmdHaut = new System.Windows.Forms.Button();
            this.chkColonne = new System.Windows.Forms.CheckedListBox();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.lblStatut = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbrTraitement = new System.Windows.Forms.ToolStripProgressBar();
            this.timGenerer = new System.Windows.Forms.Timer(this.components);
            this.bgwTraitement = new System.ComponentModel.BackgroundWorker();
            this.tlpMain.SuspendLayout();
            this.pnlEntete.SuspendLayout();
            this.tlpContenu.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabSelection.SuspendLayout();
            this.gpbSelection.SuspendLayout();
            this.tlpSelection.SuspendLayout();
            this.pnlSelection.SuspendLayout();
            this.tabDroit.SuspendLayout();
            this.gpbDroit.SuspendLayout();
            this.tlpDroit.SuspendLayout();
            this.pnlDroit.SuspendLayout();
            this.pnlDroitCommande.SuspendLayout();
            this.pnlOption.SuspendLayout();
            this.tabFichier.SuspendLayout();
            this.gpbFichiers.SuspendLayout();
            this.pnlFichier.SuspendLayout();
            this.tabParametre.SuspendLayout();
            this.gpbMode.SuspendLayout();
            this.tabFiltre.SuspendLayout();
            this.tlpFiltre.SuspendLayout();
            this.pnlFiltre.SuspendLayout();
            this.pnlFiltreDetail.SuspendLayout();
            this.tabRequete.SuspendLayout();
            this.tlpRequete.SuspendLayout();
            this.pnlRequete.SuspendLayout();
            this.pnlRequeteDetail.SuspendLayout();
            this.tlpCommande.SuspendLayout();
            this.pnlCommande.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgwData
            // 
            this.bgwData.WorkerSupportsCancellation = true;
            this.bgwData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwData_DoWork);
            this.bgwData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwData_RunWorkerCompleted);
            // 
            // tlpMain
            // 
            this.tlpMain.AccessibleDescription = null;
            this.tlpMain.AccessibleName = null;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.BackgroundImage = null;
            this.tlpMain.Controls.Add(this.pnlEntete, 0, 0);
            this.tlpMain.Controls.Add(this.gpbLigneHaut, 0, 1);
            this.tlpMain.Controls.Add(this.gpbLigneBas, 0, 3);
            this.tlpMain.Controls.Add(this.tlpContenu, 0, 2);
            this.tlpMain.Controls.Add(this.tlpCommande, 0, 4);
            this.tlpMain.Font = null;
            this.tlpMain.Name = "tlpMain";
            // 
            // pnlEntete
            // 
            this.pnlEntete.AccessibleDescription = null;
            this.pnlEntete.AccessibleName = null;
            resources.ApplyResources(this.pnlEntete, "pnlEntete");
            this.pnlEntete.BackColor = System.Drawing.SystemColors.Window;
            this.pnlEntete.BackgroundImage = null;
            this.pnlEntete.Controls.Add(this.lblTitre);
            this.pnlEntete.Controls.Add(this.lblDescription);
            this.pnlEntete.Font = null;
            this.pnlEntete.Name = "pnlEntete";
            // 
            // lblTitre
            // 
            this.lblTitre.AccessibleDescription = null;
            this.lblTitre.AccessibleName = null;
            resources.ApplyResources(this.lblTitre, "lblTitre");
            this.lblTitre.Font = null;
            this.lblTitre.Name = "lblTitre";
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleDescription = null;
            this.lblDescription.AccessibleName = null;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // gpbLigneHaut
            // 
            this.gpbLigneHaut.AccessibleDescription = null;
            this.gpbLigneHaut.AccessibleName = null;
            resources.ApplyResources(this.gpbLigneHaut, "gpbLigneHaut");
            this.gpbLigneHaut.BackgroundImage = null;
            this.gpbLigneHaut.Font = null;
            this.gpbLigneHaut.Name = "gpbLigneHaut";
            this.gpbLigneHaut.TabStop = false;
            // 
            // gpbLigneBas
            // 
            this.gpbLigneBas.AccessibleDescription = null;
            this.gpbLigneBas.AccessibleName = null;
            resources.ApplyResources(this.gpbLigneBas, "gpbLigneBas");
            this.gpbLigneBas.BackgroundImage = null;
            this.gpbLigneBas.Font = null;
            this.gpbLigneBas.Name = "gpbLigneBas";
            this.gpbLigneBas.TabStop = false;
            // 
            // tlpContenu
            // 
            this.tlpContenu.AccessibleDescription = null;
            this.tlpContenu.AccessibleName = null;
            resources.ApplyResources(this.tlpContenu, "tlpContenu");
            this.tlpContenu.BackgroundImage = null;
            this.tlpContenu.Controls.Add(this.tabMain, 1, 0);
            this.tlpContenu.Font = null;
            this.tlpContenu.Name = "tlpContenu";
            // 
            // tabMain
            // 
            this.tabMain.AccessibleDescription = null;
            this.tabMain.AccessibleName = null;
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.BackgroundImage = null;
            this.tabMain.Controls.Add(this.tabSelection);
            this.tabMain.Controls.Add(this.tabDroit);
            this.tabMain.Controls.Add(this.tabFichier);
            this.tabMain.Controls.Add(this.tabParametre);
            this.tabMain.Controls.Add(this.tabFiltre);
            this.tabMain.Controls.Add(this.tabRequete);
            this.tabMain.Font = null;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabSelection
            // 
            this.tabSelection.AccessibleDescription = null;
            this.tabSelection.AccessibleName = null;
            resources.ApplyResources(this.tabSelection, "tabSelection");
            this.tabSelection.BackColor = System.Drawing.Color.Transparent;
            this.tabSelection.BackgroundImage = null;
            this.tabSelection.Controls.Add(this.gpbSelection);
            this.tabSelection.Controls.Add(this.lblSelection);
            this.tabSelection.Font = null;
            this.tabSelection.Name = "tabSelection";
            this.tabSelection.UseVisualStyleBackColor = true;
            // 
            // gpbSelection
            // 
            this.gpbSelection.AccessibleDescription = null;
            this.gpbSelection.AccessibleName = null;
            resources.ApplyResources(this.gpbSelection, "gpbSelection");
            this.gpbSelection.BackgroundImage = null;
            this.gpbSelection.Controls.Add(this.tlpSelection);
            this.gpbSelection.Font = null;
            this.gpbSelection.Name = "gpbSelection";
            this.gpbSelection.TabStop = false;
            // 
            // tlpSelection
            // 
            this.tlpSelection.AccessibleDescription = null;
            this.tlpSelection.AccessibleName = null;
            resources.ApplyResources(this.tlpSelection, "tlpSelection");
            this.tlpSelection.BackgroundImage = null;
            this.tlpSelection.Controls.Add(this.chkSelection, 0, 0);
            this.tlpSelection.Controls.Add(this.pnlSelection, 1, 0);
            this.tlpSelection.Font = null;
            this.tlpSelection.Name = "tlpSelection";
            // 
            // chkSelection
            // 
            this.chkSelection.AccessibleDescription = null;
            this.chkSelection.AccessibleName = null;
            resources.ApplyResources(this.chkSelection, "chkSelection");
            this.chkSelection.BackgroundImage = null;
            this.chkSelection.Font = null;
            this.chkSelection.FormattingEnabled = true;
            this.chkSelection.Name = "chkSelection";
            this.chkSelection.Validating += new System.ComponentModel.CancelEventHandler(this.chkSelection_Validating);
            this.chkSelection.SelectedIndexChanged += new System.EventHandler(this.chkSelection_SelectedIndexChanged);
            this.chkSelection.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chkSelection_MouseMove);
            // 
            // pnlSelection
            // 
            this.pnlSelection.AccessibleDescription = null;
            this.pnlSelection.AccessibleName = null;
            resources.ApplyResources(this.pnlSelection, "pnlSelection");
            this.pnlSelection.BackgroundImage = null;
            this.pnlSelection.Controls.Add(this.cmdTout);
            this.pnlSelection.Controls.Add(this.cmdInverser);
            this.pnlSelection.Font = null;
            this.pnlSelection.Name = "pnlSelection";
            // 
            // cmdTout
            // 
            this.cmdTout.AccessibleDescription = null;
            this.cmdTout.AccessibleName = null;
            resources.ApplyResources(this.cmdTout, "cmdTout");
            this.cmdTout.BackgroundImage = null;
            this.cmdTout.Font = null;
            this.cmdTout.Name = "cmdTout";
            this.cmdTout.UseVisualStyleBackColor = true;
            this.cmdTout.Click += new System.EventHandler(this.cmdTout_Click);
            // 
            // cmdInverser
            // 
            this.cmdInverser.AccessibleDescription = null;
            this.cmdInverser.AccessibleName = null;
            resources.ApplyResources(this.cmdInverser, "cmdInverser");
            this.cmdInverser.BackgroundImage = null;
            this.cmdInverser.Font = null;
            this.cmdInverser.Name = "cmdInverser";
            this.cmdInverser.UseVisualStyleBackColor = true;
            this.cmdInverser.Click += new System.EventHandler(this.cmdInverser_Click);
            // 
            // lblSelection
            // 
            this.lblSelection.AccessibleDescription = null;
            this.lblSelection.AccessibleName = null;
            resources.ApplyResources(this.lblSelection, "lblSelection");
            this.lblSelection.Font = null;
            this.lblSelection.Name = "lblSelection";
            // 
            // tabDroit
            // 
            this.tabDroit.AccessibleDescription = null;
            this.tabDroit.AccessibleName = null;
            resources.ApplyResources(this.tabDroit, "tabDroit");
            this.tabDroit.BackColor = System.Drawing.Color.Transparent;
            this.tabDroit.BackgroundImage = null;
            this.tabDroit.Controls.Add(this.gpbDroit);
            this.tabDroit.Controls.Add(this.pnlOption);
            this.tabDroit.Font = null;
            this.tabDroit.Name = "tabDroit";
            this.tabDroit.UseVisualStyleBackColor = true;
            // 
            // gpbDroit
            // 
            this.gpbDroit.AccessibleDescription = null;
            this.gpbDroit.AccessibleName = null;
            resources.ApplyResources(this.gpbDroit, "gpbDroit");
            this.gpbDroit.BackgroundImage = null;
            this.gpbDroit.Controls.Add(this.tlpDroit);
            this.gpbDroit.Font = null;
            this.gpbDroit.Name = "gpbDroit";
            this.gpbDroit.TabStop = false;
            // 
            // tlpDroit
            // 
            this.tlpDroit.AccessibleDescription = null;
            this.tlpDroit.AccessibleName = null;
            resources.ApplyResources(this.tlpDroit, "tlpDroit");
            this.tlpDroit.BackgroundImage = null;
            this.tlpDroit.Controls.Add(this.pnlDroit, 0, 0);
            this.tlpDroit.Controls.Add(this.pnlDroitCommande, 1, 0);
            this.tlpDroit.Font = null;
            this.tlpDroit.Name = "tlpDroit";
            // 
            // pnlDroit
            // 
            this.pnlDroit.AccessibleDescription = null;
            this.pnlDroit.AccessibleName = null;
            resources.ApplyResources(this.pnlDroit, "pnlDroit");
            this.pnlDroit.BackgroundImage = null;
            this.pnlDroit.Controls.Add(this.lstDroit);
            this.pnlDroit.Font = null;
            this.pnlDroit.Name = "pnlDroit";
            // 
            // lstDroit
            // 
            this.lstDroit.AccessibleDescription = null;
            this.lstDroit.AccessibleName = null;
            resources.ApplyResources(this.lstDroit, "lstDroit");
            this.lstDroit.BackgroundImage = null;
            this.lstDroit.Font = null;
            this.lstDroit.FormattingEnabled = true;
            this.lstDroit.Name = "lstDroit";
            this.lstDroit.SelectedIndexChanged += new System.EventHandler(this.lstDroit_SelectedIndexChanged);
            // 
            // pnlDroitCommande
            // 
            this.pnlDroitCommande.AccessibleDescription = null;
            this.pnlDroitCommande.AccessibleName = null;
            resources.ApplyResources(this.pnlDroitCommande, "pnlDroitCommande");
            this.pnlDroitCommande.BackgroundImage = null;
            this.pnlDroitCommande.Controls.Add(this.cmdAjouter);
            this.pnlDroitCommande.Controls.Add(this.cmdSuppression);
            this.pnlDroitCommande.Font = null;
            this.pnlDroitCommande.Name = "pnlDroitCommande";
            // 
            // cmdAjouter
            // 
            this.cmdAjouter.AccessibleDescription = null;
            this.cmdAjouter.AccessibleName = null;
            resources.ApplyResources(this.cmdAjouter, "cmdAjouter");
            this.cmdAjouter.BackgroundImage = null;
            this.cmdAjouter.Font = null;
            this.cmdAjouter.Name = "cmdAjouter";
            this.cmdAjouter.UseVisualStyleBackColor = true;
            this.cmdAjouter.Click += new System.EventHandler(this.cmdAjouter_Click);
            // 
            // cmdSuppression
            // 
            this.cmdSuppression.AccessibleDescription = null;
            this.cmdSuppression.AccessibleName = null;
            resources.ApplyResources(this.cmdSuppression, "cmdSuppression");
            this.cmdSuppression.BackgroundImage = null;
            this.cmdSuppression.Font = null;
            this.cmdSuppression.Name = "cmdSuppression";
            this.cmdSuppression.UseVisualStyleBackColor = true;
            this.cmdSuppression.Click += new System.EventHandler(this.cmdSuppression_Click);
            // 
            // pnlOption
            // 
            this.pnlOption.AccessibleDescription = null;
            this.pnlOption.AccessibleName = null;
            resources.ApplyResources(this.pnlOption, "pnlOption");
            this.pnlOption.BackgroundImage = null;
            this.pnlOption.Controls.Add(this.chkOption);
            this.pnlOption.Font = null;
            this.pnlOption.Name = "pnlOption";
            // 
            // chkOption
            // 
            this.chkOption.AccessibleDescription = null;
            this.chkOption.AccessibleName = null;
            resources.ApplyResources(this.chkOption, "chkOption");
            this.chkOption.BackgroundImage = null;
            this.chkOption.Font = null;
            this.chkOption.Name = "chkOption";
            this.chkOption.UseVisualStyleBackColor = true;
            this.chkOption.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // tabFichier
            // 
            this.tabFichier.AccessibleDescription = null;
            this.tabFichier.AccessibleName = null;
            resources.ApplyResources(this.tabFichier, "tabFichier");
            this.tabFichier.BackColor = System.Drawing.Color.Transparent;
            this.tabFichier.BackgroundImage = null;
            this.tabFichier.Controls.Add(this.gpbFichiers);
            this.tabFichier.Controls.Add(this.pnlFichier);
            this.tabFichier.Font = null;
            this.tabFichier.Name = "tabFichier";
            this.tabFichier.UseVisualStyleBackColor = true;
            // 
            // gpbFichiers
            // 
            this.gpbFichiers.AccessibleDescription = null;
            this.gpbFichiers.AccessibleName = null;
            resources.ApplyResources(this.gpbFichiers, "gpbFichiers");
            this.gpbFichiers.BackgroundImage = null;
            this.gpbFichiers.Controls.Add(this.chkFichiers);
            this.gpbFichiers.Font = null;
            this.gpbFichiers.Name = "gpbFichiers";
            this.gpbFichiers.TabStop = false;
            // 
            // chkFichiers
            // 
            this.chkFichiers.AccessibleDescription = null;
            this.chkFichiers.AccessibleName = null;
            resources.ApplyResources(this.chkFichiers, "chkFichiers");
            this.chkFichiers.BackgroundImage = null;
            this.chkFichiers.Font = null;
            this.chkFichiers.FormattingEnabled = true;
            this.chkFichiers.Name = "chkFichiers";
            this.chkFichiers.Validating += new System.ComponentModel.CancelEventHandler(this.chkFichiers_Validating);
            this.chkFichiers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkFichiers_MouseDown);
            this.chkFichiers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkFichiers_MouseUp);
            this.chkFichiers.SelectedIndexChanged += new System.EventHandler(this.chkFichiers_SelectedIndexChanged);
            // 
            // pnlFichier
            // 
            this.pnlFichier.AccessibleDescription = null;
            this.pnlFichier.AccessibleName = null;
            resources.ApplyResources(this.pnlFichier, "pnlFichier");
            this.pnlFichier.BackgroundImage = null;
            this.pnlFichier.Controls.Add(this.cboFichier);
            this.pnlFichier.Controls.Add(this.lblFichier);
            this.pnlFichier.Font = null;
            this.pnlFichier.Name = "pnlFichier";
            // 
            // cboFichier
            // 
            this.cboFichier.AccessibleDescription = null;
            this.cboFichier.AccessibleName = null;
            resources.ApplyResources(this.cboFichier, "cboFichier");
            this.cboFichier.BackgroundImage = null;
            this.cboFichier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFichier.Font = null;
            this.cboFichier.FormattingEnabled = true;
            this.cboFichier.Name = "cboFichier";
            // 
            // lblFichier
            // 
            this.lblFichier.AccessibleDescription = null;
            this.lblFichier.AccessibleName = null;
            resources.ApplyResources(this.lblFichier, "lblFichier");
            this.lblFichier.Font = null;
            this.lblFichier.Name = "lblFichier";
            // 
            // tabParametre
            // 
            this.tabParametre.AccessibleDescription = null;
            this.tabParametre.AccessibleName = null;
            resources.ApplyResources(this.tabParametre, "tabParametre");
            this.tabParametre.BackColor = System.Drawing.Color.Transparent;
            this.tabParametre.BackgroundImage = null;
            this.tabParametre.Controls.Add(this.gpbParametre);
            this.tabParametre.Controls.Add(this.lblParametre);
            this.tabParametre.Controls.Add(this.gpbMode);
            this.tabParametre.Controls.Add(this.chkParametre);
            this.tabParametre.Font = null;
            this.tabParametre.Name = "tabParametre";
            this.tabParametre.UseVisualStyleBackColor = true;
            // 
            // gpbParametre
            // 
            this.gpbParametre.AccessibleDescription = null;
            this.gpbParametre.AccessibleName = null;
            resources.ApplyResources(this.gpbParametre, "gpbParametre");
            this.gpbParametre.BackgroundImage = null;
            this.gpbParametre.Font = null;
            this.gpbParametre.Name = "gpbParametre";
            this.gpbParametre.TabStop = false;
            // 
            // lblParametre
            // 
            this.lblParametre.AccessibleDescription = null;
            this.lblParametre.AccessibleName = null;
            resources.ApplyResources(this.lblParametre, "lblParametre");
            this.lblParametre.Font = null;
            this.lblParametre.Name = "lblParametre";
            // 
            // gpbMode
            // 
            this.gpbMode.AccessibleDescription = null;
            this.gpbMode.AccessibleName = null;
            resources.ApplyResources(this.gpbMode, "gpbMode");
            this.gpbMode.BackgroundImage = null;
            this.gpbMode.Controls.Add(this.optMode1);
            this.gpbMode.Controls.Add(this.optMode2);
            this.gpbMode.Controls.Add(this.optMode3);
            this.gpbMode.Font = null;
            this.gpbMode.Name = "gpbMode";
            this.gpbMode.TabStop = false;
            // 
            // optMode1
            // 
            this.optMode1.AccessibleDescription = null;
            this.optMode1.AccessibleName = null;
            resources.ApplyResources(this.optMode1, "optMode1");
            this.optMode1.BackgroundImage = null;
            this.optMode1.Font = null;
            this.optMode1.Name = "optMode1";
            this.optMode1.UseVisualStyleBackColor = true;
            // 
            // optMode2
            // 
            this.optMode2.AccessibleDescription = null;
            this.optMode2.AccessibleName = null;
            resources.ApplyResources(this.optMode2, "optMode2");
            this.optMode2.BackgroundImage = null;
            this.optMode2.Checked = true;
            this.optMode2.Font = null;
            this.optMode2.Name = "optMode2";
            this.optMode2.TabStop = true;
            this.optMode2.UseCompatibleTextRendering = true;
            this.optMode2.UseVisualStyleBackColor = true;
            // 
            // optMode3
            // 
            this.optMode3.AccessibleDescription = null;
            this.optMode3.AccessibleName = null;
            resources.ApplyResources(this.optMode3, "optMode3");
            this.optMode3.BackgroundImage = null;
            this.optMode3.Font = null;
            this.optMode3.Name = "optMode3";
            this.optMode3.UseVisualStyleBackColor = true;
            // 
            // chkParametre
            // 
            this.chkParametre.AccessibleDescription = null;
            this.chkParametre.AccessibleName = null;
            resources.ApplyResources(this.chkParametre, "chkParametre");
            this.chkParametre.BackgroundImage = null;
            this.chkParametre.Font = null;
            this.chkParametre.Name = "chkParametre";
            this.chkParametre.UseVisualStyleBackColor = true;
            this.chkParametre.CheckStateChanged += new System.EventHandler(this.chkParametre_CheckStateChanged);
            // 
            // tabFiltre
            // 
            this.tabFiltre.AccessibleDescription = null;
            this.tabFiltre.AccessibleName = null;
            resources.ApplyResources(this.tabFiltre, "tabFiltre");
            this.tabFiltre.BackColor = System.Drawing.Color.Transparent;
            this.tabFiltre.BackgroundImage = null;
            this.tabFiltre.Controls.Add(this.tlpFiltre);
            this.tabFiltre.Font = null;
            this.tabFiltre.Name = "tabFiltre";
            this.tabFiltre.UseVisualStyleBackColor = true;
            // 
            // tlpFiltre
            // 
            this.tlpFiltre.AccessibleDescription = null;
            this.tlpFiltre.AccessibleName = null;
            resources.ApplyResources(this.tlpFiltre, "tlpFiltre");
            this.tlpFiltre.BackgroundImage = null;
            this.tlpFiltre.Controls.Add(this.pnlFiltre, 0, 0);
            this.tlpFiltre.Controls.Add(this.txtFiltreDetail, 0, 3);
            this.tlpFiltre.Controls.Add(this.txtFiltre, 0, 1);
            this.tlpFiltre.Controls.Add(this.pnlFiltreDetail, 0, 2);
            this.tlpFiltre.Font = null;
            this.tlpFiltre.Name = "tlpFiltre";
            // 
            // pnlFiltre
            // 
            this.pnlFiltre.AccessibleDescription = null;
            this.pnlFiltre.AccessibleName = null;
            resources.ApplyResources(this.pnlFiltre, "pnlFiltre");
            this.pnlFiltre.BackgroundImage = null;
            this.pnlFiltre.Controls.Add(this.lblFiltre);
            this.pnlFiltre.Controls.Add(this.chkFiltre);
            this.pnlFiltre.Font = null;
            this.pnlFiltre.Name = "pnlFiltre";
            // 
            // lblFiltre
            // 
            this.lblFiltre.AccessibleDescription = null;
            this.lblFiltre.AccessibleName = null;
            resources.ApplyResources(this.lblFiltre, "lblFiltre");
            this.lblFiltre.Font = null;
            this.lblFiltre.Name = "lblFiltre";
            // 
            // chkFiltre
            // 
            this.chkFiltre.AccessibleDescription = null;
            this.chkFiltre.AccessibleName = null;
            resources.ApplyResources(this.chkFiltre, "chkFiltre");
            this.chkFiltre.BackgroundImage = null;
            this.chkFiltre.Checked = true;
            this.chkFiltre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFiltre.Font = null;
            this.chkFiltre.Name = "chkFiltre";
            this.chkFiltre.TabStop = false;
            this.chkFiltre.UseCompatibleTextRendering = true;
            this.chkFiltre.UseVisualStyleBackColor = true;
            this.chkFiltre.CheckedChanged += new System.EventHandler(this.chkFiltre_CheckedChanged);
            // 
            // txtFiltreDetail
            // 
            this.txtFiltreDetail.AccessibleDescription = null;
            this.txtFiltreDetail.AccessibleName = null;
            resources.ApplyResources(this.txtFiltreDetail, "txtFiltreDetail");
            this.txtFiltreDetail.BackgroundImage = null;
            this.txtFiltreDetail.Font = null;
            this.txtFiltreDetail.Name = "txtFiltreDetail";
            // 
            // txtFiltre
            // 
            this.txtFiltre.AccessibleDescription = null;
            this.txtFiltre.AccessibleName = null;
            resources.ApplyResources(this.txtFiltre, "txtFiltre");
            this.txtFiltre.BackgroundImage = null;
            this.txtFiltre.Font = null;
            this.txtFiltre.Name = "txtFiltre";
            // 
            // pnlFiltreDetail
            // 
            this.pnlFiltreDetail.AccessibleDescription = null;
            this.pnlFiltreDetail.AccessibleName = null;
            resources.ApplyResources(this.pnlFiltreDetail, "pnlFiltreDetail");
            this.pnlFiltreDetail.BackgroundImage = null;
            this.pnlFiltreDetail.Controls.Add(this.lblFiltreDetail);
            this.pnlFiltreDetail.Font = null;
            this.pnlFiltreDetail.Name = "pnlFiltreDetail";
            // 
            // lblFiltreDetail
            // 
            this.lblFiltreDetail.AccessibleDescription = null;
            this.lblFiltreDetail.AccessibleName = null;
            resources.ApplyResources(this.lblFiltreDetail, "lblFiltreDetail");
            this.lblFiltreDetail.Font = null;
            this.lblFiltreDetail.Name = "lblFiltreDetail";
            // 
            // tabRequete
            // 
            this.tabRequete.AccessibleDescription = null;
            this.tabRequete.AccessibleName = null;
            resources.ApplyResources(this.tabRequete, "tabRequete");
            this.tabRequete.BackgroundImage = null;
            this.tabRequete.Controls.Add(this.tlpRequete);
            this.tabRequete.Font = null;
            this.tabRequete.Name = "tabRequete";
            this.tabRequete.UseVisualStyleBackColor = true;
            // 
            // tlpRequete
            // 
            this.tlpRequete.AccessibleDescription = null;
            this.tlpRequete.AccessibleName = null;
            resources.ApplyResources(this.tlpRequete, "tlpRequete");
            this.tlpRequete.BackgroundImage = null;
            this.tlpRequete.Controls.Add(this.pnlRequete, 0, 0);
            this.tlpRequete.Controls.Add(this.txtRequeteDetail, 0, 3);
            this.tlpRequete.Controls.Add(this.txtRequete, 0, 1);
            this.tlpRequete.Controls.Add(this.pnlRequeteDetail, 0, 2);
            this.tlpRequete.Font = null;
            this.tlpRequete.Name = "tlpRequete";
            // 
            // pnlRequete
            // 
            this.pnlRequete.AccessibleDescription = null;
            this.pnlRequete.AccessibleName = null;
            resources.ApplyResources(this.pnlRequete, "pnlRequete");
            this.pnlRequete.BackgroundImage = null;
            this.pnlRequete.Controls.Add(this.chkRequete);
            this.pnlRequete.Controls.Add(this.lblRequete);
            this.pnlRequete.Font = null;
            this.pnlRequete.Name = "pnlRequete";
            // 
            // chkRequete
            // 
            this.chkRequete.AccessibleDescription = null;
            this.chkRequete.AccessibleName = null;
            resources.ApplyResources(this.chkRequete, "chkRequete");
            this.chkRequete.BackgroundImage = null;
            this.chkRequete.Checked = true;
            this.chkRequete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRequete.Font = null;
            this.chkRequete.Name = "chkRequete";
            this.chkRequete.UseCompatibleTextRendering = true;
            this.chkRequete.UseVisualStyleBackColor = true;
            this.chkRequete.CheckedChanged += new System.EventHandler(this.chkRequete_CheckedChanged);
            // 
            // lblRequete
            // 
            this.lblRequete.AccessibleDescription = null;
            this.lblRequete.AccessibleName = null;
            resources.ApplyResources(this.lblRequete, "lblRequete");
            this.lblRequete.Font = null;
            this.lblRequete.Name = "lblRequete";
            // 
            // txtRequeteDetail
            // 
            this.txtRequeteDetail.AccessibleDescription = null;
            this.txtRequeteDetail.AccessibleName = null;
            resources.ApplyResources(this.txtRequeteDetail, "txtRequeteDetail");
            this.txtRequeteDetail.BackgroundImage = null;
            this.txtRequeteDetail.Font = null;
            this.txtRequeteDetail.Name = "txtRequeteDetail";
            // 
            // txtRequete
            // 
            this.txtRequete.AccessibleDescription = null;
            this.txtRequete.AccessibleName = null;
            resources.ApplyResources(this.txtRequete, "txtRequete");
            this.txtRequete.BackgroundImage = null;
            this.txtRequete.Font = null;
            this.txtRequete.Name = "txtRequete";
            // 
            // pnlRequeteDetail
            // 
            this.pnlRequeteDetail.AccessibleDescription = null;
            this.pnlRequeteDetail.AccessibleName = null;
            resources.ApplyResources(this.pnlRequeteDetail, "pnlRequeteDetail");
            this.pnlRequeteDetail.BackgroundImage = null;
            this.pnlRequeteDetail.Controls.Add(this.lblRequeteDetail);
            this.pnlRequeteDetail.Font = null;
            this.pnlRequeteDetail.Name = "pnlRequeteDetail";
            // 
            // lblRequeteDetail
            // 
            this.lblRequeteDetail.AccessibleDescription = null;
            this.lblRequeteDetail.AccessibleName = null;
            resources.ApplyResources(this.lblRequeteDetail, "lblRequeteDetail");
            this.lblRequeteDetail.Font = null;
            this.lblRequeteDetail.Name = "lblRequeteDetail";
            // 
            // tlpCommande
            // 
            this.tlpCommande.AccessibleDescription = null;
            this.tlpCommande.AccessibleName = null;
            resources.ApplyResources(this.tlpCommande, "tlpCommande");
            this.tlpCommande.BackgroundImage = null;
            this.tlpCommande.Controls.Add(this.pnlCommande, 3, 0);
            this.tlpCommande.Font = null;
            this.tlpCommande.Name = "tlpCommande";
            // 
            // pnlCommande
            // 
            this.pnlCommande.AccessibleDescription = null;
            this.pnlCommande.AccessibleName = null;
            resources.ApplyResources(this.pnlCommande, "pnlCommande");
            this.pnlCommande.BackgroundImage = null;
            this.pnlCommande.Controls.Add(this.cmdAnnuler);
            this.pnlCommande.Controls.Add(this.cmdPrecedent);
            this.pnlCommande.Controls.Add(this.cmdSuivant);
            this.pnlCommande.Controls.Add(this.cmdTerminer);
            this.pnlCommande.Font = null;
            this.pnlCommande.Name = "pnlCommande";
            // 
            // cmdAnnuler
            // 
            this.cmdAnnuler.AccessibleDescription = null;
            this.cmdAnnuler.AccessibleName = null;
            resources.ApplyResources(this.cmdAnnuler, "cmdAnnuler");
            this.cmdAnnuler.BackgroundImage = null;
            this.cmdAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdAnnuler.Font = null;
            this.cmdAnnuler.Name = "cmdAnnuler";
            this.cmdAnnuler.UseVisualStyleBackColor = true;
            this.cmdAnnuler.Click += new System.EventHandler(this.cmdAnnuler_Click);
            // 
            // cmdPrecedent
            // 
            this.cmdPrecedent.AccessibleDescription = null;
            this.cmdPrecedent.AccessibleName = null;
            resources.ApplyResources(this.cmdPrecedent, "cmdPrecedent");
            this.cmdPrecedent.BackgroundImage = null;
            this.cmdPrecedent.Font = null;
            this.cmdPrecedent.Name = "cmdPrecedent";
            this.cmdPrecedent.UseVisualStyleBackColor = true;
            this.cmdPrecedent.Click += new System.EventHandler(this.cmdPrecedent_Click);
            // 
            // cmdSuivant
            // 
            this.cmdSuivant.AccessibleDescription = null;
            this.cmdSuivant.AccessibleName = null;
            resources.ApplyResources(this.cmdSuivant, "cmdSuivant");
            this.cmdSuivant.BackgroundImage = null;
            this.cmdSuivant.Font = null;
            this.cmdSuivant.Name = "cmdSuivant";
            this.cmdSuivant.UseVisualStyleBackColor = true;
            this.cmdSuivant.Click += new System.EventHandler(this.cmdSuivant_Click);
            // 
            // cmdTerminer
            // 
            this.cmdTerminer.AccessibleDescription = null;
            this.cmdTerminer.AccessibleName = null;
            resources.ApplyResources(this.cmdTerminer, "cmdTerminer");
            this.cmdTerminer.BackgroundImage = null;
            this.cmdTerminer.Font = null;
            this.cmdTerminer.Name = "cmdTerminer";
            this.cmdTerminer.UseVisualStyleBackColor = true;
            this.cmdTerminer.Click += new System.EventHandler(this.cmdTerminer_Click);
            // 
            // cmdModification
            // 
            this.cmdModification.AccessibleDescription = null;
            this.cmdModification.AccessibleName = null;
            resources.ApplyResources(this.cmdModification, "cmdModification");
            this.cmdModification.BackgroundImage = null;
            this.cmdModification.Font = null;
            this.cmdModification.Name = "cmdModification";
            this.cmdModification.UseVisualStyleBackColor = true;
            // 
            // cmdHaut
            // 
            this.cmdHaut.AccessibleDescription = null;
            this.cmdHaut.AccessibleName = null;
            resources.ApplyResources(this.cmdHaut, "cmdHaut");
            this.cmdHaut.BackgroundImage = null;
            this.cmdHaut.Font = null;
            this.cmdHaut.Name = "cmdHaut";
            this.cmdHaut.UseVisualStyleBackColor = true;
            // 
            // chkColonne
            // 
            this.chkColonne.AccessibleDescription = null;
            this.chkColonne.AccessibleName = null;
            resources.ApplyResources(this.chkColonne, "chkColonne");
            this.chkColonne.BackgroundImage = null;
            this.chkColonne.Font = null;
            this.chkColonne.FormattingEnabled = true;
            this.chkColonne.Name = "chkColonne";
            // 
            // pnlInfo
            // 
            this.pnlInfo.AccessibleDescription = null;
            this.pnlInfo.AccessibleName = null;
            resources.ApplyResources(this.pnlInfo, "pnlInfo");
            this.pnlInfo.BackgroundImage = null;
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Font = null;
            this.pnlInfo.Name = "pnlInfo";
            // 
            // lblInfo
            // 
            this.lblInfo.AccessibleDescription = null;
            this.lblInfo.AccessibleName = null;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Font = null;
            this.lblInfo.Name = "lblInfo";
            // 
            // stsMain
            // 
            this.stsMain.AccessibleDescription = null;
            this.stsMain.AccessibleName = null;
            resources.ApplyResources(this.stsMain, "stsMain");
            this.stsMain.BackgroundImage = null;
            this.stsMain.Font = null;
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatut,
            this.pbrTraitement});
            this.stsMain.Name = "stsMain";
            this.stsMain.SizingGrip = false;
            // 
            // lblStatut
            // 
            this.lblStatut.AccessibleDescription = null;
            this.lblStatut.AccessibleName = null;
            resources.ApplyResources(this.lblStatut, "lblStatut");
            this.lblStatut.BackgroundImage = null;
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Spring = true;
            // 
            // pbrTraitement
            // 
            this.pbrTraitement.AccessibleDescription = null;
            this.pbrTraitement.AccessibleName = null;
            resources.ApplyResources(this.pbrTraitement, "pbrTraitement");
            this.pbrTraitement.Name = "pbrTraitement";
            // 
            // timGenerer
            // 
            this.timGenerer.Interval = 400;
            this.timGenerer.Tick += new System.EventHandler(this.timGenerer_Tick);
            // 
            // bgwTraitement
            // 
            this.bgwTraitement.WorkerSupportsCancellation = true;
            this.bgwTraitement.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwTraitement_DoWork);
            this.bgwTraitement.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwTraitement_RunWorkerCompleted);
            // 
            // frmPermission
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.stsMain);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "frmPermission";
            this.Load += new System.EventHandler(this.frmPermission_Load);
            this.Shown += new System.EventHandler(this.frmPermission_Shown);
            this.tlpMain.ResumeLayout(false);
            this.pnlEntete.ResumeLayout(false);
            this.pnlEntete.PerformLayout();
            this.tlpContenu.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabSelection.ResumeLayout(false);
            this.tabSelection.PerformLayout();
            this.gpbSelection.ResumeLayout(false);
            this.tlpSelection.ResumeLayout(false);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            this.tabDroit.ResumeLayout(false);
            this.gpbDroit.ResumeLayout(false);
            this.tlpDroit.ResumeLayout(false);
            this.pnlDroit.ResumeLayout(false);
            this.pnlDroitCommande.ResumeLayout(false);
            this.pnlDroitCommande.PerformLayout();
            this.pnlOption.ResumeLayout(false);
            this.pnlOption.PerformLayout();
            this.tabFichier.ResumeLayout(false);
            this.gpbFichiers.ResumeLayout(false);
            this.pnlFichier.ResumeLayout(false);
            this.pnlFichier.PerformLayout();
            this.tabParametre.ResumeLayout(false);
            this.tabParametre.PerformLayout();
            this.gpbMode.ResumeLayout(false);
            this.gpbMode.PerformLayout();
            this.tabFiltre.ResumeLayout(false);
            this.tlpFiltre.ResumeLayout(false);
            this.tlpFiltre.PerformLayout();
            this.pnlFiltre.ResumeLayout(false);
            this.pnlFiltre.PerformLayout();
            this.pnlFiltreDetail.ResumeLayout(false);
            this.pnlFiltreDetail.PerformLayout();
            this.tabRequete.ResumeLayout(false);
            this.tlpRequete.ResumeLayout(false);
            this.tlpRequete.PerformLayout();
            this.pnlRequete.ResumeLayout(false);
            this.pnlRequete.PerformLayout();
            this.pnlRequeteDetail.ResumeLayout(false);
            this.pnlRequeteDetail.PerformLayout();
            this.tlpCommande.ResumeLayout(false);
            this.pnlCommande.ResumeLayout(false);
            this.pnlCommande.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.BackgroundWorker bgwData;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pnlEntete;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox gpbLigneHaut;
        private System.Windows.Forms.GroupBox gpbLigneBas;
        private System.Windows.Forms.TableLayoutPanel tlpContenu;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabSelection;
        private System.Windows.Forms.GroupBox gpbSelection;
        private System.Windows.Forms.TableLayoutPanel tlpSelection;
        private System.Windows.Forms.CheckedListBox chkSelection;
        private System.Windows.Forms.Panel pnlSelection;
        private System.Windows.Forms.Button cmdTout;
        private System.Windows.Forms.Button cmdInverser;
        private System.Windows.Forms.Label lblSelection;
        private System.Windows.Forms.TabPage tabDroit;
        private System.Windows.Forms.GroupBox gpbDroit;
        private System.Windows.Forms.TableLayoutPanel tlpDroit;
        private System.Windows.Forms.Panel pnlDroit;
        private System.Windows.Forms.ListBox lstDroit;
        private System.Windows.Forms.Panel pnlDroitCommande;
        private System.Windows.Forms.Button cmdAjouter;
        private System.Windows.Forms.Button cmdSuppression;
        private System.Windows.Forms.Panel pnlOption;
        private System.Windows.Forms.CheckBox chkOption;
        private System.Windows.Forms.TabPage tabFichier;
        private System.Windows.Forms.GroupBox gpbFichiers;
        private System.Windows.Forms.CheckedListBox chkFichiers;
        private System.Windows.Forms.Panel pnlFichier;
        private System.Windows.Forms.ComboBox cboFichier;
        private System.Windows.Forms.Label lblFichier;
        private System.Windows.Forms.TabPage tabParametre;
        private System.Windows.Forms.GroupBox gpbParametre;
        private System.Windows.Forms.Label lblParametre;
        private System.Windows.Forms.GroupBox gpbMode;
        private System.Windows.Forms.RadioButton optMode1;
        private System.Windows.Forms.RadioButton optMode2;
        private System.Windows.Forms.RadioButton optMode3;
        private System.Windows.Forms.CheckBox chkParametre;
        private System.Windows.Forms.TabPage tabFiltre;
        private System.Windows.Forms.TableLayoutPanel tlpFiltre;
        private System.Windows.Forms.Panel pnlFiltre;
        private System.Windows.Forms.Label lblFiltre;
        private System.Windows.Forms.CheckBox chkFiltre;
        private System.Windows.Forms.TextBox txtFiltreDetail;
        private System.Windows.Forms.TextBox txtFiltre;
        private System.Windows.Forms.Panel pnlFiltreDetail;
        private System.Windows.Forms.Label lblFiltreDetail;
        private System.Windows.Forms.TabPage tabRequete;
        private System.Windows.Forms.TableLayoutPanel tlpRequete;
        private System.Windows.Forms.Panel pnlRequete;
        private System.Windows.Forms.CheckBox chkRequete;
        private System.Windows.Forms.Label lblRequete;
        private System.Windows.Forms.TextBox txtRequeteDetail;
        private System.Windows.Forms.TextBox txtRequete;
        private System.Windows.Forms.Panel pnlRequeteDetail;
        private System.Windows.Forms.Label lblRequeteDetail;
        private System.Windows.Forms.TableLayoutPanel tlpCommande;
        private System.Windows.Forms.Panel pnlCommande;
        private System.Windows.Forms.Button cmdAnnuler;
        private System.Windows.Forms.Button cmdPrecedent;
        private System.Windows.Forms.Button cmdSuivant;
        private System.Windows.Forms.Button cmdTerminer;
        private System.Windows.Forms.Button cmdModification;
        private System.Windows.Forms.Button cmdHaut;
        private System.Windows.Forms.CheckedListBox chkColonne;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripStatusLabel lblStatut;
        private System.Windows.Forms.ToolStripProgressBar pbrTraitement;
        private System.Windows.Forms.Timer timGenerer;
        private System.ComponentModel.BackgroundWorker bgwTraitement;
    }
}
