// Stands in for Ninject (StandardKernel, IKernel, Get<T>): a constructor-injection kernel. A type is resolved from its
// binding, or, when it is a concrete class without a binding, from itself (transient); the kernel hands itself out as
// IKernel. The public constructor with the most parameters that can all be resolved is used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ninject.Modules;

namespace Ninject
{
    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message) { }
    }

    public interface IKernel : IDisposable
    {
        object Get(Type service);
        bool CanResolve(Type service);
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();
        private readonly HashSet<Type> resolving = new HashSet<Type>();
        private readonly object gate = new object();

        public StandardKernel(params INinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.OnLoad(this);
            }
        }

        internal void AddBinding(Binding binding) => bindings[binding.Service] = binding;

        public bool CanResolve(Type service) =>
            service == typeof(IKernel) || bindings.ContainsKey(service) || IsSelfBindable(service);

        public object Get(Type service)
        {
            lock (gate)
            {
                return Resolve(service);
            }
        }

        private static bool IsSelfBindable(Type type) =>
            type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(string)
            && type.GetConstructors().Length > 0;

        private object Resolve(Type service)
        {
            if (service == typeof(IKernel) || service == typeof(StandardKernel))
            {
                return this;
            }

            if (!bindings.TryGetValue(service, out var binding))
            {
                if (!IsSelfBindable(service))
                {
                    throw new ActivationException($"Error activating {service.Name}: no matching bindings are available, and the type is not self-bindable.");
                }
                binding = new Binding(service) { Implementation = service };
            }

            if (binding.IsSingleton && binding.Instance != null)
            {
                return binding.Instance;
            }

            var implementation = binding.Implementation ?? service;
            if (!resolving.Add(implementation))
            {
                throw new ActivationException($"Error activating {implementation.Name}: a cyclical dependency was detected.");
            }

            try
            {
                var instance = Create(implementation, binding);
                if (binding.IsSingleton)
                {
                    binding.Instance = instance;
                }
                return instance;
            }
            finally
            {
                resolving.Remove(implementation);
            }
        }

        private object Create(Type implementation, Binding binding)
        {
            // Only the parameter count orders the constructors here; Ninject also ranks a
            // constructor marked with its Inject attribute ahead of the others.
            var constructors = implementation.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => HasArgument(binding, p) || CanResolve(p.ParameterType)))
                {
                    continue;
                }
                var arguments = parameters.Select(p => HasArgument(binding, p) ? GetArgument(binding, p) : Resolve(p.ParameterType)).ToArray();
                try
                {
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    // An exception thrown by the constructor reaches the caller here as an
                    // ActivationException that keeps only its message, while in Ninject the
                    // constructor's own exception propagates.
                    throw new ActivationException($"Error activating {implementation.Name}: {ex.InnerException.Message}");
                }
            }
            throw new ActivationException($"Error activating {implementation.Name}: no constructor whose parameters can all be resolved.");
        }

        private static bool HasArgument(Binding binding, ParameterInfo parameter) =>
            binding.ArgumentsByType.ContainsKey(parameter.ParameterType) || binding.ArgumentsByName.ContainsKey(parameter.Name);

        private static object GetArgument(Binding binding, ParameterInfo parameter) =>
            binding.ArgumentsByName.TryGetValue(parameter.Name, out var byName) ? byName : binding.ArgumentsByType[parameter.ParameterType];

        public void Dispose()
        {
            foreach (var disposable in bindings.Values.Select(b => b.Instance).OfType<IDisposable>().Where(d => d != this))
            {
                disposable.Dispose();
            }
            bindings.Clear();
        }
    }

    public static class ResolutionExtensions
    {
        public static T Get<T>(this IKernel kernel) => (T)kernel.Get(typeof(T));
    }

    internal class Binding
    {
        public Binding(Type service) { Service = service; }
        public Type Service { get; }
        public Type Implementation { get; set; }
        public bool IsSingleton { get; set; }
        public object Instance { get; set; }
        public Dictionary<Type, object> ArgumentsByType { get; } = new Dictionary<Type, object>();
        public Dictionary<string, object> ArgumentsByName { get; } = new Dictionary<string, object>();
    }
}
