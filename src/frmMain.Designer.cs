namespace FontMaker
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblSize = new System.Windows.Forms.Label();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblChineseLevel = new System.Windows.Forms.Label();
            this.lblSavePos = new System.Windows.Forms.Label();
            this.tbSavePos = new System.Windows.Forms.TextBox();
            this.btnSavePos = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.cboChineseLevel = new System.Windows.Forms.ComboBox();
            this.cboSize = new System.Windows.Forms.ComboBox();
            this.cboFont = new System.Windows.Forms.ComboBox();
            this.gbParams = new System.Windows.Forms.GroupBox();
            this.grbWait = new System.Windows.Forms.ProgressBar();
            this.gbFontTest = new System.Windows.Forms.GroupBox();
            this.tbMatrix = new System.Windows.Forms.TextBox();
            this.btnShowTest = new System.Windows.Forms.Button();
            this.lblTestWord = new System.Windows.Forms.Label();
            this.tbTestWord = new System.Windows.Forms.TextBox();
            this.lblTestFont = new System.Windows.Forms.Label();
            this.btnLoadFont = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tbWordMatrix = new System.Windows.Forms.TextBox();
            this.lblWordMatrix = new System.Windows.Forms.Label();
            this.gbParams.SuspendLayout();
            this.gbFontTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSize.Location = new System.Drawing.Point(42, 56);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(41, 12);
            this.lblSize.TabIndex = 47;
            this.lblSize.Text = "宽高：";
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFont.Location = new System.Drawing.Point(42, 30);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(41, 12);
            this.lblFont.TabIndex = 46;
            this.lblFont.Text = "字体：";
            // 
            // lblChineseLevel
            // 
            this.lblChineseLevel.AutoSize = true;
            this.lblChineseLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblChineseLevel.Location = new System.Drawing.Point(18, 82);
            this.lblChineseLevel.Name = "lblChineseLevel";
            this.lblChineseLevel.Size = new System.Drawing.Size(65, 12);
            this.lblChineseLevel.TabIndex = 48;
            this.lblChineseLevel.Text = "中文级别：";
            // 
            // lblSavePos
            // 
            this.lblSavePos.AutoSize = true;
            this.lblSavePos.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSavePos.Location = new System.Drawing.Point(18, 106);
            this.lblSavePos.Name = "lblSavePos";
            this.lblSavePos.Size = new System.Drawing.Size(65, 12);
            this.lblSavePos.TabIndex = 50;
            this.lblSavePos.Text = "保存位置：";
            // 
            // tbSavePos
            // 
            this.tbSavePos.BackColor = System.Drawing.SystemColors.Window;
            this.tbSavePos.Location = new System.Drawing.Point(81, 106);
            this.tbSavePos.Multiline = true;
            this.tbSavePos.Name = "tbSavePos";
            this.tbSavePos.ReadOnly = true;
            this.tbSavePos.Size = new System.Drawing.Size(141, 70);
            this.tbSavePos.TabIndex = 3;
            // 
            // btnSavePos
            // 
            this.btnSavePos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSavePos.Location = new System.Drawing.Point(228, 153);
            this.btnSavePos.Name = "btnSavePos";
            this.btnSavePos.Size = new System.Drawing.Size(28, 23);
            this.btnSavePos.TabIndex = 4;
            this.btnSavePos.Text = "...";
            this.toolTip.SetToolTip(this.btnSavePos, "选择字库保存位置");
            this.btnSavePos.UseVisualStyleBackColor = true;
            this.btnSavePos.Click += new System.EventHandler(this.btnSavePos_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(75, 229);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(131, 30);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "生成字库";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "fnt";
            this.saveFileDialog.Filter = "Font File (*.fnt)|*.fnt";
            // 
            // cboChineseLevel
            // 
            this.cboChineseLevel.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::FontMaker.Properties.Settings.Default, "ChineseLevel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboChineseLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChineseLevel.FormattingEnabled = true;
            this.cboChineseLevel.Items.AddRange(new object[] {
            "一级字库",
            "二级字库"});
            this.cboChineseLevel.Location = new System.Drawing.Point(81, 78);
            this.cboChineseLevel.Name = "cboChineseLevel";
            this.cboChineseLevel.Size = new System.Drawing.Size(92, 20);
            this.cboChineseLevel.TabIndex = 2;
            this.cboChineseLevel.Text = global::FontMaker.Properties.Settings.Default.ChineseLevel;
            this.cboChineseLevel.SelectedIndexChanged += new System.EventHandler(this.cboFont_SelectedIndexChanged);
            // 
            // cboSize
            // 
            this.cboSize.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::FontMaker.Properties.Settings.Default, "FontSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSize.FormattingEnabled = true;
            this.cboSize.Items.AddRange(new object[] {
            "16×16",
            "32×32"});
            this.cboSize.Location = new System.Drawing.Point(81, 52);
            this.cboSize.Name = "cboSize";
            this.cboSize.Size = new System.Drawing.Size(92, 20);
            this.cboSize.TabIndex = 1;
            this.cboSize.Text = global::FontMaker.Properties.Settings.Default.FontSize;
            this.cboSize.SelectedIndexChanged += new System.EventHandler(this.cboFont_SelectedIndexChanged);
            // 
            // cboFont
            // 
            this.cboFont.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::FontMaker.Properties.Settings.Default, "FontName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFont.FormattingEnabled = true;
            this.cboFont.Location = new System.Drawing.Point(81, 26);
            this.cboFont.Name = "cboFont";
            this.cboFont.Size = new System.Drawing.Size(141, 20);
            this.cboFont.TabIndex = 0;
            this.cboFont.Text = global::FontMaker.Properties.Settings.Default.FontName;
            this.cboFont.SelectedIndexChanged += new System.EventHandler(this.cboFont_SelectedIndexChanged);
            // 
            // gbParams
            // 
            this.gbParams.Controls.Add(this.cboSize);
            this.gbParams.Controls.Add(this.cboFont);
            this.gbParams.Controls.Add(this.cboChineseLevel);
            this.gbParams.Controls.Add(this.lblFont);
            this.gbParams.Controls.Add(this.btnSavePos);
            this.gbParams.Controls.Add(this.tbSavePos);
            this.gbParams.Controls.Add(this.lblSize);
            this.gbParams.Controls.Add(this.lblSavePos);
            this.gbParams.Controls.Add(this.lblChineseLevel);
            this.gbParams.Location = new System.Drawing.Point(11, 12);
            this.gbParams.Name = "gbParams";
            this.gbParams.Size = new System.Drawing.Size(272, 194);
            this.gbParams.TabIndex = 0;
            this.gbParams.TabStop = false;
            this.gbParams.Text = "字库参数";
            // 
            // grbWait
            // 
            this.grbWait.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grbWait.Location = new System.Drawing.Point(11, 272);
            this.grbWait.MarqueeAnimationSpeed = 20;
            this.grbWait.Name = "grbWait";
            this.grbWait.Size = new System.Drawing.Size(272, 16);
            this.grbWait.Step = 1;
            this.grbWait.TabIndex = 52;
            // 
            // gbFontTest
            // 
            this.gbFontTest.Controls.Add(this.tbMatrix);
            this.gbFontTest.Controls.Add(this.btnShowTest);
            this.gbFontTest.Controls.Add(this.lblTestWord);
            this.gbFontTest.Controls.Add(this.tbTestWord);
            this.gbFontTest.Controls.Add(this.lblTestFont);
            this.gbFontTest.Controls.Add(this.btnLoadFont);
            this.gbFontTest.Location = new System.Drawing.Point(303, 12);
            this.gbFontTest.Name = "gbFontTest";
            this.gbFontTest.Size = new System.Drawing.Size(503, 459);
            this.gbFontTest.TabIndex = 2;
            this.gbFontTest.TabStop = false;
            this.gbFontTest.Text = "字库测试";
            // 
            // tbMatrix
            // 
            this.tbMatrix.Enabled = false;
            this.tbMatrix.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbMatrix.Location = new System.Drawing.Point(94, 53);
            this.tbMatrix.Multiline = true;
            this.tbMatrix.Name = "tbMatrix";
            this.tbMatrix.Size = new System.Drawing.Size(390, 390);
            this.tbMatrix.TabIndex = 3;
            // 
            // btnShowTest
            // 
            this.btnShowTest.Location = new System.Drawing.Point(15, 190);
            this.btnShowTest.Name = "btnShowTest";
            this.btnShowTest.Size = new System.Drawing.Size(48, 23);
            this.btnShowTest.TabIndex = 2;
            this.btnShowTest.Text = "显示";
            this.btnShowTest.UseVisualStyleBackColor = true;
            this.btnShowTest.Click += new System.EventHandler(this.btnShowTest_Click);
            // 
            // lblTestWord
            // 
            this.lblTestWord.Location = new System.Drawing.Point(13, 89);
            this.lblTestWord.Name = "lblTestWord";
            this.lblTestWord.Size = new System.Drawing.Size(63, 45);
            this.lblTestWord.TabIndex = 3;
            this.lblTestWord.Text = "输入要测试的字符或汉字：";
            // 
            // tbTestWord
            // 
            this.tbTestWord.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbTestWord.Location = new System.Drawing.Point(15, 140);
            this.tbTestWord.MaxLength = 1;
            this.tbTestWord.Name = "tbTestWord";
            this.tbTestWord.Size = new System.Drawing.Size(48, 44);
            this.tbTestWord.TabIndex = 1;
            this.tbTestWord.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTestFont
            // 
            this.lblTestFont.Location = new System.Drawing.Point(94, 23);
            this.lblTestFont.Name = "lblTestFont";
            this.lblTestFont.Size = new System.Drawing.Size(390, 16);
            this.lblTestFont.TabIndex = 1;
            this.lblTestFont.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnLoadFont
            // 
            this.btnLoadFont.Location = new System.Drawing.Point(15, 20);
            this.btnLoadFont.Name = "btnLoadFont";
            this.btnLoadFont.Size = new System.Drawing.Size(61, 23);
            this.btnLoadFont.TabIndex = 0;
            this.btnLoadFont.Text = "选择字库";
            this.btnLoadFont.UseVisualStyleBackColor = true;
            this.btnLoadFont.Click += new System.EventHandler(this.btnLoadFont_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "fnt";
            this.openFileDialog.Filter = "Font File (*.fnt)|*.fnt";
            // 
            // tbWordMatrix
            // 
            this.tbWordMatrix.BackColor = System.Drawing.SystemColors.Window;
            this.tbWordMatrix.Location = new System.Drawing.Point(11, 342);
            this.tbWordMatrix.Multiline = true;
            this.tbWordMatrix.Name = "tbWordMatrix";
            this.tbWordMatrix.ReadOnly = true;
            this.tbWordMatrix.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbWordMatrix.Size = new System.Drawing.Size(272, 129);
            this.tbWordMatrix.TabIndex = 3;
            // 
            // lblWordMatrix
            // 
            this.lblWordMatrix.AutoSize = true;
            this.lblWordMatrix.Location = new System.Drawing.Point(10, 323);
            this.lblWordMatrix.Name = "lblWordMatrix";
            this.lblWordMatrix.Size = new System.Drawing.Size(101, 12);
            this.lblWordMatrix.TabIndex = 5;
            this.lblWordMatrix.Text = "测试字符的字模：";
            // 
            // frmMain
            // 
            this.AcceptButton = this.btnShowTest;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 484);
            this.Controls.Add(this.tbWordMatrix);
            this.Controls.Add(this.lblWordMatrix);
            this.Controls.Add(this.gbFontTest);
            this.Controls.Add(this.grbWait);
            this.Controls.Add(this.gbParams);
            this.Controls.Add(this.btnCreate);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "点阵字库生成工具 1.2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.gbParams.ResumeLayout(false);
            this.gbParams.PerformLayout();
            this.gbFontTest.ResumeLayout(false);
            this.gbFontTest.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.ComboBox cboFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.ComboBox cboSize;
        private System.Windows.Forms.Label lblChineseLevel;
        private System.Windows.Forms.ComboBox cboChineseLevel;
        private System.Windows.Forms.Label lblSavePos;
        private System.Windows.Forms.TextBox tbSavePos;
        private System.Windows.Forms.Button btnSavePos;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox gbParams;
        private System.Windows.Forms.ProgressBar grbWait;
        private System.Windows.Forms.GroupBox gbFontTest;
        private System.Windows.Forms.Label lblTestFont;
        private System.Windows.Forms.Button btnLoadFont;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblTestWord;
        private System.Windows.Forms.TextBox tbTestWord;
        private System.Windows.Forms.Button btnShowTest;
        private System.Windows.Forms.TextBox tbMatrix;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblWordMatrix;
        private System.Windows.Forms.TextBox tbWordMatrix;
    }
}
