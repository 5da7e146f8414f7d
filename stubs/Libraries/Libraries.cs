// Stand-ins for Ninject, ReactiveUI.Fody.Helpers, Microsoft.Xaml.Behaviors and ReactiveUI.WPF's RoutedViewHost.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Ninject
{
    public interface IKernel
    {
        BindingToSyntax<T> Bind<T>();
        T Get<T>();
    }

    public class BindingToSyntax<T>
    {
        internal Dictionary<Type, object> Bindings;

        /// <summary>
        /// A second ToConstant for the same type replaces the first here; real Ninject keeps both
        /// bindings, and Get then throws.
        /// </summary>
        public void ToConstant(T value) => Bindings[typeof(T)] = value;
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, object> _bindings = new Dictionary<Type, object>();

        public BindingToSyntax<T> Bind<T>() => new BindingToSyntax<T> { Bindings = _bindings };

        /// <summary>
        /// An unbound type throws KeyNotFoundException here; real Ninject self-binds concrete
        /// classes and throws ActivationException otherwise.
        /// </summary>
        public T Get<T>() => (T)_bindings[typeof(T)];
    }
}

namespace ReactiveUI.Fody.Helpers
{
    public class ReactiveAttribute : Attribute
    {
    }
}

namespace Microsoft.Xaml.Behaviors
{
    public interface IAttachedObject
    {
        void Attach(DependencyObject dependencyObject);
    }

    public abstract class Behavior<T> : Freezable, IAttachedObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public static class Interaction
    {
        public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "Behaviors", typeof(Freezable), typeof(Interaction), new PropertyMetadata((d, e) => ((IAttachedObject)e.NewValue).Attach(d)));

        public static void SetBehaviors(DependencyObject obj, Freezable value) => obj.SetValue(BehaviorsProperty, value);
    }
}

namespace ReactiveUI
{
    public class RoutedViewHost : ContentControl
    {
        public static readonly DependencyProperty RouterProperty = DependencyProperty.Register(
            nameof(Router), typeof(RoutingState), typeof(RoutedViewHost), new PropertyMetadata((d, e) =>
                ((RoutingState)e.NewValue).CurrentViewModel.Subscribe(viewModel =>
                {
                    var view = viewModel == null ? null : ViewLocator.Current.ResolveView(viewModel);
                    if (view != null)
                        view.ViewModel = viewModel;
                    ((RoutedViewHost)d).Content = view;
                })));

        public RoutingState Router
        {
            get => (RoutingState)GetValue(RouterProperty);
            set => SetValue(RouterProperty, value);
        }
    }
}
