// Stands in for Ninject's modules and binding syntax (NinjectModule.Bind<T>().To<TImpl>() / ToSelf(),
// InSingletonScope(), WithConstructorArgument(...)): each call records the binding in the kernel that loads the module.
using System;
using Ninject.Syntax;

namespace Ninject.Modules
{
    public interface INinjectModule
    {
        void OnLoad(IKernel kernel);
    }

    public abstract class NinjectModule : INinjectModule
    {
        public IKernel Kernel { get; private set; }

        public abstract void Load();

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            // The kernel is cast to StandardKernel when the binding is added, so a module loaded
            // into any other IKernel fails here with InvalidCastException, unlike Ninject, where
            // any kernel that loads the module takes its bindings.
            var binding = new Binding(typeof(T)) { Implementation = typeof(T) };
            ((StandardKernel)Kernel).AddBinding(binding);
            return new BindingBuilder<T>(binding);
        }
    }
}

namespace Ninject.Syntax
{
    public interface IBindingWithSyntax<T>
    {
        IBindingWithSyntax<T> WithConstructorArgument(Type type, object value);
        IBindingWithSyntax<T> WithConstructorArgument(string name, object value);
    }

    public interface IBindingInSyntax<T> : IBindingWithSyntax<T>
    {
        IBindingWithSyntax<T> InSingletonScope();
        IBindingWithSyntax<T> InTransientScope();
    }

    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;
        IBindingInSyntax<T> ToSelf();
    }

    internal class BindingBuilder<T> : IBindingToSyntax<T>, IBindingInSyntax<T>
    {
        private readonly Binding binding;

        public BindingBuilder(Binding binding) { this.binding = binding; }

        public IBindingInSyntax<T> To<TImplementation>() where TImplementation : T
        {
            binding.Implementation = typeof(TImplementation);
            return this;
        }

        public IBindingInSyntax<T> ToSelf()
        {
            binding.Implementation = typeof(T);
            return this;
        }

        public IBindingWithSyntax<T> InSingletonScope()
        {
            binding.IsSingleton = true;
            return this;
        }

        public IBindingWithSyntax<T> InTransientScope()
        {
            binding.IsSingleton = false;
            return this;
        }

        public IBindingWithSyntax<T> WithConstructorArgument(Type type, object value)
        {
            binding.ArgumentsByType[type] = value;
            return this;
        }

        public IBindingWithSyntax<T> WithConstructorArgument(string name, object value)
        {
            binding.ArgumentsByName[name] = value;
            return this;
        }
    }
}
