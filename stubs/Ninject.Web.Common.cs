// Stand-in for Ninject.Web.Common (not served here): keeps the application's kernel and hands it to the HTTP modules.
using System;
using System.Web;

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
        }

        public void ShutDown()
        {
            if (kernel != null)
            {
                kernel.Dispose();
                kernel = null;
            }
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            ((IHttpModule)new Bootstrapper().Kernel.Get(typeof(IHttpModule))).Init(context);
        }

        public void Dispose()
        {
        }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        /// <summary>
        /// Init does nothing in this stub, unlike Ninject, whose module releases request-scoped
        /// objects when each request ends.
        /// </summary>
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }
}
