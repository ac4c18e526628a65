namespace SmartStart.PluginInterface
{
    /// <summary>
    /// Lower values mean higher priority, so ascending sort puts High first.
    /// </summary>
    public enum EntityPriority
    {
        /// <summary>
        /// High
        /// </summary>
        High=0,

        /// <summary>
        /// Normal
        /// </summary>
        Normal=1,

        /// <summary>
        /// Low
        /// </summary>
        Low=2
    }
}
