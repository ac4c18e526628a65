namespace SmartStart.PluginInterface
{
    /// <summary>
    /// Static is zero, so a default PluginType value means Static.
    /// </summary>
    public enum PluginType
    {
        /// <summary>
        /// 静态
        /// </summary>
        Static = 0,

        /// <summary>
        /// 动态
        /// </summary>
        Dynamic = 1
    }
}
