namespace Model
{
    /// <summary>
    /// 下拉选择列表值模型
    /// </summary>
    public class OptionResultModel<T>
    {
        /// <summary>
        /// Value is object, so options can carry keys of any type; Disabled defaults to false and
        /// Data to default(T).
        /// </summary>
        public OptionResultModel()
        {
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Label { get; set; } 
        /// <summary>
        /// 值
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// 是否禁用
        /// </summary>
        public bool Disabled { get; set; }
        /// <summary>
        /// 用来存储其他数据的，视业务何需求而设置
        /// </summary>
        public T Data { get; set; }
    }

    /// <summary>
    /// 下拉选择列表值模型
    /// </summary>
    public class OptionResultModel : OptionResultModel<object>
    { 
    }
    
}
