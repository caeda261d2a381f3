// Stand-in for the engine's serializer streams (UnityEngine.Serialization).
// SerializedStateWriter/Reader write and read one in-memory stream in order (Align pads to 4
// bytes); the named writer/reader keep a value per name pointer inside nested groups;
// PPtrRemapper maps old objects to new ones, identity when none is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine.Serialization
{
    public class SerializedStateWriter
    {
        public static SerializedStateWriter Instance = new SerializedStateWriter();
        internal MemoryStream stream = new MemoryStream();
        internal List<object> objects = new List<object>();
        BinaryWriter writer;

        public SerializedStateWriter() { writer = new BinaryWriter(stream); }

        /// <summary>Starts a new stream, as the engine does before serializing an object.</summary>
        public void Reset()
        {
            stream.SetLength(0);
            objects.Clear();
        }

        public void Align()
        {
            while (stream.Position % 4 != 0) writer.Write((byte)0);
        }

        public void WriteInt32(int value) { writer.Write(value); }
        public void WriteSingle(float value) { writer.Write(value); }
        public void WriteBoolean(bool value) { writer.Write(value); }

        public void WriteString(string value)
        {
            if (value == null) { writer.Write(-1); return; }
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        public void WriteUnityEngineObject(object value)
        {
            objects.Add(value);
            writer.Write(objects.Count - 1);
        }

        public void WriteMatrix4x4(ref Matrix4x4 value)
        {
            for (int i = 0; i < 16; i++) writer.Write(value[i]);
        }
    }

    public class SerializedStateReader
    {
        public static SerializedStateReader Instance = new SerializedStateReader();
        MemoryStream stream = new MemoryStream();
        List<object> objects = new List<object>();
        BinaryReader reader;

        public SerializedStateReader() { reader = new BinaryReader(stream); }

        /// <summary>Reads from the start of what the writer holds.</summary>
        public void Reset()
        {
            stream = new MemoryStream(SerializedStateWriter.Instance.stream.ToArray());
            objects = new List<object>(SerializedStateWriter.Instance.objects);
            reader = new BinaryReader(stream);
        }

        public void Align()
        {
            while (stream.Position % 4 != 0) reader.ReadByte();
        }

        public int ReadInt32() { return reader.ReadInt32(); }
        public float ReadSingle() { return reader.ReadSingle(); }
        public bool ReadBoolean() { return reader.ReadBoolean(); }

        public string ReadString()
        {
            int length = reader.ReadInt32();
            return length < 0 ? null : Encoding.UTF8.GetString(reader.ReadBytes(length));
        }

        public object ReadUnityEngineObject()
        {
            return objects[reader.ReadInt32()];
        }

        public Matrix4x4 ReadMatrix4x4()
        {
            Matrix4x4 m = new Matrix4x4();
            for (int i = 0; i < 16; i++) m[i] = reader.ReadSingle();
            return m;
        }
    }

    /// <summary>A group of named values, or a sequence of unnamed ones.</summary>
    internal class NamedGroup
    {
        internal readonly Dictionary<IntPtr, object> values = new Dictionary<IntPtr, object>();
        internal readonly List<object> items = new List<object>();
        internal bool sequence;
        internal int length;
        internal int next;

        internal void Put(IntPtr name, object value)
        {
            if (sequence) items.Add(value); else values[name] = value;
        }

        internal object Get(IntPtr name)
        {
            if (sequence) return next < items.Count ? items[next++] : null;
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }

    public class SerializedNamedStateWriter
    {
        public static SerializedNamedStateWriter Instance = new SerializedNamedStateWriter();
        internal NamedGroup root = new NamedGroup();
        readonly Stack<NamedGroup> groups = new Stack<NamedGroup>();

        public SerializedNamedStateWriter() { groups.Push(root); }

        public void Reset()
        {
            root = new NamedGroup();
            groups.Clear();
            groups.Push(root);
        }

        void Begin(IntPtr name, NamedGroup group)
        {
            groups.Peek().Put(name, group);
            groups.Push(group);
        }

        public void BeginMetaGroup(IntPtr name) { Begin(name, new NamedGroup()); }
        public void BeginSequenceGroup(IntPtr name, int length) { Begin(name, new NamedGroup { sequence = true, length = length }); }
        public void EndMetaGroup() { groups.Pop(); }
        public void Align() { }

        public void WriteInt32(int value, IntPtr name) { groups.Peek().Put(name, value); }
        public void WriteSingle(float value, IntPtr name) { groups.Peek().Put(name, value); }
        public void WriteBoolean(bool value, IntPtr name) { groups.Peek().Put(name, value); }
        public void WriteString(string value, IntPtr name) { groups.Peek().Put(name, value); }
        public void WriteUnityEngineObject(object value, IntPtr name) { groups.Peek().Put(name, value); }
        public void WriteMatrix4x4(ref Matrix4x4 value, IntPtr name) { groups.Peek().Put(name, value); }
    }

    public class SerializedNamedStateReader
    {
        public static SerializedNamedStateReader Instance = new SerializedNamedStateReader();
        readonly Stack<NamedGroup> groups = new Stack<NamedGroup>();

        public SerializedNamedStateReader() { Reset(); }

        /// <summary>Reads from the start of what the named writer holds.</summary>
        public void Reset()
        {
            groups.Clear();
            groups.Push(SerializedNamedStateWriter.Instance.root);
            Rewind(SerializedNamedStateWriter.Instance.root);
        }

        static void Rewind(NamedGroup group)
        {
            group.next = 0;
            foreach (object value in group.values.Values)
                if (value is NamedGroup g) Rewind(g);
            foreach (object value in group.items)
                if (value is NamedGroup g) Rewind(g);
        }

        NamedGroup Enter(IntPtr name)
        {
            NamedGroup group = groups.Peek().Get(name) as NamedGroup ?? new NamedGroup();
            groups.Push(group);
            return group;
        }

        public void BeginMetaGroup(IntPtr name) { Enter(name); }
        public int BeginSequenceGroup(IntPtr name) { return Enter(name).length; }
        public void EndMetaGroup() { groups.Pop(); }
        public void Align() { }

        T Read<T>(IntPtr name)
        {
            object value = groups.Peek().Get(name);
            return value is T t ? t : default(T);
        }

        public int ReadInt32(IntPtr name) { return Read<int>(name); }
        public float ReadSingle(IntPtr name) { return Read<float>(name); }
        public bool ReadBoolean(IntPtr name) { return Read<bool>(name); }
        public string ReadString(IntPtr name) { return Read<string>(name); }
        public object ReadUnityEngineObject(IntPtr name) { return Read<object>(name); }
        public Matrix4x4 ReadMatrix4x4(IntPtr name) { return Read<Matrix4x4>(name); }
    }

    public class PPtrRemapper
    {
        public static PPtrRemapper Instance = new PPtrRemapper();
        readonly Dictionary<object, object> map = new Dictionary<object, object>();

        public void Set(object oldInstance, object newInstance) { map[oldInstance] = newInstance; }
        public void Clear() { map.Clear(); }

        public object GetNewInstanceToReplaceOldInstance(object oldInstance)
        {
            object replacement;
            return oldInstance != null && map.TryGetValue(oldInstance, out replacement) ? replacement : oldInstance;
        }
    }
}
