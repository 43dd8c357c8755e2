using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace csvtovcard
{
    partial class ConvertForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertForm));
            this.csvFileGroupBox = new System.Windows.Forms.GroupBox();
            this.csvBrowseButton = new System.Windows.Forms.Button();
            this.csvFileTextBox = new System.Windows.Forms.TextBox();
            this.vcfFileGroupBox = new System.Windows.Forms.GroupBox();
            this.mergeFileCheckBox = new System.Windows.Forms.CheckBox();
            this.vcfSaveAsButton = new System.Windows.Forms.Button();
            this.vcfFileTextBox = new System.Windows.Forms.TextBox();
            this.singleFileRadioButton = new System.Windows.Forms.RadioButton();
            this.runButton = new System.Windows.Forms.Button();
            this.csvOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mappingGroupBox = new System.Windows.Forms.GroupBox();
            this.mappingGridView = new System.Windows.Forms.DataGridView();
            this.columnNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mappedItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.mappingContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.vcfSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.outputFolderGroupBox = new System.Windows.Forms.GroupBox();
            this.outputFolderRadioButton = new System.Windows.Forms.RadioButton();
            this.outputFolderBrowseButton = new System.Windows.Forms.Button();
            this.outputFolderTextBox = new System.Windows.Forms.TextBox();
            this.outputFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.removeNewLineCheckBox = new System.Windows.Forms.CheckBox();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.headerLinePanel = new System.Windows.Forms.Panel();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.homePageButton = new System.Windows.Forms.Button();
            this.iconButton = new System.Windows.Forms.Button();
            this.updateButton = new System.Windows.Forms.Button();
            this.priceButton = new System.Windows.Forms.Button();
            this.specifyEncodingCheckBox = new System.Windows.Forms.CheckBox();
            this.encodingComboBox = new System.Windows.Forms.ComboBox();
            this.csvFileGroupBox.SuspendLayout();
            this.vcfFileGroupBox.SuspendLayout();
            this.mappingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappingGridView)).BeginInit();
            this.outputFolderGroupBox.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // csvFileGroupBox
            // 
            this.csvFileGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.csvFileGroupBox.Controls.Add(this.csvBrowseButton);
            this.csvFileGroupBox.Controls.Add(this.csvFileTextBox);
            this.csvFileGroupBox.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.csvFileGroupBox.Location = new System.Drawing.Point(16, 72);
            this.csvFileGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.csvFileGroupBox.Name = "csvFileGroupBox";
            this.csvFileGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.csvFileGroupBox.Size = new System.Drawing.Size(813, 58);
            this.csvFileGroupBox.TabIndex = 0;
            this.csvFileGroupBox.TabStop = false;
            this.csvFileGroupBox.Text = "CSVファイルを指定してください。";
            // 
            // csvBrowseButton
            // 
            this.csvBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.csvBrowseButton.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.csvBrowseButton.Location = new System.Drawing.Point(694, 21);
            this.csvBrowseButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.csvBrowseButton.Name = "csvBrowseButton";
            this.csvBrowseButton.Size = new System.Drawing.Size(100, 27);
            this.csvBrowseButton.TabIndex = 0;
            this.csvBrowseButton.Text = "参照...";
            this.csvBrowseButton.UseVisualStyleBackColor = true;
            this.csvBrowseButton.Click += new System.EventHandler(this.CsvBrowseButton_Click);
            // 
            // csvFileTextBox
            // 
            this.csvFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.csvFileTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.csvFileTextBox.Location = new System.Drawing.Point(12, 22);
            this.csvFileTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.csvFileTextBox.Name = "csvFileTextBox";
            this.csvFileTextBox.ReadOnly = true;
            this.csvFileTextBox.Size = new System.Drawing.Size(673, 26);
            this.csvFileTextBox.TabIndex = 1;
            // 
            // vcfFileGroupBox
            // 
            this.vcfFileGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vcfFileGroupBox.Controls.Add(this.mergeFileCheckBox);
            this.vcfFileGroupBox.Controls.Add(this.vcfSaveAsButton);
            this.vcfFileGroupBox.Controls.Add(this.vcfFileTextBox);
            this.vcfFileGroupBox.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vcfFileGroupBox.Location = new System.Drawing.Point(16, 138);
            this.vcfFileGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.vcfFileGroupBox.Name = "vcfFileGroupBox";
            this.vcfFileGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.vcfFileGroupBox.Size = new System.Drawing.Size(813, 86);
            this.vcfFileGroupBox.TabIndex = 1;
            this.vcfFileGroupBox.TabStop = false;
            this.vcfFileGroupBox.Text = "vcfファイルを指定してください。";
            // 
            // mergeFileCheckBox
            // 
            this.mergeFileCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mergeFileCheckBox.AutoSize = true;
            this.mergeFileCheckBox.Checked = true;
            this.mergeFileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mergeFileCheckBox.Location = new System.Drawing.Point(12, 50);
            this.mergeFileCheckBox.Name = "mergeFileCheckBox";
            this.mergeFileCheckBox.Size = new System.Drawing.Size(266, 22);
            this.mergeFileCheckBox.TabIndex = 11;
            this.mergeFileCheckBox.Text = "１ファイルのVCardをまとめて１ファイル化する";
            this.mergeFileCheckBox.UseVisualStyleBackColor = true;
            // 
            // vcfSaveAsButton
            // 
            this.vcfSaveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vcfSaveAsButton.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vcfSaveAsButton.Location = new System.Drawing.Point(694, 20);
            this.vcfSaveAsButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.vcfSaveAsButton.Name = "vcfSaveAsButton";
            this.vcfSaveAsButton.Size = new System.Drawing.Size(100, 27);
            this.vcfSaveAsButton.TabIndex = 2;
            this.vcfSaveAsButton.Text = "名前を付けて保存...";
            this.vcfSaveAsButton.UseVisualStyleBackColor = true;
            this.vcfSaveAsButton.Click += new System.EventHandler(this.VcfSaveAsButton_Click);
            // 
            // vcfFileTextBox
            // 
            this.vcfFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vcfFileTextBox.Location = new System.Drawing.Point(12, 22);
            this.vcfFileTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.vcfFileTextBox.Name = "vcfFileTextBox";
            this.vcfFileTextBox.Size = new System.Drawing.Size(673, 26);
            this.vcfFileTextBox.TabIndex = 1;
            // 
            // singleFileRadioButton
            // 
            this.singleFileRadioButton.AutoSize = true;
            this.singleFileRadioButton.Checked = true;
            this.singleFileRadioButton.Location = new System.Drawing.Point(853, 91);
            this.singleFileRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.singleFileRadioButton.Name = "singleFileRadioButton";
            this.singleFileRadioButton.Size = new System.Drawing.Size(315, 22);
            this.singleFileRadioButton.TabIndex = 7;
            this.singleFileRadioButton.TabStop = true;
            this.singleFileRadioButton.Text = "１件分のvcfファイルをまとめて１ファイル化して指定ファイルへ出力する。";
            this.singleFileRadioButton.UseVisualStyleBackColor = true;
            this.singleFileRadioButton.Visible = false;
            this.singleFileRadioButton.CheckedChanged += new System.EventHandler(this.SingleFileRadioButton_CheckedChanged);
            // 
            // runButton
            // 
            this.runButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.runButton.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.runButton.Location = new System.Drawing.Point(695, 23);
            this.runButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(134, 40);
            this.runButton.TabIndex = 2;
            this.runButton.Text = "実行";
            this.runButton.UseVisualStyleBackColor = true;
            this.runButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // csvOpenFileDialog
            // 
            this.csvOpenFileDialog.DefaultExt = "csv";
            this.csvOpenFileDialog.Filter = "CSV（カンマ区切り）ファイル(*.csv)|*.csv";
            // 
            // mappingGroupBox
            // 
            this.mappingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mappingGroupBox.Controls.Add(this.mappingGridView);
            this.mappingGroupBox.Location = new System.Drawing.Point(16, 230);
            this.mappingGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mappingGroupBox.Name = "mappingGroupBox";
            this.mappingGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mappingGroupBox.Size = new System.Drawing.Size(813, 221);
            this.mappingGroupBox.TabIndex = 5;
            this.mappingGroupBox.TabStop = false;
            this.mappingGroupBox.Text = "各項目のvCard側項目";
            // 
            // mappingGridView
            // 
            this.mappingGridView.AllowUserToAddRows = false;
            this.mappingGridView.AllowUserToDeleteRows = false;
            this.mappingGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mappingGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mappingGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.mappingGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mappingGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mappingGridView.Location = new System.Drawing.Point(19, 25);
            this.mappingGridView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mappingGridView.MultiSelect = false;
            this.mappingGridView.Name = "mappingGridView";
            this.mappingGridView.ReadOnly = true;
            this.mappingGridView.RowHeadersVisible = false;
            this.mappingGridView.RowTemplate.Height = 23;
            this.mappingGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.mappingGridView.Size = new System.Drawing.Size(774, 179);
            this.mappingGridView.TabIndex = 1;
            this.mappingGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MappingGridView_CellContentClick);
            // 
            // columnNameColumn
            // 
            this.columnNameColumn.HeaderText = "項目名";
            this.columnNameColumn.Name = "columnNameColumn";
            this.columnNameColumn.ReadOnly = true;
            this.columnNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.columnNameColumn.Width = 280;
            // 
            // mappedItemColumn
            // 
            this.mappedItemColumn.HeaderText = "設定する値の結果";
            this.mappedItemColumn.Name = "mappedItemColumn";
            this.mappedItemColumn.ReadOnly = true;
            this.mappedItemColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.mappedItemColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.mappedItemColumn.Width = 280;
            // 
            // selectButtonColumn
            // 
            this.selectButtonColumn.HeaderText = "参照...";
            this.selectButtonColumn.Name = "selectButtonColumn";
            this.selectButtonColumn.ReadOnly = true;
            this.selectButtonColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selectButtonColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.selectButtonColumn.Width = 210;
            // 
            // mappingContextMenu
            // 
            this.mappingContextMenu.Name = "mappingContextMenu";
            this.mappingContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // vcfSaveFileDialog
            // 
            this.vcfSaveFileDialog.DefaultExt = "vcf";
            this.vcfSaveFileDialog.Filter = "vCard(連絡先)ファイル(*.vcf)|*.vcf";
            // 
            // outputFolderGroupBox
            // 
            this.outputFolderGroupBox.Controls.Add(this.outputFolderRadioButton);
            this.outputFolderGroupBox.Controls.Add(this.outputFolderBrowseButton);
            this.outputFolderGroupBox.Controls.Add(this.outputFolderTextBox);
            this.outputFolderGroupBox.Location = new System.Drawing.Point(853, 188);
            this.outputFolderGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputFolderGroupBox.Name = "outputFolderGroupBox";
            this.outputFolderGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputFolderGroupBox.Size = new System.Drawing.Size(516, 58);
            this.outputFolderGroupBox.TabIndex = 6;
            this.outputFolderGroupBox.TabStop = false;
            this.outputFolderGroupBox.Visible = false;
            // 
            // outputFolderRadioButton
            // 
            this.outputFolderRadioButton.AutoSize = true;
            this.outputFolderRadioButton.Location = new System.Drawing.Point(12, 0);
            this.outputFolderRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputFolderRadioButton.Name = "outputFolderRadioButton";
            this.outputFolderRadioButton.Size = new System.Drawing.Size(365, 22);
            this.outputFolderRadioButton.TabIndex = 8;
            this.outputFolderRadioButton.TabStop = true;
            this.outputFolderRadioButton.Text = "指定フォルダにインポート日付ごとのフォルダ内にvcfファイルで出力する。";
            this.outputFolderRadioButton.UseVisualStyleBackColor = true;
            this.outputFolderRadioButton.Visible = false;
            this.outputFolderRadioButton.CheckedChanged += new System.EventHandler(this.OutputFolderRadioButton_CheckedChanged);
            // 
            // outputFolderBrowseButton
            // 
            this.outputFolderBrowseButton.Location = new System.Drawing.Point(439, 19);
            this.outputFolderBrowseButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputFolderBrowseButton.Name = "outputFolderBrowseButton";
            this.outputFolderBrowseButton.Size = new System.Drawing.Size(100, 27);
            this.outputFolderBrowseButton.TabIndex = 2;
            this.outputFolderBrowseButton.Text = "参照...";
            this.outputFolderBrowseButton.UseVisualStyleBackColor = true;
            this.outputFolderBrowseButton.Visible = false;
            this.outputFolderBrowseButton.Click += new System.EventHandler(this.OutputFolderBrowseButton_Click);
            // 
            // outputFolderTextBox
            // 
            this.outputFolderTextBox.Location = new System.Drawing.Point(20, 22);
            this.outputFolderTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputFolderTextBox.Name = "outputFolderTextBox";
            this.outputFolderTextBox.Size = new System.Drawing.Size(399, 26);
            this.outputFolderTextBox.TabIndex = 1;
            this.outputFolderTextBox.Visible = false;
            // 
            // removeNewLineCheckBox
            // 
            this.removeNewLineCheckBox.AutoSize = true;
            this.removeNewLineCheckBox.Location = new System.Drawing.Point(853, 270);
            this.removeNewLineCheckBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.removeNewLineCheckBox.Name = "removeNewLineCheckBox";
            this.removeNewLineCheckBox.Size = new System.Drawing.Size(384, 22);
            this.removeNewLineCheckBox.TabIndex = 9;
            this.removeNewLineCheckBox.Text = "CSVファイルの改行文字を取り除く。（取れない場合は使用しない）";
            this.removeNewLineCheckBox.UseVisualStyleBackColor = true;
            this.removeNewLineCheckBox.Visible = false;
            // 
            // headerPanel
            // 
            this.headerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerPanel.BackColor = System.Drawing.SystemColors.Highlight;
            this.headerPanel.Controls.Add(this.subtitleLabel);
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Controls.Add(this.headerLinePanel);
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(847, 66);
            this.headerPanel.TabIndex = 10;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtitleLabel.ForeColor = System.Drawing.Color.White;
            this.subtitleLabel.Location = new System.Drawing.Point(14, 37);
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Size = new System.Drawing.Size(434, 18);
            this.subtitleLabel.TabIndex = 13;
            this.subtitleLabel.Text = "WelvaZa CSV Data Convert Counselors to Virtual Business Card";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Yu Gothic UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.White;
            this.titleLabel.Location = new System.Drawing.Point(12, 10);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(326, 32);
            this.titleLabel.TabIndex = 12;
            this.titleLabel.Text = "zalreVo ｶｽﾀﾏｲｽﾞﾂｰﾙ";
            // 
            // headerLinePanel
            // 
            this.headerLinePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerLinePanel.BackColor = System.Drawing.Color.Gold;
            this.headerLinePanel.Location = new System.Drawing.Point(0, 62);
            this.headerLinePanel.Name = "headerLinePanel";
            this.headerLinePanel.Size = new System.Drawing.Size(847, 10);
            this.headerLinePanel.TabIndex = 11;
            // 
            // footerPanel
            // 
            this.footerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.footerPanel.BackColor = System.Drawing.SystemColors.Info;
            this.footerPanel.Controls.Add(this.homePageButton);
            this.footerPanel.Controls.Add(this.iconButton);
            this.footerPanel.Controls.Add(this.updateButton);
            this.footerPanel.Controls.Add(this.priceButton);
            this.footerPanel.Controls.Add(this.runButton);
            this.footerPanel.Location = new System.Drawing.Point(0, 522);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(847, 75);
            this.footerPanel.TabIndex = 11;
            // 
            // homePageButton
            // 
            this.homePageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.homePageButton.BackColor = System.Drawing.Color.Transparent;
            this.homePageButton.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.homePageButton.ImageKey = "01_hico_eltezo_color.png";
            this.homePageButton.Location = new System.Drawing.Point(13, 23);
            this.homePageButton.Margin = new System.Windows.Forms.Padding(4);
            this.homePageButton.Name = "homePageButton";
            this.homePageButton.Size = new System.Drawing.Size(56, 40);
            this.homePageButton.TabIndex = 33;
            this.homePageButton.Text = "    ";
            this.homePageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.homePageButton.UseVisualStyleBackColor = false;
            this.homePageButton.Click += new System.EventHandler(this.HomePageButton_Click);
            // 
            // iconButton
            // 
            this.iconButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.iconButton.BackColor = System.Drawing.Color.Transparent;
            this.iconButton.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iconButton.ImageKey = "01_hico_eltezo_color.png";
            this.iconButton.Location = new System.Drawing.Point(239, 442);
            this.iconButton.Margin = new System.Windows.Forms.Padding(4);
            this.iconButton.Name = "iconButton";
            this.iconButton.Size = new System.Drawing.Size(56, 39);
            this.iconButton.TabIndex = 30;
            this.iconButton.Text = "    ";
            this.iconButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.iconButton.UseVisualStyleBackColor = false;
            // 
            // updateButton
            // 
            this.updateButton.Image = ((System.Drawing.Image)(resources.GetObject("updateButton.Image")));
            this.updateButton.Location = new System.Drawing.Point(189, 23);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(170, 40);
            this.updateButton.TabIndex = 32;
            this.updateButton.Text = "    アップデート";
            this.updateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // priceButton
            // 
            this.priceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.priceButton.BackColor = System.Drawing.Color.Transparent;
            this.priceButton.Font = new System.Drawing.Font("Yu Gothic UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.priceButton.ImageKey = "01_hico_eltezo_color.png";
            this.priceButton.Location = new System.Drawing.Point(77, 23);
            this.priceButton.Margin = new System.Windows.Forms.Padding(4);
            this.priceButton.Name = "priceButton";
            this.priceButton.Size = new System.Drawing.Size(105, 40);
            this.priceButton.TabIndex = 31;
            this.priceButton.Text = "    利用料金";
            this.priceButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.priceButton.UseVisualStyleBackColor = false;
            this.priceButton.Click += new System.EventHandler(this.PriceButton_Click);
            // 
            // specifyEncodingCheckBox
            // 
            this.specifyEncodingCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.specifyEncodingCheckBox.AutoSize = true;
            this.specifyEncodingCheckBox.Location = new System.Drawing.Point(19, 476);
            this.specifyEncodingCheckBox.Name = "specifyEncodingCheckBox";
            this.specifyEncodingCheckBox.Size = new System.Drawing.Size(175, 22);
            this.specifyEncodingCheckBox.TabIndex = 12;
            this.specifyEncodingCheckBox.Text = "文字コードを指定する";
            this.specifyEncodingCheckBox.UseVisualStyleBackColor = true;
            this.specifyEncodingCheckBox.CheckedChanged += new System.EventHandler(this.SpecifyEncodingCheckBox_CheckedChanged);
            // 
            // encodingComboBox
            // 
            this.encodingComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.encodingComboBox.Enabled = false;
            this.encodingComboBox.FormattingEnabled = true;
            this.encodingComboBox.Items.AddRange(new object[] {
            "自動（初期値）",
            "Shift-JIS 日本語",
            "JIS日本語",
            "EUC日本語",
            "UTF-8",
            "ANSI(UTF-8がわからない場合選んでください。)"});
            this.encodingComboBox.Location = new System.Drawing.Point(202, 476);
            this.encodingComboBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.encodingComboBox.Name = "encodingComboBox";
            this.encodingComboBox.Size = new System.Drawing.Size(152, 26);
            this.encodingComboBox.TabIndex = 0;
            // 
            // ConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 597);
            this.Controls.Add(this.encodingComboBox);
            this.Controls.Add(this.specifyEncodingCheckBox);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.singleFileRadioButton);
            this.Controls.Add(this.removeNewLineCheckBox);
            this.Controls.Add(this.outputFolderGroupBox);
            this.Controls.Add(this.mappingGroupBox);
            this.Controls.Add(this.vcfFileGroupBox);
            this.Controls.Add(this.csvFileGroupBox);
            this.Controls.Add(this.footerPanel);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zalreVo ｶｽﾀﾏｲｽﾞﾂｰﾙ";
            this.csvFileGroupBox.ResumeLayout(false);
            this.csvFileGroupBox.PerformLayout();
            this.vcfFileGroupBox.ResumeLayout(false);
            this.vcfFileGroupBox.PerformLayout();
            this.mappingGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mappingGridView)).EndInit();
            this.outputFolderGroupBox.ResumeLayout(false);
            this.outputFolderGroupBox.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private bool InitialControl()
        {
            this.isFree = true;

            string pass = "oqsr80_hmjlm";
            byte[] passByte = Encoding.UTF8.GetBytes(pass);
            byte[] convBytes = this.GetBytes(passByte, 10);

            this.registryKeyName = Encoding.UTF8.GetString(convBytes);
            try
            {
                using (RegistryKey regClassDir = Registry.ClassesRoot.OpenSubKey(this.registryKeyName))
                {
                    if (regClassDir != null)
                    {
                        object val = regClassDir.GetValue("c43ed171f795347c8af5d30a54c28dce4b38");
                        if (val != null)
                        {
                            if (val.ToString() != string.Empty)
                            {
                                this.isFree = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            if (this.isFree)
            {
                this.productName = "zalreVo ｶｽﾀﾏｲｽﾞﾂｰﾙ";
                this.formTitle = "ファイルセンター　オンライン化無料ツール";
            }
            else
            {
                this.productName = "zalreVo ｶｽﾀﾏｲｽﾞﾂｰﾙ";
                this.formTitle = "veldezo　オンライン化無料ツール";
                this.priceButton.Visible = false;
                this.updateButton.Visible = false;
            }

            this.Text = this.formTitle;
            return true;
        }

        public byte[] GetBytes(byte[] szData, int iValue)
        {
            var newData = new byte[szData.Length];
            for (int i = 0; i < szData.Length; i++)
            {
                newData[i] = Convert.ToByte(szData[i] ^ iValue);
            }

            return newData;
        }

        #region フィールド
        private string formTitle = string.Empty;
        private string registryKeyName = string.Empty;
        private string productName = string.Empty;

        #endregion

        #region Windowsフォーム デザイナによって生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void AddNewColumn(DataGridViewColumnCollection dataGridViewColumnCollection)
        {
            var col = new DataGridViewColumn[]
                                        {this.columnNameColumn, this.mappedItemColumn,
                                         this.selectButtonColumn};
            dataGridViewColumnCollection.AddRange(col);
        }

        #endregion

        private GroupBox csvFileGroupBox;
        private Button csvBrowseButton;
        private TextBox csvFileTextBox;
        private GroupBox vcfFileGroupBox;
        private Button vcfSaveAsButton;
        private TextBox vcfFileTextBox;
        private Button runButton;
        private OpenFileDialog csvOpenFileDialog;
        private GroupBox mappingGroupBox;
        private DataGridView mappingGridView;
        private DataGridViewTextBoxColumn columnNameColumn;
        private DataGridViewTextBoxColumn mappedItemColumn;
        private DataGridViewButtonColumn selectButtonColumn;
        private ContextMenuStrip mappingContextMenu;
        private SaveFileDialog vcfSaveFileDialog;
        private RadioButton singleFileRadioButton;
        private GroupBox outputFolderGroupBox;
        private RadioButton outputFolderRadioButton;
        private Button outputFolderBrowseButton;
        private TextBox outputFolderTextBox;
        private FolderBrowserDialog outputFolderBrowserDialog;
        private Panel headerPanel;
        private Panel headerLinePanel;
        private Label subtitleLabel;
        private Label titleLabel;
        private CheckBox mergeFileCheckBox;
        private Panel footerPanel;
        private Button iconButton;
        private Button updateButton;
        private Button priceButton;
        private Button homePageButton;
        private CheckBox specifyEncodingCheckBox;
        private ComboBox encodingComboBox;
        private CheckBox removeNewLineCheckBox;
    }
}
