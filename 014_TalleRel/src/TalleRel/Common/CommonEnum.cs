/*
 * Declares the FaceType enum inside CommonEnum.
 */
namespace TalleRel.Common
{
    public class CommonEnum
    {

        #region 系统配置变量


        /// <summary>
        /// Values count up from Hello = 1 to lansexiaolian = 17. Nothing is 0, so default(FaceType)
        /// matches no member, and inserting a member shifts every later value.
        /// </summary>
        public enum FaceType
        {
            Hello = 1,

            keai,

            Grin,

            bingdong,

            weiqu,

            bishi,

            bizui,

            meme,

            Lustful,

            wenhao,

            Laughing,

            Crying,

            Triumphant,

            Dazed,

            Sweating,

            lantouxiao,

            lansexiaolian


        }

        #endregion

    }
}
