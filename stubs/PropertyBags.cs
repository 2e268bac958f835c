// Replaces the PropertyBags library, which no package registry serves: a bag of property specs
// that a PropertyGrid shows, whose values come from and go to its GetValue and SetValue handlers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace PropertyBags
{
    public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

    public class PropertySpecEventArgs : EventArgs
    {
        public PropertySpecEventArgs(PropertySpec property, object value)
        {
            this.Property = property;
            this.Value = value;
        }
        public PropertySpec Property;
        public object Value;
    }

    public class PropertySpec
    {
        public PropertySpec(string name, Type type, Type editorType)
        {
            this.Name = name;
            this.Type = type;
            this.EditorType = editorType;
        }
        public string Name;
        public Type Type;
        /// <summary>The UITypeEditor that the grid offers for the property, or null.</summary>
        public Type EditorType;
    }

    public class PropertyBag : ICustomTypeDescriptor
    {
        public List<PropertySpec> Properties = new List<PropertySpec>();
        public event PropertySpecEventHandler GetValue;
        public event PropertySpecEventHandler SetValue;

        private class SpecDescriptor : PropertyDescriptor
        {
            public SpecDescriptor(PropertyBag bag, PropertySpec spec)
                : base(spec.Name, spec.EditorType == null ? null : new Attribute[] { new EditorAttribute(spec.EditorType, typeof(UITypeEditor)) })
            {
                this.bag = bag;
                this.spec = spec;
            }
            private readonly PropertyBag bag;
            private readonly PropertySpec spec;
            public override Type ComponentType { get { return typeof(PropertyBag); } }
            public override bool IsReadOnly { get { return false; } }
            public override Type PropertyType { get { return this.spec.Type; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            public override object GetValue(object component)
            {
                PropertySpecEventArgs e = new PropertySpecEventArgs(this.spec, null);
                this.bag.GetValue?.Invoke(this.bag, e);
                return e.Value;
            }
            public override void SetValue(object component, object value)
            {
                this.bag.SetValue?.Invoke(this.bag, new PropertySpecEventArgs(this.spec, value));
                this.OnValueChanged(component, EventArgs.Empty);
            }
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptor[] descriptors = new PropertyDescriptor[this.Properties.Count];
            for (int i = 0; i < descriptors.Length; i++)
            {
                descriptors[i] = new SpecDescriptor(this, this.Properties[i]);
            }
            return new PropertyDescriptorCollection(descriptors);
        }
        public PropertyDescriptorCollection GetProperties() { return this.GetProperties(null); }
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }
}

namespace PropertyBags.UITypeEditors
{
}
