/*
 * Holds an ordered list of TriggerRule entries and carries it through the engine's binary
 * serialization, named serialization and object-reference remapping. Each operation stops past
 * depth 7 and hands depth + 1 to the rules, so writer and reader always cover the same nesting.
 * The static methods give native code access through GC handles: they read depth and the cloning
 * flag from argument slots and return -1 when there is no result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

namespace UnityEngine.Analytics
{
    [Serializable]
    public class TriggerListContainer : IUnitySerializable
    {
        /// <summary>
        /// Starts as an empty list, so a fresh container serializes a count of zero; it becomes
        /// null only if null is assigned through rules.
        /// </summary>
        [SerializeField]
        protected internal List<TriggerRule> m_Rules = new List<TriggerRule>();

        public TriggerListContainer()
        {
        }

        protected internal TriggerListContainer(UIntPtr dummy)
        {
        }

        protected internal unsafe TriggerListContainer(UIntPtr dummy, long* args) : this(dummy)
        {
        }

        /// <summary>
        /// Internal accessor; SetRules below is the route native code uses to replace the list.
        /// </summary>
        internal List<TriggerRule> rules { get { return m_Rules; } set { m_Rules = value; } }

        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            if (depth > 7)
                return;
            // A null list is written as count 0, so the reader builds an empty list.
            if (m_Rules == null)
            {
                UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32(0);
                return;
            }
            // Null rules are written as a default TriggerRule, so the number of records matches
            // the count written here.
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteInt32(m_Rules.Count);
            for (var i0 = 0; i0 < m_Rules.Count; i0++)
            {
                (m_Rules[i0] != null ? m_Rules[i0] : new TriggerRule()).Unity_Serialize(depth + 1, cloningObject);
            }
        }

        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            if (depth > 7)
                return;
            var size = UnityEngine.Serialization.SerializedStateReader.Instance.ReadInt32();
            // Deserializing always replaces the list with a new one sized to the stored count, and
            // every entry comes back as a new TriggerRule, never null.
            m_Rules = new List<TriggerRule>(size);
            for (var i0 = 0; i0 < size; i0++)
            {
                TriggerRule value0 = new TriggerRule();
                value0.Unity_Deserialize(depth + 1, cloningObject);
                m_Rules.Add(value0);
            }
        }

        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth > 7)
                return;
            // Remapping leaves a null list and null entries alone.
            if (m_Rules == null)
                return;
            for (var i0 = 0; i0 < m_Rules.Count; i0++)
            {
                TriggerRule item0 = m_Rules[i0];
                if (item0 != null)
                    item0.Unity_RemapPPtrs(depth + 1, cloningObject);
            }
        }

        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* ptr = UnityEngine.Internal.SerializedData.Payload)
            {
                if (depth > 7)
                    return;
                if (m_Rules == null)
                {
                    // For a null list an empty sequence group is opened and closed, so the named
                    // reader still finds a group with zero entries.
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(ptr + 409), 0);
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                    return;
                }
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginSequenceGroup((IntPtr)(ptr + 409), m_Rules.Count);
                for (var i0 = 0; i0 < m_Rules.Count; i0++)
                {
                    TriggerRule item0 = m_Rules[i0] != null ? m_Rules[i0] : new TriggerRule();
                    // Each rule gets its own unnamed meta group; the EndMetaGroup after the loop
                    // closes the sequence group.
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup(IntPtr.Zero);
                    item0.Unity_NamedSerialize(depth + 1, cloningObject);
                    UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
            }
        }

        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* ptr = UnityEngine.Internal.SerializedData.Payload)
            {
                if (depth > 7)
                    return;
                // Both named methods use the same payload offset for the list tag; changing one
                // without the other breaks round trips.
                var size0 = UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginSequenceGroup((IntPtr)(ptr + 409));
                m_Rules = new List<TriggerRule>(size0);
                for (var i0 = 0; i0 < size0; i0++)
                {
                    TriggerRule value;
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup(IntPtr.Zero);
                    (value = new TriggerRule()).Unity_NamedDeserialize(depth + 1, cloningObject);
                    UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                    m_Rules.Add(value);
                }
                UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
            }
        }

        private static TriggerListContainer FromHandle(long instance)
        {
            return (TriggerListContainer)WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
        }

        public static unsafe long GetRules(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(FromHandle(instance).rules);
        }

        public static unsafe long SetRules(long instance, long* args)
        {
            // The replacement list arrives as a GC handle in the first argument slot.
            FromHandle(instance).rules = (List<TriggerRule>)WinRTBridge.GCHandledObjects.GCHandleToObject(*args);
            return -1L;
        }

        /// <summary>
        /// Depth is read as an int from the first 8-byte slot and cloningObject from the first byte
        /// of the second slot; nonzero means true.
        /// </summary>
        public static unsafe long InvokeUnityDeserialize(long instance, long* args)
        {
            FromHandle(instance).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
        {
            FromHandle(instance).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
        {
            FromHandle(instance).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
        {
            FromHandle(instance).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnitySerialize(long instance, long* args)
        {
            FromHandle(instance).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
