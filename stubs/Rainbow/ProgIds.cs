// Stands in for COM ProgID lookup (Type.GetTypeFromProgID), which Mono does not implement: a ProgID
// resolves to the loaded managed class that carries that [ProgId].
namespace ComStandIn
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public static class ProgIds
    {
        /// <summary>
        /// The managed class with this [ProgId]; otherwise, as on Windows, the registered COM class
        /// or null (under Mono always null).
        /// </summary>
        public static Type GetTypeFromProgID(string progID)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                Type t = types.FirstOrDefault(x => x.GetCustomAttributes(typeof(ProgIdAttribute), false).Any(p => ((ProgIdAttribute)p).Value == progID));
                if (t != null)
                    return t;
            }
            return Type.GetType("Mono.Runtime") == null ? Type.GetTypeFromProgID(progID) : null;
        }
    }
}
