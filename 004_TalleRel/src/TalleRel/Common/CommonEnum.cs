namespace TalleRel.Common
{
    public class CommonEnum
    {
        //表情类型
        public enum FaceType
        {
            /// <summary>
            /// Values start at 1 and go up by one in order, so inserting or reordering members
            /// shifts every later value.
            /// </summary>
            Hello = 1,//微笑
            keai,//可爱
            Snicker,//偷笑
            bingdong,//冰冻
            weiqu,//委屈
            bishi,//鄙视
            bizui,//闭嘴
            meme,//么么
            Wink,//色
            wenhao,//问号
            Laugh,//搞笑大笑
            Crying,
            Yeah,
            Confused,
            Sweat, //汗
            lantouxiao,
            lansexiaolian
        }

    }
}
