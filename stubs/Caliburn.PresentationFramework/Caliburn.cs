// STAND-IN for Caliburn 1.x (Caliburn.PresentationFramework), an MVVM framework no registry
// serves. It keeps what the wizard names: the application base class with its service
// container, and the attributes that mark asynchronous actions and their guards. The wizard's
// host (CSIViewModel) reads the attributes and does the work.
using System;
using System.Collections.Generic;
using System.Windows;
using CommonServiceLocator;

namespace Caliburn.PresentationFramework.ApplicationModel
{
    /// <summary>
    /// An application with a service container.
    /// </summary>
    public class CaliburnApplication : Application
    {
        private readonly SimpleContainer m_container = new SimpleContainer();

        public IServiceLocator Container
        {
            get { return m_container; }
        }
    }

    /// <summary>
    /// A service locator that creates an instance of the type asked for, once per key, and gives
    /// the same instance again.
    /// </summary>
    internal class SimpleContainer : ServiceLocatorImplBase
    {
        private readonly Dictionary<string, object> m_instances = new Dictionary<string, object>();

        protected override object DoGetInstance(Type serviceType, string key)
        {
            string name = serviceType.FullName + "/" + key;
            lock (m_instances)
            {
                object instance;
                if (!m_instances.TryGetValue(name, out instance))
                {
                    instance = Activator.CreateInstance(serviceType);
                    m_instances[name] = instance;
                }
                return instance;
            }
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            lock (m_instances)
            {
                List<object> all = new List<object>();
                foreach (object instance in m_instances.Values)
                {
                    if (serviceType.IsInstanceOfType(instance))
                    {
                        all.Add(instance);
                    }
                }
                return all;
            }
        }
    }
}

namespace Caliburn.PresentationFramework.Actions
{
    /// <summary>
    /// Marks a view-model method to run on a worker thread; BlockInteraction keeps the user from
    /// acting meanwhile.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AsyncActionAttribute : Attribute
    {
        public bool BlockInteraction { get; set; }
    }
}

namespace Caliburn.PresentationFramework.Filters
{
    /// <summary>
    /// Names the guard (a bool property or method) that must be true for the method to run.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class PreviewAttribute : Attribute
    {
        public PreviewAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; private set; }
    }
}
