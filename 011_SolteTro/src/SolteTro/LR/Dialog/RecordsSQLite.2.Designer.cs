using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
public partial class RecordsSqlite : Form
{

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Vl2qHMpBgGu(object sender, DataGridViewCellFormattingEventArgs e)
    {
        string toStr = "";
        try
        {
            if ((o31mlduGVkBZG5rvFfRx(e) >= 0) && (Jg2AltuGyqtsCDYailLX(e) >= 0))
            {
                DataGridViewRow dr = (DataGridViewRow)gENY0yuGlXuWUEOFo2ts(uufGmUuGvQSFhKoSl46X(h3Pq4TPJIXP), o31mlduGVkBZG5rvFfRx(e));
                string columnName = AvCrcNufT1gHDnCCgwNe(h591DXuGZXOFrJvUVOMV(xF0BDauxUcRNtoTY9QPj(h3Pq4TPJIXP), Jg2AltuGyqtsCDYailLX(e)));
                if ((Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40876)) == true) || (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(309960)) == true))
                {
                    int seconds = VDdnnNuuuj1xWpHQd3yB(Ej0JpEuGAclXb2Wkk5My(e));

                    int hours = seconds / 3600;
                    seconds = seconds % 3600;
                    int minutes = seconds / 60;
                    seconds = seconds % 60;
                    ieNQb7uGqbToWnJSvsXv(e, p4RiDBufJXprMkV3RT2n(new object[] { hours, Lb93PkuJYEushj4bW8JK(164794), minutes, Lb93PkuJYEushj4bW8JK(164794), seconds }));
                }
                else if (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40710)) == true)
                {
                    int firstNumber = VDdnnNuuuj1xWpHQd3yB(D6TBsyuGSmKeF7aWi9d4(DUTf1juGPbnWKv3XlLnf(MyQSh6uGRcpdRrVH7nTH(gENY0yuGlXuWUEOFo2ts(uufGmUuGvQSFhKoSl46X(h3Pq4TPJIXP), o31mlduGVkBZG5rvFfRx(e))), Lb93PkuJYEushj4bW8JK(310796))));
                    int secondNumber = VDdnnNuuuj1xWpHQd3yB(D6TBsyuGSmKeF7aWi9d4(DUTf1juGPbnWKv3XlLnf(MyQSh6uGRcpdRrVH7nTH(gENY0yuGlXuWUEOFo2ts(uufGmUuGvQSFhKoSl46X(h3Pq4TPJIXP), o31mlduGVkBZG5rvFfRx(e))), Lb93PkuJYEushj4bW8JK(310832))));
                    if ((VDdnnNuuuj1xWpHQd3yB(Ej0JpEuGAclXb2Wkk5My(e).ToString()) <= 4) || (VDdnnNuuuj1xWpHQd3yB(Ej0JpEuGAclXb2Wkk5My(e).ToString()) >= 8))
                    {
                        ieNQb7uGqbToWnJSvsXv(e, eaOy54ufxnDCMN9716bc(Ej0JpEuGAclXb2Wkk5My(e).ToString()));
                    }
                    else
                    {
                        ieNQb7uGqbToWnJSvsXv(e, r5sHuGufuWovIqOPRK1r(Ej0JpEuGAclXb2Wkk5My(e).ToString(), firstNumber, secondNumber));
                    }
                }
                else if (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(194908)) == true)
                {
                    if (Ej0JpEuGAclXb2Wkk5My(e) != null)
                    {
                        ieNQb7uGqbToWnJSvsXv(e, SKWl6xuf7QiDqTuksaVp(vC66iCuJEgRqyCa8Sico(), Ej0JpEuGAclXb2Wkk5My(e).ToString()));
                    }
                }
                else if (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40964)) == true)
                {
                    ieNQb7uGqbToWnJSvsXv(e, Nfa5HfufOXvtHHU4cSZj(Ej0JpEuGAclXb2Wkk5My(e).ToString()));
                }
                else if (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40986)) == true)
                {
                    ieNQb7uGqbToWnJSvsXv(e, Ri5ffsufCn5fJ9mt4lQl(Ej0JpEuGAclXb2Wkk5My(e).ToString()));
                }
                else if ((Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(41152)) == true) || (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(41030)) == true) || (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(33524)) == true) || (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(41128)) == true))
                {
                    if ((Ej0JpEuGAclXb2Wkk5My(e) != null) && (Ut3syauf8oLgqgA63aCQ(Ej0JpEuGAclXb2Wkk5My(e).ToString(), "") == false))
                    {
                        ieNQb7uGqbToWnJSvsXv(e, (object)VDQkhNuGF1aRnLyA7ol4(VOYaQvurlR2HjmieirQR(Ej0JpEuGAclXb2Wkk5My(e))));
                    }
                }
                else if ((Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(52418)) == true) || (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(52426)) == true))
                {
                    if ((Ej0JpEuGAclXb2Wkk5My(e) != null) && (Ut3syauf8oLgqgA63aCQ(Ej0JpEuGAclXb2Wkk5My(e).ToString(), "") == false))
                    {
                        ieNQb7uGqbToWnJSvsXv(e, pNvB78urEmVglOvF7Qv6(Ej0JpEuGAclXb2Wkk5My(e).ToString()));
                    }
                }
                else if (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(25820)) == true)
                {
                    toStr = Ej0JpEuGAclXb2Wkk5My(e).ToString();
                    DataRow drrow = (DataRow)iAY6USufG6yhdOjoMWmT(hH6pSxuuzfvQSCuOgU40(MU55Q3ufrBr7NCyb7xxm(vC66iCuJEgRqyCa8Sico())), toStr);
                    if (drrow != null)
                    {
                        toStr = rbnQFyuu9yWNsFnAgUd0(drrow, Lb93PkuJYEushj4bW8JK(20844)).ToString();
                    }
                    ieNQb7uGqbToWnJSvsXv(e, toStr);
                }
                else if (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40788)) == true)
                {
                    ieNQb7uGqbToWnJSvsXv(e, bSWZo7ufMTsshLQvsQVB(Ej0JpEuGAclXb2Wkk5My(e)));
                }
                else if ((Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40674)) == true) || (Um4mVJuJKeALSNhoQ84k(columnName, Lb93PkuJYEushj4bW8JK(40688)) == true))
                {
                    if (Ej0JpEuGAclXb2Wkk5My(e) != null)
                    {
                        string extraText = "";
                        toStr = EUdqHce9I7y(Ej0JpEuGAclXb2Wkk5My(e).ToString(), ref extraText);
                        if (MvP9FuufeCt9LBoJPdSH(toStr))
                        {
                            lHrcbnuGH15hUiMuVvpF(Wqo001uGBVHEVX5ZMiAq(e), bwSYcLuGICDAOn9BQgxe());
                            K9MbjmuGQJU7mgtbH1fh(Wqo001uGBVHEVX5ZMiAq(e), new System.Drawing.Font((System.Drawing.Font)ye6iiauGta1iI1ETow2k(Wqo001uGBVHEVX5ZMiAq(e)), System.Drawing.FontStyle.Regular));
                        }
                        else
                        {
                            ieNQb7uGqbToWnJSvsXv(e, toStr);
                            lHrcbnuGH15hUiMuVvpF(Wqo001uGBVHEVX5ZMiAq(e), i3KMJauGadcHg8gTB1AS());
                            K9MbjmuGQJU7mgtbH1fh(Wqo001uGBVHEVX5ZMiAq(e), new System.Drawing.Font((System.Drawing.Font)ye6iiauGta1iI1ETow2k(Wqo001uGBVHEVX5ZMiAq(e)), System.Drawing.FontStyle.Underline));
                        }
                    }
                    else
                    {
                        lHrcbnuGH15hUiMuVvpF(Wqo001uGBVHEVX5ZMiAq(e), bwSYcLuGICDAOn9BQgxe());
                        K9MbjmuGQJU7mgtbH1fh(Wqo001uGBVHEVX5ZMiAq(e), new System.Drawing.Font((System.Drawing.Font)ye6iiauGta1iI1ETow2k(Wqo001uGBVHEVX5ZMiAq(e)), System.Drawing.FontStyle.Regular));
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
}
