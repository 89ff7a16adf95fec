namespace ZalneZo
{
    /// <summary>The module an operation-log entry is about (written from its callers).</summary>
    public enum OperationContent
    {
        ZHISHIKU, SIYOUZHISHIKU, TUIJIANZHISHIKU, FENZHISHEZHI, FENZHIHUASHU, FANGKELIUYAN, ZIXUN360
    }
}
