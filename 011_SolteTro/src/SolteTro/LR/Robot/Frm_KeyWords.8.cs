/*
 * Turns a file the user picks into text for a form. The click handler disables the form's
 * controls, resets some status state and passes the chosen path to l9JMogxbRR through
 * RunWorkerAsync. Both loaders open an OLE DB connection on a path and read rows. They write each
 * row as one space-joined line into a MemoryStream, then return a fresh stream, or null on
 * failure. LoadExcelSheet also looks each row up in a second table and renames its type through a
 * list of mappings. The load handler decides which controls are usable from whether wpfM3DGLWS has
 * a current item.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : System.Windows.Forms.Form
    {
        #region Forms Event
        private void Frm_KeyWords_Load(object sender, EventArgs e)
        {
            // The current item is cast to DataRowView below, so a non-null current item of any
            // other type throws InvalidCastException.
            object o = wpfM3DGLWS.Current;
            // With a current item, bpCMAj9f7u, gutM2Q2C3v and wmUccNx3Ly end up enabled; without
            // one, all three are disabled.
            if (o != null)
            {
                bpCMAj9f7u.Enabled = true;
                gutM2Q2C3v.Enabled = true;
                DataRowView dr = (DataRowView)o;
                bool Enabled = dr.Row[(string)OQFialMp03ViuwPLybV(25790)].ToString() == (string)OQFialMp03ViuwPLybV(9930);
                if (Enabled)
                    wmUccNx3Ly.Enabled = true;
                else
                    wmUccNx3Ly.Enabled = true;
            }
            else
            {
                bpCMAj9f7u.Enabled = false;
                gutM2Q2C3v.Enabled = false;
                wmUccNx3Ly.Enabled = false;
            }
        }
        #endregion
        #region Application Event
        private void OpenFileButton_Click(object sender, EventArgs e)
        {

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = (string)OQFialMp03ViuwPLybV(26874);

            // Cancelling the dialog leaves every control and the status state untouched.
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string selectedFileName = fd.FileName;

                // BYAMVatu5G is reset to 0 and made visible, and cWcMpd1nbx is enabled, before the
                // background work starts.
                BYAMVatu5G.Value = 0;
                BYAMVatu5G.Visible = true;
                cWcMpd1nbx.Enabled = true;
                fIZMts1pvZ.Text = (string)bnNkS7jiO3OnpVQhvZ9();
                // The chained assignment disables all fourteen listed controls in one statement,
                // and the next line disables wmUccNx3Ly, so none of them can be used while the
                // work runs.
                EK5MiVn120.Enabled = goiMRxtxSL.Enabled = g38MOOpYJ4.Enabled = hlcMlOcpQt.Enabled = IMJMChUqW3.Enabled = nWNcSpmNWo.Enabled = xtaMDos5Yj.Enabled = uyicqL3Fqh.Enabled = TSXMQ0Jo5e.Enabled = Mh8MrsUCtF.Enabled = USJMW9oU8n.Enabled = X0HM1Y951a.Enabled = bpCMAj9f7u.Enabled = gutM2Q2C3v.Enabled = false;
                wmUccNx3Ly.Enabled = false;

                KVIM0LyVZR = (string)OQFialMp03ViuwPLybV(26210);
                vHjCaNDjrGcFNRPC8IA(this, true);

                // The selected path is passed as the only argument of RunWorkerAsync rather than
                // stored in a field.
                l9JMogxbRR.RunWorkerAsync(selectedFileName);
            }
        }
        #endregion

        #region Load XLS to text
        /// <summary>
        /// Returns null after logging through Errorslog in three cases: the source can't be
        /// reached, the lookup table is empty, or any read fails. Callers must check for null.
        /// </summary>
        private MemoryStream LoadExcelSheet(string filePath, string sheetName)
        {
            MemoryStream memoryStream = new MemoryStream();
            StreamWriter sr = new StreamWriter(memoryStream);
            // A single space, used to separate the fields on each output line.
            char encodeUTF = ' ';
            bool query = false;
            string connectionStrings = (string)YlvpyDDCEVb5wDSxK8m(OQFialMp03ViuwPLybV(26924), filePath, OQFialMp03ViuwPLybV(27018));

            OleDbConnection connection = new OleDbConnection(connectionStrings);

            try
            {
                // Opening The Connection
                connection.Open();
                // This first open and close only checks that the source can be reached, so an
                // unreachable file is logged and returns null before any reading starts.
                connection.Close();
                query = true;
            }
            catch
            {
                Errorslog.LogProjectError(O9ZjwcjcLEyUpcc0nHK());
                return null;
            }
            if (query)
            {
                try
                {
                    connection.Open();
                    // Reader rows come from the query built around u3EjlsiYVLGFuEDUPKH(), while
                    // the adapter below fills the lookup table from QNYbF4iCRbVay0AIH1J(); both
                    // use the same surrounding strings.
                    OleDbCommand commanda = new OleDbCommand((string)YlvpyDDCEVb5wDSxK8m(OQFialMp03ViuwPLybV(27082), u3EjlsiYVLGFuEDUPKH(), OQFialMp03ViuwPLybV(27116)), connection);
                    OleDbDataReader reader = (OleDbDataReader)Y9sZFDjNBQlBA74txhN(commanda);
                    try
                    {
                        string code = null;
                        string All = null;
                        OleDbDataAdapter adapter = new OleDbDataAdapter((string)YlvpyDDCEVb5wDSxK8m(OQFialMp03ViuwPLybV(27082), QNYbF4iCRbVay0AIH1J(), OQFialMp03ViuwPLybV(27116)), connection);
                        DataTable dataTable = new DataTable();
                        DataView dt = new DataView();

                        MmqU5ejnaQKU4JT9Omj(adapter, dataTable);
                        // An empty lookup table throws here, and the outer catch turns that into a
                        // logged null result.
                        if (dataTable != null && Kg71TRifLYllnOM2V23(AF4xB8M6nin93HP08i0(dataTable)) > 0)
                            dt = (DataView)Bn0ajHj4wQ3PfUoMv9d(dataTable);
                        else
                            throw new Exception((string)q0QEigjEMd4hP1PUVCr());
                        // Each entry of sheetName is later compared, by its first part, against a
                        // row's type value, and its second part replaces that value.
                        string[] exrps = sheetName.Split(new string[] { (string)OQFialMp03ViuwPLybV(26488) }, StringSplitOptions.None);
                        ArrayList arr = new ArrayList(exrps);
                        while (rZxlO3jlNghCay2mKaj(reader))
                        {
                            // This check depends only on dataTable and a fixed key, which also
                            // names the type column read below. So it either stops the loop on the
                            // first reader row, and nothing is written, or never stops it.
                            if (!rELPAajYahL6HeSCaX5(dgjjGKiruBZ9buCpEix(dataTable), OQFialMp03ViuwPLybV(25964)))
                            {
                                break;
                            }

                            // The view is given a new string for each row, built from the reader's
                            // fifth column (index 4). The reader must therefore return at least
                            // five columns, or the outer catch returns null.
                            lnPfdkjoZAwhVDAllaf(dt, YlvpyDDCEVb5wDSxK8m(OQFialMp03ViuwPLybV(27124), McE4PWjKsEqeC2f8PrN(reader, 4).ToString(), OQFialMp03ViuwPLybV(4040)));

                            // Reader rows with no entry left in dt are skipped and produce no
                            // output line.
                            if (dt != null && hj35gijkoJwJXL55uSD(dt) > 0)
                            {
                                // code and typeXL are both taken from the first row of dt only.
                                code = JQsxB2j2oUn15AuMPO6(kN94xsjgS3pkCVRaDqj(dt, 0), OQFialMp03ViuwPLybV(25820)).ToString();
                                string typeXL = JQsxB2j2oUn15AuMPO6(kN94xsjgS3pkCVRaDqj(dt, 0), OQFialMp03ViuwPLybV(25964)).ToString();
                                string status;
                                string[] objs;

                                foreach (string var in arr)
                                {
                                    status = var;
                                    objs = (string[])Jemj4LitfyuBjymIXw8(status, new char[] { ' ' });

                                    // typeXL is reassigned inside the loop, so later entries are
                                    // compared against the already-replaced value and mappings can
                                    // chain in sequence.
                                    if (objs[0] == typeXL)
                                    {
                                        typeXL = objs[1];
                                    }
                                }

                                All = "";

                                // Only the reader's first four columns go into the line, followed
                                // by code and typeXL, giving six space-joined fields per row; each
                                // field passes through j8DQ9v7qFsmntXNSAqd first.
                                for (int i = 0; i < 4; i++)
                                {
                                    string strValue = McE4PWjKsEqeC2f8PrN(reader, i).ToString();
                                    All = (string)luQxiD7PvZWqxoq9yLa(All, j8DQ9v7qFsmntXNSAqd(strValue), (object)encodeUTF);
                                }

                                All = (string)luQxiD7PvZWqxoq9yLa(All, j8DQ9v7qFsmntXNSAqd(code), (object)encodeUTF);
                                All = (string)luQxiD7PvZWqxoq9yLa(All, j8DQ9v7qFsmntXNSAqd(typeXL), (object)encodeUTF);
                                PMEVYY7FsvZ4r7w2GAK(sr, All);
                            }
                        }
                    }
                    finally
                    {
                        // The reader is disposed before the connection is closed, including when
                        // the loop throws.
                        if (reader != null)
                            reader.Dispose();
                    }
                    connection.Close();
                }
                catch
                {
                    // The catch closes the connection and the finally checks again, so the
                    // connection is closed on every exit path.
                    if (connection.State == ConnectionState.Open)
                        connection.Close();
                    Errorslog.LogProjectError(O9ZjwcjcLEyUpcc0nHK());
                    return null;
                }
                finally
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
            // Only after sr is passed to P1KIMI7Bw3xoMRB7eZZ is the content of memoryStream copied
            // into a new stream, and that new stream is what the caller receives.
            P1KIMI7Bw3xoMRB7eZZ(sr);
            MemoryStream result = new MemoryStream();
            MqB8737aYK98Zl2JdyI(memoryStream, result);
            return result;
        }

        #endregion

        #region Convert excel to txt
        /// <summary>
        /// Writes every column of every row from the source at path TxT, with no lookup or
        /// renaming. Returns null after logging if the source can't be reached or a read fails.
        /// </summary>
        private MemoryStream LoadExcelFile(string TxT)
        {
            MemoryStream ms = new MemoryStream();
            StreamWriter sr = new StreamWriter(ms);
            char encodeUTF = ' ';
            bool I = false;
            string constrings = (string)YlvpyDDCEVb5wDSxK8m(OQFialMp03ViuwPLybV(26924), TxT, OQFialMp03ViuwPLybV(27018));
            OleDbConnection Con = new OleDbConnection(constrings);
            string strValue = null;

            try
            {
                // Opening The Connection
                Con.Open();
                Con.Close();
                I = true;
            }
            catch
            {
                Errorslog.LogProjectError(O9ZjwcjcLEyUpcc0nHK());
                return null;
            }

            int i;
            if (I)
            {
                try
                {
                    Con.Open();

                    // Uses the same query that fills the lookup table in LoadExcelSheet.
                    OleDbCommand cmd = new OleDbCommand((string)YlvpyDDCEVb5wDSxK8m(OQFialMp03ViuwPLybV(27082), QNYbF4iCRbVay0AIH1J(), OQFialMp03ViuwPLybV(27116)), Con);
                    OleDbDataReader dr = (OleDbDataReader)Y9sZFDjNBQlBA74txhN(cmd);

                    try
                    {

                        while (rZxlO3jlNghCay2mKaj(dr))
                        {

                            strValue = "";
                            // The column count is read from dr on each pass, so rows of any width
                            // are written whole. strValue is reset for each row, so each output
                            // line holds exactly one row.
                            for (i = 0; i < lOd7JWj9y80Q99VsmJn(dr); i++)
                            {
                                strValue = (string)luQxiD7PvZWqxoq9yLa(strValue, j8DQ9v7qFsmntXNSAqd(McE4PWjKsEqeC2f8PrN(dr, i).ToString()), (object)encodeUTF);
                            }

                            PMEVYY7FsvZ4r7w2GAK(sr, strValue);
                        }
                    }

                    finally
                    {
                        if (dr != null)
                            dr.Dispose();
                    }
                    Con.Close();
                }
                catch
                {
                    if (Con.State == ConnectionState.Open)
                        Con.Close();
                    Errorslog.LogProjectError(O9ZjwcjcLEyUpcc0nHK());
                    return null;
                }
                finally
                {
                    if (Con.State == ConnectionState.Open)
                    {
                        Con.Close();
                    }
                }
            }


            // As in LoadExcelSheet, the written content is copied into a separate stream for the
            // caller.
            P1KIMI7Bw3xoMRB7eZZ(sr);
            MemoryStream result = new MemoryStream();
            MqB8737aYK98Zl2JdyI(ms, result);
            return result;
        }
        #endregion
    }
}
