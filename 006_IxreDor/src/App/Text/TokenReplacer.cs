/*
 * Rewrites menu HTML by swapping fixed menu labels for list items. ReplaceTokens walks a static
 * table of label-to-markup pairs and replaces every occurrence of each label with its markup
 * wrapped in an <li> element. For the first six labels, that markup is the label followed by a
 * script block defining a function that sends a PlatformEvent request naming a configuration page.
 */
using System;
using System.Collections.Generic;
using IxreDor.Model.Jsons.SetCompanyInfo;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace App.Text
{
    /// <summary>
    /// 菜单文本替换。
    /// </summary>
    class TokenReplacer
    {
        /// <summary>
        /// Keys are matched as plain substrings, and each of the first six values begins with its
        /// own key. Feeding an already rewritten string back in therefore wraps those labels a
        /// second time.
        /// </summary>
        static Dictionary<string, string> dic_FunReplace = new Dictionary<string, string> { 
            { "电子衡重设置", "电子衡重设置<script type=\"text/javascript\">function _cz_setElecScaleWeight() {var obj = new PlatformEvent();obj.request('配置项管理/称重配置/电子衡重设置','查询Setparameter',{});}</script>" },
            { "摄像头设置","摄像头设置<script type=\"text/javascript\">function _cz_setElecScaleWeight() {var obj = new PlatformEvent();obj.request('配置项管理/称重配置/摄像头设置','查询Setparameter',{});}</script>" },
            { "智能衡重显示屏设置", "智能衡重显示屏设置<script type=\"text/javascript\">function _cz_intelligenceOperatorShow() {var obj = new PlatformEvent();obj.request('基础数据管理/重量显示/智能衡重显示屏设置','查询Setparameter',{});}</script>" },
            { "称重流程配置", "称重流程配置<script type=\"text/javascript\">function _cz_weighProcess() {var obj = new PlatformEvent();obj.request('配置项管理/称重流程配置','查询Setparameter',{});}</script>" },
            { "门户显示管理", "门户显示管理<script type=\"text/javascript\">function _cz_MHXSGL() {var obj = new PlatformEvent();obj.request('配置项管理/电子屏设置/称重配置','查询Setparameter',{});}</script>" },
            { "预备进厂", "预备进厂<script type=\"text/javascript\">function _cz_BefEnterPlant() {var obj = new PlatformEvent();obj.request('配置项管理/称重配置/预备进厂','查询Setparameter',{});}</script>" }, 
            { "MenuKey07", "MenuValue07" },
            { "MenuKey08", "MenuValue08" },
            { "MenuKey09", "MenuValue09" },
            { "MenuKey10", "MenuValue10" },
            { "MenuKey11", "MenuValue11" },
            { "MenuKey12", "MenuValue12" },
            { "MenuKey13", "MenuValue13" },
            { "MenuKey14", "MenuValue14" },
            { "MenuKey15", "MenuValue15" },
            { "MenuKey16", "MenuValue16" },
            { "MenuKey17", "MenuValue17" },
            { "MenuKey18", "MenuValue18" },
       };



        /// <summary>
        /// 替换给的字符串。
        /// </summary>
        /// <param name="oldMenuInfo"></param> 
        /// <returns></returns>
        public static string ReplaceTokens(string oldMenuInfo)
        {
            if (string.IsNullOrEmpty(oldMenuInfo))
            {
                // Null and empty input both yield an empty string, never null.
                return "";
            }
            else
            {
                // Each pass works on the previous pass's result, so a later key found inside
                // earlier inserted markup would be replaced there too. None of the current keys
                // occurs in another entry's value.
                foreach (var item in dic_FunReplace)
                {

                    string newMenuInfo = string.Format("<li  >{0}</li>", item.Value);

                    // Replace is ordinal, case-sensitive and hits every occurrence. For example,
                    // "<a>预备进厂</a>" becomes "<a><li  >预备进厂<script ...>...</script></li></a>".
                    oldMenuInfo = oldMenuInfo.Replace(item.Key, newMenuInfo);
                }

                return oldMenuInfo;
            }
        }
    }
}
