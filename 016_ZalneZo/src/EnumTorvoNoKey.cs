namespace ZalneZo
{
   /// <summary>
   /// Values are set explicitly from 0 to 4, so reordering members keeps their numbers and any
   /// stored integers stay valid.
   /// </summary>
   public enum EnumTorvoNoKey
    {
        /// <summary>
        /// 公钥
        /// </summary>
        NewSwtKey=0,
        /// <summary>
        /// 私钥
        /// </summary>
       OldSwtKey=1,
        /// <summary>
       /// 档案袋
        /// </summary>
       ArchivesServer=2,
        /// <summary>
        /// 当前登陆的系统的CA，公钥
        /// </summary>
       CurrentSystemKey=3,
        /// <summary>
        /// 开元卷Swtkey
        /// </summary>
       KyjKey = 4
    }
}
