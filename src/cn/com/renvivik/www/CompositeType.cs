namespace WelneLor.cn.com.renvivik.www
{
    /// <summary>
    /// IService1.GetDataUsingDataContract 的数据契约
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CompositeType
    {
    }
}
