/*
 * Builds the query string for the records form from the current search settings, and also fills
 * the form's tip box and labels. BuildQueryString picks a leading fragment by its flag. It then
 * appends one fragment per active filter, reading radiokind, ViewIndex, the records-kind combo and
 * the shared search object, and splicing search values between fragments from GetText. Alongside
 * the query it gathers two descriptions: d for mode-driven filters, and e for the first four user
 * conditions, which g counts. At the end d gets either e or the GetChatList text, and is shown in
 * TbTip.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// Returns the query text built from the search state. The flag a only picks the leading
        /// fragment; every filter after it is the same for both values. Any exception is swallowed
        /// by the outer catch. If it happens before the first assignment to b, the result is null.
        /// If it happens later, the result is the partial text and the tip controls are left
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string BuildQueryString(bool a)
        {
            string b = default;
            // These three hold message counts filled by Chatkind_msgCount in the chatkind 5, 6 and
            // 7 branches; i is declared next to the other locals further down.
            int k = 0, m = 0, n = 0;
            try
            {
                // c is the fragment inserted twice into the leading part of the query. It is
                // swapped only when chatkind is 0 and radiokind is 6, so both values of a get the
                // same substitution.
                string c = GetText(15272);
                if (search.chatkind == 0 && radiokind == 6)
                    c = GetText(66344);
                // The two branches differ only in the first fragment. The tail pieces 110882 and
                // 110924 around c are shared.
                if (a)
                {
                    b = GetText(110952) + c + GetText(110882) + c + GetText(110924);
                }
                else
                {
                    b = GetText(108508) + c + GetText(110882) + c + GetText(110924);
                }
                // d collects descriptions of mode-driven filters and ends up in TbTip. e collects
                // descriptions of user conditions, and g counts those conditions so that only the
                // first four are spelled out.
                string d = "", e = "";
                int g = 0;
                int i;
                // radiokind 8 and 9 add a fragment around the default website id. Radiokind 8 uses
                // the same fragment as ViewIndex 2, which is why the ViewIndex check below skips
                // that fragment when radiokind is 8.
                if (radiokind == 8)
                {
                    b += GetText(111058) + GetWebsiteId(GetSettingsDefault()) + GetText(111182);
                }
                if (radiokind == 9)
                {
                    b += GetText(111194) + GetWebsiteId(GetSettingsDefault()) + GetText(111182);
                }
                if (radiokind == 14)
                {
                    b += GetText(111278);
                }
                // This block runs either in radiokind 15 or when OnlyShowXST is set, so the XST
                // filters can apply on top of another radio mode. Each non-empty XST field adds
                // its own prefix, then the raw value, then the shared closing fragment 111492.
                if (radiokind == 15 || search.OnlyShowXST)
                {
                    b += GetText(111378);
                    if (!string.IsNullOrEmpty(search.XSTID))
                    {
                        b += GetText(111448) + search.XSTID + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTBuyKey))
                    {
                        b += GetText(111504) + search.XSTBuyKey + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTRegion))
                    {
                        b += GetText(111556) + search.XSTRegion + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTConscalmenexry))
                    {
                        b += GetText(111606) + search.XSTConscalmenexry + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTHobby))
                    {
                        b += GetText(111672) + search.XSTHobby + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTQueryKey))
                    {
                        b += GetText(111722) + search.XSTQueryKey + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTGeneralizeId))
                    {
                        b += GetText(111778) + search.XSTGeneralizeId + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XSTUid))
                    {
                        b += GetText(111818) + search.XSTUid + GetText(111492);
                    }
                    // Only genders 1 and 2 add a filter, and each also adds a description to d.
                    // Any other value, including 0, leaves both strings unchanged.
                    switch (search.XSTGender)
                    {
                        case 1:
                            b += GetText(111864);
                            d += GetText(111930);
                            break;
                        case 2:
                            b += GetText(111946);
                            d += GetText(112014);
                            break;
                    }
                    if (!string.IsNullOrEmpty(search.XstProductType))
                    {
                        b += GetText(112032) + search.XstProductType + GetText(111492);
                    }
                    if (!string.IsNullOrEmpty(search.XstSourceType))
                    {
                        b += GetText(112094) + search.XstSourceType + GetText(111492);
                    }
                    if (search.CSMsgContainGoods)
                    {
                        b += GetText(112162);
                    }
                    if (search.CSMsgContainCoupons)
                    {
                        b += GetText(112284);
                    }
                    if (search.CSMsgContainAnLis)
                    {
                        b += GetText(112404);
                    }
                    if (!string.IsNullOrEmpty(search.XstKeywordID))
                    {
                        b += GetText(112520) + search.XstKeywordID + GetText(111492);
                    }
                    if (search.XSTHasBaiduLingYinCallBackUrlInfo)
                    {
                        b += GetText(112578);
                    }
                }
                if (radiokind == 16)
                {
                    b += GetText(112658);
                }
                // The sgTG fields are checked whatever radiokind is, so they narrow the results in
                // every mode. Each uses the same prefix-value-111492 pattern as the XST fields.
                if (!string.IsNullOrEmpty(search.sgTGSkey))
                {
                    b += GetText(112714) + search.sgTGSkey + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.sgTGBkey))
                {
                    b += GetText(112770) + search.sgTGBkey + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.sgTGZHID))
                {
                    b += GetText(112826) + search.sgTGZHID + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.sgTGRegion))
                {
                    b += GetText(112882) + search.sgTGRegion + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.sgTGKeyMark))
                {
                    b += GetText(112938) + search.sgTGKeyMark + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.sgTGSourceName))
                {
                    b += GetText(112994) + search.sgTGSourceName + GetText(111492);
                }
                // Radiokinds 17, 18 and 20 build their fragment with string.Format, placing a
                // second GetText fragment into the first one's {0} slot.
                if (radiokind == 17)
                {
                    b += string.Format(GetText(113052), GetText(104194));
                }
                if (radiokind == 18)
                {
                    b += string.Format(GetText(113190), GetText(44908));
                }
                // ttKind is skipped when empty or when it equals the GetText(113240) value, so
                // that value acts as a no-filter choice. Unlike most fields, it closes with
                // fragment 113292 rather than 111492.
                if (!string.IsNullOrEmpty(search.ttKind) && search.ttKind != GetText(113240))
                {
                    b += GetText(113246) + search.ttKind + GetText(113292);
                }
                if (!string.IsNullOrEmpty(search.ttAdId))
                {
                    b += GetText(113302) + search.ttAdId + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.ttCyId))
                {
                    b += GetText(113366) + search.ttCyId + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.ttProjectId))
                {
                    b += GetText(113430) + search.ttProjectId + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.ttZixunId))
                {
                    b += GetText(113496) + search.ttZixunId + GetText(111492);
                }
                if (radiokind == 19)
                {
                    b += GetText(113560);
                }
                if (radiokind == 20)
                {
                    b += string.Format(GetText(113660), GetText(113800));
                }
                int h;
                // ViewIndex -1 or 0 adds nothing. ViewIndex 1 adds a website-id fragment.
                // ViewIndex 2 adds the radiokind 8 fragment unless radiokind 8 has already added
                // it, which keeps it from appearing twice.
                h = ViewIndex;
                if (h > -1)
                {
                    if (h == 1)
                    {
                        b += GetText(113816) + GetWebsiteId(GetSettingsDefault()) + GetText(111182);
                    }
                    else if (h == 2 && radiokind != 8)
                    {
                        b += GetText(111058) + GetWebsiteId(GetSettingsDefault()) + GetText(111182);
                    }
                }
                // d always starts with the statistics name from the default settings followed by
                // separator 113926. So lblLeft, which is shown when d is non-empty, becomes
                // visible whenever this line is reached.
                d += GetStatName(GetSettingsDefault()) + GetText(113926);
                // Combo index 0 adds nothing. Index 2 adds the same fragment and description as
                // radiokind 11 below, so each path can add that filter on its own.
                switch (GetComboSelectedIndex(cmbRecordsKind))
                {
                    case 1:
                        b += GetText(113936);
                        d += GetHelperValue26() + GetText(113926);
                        break;
                    case 2:
                        b += GetText(113974);
                        d += GetHelperValue27() + GetText(113926);
                        break;
                }
                if (radiokind == 11)
                {
                    b += GetText(113974);
                    d += GetHelperValue27() + GetText(113926);
                }
                if (radiokind == 13)
                {
                    b += GetText(114012);
                    d += GetHelperValue28() + GetText(113926);
                }
                // ContactType 1, 3 and 5 splice the numeric type into the query. Types 4, 6, 8 and
                // 9 each use a fixed fragment. Any other non-zero type, such as 2 or 7, adds
                // nothing.
                if (search.ContactType != 0)
                {
                    switch (search.ContactType)
                    {
                        case 1:
                        case 3:
                        case 5:
                            b += GetText(114056) + search.ContactType + GetText(114096);
                            break;
                        case 4:
                            b += GetText(114104);
                            break;
                        case 8:
                            b += GetText(114218);
                            break;
                        case 6:
                            b += GetText(114332);
                            break;
                        case 9:
                            b += GetText(114446);
                            break;
                    }
                }
                if (search.ExtChat != 0)
                {
                    b += GetText(114662);
                }
                // Each chatkind branch has its own empty catch. A failure there drops only that
                // branch's filter, and the rest of the query is still built. The branch for 0 is
                // the only one that does not count toward g; it instead adds mode descriptions to
                // d.
                switch (search.chatkind)
                {
                    case 0:
                        try
                        {
                            // With chatkind 0, radiokind picks one extra filter and its d
                            // description. Radiokinds not listed here add nothing in this branch.
                            switch (radiokind)
                            {
                                case 1:
                                    b += GetText(114700);
                                    d += GetHelperValue29() + GetText(113926);
                                    break;
                                case 2:
                                    b += GetText(114796);
                                    d += GetHelperValue30() + GetText(113926);
                                    break;
                                case 5:
                                    b += GetText(114892);
                                    d += GetHelperValue31() + GetText(113926);
                                    break;
                                case 6:
                                    b += GetText(114962);
                                    d += GetHelperValue32() + GetText(113926);
                                    break;
                                case 7:
                                    b += GetText(115002);
                                    d += GetHelperValue33() + GetText(113926);
                                    break;
                                case 10:
                                    b += GetText(115040);
                                    d += GetHelperValue34() + GetText(113926);
                                    break;
                                case 12:
                                    b += GetText(115090);
                                    d += GetHelperValue35() + GetText(113926);
                                    break;
                            }
                        }
                        catch
                        {
                        }
                        break;
                    // chatkind 9 adds a fixed fragment. Chatkind 9 also skips the del filter and
                    // the permission restriction further down.
                    case 9:
                        try
                        {
                            b += GetText(115126);
                            g++;
                            if (g <= 4)
                            {
                                e += GetHelperValue36() + ChatKindToString(search.chatkind) + GetText(113926);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case 5:
                        try
                        {
                            // Chatkind_msgCount fills its two ref arguments for the given kind.
                            // Here kind 5 fills i and k, and kind 6 fills m and n. The counts are
                            // inserted in the order i, k, n, m, so the second pair is reversed. If
                            // either call throws, b is not changed and g is not incremented,
                            // because the append and the increment come after both calls.
                            i = 0;
                            k = 0;
                            Chatkind_msgCount(5, ref i, ref k);
                            m = 0;
                            n = 0;
                            Chatkind_msgCount(6, ref m, ref n);
                            b = b + GetText(115156) + i.ToString() + GetText(115196) + k.ToString() + GetText(115234) + n.ToString() + GetText(115278) + m.ToString() + GetText(115314);
                            g++;
                            if (g <= 4)
                            {
                                e += GetHelperValue36() + ChatKindToString(search.chatkind) + GetText(113926);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case 6:
                        try
                        {
                            // Same pattern as chatkind 5, shifted by one: kind 6 fills i and k,
                            // and kind 7 fills m and n. They are again inserted as i, k, n, m.
                            i = 0;
                            k = 0;
                            Chatkind_msgCount(6, ref i, ref k);
                            m = 0;
                            n = 0;
                            Chatkind_msgCount(7, ref m, ref n);
                            b = b + GetText(115156) + i.ToString() + GetText(115196) + k.ToString() + GetText(115234) + n.ToString() + GetText(115278) + m.ToString() + GetText(115314);
                            g++;
                            if (g <= 4)
                            {
                                e += GetHelperValue36() + ChatKindToString(search.chatkind) + GetText(113926);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case 7:
                        try
                        {
                            // chatkind 7 queries only its own counts, so the fragment takes just i
                            // and k and uses a different opening and closing than kinds 5 and 6.
                            i = 0;
                            k = 0;
                            Chatkind_msgCount(7, ref i, ref k);
                            b = b + GetText(115322) + i.ToString() + GetText(115196) + k.ToString() + GetText(11560);
                            g++;
                            if (g <= 4)
                            {
                                e += GetHelperValue36() + ChatKindToString(search.chatkind) + GetText(113926);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        try
                        {
                            // Any other chatkind, such as 1, splices its numeric value between
                            // fixed fragments.
                            b += GetText(115360) + search.chatkind + GetText(114096);
                            g++;
                            if (g <= 4)
                            {
                                e += GetHelperValue36() + ChatKindToString(search.chatkind) + GetText(113926);
                            }
                        }
                        catch
                        {
                        }
                        break;
                }
                if (search.chatkind != 9)
                {
                    // del 1 and del 2 each add a filter and a d description. Other values add
                    // nothing. The whole check is skipped when chatkind is 9.
                    switch (search.del)
                    {
                        case 1:
                            b += GetText(115394);
                            d += GetHelperValue37() + GetText(113926);
                            break;
                        case 2:
                            b += GetText(115424);
                            d += GetHelperValue38() + GetText(113926);
                            break;
                    }
                }
                // quanxianint is read as a flags value. A non-admin user whose flags lack k33 gets
                // the restriction fragment 44484, unless chatkind is 9. For example, an admin, or
                // a user holding k33, sees no restriction.
                SetOperatorFrm.operatorkind o = (SetOperatorFrm.operatorkind)((PublicData)GetPublicDataInstance()).quanxianint;
                if (!IsPublicDataAdmin(GetPublicDataInstance()) && (o & SetOperatorFrm.operatorkind.k33) == 0 && search.chatkind != 9)
                {
                    b += GetText(44484);
                }
                // startkind and endkind count as filters only when positive, so 0 means "any".
                // endkind 4 and 6 share one fixed fragment, and other values splice their number.
                if (search.startkind > 0)
                {
                    b += GetText(115466) + search.startkind + GetText(114096);
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue39() + StartKindToString(search.startkind) + GetText(113926);
                    }
                }
                if (search.endkind > 0)
                {
                    if (search.endkind == 4 || search.endkind == 6)
                    {
                        b += GetText(115502);
                    }
                    else
                    {
                        b += GetText(115566) + search.endkind + GetText(114096);
                    }
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue40() + EndKindToString(search.endkind) + GetText(113926);
                    }
                }
                // The operator filters insert the TrimText value into the query, but e shows the
                // raw search value. Each counts once toward g.
                if (!string.IsNullOrEmpty(search.theoperator))
                {
                    b += GetText(115598) + TrimText(search.theoperator) + GetText(113292);
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue41() + search.theoperator + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.operators))
                {
                    b += GetText(115638) + TrimText(search.operators) + GetText(115710);
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue42() + search.operators + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.ioperators))
                {
                    b += GetText(115724) + TrimText(search.ioperators) + GetText(115710);
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue43() + search.ioperators + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.ipfrom))
                {
                    // ipfrom may hold several entries split on '|', with empty entries removed.
                    // The first entry whose TrimText result is non-empty uses format 115798, and
                    // later ones use 115892; t counts only those kept entries. For example, "a||b"
                    // gives entries a and b, so a takes the first format and b the second.
                    var opstr = search.ipfrom.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (opstr != null && opstr.Length > 0)
                    {
                        var t = 0; var becheckedii = new StringBuilder();
                        foreach (var item in opstr)
                        {
                            if (!string.IsNullOrEmpty((string)TrimText(item)))
                            {
                                if (t == 0)
                                {
                                    becheckedii.AppendFormat(GetText(115798), TrimText(item));
                                }
                                else
                                {
                                    becheckedii.AppendFormat(GetText(115892), TrimText(item));
                                }
                                t++;
                            }
                        }
                        // If every entry is blank after TrimText, no fragment is added. g is still
                        // incremented below, because the increment sits outside this check.
                        if (!string.IsNullOrEmpty(becheckedii.ToString()))
                        {
                            b += GetText(115994) + becheckedii.ToString() + GetText(114096);
                        }
                    }
                    else
                    {
                        // This branch runs when splitting leaves no entries, as with "|" or "||".
                        // The whole ipfrom, after TrimText, is then spliced in twice.
                        var sql1 = b;
                        b = sql1 + GetText(116010) + TrimText(search.ipfrom) + GetText(116054) + TrimText(search.ipfrom) + GetText(111492);
                    }
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue44() + search.ipfrom + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.searchlink))
                {
                    // The GetText(116100) value is a sentinel that selects a fixed fragment
                    // instead of matching the link text. friendlink uses the same sentinel below.
                    if (search.searchlink == GetText(116100))
                    {
                        b += GetText(116110);
                        g++;
                        if (g <= 4)
                        {
                            e += GetHelperValue45() + GetText(113926);
                        }
                    }
                    else
                    {
                        b += GetText(116168) + TrimText(search.searchlink) + GetText(111492);
                        g++;
                        if (g <= 4)
                        {
                            e += GetHelperValue46() + search.searchlink + GetText(113926);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(search.searchkey))
                {
                    // radiokind 8 uses its own fragment pairs with the key spliced in twice.
                    // IsExactMatch picks the exact form or the other form in both modes. With no
                    // key, radiokind 3 adds its own fixed filter instead.
                    if (radiokind == 8)
                    {
                        if (IsExactMatch)
                        {
                            b = b + GetText(116262) + TrimText(search.searchkey) + GetText(116318) + TrimText(search.searchkey) + GetText(111182);
                        }
                        else
                        {
                            b = b + GetText(116364) + TrimText(search.searchkey) + GetText(116430) + TrimText(search.searchkey) + GetText(116488);
                        }
                    }
                    else
                    {
                        if (IsExactMatch)
                        {
                            b += GetText(116504) + TrimText(search.searchkey) + GetText(113292);
                        }
                        else
                        {
                            b += GetText(116558) + TrimText(search.searchkey) + GetText(116620);
                        }
                    }
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue47() + search.searchkey + GetText(113926);
                    }
                }
                else
                {
                    if (radiokind == 3)
                    {
                        b += GetText(116634);
                        d += GetHelperValue48() + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.cname))
                {
                    // TrimText is applied to cname and the result is written back to search.cname.
                    // The shared search object therefore keeps that value after this call, and it
                    // is then spliced in four times.
                    search.cname = (string)TrimText(search.cname);
                    b = b + GetText(116696) + search.cname + GetText(116738) + search.cname + GetText(116788) + search.cname + GetText(116836) + search.cname + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue49() + search.cname + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.friendlink))
                {
                    if (search.friendlink == GetText(116100))
                    {
                        b += GetText(116884);
                        g++;
                        if (g <= 4)
                        {
                            e += GetHelperValue50() + GetText(113926);
                        }
                    }
                    else
                    {
                        b += GetText(116986) + TrimText(search.friendlink) + GetText(111492);
                        g++;
                        if (g <= 4)
                        {
                            e += GetHelperValue51() + search.friendlink + GetText(113926);
                        }
                    }
                }
                else
                {
                    if (radiokind == 4)
                    {
                        b += GetText(117082);
                        d += GetHelperValue52() + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.info))
                {
                    // info and explain are each trimmed once into nametemp and spliced in three
                    // times. Unlike cname, search is left unchanged.
                    var nametemp = TrimText(search.info);
                    b = b + GetText(117186) + nametemp + GetText(117224) + nametemp + GetText(117268) + nametemp + GetText(117310);
                    g++;
                    if (g <= 4)
                    {
                        e += GetHelperValue53() + search.info + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.explain))
                {
                    var nametemp = TrimText(search.explain);
                    b = b + GetText(117326) + nametemp + GetText(116788) + nametemp + GetText(116836) + nametemp + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetKindList() + search.explain + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.track))
                {
                    b += GetText(117374) + TrimText(search.track) + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetStatusList() + search.track + GetText(113926);
                    }
                }
                // firsttrack adds a filter but does not increment g or add to e, so it never
                // appears in the tip text.
                if (!string.IsNullOrEmpty(search.firsttrack))
                {
                    b += GetText(117418) + TrimText(search.firsttrack) + GetText(111492);
                }
                if (!string.IsNullOrEmpty(search.pageurl))
                {
                    b += GetText(117466) + TrimText(search.pageurl) + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetAlertList() + search.pageurl + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.words))
                {
                    b += GetText(117512) + TrimText(search.words) + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetRegionList() + search.words + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.lng))
                {
                    var kdTemp = "";
                    // lng is resolved through the language table: the first matching row's field
                    // is what goes into the query. If no row matches, kdTemp stays empty and an
                    // empty value is spliced in. The e entry closes with 102704 rather than the
                    // usual separator.
                    DataRow[] rows = (DataRow[])SelectDataRows(GetLngTb(GetPublicDataInstance()), GetText(117562) + search.lng + GetText(64904));
                    if (rows.Length > 0 && rows[0] != null)
                    {
                        kdTemp = GetDataRowField(rows[0], GetText(36698)).ToString();
                    }
                    b += GetText(117578) + kdTemp + GetText(113292);
                    g++;
                    if (g <= 4)
                    {
                        e += GetSourceList() + search.lng + GetText(102704);
                    }
                }
                if (!string.IsNullOrEmpty(search.color))
                {
                    // The query uses the color value, while e shows colorname, so the two fields
                    // must be set together.
                    b += GetText(117608) + search.color + GetText(114096);
                    g++;
                    if (g <= 4)
                    {
                        e += GetTypeList() + search.colorname + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.pingjia))
                {
                    b += GetText(117642) + TrimText(search.pingjia) + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetLevelList() + search.pingjia + GetText(113926);
                    }
                }
                if (!string.IsNullOrEmpty(search.useragent))
                {
                    b += GetText(117688) + TrimText(search.useragent) + GetText(111492);
                    g++;
                    if (g <= 4)
                    {
                        e += GetDeviceList() + search.useragent + GetText(113926);
                    }
                }
                // sidkind starts counting at 0, so only negative values mean no filter. The
                // description comes from GetChatKind for that sidkind.
                if (search.sidkind > -1)
                {
                    b += GetText(117738) + search.sidkind.ToString() + GetText(115710);
                    g++;
                    if (g <= 4)
                    {
                        e += (string)GetOperatorList() + GetChatKind(GetPublicDataInstance(), search.sidkind) + GetText(113926);
                    }
                }
                // g counts every condition, including those past four, while e holds only the
                // first four. With five or more conditions, for example g equal to 5, d gets the
                // GetChatList text instead of the partial list.
                if (g > 4)
                {
                    d = d + GetChatList();
                }
                else
                {
                    d = d + e;
                }
                // These UI updates happen only when the whole build succeeds, because any
                // exception jumps past them to the empty catch.
                TbTip.Text = d;
                lblExtSearch.Text = (string)GetStatName(GetSettingsDefault());
                lblLeft.Visible = !string.IsNullOrEmpty(d);
            }
            catch
            {
            }
            return b;
        }
    }
}
