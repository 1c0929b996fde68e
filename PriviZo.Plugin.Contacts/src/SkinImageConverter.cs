/*
 * An expandable-object converter that rejects conversion from every source type and renders every
 * value as an empty string. It keeps the base rule for whether sub-properties are listed.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace PriviZo.Plugin
{
    internal class SkinImageConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            // Returning false for every source type means typed text can never be parsed back into
            // a value.
            return false;
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            //返回这个，是为了隐藏下拉框里的类型名称
            return string.Empty;
            
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return base.GetPropertiesSupported(context);
        }
    }
}
