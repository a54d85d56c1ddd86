// Stand-in for WebActivatorEx (not served here): at ASP.NET pre-start it calls the start methods that the site's
// assemblies name in these attributes, and the shutdown methods when the application's domain unloads.
using System;
using System.Linq;
using System.Reflection;
using System.Web.Compilation;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            this.Type = type;
            this.MethodName = methodName;
        }

        public Type Type { get; private set; }

        public string MethodName { get; private set; }

        public void InvokeMethod()
        {
            this.Type.GetMethod(this.MethodName).Invoke(null, null);
        }
    }

    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName)
            : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            var attributes = BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                .SelectMany(a => a.GetCustomAttributes<PreApplicationStartMethodAttribute>()).ToList();
            // Start methods run in assembly order here, while WebActivatorEx also sorts them by
            // each attribute's Order property.
            foreach (var start in attributes.Where(a => !(a is ApplicationShutdownMethodAttribute)))
            {
                start.InvokeMethod();
            }
            AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
            {
                foreach (var stop in attributes.OfType<ApplicationShutdownMethodAttribute>())
                {
                    stop.InvokeMethod();
                }
            };
        }
    }
}
