/*
 * Builds space-separated, URL-encoded text dumps of tables in a database file opened through OLE
 * DB, compresses them into memory streams, and drives part of the form's state. OnBrowseClick
 * takes a file path from the user, locks the form and passes the path to backgroundWorker.
 * ReadKeywordsCsv joins rows of the table named by GetSourceTableName with matching keyword-table
 * rows and a substitution list, while ExportRecordsCsv dumps the keyword table as it stands. Both
 * readers test the connection first, show a message box and return null on failure, and otherwise
 * pass their written buffer to CompressStreams. UpdateButtons sets the delete, back and import
 * buttons from whether the binding source has a current row.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : Form
    {
        /// <summary>
        /// With no current row, delete, back and import are all disabled and the method returns
        /// early.
        /// </summary>
        private void UpdateButtons(object sender, EventArgs e)
        {
            object current = keyWordBindingSource.Current;
            if (current == null)
            {
                deleteButton.Enabled = false;
                backButton.Enabled = false;
                importButton.Enabled = false;
                return;
            }

            deleteButton.Enabled = true;
            backButton.Enabled = true;
            // The cast requires the bound items to be DataRowView objects, and any other item type
            // throws InvalidCastException. ToString turns a DBNull cell into an empty string
            // before the comparison.
            DataRowView rowView = (DataRowView)current;
            bool differs = !(rowView.Row[GetString(209040)].ToString() == GetString(6962));
            if (differs)
            {
                importButton.Enabled = true;
            }
            else
            {
                importButton.Enabled = true;
            }
        }

        /// <summary>
        /// Cancelling the dialog leaves the form unchanged, and a chosen path becomes the argument
        /// that DoWork receives through its Argument property.
        /// </summary>
        private void OnBrowseClick(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = LoadRTORecords();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = dialog.FileName;
            progressBar.Value = 0;
            progressBar.Visible = true;
            refreshTimer.Enabled = true;
            statusLabel.Text = GetLoadingText();
            // A chained assignment evaluates to the assigned value, so this single statement sets
            // Enabled to false on every listed control.
            mainToolStrip.Enabled = buttonPanel.Enabled = keywordBox.Enabled = addButton.Enabled =
                filterGroup2.Enabled = filterGroup.Enabled = categoryCombo.Enabled = fieldCombo.Enabled =
                resultsGrid.Enabled = refreshButton.Enabled = editButton.Enabled = addButton2.Enabled =
                deleteButton.Enabled = backButton.Enabled = false;
            importButton.Enabled = false;
            // currentAction is assigned before RunWorkerAsync, so it already holds this value when
            // the worker starts.
            currentAction = GetString(725708);
            UseWaitCursor = true;
            backgroundWorker.RunWorkerAsync(fileName);
        }

        /// <summary>
        /// Returns a compressed stream with one line per source row that matches a keyword-table
        /// row, or null after showing an error. keywords holds substitution lines of the form "old
        /// new".
        /// </summary>
        private MemoryStream ReadKeywordsCsv(string path, string keywords)
        {
            MemoryStream buffer = new MemoryStream();
            StreamWriter writer = new StreamWriter(buffer);
            // A space separates the fields. UrlEncode writes spaces inside values as '+', so a raw
            // space only ever appears as a separator.
            char separator = ' ';
            bool connected = false;
            string connectionString = GetString(776744) + path + GetString(776838);
            OleDbConnection connection = new OleDbConnection(connectionString);

            try
            {
                // The connection is opened and closed at once only to test that the file can be
                // reached. A failure here returns null before anything is written.
                connection.Open();
                connection.Close();
                connected = true;
            }
            catch
            {
                MessageBox.Show(GetErrorText());
                return null;
            }

            if (connected)
            {
                try
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand command = new OleDbCommand(
                            GetString(776902) + GetSourceTableName() + GetString(776936), connection);
                        using (OleDbDataReader reader = command.ExecuteReader())
                        {
                            string category = null;
                            // The whole keyword table is loaded into memory once and then filtered
                            // for each source row through the DataView.
                            OleDbDataAdapter adapter = new OleDbDataAdapter(
                                GetString(776902) + GetKeywordTableName() + GetString(776936), connection);
                            DataTable table = new DataTable();
                            DataView view = new DataView();
                            adapter.Fill(table);
                            // An empty keyword table throws, and the inner catch turns this into
                            // the error message and a null result.
                            if (table == null || table.Rows.Count == 0)
                            {
                                throw new Exception(GetNoDataText());
                            }
                            view = table.DefaultView;

                            string[] splitLines = keywords.Split(new string[] { GetString(40770) }, StringSplitOptions.None);
                            ArrayList lines = new ArrayList(splitLines);

                            while (reader.Read())
                            {
                                // If the keyword table lacks this column, the loop stops before
                                // writing anything, and an empty buffer is still compressed and
                                // returned.
                                if (!table.Columns.Contains(GetString(14698)))
                                {
                                    break;
                                }

                                // The filter is built from the fifth reader column, index 4, and
                                // only the first matching row supplies the category and value.
                                view.RowFilter = GetString(776944) + reader.GetValue(4).ToString() + GetString(64904);
                                if (view == null || view.Count == 0)
                                {
                                    continue;
                                }

                                category = view[0][GetString(16132)].ToString();
                                string value = view[0][GetString(14698)].ToString();
                                // Every line is checked, and each match replaces the value in
                                // turn. With the lines "a b" and "b c", the value "a" becomes "c".
                                // A matching line that has no space throws
                                // IndexOutOfRangeException, which the catch reports as an error.
                                foreach (string line in lines)
                                {
                                    string[] parts = line.Split(new char[] { ' ' });
                                    if (parts[0] == value)
                                    {
                                        value = parts[1];
                                    }
                                }

                                string text = "";
                                // A line holds the first four reader columns, then the category,
                                // then the value, and each field is encoded and followed by a
                                // space. For example, x,y,z,w,cat,val gives "x y z w cat val "
                                // with a trailing space.
                                for (int column = 0; column < 4; column++)
                                {
                                    string field = reader.GetValue(column).ToString();
                                    text = text + HttpUtility.UrlEncode(field) + separator;
                                }
                                text = text + HttpUtility.UrlEncode(category) + separator;
                                text = text + HttpUtility.UrlEncode(value) + separator;
                                writer.WriteLine(text);
                            }
                        }
                        connection.Close();
                    }
                    catch
                    {
                        // After any failure the caller receives null rather than partial output.
                        // The finally block also closes the connection on the success path.
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        MessageBox.Show(GetErrorText());
                        return null;
                    }
                }
                finally
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }

            // Flush moves the writer's buffered text into buffer, and without it the last lines
            // could be missing when CompressStreams reads the buffer into result.
            writer.Flush();
            MemoryStream result = new MemoryStream();
            CompressStreams(buffer, result);
            return result;
        }

        /// <summary>
        /// Uses the same connection test and error handling as ReadKeywordsCsv, but writes every
        /// row of the keyword table with no filtering or substitution.
        /// </summary>
        private MemoryStream ExportRecordsCsv(string path)
        {
            MemoryStream buffer = new MemoryStream();
            StreamWriter writer = new StreamWriter(buffer);
            char separator = ' ';
            bool connected = false;
            string connectionString = GetString(776744) + path + GetString(776838);
            OleDbConnection connection = new OleDbConnection(connectionString);

            try
            {
                connection.Open();
                connection.Close();
                connected = true;
            }
            catch
            {
                MessageBox.Show(GetErrorText());
                return null;
            }

            if (connected)
            {
                try
                {
                    try
                    {
                        connection.Open();
                        OleDbCommand command = new OleDbCommand(
                            GetString(776902) + GetKeywordTableName() + GetString(776936), connection);
                        using (OleDbDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string line = "";
                                // The number of fields follows reader.FieldCount, so each line
                                // matches the table's column count and ends with a trailing space.
                                for (int column = 0; column < reader.FieldCount; column++)
                                {
                                    line = line + HttpUtility.UrlEncode(reader.GetValue(column).ToString()) + separator;
                                }
                                writer.WriteLine(line);
                            }
                        }
                        connection.Close();
                    }
                    catch
                    {
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        MessageBox.Show(GetErrorText());
                        return null;
                    }
                }
                finally
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }

            // The writer must be flushed before compression, as in ReadKeywordsCsv.
            writer.Flush();
            MemoryStream result = new MemoryStream();
            CompressStreams(buffer, result);
            return result;
        }
    }
}
