using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace V5.HeadCalibrationTool.Converters
{
    /// <summary>
    /// 完成Enum类的Description和Value的双向转换
    /// For example:
    ///   Enum BirthDate
    ///     {
    ///         [Description("会员生日1月")]
    ///          January = 0
    ///       }
    /// 转换为：
    ///     会员生日1月
    /// </summary>
    public class EnumDescriptionConverter : IValueConverter
    {
        private string GetEnumDescription(Enum enumObj)
        {
            if (enumObj == null) { return string.Empty; }

            // Only the first attribute on the enum member is read, so a Description must be the
            // first attribute declared on that member. A value that matches no member has no field
            // and is shown as its number.
            System.Reflection.FieldInfo field = enumObj.GetType().GetField(enumObj.ToString());
            object[] objAttrs = field == null ? new object[0] : field.GetCustomAttributes(false);

            if (objAttrs.Length == 0)
            {
                return enumObj.ToString();
            }
            else
            {
                DescriptionAttribute da = objAttrs[0] as DescriptionAttribute;
                return da.Description;
            }
        }
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty string or null gives null so a blank value shows nothing. Any other value must be
            // an Enum, or the cast below throws.
            if (value is string)
            {
                if (((string)value).Equals("")) { return null; }
            }

            Enum EnumText = (Enum)value;

            if (EnumText == null) { return null; }
            string strReturn = GetEnumDescription(EnumText);
            if (!string.IsNullOrEmpty(strReturn))
            {
                return strReturn;
            }
            else
            {
                return EnumText.ToString();
            }
        }

        /// <summary>
        /// This converter only maps enum values to text and never maps text back to an enum value.
        /// </summary>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
