using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace csvtovcard.Tests
{
    /// <summary>
    /// Drives the real ConvertForm as a user does, reaching its private handlers by reflection. A
    /// timer answers the modal dialogs that a handler opens: a file dialog gets the given name and
    /// is accepted, a message box is closed and its text kept in messages.
    /// </summary>
    public sealed class ConvertFormTests : IDisposable
    {
        /// <summary>
        /// NonPublic is needed to reach the form's private handlers and fields and the file
        /// dialog's internals.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private const string FreeTitle = "ファイルセンター　オンライン化無料ツール";
        private const string Header = "姓,名,会社名,携帯電話,電子メール アドレス";

        private readonly ConvertForm form = new ConvertForm();
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets a fresh form and its own random
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> messages = new List<string>();

        public ConvertFormTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            this.form.Dispose();
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void Start_OpensInFreeModeWithTheGridColumnsAndTheMappingMenu()
        {
            Assert.True(this.Get<bool>("isFree"));
            Assert.Equal(FreeTitle, this.form.Text);
            Assert.Equal(new[] { "項目名", "設定する値の結果", "参照..." }, this.Get<DataGridView>("mappingGridView").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            ToolStripItemCollection menu = this.Get<ContextMenuStrip>("mappingContextMenu").Items;
            Assert.Equal(22, menu.Count);
            Assert.Equal("*** SELECT COLUMN MAPPING ***", menu[0].Text);
            Assert.Equal(new[] { "LastName", "FirstName", "MiddleName", "TitleName", "Suffix" }, ((ToolStripMenuItem)menu[1]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void ChooseCsv_SetsThePathsMapsTheHeaderAndDetectsTheEncoding()
        {
            string csv = Path.Combine(this.dir, "list.csv");
            // Encoding.Unicode writes the FF FE preamble, which must show as UTF-16.
            // BigEndianUnicode below writes FE FF, which must show as UTF-16BE.
            File.WriteAllText(csv, Header + "\n山田,太郎,ABC,090-1111-2222,taro@example.com\n", Encoding.Unicode);

            this.Click("CsvBrowseButton_Click", "csvOpenFileDialog", csv);

            Assert.Equal(csv, this.Get<TextBox>("csvFileTextBox").Text);
            Assert.Equal(Path.Combine(this.dir, "list.vcf"), this.Get<TextBox>("vcfFileTextBox").Text);
            Assert.Equal(new[] { "LastName", "FirstName", "Company", "MobilePhone", "Email1Address" }, this.Mappings());
            Assert.Equal("UTF-16", this.Get<ComboBox>("encodingComboBox").Text);

            File.WriteAllText(csv, Header + "\n", Encoding.BigEndianUnicode);
            this.Click("CsvBrowseButton_Click", "csvOpenFileDialog", csv);
            Assert.Equal("UTF-16BE", this.Get<ComboBox>("encodingComboBox").Text);
        }

        [Fact]
        public void OpenCsv_JoinsQuotedFieldsAndDropsFieldsBeyondTheHeader()
        {
            string csv = Path.Combine(this.dir, "quoted.csv");
            // Five data lines give four rows: the header stays as row 0, the blank line yields no
            // row, and the sixth field "extra" is dropped.
            File.WriteAllLines(csv, new[] { Header, "佐藤,花子,\"XYZ, Inc.\",080-3333-4444,hanako@example.com", "", "\"say \"\"hi\"\"\",\"\",x,y,z,extra", "佐藤,花子,\"A,,B\",080,x@example.com" });

            var table = (DataTable)this.Call("OpenCSV", csv, false, false);

            Assert.Equal(4, table.Rows.Count);
            Assert.Equal(new object[] { "佐藤", "花子", "XYZ, Inc.", "080-3333-4444", "hanako@example.com" }, table.Rows[1].ItemArray);
            Assert.Equal(new object[] { "say \"hi\"", "", "x", "y", "z" }, table.Rows[2].ItemArray);
            Assert.Equal(new object[] { "佐藤", "花子", "A,,B", "080", "x@example.com" }, table.Rows[3].ItemArray);
        }

        [Fact]
        public void ChooseCsv_MatchesFieldNamesAliasesAndTheVcardPrefixIgnoringCase()
        {
            // The X-VCARD: prefix and letter case are ignored, 敬称 is an alias for Suffix, and an
            // unknown name maps to an empty value.
            this.Choose("rules", "X-VCARD:Notes,fullname,敬称,Unknown", "a,b,c,d");

            Assert.Equal(new[] { "Notes", "FullName", "Suffix", "" }, this.Mappings());
        }

        [Fact]
        public void ChooseCsv_MapsPhoneAndEmailValueColumnsByTheTypeInTheFirstDataRow()
        {
            // The Type cell in the first data row picks the field for the next Value column. "*
            // Home" maps to Email1Address, Mobile to MobilePhone, and Other to Email2Address.
            this.Choose("pairs", "Name,Given Name,Family Name,E-mail 1 - Type,E-mail 1 - Value,Phone 1 - Type,Phone 1 - Value,E-mail 2 - Type,E-mail 2 - Value", "Taro Yamada,Taro,Yamada,* Home,taro@example.com,Mobile,090-1111-2222,Other,t@example.org");
            Assert.Equal(new[] { "LastName", "", "", "", "Email1Address", "", "MobilePhone", "", "Email2Address" }, this.Mappings());

            // With no data row there is no type to read, so both columns stay unmapped.
            this.Choose("header", "Phone 1 - Type,Phone 1 - Value");
            Assert.Equal(new[] { "", "" }, this.Mappings());
        }

        [Fact]
        public void ChangeMapping_AMenuEntrySetsTheClickedRowAndTheSelectEntryClearsIt()
        {
            this.Choose("map", Header, "山田,太郎,ABC,090,t@example.com");
            ToolStripItemCollection menu = this.Get<ContextMenuStrip>("mappingContextMenu").Items;

            // Column 2 is the 参照... button and row 2 is 会社名. Entry 3 of the first submenu is
            // TitleName.
            this.Call("MappingGridView_CellContentClick", null, new DataGridViewCellEventArgs(2, 2));
            ((ToolStripMenuItem)menu[1]).DropDownItems[3].PerformClick();
            Assert.Equal(new[] { "LastName", "FirstName", "TitleName", "MobilePhone", "Email1Address" }, this.Mappings());

            // Entry 0 is the select entry, and it clears the row clicked last.
            menu[0].PerformClick();
            this.Get<ContextMenuStrip>("mappingContextMenu").Close();
            Assert.Equal("", this.Mappings()[2]);
        }

        [Fact]
        public void SaveAs_SetsTheChosenVcfFile()
        {
            string vcf = Path.Combine(this.dir, "chosen.vcf");

            this.Click("VcfSaveAsButton_Click", "vcfSaveFileDialog", vcf);

            Assert.Equal(vcf, this.Get<TextBox>("vcfFileTextBox").Text);
        }

        [Fact]
        public void Run_WritesEveryCardToTheVcfFile()
        {
            string vcf = this.Choose("two", Header, "山田,太郎,ABC,090-1111-2222,taro@example.com", "佐藤,花子,XYZ,080-3333-4444,hanako@example.com");

            this.Click("RunButton_Click");

            Assert.Equal(
                new[]
                {
                    "BEGIN:VCARD", "VERSION:2.1", "N:山田;太郎;;;", "FN:太郎 山田", "ORG:ABC;", "TEL;TYPE=CELL:090-1111-2222", "EMAIL;TYPE=INTERNET;TYPE=PREF:taro@example.com", "END:VCARD",
                    "BEGIN:VCARD", "VERSION:2.1", "N:佐藤;花子;;;", "FN:花子 佐藤", "ORG:XYZ;", "TEL;TYPE=CELL:080-3333-4444", "EMAIL;TYPE=INTERNET;TYPE=PREF:hanako@example.com", "END:VCARD",
                },
                File.ReadAllLines(vcf));
            // Free mode always ends with this notice, even under the ten-card cap.
            Assert.StartsWith("完了しました。（この無料版は１０件まで", this.messages.Single());
        }

        [Fact]
        public void Run_WithoutMerging_WritesOneNumberedFilePerCard()
        {
            string vcf = this.Choose("name", "姓", "山田", "佐藤");
            this.Get<CheckBox>("mergeFileCheckBox").Checked = false;

            this.Click("RunButton_Click");

            Assert.False(File.Exists(vcf));
            Assert.Contains("N:山田;;;;", File.ReadAllLines(Path.Combine(this.dir, "name1.VCF")));
            Assert.Contains("N:佐藤;;;;", File.ReadAllLines(Path.Combine(this.dir, "name2.VCF")));

            // The trailing backslash is kept because the file names below are appended to it
            // directly.
            string folder = Path.Combine(this.dir, "cards") + "\\";
            this.Get<RadioButton>("outputFolderRadioButton").Checked = true;
            this.Get<TextBox>("outputFolderTextBox").Text = folder;
            // Folder output is checked to work without a vcf file name.
            this.Get<TextBox>("vcfFileTextBox").Text = "";
            this.Click("RunButton_Click");
            Assert.Contains("N:山田;;;;", File.ReadAllLines(folder + "1_山田.VCF"));
            Assert.Contains("N:佐藤;;;;", File.ReadAllLines(folder + "2_佐藤.VCF"));
        }

        [Fact]
        public void Run_InFreeMode_StopsAtTenCards()
        {
            // Twelve data rows go in, but free mode writes only ten cards.
            string vcf = this.Choose("twelve", new[] { "姓" }.Concat(Enumerable.Range(1, 12).Select(n => "name" + n)).ToArray());

            this.Click("RunButton_Click");

            Assert.Equal(10, File.ReadAllLines(vcf).Count(line => line == "BEGIN:VCARD"));
        }

        [Fact]
        public void Run_AddsAnEmptyNameAndStopsWhenNothingIsMapped()
        {
            string vcf = this.Choose("org", "会社名", "ABC");
            this.Click("RunButton_Click");
            // A row with only a company still gets an empty N line and no FN line.
            Assert.Equal(new[] { "BEGIN:VCARD", "VERSION:2.1", "N:;;;;", "ORG:ABC;", "END:VCARD" }, File.ReadAllLines(vcf));

            vcf = this.Choose("none", "Unknown", "x");
            this.Click("RunButton_Click");
            Assert.False(File.Exists(vcf));
            Assert.Equal("どこの欄にもメールアドレスが見つかりません。", this.messages.Last());
        }

        [Fact]
        public void Run_RefusesMissingInputsAndAnUnconfirmedOverwrite()
        {
            // No CSV has been chosen yet, so nothing is mapped.
            this.Click("RunButton_Click");
            string vcf = this.Choose("inputs", "姓", "山田");
            this.Get<TextBox>("vcfFileTextBox").Text = "";
            this.Click("RunButton_Click");
            this.Get<TextBox>("vcfFileTextBox").Text = vcf;
            // Closing the overwrite prompt counts as refusing, so the old content must survive.
            File.WriteAllText(vcf, "old");
            this.Click("RunButton_Click");

            Assert.Equal(new[] { "項目を最低1つ指定してください。", "出力ファイルを指定してください。", "出力ファイル\n" + vcf + "\nは既に存在します。\n上書きしても良ろしいですか？" }, this.messages);
            Assert.Equal("old", File.ReadAllText(vcf));
        }

        [Fact]
        public void Run_UsesATypedEncodingNameAndStopsAtOneThatIsNoEncoding()
        {
            string vcf = this.Choose("typed", "姓", "山田");
            this.Get<CheckBox>("specifyEncodingCheckBox").Checked = true;
            ComboBox combo = this.Get<ComboBox>("encodingComboBox");

            // An unknown encoding name must stop the run before any file is created.
            combo.Text = "no-such-encoding";
            this.Click("RunButton_Click");
            Assert.False(File.Exists(vcf));
            Assert.StartsWith("正しい文字コードページを使用してください。", this.messages.Single());

            combo.Text = "utf-16";
            this.Click("RunButton_Click");
            // The typed name matches regardless of case. The output starts with the FF FE preamble
            // and then 'B' as two bytes.
            Assert.Equal(new byte[] { 0xFF, 0xFE, (byte)'B', 0 }, File.ReadAllBytes(vcf).Take(4));
        }

        [Fact]
        public void Run_WritesInTheEncodingThatAComboEntryNames()
        {
            string vcf = this.Choose("sjis", "姓", "山田");
            this.Get<CheckBox>("specifyEncodingCheckBox").Checked = true;
            // The entry's text carries a label after the encoding name. The output must equal
            // shift_jis bytes exactly, with no preamble.
            this.Get<ComboBox>("encodingComboBox").Text = "Shift-JIS 日本語";

            this.Click("RunButton_Click");

            // The empty last element gives a newline after END:VCARD.
            string card = string.Join(Environment.NewLine, "BEGIN:VCARD", "VERSION:2.1", "N:山田;;;;", "FN:山田", "END:VCARD", "");
            Assert.Equal(Encoding.GetEncoding("shift_jis").GetBytes(card), File.ReadAllBytes(vcf));
        }

        [Fact]
        public void Update_RunsTheLicenceToolWhichRefusesAndChecksTheLicenceAgain()
        {
            // Walk up from the test output folder to the first ancestor that holds
            // stubs/license.dll.
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(stubs, "stubs", "license.dll")))
            {
                stubs = Path.GetDirectoryName(stubs);
            }

            string current = Environment.CurrentDirectory;
            // The handler runs with the stubs folder as the current directory. The finally
            // restores it so later tests are unaffected.
            Environment.CurrentDirectory = Path.Combine(stubs, "stubs");
            // The title is cleared so the assertion proves the handler rewrote it.
            this.form.Text = "";
            try
            {
                this.Call("UpdateButton_Click", null, EventArgs.Empty);
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }

            Assert.True(this.Get<bool>("isFree"));
            Assert.Equal(FreeTitle, this.form.Text);
        }

        private T Get<T>(string field)
        {
            return (T)typeof(ConvertForm).GetField(field, Members).GetValue(this.form);
        }

        private object Call(string method, params object[] args)
        {
            return typeof(ConvertForm).GetMethod(method, Members).Invoke(this.form, args);
        }

        private string[] Mappings()
        {
            // Column 1 holds the mapped field name, or empty when unmapped.
            return this.Get<DataGridView>("mappingGridView").Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[1].Value).ToArray();
        }

        /// <summary>Writes the lines as a CSV file, chooses it with the CSV box's 参照... and returns the vcf path it sets.</summary>
        private string Choose(string name, params string[] lines)
        {
            string csv = Path.Combine(this.dir, name + ".csv");
            File.WriteAllLines(csv, lines);
            this.Click("CsvBrowseButton_Click", "csvOpenFileDialog", csv);
            // The vcf path is derived from the CSV name with a .vcf extension.
            return this.Get<TextBox>("vcfFileTextBox").Text;
        }

        private void Click(string handler, string dialog = null, string fileName = null)
        {
            // Each 50 ms tick answers whatever dialog the handler has opened modally. The tick
            // fires while that dialog pumps messages, and disposing the timer stops it once the
            // handler returns.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The forms are copied to a list first because Close removes a form from
                    // OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != this.form && f.Visible).ToList())
                    {
                        // Only a message box form has this field, so any other visible form is
                        // taken to be the file dialog.
                        FieldInfo text = open.GetType().GetField("msgbox_text", Members);
                        if (text != null)
                        {
                            this.messages.Add((string)text.GetValue(open));
                            open.Close();
                        }
                        else if (dialog != null)
                        {
                            FileDialog fileDialog = this.Get<FileDialog>(dialog);
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(fileDialog)).Text = fileName;
                            // The click is posted, not run inside the tick, so the dialog closes
                            // from its own message loop.
                            open.BeginInvoke((Action)((Button)typeof(FileDialog).GetField("openSaveButton", Members).GetValue(fileDialog)).PerformClick);
                        }
                    }
                };
                // Mono's file dialog otherwise opens in ~/Desktop and complains where there is none.
                if (dialog != null)
                {
                    this.Get<FileDialog>(dialog).InitialDirectory = this.dir;
                }

                timer.Start();
                // The handler gets a null sender and empty args. It blocks while its dialogs are
                // open.
                this.Call(handler, null, EventArgs.Empty);
            }
        }
    }
}
