/*
 * Decides whether a parameter is a broadcast command and whether the matching broadcast switch
 * allows it. The parameter is normalized, converted and trimmed, then looked up in a table of
 * exact command strings that is built on first use. If that lookup misses, it is tested against a
 * chain of resource-string patterns. Flags set during matching (robot, skip-check, not-add) choose
 * which setting gives the final answer for the requested check kind, and exceptions are only
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.Utility;
using Newtonsoft.Json;
using LiveReception.Struct;

namespace SolteTro.LR
{
	public partial class DealBroadcastCommand
	{
        //检测是否是广播指令
        private static bool CheckBroadcastCommand(object param, UseCheckParamKindEnum UseCheckParamKind)
        {
            // Result flag; it stays false unless a match sets it, and it is what an early exit or
            // an exception returns.
            bool Rt_bln_Flag = false;
            // Set only for the plain "<BetClose;" entry, and it sends the final decision to the
            // robot settings instead of the SWT settings.
            bool Rt_bln_Robotcommand = false;
            // Set only by the 224330 branch, and it can turn the result false only for the send
            // check.
            bool Rt_bln_notadd = false;
            // A match that sets this keeps its true result without reading any switch setting.
            bool Rt_bln_skipcheck = false;
            try
            {
                // Each conversion runs only while param is not null-like, so no later step
                // receives a null value.
                if (!IsNullParam(param))
                {
                    param = NormalizeParam(param);
                }
                if (!IsNullParam(param))
                {
                    param = ConvertParam(param, 2);
                }
                // A param that is empty after conversion is not a command, so the method returns
                // false.
                if (IsNullParam(param))
                {
                    return Rt_bln_Flag;
                }
                param = TrimParam(param);
                // A non-string value here throws InvalidCastException, and the catch turns that
                // into a false result.
                string strparam = (string)param;

                bool found = false;
                int val = 0;
                if (strparam != null)
                {
                    // The table is built once and kept in ActionCodeMap.sd, so later calls reuse
                    // it. Keys must match exactly, brackets and semicolon included, and the
                    // capacity of 29 equals the number of entries.
                    if (ActionCodeMap.sd == null)
                    {
                        System.Collections.Generic.Dictionary<string, int> dict = new System.Collections.Generic.Dictionary<string, int>(29);
                        dict.Add("<BetClose;", 0) ;
                        dict.Add("<BetCloseALL;", 1) ;
                        dict.Add("<BetCloseDH;", 2) ;
                        dict.Add("<BetCloseDQ;", 3) ;
                        dict.Add("<BetCloseGQT;", 4) ;
                        dict.Add("<BetCloseGZT;", 5) ;
                        dict.Add("<BetCloseLHDH;", 6) ;
                        dict.Add("<BetCloseLHDQ;", 7) ;
                        dict.Add("<BetCloseLHHZ;", 8) ;
                        dict.Add("<BetCloseLHZ;", 9) ;
                        dict.Add("<BetCloseNN;", 10) ;
                        dict.Add("<BetCloseSDH;", 11) ;
                        dict.Add("<BetCloseSDQ;", 12) ;
                        dict.Add("<BetCloseType1;", 13) ;
                        dict.Add("<BetCloseType2;", 14) ;
                        dict.Add("<BetCloseType3;", 15) ;
                        dict.Add("<BetCloseType4;", 16) ;
                        dict.Add("<BetCloseType5;", 17) ;
                        dict.Add("<BetCloseType6;", 18) ;
                        dict.Add("<BetCloseType7;", 19) ;
                        dict.Add("<BetCloseType8;", 20) ;
                        dict.Add("<BetCloseType9;", 21) ;
                        dict.Add("<BetCloseType10;", 22) ;
                        dict.Add("<BetCloseType20;", 23) ;
                        dict.Add("<BetCloseType21;", 24) ;
                        dict.Add("<BetCloseType22;", 25) ;
                        dict.Add("<BetCloseType23;", 26) ;
                        dict.Add("<BetCloseType24;", 27) ;
                        dict.Add("<BetCloseType48;", 28) ;
                        ActionCodeMap.sd = dict;
                    }
                    // For example, "<BetCloseType23;" gives found = true and val = 26.
                    found = ActionCodeMap.sd.TryGetValue(strparam, out val);
                }

                if (found)
                {
                    // Code 0 is the robot command. Codes 26 to 28 (Type23, Type24, Type48) count
                    // only in special mode and then skip the switch settings. Every other code
                    // counts and is checked against the SWT settings.
                    switch (val)
                    {
                        case 0:
                            Rt_bln_Flag = true;
                            Rt_bln_Robotcommand = true;
                            break;
                        case 26:
                        case 27:
                        case 28:
                            if (IsSpecialModeEnabled())
                            {
                                Rt_bln_Flag = true;
                                Rt_bln_skipcheck = true;
                            }
                            break;
                        default:
                            Rt_bln_Flag = true;
                            break;
                    }
                }
                else if (MatchesParam(param, GetString(224070)))
                {
                    // Reached only when the exact table misses. Branches are tried in order and
                    // only the first match runs, so a param that fits several patterns is decided
                    // by the earliest one. Here, an extra 224102 match also skips the switch
                    // settings.
                    if (MatchesParam(param, GetString(224102)))
                    {
                        Rt_bln_Flag = true;
                        Rt_bln_skipcheck = true;
                    }
                    else
                    {
                        Rt_bln_Flag = MatchesParam(param, GetString(224070));
                    }
                }
                else if (MatchesParam(param, GetString(224144))
                         || MatchesParam(param, GetString(224174))
                         || MatchesParam(param, GetString(224206)))
                {
                    // Any one of these three patterns is enough.
                    Rt_bln_Flag = true;
                }
                else if (MatchesParam(param, GetString(129574)) && ParamHasPart(param, GetString(224244)))
                {
                    // The 129574 branches each need the whole-param match plus a part found by
                    // ParamHasPart. They differ only in which part they look for.
                    Rt_bln_Flag = true;
                }
                else if (MatchesParam(param, GetString(129574)) && ParamHasPart(param, GetString(224266)))
                {
                    Rt_bln_Flag = true;
                }
                else if (MatchesParam(param, GetString(129574)) && ParamHasPart(param, GetString(224284)))
                {
                    Rt_bln_Flag = true;
                }
                else if (MatchesParam(param, GetString(129574)) && ParamHasPart(param, GetString(224304)))
                {
                    Rt_bln_Flag = true;
                }
                else if (MatchesParam(param, GetString(129574)) && ParamHasPart(param, GetString(224330)))
                {
                    Rt_bln_Flag = true;
                    // For example, with the send kind the result becomes Send_SwtSetting && false,
                    // which is false. The check and receive kinds ignore this flag.
                    Rt_bln_notadd = true;
                }
                else if (MatchesParam(param, GetString(224358)))
                {
                    Rt_bln_Flag = true;
                }
                else if (MatchesParam(param, GetString(224390)))
                {
                    if (MatchesParam(param, GetString(224418)))
                    {
                        Rt_bln_Flag = true;
                    }
                    else
                    {
                        Rt_bln_Flag = MatchesParam(param, GetString(224390));
                    }
                }
                else if (MatchesParam(param, GetString(224456))
                         || MatchesParam(param, GetString(224484))
                         || MatchesParam(param, GetString(224510)))
                {
                    Rt_bln_Flag = true;
                }
                else
                {
                    // Last fallback: the result is simply whether the param matches 224538.
                    Rt_bln_Flag = MatchesParam(param, GetString(224538));
                }

                // Matching only qualifies the param; the configured switches then decide whether
                // it is enabled.
                if (Rt_bln_Flag)
                {
                    if (Rt_bln_Robotcommand)
                    {
                        // The robot path is tested before skip-check. The default case covers the
                        // send kind and any other value.
                        switch (UseCheckParamKind)
                        {
                            case UseCheckParamKindEnum.GetParamDataCheck:
                                Rt_bln_Flag = IsOpenBroadcastCommandFunc_Check_RobotSetting;
                                break;
                            case UseCheckParamKindEnum.ReceiveBroadcastCommandCheck:
                                Rt_bln_Flag = IsOpenBroadcastCommandFunc_Receive_RobotSetting;
                                break;
                            default:
                                Rt_bln_Flag = IsOpenBroadcastCommandFunc_Send_RobotSetting;
                                break;
                        }
                    }
                    else if (!Rt_bln_skipcheck)
                    {
                        // The SWT settings apply unless a skip-check match happened, in which case
                        // the true result stands.
                        switch (UseCheckParamKind)
                        {
                            case UseCheckParamKindEnum.GetParamDataCheck:
                                Rt_bln_Flag = IsOpenBroadcastCommandFunc_Check_SwtSetting;
                                break;
                            case UseCheckParamKindEnum.ReceiveBroadcastCommandCheck:
                                Rt_bln_Flag = IsOpenBroadcastCommandFunc_Receive_SwtSetting;
                                break;
                            default:
                                // The not-add flag affects only this send path.
                                Rt_bln_Flag = IsOpenBroadcastCommandFunc_Send_SwtSetting && !Rt_bln_notadd;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Without exception logging switched on, the exception is dropped silently.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    WriteLog(string.Concat(GetString(224564), GetExceptionText(ex), param, UseCheckParamKind.ToString()));
                }
            }
            // After an exception, this returns whatever the flag held at the throw. For example,
            // it is true if a match succeeded and a later step failed.
            return Rt_bln_Flag;
        }
	}
}
