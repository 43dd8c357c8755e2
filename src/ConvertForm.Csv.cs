/*
 * Turns a comma-separated text file into a DataTable of strings, which the form uses both for
 * column mapping and for conversion. OpenCSV takes the column names from the first line and then
 * handles each line in one of two ways. It either splits the line through SplitWithDoubleQuotes,
 * or, when line-break removal is on, joins physical lines together until enough fields are
 * gathered. SplitWithDoubleQuotes rejoins comma-split pieces that belong to one quoted field. Both
 * paths finish in RemoveDoubleQuotes, which strips enclosing quotes and collapses doubled ones. A
 * failure on a single row is swallowed, so that row drops out and the read goes on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace csvtovcard
{
    public partial class ConvertForm : Form
    {
        /// <summary>
        /// Reads the whole file with Encoding.Default, regardless of the encoding chosen in the
        /// form. Row 0 supplies the column names and is also added as a data row, which is why
        /// conversion starts at row 1. With sampleOnly set, only that first line and the next one,
        /// the first data row, are parsed. On any outer failure it shows the message and returns
        /// null.
        /// </summary>
        private static DataTable OpenCSV(string fileName, bool isDelEnter = false, bool sampleOnly = false)
        {
            var dataTable = new DataTable("Sheet1");    //  テーブル名はシート名で固定

            try
            {
                // An empty file gives an array with no element 0, so rows[0] throws and the outer
                // catch shows the message and returns null.
                string[] rows = File.ReadAllLines(fileName, Encoding.Default);
                string[] columns = rows[0].Split(',');
                int columnCount = columns.Length;
                for (int c = 0; c < columnCount; c++)
                {
                    // Quotes in a header name become spaces before trimming, so "\"Name\"" becomes
                    // the column Name. A repeated name makes Columns.Add throw, which also ends in
                    // the outer catch and a null table.
                    _ = dataTable.Columns.Add(columns[c].Replace("\"", " ").Trim());
                }

                int rowcount = rows.Length;

                if (sampleOnly)
                {
                    rowcount = Math.Min(rowcount, 2);
                }

                if (isDelEnter)
                {
                    // Holds the fields of a record that may span several physical lines. An empty
                    // array means no record is in progress.
                    var arrNewRow = new string[0];
                    for (int i = 0; i < rowcount; i++)
                    {
                        try
                        {
                            string[] readrow = rows[i].Split(',');
                            // A line with at least columnCount comma pieces is parsed again with
                            // quote handling. A shorter line is kept as raw pieces because it is
                            // only part of a record.
                            if (readrow.Length >= columnCount)
                            {
                                readrow = SplitWithDoubleQuotes(rows[i], columnCount);
                            }

                            // Continues a record: the first piece of this line is appended to the
                            // last gathered field, with no separator, and each later piece becomes
                            // a new field. With 3 columns, "a,\"b" then "c\",d" gives ["a","\"b"],
                            // then ["a","\"bc\"","d"], which is written as a, bc, d.
                            if (arrNewRow.Length != 0)
                            {
                                for (int ii = 0; ii < readrow.Length; ii++)
                                {
                                    if (ii != 0)
                                    {
                                        Array.Resize(ref arrNewRow, arrNewRow.Length + 1);
                                        arrNewRow[arrNewRow.Length - 1] = readrow[ii];
                                    }
                                    else
                                    {
                                        arrNewRow[arrNewRow.Length - 1] += readrow[0];
                                    }
                                }
                            }
                            else
                            {
                                arrNewRow = readrow;
                            }

                            // If the joined record holds more values than the table has columns,
                            // assigning ItemArray throws and the catch below drops the record.
                            if (arrNewRow.Length >= columnCount)
                            {
                                arrNewRow = RemoveDoubleQuotes(arrNewRow);
                                DataRow dataRow = dataTable.NewRow();
                                dataRow.ItemArray = arrNewRow;
                                dataTable.Rows.Add(dataRow);
                                arrNewRow = new string[0];
                            }
                        }
                        catch
                        {
                            // Any failure discards the partial record, so the next line starts a
                            // new one.
                            arrNewRow = new string[0];
                        }
                    }
                }
                else
                {
                    for (int r = 0; r < rowcount; r++)
                    {
                        // Blank or whitespace-only lines are skipped only on this path.
                        if (!string.IsNullOrWhiteSpace(rows[r]))
                        {
                            try
                            {
                                DataRow dataRow = dataTable.NewRow();
                                // SplitWithDoubleQuotes never returns more than columnCount
                                // fields, so the values fit the table's columns.
                                dataRow.ItemArray = SplitWithDoubleQuotes(rows[r], columnCount);
                                dataTable.Rows.Add(dataRow);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null result is the failure signal that LoadCsvColumns and RunButton_Click test
                // for.
                dataTable = null;
                _ = System.Windows.Forms.MessageBox.Show(ex.Message, "確認", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return dataTable;
        }

        /// <summary>
        /// Works in place and returns the same array. A field wrapped in quotes loses them, and
        /// each doubled quote inside becomes one. For example, "\"say \"\"hi\"\"\"" becomes say
        /// "hi". A null element throws, the exception is swallowed, and the element is left as it
        /// was.
        /// </summary>
        private static string[] RemoveDoubleQuotes(string[] csvlist)
        {
            for (int i = 0; i < csvlist.Length; i++)
            {
                try
                {
                    // A field of exactly two quotes is an empty quoted value. It is handled here
                    // because the length test below needs more than two characters.
                    if (csvlist[i] == "\"\"")
                    {
                        csvlist[i] = "";
                        continue;
                    }

                    if (csvlist[i].Length > 2)
                    {
                        if (csvlist[i][0] == '"' && csvlist[i][csvlist[i].Length - 1] == '"')
                        {
                            csvlist[i] = csvlist[i].Substring(1, csvlist[i].Length - 2);
                        }
                    }

                    // Runs on unquoted fields as well, so a bare "" inside any field is reduced to
                    // one quote.
                    csvlist[i] = csvlist[i].Replace("\"\"", "\"");
                }
                catch
                {
                }
            }

            return csvlist;
        }

        /// <summary>
        /// A plain comma split is used when it gives exactly columnsCount parts. Otherwise, parts
        /// are joined back together from one with an odd quote count until a part ends in a quote
        /// with an even running total. For example, "x,y" gives the parts "x and y", which are
        /// rejoined as "x,y". Any field gathered after the first columnsCount fields is discarded.
        /// </summary>
        private static string[] SplitWithDoubleQuotes(string datarow, int columnsCount)
        {
            string[] splitData = datarow.Split(',');
            if (splitData.Length == columnsCount)
            {
                return RemoveDoubleQuotes(splitData);
            }

            // retStart marks the piece where an open quoted run began. listResult never grows
            // beyond columnsCount entries.
            List<string> listResult = new List<string>();
            int countQuot = 0;
            int retStart = 0;
            bool doubleQuoteStartFlag = false;
            for (int indexsplit = 0; indexsplit < splitData.Length; indexsplit++)
            {
                try
                {
                    // A piece with a quote that does not start with one, such as ab"c, is taken as
                    // it is without opening a run.
                    if (splitData[indexsplit].IndexOf("\"") != -1)
                    {
                        //ーダブルクオート開始の場合
                        if (!(doubleQuoteStartFlag || '"' == splitData[indexsplit][0]))
                        {
                            if (listResult.Count < columnsCount)
                            {
                                listResult.Add(splitData[indexsplit]);
                            }

                            continue;
                        }
                    }
                    else
                    {
                        //カンマ分割時の文字にダブルクオートを含まない場合はそのままスキップ
                        if (listResult.Count < columnsCount)
                        {
                            listResult.Add(splitData[indexsplit]);
                        }

                        continue;
                    }

                    // Quotes are counted in the piece that starts with a quote. An odd count means
                    // its field continues past the next comma.
                    countQuot = 0;
                    string targetString = splitData[indexsplit];
                    for (int charIndex = 0; charIndex < targetString.Length; charIndex++)
                    {
                        if (targetString[charIndex] == '"')
                        {
                            countQuot++;
                        }
                    }

                    //カンマで囲まれている値のなかにダブルクオートが含まれている場合の処理
                    if (countQuot % 2 != 0)
                    {
                        // With 2 columns, 1,"a,""b"",c" splits into 1 | "a | ""b"" | c". The piece
                        // "a opens a run with a count of 1. ""b"" raises it to 5, which is odd, so
                        // the run goes on. c" raises it to 6 and ends in a quote, so the pieces
                        // are rejoined and end up as a,"b",c.
                        doubleQuoteStartFlag = true;
                        retStart = indexsplit;
                        indexsplit = retStart + 1;
                        for (; indexsplit < splitData.Length; indexsplit++)
                        {
                            string charlenCheckString = splitData[indexsplit];
                            for (int charIndex = 0; charIndex < charlenCheckString.Length; charIndex++)
                            {
                                if (charlenCheckString[charIndex] == '"')
                                {
                                    countQuot++;
                                }
                            }

                            // A run closes only on a piece that ends in a quote while the running
                            // count is even. If no piece does, the loop reaches the end and none
                            // of the run's pieces is added.
                            if (!(splitData[indexsplit].EndsWith("\"", StringComparison.Ordinal) && countQuot % 2 == 0))
                            {
                                continue;
                            }

                            StringBuilder strBilder = new StringBuilder();
                            for (; retStart <= indexsplit; retStart++)
                            {
                                _ = strBilder.Append(splitData[retStart]);
                                if (retStart != indexsplit)
                                {
                                    _ = strBilder.Append(",");
                                }
                            }

                            if (listResult.Count < columnsCount)
                            {
                                listResult.Add(strBilder.ToString());
                            }

                            doubleQuoteStartFlag = false;
                            // The outer loop's increment then moves past the closing piece.
                            break;
                        }
                    }
                    else
                    {
                        // An even count, as in "a", is a complete quoted field in one piece.
                        if (listResult.Count < columnsCount)
                        {
                            listResult.Add(splitData[indexsplit]);
                        }
                    }
                }
                catch
                {
                }
            }

            // The result may hold fewer than columnsCount fields when pieces were merged or
            // dropped.
            return RemoveDoubleQuotes(listResult.ToArray());
        }
    }
}
