/*
 * Prepares a string for grid display by passing it through CommonStringCleaner and then
 * ExactStringCleaner, then trimming outer whitespace; null or empty input returns an empty string.
 */
using System;

namespace SolteTro.LR
{
    /// <summary>
    /// C1FlexGrid文字列クリーナー
    /// 特殊文字を含む文字列をC1FlexGridで表示可能な形式に変換
    /// </summary>
    public class C1FlexGridStringCleaner
    {
        /// <summary>
        /// 文字列をC1FlexGrid用にクリーンアップ（特殊文字を削除）
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <returns>クリーンアップされた文字列</returns>
        public static string CleanForC1FlexGrid(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            string cleaned = input;

            // If either cleaner throws, the exception is swallowed and the text from the last
            // completed step goes on to trimming, so callers never see an error from this method.
            try
            {
                // ステップ1: CommonStringCleanerを使用
                if (!string.IsNullOrEmpty(cleaned))
                    cleaned = CommonStringCleaner.CleanForC1FlexGrid(cleaned);

                // ステップ2: ExactStringCleanerで追加処理
                if (!string.IsNullOrEmpty(cleaned))
                    cleaned = ExactStringCleaner.CleanForC1FlexGrid(cleaned);
            }
            catch
            {
                // エラーが発生した場合はそれまでの結果を使用
            }

            // ステップ3: 前後の空白をトリム
            if (!string.IsNullOrEmpty(cleaned))
                cleaned = cleaned.Trim();

            return cleaned;
        }
    }
}
