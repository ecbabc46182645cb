using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace ICV.Tests.UI
{
    /// <summary>
    /// An object of a large interface (IDataContainer, IViewFunctions) for a test: the members the
    /// test names answer through its functions (property getters as "get_Name"; out arguments are
    /// written into the array), every other call returns the default of its type.
    /// </summary>
    public class InterfaceFake<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> answers = new Dictionary<string, Func<object[], object>>();

        /// <summary>The calls in order: the member name and its arguments.</summary>
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        public InterfaceFake() : base(typeof(T))
        {
        }

        public T Instance
        {
            get { return (T)GetTransparentProxy(); }
        }

        public InterfaceFake<T> On(string member, Func<object[], object> answer)
        {
            answers[member] = answer;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object[] args = call.Args;
            lock (Calls)
            {
                Calls.Add(new KeyValuePair<string, object[]>(method.Name, args));
            }
            Func<object[], object> answer;
            object ret;
            if (answers.TryGetValue(method.Name, out answer))
            {
                ret = answer(args);
            }
            else
            {
                ret = method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            }
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
