namespace Velvino.UI.WinForm
{
    /// <summary>
    /// Lets skinning code read and set a control's skin type name.
    /// </summary>
    public interface ISkinnable
    {
        /// <summary>
        /// skin control's type name
        /// </summary>
        string SkinTypeName { get;set; }
    }
}
