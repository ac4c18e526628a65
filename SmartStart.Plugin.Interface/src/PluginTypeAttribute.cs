using System;

namespace SmartStart.Plugin.Interface
{
	/// <summary>
	/// PluginType属性クラス
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginTypeAttribute : Attribute
	{
		/// <summary>
		/// プラグイン・データのタイプ定数
		/// </summary>
		private PluginType _providerType;

		/// <summary>
		/// プラグイン・データのタイプ定数プロパティ
		/// </summary>
		public PluginType Type
		{
			// Read-only access; the host reads this to decide how to treat the plugin class.
			get
			{
				return _providerType;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">プラグイン・タイプ定数</param>
		public PluginTypeAttribute(PluginType type)
		{
			// The value is fixed at construction and there is no setter, so a class's plugin type
			// cannot change after the attribute is applied.
			_providerType = type;
		}
	}
}
