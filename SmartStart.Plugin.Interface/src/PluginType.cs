namespace SmartStart.Plugin.Interface
{
	/// <summary>
	/// プラグイン・データのタイプ定数
	/// </summary>
	public enum PluginType
	{
		/// <summary>
		/// 内部処理固定プロバイダ
		/// </summary>
		Static,
		/// <summary>
		/// 動的プロバイダ
		/// </summary>
		Dynamic,
	}

}
