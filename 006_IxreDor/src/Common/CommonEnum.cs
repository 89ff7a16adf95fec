/*
 * Numbers the seventeen face names from 1 to 17 in declaration order. The names are the same
 * keywords that EmojiHelper maps to image files.
 */
namespace IxreDor.Common
{
    public class CommonEnum
    {
        public enum FaceType
        {
            hi = 1,
            keai = 2,
            touxiao = 3,
            bingdong = 4,
            weiqu = 5,
            bishi = 6,
            bizui = 7,
            meme = 8,
            se = 9,
            wenhao = 10,
            daxiao = 11,
            kuqi = 12,
            yeah = 13,
            mihu = 14,
            han = 15,
            lantouxiao = 16,
            lansexiaolian = 17
        }
    }//end class
}
