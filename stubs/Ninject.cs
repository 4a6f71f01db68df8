// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC5: a kernel through which MVC builds its controllers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel : IDisposable
    {
        BindingTo<T> Bind<T>();

        object TryGet(Type type);
    }

    public class BindingTo<T>
    {
        private readonly StandardKernel kernel;

        public BindingTo(StandardKernel kernel)
        {
            this.kernel = kernel;
        }

        public void To<TImplementation>() where TImplementation : T
        {
            ToMethod(ctx => (T)ctx.TryGet(typeof(TImplementation)));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.Bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> Bindings = new Dictionary<Type, Func<object>>();

        public BindingTo<T> Bind<T>()
        {
            return new BindingTo<T>(this);
        }

        // An unbound concrete type is built through its greediest constructor.
        public object TryGet(Type type)
        {
            if (Bindings.ContainsKey(type))
            {
                return Bindings[type]();
            }
            if (type.IsAbstract)
            {
                return null;
            }
            foreach (var constructor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var arguments = constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray();
                if (!arguments.Contains(null))
                {
                    return constructor.Invoke(arguments);
                }
            }
            return null;
        }

        public void Dispose()
        {
            Bindings.Clear();
        }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            // GetServices always yields an empty array in this stub, while Ninject's MVC resolver
            // returns every binding for the requested type.
            DependencyResolver.SetResolver(kernel.TryGet, type => new object[0]);
        }

        public void ShutDown()
        {
            kernel.Dispose();
        }
    }

    public class OnePerRequestHttpModule : HttpApplicationInitializationHttpModule
    {
    }

    public class NinjectHttpModule : HttpApplicationInitializationHttpModule
    {
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        /// <summary>
        /// Init does nothing in this stub, so no request-scoped objects are released as each
        /// request ends, as Ninject's per-request module does.
        /// </summary>
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }
}
