// Stand-in for the MvvmCross IoC container (MvvmCross.Mvx, MvvmCross.IoC): singletons, lazy singletons,
// types and constructor injection, and the CreatableTypes().EndingWith().AsInterfaces() registration scan.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.IoC;

namespace MvvmCross
{
    /// <summary>Entry point to the shared container; set by MvxIoCProvider.Initialize (the setup calls it).</summary>
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider { get; internal set; }
    }
}

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;

        bool CanResolve(Type type);

        T Resolve<T>() where T : class;

        object Resolve(Type type);

        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        void RegisterSingleton(Type interfaceType, Func<object> theConstructor);

        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;

        object IoCConstruct(Type type);
    }

    public class MvxIoCResolveException : Exception
    {
        public MvxIoCResolveException(string message) : base(message)
        {
        }

        public MvxIoCResolveException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The container. A registration is a resolver: a fixed object or a lazily built singleton (built on
    /// first resolve, then shared). IoCConstruct builds a type through its public constructor with the
    /// most parameters whose parameters all resolve (or are optional).
    /// </summary>
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Func<object>> resolvers = new Dictionary<Type, Func<object>>();
        private readonly object gate = new object();

        /// <summary>Creates the shared container once and makes it Mvx.IoCProvider.</summary>
        public static IMvxIoCProvider Initialize()
        {
            if (Mvx.IoCProvider == null)
            {
                var provider = new MvxIoCProvider();
                provider.RegisterSingleton<IMvxIoCProvider>(provider);
                Mvx.IoCProvider = provider;
            }
            return Mvx.IoCProvider;
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (gate)
                return resolvers.ContainsKey(type);
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            Func<object> resolver;
            lock (gate)
            {
                if (!resolvers.TryGetValue(type, out resolver))
                    throw new MvxIoCResolveException($"Failed to resolve type {type.FullName}");
            }
            return resolver();
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
            => Register(typeof(TInterface), () => theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
            => RegisterSingleton(typeof(TInterface), () => theConstructor());

        public void RegisterSingleton(Type interfaceType, Func<object> theConstructor)
            => Register(interfaceType, new LazySingleton(theConstructor).Get);

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));

        public object IoCConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var arguments = new object[parameters.Length];
                var resolved = true;
                for (var i = 0; i < parameters.Length && resolved; i++)
                {
                    if (CanResolve(parameters[i].ParameterType))
                        arguments[i] = Resolve(parameters[i].ParameterType);
                    else if (parameters[i].IsOptional)
                        arguments[i] = parameters[i].DefaultValue;
                    else
                        resolved = false;
                }
                if (resolved)
                {
                    try
                    {
                        return constructor.Invoke(arguments);
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        throw new MvxIoCResolveException($"Failed to construct {type.FullName}: {e.InnerException.Message}", e.InnerException);
                    }
                }
            }
            throw new MvxIoCResolveException($"Failed to construct {type.FullName}: no public constructor whose parameters all resolve");
        }

        private void Register(Type type, Func<object> resolver)
        {
            lock (gate)
                resolvers[type] = resolver;
        }

        /// <summary>Builds its object on first use and keeps it (a null result is built again next time).</summary>
        private sealed class LazySingleton
        {
            private readonly Func<object> constructor;
            private readonly object gate = new object();
            private object instance;

            public LazySingleton(Func<object> constructor)
            {
                this.constructor = constructor;
            }

            public object Get()
            {
                lock (gate)
                    return instance ??= constructor();
            }
        }
    }

    /// <summary>The registration scan: creatable types of an assembly, filtered by name, registered under their interfaces.</summary>
    public static class MvxTypeExtensions
    {
        public class ServiceTypeAndImplementationTypePair
        {
            public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
            {
                ServiceTypes = serviceTypes;
                ImplementationType = implementationType;
            }

            public List<Type> ServiceTypes { get; }

            public Type ImplementationType { get; }
        }

        /// <summary>Concrete classes with a public instance constructor.</summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.IsClass && !t.IsAbstract)
                .Where(t => t.GetConstructors(BindingFlags.Instance | BindingFlags.Public).Any());
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
            => types.Where(t => t.Name.EndsWith(endingWith, StringComparison.Ordinal));

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
            => types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));

        /// <summary>One shared instance per implementation, built on the first resolve of any of its interfaces.</summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            foreach (var pair in pairs)
            {
                if (!pair.ServiceTypes.Any())
                    continue;
                var implementationType = pair.ImplementationType;
                object instance = null;
                var gate = new object();
                Func<object> creator = () =>
                {
                    lock (gate)
                        return instance ??= Mvx.IoCProvider.IoCConstruct(implementationType);
                };
                foreach (var serviceType in pair.ServiceTypes)
                    Mvx.IoCProvider.RegisterSingleton(serviceType, creator);
            }
        }
    }
}
