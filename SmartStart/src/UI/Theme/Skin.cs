using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Velvino.UI.WinForm;

namespace SmartStart.UI.Theme
{
    /// <summary>
    /// A loaded skin.xml: each control element names a SkinTypeName, and its attributes are
    /// property values, written as their type converters read them (e.g. LowColor="White").
    /// </summary>
    public class Skin : IDisposable
    {
        private XmlDocument _document;

        internal Skin(XmlDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Sets every skinnable control of the form, at any depth, by its SkinTypeName.
        /// </summary>
        public void Apply(Form form)
        {
            form.SuspendLayout();
            Apply(form.Controls);
            form.ResumeLayout();
            form.Refresh();
        }

        private void Apply(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                ISkinnable skinnable = control as ISkinnable;
                if (skinnable != null && !string.IsNullOrEmpty(skinnable.SkinTypeName))
                {
                    XmlElement element = (XmlElement)_document.SelectSingleNode(
                        string.Format("/skin/control[@type='{0}']", skinnable.SkinTypeName));
                    if (element != null)
                    {
                        SetProperties(control, element);
                    }
                }
                Apply(control.Controls);
            }
        }

        private static void SetProperties(Control control, XmlElement element)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
            foreach (XmlAttribute attribute in element.Attributes)
            {
                PropertyDescriptor property = properties.Find(attribute.Name, false);
                if (property == null)
                {
                    continue;
                }
                property.SetValue(control, property.Converter.ConvertFromInvariantString(attribute.Value));
            }
        }

        public void Dispose()
        {
            _document = null;
        }
    }
}
