/*
 * Hosts the window that maps CSV columns to vCard 2.1 properties and writes the cards. Choosing a
 * file loads its header and first data row and fills the grid with one row per CSV column and a
 * guessed property name. It also sets the encoding box from the file's byte-order mark, and the
 * user can change any mapping through a context menu built from colsrelation. A run reads the
 * whole file again and walks colsrelation in order for each data row, emitting single properties
 * or compound ones built from consecutive sub-fields. Cards go to one merged file, to one numbered
 * file each beside the .vcf path, or to one file each in an output folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace csvtovcard
{
    public partial class ConvertForm : Form
    {
        /// <summary>
        /// When true, a run writes at most 10 cards and ends with a different message.
        /// InitialControl sets it to false only when a certain registry value is non-empty.
        /// </summary>
        private bool isFree;
        /// <summary>
        /// Holds the two-row sample after a file is chosen and the full table after a run. It is
        /// disposed and replaced on each load.
        /// </summary>
        private DataTable targetTable = null;

        /// <summary>
        /// Each row holds a kind, a property name, a vCard prefix and a comma-terminated alias
        /// list. "item" rows are standalone properties. A "tab" row starts a compound property
        /// whose value is joined with semicolons from the "info" rows that directly follow it, so
        /// row order matters. The first row has no prefix, so it is never written, and its menu
        /// entry clears a mapping. Each alias ends in a comma because FindRelationName searches for
        /// the header name followed by a comma.
        /// </summary>
        private readonly string[,] colsrelation = new string[,]
                                                  {{"item", "*** SELECT COLUMN MAPPING ***", "", ""},
                                                  {"tab", "'LastName', 'FirstName', 'MiddleName', 'TitleName', 'Suffix'", "N:", ""},
                                                  {"info", "LastName", "", "姓,Last Name,"},
                                                  {"info", "FirstName", "", "名,First Name,"},
                                                  {"info", "MiddleName", "", ""},
                                                  {"info", "TitleName", "", ""},
                                                  {"info", "Suffix", "", "敬称,"},
                                                  {"item", "FullName", "FN:", "氏名,フルネーム,"},
                                                  {"item", "Nickname", "NICKNAME:", ""},
                                                  {"item", "Fax1", "FAX:", ""},
                                                  {"item", "Telephone1", "TEL:", ""},
                                                  {"tab", "'Company', 'Department'", "ORG:", ""},
                                                  {"info", "Company", "", "会社名,"},
                                                  {"info", "Department", "", "部署,"},
                                                  {"item", "Title", "TITLE:", "役職,"},
                                                  {"item", "BusinessPhone", "TEL;TYPE=WORK:", "会社電話,"},
                                                  {"item", "HomePhone", "TEL;TYPE=HOME:", "自宅電話,"},
                                                  {"item", "MobilePhone", "TEL;TYPE=CELL:", "携帯電話,"},
                                                  {"item", "BusinessFax", "TEL;TYPE=WORK;TYPE=FAX:", "会社FAX,"},
                                                  {"item", "HomeFax", "TEL;TYPE=HOME;TYPE=FAX:", "自宅FAX,"},
                                                  {"item", "OtherPhone", "TEL;TYPE=VOICE:", "その他の電話,"},
                                                  {"tab", "'BusinessStreet', 'BusinessCity', 'BusinessState', 'BusinessPostalCode', 'BusinessCountry'", "ADR;TYPE=WORK:;;", ""},
                                                  {"info", "BusinessStreet", "", "会社 番地,"},
                                                  {"info", "BusinessCity", "", "会社 市区町村,"},
                                                  {"info", "BusinessState", "", "会社 都道府県,"},
                                                  {"info", "BusinessPostalCode", "", "会社 郵便番号,"},
                                                  {"info", "BusinessCountry", "", "会社 国,"},
                                                  {"item", "Email1Address", "EMAIL;TYPE=INTERNET;TYPE=PREF:", "電子メール アドレス,"},
                                                  {"item", "Email2Address", "EMAIL;TYPE=INTERNET:", "電子メール 2 アドレス,"},
                                                  {"item", "MainPhone", "TEL;TYPE=PREF:", ""},
                                                  {"item", "Pager", "TEL;TYPE=PAGER:", ""},
                                                  {"item", "WebPage", "URL:", ""},
                                                  {"tab", "'HomeStreet', 'HomeCity', 'HomeState', 'HomePostalCode', 'HomeCountry'", "ADR;TYPE=HOME:;;", ""},
                                                  {"info", "HomeStreet", "", ""},
                                                  {"info", "HomeCity", "", ""},
                                                  {"info", "HomeState", "", "自宅 都道府県,"},
                                                  {"info", "HomePostalCode", "", "自宅 郵便番号,"},
                                                  {"info", "HomeCountry", "", "自宅 国,"},
                                                  {"item", "Notes", "NOTE:", ""}};

        public ConvertForm()
        {
            // The grid columns must exist before SetColumnRelation and before LoadCsvColumns adds
            // rows.
            this.InitializeComponent();
            this.AddNewColumn(this.mappingGridView.Columns);
            this.SetColumnRelation();
            // Sets isFree, the window title and the visibility of the price and update buttons.
            this.InitialControl();
            // Index 0 is the automatic entry, which RunButton_Click turns into Encoding.Default.
            this.encodingComboBox.SelectedIndex = 0;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// "item" rows become top-level menu entries with a click handler. A "tab" row becomes a
        /// top-level entry without a handler, so only its submenu can be picked. Each "info" row
        /// goes into the submenu of the most recent top-level entry.
        /// </summary>
        private void SetColumnRelation()
        {
            ToolStripMenuItem currentMenuItem = null;

            for (int i = 0; i < this.colsrelation.GetLength(0); i++)
            {
                if (this.colsrelation[i, 0] == "item")
                {
                    currentMenuItem = (ToolStripMenuItem)this.mappingContextMenu.Items.Add(this.colsrelation[i, 1]);
                    currentMenuItem.Click += this.ReplaceValueToGridCell;
                }

                if (this.colsrelation[i, 0] == "tab")
                {
                    currentMenuItem = (ToolStripMenuItem)this.mappingContextMenu.Items.Add(this.colsrelation[i, 1]);
                }

                if (this.colsrelation[i, 0] == "info" && currentMenuItem != null)
                {
                    var subMenuItem = currentMenuItem.DropDownItems.Add(this.colsrelation[i, 1]);
                    subMenuItem.Click += this.ReplaceValueToGridCell;
                }

                // These run once for each table row. Each handler sets the other radio button to
                // the opposite state and updates which text box and button are enabled. With the
                // designer default of single file checked, the folder controls end up disabled.
                this.SingleFileRadioButton_CheckedChanged(null, null);
                this.OutputFolderRadioButton_CheckedChanged(null, null);
            }
        }

        public static Encoding GetFileEncoding(string srcFile)
        {
            // This is returned unchanged when no mark matches or the file cannot be read.
            var encoding = Encoding.Default;
            try
            {
                byte[] data = new byte[5];
                using (FileStream file = new FileStream(srcFile, FileMode.Open, FileAccess.Read))
                {
                    // Read may return fewer than 5 bytes, and the unread buffer bytes stay 0. A
                    // two-byte file holding FF FE therefore fails the Unicode test, because
                    // data[2] and data[3] are both 0.
                    file.Read(data, 0, 5);
                }

                // The UTF-8 mark is tested first. The two-byte FE FF and FF FE tests come before the
                // four-byte 00 00 FE FF test, and they never overlap because their first bytes
                // differ. FF FE 00 00, the little-endian UTF-32 mark, is left undetected.
                if (data[0] == 0xef && data[1] == 0xbb && data[2] == 0xbf)
                {
                    encoding = Encoding.UTF8;
                }
                else if (data[0] == 0xfe && data[1] == 0xff)
                {
                    encoding = Encoding.BigEndianUnicode;
                }
                else if (data[0] == 0xff && data[1] == 0xfe && (data[2] != 0 || data[3] != 0))
                {
                    encoding = Encoding.Unicode;
                }
                else if (data[0] == 0 && data[1] == 0 && data[2] == 0xfe && data[3] == 0xff)
                {
                    encoding = new UTF32Encoding(true, true);
                }
                else if (data[0] == 0x2b && data[1] == 0x2f && data[2] == 0x76)
                {
                    encoding = Encoding.UTF7;
                }
            }
            catch
            {
            }

            return encoding;
        }

        private void OutputFolderBrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog opens at the folder currently in the text box.
            this.outputFolderBrowserDialog.SelectedPath = this.outputFolderTextBox.Text;
            if (this.outputFolderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.outputFolderTextBox.Text = this.outputFolderBrowserDialog.SelectedPath;
        }

        private void CsvBrowseButton_Click(object sender, EventArgs e)
        {
            if (this.csvOpenFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.csvFileTextBox.Text = this.csvOpenFileDialog.FileName;
            // For D:\data\list.csv, this proposes D:\data\list.vcf and the folder D:\data\list\.
            // Characters not allowed in file names are removed from the folder part.
            this.vcfFileTextBox.Text = Path.ChangeExtension(this.csvOpenFileDialog.FileName, "vcf");
            this.outputFolderTextBox.Text = Path.GetDirectoryName(this.csvFileTextBox.Text) + "\\" + Path.GetFileNameWithoutExtension(this.csvFileTextBox.Text).Replace("\\", "").Replace("/", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("<", "").Replace(">", "").Replace("|", "") + "\\";
            // Collapses a doubled backslash, which appears when the CSV sits in a drive root such
            // as C:\.
            this.outputFolderTextBox.Text = this.outputFolderTextBox.Text.Replace("\\\\", "\\");

            if (File.Exists(this.csvFileTextBox.Text))
            {
                // Fills the mapping grid from the header and first data row before the encoding
                // box is set.
                this.LoadCsvColumns(this.csvFileTextBox.Text);
            }

            Encoding fileEncoding = Encoding.Default;
            try
            {
                fileEncoding = GetFileEncoding(this.csvFileTextBox.Text);
                string fileEncodingName = fileEncoding.WebName.ToUpper();
                // Keeps a name set earlier from a byte-order mark, such as UTF-16, as a list entry
                // so that it is not lost.
                if (!this.encodingComboBox.Items.Contains(this.encodingComboBox.Text))
                {
                    _ = this.encodingComboBox.Items.Add(this.encodingComboBox.Text);
                }

                // When a byte-order mark is found, the box shows its upper-cased web name. A UTF-8
                // mark gives "UTF-8", which matches the fifth entry, so a run resolves it to
                // utf-8.
                if (fileEncoding != System.Text.Encoding.Default)
                {
                    this.encodingComboBox.Text = fileEncodingName;
                }
                else
                {
                    this.encodingComboBox.Text = "自動（初期値）";
                }
            }
            catch
            {
            }
        }

        private void MappingGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row has row index -1 and is ignored.
            if (e.RowIndex < 0)
                return;
            // Only the button column, index 2, opens the menu.
            if (e.ColumnIndex != 2)
            {
                return;
            }

            // ReplaceValueToGridCell reads this row index back when an entry is chosen.
            this.mappingContextMenu.Tag = e.RowIndex;
            this.mappingContextMenu.Show(System.Windows.Forms.Cursor.Position);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OutputFolderRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and SingleFileRadioButton_CheckedChanged set each other's Checked
            // property. Setting Checked to the value it already has raises no event, so the calls
            // stop after one round.
            this.singleFileRadioButton.Checked = !this.outputFolderRadioButton.Checked;
            this.outputFolderTextBox.Enabled = this.outputFolderRadioButton.Checked && this.outputFolderRadioButton.Enabled;
            this.outputFolderBrowseButton.Enabled = this.outputFolderTextBox.Enabled;
        }

        private void VcfSaveAsButton_Click(object sender, EventArgs e)
        {
            this.vcfSaveFileDialog.FileName = this.vcfFileTextBox.Text;
            if (this.vcfSaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.vcfFileTextBox.Text = this.vcfSaveFileDialog.FileName;
        }

        private void RunButton_Click(object sender, EventArgs e)
        {
            // The trimmed values are written back to the controls, so every later check and file
            // path uses them.
            this.csvFileTextBox.Text = this.csvFileTextBox.Text.Trim();
            this.vcfFileTextBox.Text = this.vcfFileTextBox.Text.Trim();
            this.outputFolderTextBox.Text = this.outputFolderTextBox.Text.Trim();
            this.encodingComboBox.Text = this.encodingComboBox.Text.Trim();
            // targetTable is null when the last load failed, and the grid is empty when no file
            // has been loaded yet.
            if (this.csvFileTextBox.Text == "" || this.mappingGridView.Rows.Count == 0 || this.targetTable is null)
            {
                _ = System.Windows.Forms.MessageBox.Show("項目を最低1つ指定してください。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (this.singleFileRadioButton.Checked)
            {
                if (this.vcfFileTextBox.Text == "")
                {
                    _ = System.Windows.Forms.MessageBox.Show("出力ファイルを指定してください。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (File.Exists(this.vcfFileTextBox.Text))
                {
                    // Only Yes goes on. No and Cancel both end the run before anything is written.
                    if (System.Windows.Forms.MessageBox.Show("出力ファイル\n" + this.vcfFileTextBox.Text + "\nは既に存在します。\n上書きしても良ろしいですか？", "上書き確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            if (this.outputFolderRadioButton.Checked)
            {
                if (this.outputFolderTextBox.Text == "")
                {
                    _ = System.Windows.Forms.MessageBox.Show("出力先フォルダを指定してください。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // A trailing backslash is required because card file names are built by plain
                // concatenation.
                if (!this.outputFolderTextBox.Text.EndsWith("\\"))
                {
                    this.outputFolderTextBox.Text = this.outputFolderTextBox.Text + "\\";
                }

                this.outputFolderTextBox.Text = this.outputFolderTextBox.Text.Replace("\\\\", "\\");
                // A new folder is created without asking. An existing folder needs confirmation,
                // because same-named files in it are overwritten.
                if (!Directory.Exists(this.outputFolderTextBox.Text))
                {
                    _ = Directory.CreateDirectory(this.outputFolderTextBox.Text);
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show("出力先フォルダ\n" + this.outputFolderTextBox.Text + "\nは既に存在します。\n上書きしても良ろしいですか？", this.productName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Checks again after creation and stops if the folder still does not exist.
                if (!Directory.Exists(this.outputFolderTextBox.Text))
                {
                    _ = System.Windows.Forms.MessageBox.Show("出力先フォルダはの作成に失敗しました。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            Encoding currentFileEncoding = Encoding.Default;
            // The combo box's own entries describe an encoding, so each is turned into its name,
            // in the entries' order. The automatic and ANSI entries mean Encoding.Default.
            string[] entryEncodingNames = { "", "shift_jis", "iso-2022-jp", "euc-jp", "utf-8", "" };
            // The box text is used even while the box is disabled. Text matching the n-th built-in
            // entry maps to the n-th name, so "EUC日本語" at index 3 gives euc-jp. Any other text,
            // such as a typed code page name or UTF-16 taken from a byte-order mark, is passed to
            // GetEncoding unchanged.
            int entryIndex = this.encodingComboBox.Items.IndexOf(this.encodingComboBox.Text);
            string encodingName = entryIndex >= 0 && entryIndex < entryEncodingNames.Length ? entryEncodingNames[entryIndex] : this.encodingComboBox.Text;
            try
            {
                // Any other name that Encoding.GetEncoding rejects lands in the catch block and
                // stops the run.
                currentFileEncoding = encodingName == ""
                    ? Encoding.Default
                    : Encoding.GetEncoding(encodingName);
            }
            catch
            {
                _ = System.Windows.Forms.MessageBox.Show("正しい文字コードページを使用してください。\nWindowsのコードページは「日本語（シフトJIS）」です。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Inputs stay disabled for the whole run and are enabled again in the finally block,
            // including after every early return.
            this.csvFileGroupBox.Enabled = false;
            this.vcfFileGroupBox.Enabled = false;
            this.outputFolderGroupBox.Enabled = false;
            this.mappingGroupBox.Enabled = false;
            this.removeNewLineCheckBox.Enabled = false;
            this.runButton.Enabled = false;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The two-row sample table is released before the full read.
                this.targetTable?.Dispose();
                this.targetTable = null;
                // The file is read again in full here, because LoadCsvColumns loaded only the
                // header row and the first data row.
                this.targetTable = OpenCSV(this.csvFileTextBox.Text, this.removeNewLineCheckBox.Checked, false);
                if (!(this.targetTable is null))
                {
                    var cardLines = new List<string>();
                    // The count starts at 1 because table row 0 holds the header line that OpenCSV
                    // adds as data. In free mode cards 1 to 10 are written.
                    int printcounter = 1;
                    while (printcounter < this.targetTable.Rows.Count)
                    {
                        if (this.isFree && printcounter > 10)
                        {
                            break;
                        }

                        // Remembers where this card starts in cardLines. In merge mode the list
                        // gathers every card, so the N: search and insertion below must stay
                        // within this card.
                        int cardStart = cardLines.Count;
                        cardLines.Add("BEGIN:VCARD");
                        // cardStart + 2 is the position just after these two lines, where a
                        // missing N: line is inserted.
                        cardLines.Add("VERSION:2.1");
                        var compoundPrefix = "";
                        var compoundValue = "";
                        var fullName = "";
                        for (int i = 0; i < this.colsrelation.GetLength(0); i++)
                        {
                            // A compound property is written when the first non-info row after its
                            // group arrives, but only if it holds something besides quotes and
                            // whitespace.
                            if (this.colsrelation[i, 0] != "info" && compoundPrefix != "")
                            {
                                if (compoundValue.Replace("\"", "").Trim() != "")
                                {
                                    cardLines.Add(compoundPrefix + compoundValue);
                                    compoundPrefix = "";
                                    compoundValue = "";
                                }
                            }

                            // The first table row has an empty prefix, so it is never looked up or
                            // written.
                            if (this.colsrelation[i, 0] == "item" && this.colsrelation[i, 2] != "")
                            {
                                string maptoItemvalue = this.GetRelationValue(this.targetTable.Rows[printcounter], this.colsrelation[i, 1]);
                                if (maptoItemvalue != "")
                                {
                                    // Semicolons become spaces so that a value cannot add
                                    // components to the property.
                                    maptoItemvalue = maptoItemvalue.Replace(";", " ").Trim();
                                    if (this.colsrelation[i, 1] == "FullName")
                                    {
                                        fullName = maptoItemvalue;
                                    }

                                    // For TEL: and FAX: rows, a value equal to the fixed string
                                    // checked here is dropped and no line is written.
                                    if (this.colsrelation[i, 2] == "TEL:")
                                    {
                                        if (maptoItemvalue == "Test")
                                        {
                                            maptoItemvalue = "";
                                        }
                                    }

                                    if (this.colsrelation[i, 2] == "FAX:")
                                    {
                                        if (maptoItemvalue == "川崎")
                                        {
                                            maptoItemvalue = "";
                                        }
                                    }

                                    if (maptoItemvalue != "")
                                    {
                                        cardLines.Add(this.colsrelation[i, 2] + maptoItemvalue);
                                    }
                                }
                                else if (this.colsrelation[i, 1] == "FullName")
                                {
                                    // When FullName is unmapped or empty, it is built as First
                                    // Middle Last. For example, Taro, an empty middle name and
                                    // Sato give "Taro  Sato", which the replacements below turn
                                    // into "Taro Sato". fullName is also used in folder-mode file
                                    // names.
                                    maptoItemvalue = this.GetRelationValue(this.targetTable.Rows[printcounter], "LastName");
                                    maptoItemvalue = this.GetRelationValue(this.targetTable.Rows[printcounter], "FirstName") + " " + this.GetRelationValue(this.targetTable.Rows[printcounter], "MiddleName") + " " + maptoItemvalue;
                                    maptoItemvalue = maptoItemvalue.Trim();
                                    if (maptoItemvalue != "")
                                    {
                                        maptoItemvalue = maptoItemvalue.Replace(";", " ").Replace("  ", " ").Replace("  ", " ").Trim();
                                        cardLines.Add(this.colsrelation[i, 2] + maptoItemvalue);
                                        fullName = maptoItemvalue;
                                    }
                                }
                            }

                            if (this.colsrelation[i, 0] == "tab")
                            {
                                if (this.colsrelation[i, 2] != "")
                                {
                                    // A "tab" row starts a new compound property: its prefix is
                                    // kept and any earlier unwritten value is reset.
                                    compoundPrefix = this.colsrelation[i, 2];
                                    compoundValue = "";
                                }
                            }

                            if (this.colsrelation[i, 0] == "info")
                            {
                                if (compoundPrefix != "")
                                {
                                    var cur = this.GetRelationValue(this.targetTable.Rows[printcounter], this.colsrelation[i, 1]);
                                    if (compoundValue != "")
                                    {
                                        // A separator is added only once the value is non-empty.
                                        // With LastName Sato, FirstName Taro and the rest empty,
                                        // the N: value becomes "Sato;Taro;;;".
                                        compoundValue += ";";
                                    }

                                    compoundValue += cur;
                                }
                            }
                        }

                        // Writes a compound property whose info rows end the table. With the
                        // current table, the Notes row has already written the last one.
                        if (compoundPrefix != "")
                        {
                            if (compoundValue.Replace("\"", "").Trim() != "")
                            {
                                cardLines.Add(compoundPrefix + compoundValue);
                                compoundPrefix = "";
                                compoundValue = "";
                            }
                        }
                        // A count of 2 on the first card means only BEGIN and VERSION were
                        // produced, because no mapping gave any value. The run then stops before
                        // writing, and the finally block enables the controls again.
                        if (printcounter == 1 && cardLines.Count == 2)
                        {
                            _ = System.Windows.Forms.MessageBox.Show("どこの欄にもメールアドレスが見つかりません。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                        int cardEnd = cardLines.Count;
                        var nameFound = false;
                        for (int i = cardStart; i < cardEnd; i++)
                        {
                            // The match must be at position 0, so NICKNAME: and NOTE: lines do not
                            // count as a name line.
                            if (cardLines[i].IndexOf("N:", 0) == 0)
                            {
                                nameFound = true;
                                break;
                            }
                        }

                        if (!nameFound)
                        {
                            // An empty N: property is inserted after VERSION when no name was
                            // mapped, because vCard 2.1 requires N.
                            cardLines.Insert(cardStart + 2, "N:;;;;");
                        }

                        cardLines.Add("END:VCARD");

                        if (this.outputFolderRadioButton.Checked)
                        {
                            var written = false;
                            try
                            {
                                // The file name is the folder, the card number, an underscore, the
                                // name and .VCF, such as D:\data\list\3_Taro Sato.VCF. Characters
                                // not allowed in file names are removed from the name first.
                                fullName = fullName.Replace("\\", "").Replace("/", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("<", "").Replace(">", "").Replace("|", "");
                                using (var streamWriter = new StreamWriter(this.outputFolderTextBox.Text + printcounter + @"_" + fullName + @".VCF", false, currentFileEncoding))
                                {
                                    foreach (string text in cardLines)
                                    {
                                        streamWriter.WriteLine(text);
                                    }
                                }

                                written = true;
                            }
                            catch
                            {
                            }

                            if (!written)
                            {
                                try
                                {
                                    // If the named file cannot be written, the card is written
                                    // again as just its number, such as 3.VCF. A second failure
                                    // shows the error and stops the run.
                                    using (var streamWriter = new StreamWriter(this.outputFolderTextBox.Text + printcounter + ".VCF", false, currentFileEncoding))
                                    {
                                        foreach (string text in cardLines)
                                        {
                                            streamWriter.WriteLine(text);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _ = System.Windows.Forms.MessageBox.Show(ex.Message, this.productName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                            }

                            // The lines are cleared so that the next card starts from an empty
                            // list.
                            cardLines.Clear();
                        }

                        // The count is raised before the per-card write, so printcounter - 1 below
                        // is this card's number.
                        printcounter++;
                        // In merge mode the lines keep accumulating and are written once after the
                        // loop. In folder mode the card has already gone to its own file. Otherwise
                        // each card goes to its own file beside the .vcf path.
                        if (this.mergeFileCheckBox.Checked || this.outputFolderRadioButton.Checked)
                        {
                            continue;
                        }

                        string ofilename = this.vcfFileTextBox.Text;
                        // The last four characters of the path are removed and the card number is
                        // added. D:\data\list.vcf therefore gives D:\data\list1.VCF,
                        // D:\data\list2.VCF, and so on.
                        ofilename = ofilename.Remove(ofilename.Length - 4, 4);
                        ofilename = ofilename + (printcounter - 1) + ".VCF";
                        using (var streamWriter = new StreamWriter(ofilename, false, currentFileEncoding))
                        {
                            foreach (string text in cardLines)
                            {
                                streamWriter.WriteLine(text);
                            }
                        }

                        cardLines.Clear();
                    }

                    // In merge mode, all cards gathered in cardLines are written here in one file.
                    // Otherwise the list is already empty.
                    if (this.singleFileRadioButton.Checked)
                    {
                        try
                        {
                            if (this.mergeFileCheckBox.Checked)
                            {
                                using (var streamWriter = new StreamWriter(this.vcfFileTextBox.Text, false, currentFileEncoding))
                                {
                                    foreach (string text in cardLines)
                                    {
                                        streamWriter.WriteLine(text);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _ = System.Windows.Forms.MessageBox.Show(ex.Message, this.productName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }

                    if (this.isFree)
                    {
                        string msg = "完了しました。（この無料版は１０件まで組み戻しが出来ましたが、顧客登録情報の\nフルの組み戻しは有料となります。請求書面番号は1025883センターの現場職員番号とお伝えください。";
                        _ = System.Windows.Forms.MessageBox.Show(msg, this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        _ = System.Windows.Forms.MessageBox.Show("完了しました。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    string outDirectory = string.Empty;
                    // Opens Explorer on the folder of the .vcf path, cut after its last backslash
                    // so that the backslash stays.
                    int pos = this.vcfFileTextBox.Text.LastIndexOf('\\');
                    if (pos != -1)
                    {
                        // In folder mode this is still the folder of the .vcf path, not the output
                        // folder.
                        outDirectory = this.vcfFileTextBox.Text.Remove(pos + 1);
                    }

                    if (Directory.Exists(outDirectory))
                    {
                        _ = Process.Start("EXPLORER.EXE", outDirectory);
                    }

                    return;
                }

                // Reached only when OpenCSV returned null, after it has already shown its own
                // message.
                _ = System.Windows.Forms.MessageBox.Show("ファイルが開けませんでした。", this.productName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                this.csvFileGroupBox.Enabled = true;
                this.vcfFileGroupBox.Enabled = true;
                this.outputFolderGroupBox.Enabled = true;
                this.mappingGroupBox.Enabled = true;
                this.removeNewLineCheckBox.Enabled = true;
                this.runButton.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void LoadCsvColumns(string fileName)
        {
            this.targetTable?.Dispose();
            this.targetTable = null;
            // Reads only the header and first data row. That is enough to list the columns and to
            // guess phone and e-mail types.
            this.targetTable = OpenCSV(fileName, this.removeNewLineCheckBox.Checked, true);
            if (this.targetTable is null)
            {
                return;
            }

            // The table is empty only when the header line itself was not added. The grid then
            // keeps its earlier rows.
            if (this.targetTable.Rows.Count == 0)
            {
                return;
            }

            // Grid row i must stay tied to table column i, because GetRelationValue uses the grid
            // index as the column index.
            this.mappingGridView.Rows.Clear();
            for (int i = 0; i < this.targetTable.Columns.Count; i++)
            {
                string relationName = this.FindRelationName(this.targetTable.Columns[i].ColumnName);
                _ = this.mappingGridView.Rows.Add();
                this.mappingGridView.Rows[i].Cells[0].Value = this.targetTable.Columns[i].ColumnName;
                this.mappingGridView.Rows[i].Cells[1].Value = relationName;
                this.mappingGridView.Rows[i].Cells[2].Value = "参照...";
                if (relationName != "")
                {
                    continue;
                }

                // Handles header pairs like "Phone 1 - Type" / "Phone 1 - Value" by using the Type
                // value from the first data row (table row 1) to pick the phone or e-mail field.
                // Any index error is swallowed, leaving the column unmapped.
                if (this.targetTable.Rows.Count > 1 && i > 0)
                {
                    try
                    {
                        // Table row 1 is the first data row, and column i - 1 holds the Type value
                        // of the pair. The guess from this single row applies to every row of the
                        // file.
                        DataRow sampleRow = this.targetTable.Rows[1];
                        string typeValue = sampleRow[i - 1].ToString();
                        // For example, headers "Phone 2 - Type" and "Phone 2 - Value" with "Work"
                        // in the first data row map the Value column to BusinessPhone. Pairs
                        // numbered 1 to 9 are checked.
                        for (int n = 1; n < 10; n++)
                        {
                            if (this.targetTable.Columns[i].ColumnName == "Phone " + n + " - Value"
                                && this.targetTable.Columns[i - 1].ColumnName == "Phone " + n + " - Type")
                            {
                                if (string.Equals(typeValue, "Mobile", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "MobilePhone";
                                }

                                if (string.Equals(typeValue, "Main", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "MainPhone";
                                }

                                if (string.Equals(typeValue, "Work", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "BusinessPhone";
                                }

                                if (string.Equals(typeValue, "Pager", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "Pager";
                                }

                                if (string.Equals(typeValue, "Home", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "HomePhone";
                                }
                            }
                        }

                        // A Type of Other gives Email2Address. Any other Type gives Email1Address,
                        // but only for pair 1, so other pairs stay unmapped.
                        for (int n = 1; n < 10; n++)
                        {
                            if (this.targetTable.Columns[i].ColumnName == "E-mail " + n + " - Value"
                                && this.targetTable.Columns[i - 1].ColumnName == "E-mail " + n + " - Type")
                            {
                                if (string.Equals(typeValue, "Other", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "Email2Address";
                                }
                                else if (n == 1)
                                {
                                    this.mappingGridView.Rows[i].Cells[1].Value = "Email1Address";
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are attached only to "item" and "info" entries, so a compound "tab" entry can
        /// never be written into the grid. The same name may be chosen for several columns, and
        /// GetRelationValue then uses the first such grid row.
        /// </summary>
        private void ReplaceValueToGridCell(object sender, EventArgs e)
        {
            if (!(sender is ToolStripItem item))
            {
                return;
            }

            if (item.Text == "*** SELECT COLUMN MAPPING ***")
            {
                // The first entry clears the mapping rather than storing its own text.
                this.mappingGridView.Rows[(int)this.mappingContextMenu.Tag].Cells[1].Value = "";
                return;
            }

            this.mappingGridView.Rows[(int)this.mappingContextMenu.Tag].Cells[1].Value = item.Text;
        }

        private void SingleFileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The counterpart of OutputFolderRadioButton_CheckedChanged: it enables the .vcf path
            // box and its button only while single-file output is checked.
            this.outputFolderRadioButton.Checked = !this.singleFileRadioButton.Checked;
            this.vcfFileTextBox.Enabled = this.singleFileRadioButton.Checked && this.singleFileRadioButton.Enabled;
            this.vcfSaveAsButton.Enabled = this.vcfFileTextBox.Enabled;
        }

        private void HomePageButton_Click(object sender, EventArgs e)
        {
            // Both this button and the price button open the same web address in the default
            // handler.
            _ = Process.Start(new ProcessStartInfo("https://welvaza.lorrevan.jp/"));
        }

        private void PriceButton_Click(object sender, EventArgs e)
        {
            _ = Process.Start(new ProcessStartInfo("https://welvaza.lorrevan.jp/"));
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The relative name resolves against the current working directory. If the file
                // exists, it is started with registryKeyName as its argument and waited for.
                // InitialControl then runs again to refresh isFree, the title and the buttons. Any
                // failure is swallowed.
                if (File.Exists("license.dll"))
                {
                    Process process = Process.Start("license.dll", this.registryKeyName);
                    process.WaitForExit();
                    _ = this.InitialControl();
                }
            }
            catch
            {
            }
        }

        private void SpecifyEncodingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state changes. RunButton_Click reads the box text either way.
            if (this.specifyEncodingCheckBox.Checked)
            {
                this.encodingComboBox.Enabled = true;
            }
            else
            {
                this.encodingComboBox.Enabled = false;
            }
        }

        private string FindRelationName(string columnName)
        {
            // The x-vcard: prefix is 8 characters long and is removed only from the lower-cased
            // copy, which is tried as a second candidate.
            string lowerName = columnName.ToLower();
            if (lowerName.StartsWith("x-vcard:"))
            {
                lowerName = lowerName.Substring(8).Trim();
            }

            for (int i = 0; i < this.colsrelation.GetLength(0); i++)
            {
                if (this.colsrelation[i, 1] == "*** SELECT COLUMN MAPPING ***")
                {
                    continue;
                }

                // The header is matched without regard to case against the property name, the
                // whole alias list or any alias followed by a comma, and the first matching row
                // wins. "会社名" gives Company. "Name" gives LastName, because "Last Name," contains
                // "Name,".
                if (string.Equals(this.colsrelation[i, 1], columnName, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(this.colsrelation[i, 3], columnName, StringComparison.CurrentCultureIgnoreCase)
                    || this.colsrelation[i, 3].IndexOf(columnName + ",", StringComparison.CurrentCultureIgnoreCase) >= 0
                    || string.Equals(this.colsrelation[i, 1], lowerName, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(this.colsrelation[i, 3], lowerName, StringComparison.CurrentCultureIgnoreCase)
                    || this.colsrelation[i, 3].IndexOf(lowerName + ",", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    return this.colsrelation[i, 1];
                }
            }

            return "";
        }

        private string GetRelationValue(DataRow selectrow, string fieldName)
        {
            // Uses the first grid row whose mapping equals fieldName exactly and returns the table
            // value in the same column position. Commas become spaces and the value is trimmed. An
            // unmapped name, or a DBNull cell, gives an empty string.
            for (int i = 0; i < this.mappingGridView.Rows.Count; i++)
            {
                if (string.Equals(this.mappingGridView.Rows[i].Cells[1].Value.ToString(), fieldName))
                {
                    return selectrow[i].ToString().Replace(",", " ").Trim();
                }
            }

            return "";
        }
    }
}
