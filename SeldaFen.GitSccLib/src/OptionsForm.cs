using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// The options dialog: Config's settings in a property grid. Each change goes through Config's
	/// setter, which saves it at once; Cancel and the close box put back the settings as they were
	/// when the dialog opened.
	/// </summary>
	public partial class OptionsForm : Form
	{
		private readonly Dictionary<PropertyDescriptor, object> opened = new Dictionary<PropertyDescriptor, object>();

		public OptionsForm()
		{
			InitializeComponent();
			grid.SelectedObject = new ConfigProperties();
			Text = Config.ProductName + " Options";
		}

		protected override void OnLoad(EventArgs e)
		{
			foreach (PropertyDescriptor property in new ConfigProperties().GetProperties(new Attribute[] { BrowsableAttribute.Yes }))
				if (!property.IsReadOnly)
					opened[property] = property.GetValue(null);
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult != DialogResult.OK)
				foreach (KeyValuePair<PropertyDescriptor, object> setting in opened)
					if (!Equals(setting.Key.GetValue(null), setting.Value))
						setting.Key.SetValue(null, setting.Value);
			base.OnFormClosed(e);
		}
	}

	/// <summary>
	/// Shows the public static properties of Config to a property grid as if they were the
	/// properties of one object, with the attributes Config puts on them.
	/// </summary>
	public class ConfigProperties : ICustomTypeDescriptor
	{
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> list = new List<PropertyDescriptor>();
			foreach (PropertyInfo property in typeof(Config).GetProperties(BindingFlags.Public | BindingFlags.Static))
			{
				PropertyDescriptor descriptor = new StaticPropertyDescriptor(property);
				if (attributes == null || descriptor.Attributes.Contains(attributes))
					list.Add(descriptor);
			}
			return new PropertyDescriptorCollection(list.ToArray());
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return AttributeCollection.Empty;
		}

		public string GetClassName()
		{
			return typeof(Config).Name;
		}

		public string GetComponentName()
		{
			return null;
		}

		public TypeConverter GetConverter()
		{
			return new TypeConverter();
		}

		public EventDescriptor GetDefaultEvent()
		{
			return null;
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return null;
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return EventDescriptorCollection.Empty;
		}

		public EventDescriptorCollection GetEvents()
		{
			return EventDescriptorCollection.Empty;
		}
	}

	/// <summary>
	/// A static property seen as an instance one: the component is ignored.
	/// </summary>
	public class StaticPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyInfo property;

		public StaticPropertyDescriptor(PropertyInfo property)
			: base(property.Name, Attribute.GetCustomAttributes(property, true))
		{
			this.property = property;
		}

		public override Type ComponentType
		{
			get { return typeof(ConfigProperties); }
		}

		public override bool IsReadOnly
		{
			get { return !property.CanWrite || ReadOnlyAttribute.Yes.Equals(Attributes[typeof(ReadOnlyAttribute)]); }
		}

		public override Type PropertyType
		{
			get { return property.PropertyType; }
		}

		public override object GetValue(object component)
		{
			return property.GetValue(null, null);
		}

		public override void SetValue(object component, object value)
		{
			property.SetValue(null, value, null);
			OnValueChanged(component, EventArgs.Empty);
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}
	}
}
