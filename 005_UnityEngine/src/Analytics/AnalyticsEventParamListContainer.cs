/*
 * Wraps a list of AnalyticsEventParam so it can pass through the engine's serialization streams.
 * The positional pair writes or reads a count followed by each element's own record. The named
 * pair opens a sequence group sized to the count and wraps each element in an unnamed meta group.
 * Writing never stores null: a null list goes out as zero elements and a null entry as a blank
 * param, so reading back gives an empty list or blank entries. Every pass does nothing at depth
 * above 7, and a read pass replaces m_Parameters with a new list.
 */
using System;
using System.Runtime;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    [Serializable]
    public class AnalyticsEventParamListContainer : IUnitySerializable
    {
#pragma warning disable 169
#pragma warning disable 649
#pragma warning disable 67
        /// <summary>
        /// Starts empty, not null. The setter can still make it null, and the serializers treat a
        /// null list as zero elements.
        /// </summary>
        [SerializeField]
        protected internal List<AnalyticsEventParam> m_Parameters = new List<AnalyticsEventParam>();

#pragma warning restore 169
#pragma warning restore 649
#pragma warning restore 67
        public AnalyticsEventParamListContainer() {}
        public List<AnalyticsEventParam> parameters {
            get
            {
                return m_Parameters;
            }
            // Stores the caller's list reference itself, so later changes to that list show up
            // here and in serialized output.
            set { m_Parameters = value; }
        }
        protected internal AnalyticsEventParamListContainer(System.UIntPtr dummy) {}
        protected internal unsafe AnalyticsEventParamListContainer(System.UIntPtr dummy, long* args) : this(dummy) {}
        /// <summary>
        /// The else pairs with the inner null test, so both branches sit under the depth check. At
        /// depth 8 nothing is written, and Unity_Deserialize at that depth reads nothing.
        /// </summary>
        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            if (depth <= 7) if (m_Parameters == null) Serialization.SerializedStateWriter.Instance.WriteInt32(0); else
            {
                Serialization.SerializedStateWriter.Instance.WriteInt32(m_Parameters.Count);
                // For a list [p, null] this writes 2, then p's record, then a blank param's
                // record, so the count always matches the number of records. The blank is not put
                // back into the list.
                for (var i = 0; i < m_Parameters.Count; i++)
                {
                    (m_Parameters[i] != null ? m_Parameters[i] : new AnalyticsEventParam((UnityEngine.IUnitySerializable)null)).Unity_Serialize(depth + 1, cloningObject);
                }
            }
        }
        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            if (depth <= 7)
            {
                // A negative count makes the List constructor throw. A count of 0 gives an empty
                // list, so a list written as null comes back empty.
                var array_size = Serialization.SerializedStateReader.Instance.ReadInt32();
                m_Parameters = new List<AnalyticsEventParam>(array_size);
                for (var i = 0; i < array_size; i++)
                {
                    // Each entry is a fresh param filled only from the stream, so nothing from the
                    // previous list carries over.
                    var value = new AnalyticsEventParam((IUnitySerializable)null);
                    value.Unity_Deserialize(depth + 1, cloningObject); m_Parameters.Add(value);
                }
            }
        }
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            // Walks the existing list without creating anything, skipping a null list and null
            // entries.
            if (depth <= 7) if (m_Parameters != null)
                {
                    foreach (var item in m_Parameters)
                    {
                        if (item != null) item.Unity_RemapPPtrs(depth + 1, cloningObject);
                    }
                }
        }
        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                if (depth <= 7) if (m_Parameters == null) {
                        // A null list still yields a well-formed sequence, opened with count 0 and
                        // closed at once, so the reader's BeginSequenceGroup returns 0.
                        Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((System.IntPtr)cls_Name + 78, 0);
                        Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                    } else
                    {
                        Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((System.IntPtr)cls_Name + 78, m_Parameters.Count);
                        for (var i = 0; i < m_Parameters.Count; i++)
                        {
                            var value = m_Parameters[i] != null ? m_Parameters[i] : new AnalyticsEventParam((UnityEngine.IUnitySerializable)null);
                            // Each element gets its own group with a zero pointer in place of a
                            // name offset; the reader opens its groups the same way.
                            Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((System.IntPtr)0);
                            value.Unity_NamedSerialize(depth + 1, cloningObject);
                            Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                        }
                        // Closes the sequence opened above; both writer and reader pair
                        // BeginSequenceGroup with EndMetaGroup.
                        Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                    }
            }
        }
        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                if (depth <= 7)
                {
                    // The count comes from the sequence header that Unity_NamedSerialize wrote
                    // under the same offset.
                    var array_size = Serialization.SerializedNamedStateReader.Instance.BeginSequenceGroup((System.IntPtr)cls_Name + 78);
                    m_Parameters = new List<AnalyticsEventParam>(array_size);
                    for (var i = 0; i < array_size; i++)
                    {
                        var value = new AnalyticsEventParam((IUnitySerializable)null);
                        Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((System.IntPtr)0);
                        value.Unity_NamedDeserialize(depth + 1, cloningObject);
                        Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                        m_Parameters.Add(value);
                    }
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }

        public static unsafe long GetParameters(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).parameters);
        }

        /// <summary>
        /// args[0] holds a GC handle for the new list, which the setter stores as it is.
        /// </summary>
        public static unsafe long SetParameters(long instance, long* args)
        {
            ((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).parameters = (List<AnalyticsEventParam>)WinRTBridge.GCHandledObjects.GCHandleToObject(*args);
            return -1L;
        }

        public static unsafe long InvokeUnityDeserialize(long instance, long* args)
        {
            ((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
        {
            ((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
        {
            ((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
        {
            ((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnitySerialize(long instance, long* args)
        {
            ((AnalyticsEventParamListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
