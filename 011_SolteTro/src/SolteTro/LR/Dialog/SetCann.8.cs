/*
 * A BackgroundWorker DoWork handler that builds a DataTable from the file at HrmEVzcV3E0 and
 * passes it to tFjEVfi0vGF. When XlEEQ6aGjhC is 2, the file text is tested first. If it passes,
 * the file is parsed as XML: the first child of the first matched node gives the column names, and
 * each later child gives one row. Otherwise, and in every other mode, fSHNjHGOcBDaibOsIBZp loads
 * the file and VrGws4GON7sujH3kcOt7 converts the result. Outcomes go back through the
 * DoWorkEventArgs, not as return values.
 */
#pragma warning disable
using LiveReception;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Management;

namespace SolteTro.LR.Dialog
{
    public partial class SetCann : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on the worker thread, so it reports a result or an error through args and never
        /// throws to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]private void IWiEViJWx4a(object sender, DoWorkEventArgs args)
        {
            // Declared outside the try so it lives across the header loop, where it is reassigned
            // once for each accepted header cell.
            string columnName = default(string);
            try
            {
                // Only mode 2 reads the raw text and may choose the XML path; every other mode
                // goes straight to the loader used in the else branch.
                if (XlEEQ6aGjhC == 2)
                {
                    // The reader is closed before XmlDocument reopens the same path, so the file
                    // is read twice on the XML path.
                    StreamReader reader = new StreamReader(HrmEVzcV3E0);
                    string content = (string)sIIUVCGObC3lS2uPVoH4(reader);
                    WinpZFGOT7devb54lD4y(reader);
                    DataTable table = null;
                    if (Kmtx5NGOJuY10tCOkv6Y(content, hntTmoGJXThdh1Cwn2S0(472538)))
                    {
                        XmlDocument document = new XmlDocument();
                        // A null resolver stops the XML parser from fetching external DTDs or
                        // entities while the document loads.
                        document.XmlResolver = null;
                        RdyAfOGOuUQYSvvxOREE(document, HrmEVzcV3E0);
                        XmlElement root = (XmlElement)V5L6JGGOxu8JY8nIr7iK(document);
                        XmlNodeList nodes = (XmlNodeList)uYxwvUGOfBmggO8NqgvG(root, hntTmoGJXThdh1Cwn2S0(44546));
                        // Rows are built only when a node matches and the first match has at least
                        // one child, the header row, so an empty or unmatched document leaves
                        // table null.
                        if (nodes != null && sJOMGPGOOBgCZTZx9LN4(nodes) > 0 && sJOMGPGOOBgCZTZx9LN4(LnvrsAGOrgxwmhIbpgXd(y3wbxVGOC6wHTNN7btaH(nodes, 0))) > 0)
                        {
                            table = new DataTable();
                            // Child 0 is the header row, and the text of each accepted cell's
                            // first child becomes a column name.
                            XmlNode headerRow = (XmlNode)GOCQoXGOG68hATV97ax4(LnvrsAGOrgxwmhIbpgXd(y3wbxVGOC6wHTNN7btaH(nodes, 0)), 0);
                            IEnumerator headerCells = (IEnumerator)SKe9sxGOMhOEAiFcVChs(LnvrsAGOrgxwmhIbpgXd(headerRow));
                            try
                            {
                                while (UjIvAbGJULVB1B9q6oKM(headerCells))
                                {
                                    XmlNode headerCell = (XmlNode)WXnKCAGJ6g8ASTmjmf1t(headerCells);
                                    // Cells that fail this test are skipped and add no column.
                                    if (JqG6a5GODD7aNB606RyX(headerCell))
                                    {
                                        columnName = (string)qOPNGdGOi7LmKbZqwaqh(GOCQoXGOG68hATV97ax4(LnvrsAGOrgxwmhIbpgXd(headerCell), 0));
                                        SZDRiCGO7FfO0qRdiwx9(xCWsgbGfcTpd2rxYyEdL(table), new DataColumn(columnName));
                                    }
                                }
                            }
                            finally
                            {
                                // Disposes the enumerator if it supports IDisposable, the same
                                // cleanup a foreach loop performs.
                                IDisposable disposable = headerCells as IDisposable;
                                if (disposable != null)
                                {
                                    QVXiIZGJzLsV4KP0QYjb(disposable);
                                }
                            }
                            // Starts at 1 to skip the header; with children header, A, B, this
                            // loop builds two rows.
                            for (int i = 1; i < sJOMGPGOOBgCZTZx9LN4(LnvrsAGOrgxwmhIbpgXd(y3wbxVGOC6wHTNN7btaH(nodes, 0))); i++)
                            {
                                XmlNode rowNode = (XmlNode)GOCQoXGOG68hATV97ax4(LnvrsAGOrgxwmhIbpgXd(y3wbxVGOC6wHTNN7btaH(nodes, 0)), i);
                                DataRow row = (DataRow)NZPdlaGuvqcVmJO8m8SE(table);
                                for (int j = 0; j < sJOMGPGOOBgCZTZx9LN4(LnvrsAGOrgxwmhIbpgXd(rowNode)); j++)
                                {
                                    // Cells that fail this test leave that field of the row at its
                                    // default value.
                                    if (JqG6a5GODD7aNB606RyX(GOCQoXGOG68hATV97ax4(LnvrsAGOrgxwmhIbpgXd(rowNode), j)))
                                    {
                                        string cellText = (string)qOPNGdGOi7LmKbZqwaqh(GOCQoXGOG68hATV97ax4(LnvrsAGOrgxwmhIbpgXd(GOCQoXGOG68hATV97ax4(LnvrsAGOrgxwmhIbpgXd(rowNode), j)), 0));
                                        YUvsDfGOj9yVN5wNQYG1(row, j, cellText);
                                    }
                                }
                                JZIGnZGu0uJjpjRKLP2A(RN1JCtGJQ3f8UffksfZU(table), row);
                            }
                        }
                    }
                    else
                    {
                        // Used when the text fails the check, so the table comes from the loader
                        // plus the converter instead of the XML walk.
                        DataTable sourceTable = (DataTable)fSHNjHGOcBDaibOsIBZp(HrmEVzcV3E0);
                        table = (DataTable)VrGws4GON7sujH3kcOt7(sourceTable);
                    }
                    // A null table or one with zero rows gets no handoff and no result, so the
                    // worker finishes with args left untouched.
                    if (table != null && ujaaWsGfNX2SVGK7h7hE(RN1JCtGJQ3f8UffksfZU(table)) != 0)
                    {
                        tFjEVfi0vGF(table);
                        un1xf4GxohlfrqUpUpoH(args, hntTmoGJXThdh1Cwn2S0(472516));
                    }
                }
                else
                {
                    // Here the loaded table is tested for null and row count before conversion,
                    // while the mode 2 branch tests after conversion.
                    DataTable sourceTable = (DataTable)fSHNjHGOcBDaibOsIBZp(HrmEVzcV3E0);
                    if (sourceTable != null && ujaaWsGfNX2SVGK7h7hE(RN1JCtGJQ3f8UffksfZU(sourceTable)) != 0)
                    {
                        tFjEVfi0vGF((DataTable)VrGws4GON7sujH3kcOt7(sourceTable));
                        un1xf4GxohlfrqUpUpoH(args, hntTmoGJXThdh1Cwn2S0(472516));
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from reading, parsing or loading ends the work, and a value built
                // from the exception is handed to args instead of the success string.
                un1xf4GxohlfrqUpUpoH(args, YmgEQFGx87iFd265Q9mD(e));
            }
        }

    }

}
