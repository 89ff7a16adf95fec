using System;

namespace EllaTec.Codes.Model.Enum
{
    #region  权限枚举
    /// <summary>
    /// 限权
    /// </summary>
    public enum EnumSitePurview:long
    {
        /// <summary>
        /// 空权限
        /// </summary>
        k0 = 0,
        /// <summary>
        /// 网站设置
        /// </summary>
        k1 = 1,
        /// <summary>
        /// Each kN is 2 to the power N-1 (k1=1, k2=2, k3=4 ... k42=2199023255552), and k0 means no
        /// permission. Rights are therefore combined with | and tested with &amp;. The underlying
        /// type is long because k33 onward (4294967296 and up) exceed 32 bits.
        /// </summary>
        k2 = 2,
        /// <summary>
        /// 客服列表
        /// </summary>
        k3 = 4,
        /// <summary>
        /// 非会话中
        /// </summary>
        k4 = 8,
        /// <summary>
        /// No FlagsAttribute is applied, so ToString of a combination that matches no member yields
        /// the number rather than member names.
        /// </summary>
        k5 = 16,
        k6 = 32,
        k7 = 64,
        k8 = 128,
        k9 = 256,
        /// <summary>
        /// 报表一/访客信息
        /// </summary>
        k10 = 512,
        /// <summary>
        /// 黑名单
        /// </summary>
        k11 = 1024,
        /// <summary>
        /// 统计图表 /管理报表
        /// </summary>
        k12 = 2048,
        /// <summary>
        /// 统计信息/接待统计(客服)
        /// </summary>
        k13 = 4096,
        /// <summary>
        /// 访问统计
        /// </summary>
        k14 = 8192,
        /// <summary>
        /// 受访页面
        /// </summary>
        k15 = 16384,
        /// <summary>
        /// 接入统计
        /// </summary>
        k16 = 32768,
        /// <summary>
        /// k17 = 65536 = 2^16 occupies bit 16. Every bit from 0 to 41 belongs to exactly one
        /// member. All = 4398046511103 = 2^42 - 1 sets all of k1..k42, so adding k43 (2^42)
        /// requires raising All to 2^43 - 1.
        /// </summary>
        k17 = 65536,
        /// <summary>
        /// 短信平台
        /// </summary>
        k18 = 131072,
        /// <summary>
        /// 中断原因
        /// </summary>
        k19 = 262144,
        /// <summary>
        /// 报表二/自定义分类
        /// </summary>
        k20 = 524288,
        /// <summary>
        ///  关键字
        /// </summary>
        k21 = 1048576,
        /// <summary>
        /// 自动问答
        /// </summary>
        k22 = 2097152,
        /// <summary>
        /// 受访对象
        /// </summary>
        k23 = 4194304,
        /// <summary>
        /// 名称立即回复
        /// </summary>
        k24 = 8388608,
        /// <summary>
        /// 报表三/满意调查
        /// </summary>
        k25 = 16777216,
        /// <summary>
        /// 邮件设置
        /// </summary>
        k26 = 33554432,
        /// <summary>
        /// 邮件记录
        /// </summary>
        k27 = 67108864,
        /// <summary>
        /// 参数设置
        /// </summary>
        k28 = 134217728,
        /// <summary>
        /// 显示继续会话
        /// </summary>
        k29 = 268435456,
        /// <summary>
        /// 会话地区限制
        /// </summary>
        k30 = 536870912,
        /// <summary>
        /// 自定义权限
        /// </summary>
        k31 = 1073741824,
        /// <summary>
        /// 快速发送
        /// </summary>
        k32 = 2147483648,
        /// <summary>
        /// 搜索窗口
        /// </summary>
        k33 = 4294967296,
        /// <summary>
        /// 自动清理
        /// </summary>
        k34 = 8589934592,
        /// <summary>
        /// 金牌坐席
        /// </summary>
        k35 = 17179869184,
        /// <summary>
        /// 弹窗邀请
        /// </summary>
        k36 = 34359738368,
        /// <summary>
        /// 询问代码
        /// </summary>
        k37 = 68719476736,
        /// <summary>
        /// 邮件黑名单
        /// </summary>
        k38 = 137438953472,
        /// <summary>
        /// 导入关键词
        /// </summary>
        k39 = 274877906944,
        /// <summary>
        /// 导出关键词
        /// </summary>
        k40 = 549755813888,
        /// <summary>
        /// 导入邮件黑名单
        /// </summary>
        k41 = 1099511627776,
        /// <summary>
        /// 导出邮件黑名单
        /// </summary>
        k42 = 2199023255552,
        /// <summary>
        /// 所有权限
        /// </summary>
        All = 4398046511103,
    }
    #endregion
}
