// Stand-in for WebActivatorEx: runs the assembly's start methods, and its shutdown methods at unload.
using System;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            InvokeMethod = () => type.GetMethod(methodName).Invoke(null, null);
        }

        public Action InvokeMethod { get; private set; }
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
            // Only attributes on this one assembly are run, while WebActivatorEx looks through the
            // assemblies in the application's bin folder.
            foreach (PreApplicationStartMethodAttribute method in typeof(ActivationManager).Assembly.GetCustomAttributes(typeof(PreApplicationStartMethodAttribute), false))
            {
                if (method is ApplicationShutdownMethodAttribute)
                {
                    AppDomain.CurrentDomain.DomainUnload += (sender, e) => method.InvokeMethod();
                }
                else
                {
                    method.InvokeMethod();
                }
            }
        }
    }
}
