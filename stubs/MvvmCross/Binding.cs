// Stand-in for the MvvmCross fluent binding set (MvvmCross.Binding.BindingContext): a view binds its own
// properties to its view model's; each binding sets the view property now and again on every change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>The data context (view model) a view binds against.</summary>
    public interface IMvxBindingContext
    {
        object DataContext { get; }
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwner, TSource> CreateBindingSet<TOwner, TSource>(this TOwner owner)
            where TOwner : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescriptionSet<TOwner, TSource>(owner);
    }

    /// <summary>Collects bindings; Apply (or Dispose) connects them to the owner's data context.</summary>
    public class MvxFluentBindingDescriptionSet<TOwner, TSource> : IDisposable
        where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner owner;
        private readonly List<IMvxFluentBinding> bindings = new List<IMvxFluentBinding>();

        public MvxFluentBindingDescriptionSet(TOwner owner)
        {
            this.owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target)
        {
            var binding = new MvxFluentBindingDescription<TTarget, TSource>(target);
            bindings.Add(binding);
            return binding;
        }

        public void Apply()
        {
            // The data context is read once, when the set is applied. MvvmCross also rebinds when
            // the context changes later; this stub does not.
            var source = owner.BindingContext?.DataContext;
            foreach (var binding in bindings)
                binding.Apply(source);
            bindings.Clear();
        }

        public void Dispose() => Apply();
    }

    public interface IMvxFluentBinding
    {
        void Apply(object source);
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBinding
    {
        private readonly TTarget target;
        private PropertyInfo targetProperty;
        private PropertyInfo sourceProperty;

        public MvxFluentBindingDescription(TTarget target)
        {
            this.target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
        {
            targetProperty = PropertyOf(targetPropertyPath.Body);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourcePropertyPath)
        {
            sourceProperty = PropertyOf(sourcePropertyPath.Body);
            return this;
        }

        /// <summary>From the view model to the view only (the only direction this stand-in binds).</summary>
        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => this;

        void IMvxFluentBinding.Apply(object source)
        {
            // A binding without For is skipped here. MvvmCross binds the view's default property
            // instead.
            if (source == null || targetProperty == null || sourceProperty == null)
                return;
            void Update() => targetProperty.SetValue(target, sourceProperty.GetValue(source));
            Update();
            if (source is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == sourceProperty.Name)
                        Update();
                };
            }
        }

        private static PropertyInfo PropertyOf(Expression body)
        {
            if (body is UnaryExpression unary)
                body = unary.Operand;
            if (body is MemberExpression member && member.Member is PropertyInfo property)
                return property;
            throw new ArgumentException("The binding path must name a property, as v => v.Property");
        }
    }
}
