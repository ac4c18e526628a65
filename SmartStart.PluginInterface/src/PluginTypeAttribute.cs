using System;

namespace SmartStart.PluginInterface
{
    /// <summary>
    /// Only classes can carry this attribute, and it lacks AllowMultiple, so a plugin class
    /// declares one load type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginTypeAttribute : Attribute
    {
        private PluginType _providerType;
        
        /// <summary>
        /// 载入类型
        /// </summary>
        public PluginType Type
        {
            get { return _providerType; }
        }

        // This constructor defines a required parameter when applying this attribute
        public PluginTypeAttribute(PluginType type)
        {
            _providerType = type;
        }
    }
}
