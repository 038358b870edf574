// Stands in for Prism: watches a property path (a.B.C) and calls back when any property on the path
// changes; an object replaced on the path is watched in place of the old one.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Prism.Commands
{
    internal sealed class PropertyObserver
    {
        private readonly MemberInfo member;
        private readonly PropertyObserver next;
        private readonly Action onChanged;
        private INotifyPropertyChanged source;

        private PropertyObserver(MemberInfo member, PropertyObserver next, Action onChanged)
        {
            this.member = member;
            this.next = next;
            this.onChanged = onChanged;
        }

        public static void Observe(Expression path, Action onChanged)
        {
            PropertyObserver first = null;
            while (path is MemberExpression memberExpression)
            {
                first = new PropertyObserver(memberExpression.Member, first, onChanged);
                path = memberExpression.Expression;
            }

            if (!(path is ConstantExpression root) || first == null)
                throw new NotSupportedException("Only a property path from a constant or 'this' can be observed: " + path);
            first.Watch(root.Value);
        }

        private void Watch(object owner)
        {
            if (source != null)
                source.PropertyChanged -= OnPropertyChanged;
            source = owner as INotifyPropertyChanged;
            if (source != null)
                source.PropertyChanged += OnPropertyChanged;
            next?.Watch(GetValue(owner));
        }

        private object GetValue(object owner)
        {
            if (owner == null)
                return null;
            return member is PropertyInfo property ? property.GetValue(owner) : ((FieldInfo)member).GetValue(owner);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != member.Name)
                return;
            next?.Watch(GetValue(sender));
            onChanged();
        }
    }
}
