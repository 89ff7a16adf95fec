using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Linq;
using LRAnalysis.Code;
using Chromium;
using Chromium.Remote.Event;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LRAnalysis.Code.ReportModel;
namespace LRAnalysis
{
    public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void helper(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (bgw_analysis.CancellationPending)
                return;
            if (bgw_analysis.IsBusy)
                bgw_analysis.CancelAsync();
        }
#if LRA_ENGINE // the per-month worker these call stands nowhere (README)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetHourSpanDatePoint(TimeType timeType, DateTime sDate, DateTime eDate, BackgroundWorker bgWorker)
        {
            var begin = DateTime.Now;
            string result = null;
            if (IsBefore(sDate, eDate))
            {
                var monthList = LRAnalysis.Code.PublicClass.GetMonthSpan(sDate, eDate);
                foreach (var month in monthList)
                {
                    if (bgWorker.CancellationPending)
                        return null;
                    var lastTime = GetLastTime(Convert.ToDateTime(month), ReportType.Flux, timeType);
                    DateTime startHour;
                    if (lastTime == null)
                        startHour = Convert.ToDateTime(GetMonthStart(Convert.ToDateTime(month + GetString(5098))));
                    else
                        startHour = Convert.ToDateTime(lastTime.ToString()).AddSeconds(1);
                    var endHour = Convert.ToDateTime(FormatDateTime(GetMonthEnd(startHour)));
                    var current = lastTime == null ? startHour : Convert.ToDateTime(lastTime.ToString());
                    if (!IsBefore(current, endHour))
                        continue;
                    if (timeType == TimeType.Date)
                        LoadFluxDate(month, startHour, endHour, bgWorker);
                    else if (timeType == TimeType.Hour)
                        LoadFluxHour(month, startHour, endHour, bgWorker);
                }
            }
            //计算页面显示速度
            var time = DateTime.Now.Subtract(begin);
            result = time.ToString();
            WriteLog(GetString(5108) + result);
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string getChatHourSpanDatePoint(TimeType timeType, DateTime sDate, DateTime eDate, BackgroundWorker bgWorker)
        {
            var begin = DateTime.Now;
            string result = null;
            if (IsBefore(sDate, eDate))
            {
                var monthList = LRAnalysis.Code.PublicClass.GetMonthSpan(sDate, eDate);
                foreach (var month in monthList)
                {
                    if (bgWorker.CancellationPending)
                        return null;
                    var lastTime = GetLastTime(Convert.ToDateTime(month), ReportType.Chat, timeType);
                    DateTime startHour;
                    if (lastTime == null)
                        startHour = Convert.ToDateTime(GetMonthStart(Convert.ToDateTime(month + GetString(5098))));
                    else
                        startHour = Convert.ToDateTime(lastTime.ToString()).AddSeconds(1);
                    var endHour = Convert.ToDateTime(FormatDateTime(GetMonthEnd(startHour)));
                    var current = lastTime == null ? startHour : Convert.ToDateTime(lastTime.ToString());
                    if (!IsBefore(current, endHour))
                        continue;
                    if (timeType == TimeType.Date)
                        LoadChatDate(month, startHour, endHour, bgWorker);
                    else if (timeType == TimeType.Hour)
                        LoadChatHour(month, startHour, endHour, bgWorker);
                }
            }
            //计算页面显示速度
            var time = DateTime.Now.Subtract(begin);
            result = time.ToString();
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetColligateHourSpanDatePoint(TimeType timeType, DateTime sDate, DateTime eDate, BackgroundWorker bgWorker)
        {
            var begin = DateTime.Now;
            string result = null;
            if (IsBefore(sDate, eDate))
            {
                var monthList = LRAnalysis.Code.PublicClass.GetMonthSpan(sDate, eDate);
                foreach (var month in monthList)
                {
                    if (bgWorker.CancellationPending)
                        return null;
                    var lastTime = GetLastTime(Convert.ToDateTime(month), ReportType.Colligate, timeType);
                    DateTime startHour;
                    if (lastTime == null)
                        startHour = Convert.ToDateTime(GetMonthStart(Convert.ToDateTime(month + GetString(5098))));
                    else
                        startHour = Convert.ToDateTime(lastTime.ToString()).AddSeconds(1);
                    var endHour = Convert.ToDateTime(FormatDateTime(GetMonthEnd(startHour)));
                    var current = lastTime == null ? startHour : Convert.ToDateTime(lastTime.ToString());
                    if (!IsBefore(current, endHour))
                        continue;
                    if (timeType == TimeType.Date)
                        LoadColligateDate(month, startHour, endHour, bgWorker);
                    else if (timeType == TimeType.Hour)
                        LoadColligateHour(month, startHour, endHour, bgWorker);
                }
            }
            //计算页面显示速度
            var time = DateTime.Now.Subtract(begin);
            result = time.ToString();
            return result;

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReturnFluxData(List<FluxHour> fluxHours, ref List<string> dateList, ref string data)
    {
        List<Flux> flux = new List<Flux>();
        if (fluxHours != null && fluxHours.Count > 0)
        {
            var groups = fluxHours.GroupBy(h => h.time);
            foreach (var group in groups)
            {
                Flux info = new Flux()
                { vc = 0, uv = 0, ip = 0, pv = 0, br = 0, stay = 0 };
                foreach (var g in group)
                {
                    info.hour = LRAnalysis.Code.PublicClass.ToHourSpan_Str(g.hourtime);
                    if (dateList != null)
                        dateList.Add(info.hour);
                    info.vc += g.vc;
                    info.uv += g.uv;
                    info.ip += g.ip;
                    info.pv += g.pv;
                    info.br += g.br;
                    info.stay += g.stay;
                }
                flux.Add(info);
            }
            if (dateList != null)
                dateList = dateList.Distinct().ToList();
        }
        data = LRAnalysis.Code.PublicClass.JsonSerializer(flux);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReturnChatHourData(List<ChatHour> chatHours, ref List<string> dateList, ref string data)
    {
        List<Chat> chat = new List<Chat>();
        if (chatHours != null && chatHours.Count > 0)
        {
            var groups = chatHours.GroupBy(h => h.time);
            foreach (var group in groups)
            {
                Chat info = new Chat()
                { vc = 0, cc = 0, gcc = 0, bcc = 0, ecc = 0, vnm = 0, snm = 0,sna = 0 };
                foreach (var g in group)
                {
                    info.hour = LRAnalysis.Code.PublicClass.ToHourSpan_Str(g.hourtime);
                    if (dateList != null)
                        dateList.Add(info.hour);
                    info.vc += g.vc;
                    info.cc += g.cc;
                    info.gcc += g.gcc;
                    info.bcc += g.bcc;
                    info.ecc += g.ecc;
                    info.vnm += g.vnm;
                    info.snm += g.snm;
                    info.sna += g.sna;
                }
                chat.Add(info);
            }
            if (dateList != null)
                dateList = dateList.Distinct().ToList();
        }
        data = LRAnalysis.Code.PublicClass.JsonSerializer(chat);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReturnColligateHourData(List<ColligateHour> colligateHours, ref List<string> dateList, ref string data)
    {
        List<ColligateHour> colligate = new List<ColligateHour>();
        if (colligateHours != null && colligateHours.Count > 0)
        {
            var groups = colligateHours.GroupBy(h => h.time);
            foreach (var group in groups)
            {
                ColligateHour info = new ColligateHour()
                { vc = 0, uv = 0, pv = 0, rc = 0, ic = 0, ec = 0 };
                foreach (var g in group)
                {
                    info.hour = LRAnalysis.Code.PublicClass.ToHourSpan_Str(g.hourtime);
                    if (dateList != null)
                        dateList.Add(info.hour);
                    else
                        dateList = new List<string>();
                    info.vc += g.vc;
                    info.uv += g.uv;
                    info.pv += g.pv;
                    info.rc += g.rc;
                    info.ic += g.ic;
                    info.ec += g.ec;
                    info.sidkind = g.sidkind;
                }
                colligate.Add(info);
            }
            if (dateList != null)
                dateList = dateList.Distinct().ToList();
        }

        data = this.ToJsonObject(TimeType.Hour, colligate);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReturnFluxDate(List<FluxDate> fluxDates, ref List<string> dateList, ref string data)
    {
        data = LRAnalysis.Code.PublicClass.JsonSerializer(fluxDates);
        foreach (var info in fluxDates)
        {
            dateList.Add(LRAnalysis.Code.PublicClass.ToDate_Str(info.daytime));
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ReturnFluxSource(List<FluxSource> fluxSources, ref List<string> sourceList, ref string data)
    {
        data = LRAnalysis.Code.PublicClass.JsonSerializer(fluxSources);
        foreach (var info in fluxSources)
        {
            sourceList.Add(info.source);
        }
    }
#endif
    }
}
