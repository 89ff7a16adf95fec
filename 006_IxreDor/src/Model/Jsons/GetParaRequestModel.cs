namespace IxreDor.Model.Jsons
{
    /// <summary>
    /// 获取参数请求模型 
    /// </summary>
    class GetParaRequestModel
    {
    }
}
