// Stand-in for Ninject (not served here): a kernel that keeps its bindings and makes instances from them.
using System;
using System.Collections.Generic;
using Ninject.Syntax;

namespace Ninject
{
    public interface IContext
    {
    }

    public interface IKernel : IDisposable
    {
        BindingToSyntax<T> Bind<T>();

        object Get(Type service);
    }

    public class StandardKernel : IKernel, IContext
    {
        private readonly Dictionary<Type, Func<IContext, object>> bindings = new Dictionary<Type, Func<IContext, object>>();

        public BindingToSyntax<T> Bind<T>()
        {
            return new BindingToSyntax<T>(method => this.bindings[typeof(T)] = method);
        }

        public object Get(Type service)
        {
            // An unbound type throws KeyNotFoundException in this stub, while Ninject self-binds
            // concrete classes and otherwise throws ActivationException.
            return this.bindings[service](this);
        }

        public void Dispose()
        {
            this.bindings.Clear();
        }
    }
}

namespace Ninject.Syntax
{
    public class BindingToSyntax<T>
    {
        private readonly Action<Func<IContext, object>> bind;

        public BindingToSyntax(Action<Func<IContext, object>> bind)
        {
            this.bind = bind;
        }

        public void To<TImplementation>() where TImplementation : T, new()
        {
            this.bind(ctx => new TImplementation());
        }

        public void ToMethod(Func<IContext, T> method)
        {
            this.bind(ctx => method(ctx));
        }
    }
}
