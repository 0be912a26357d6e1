// Part of the stand-in for the Visual Studio host, not the real one. The EnvDTE and CommandBars
// interfaces are large; DynamicProxy implements them over the small plain classes of Dte.cs,
// which hold only the members that the add-in calls. A call is forwarded to the plain member of
// the same name; plain objects going out are wrapped, proxies coming in are unwrapped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Castle.DynamicProxy;

namespace VisualStudio
{
    /// <summary>Names the host interfaces that a plain class plays.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    class PlaysAttribute : Attribute
    {
        public Type[] Interfaces;

        public PlaysAttribute(params Type[] interfaces)
        {
            Interfaces = interfaces;
        }
    }

    public static class Proxies
    {
        private static ProxyGenerator _generator = new ProxyGenerator();

        private static Dictionary<object, object> _proxies = new Dictionary<object, object>();

        public static object Wrap(object plain)
        {
            PlaysAttribute plays = plain == null ? null : plain.GetType().GetCustomAttribute<PlaysAttribute>();
            if (plays == null)
                return plain;
            object proxy;
            if (!_proxies.TryGetValue(plain, out proxy))
            {
                proxy = _generator.CreateInterfaceProxyWithoutTarget(plays.Interfaces[0], plays.Interfaces.Skip(1).ToArray(), new Forwarder(plain));
                _proxies[plain] = proxy;
            }
            return proxy;
        }

        public static object Unwrap(object value)
        {
            IProxyTargetAccessor accessor = value as IProxyTargetAccessor;
            return accessor == null ? value : ((Forwarder)accessor.GetInterceptors()[0]).Plain;
        }

        class Forwarder : IInterceptor
        {
            public object Plain;

            public Forwarder(object plain)
            {
                Plain = plain;
            }

            public void Intercept(IInvocation invocation)
            {
                MethodInfo method = Plain.GetType().GetMethod(invocation.Method.Name);
                if (method == null)
                    throw new NotImplementedException("The host stand-in does not play " + invocation.Method.DeclaringType.Name + "." + invocation.Method.Name);
                object result;
                try
                {
                    result = method.Invoke(Plain, invocation.Arguments.Select(Unwrap).ToArray());
                }
                catch (TargetInvocationException ex)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    throw;
                }
                object[] items = result as object[];
                invocation.ReturnValue = items != null ? items.Select(Wrap).ToArray() : Wrap(result);
            }
        }
    }
}
