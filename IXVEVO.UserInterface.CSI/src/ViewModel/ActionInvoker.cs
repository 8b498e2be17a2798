using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Caliburn.PresentationFramework.Actions;
using Caliburn.PresentationFramework.Filters;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
    /// <summary>
    /// Runs a view-model method as the wizard's actions run: one marked [AsyncAction] on a worker
    /// thread, with the user's interaction blocked meanwhile when it says BlockInteraction; one
    /// marked [Preview("CanX")] only while its guard CanX (a bool property or method) is true.
    /// </summary>
    public static class ActionInvoker
    {
        private static int s_blocking;

        /// <summary>
        /// Raised when a blocking action starts or the last one ends.
        /// </summary>
        public static event EventHandler InteractionBlockedChanged;

        /// <summary>
        /// True while a blocking action runs.
        /// </summary>
        public static bool IsInteractionBlocked
        {
            get { return s_blocking > 0; }
        }

        /// <summary>
        /// Runs target's public method methodName with args; false when a guard refused it.
        /// </summary>
        public static bool Run(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            foreach (PreviewAttribute preview in method.GetCustomAttributes(typeof(PreviewAttribute), true))
            {
                if (!Guard(target, preview.MethodName))
                {
                    return false;
                }
            }
            AsyncActionAttribute async = (AsyncActionAttribute)method.GetCustomAttributes(typeof(AsyncActionAttribute), true).FirstOrDefault();
            if (async == null)
            {
                method.Invoke(target, args);
                return true;
            }
            if (async.BlockInteraction)
            {
                Block(1);
            }
            new Thread(() =>
            {
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException ex)
                {
                    Trace.WriteLine("Action " + methodName + " failed: " + ex.InnerException);
                }
                finally
                {
                    if (async.BlockInteraction)
                    {
                        Block(-1);
                    }
                }
            }) { IsBackground = true, Name = methodName }.Start();
            return true;
        }

        private static bool Guard(object target, string name)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            object value = property != null ? property.GetValue(target, null) : target.GetType().GetMethod(name, Type.EmptyTypes).Invoke(target, null);
            return (bool)value;
        }

        private static void Block(int change)
        {
            Interlocked.Add(ref s_blocking, change);
            EventHandler handler = InteractionBlockedChanged;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }
    }
}
