/*
 * Turns comment text that uses the platform's bracketed face tags, such as "[微笑R]", into HTML with
 * an image for each recognised tag. A static dictionary maps each image URL (the key) to its tag
 * text (the value). ReplaceFaceToHtml first HTML-encodes the whole input and then walks the
 * dictionary, swapping every occurrence of a tag for an img element pointing at its URL. The
 * dictionary is public, mutable shared state read on every call, so anything that edits it changes
 * the output of all later conversions.
 */
using VellaRex.Codes.Common;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;

namespace EllaTec.Codes.Common
{
    /// <summary>
    /// 小红书工具类
    /// </summary>
    public static class XiaoHSHelper
    {
        /// <summary>
        /// 小红书表情末班及对应表情包路径
        /// </summary>
        public static Dictionary<string, string> m_Faces = new Dictionary<string, string>()
        {
            { "https://faces.example/biaoqing/weixiao-1.png", "[微笑R]" },
            { "https://faces.example/biaoqing/haixiu-1.png", "[害羞R]" },
            { "https://faces.example/biaoqing/shiwang-1.png", "[失望R]" },
            { "https://faces.example/biaoqing/hanyan-1.png", "[汗颜R]" },
            { "https://faces.example/biaoqing/wa-1.png", "[哇R]" },
            { "https://faces.example/biaoqing/henaicha-1.png", "[喝奶茶R]" },
            { "https://faces.example/biaoqing/zipai-1.png", "[自拍R]" },
            { "https://faces.example/biaoqing/touxiao-1.png", "[偷笑R]" },
            { "https://faces.example/biaoqing/feiwen-1.png", "[飞吻R]" },
            { "https://faces.example/biaoqing/shihua-1.png", "[石化R]" },
            { "https://faces.example/biaoqing/xiaoku-1.png", "[笑哭R]" },
            { "https://faces.example/biaoqing/zan-1.png", "[赞R]" },
            { "https://faces.example/biaoqing/anzhongguancha-1.png", "[暗中观察R]" },
            { "https://faces.example/biaoqing/maibao-1.png", "[买爆R]" },
            { "https://faces.example/biaoqing/daxiao-1.png", "[大笑R]" },
            { "https://faces.example/biaoqing/sese-1.png", "[色色R]" },
            { "https://faces.example/biaoqing/shengqi-1.png", "[生气R]" },
            { "https://faces.example/biaoqing/kure-1.png", "[哭惹R]" },
            { "https://faces.example/biaoqing/mengmengda-1.png", "[萌萌哒R]" },
            { "https://faces.example/biaoqing/xieyan-1.png", "[斜眼R]" },
            { "https://faces.example/biaoqing/kelian-1.png", "[可怜R]" },
            { "https://faces.example/biaoqing/bishi-1.png", "[鄙视R]" },
            { "https://faces.example/biaoqing/zhoumei-1.png", "[皱眉R]" },
            { "https://faces.example/biaoqing/zhuakuang-1.png", "[抓狂R]" },
            { "https://faces.example/biaoqing/wulian-1.png", "[捂脸R]" },
            { "https://faces.example/biaoqing/paidui-1.png", "[派对R]" },
            { "https://faces.example/biaoqing/baji-1.png", "[吧唧R]" },
            { "https://faces.example/biaoqing/jingkong-1.png", "[惊恐R]" },
            { "https://faces.example/biaoqing/koubi-1.png", "[抠鼻R]" },
            { "https://faces.example/biaoqing/zaijian-1.png", "[再见R]" },
            { "https://faces.example/biaoqing/tanqi-1.png", "[叹气R]" },
            { "https://faces.example/biaoqing/shuijiao-1.png", "[睡觉R]" },
            { "https://faces.example/biaoqing/deyi-1.png", "[得意R]" },
            { "https://faces.example/biaoqing/chigua-1.png", "[吃瓜R]" },
            { "https://faces.example/biaoqing/fuqiang-1.png", "[扶墙R]" },
            { "https://faces.example/biaoqing/heishuwenhao-1.png", "[黑薯问号R]" },
            { "https://faces.example/biaoqing/huangjinshu.png", "[黄金薯R]" },
            { "https://faces.example/biaoqing/tushetou-1.png", "[吐舌头H]" },
            { "https://faces.example/biaoqing/chelian-1.png", "[扯脸H]" },
            { "https://faces.example/biaoqing/doge-1.png", "[doge]" },
            { "https://faces.example/biaoqing/huwai-tianmu-1.png", "[天幕R]" },
            { "https://faces.example/biaoqing/huwai-kashilu-1.png", "[卡式炉R]" },
            { "https://faces.example/biaoqing/huwai-zhedieyi-1.png", "[折叠椅R]" },
            { "https://faces.example/biaoqing/huwai-yingdiche-1.png", "[营地车R]" },
            { "https://faces.example/biaoqing/huwai-luyingdeng-1.png", "[露营灯R]" },
            { "https://faces.example/biaoqing/Rectangle-1.png", "[露营R]" },
            { "https://faces.example/biaoqing/huwai-yufumao-1.png", "[渔夫帽R]" },
            { "https://faces.example/biaoqing/huwai-dengshanxie-1.png", "[登山鞋R]" },
            { "https://faces.example/biaoqing/huwai-beibao-1.png", "[背包R]" },
            { "https://faces.example/biaoqing/huwai-majia-1.png", "[马甲R]" },
            { "https://faces.example/biaoqing/huwai-qixingfu-1.png", "[骑行服R]" },
            { "https://faces.example/biaoqing/huwai-shoutao-1.png", "[手套R]" },
            { "https://faces.example/biaoqing/huwai-toukui-1.png", "[头盔R]" },
            { "https://faces.example/biaoqing/huwai-fengjing-1.png", "[风镜R]" },
            { "https://faces.example/biaoqing/huwai-gongluche-1.png", "[公路车R]" },
            { "https://faces.example/biaoqing/huwai-zhedieche-1.png", "[折叠车R]" },
            { "https://faces.example/biaoqing/huwai-feipan-1.png", "[飞盘R]" },
            { "https://faces.example/biaoqing/huwai-chonglangban-1.png", "[冲浪板R]" },
            { "https://faces.example/biaoqing/huwai-shuangqiaohuaban-1.png", "[双翘滑板R]" },
            { "https://faces.example/biaoqing/huwai-luchongban-1.png", "[陆冲板R]" },
            { "https://faces.example/biaoqing/huwai-changban-1.png", "[长板R]" },
            { "https://faces.example/biaoqing/zhongcao-1.png", "[种草R]" },
            { "https://faces.example/biaoqing/bacao-1.png", "[拔草R]" },
            { "https://faces.example/biaoqing/dianzan-1.png", "[点赞R]" },
            { "https://faces.example/biaoqing/xiangyou-1.png", "[向右R]" },
            { "https://faces.example/biaoqing/heshi-1.png", "[合十R]" },
            { "https://faces.example/biaoqing/OK-1.png", "[okR]" },
            { "https://faces.example/biaoqing/jiayou-1.png", "[加油R]" },
            { "https://faces.example/biaoqing/woshou-1.png", "[握手R]" },
            { "https://faces.example/biaoqing/guzhuang.png", "[鼓掌R]" },
            { "https://faces.example/biaoqing/ruo-1.png", "[弱R]" },
            { "https://faces.example/biaoqing/yeah-1.png", "[耶R]" },
            { "https://faces.example/biaoqing/baoquan-1.png", "[抱拳R]" },
            { "https://faces.example/biaoqing/gouying-1.png", "[勾引R]" },
            { "https://faces.example/biaoqing/quntou.png", "[拳头R]" },
            { "https://faces.example/biaoqing/yongbao.png", "[拥抱R]" },
            { "https://faces.example/biaoqing/jushou.png", "[举手R]" },
            { "https://faces.example/biaoqing/zhutou.png", "[猪头R]" },
            { "https://faces.example/biaoqing/laohu.png", "[老虎R]" },
            { "https://faces.example/biaoqing/jimei.png", "[集美R]" },
            { "https://faces.example/biaoqing/xiannv.png", "[仙女R]" },
            { "https://faces.example/biaoqing/hongshu.png", "[红书R]" },
            { "https://faces.example/biaoqing/kaixiang.png", "[开箱R]" },
            { "https://faces.example/biaoqing/shangdian.png", "[探店R]" },
            { "https://faces.example/biaoqing/ootd.png", "[ootdR]" },
            { "https://faces.example/biaoqing/tongkuan.png", "[同款R]" },
            { "https://faces.example/biaoqing/daka.png", "[打卡R]" },
            { "https://faces.example/biaoqing/feiji.png", "[飞机R]" },
            { "https://faces.example/biaoqing/palide.png", "[拍立得R]" },
            { "https://faces.example/biaoqing/shuquan.png", "[薯券R]" },
            { "https://faces.example/biaoqing/youhuiquan.png", "[优惠券R]" },
            { "https://faces.example/biaoqing/gouwuche.png", "[购物车R]" },
            { "https://faces.example/biaoqing/kiss.png", "[kissR]" },
            { "https://faces.example/biaoqing/liwu.png", "[礼物R]" },
            { "https://faces.example/biaoqing/shengridangao.png", "[生日蛋糕R]" },
            { "https://faces.example/biaoqing/sixin.png", "[私信R]" },
            { "https://faces.example/biaoqing/qingwenming.png", "[请文明R]" },
            { "https://faces.example/biaoqing/qingyouhao.png", "[请友好R]" },
            { "https://faces.example/biaoqing/fenweigan.png", "[氛围感R]" },
            { "https://faces.example/biaoqing/qingdan.png", "[清单R]" },
            { "https://faces.example/biaoqing/dianying.png", "[电影R]" },
            { "https://faces.example/biaoqing/xueshengdang.png", "[学生党R]" },
            { "https://faces.example/biaoqing/caihong.png", "[彩虹R]" },
            { "https://faces.example/biaoqing/baozha.png", "[爆炸R]" },
            { "https://faces.example/biaoqing/zhadan.png", "[炸弹R]" },
            { "https://faces.example/biaoqing/huo.png", "[火R]" },
            { "https://faces.example/biaoqing/Rectangle.png", "[啤酒R]" },
            { "https://faces.example/biaoqing/pijiu.png", "[咖啡R]" },
            { "https://faces.example/biaoqing/qiandai.png", "[钱袋R]" },
            { "https://faces.example/biaoqing/liuhan.png", "[流汗R]" },
            { "https://faces.example/biaoqing/fa.png", "[发R]" },
            { "https://faces.example/biaoqing/hongbao.png", "[红包R]" },
            { "https://faces.example/biaoqing/fu.png", "[福R]" },
            { "https://faces.example/biaoqing/bianpao.png", "[鞭炮R]" },
            { "https://faces.example/biaoqing/qingzhu.png", "[庆祝R]" },
            { "https://faces.example/biaoqing/yanhua.png", "[烟花R]" },
            { "https://faces.example/biaoqing/qiqiu.png", "[气球R]" },
            { "https://faces.example/biaoqing/kan.png", "[看R]" },
            { "https://faces.example/biaoqing/xinyue.png", "[新月R]" },
            { "https://faces.example/biaoqing/manyue.png", "[满月R]" },
            { "https://faces.example/biaoqing/dabian.png", "[大便R]" },
            { "https://faces.example/biaoqing/taiyang.png", "[太阳R]" },
            { "https://faces.example/biaoqing/wanan.png", "[晚安R]" },
            { "https://faces.example/biaoqing/xing.png", "[星R]" },
            { "https://faces.example/biaoqing/meigui.png", "[玫瑰R]" },
            { "https://faces.example/biaoqing/kuwei.png", "[凋谢R]" },
            { "https://faces.example/biaoqing/yujinxiang.png", "[郁金香R]" },
            { "https://faces.example/biaoqing/yinhua.png", "[樱花R]" },
            { "https://faces.example/biaoqing/haitun.png", "[海豚R]" },
            { "https://faces.example/biaoqing/fangdajing.png", "[放大镜R]" },
            { "https://faces.example/biaoqing/dao.png", "[刀R]" },
            { "https://faces.example/biaoqing/lajiao.png", "[辣椒R]" },
            { "https://faces.example/biaoqing/haunggua.png", "[黄瓜R]" },
            { "https://faces.example/biaoqing/putao.png", "[葡萄R]" },
            { "https://faces.example/biaoqing/caomei.png", "[草莓R]" },
            { "https://faces.example/biaoqing/taozi.png", "[桃子R]" },
            { "https://faces.example/biaoqing/hongshu-1.png", "[红薯R]" },
            { "https://faces.example/biaoqing/lizi.png", "[栗子R]" },
            { "https://faces.example/biaoqing/hongsexingxing.png", "[红色心形R]" },
            { "https://faces.example/biaoqing/huangsexingxing.png", "[黄色心形R]" },
            { "https://faces.example/biaoqing/lvsexingxing.png", "[绿色心形R]" },
            { "https://faces.example/biaoqing/lansexingxing.png", "[蓝色心形R]" },
            { "https://faces.example/biaoqing/zisexingxing.png", "[紫色心形R]" },
            { "https://faces.example/biaoqing/aixing.png", "[爱心R]" },
            { "https://faces.example/biaoqing/liangkexin.png", "[两颗心R]" },
            { "https://faces.example/biaoqing/qianfuse.png", "[浅肤色R]" },
            { "https://faces.example/biaoqing/zhongxingfuse.png", "[中浅肤色R]" },
            { "https://faces.example/biaoqing/zhongdengfuse.png", "[中等肤色R]" },
            { "https://faces.example/biaoqing/zhongshenfuse.png", "[中深肤色R]" },
            { "https://faces.example/biaoqing/you.png", "[有R]" },
            { "https://faces.example/biaoqing/ke.png", "[可R]" },
            { "https://faces.example/biaoqing/dun.png", "[蹲R]" },
            { "https://faces.example/biaoqing/ling.png", "[零R]" },
            { "https://faces.example/biaoqing/yi.png", "[一R]" },
            { "https://faces.example/biaoqing/er.png", "[二R]" },
            { "https://faces.example/biaoqing/san.png", "[三R]" },
            { "https://faces.example/biaoqing/si.png", "[四R]" },
            { "https://faces.example/biaoqing/wu.png", "[五R]" },
            { "https://faces.example/biaoqing/liu.png", "[六R]" },
            { "https://faces.example/biaoqing/qi.png", "[七R]" },
            { "https://faces.example/biaoqing/ba.png", "[八R]" },
            { "https://faces.example/biaoqing/jiu.png", "[九R]" },
            { "https://faces.example/biaoqing/jiayi.png", "[加一R]" },
            { "https://faces.example/biaoqing/man.png", "[满R]" },
            { "https://faces.example/biaoqing/jin.png", "[禁R]" }
        };

