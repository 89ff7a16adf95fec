/*
 * Handles the QR-code login steps of the login form. GetSiteIDList sends wx_code and loginName to
 * a server and reads back a list of allowed sites. With one site it takes that site's values
 * directly; with more it lets the user choose through frmSiteListChoose. Either way the site id
 * lands in DsZ6hCDfF4E and the login name in P7d6h2H5cna. GoToLogin later stores the token, names
 * and site id, prepares per-site paths, then either signals a matching window that is already open
 * or passes a nine-slot argument array on. The small handlers below adjust the QR image, the
 * button image and a tooltip.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows.Forms;
using Zoos_Http;
using C1.Win.C1FlexGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dg = SolteTro.LR.Dialog;

using SolteTro.Common;
using SolteTro.LR.UserControls;
using SolteTro.LR.Dialog;
using SolteTro.LR.Util;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Returns true only when a site id is set after a successful reply. Every other path
        /// returns false after showing a message or updating ycW6nJEEmHB, and exceptions are caught
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetSiteIDList(wwHttp loHttp, string posturl, string wx_code, string loginName)
        {

            bool ret = false;
            string lcHtml = "";
            JObject obj = null;
            string errorMessage = "";
            JArray authorize = null;
            try
            {
                // The request is only sent at GetUrl, so loHttp must be configured and given its
                // three name/value pairs first: a fixed pair, then wx_code, then loginName.
                pW2DD5bkOlOQgqdJunlL(loHttp, 2);
                lFIIr8bkCokntM2j3TE4(loHttp, true);
                H4TGXkb2YNe7IHVc2YFu(loHttp, true);
                iNsbehbkr52raw6gIWOm(loHttp, sjnI9ObEvgrKvZ130Sjl(21032), sjnI9ObEvgrKvZ130Sjl(196230));
                iNsbehbkr52raw6gIWOm(loHttp, sjnI9ObEvgrKvZ130Sjl(17804), wx_code);
                iNsbehbkr52raw6gIWOm(loHttp, sjnI9ObEvgrKvZ130Sjl(19402), loginName);

                lcHtml = (string)loHttp.GetUrl(posturl);

                // If loHttp reports an error after the request, a message built from its error
                // text is shown and false is returned without parsing lcHtml.
                if (X2ss06bki4xUasMjDbmS(loHttp))
                {
                    pl8YJWbYprt310EB6uXb(IvqDZgbY8jssJjkcQX3b(sjnI9ObEvgrKvZ130Sjl(196062), RZ62gDbk7jNoJvB8rKjx(loHttp)));
                    return ret;
                }

                // The check on one field of the parsed reply decides between the success branch
                // and the error-code branch below.
                obj = eIiKTbb2M5pC0sfbuOsd(lcHtml) as JObject;
                if (!AitsOOb2iHWM6HIjLV4i(zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21142))))
                {
                    // In the success branch this field holds the site list. In the error branch
                    // the same field is read as text and compared against error codes.
                    authorize = zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21676)) as JArray;
                    //只有一个医院时直接取值，否则弹出选择框
                    if (LAyMvIb2Z8hs0Vs7gXMO(authorize) <= 1)
                    {
                        // With a single entry, its two fields are copied straight into the site id
                        // and login name without showing any dialog.
                        DsZ6hCDfF4E = cZMMZob2lZcnPCUd6054(Ouuqocb2vABs24FXg3JB(authorize), sjnI9ObEvgrKvZ130Sjl(19416)).ToString();
                        P7d6h2H5cna = cZMMZob2lZcnPCUd6054(Ouuqocb2vABs24FXg3JB(authorize), sjnI9ObEvgrKvZ130Sjl(19402)).ToString();
                    }
                    else
                    {
                        // If the user cancels the chooser, DsZ6hCDfF4E keeps its previous value,
                        // so the check that follows alone decides the result.
                        ChooseSite(authorize);
                    }

                    if (!gYJto9bYSYN5EFQBM4NH(DsZ6hCDfF4E))
                    {
                        ret = true;
                    }
                    else
                    {
                        // No usable site id: ycW6nJEEmHB gets a value and a message text, and
                        // false is returned.
                        dvX6h9UK54l(ycW6nJEEmHB, IY3A1Pb2hXsjsEYpTiMG());
                        Huh64zID9xg(ycW6nJEEmHB, (string)VnEXtmb2Rfw1cUkjdo32());
                    }
                    return ret;
                }

                // The field text is compared with five codes in order, and the first match picks
                // the message. Two of the codes also pass a control tied to AFV6nIcrXAf to
                // Nyx64pBjqXJ. An unmatched code falls through to a default message.
                dvX6h9UK54l(ycW6nJEEmHB, IY3A1Pb2hXsjsEYpTiMG());
                errorMessage = string.Empty;
                if (zwj2hZbYb0yIXOT1YVUJ(zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21676)).ToString(), sjnI9ObEvgrKvZ130Sjl(196138)))
                {
                    errorMessage = (string)YClOaRb2K7NUFTLvwTA7();
                }
                else if (zwj2hZbYb0yIXOT1YVUJ(zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21676)).ToString(), sjnI9ObEvgrKvZ130Sjl(196266)))
                {
                    errorMessage = (string)LQnmCRb2oGHs6fi6BuOQ();
                    Nyx64pBjqXJ((System.Windows.Forms.Control)qXHqRrbEBxsRjd6Yvh9M(AFV6nIcrXAf));
                }
                else if (zwj2hZbYb0yIXOT1YVUJ(zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21676)).ToString(), sjnI9ObEvgrKvZ130Sjl(196280)))
                {
                    errorMessage = (string)LTWjK0b2kFiMYdomyZYO();
                    Nyx64pBjqXJ((System.Windows.Forms.Control)qXHqRrbEBxsRjd6Yvh9M(AFV6nIcrXAf));
                }
                else if (zwj2hZbYb0yIXOT1YVUJ(zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21676)).ToString(), sjnI9ObEvgrKvZ130Sjl(196166)))
                {
                    errorMessage = (string)cHY6t7b2gNtFqYWsjCa7();
                }
                else if (zwj2hZbYb0yIXOT1YVUJ(zNjl9Ib2DdaNWskITOys(obj, sjnI9ObEvgrKvZ130Sjl(21676)).ToString(), sjnI9ObEvgrKvZ130Sjl(196180)))
                {
                    errorMessage = (string)Ey8plkb22reGIvn4NiO1();
                }
                else
                {
                    errorMessage = (string)uTxCRmb241h7Uk5Zqu8N();
                }
                Huh64zID9xg(ycW6nJEEmHB, errorMessage);
            }
            catch (System.Exception ex)
            {
                // Any exception is reported through the same message call used for HTTP errors,
                // and ret is still false here.
                pl8YJWbYprt310EB6uXb(IvqDZgbY8jssJjkcQX3b(sjnI9ObEvgrKvZ130Sjl(196294), ex.ToString()));
            }
            return ret;
        }


        /// <summary>
        /// 医院列表直接选中赋值微信登陆
        /// </summary>
        /// <param name="obj"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChooseSite(Newtonsoft.Json.Linq.JArray obj)
        {
            // When this check on the form passes, the dialog is not opened here. Instead obj goes
            // to t9syU2b2fdQTY6o3Ep5a together with a delegate over E8P6hYTgq4Z.
            if (NYD55hb2ObAkx1NB2qFn(this))
            {
                Action<Newtonsoft.Json.Linq.JArray> d = new Action<Newtonsoft.Json.Linq.JArray>(E8P6hYTgq4Z);

                t9syU2b2fdQTY6o3Ep5a(this, d, new object[] { obj });
            }
            else
            {
                // The dialog is shown with this form as owner. Only an OK result overwrites the
                // site id and login name.
                frmSiteListChoose frm = new frmSiteListChoose(obj);
                if (Yf7EskbguKSpp3wTtQAN(frm, this) == DialogResult.OK)
                {
                    DsZ6hCDfF4E = (string)GIo2U9b29ZqkVcTW5BkN(frm);
                    P7d6h2H5cna = (string)uw7moqb20DWmCEAnmOkW(frm);
                }
            }
        }

        /// <summary>
        /// The body is empty, so any event wired to it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IgnoreMouseEvent(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Stores the inputs, builds per-site paths, then either signals an existing matching
        /// window and returns, or hands the login data to YDONp1bohIIAFJDm8iFs. GAd6hAvOXde
        /// receives the nickname as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoToLogin(string logintoken, string loginName, string webSiteId,string nickName)
        {

            DsZ6hCDfF4E = webSiteId;
            pNb6hVqIhbY = nickName;
            Lhi6hbgqG9g = logintoken;
            P7d6h2H5cna = loginName;
            GAd6hAvOXde = pNb6hVqIhbY;
            int WebSiteId = 0;
            // If the text from WgrnjvbYeTiGB8Y9KVOk does not parse, TryParse leaves WebSiteId at
            // 0, and requestNo is still built with "0".
            int.TryParse((string)WgrnjvbYeTiGB8Y9KVOk(webSiteId, 0, 3), out WebSiteId);
            // Draws a six-digit random number and combines it with WebSiteId to make the request
            // number sent in temp[6].
            int randomNo = aKgLSQbK1GQmBNnXK93y(new Random(), 100000, 999999);
            string requestNo = randomNo.ToString();
            requestNo = (string)PkU3FHbY1yxU8Zl54iJQ(requestNo, WebSiteId.ToString());
            ((PublicData)JKRgoJbKjEUgY7oCP090()).serverurl1 = (string)G87KvobKv2SgNwkdLQMm(webSiteId);
            // The base path is derived from the user's personal folder plus fixed segments. It is
            // created when the existence check on it fails.
            string path = (string)kl15FybYGDypJIXDn5H2(pEb086bYC6IcMCuGt3rE(Environment.SpecialFolder.Personal), sjnI9ObEvgrKvZ130Sjl(74808), NTGT11bYrQfP7rBw3nZM(), sjnI9ObEvgrKvZ130Sjl(74814));

            if (!pjF8vibYMM7CG7PZa2cV(path))
            {
                Ihemw4bYDWSlASUqwFpB(path);
            }

            // uEm6hGGVksG first names a subfolder under path and is created like path. It is then
            // reassigned to a file name built from eight parts.
            uEm6hGGVksG = (string)FU4Ka7bK8kqB5y8WNB12(path, qD86U7bYRXtcRGIE98US(stVySpbYh3GNEBJMu6s0()), sjnI9ObEvgrKvZ130Sjl(74808));

            if (!pjF8vibYMM7CG7PZa2cV(uEm6hGGVksG))
            {
                Ihemw4bYDWSlASUqwFpB(uEm6hGGVksG);
            }

            uEm6hGGVksG = (string)f59NrsbKVH0jSCvvKHlp(new string[]
            {
                uEm6hGGVksG,
                (string)sjnI9ObEvgrKvZ130Sjl(97404),
                (string)MefaF5bK24i3FvSsEhxW(agE6nVtH2R4),
                (string)sjnI9ObEvgrKvZ130Sjl(62680),
                (string)XkIMnvbKcDSRlCmMt8a1(nMY6nQQ5uSI),
                (string)sjnI9ObEvgrKvZ130Sjl(62680),
                (string)QTQ60UbKpb30OpLLZdh7(FqjIlubK9rlkkkXnkeGE(stVySpbYh3GNEBJMu6s0())),
                (string)sjnI9ObEvgrKvZ130Sjl(97418)
            });
            // oldFile uses the same eight parts under path itself, so it is the same file name one
            // level higher.
            string oldFile = (string)f59NrsbKVH0jSCvvKHlp(new string[]
            {
                path,
                (string)sjnI9ObEvgrKvZ130Sjl(97404),
                (string)MefaF5bK24i3FvSsEhxW(agE6nVtH2R4),
                (string)sjnI9ObEvgrKvZ130Sjl(62680),
                (string)XkIMnvbKcDSRlCmMt8a1(nMY6nQQ5uSI),
                (string)sjnI9ObEvgrKvZ130Sjl(62680),
                (string)QTQ60UbKpb30OpLLZdh7(FqjIlubK9rlkkkXnkeGE(stVySpbYh3GNEBJMu6s0())),
                (string)sjnI9ObEvgrKvZ130Sjl(97418)
            });

            // An existing oldFile is handed on together with uEm6hGGVksG and a true flag, then
            // passed to d5cupMbY5KMSjuGHNrtw. Any exception is swallowed, so this step never stops
            // the login.
            if (rXbYkdbYImTyA0269Lbc(oldFile))
            {
                try
                {
                    pBtUXCbKygQcyc5fXvwS(oldFile, uEm6hGGVksG, true);
                    d5cupMbY5KMSjuGHNrtw(oldFile);
                }
                catch
                {
                }
            }

            // ticks stays 0 when the file is absent. Otherwise it holds the ticks of a DateTime
            // read for that file, and it travels on as temp[3].
            long ticks = 0L;
            if (rXbYkdbYImTyA0269Lbc(uEm6hGGVksG))
            {
                DateTime dt = XkYUk9bKABo6oeGX3QoT(uEm6hGGVksG);
                ticks = dt.Ticks;
            }

            LSTciobKeqWd1HUV7x0M(stVySpbYh3GNEBJMu6s0(), webSiteId);
            dC8MxibKXwhnC4GFy599(qD86U7bYRXtcRGIE98US(stVySpbYh3GNEBJMu6s0()));
            h40Ys5bKqV5r6AqyTf87();

            string[] temp = new string[9];
            string initURL = (string)zeThIGbKPhiNDKVohZ3c();
            // The window title searched for joins initURL, a fixed piece, a value from
            // stVySpbYh3GNEBJMu6s0(), another piece and loginName. FindWindow returns 0 when no
            // such window exists.
            int i = MainForm2.FindWindow(null, (string)f59NrsbKVH0jSCvvKHlp(new string[]
               {
                    initURL,
                    (string)sjnI9ObEvgrKvZ130Sjl(176824),
                    (string)qD86U7bYRXtcRGIE98US(stVySpbYh3GNEBJMu6s0()),
                    (string)sjnI9ObEvgrKvZ130Sjl(0),
                    loginName
               }));
            if (i != 0)
            {
                Process current = (Process)iRIeI9bKFC1ruPrI3nOL();
                Process[] processes = (Process[])Kt534VbKaZumLMWKmsa8(Wg7MiCbKBE34kpL4eZ66(current));
                // Runs when the process lookup does not return exactly one process. 74 is
                // WM_COPYDATA. cbData is the encoded byte length plus one, and dwData carries 100.
                // Afterwards the owner's tray icon is hidden and the method returns before temp is
                // filled.
                if (processes.Length != 1)
                {
                    string xmlStr = (string)sjnI9ObEvgrKvZ130Sjl(194152);
                    byte[] rel = (byte[])Nlv6wFbKtoAG338CNyTq(JqXCFgbKHRvVJlhNaDaE(), xmlStr);
                    int len = rel.Length;
                    COPYDATASTRUCT myCla = new COPYDATASTRUCT();
                    myCla.dwData = IdAOjqbKQEwlraGSFGgw(100);
                    myCla.lpData = xmlStr;
                    myCla.cbData = len + 1;
                    MainForm2.SendMessage(i, 74, 0, ref myCla);

                    MainForm2 mf = this.Owner as MainForm2;
                    if (mf.notifyIcon1 != null)
                    {
                        mf.notifyIcon1.Visible = false;
                    }
                    QBjkggbK5iqgPqBx3B3E();
                    return;
                }
            }

            // The receiver reads the slots by position: login name, token, site id, ticks, two
            // looked-up values, request number, UI56hIJlCXy, and a fixed "1".
            temp[0] = loginName;
            temp[1] = logintoken;
            temp[2] = webSiteId;
            temp[3] = ticks.ToString();
            temp[4] = (string)rSQj0pbKmUBYNlVGa8M0();
            temp[5] = (string)DZvLndbKWnbnLUncTX3M();
            temp[6] = requestNo;
            temp[7] = UI56hIJlCXy;
            temp[8] = "1";
            YDONp1bohIIAFJDm8iFs(wnM6hOXmkeU, temp);
        }

        /// <summary>
        /// Hides NrY6nXFo2ys, then moves and refonts the text in Ph46nPIDYKG so it fits the space
        /// left behind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideQRCode(object sender, System.EventArgs e)
        {



            WImiMLb2e9ZNDur0xC9f(NrY6nXFo2ys);//隐藏二维码

            // 设置文本显示位置 
            Fx567eb2LfC1XqNdbFW0(Ph46nPIDYKG, yYySIhb2S0IgcZHtABDE());

            // 设置字体和字体大小 
            AH5vqZbosU1XcWuULyv0(Ph46nPIDYKG, EIShVab23FwxIJUBrSoJ());
        }
        /// <summary>
        /// Paired with ResetLoginButtonImage, which puts the other image back on the same control
        /// dcO6nmC6tlO.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetLoginButtonImage(object sender, System.EventArgs e)
        {
            //调用函数更换背景图像
            hsVV17bgzSham7a4IeuZ(dcO6nmC6tlO, MrjIwEb2XqFjXTKorqkx());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetLoginButtonImage(object sender, System.EventArgs e)
        {
            //调用函数更换背景图像
            hsVV17bgzSham7a4IeuZ(dcO6nmC6tlO, LPbmdNb2dycNb6eVWY4S());
        }

        /// <summary>
        /// Shows the text from J3wIQub28OASllmsn0TI on AFV6nIcrXAf through z546n4gexn0.
        /// HideInputToolTip removes it from the same control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowInputToolTip(object sender, System.EventArgs e)
        {
            mr4EjsbgaXZAP1nVEPtG(z546n4gexn0, AFV6nIcrXAf, J3wIQub28OASllmsn0TI());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideInputToolTip(object sender, System.EventArgs e)
        {
            QfHCIybgtqUvt7mcksbt(z546n4gexn0, AFV6nIcrXAf);
        }
    }
}
