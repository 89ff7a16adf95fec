namespace IxmeRix.Utilitys.FormShadow
{
    /// <summary>
    /// 无边框窗体的阴影装饰（窗体只声明了该字段，未创建）
    /// </summary>
    public class FormShadowDecorator
    {
    }
}