        /// <summary>
        /// 根据图片路径获取对应的表情标签
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceFaceToHtml(string txt)
        {
            // Everything, including the encoding and the replacement loop, runs inside the try so
            // that a failure is logged and the method still hands back a string instead of
            // throwing to the caller.
            try
            {
                // Null and empty input both come back as an empty string, never as null, so
                // callers can concatenate or render the result without a null check.
                if (string.IsNullOrEmpty(txt)) return "";
                txt = WebUtility.HtmlEncode(txt);
                // 循环表情包映射表情字符
                foreach (var item in m_Faces)
                {
                    // 如果评论中存在相应表情包则替换为对应表情标签
                    if (txt.Contains(item.Value))
                        txt = txt.Replace(item.Value, "<img src='" + item.Key + "' class=\"\" />");
                }

                // On success the result is the encoded text with every known tag turned into an
                // img element. Unknown bracketed text is left as it was after encoding.
                return txt;
            }
            catch (Exception ex)
            {
                // The exception and a label naming this method go to the shared error log before
                // anything is returned.
                ErrorLog.AddErrorLog(ex, "XiaoHSHelper.ReplaceFaceToHtml");
                // After a failure, txt holds whatever it had reached when the exception was
                // thrown. That can be the raw input, the encoded text, or encoded text with only
                // some tags replaced, so callers get a best-effort string rather than an error.
                return txt;
            }
        }
    }
}
