// Stands in for COM ProgID and CLSID lookup (Type.GetTypeFromProgID, Type.GetTypeFromCLSID), which
// Mono does not implement: a ProgID or CLSID resolves to the loaded managed class that carries
// that [ProgId] or [Guid].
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
            Type t = Find(x => x.GetCustomAttributes(typeof(ProgIdAttribute), false).Any(p => ((ProgIdAttribute)p).Value == progID));
            if (t != null)
                return t;
            return Type.GetType("Mono.Runtime") == null ? Type.GetTypeFromProgID(progID) : null;
        }

        /// <summary>
        /// The managed class with this [Guid]; otherwise, as on Windows, the COM class of that
        /// CLSID (under Mono null).
        /// </summary>
        public static Type GetTypeFromCLSID(Guid clsid)
        {
            Type t = Find(x => x.IsClass && x.IsDefined(typeof(GuidAttribute), false) && x.GUID == clsid);
            if (t != null)
                return t;
            return Type.GetType("Mono.Runtime") == null ? Type.GetTypeFromCLSID(clsid) : null;
        }

        static Type Find(Func<Type, bool> match)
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
                Type t = types.FirstOrDefault(match);
                if (t != null)
                    return t;
            }
            return null;
        }
    }
}
