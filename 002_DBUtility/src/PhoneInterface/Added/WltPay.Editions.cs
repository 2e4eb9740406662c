namespace WLT_PAY
{
    public partial class GraspPayData
    {
        /// <summary>The field setter under the name the edition classes use.</summary>
        public void SetValue(string key, string value) { setValue(key, value); }
    }
}
