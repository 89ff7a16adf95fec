/*
 * Builds the strip of status icons shown on a tree node in the main grid for one data row.
 * SetNodeIcons works in two passes over the row's fields. The first pass adds 17 pixels of width
 * for each flag it finds. The second allocates a 16-pixel-high bitmap of that width, resets the
 * offset to zero and draws each icon left to right in a fixed order, moving 17 pixels per icon.
 * Alongside, it collects IconInfo entries describing the icons and stores that list in slot 5 of
 * the grid row's UserData array. Any exception is written to the log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Sets node.Image to the icon strip for dr, or to null when no flag applies. When node is
        /// null, the node is taken from the grid row whose OID matches dr. The method returns
        /// without drawing if no such row exists or that row has no node.
        /// </summary>
        private void SetNodeIcons(DataRow dr, Node node)
        {
            try
            {
                if (node == null)
                {
                    // A return value of -1 means no grid row matched this OID, so the method ends
                    // before any flag is examined.
                    int row = controlrow(gridmain, dr["OID"].ToString(), 0, 0, false, true, true);
                    if (row == -1) return;
                    node = gridmain.Rows[row].Node;
                    if (node == null) return;
                }
                // bl1 is true when the current permission bitmask contains k2. Further down it
                // decides whether the k27 permission hides the XML icon.
                bool bl1 = ((SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) != 0;
                bool bl2 = false;
                bool bl3 = false;
                int rereexamcount = -1;
                bool isreexamination = StringToBool(dr["REEXAMINATION"]);
                int colorindex = -1;
                // count is the strip width in pixels during the first pass. For example, three
                // applicable flags give 51, and later a 51-by-16 bitmap.
                int count = 0;
                if (isreexamination) count += 17;
                if (StringToInt(dr["IPSCOUNT"]) > 0)
                {
                    bl2 = true;
                    count += 17;
                }

                string oidstr = dr["OID"].ToString();
                string barcodestr = dr["BARCODE"].ToString();
                // COLORINT is decoded with StringFromBase64. If the result passes isAlphaNumeric,
                // b turns on the Color icon.
                string colorstr = StringFromBase64(dr["COLORINT"].ToString());
                bool b = isAlphaNumeric(colorstr);
                bool b2 = !(string.IsNullOrEmpty(dr["REPORTABLE"].ToString()));
                // SQLFILEDBCS is mapped through GetDBCSfile. A non-empty result is mapped once
                // more, and that second string supplies the letter for the generated SQL icon.
                string sqlfiledbcsstr = PublicData.Instance.GetDBCSfile(dr["SQLFILEDBCS"].ToString());
                string rtfdbcsstr = string.Empty;
                if(!string.IsNullOrEmpty(sqlfiledbcsstr))
                {
                    rtfdbcsstr = PublicData.Instance.GetDBCSfile(sqlfiledbcsstr);
                }
                string xmldbcsstr = string.Empty;

                string xmldbcsstr2 = string.Empty;
                // The XML and FHIR values are later used directly as resource names, and they are
                // only looked up when the row has an OID.
                if (!string.IsNullOrEmpty(oidstr))
                {
                    xmldbcsstr = GetDBCSfile(oidstr);
                    xmldbcsstr2 = FhirFile(oidstr);
                }

                string rawdbcsstr = dr["RAWDBCS"].ToString();
                // A non-empty RAWDBCS other than "2" turns on the raw-data icon. colorindex is set
                // only here and is only tested for being above -1.
                if (!string.IsNullOrEmpty(rawdbcsstr))
                {
                    if (!rawdbcsstr.Equals("2"))
                    {
                        count += 17;
                        colorindex = 1;
                    }
                }
                bool hasfiles = !string.IsNullOrEmpty(dr["FILESDBCS"].ToString());
                string extrainfostr = dr["EXTRAINFO"].ToString();
                // EXTRAINFO is split on '|' with empty parts dropped. Clearing extrainfostr when
                // b3 is false removes the local/remote icon from both passes. For example,
                // "A|B|100000" has 100000 as its third part, so no icon is drawn. "A|B" has only
                // two parts, so the icon depends only on Module18 being enabled.
                string[] extrainfo = extrainfostr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                bool b3 = (extrainfo == null || extrainfo.Length <= 2 || StringToInt(extrainfo[2]) != 100000) && IsModuleEnabled(AppLicense.LicenseInfo.Modules.Module18);
                if (!b3) extrainfostr = null;
                if (!string.IsNullOrEmpty(extrainfostr)) count += 17;
                // The PDF icon needs both the PDFSDBCS flag and the Module18 license module.
                bool pdfdbcs = StringToBool(dr["PDFSDBCS"]) && IsModuleEnabled(AppLicense.LicenseInfo.Modules.Module18);
                if (pdfdbcs) count += 17;
                if (!string.IsNullOrEmpty(barcodestr))
                {
                    // A barcode containing '_' shows the same-table icon only when no XML resource
                    // name was found. This check sees the XML name before the k27 permission can
                    // clear it below.
                    if (barcodestr.Contains("_"))
                    {
                        if (string.IsNullOrEmpty(xmldbcsstr))
                        {
                            bl3 = true;
                            count += 17;
                        }
                    }
                    else
                    {
                        rereexamcount = -1;
                        try
                        {
                            // Single quotes are doubled so the OID and barcode can sit inside the
                            // DataTable.Select filter literals. Only the first matching keyword
                            // row's REREEXAMCOUNT is used.
                            DataRow[] foundRows = PublicData.Instance.keywordds.Tables[0].Select("OID='" + oidstr.Replace("'", "''") + "' or OID='" + barcodestr.Replace("'", "''") + "'");
                            if (foundRows.Length > 0)
                            {
                                rereexamcount = StringToInt(foundRows[0]["REREEXAMCOUNT"]);
                            }
                        }
                        catch
                        {
                        }
                        // A failed lookup or a missing match leaves rereexamcount at -1, which
                        // means no re-exam icon is counted or drawn.
                        if (rereexamcount > -1) count += 17;
                    }
                }
                if (!string.IsNullOrEmpty(oidstr))
                {
                    Dialog.SetOperatorFrm.operatorkind quanxianInt = (Dialog.SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
                    // A user who lacks k2 but has k27 loses the XML icon in both passes, because
                    // the name is emptied here. Otherwise the icon is counted when a name exists.
                    if (!bl1 && (quanxianInt & Dialog.SetOperatorFrm.operatorkind.k27) != 0) { xmldbcsstr = string.Empty; }
                    else if (!string.IsNullOrEmpty(xmldbcsstr)) count += 17;
                }
                string diffflag = dr["DIFFFLAG"].ToString();
                string diffvalue = dr["DIFFVALUE"].ToString();
                // The difference flag adds width only when DIFFFLAG starts with "1:".
                if (!string.IsNullOrEmpty(diffflag) && diffflag.StartsWith("1:")) count += 17;
                int ImportType = StringToInt(dr["IMPORTTYPE"]);
                if (ImportType == 1) count += 17;
                if (b) count += 17;
                if (b2) count += 17;
                if (!string.IsNullOrEmpty(sqlfiledbcsstr)) count += 17;
                if (!string.IsNullOrEmpty(xmldbcsstr2)) count += 17;
                if (hasfiles) count += 17;
                if (count > 0)
                {
                    // Second pass: the bitmap width is the total from the first pass and the
                    // height is fixed at 16.
                    Bitmap bitmap1 = new Bitmap(count, 16);
                    Graphics graphics1 = Graphics.FromImage(bitmap1);
                    // The row's UserData is read as an object array. The icon list is written back
                    // only if that array has at least six entries.
                    object[] itemstyt = (object[])node.Row.UserData;
                    List<IconInfo> iconlist = new List<IconInfo>();
                    try
                    {
                        // count is reused from here on as the x offset of the next icon.
                        count = 0;
                        string editionstr = AppSetting.Current.Edition;
                        if (!string.IsNullOrEmpty(extrainfostr))
                        {
                            // The icon counts as local when EXTRAINFO equals this machine's code
                            // followed by "LOCAL", compared without regard to case. Any other
                            // value draws the remote image.
                            bool islocal = string.Equals(extrainfostr, AppSetting.Current.MachineCode + "LOCAL", StringComparison.OrdinalIgnoreCase);
                            graphics1.DrawImage((Bitmap)Properties.Resources.ResourceManager.GetObject(islocal ? "LR_LOCAL" : "LR_REMOTE"), count, 0);
                            count += 17;
                            // IconInfo entries are only collected when the edition string contains
                            // "PRO". The converted icon further down is the one entry added for
                            // every edition.
                            if (editionstr.Contains("PRO"))
                            {
                                IconInfo extrainfoicon = new IconInfo();
                                extrainfoicon.IconName = islocal ? "LOCALICON" : "REMOTEICON";
                                extrainfoicon.IconText = islocal ? "Local" : "Remote";
                                iconlist.Add(extrainfoicon);
                            }
                        }
                        if (pdfdbcs)
                        {
                            graphics1.DrawImage(Properties.Resources.Pdf, count, 0);
                            count += 17;
                            if (editionstr.Contains("PRO"))
                            {
                                IconInfo pdficon = new IconInfo();
                                pdficon.IconName = "LR_PDF";
                                pdficon.IconText = "PDF";
                                iconlist.Add(pdficon);
                            }
                        }
                        if (hasfiles)
                        {
                            graphics1.DrawImage(Properties.Resources.Files, count, 0);
                            count += 17;
                        }
                        if (b2)
                        {
                            graphics1.DrawImage(Properties.Resources.Rule, count, 0);
                            count += 17;
                        }
                        if (!string.IsNullOrEmpty(sqlfiledbcsstr))
                        {
                            int sqlfileno = StringToInt(sqlfiledbcsstr);
                            // SQL file numbers below 1000 use the resource "SQL_" plus the number.
                            // If that resource is missing, nothing is drawn and the offset does
                            // not move. Numbers of 1000 and above draw a generated icon from the
                            // first character of the second mapped string, or from an empty letter
                            // if that string is empty.
                            if (sqlfileno < 1000)
                            {
                                Image sqlimage = (Bitmap)Properties.Resources.ResourceManager.GetObject("SQL_" + sqlfiledbcsstr);
                                if (sqlimage != null)
                                {
                                    graphics1.DrawImage(sqlimage, count, 0);
                                    count += 17;
                                }
                            }
                            else
                            {
                                string letter = string.IsNullOrEmpty(rtfdbcsstr) ? "" : rtfdbcsstr.Substring(0, 1);
                                Bitmap lettericon = CreateLetterIcon(letter);
                                graphics1.DrawImage(lettericon, count, 0);
                                count += 17;
                            }
                        }
                        if (bl2)
                        {
                            graphics1.DrawImage(Properties.Resources.Ips, count, 0);
                            count += 17;
                            if (editionstr.Contains("PRO"))
                            {
                                IconInfo ipsicon = new IconInfo();
                                ipsicon.IconName = "LR_IPS";
                                ipsicon.IconText = Properties.Resources.IpsText;
                                iconlist.Add(ipsicon);
                            }
                        }
                        if (bl3)
                        {
                            graphics1.DrawImage(Properties.Resources.SameTable, count, 0);
                            count += 17;
                            if (editionstr.Contains("PRO"))
                            {
                                IconInfo sametableicon = new IconInfo();
                                sametableicon.IconName = "LR_SAMETABLE";
                                sametableicon.IconText = Properties.Resources.SameTableText;
                                iconlist.Add(sametableicon);
                            }
                        }
                        if (isreexamination)
                        {
                            graphics1.DrawImage(Properties.Resources.Reexamination, count, 0);
                            count += 17;
                            if (editionstr.Contains("PRO"))
                            {
                                IconInfo reexaminationicon = new IconInfo();
                                reexaminationicon.IconName = "LR_REEXAMINATION";
                                reexaminationicon.IconText = Properties.Resources.ReexaminationText;
                                iconlist.Add(reexaminationicon);
                            }
                        }
                        if (!string.IsNullOrEmpty(xmldbcsstr2))
                        {
                            // The FHIR and XML values are passed as resource names, and the
                            // returned object is cast to Bitmap.
                            graphics1.DrawImage((Bitmap)Properties.Resources.ResourceManager.GetObject(xmldbcsstr2), count, 0);
                            count += 17;
                        }
                        if (!string.IsNullOrEmpty(xmldbcsstr))
                        {
                            graphics1.DrawImage((Bitmap)Properties.Resources.ResourceManager.GetObject(xmldbcsstr), count, 0);
                            count += 17;
                        }
                        if (rereexamcount > -1)
                        {
                            // Counts above 4 fold back to 0, so only resources reexam0 to reexam4
                            // are requested. For example, a count of 7 draws reexam0.
                            if (rereexamcount > 4) rereexamcount = 0;
                            graphics1.DrawImage((Bitmap)Properties.Resources.ResourceManager.GetObject("reexam" + rereexamcount.ToString()), count, 0);
                            count += 17;
                            if (editionstr.Contains("PRO"))
                            {
                                // ReviewContent is split on '|', and the segment at the re-exam
                                // count's index supplies the tooltip text. For example, a count of
                                // 2 uses the third segment. If there are fewer segments, no entry
                                // is added.
                                string[] reviewcontent = Properties.Resources.ReviewContent.Split('|');
                                for (int i = 0; i < reviewcontent.Length; i++)
                                {
                                    if (i == rereexamcount)
                                    {
                                        IconInfo reexamicon = new IconInfo();
                                        reexamicon.IconName = "reexam" + rereexamcount.ToString();
                                        reexamicon.IconText = Properties.Resources.ReexamResultText + reviewcontent[i];
                                        iconlist.Add(reexamicon);
                                        break;
                                    }
                                }
                            }
                        }
                        // Values up to 35 draw the resource "REREEXAMCOUNT" plus the raw DIFFFLAG
                        // text. Larger values draw an icon generated from the first character of
                        // DIFFVALUE. Either way, the offset advances by 17.
                        int diffno = string.IsNullOrEmpty(diffflag) ? -1 : StringToInt(diffflag);
                        if (diffno > -1)
                        {
                            if (diffno <= 35)
                            {
                                graphics1.DrawImage((Bitmap)Properties.Resources.ResourceManager.GetObject("REREEXAMCOUNT" + diffflag), count, 0);
                            }
                            else
                            {
                                string valueletter = string.IsNullOrEmpty(diffvalue) ? "" : diffvalue.Substring(0, 1);
                                Bitmap valueicon = CreateValueIcon(valueletter);
                                graphics1.DrawImage(valueicon, count, 0);
                            }
                            count += 17;
                            if (editionstr.Contains("PRO") && PublicData.Instance.colorkinds0 != null && PublicData.Instance.colorkinds1 != null)
                            {
                                // The descriptive text comes from colorkinds1 at the index where
                                // DIFFFLAG appears in colorkinds0. The entry is only added when
                                // that index is in range, the text is non-empty and DIFFFLAG
                                // parses as an integer.
                                int colorkindindex = Array.IndexOf<string>(PublicData.Instance.colorkinds0, diffflag);
                                if (colorkindindex != -1 && colorkindindex < PublicData.Instance.colorkinds1.Length)
                                {
                                    string colorkind = PublicData.Instance.colorkinds1[colorkindindex];
                                    int diffnumber = 0;
                                    if (!string.IsNullOrEmpty(colorkind) && int.TryParse(diffflag, out diffnumber))
                                    {
                                        IconInfo difficon = new IconInfo();
                                        difficon.IconName = "REREEXAMCOUNT" + diffnumber;
                                        difficon.IconText = Properties.Resources.DiffFlagText + TranslateText(colorkind);
                                        iconlist.Add(difficon);
                                    }
                                }
                            }
                        }
                        if (ImportType == 1)
                        {
                            graphics1.DrawImage(Properties.Resources.Converted, count, 0);
                            count += 17;
                            // Unlike the other icons, the converted entry is added to the list
                            // whatever the edition.
                            IconInfo convertedicon = new IconInfo();
                            convertedicon.IconName = "LR_CONVERTED";
                            convertedicon.IconText = Properties.Resources.ConvertedText;
                            iconlist.Add(convertedicon);
                        }
                        if (b)
                        {
                            graphics1.DrawImage(Properties.Resources.Color, count, 0);
                            count += 17;
                        }
                        if (colorindex > -1)
                        {
                            graphics1.DrawImage(Properties.Resources.RawData, count, 0);
                            count += 17;
                            if (editionstr.Contains("PRO"))
                            {
                                IconInfo rawdataicon = new IconInfo();
                                rawdataicon.IconName = "LR_FILE";
                                rawdataicon.IconText = Properties.Resources.RawDataText;
                                iconlist.Add(rawdataicon);
                            }
                        }
                        // The bitmap becomes the node image and is not disposed here. Only the
                        // Graphics object that drew into it is released.
                        node.Image = bitmap1;
                        if (itemstyt != null && itemstyt.Length >= 6)
                        {
                            // The list replaces whatever slot 5 held before, so each call reflects
                            // only the current row's flags.
                            itemstyt[5] = iconlist;
                            node.Row.UserData = itemstyt;
                        }
                    }
                    finally
                    {
                        // Disposal sits in finally so the Graphics handle is released even when a
                        // resource lookup or cast throws.
                        if (graphics1 != null) graphics1.Dispose();
                    }
                }
                else
                {
                    // No flag applied, so any image left from an earlier call is removed.
                    node.Image = null;
                }
            }
            catch (Exception ex)
            {
                // Errors anywhere in the method, including in the node lookup and the resource
                // loads, end up here and are logged with their full text.
                WriteLog("Exception " + ex.ToString());
            }
        }
    }
}
