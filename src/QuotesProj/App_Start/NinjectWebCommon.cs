/*
 * Sets up Ninject dependency injection for the web app; WebActivatorEx calls Start before the
 * application starts and Stop at shutdown. Start registers the per-request and Ninject HTTP
 * modules, then hands CreateKernel to the bootstrapper. RegisterServices maps the model interfaces
 * that controllers take in their constructors.
 */
using System;
using System.Web;

using Microsoft.Web.Infrastructure.DynamicModuleHelper;

using Ninject;
using Ninject.Web.Common;
using QuotesProj.Models;

[assembly: WebActivatorEx.PreApplicationStartMethod(typeof(QuotesProj.App_Start.NinjectWebCommon), "Start")]
[assembly: WebActivatorEx.ApplicationShutdownMethodAttribute(typeof(QuotesProj.App_Start.NinjectWebCommon), "Stop")]

namespace QuotesProj.App_Start
{
    public static class NinjectWebCommon 
    {
        private static readonly Bootstrapper bootstrapper = new Bootstrapper();

        public static void Start() 
        {
            DynamicModuleUtility.RegisterModule(typeof(OnePerRequestHttpModule));
            DynamicModuleUtility.RegisterModule(typeof(NinjectHttpModule));
            bootstrapper.Initialize(CreateKernel);
        }
        
        public static void Stop()
        {
            bootstrapper.ShutDown();
        }
        
        private static IKernel CreateKernel()
        {
            var kernel = new StandardKernel();
            try
            {
                kernel.Bind<Func<IKernel>>().ToMethod(ctx => () => new Bootstrapper().Kernel);
                kernel.Bind<IHttpModule>().To<HttpApplicationInitializationHttpModule>();

                // Each binding maps an interface to its Models class, and Ninject's default
                // transient scope builds a new instance per resolution.
                RegisterServices(kernel);
                return kernel;
            }
            catch
            {
                // A failed setup disposes the half-built kernel before rethrowing, so it is not
                // handed to the bootstrapper.
                kernel.Dispose();
                throw;
            }
        }
        
        private static void RegisterServices(IKernel kernel)
        {
            kernel.Bind<IPost>().To<Post>();
            kernel.Bind<IHome>().To<Home>();
            kernel.Bind<ILogin>().To<Login>();
        }        
    }
}
