using System;

namespace SmartStart.UI.Theme
{
    /// <summary>
    /// A skin that is missing or cannot be read.
    /// </summary>
    public class SkinException : Exception
    {
        public SkinException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
