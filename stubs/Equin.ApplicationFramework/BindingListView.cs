// Stand-in for the Equin.ApplicationFramework library (BindingListView), which NuGet does not
// serve: a small working replacement with only what this program calls. The view wraps each item
// of a source list in an ObjectView, keeps a filter and a sort, follows the source's changes, and
// binds to a grid with T's browsable properties as columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// One item of the view; a bound grid row's DataBoundItem is this object.
    /// </summary>
    public class ObjectView<T>
    {
        public ObjectView(T obj)
        {
            Object = obj;
        }

        public T Object { get; }
    }

    /// <summary>
    /// Filtered and sorted view of a source list. Filter and sort stay in force when the source
    /// changes; a property change of an item refreshes only that item's row.
    /// </summary>
    public class AggregateBindingListView<T> : BindingList<ObjectView<T>>, ITypedList
    {
        private readonly IList<T> source;
        private readonly PropertyDescriptorCollection properties;
        private Predicate<T> filter = item => true;
        private PropertyInfo sortProperty;
        private bool sortDescending;

        public AggregateBindingListView(IList<T> source)
        {
            this.source = source;
            AllowNew = false;
            AllowRemove = false;
            properties = new PropertyDescriptorCollection(
                TypeDescriptor.GetProperties(typeof(T), new Attribute[] { BrowsableAttribute.Yes })
                    .Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new ObjectViewProperty(p)).ToArray());
            if (source is IBindingList bindingList)
            {
                bindingList.ListChanged += Source_ListChanged;
            }
            Refresh();
        }

        public void ApplyFilter(Predicate<T> includeItem)
        {
            filter = includeItem;
            Refresh();
        }

        /// <summary>
        /// Takes "Property ASC" or "Property DESC"; the sort is stable.
        /// </summary>
        public void ApplySort(string sort)
        {
            string[] parts = sort.Trim().Split(' ');
            sortProperty = typeof(T).GetProperty(parts[0]);
            sortDescending = parts.Length > 1 && parts[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
            Refresh();
        }

        private void Source_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < source.Count)
            {
                T changed = source[e.NewIndex];
                for (int i = 0; i < Count; i++)
                {
                    if (ReferenceEquals(this[i].Object, changed))
                    {
                        ResetItem(i);
                    }
                }
                return;
            }
            Refresh();
        }

        private void Refresh()
        {
            IEnumerable<T> items = source.Where(item => filter(item));
            if (sortProperty != null)
            {
                items = sortDescending ? items.OrderByDescending(item => sortProperty.GetValue(item))
                                       : items.OrderBy(item => sortProperty.GetValue(item));
            }
            List<T> visible = items.ToList();
            if (visible.Count > 0 && visible.Count == Count && visible.Select((item, i) => ReferenceEquals(item, this[i].Object)).All(same => same))
            {
                // Same rows in the same order: the grid repaints them and keeps an edit in progress.
                ResetItem(0);
                return;
            }
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            ClearItems();
            foreach (T item in visible)
            {
                Add(new ObjectView<T>(item));
            }
            RaiseListChangedEvents = raise;
            ResetBindings();
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return properties;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        /// <summary>
        /// A property of T read and written through the ObjectView that wraps the item.
        /// </summary>
        private class ObjectViewProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;

            public ObjectViewProperty(PropertyDescriptor inner) : base(inner)
            {
                this.inner = inner;
            }

            public override Type ComponentType => typeof(ObjectView<T>);
            public override bool IsReadOnly => inner.IsReadOnly;
            public override Type PropertyType => inner.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;

            public override object GetValue(object component)
            {
                return inner.GetValue(((ObjectView<T>)component).Object);
            }

            public override void SetValue(object component, object value)
            {
                inner.SetValue(((ObjectView<T>)component).Object, value);
                OnValueChanged(component, EventArgs.Empty);
            }
        }
    }

    public class BindingListView<T> : AggregateBindingListView<T>
    {
        public BindingListView(IList<T> list) : base(list)
        {
        }
    }
}
