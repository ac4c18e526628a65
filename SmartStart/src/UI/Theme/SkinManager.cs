using System;
using System.IO;
using System.Xml;

namespace SmartStart.UI.Theme
{
    public static class SkinManager
    {
        /// <summary>
        /// The folder of every skin under the skins directory.
        /// </summary>
        public static string[] GetAllSkins()
        {
            return Directory.GetDirectories(Consts.SkinsDirectory);
        }

        /// <summary>
        /// Throws SkinException when the skin's skin.xml is missing or unreadable.
        /// </summary>
        public static Skin Load(string skinName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(Consts.GetSkinConfigFilePath(skinName));
                return new Skin(document);
            }
            catch (Exception e)
            {
                throw new SkinException(string.Format("Skin {0} can not be loaded.", skinName), e);
            }
        }
    }
}
