namespace SmartStart.PluginInterface
{
    /// <summary>
    /// Implementers return result entries for search text and run an action when one is chosen.
    /// </summary>
    public interface IEntityPlugin
    {
        /// <summary>
        /// 插件名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 插件说明
        /// </summary>
        string Description { get; }

        /// <summary>
        /// 插件版本
        /// </summary>
        string Version { get; }

        /// <summary>
        /// 插件创建者
        /// </summary>
        string Author { get; }

        /// <summary>
        /// 搜索解析
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Entity[] Process(string input);

        /// <summary>
        /// 执行动作
        /// </summary>
        void Active(string key);
    }
}
