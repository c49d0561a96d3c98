// Stands in for the RAINBOWOBJECTHANDLERSRV file cache, data reader and hierarchy reader: they
// write the type information, type description and instance data of the simulated controller to
// XML files and read them back, raising their progress and finished events.
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Xml.Linq;

    /// <summary>
    /// The items of a collection, the version of their data and the cache file they were read from
    /// or written to. The file format: &lt;cache version="..."&gt; with one &lt;item&gt; per struct,
    /// whose attributes are the struct's fields (an object field also gives its type code).
    /// </summary>
    public abstract class ItemCollection<T>
    {
        internal readonly List<T> Items;

        internal ItemCollection(IEnumerable<T> items, string version)
        {
            Items = items.ToList();
            Version = version;
        }

        internal ItemCollection(string path)
        {
            XElement root = XElement.Load(path);
            Version = (string)root.Attribute("version");
            Items = new List<T>();
            foreach (XElement e in root.Elements("item"))
            {
                object item = default(T);
                foreach (FieldInfo f in typeof(T).GetFields())
                {
                    XAttribute a = e.Attribute(f.Name);
                    if (a == null)
                        continue;
                    Type t = f.FieldType == typeof(object) ? Type.GetType("System." + (string)e.Attribute(f.Name + "Type")) : f.FieldType;
                    f.SetValue(item, t.IsEnum ? Enum.Parse(t, a.Value) : Convert.ChangeType(a.Value, t, CultureInfo.InvariantCulture));
                }
                Items.Add((T)item);
            }
            FileName = Path.GetFullPath(path);
        }

        public int Count { get { return Items.Count; } }
        public string FileName { get; private set; }
        public string Version { get; private set; }

        internal void Write(string path)
        {
            var root = new XElement("cache", new XAttribute("version", Version));
            foreach (T item in Items)
            {
                var e = new XElement("item");
                foreach (FieldInfo f in typeof(T).GetFields())
                {
                    object v = f.GetValue(item);
                    if (v == null)
                        continue;
                    e.SetAttributeValue(f.Name, v is float || v is double ? ((IFormattable)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture));
                    if (f.FieldType == typeof(object))
                        e.SetAttributeValue(f.Name + "Type", Type.GetTypeCode(v.GetType()));
                }
                root.Add(e);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            root.Save(path);
            FileName = Path.GetFullPath(path);
        }
    }

    internal static class CacheFile
    {
        /// <summary>
        /// A name without a directory goes to RainbowCache in the temp directory; a leading "$"
        /// is dropped.
        /// </summary>
        public static string Path(object name, string standard)
        {
            string s = Convert.ToString(name).TrimStart('$');
            s = string.IsNullOrEmpty(s) ? standard : s;
            return System.IO.Path.IsPathRooted(s) ? s : System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RainbowCache", s);
        }

        /// <summary>
        /// Runs the work now, or for an asynchronous call later: on the caller's synchronization
        /// context when it has one (as a COM server calls back into its apartment), else on the
        /// thread pool.
        /// </summary>
        public static void Run(bool async, Action work)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            if (!async)
                work();
            else if (context != null)
                context.Post(_ => work(), null);
            else
                ThreadPool.QueueUserWorkItem(_ => work());
        }
    }

    public class RainbowDataClass : RainbowData
    {
        public IRainbowObjectTypeInformationCollection ReadObjectTypeInformationFile(string FileName)
        {
            return File.Exists(FileName) ? new RainbowObjectTypeInformationCollectionClass(FileName) : null;
        }

        public IRainbowObjectTypeDescriptionCollection ReadObjectTypeDescriptionFile(string FileName)
        {
            return File.Exists(FileName) ? new RainbowObjectTypeDescriptionCollectionClass(FileName) : null;
        }

        public IRainbowObjectInstanceDataCollection ReadObjectInstanceDataFile(string FileName)
        {
            return File.Exists(FileName) ? new RainbowObjectInstanceDataCollectionClass(FileName) : null;
        }
    }

    /// <summary>
    /// Results: 0 done, 1 cancelled, a negative state on error.
    /// </summary>
    public class RainbowFileCacheClass : Bound, RainbowFileCache
    {
        volatile bool _cancel;

        public event _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler ReadObjectTypeInformationProgress;
        public event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler ReadObjectTypeDescriptionProgress;
        public event _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler ReadObjectInstanceDataProgress;
        public event _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler ReadObjectFilesFinished;
        public event _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler WriteObjectInstanceDataProgress;
        public event _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler WriteObjectInstanceDataFileFinished;

        public void Cancel()
        {
            _cancel = true;
        }

        /// <summary>
        /// Reads the three collections from the device and writes their files; without ForceRead
        /// a file whose version matches the device is read instead.
        /// </summary>
        public void ReadObjectFilesSecurity(ref object ObjTypeInfoFile, ref object ObjTypeDescFile, ref object ObjInstDataFile, string Department, int Language, int SecLevel, RainbowUnitSystemType_t UnitSystem, bool ForceRead, bool Async)
        {
            string ti = CacheFile.Path(ObjTypeInfoFile, "ObjTypeInfo.xml"), td = CacheFile.Path(ObjTypeDescFile, "ObjTypeDesc.xml"), id = CacheFile.Path(ObjInstDataFile, "ObjInstData.xml");
            ObjTypeInfoFile = ti;
            ObjTypeDescFile = td;
            ObjInstDataFile = id;
            Device d = Dev;
            _cancel = false;
            CacheFile.Run(Async, () =>
            {
                RainbowObjectTypeInformationCollectionClass oti = null;
                RainbowObjectTypeDescriptionCollectionClass otd = null;
                RainbowObjectInstanceDataCollectionClass oid = null;
                int result = d == null ? -7 : 0;
                if (d != null)
                {
                    string version = d.OSVersion, dataVersion = d.DataVersion(SecLevel, Language);
                    ReadObjectTypeInformationProgress?.Invoke(0);
                    if (ForceRead || !File.Exists(ti) || (oti = new RainbowObjectTypeInformationCollectionClass(ti)).Version != version)
                        (oti = new RainbowObjectTypeInformationCollectionClass(d.Types.Select(t => { ReadObjectTypeInformationProgress?.Invoke(t.Info.ObjectType); return t.Info; }), version)).Write(ti);
                    ReadObjectTypeDescriptionProgress?.Invoke(0, 0);
                    if (ForceRead || !File.Exists(td) || (otd = new RainbowObjectTypeDescriptionCollectionClass(td)).Version != version)
                        (otd = new RainbowObjectTypeDescriptionCollectionClass(d.Types.SelectMany(t => { ReadObjectTypeDescriptionProgress?.Invoke(t.Info.ObjectType, t.Info.MaxMember); return t.Members.Select(m => m.Desc); }), version)).Write(td);
                    ReadObjectInstanceDataProgress?.Invoke(string.Empty);
                    if (ForceRead || !File.Exists(id) || (oid = new RainbowObjectInstanceDataCollectionClass(id)).Version != dataVersion)
                    {
                        var items = new List<RainbowMemberInstanceData_t>();
                        int state;
                        foreach (Obj o in d.Objects.TakeWhile(o => !_cancel))
                        {
                            ReadObjectInstanceDataProgress?.Invoke(o.Id);
                            items.AddRange(d.ReadObjects(o.Id, Language, SecLevel, out state));
                        }
                        result = _cancel ? 1 : 0;
                        oid = _cancel ? null : new RainbowObjectInstanceDataCollectionClass(items, dataVersion);
                        if (oid != null)
                            oid.Write(id);
                    }
                }
                ReadObjectFilesFinished?.Invoke(result, result == 0 ? string.Empty : Device.Errors[Math.Abs(result) == 1 ? 8 : -result], oti, otd, oid);
            });
        }

        /// <summary>
        /// Writes the writable members of an instance data file to the device (without
        /// WriteAllMembers only those that differ); failures go to the state text file.
        /// </summary>
        public void WriteObjectInstanceDataFile(ref object ObjInstDataFile, ref object ObjTypeDescFile, bool WriteAllMembers, string StateTextFile, bool Async)
        {
            string id = CacheFile.Path(ObjInstDataFile, "ObjInstData.xml"), td = CacheFile.Path(ObjTypeDescFile, "ObjTypeDesc.xml");
            Device d = Dev;
            _cancel = false;
            CacheFile.Run(Async, () =>
            {
                var states = new List<string>();
                RainbowObjectInstanceDataCollectionClass oid = File.Exists(id) ? new RainbowObjectInstanceDataCollectionClass(id) : null;
                int result = d == null ? -7 : oid == null ? -1 : 0;
                WriteObjectInstanceDataProgress?.Invoke(string.Empty, 0);
                for (int i = 0; result == 0 && i < oid.Count && !_cancel; i++)
                {
                    RainbowMemberInstanceData_t v = oid.Items[i];
                    string oidId = Device.Id(v.ObjectType, v.UniqueId, v.MemberId);
                    Obj o;
                    MemberType m;
                    int state;
                    if (d.Find(oidId, -1, out o, out m) == 0 && m.Write >= 0 && (WriteAllMembers || !Equals(d.Read(oidId, -1, -1, out state), v.Value)))
                    {
                        state = d.Write(oidId, -1, v.Value, -1);
                        if (state != 0)
                            states.Add(oidId + ": " + Device.Errors[state]);
                    }
                    WriteObjectInstanceDataProgress?.Invoke(oidId, 100 * (i + 1) / oid.Count);
                }
                result = _cancel ? 1 : result;
                bool written = !string.IsNullOrEmpty(StateTextFile);
                if (written)
                    File.WriteAllLines(StateTextFile, states);
                WriteObjectInstanceDataFileFinished?.Invoke(result, result < 0 ? Device.Errors[result == -7 ? 7 : 1] : string.Join("\n", states), written, oid, File.Exists(td) ? new RainbowObjectTypeDescriptionCollectionClass(td) : null);
            });
        }
    }

    /// <summary>
    /// Walks the device's object tree from RootObjectId (empty: the root) and reports each object.
    /// </summary>
    public class RainbowHierarchyClass : Bound, RainbowHierarchy
    {
        public event _IRainbowHierarchyEvents_ReadHierarchy2EventHandler ReadHierarchy2;
        public event _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler ReadHierarchyFinished;

        public void ReadHierarchy(IRainbowObjectTypeInformationCollection ObjTypeInfoCol, IRainbowObjectTypeDescriptionCollection ObjTypeDescCol, string RootObjectId, int Language, string Separator, bool Async)
        {
            Device d = Dev;
            CacheFile.Run(Async, () =>
            {
                Obj root = null;
                MemberType m;
                int state = d == null ? 7 : string.IsNullOrEmpty(RootObjectId) ? 0 : d.Find(RootObjectId, -1, out root, out m) == 1 ? 1 : 0;
                if (state == 0)
                    Walk(root ?? d.Objects[0], ObjTypeDescCol, Separator);
                ReadHierarchyFinished?.Invoke(-state, state == 0 ? string.Empty : Device.Errors[state]);
            });
        }

        void Walk(Obj o, object otd, string separator)
        {
            ReadHierarchy2?.Invoke(o.Id, -1, Device.HierarchyName(o, separator, true), o.Children.Count > 0, otd, o.Parent == null ? string.Empty : o.Parent.Id);
            foreach (Obj c in o.Children)
                Walk(c, otd, separator);
        }
    }
}
