/*
 * Converts enum values to and from display text: ConvertTo maps a member to its [Description]
 * text, and ConvertFrom finds the public static field whose description equals the text. When no
 * description applies, either direction falls back to EnumConverter, so members without the
 * attribute show and parse by their names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// Shows each member of an enum setting by the text of its [Description] attribute, and reads
	/// that text back into the member.
	/// </summary>
	public class EnumTypeConverter : EnumConverter
	{
		public EnumTypeConverter(Type type) : base(type)
		{
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Only a non-null value of exactly the enum type going to string is handled here;
			// every other case goes to the base.
			if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
			{
				FieldInfo field = EnumType.GetField(Enum.GetName(EnumType, value));
				if (field != null)
				{
					DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
					if (attr != null)
						return attr.Description;
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				// The comparison is exact and case-sensitive, and the first field whose
				// description matches wins if two share a text.
				foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
					if (attr != null && attr.Description == text)
						return field.GetValue(null);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
