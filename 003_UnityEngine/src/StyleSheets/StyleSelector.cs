/*
 * Holds one selector of a style sheet rule as an array of parts plus its relationship to the
 * previous selector, and moves that state through two stream formats. Unity_Serialize and
 * Unity_Deserialize use a plain sequence of values, while the Named pair tags the same values with
 * names taken from a shared buffer. In each pair the reader must consume values in exactly the
 * order the writer produced them. The static Get/Set and Invoke methods let code holding only a
 * handle value reach the fields, properties and serialization methods, unpacking arguments from a
 * raw pointer.
 */
using System;
using System.Linq;
using UnityEngine.Bindings;
using UnityEngine.Internal;
using UnityEngine.Serialization;
using WinRTBridge;

namespace UnityEngine.StyleSheets
{
    // This class represents a style selector in a RuleSet as it was written in a StyleSheet.
    [Serializable]
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public partial class StyleSelector : IUnitySerializable
    {
        /// <summary>
        /// Backing field for parts; a null array is written as an empty sequence by both
        /// serializers.
        /// </summary>
        [SerializeField]
        protected internal StyleSelectorPart[] m_Parts;

        public StyleSelectorPart[] parts
        {
            get => m_Parts;
            [VisibleToOtherModules("UnityEngine.UIElementsModule")] internal set => m_Parts = value;
        }

        // Relationship to previous selector in StyleSheet order.
        [SerializeField]
        protected internal StyleSelectorRelationship m_PreviousRelationship;

        public StyleSelectorRelationship previousRelationship
        {
            get => m_PreviousRelationship;
            [VisibleToOtherModules("UnityEngine.UIElementsModule")] internal set => m_PreviousRelationship = value;
        }

        /// <summary>
        /// Both masks start at -1, with every bit set; no serialization method here touches them,
        /// and only the static accessors below expose them.
        /// </summary>
        [VisibleToOtherModules("UnityEngine.UIElementsModule")]
        internal int pseudoStateMask = -1;
        [VisibleToOtherModules("UnityEngine.UIElementsModule")]
        internal int negatedPseudoStateMask = -1;

        /// <summary>
        /// Joins each part's string with a comma and space, so two parts rendering as a and b give
        /// "a, b".
        /// </summary>
        public override string ToString() => string.Join(", ", parts.Select(p => p.ToString()).ToArray());

        public StyleSelector()
        {
        }

        /// <summary>
        /// Leaves every field at its initializer; the handle argument is not used.
        /// </summary>
        protected internal StyleSelector(UIntPtr handle)
        {
        }

        public virtual void Unity_Serialize(int depth, bool cloningObject)
        {
            var writer = SerializedStateWriter.Instance;
            // Parts are written only at depth 7 or less, and each part receives depth + 1;
            // Unity_Deserialize applies the same test so both sides stay aligned.
            if (depth <= 7)
            {
                // A null array counts as zero, so the stream holds a count of 0 and no elements.
                int count = m_Parts == null ? 0 : m_Parts.Length;
                writer.WriteInt32(count);
                for (int i = 0; i < count; i++)
                    m_Parts[i].Unity_Serialize(depth + 1, cloningObject);
            }
            // Written at any depth, after the parts, matching the read order in Unity_Deserialize.
            writer.WriteInt32((int)m_PreviousRelationship);
        }

        public virtual void Unity_Deserialize(int depth, bool cloningObject)
        {
            var reader = SerializedStateReader.Instance;
            if (depth <= 7)
            {
                // The count read here sizes a fresh array, so an array that was null when written
                // comes back empty rather than null.
                m_Parts = new StyleSelectorPart[reader.ReadInt32()];
                for (int i = 0; i < m_Parts.Length; i++)
                {
                    // StyleSelectorPart is a value type here, so each element is filled in a local
                    // and then copied into its slot.
                    var part = default(StyleSelectorPart);
                    part.Unity_Deserialize(depth + 1, cloningObject);
                    m_Parts[i] = part;
                }
            }
            m_PreviousRelationship = (StyleSelectorRelationship)reader.ReadInt32();
        }

        /// <summary>
        /// Nothing to remap: the parts and the relationship are plain values, holding no object
        /// references.
        /// </summary>
        public virtual void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }

        public virtual unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            // Pinning the shared name buffer keeps the name pointers, formed as offsets into it,
            // valid for every call in this block.
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                var writer = SerializedNamedStateWriter.Instance;
                if (depth <= 7)
                {
                    int count = m_Parts == null ? 0 : m_Parts.Length;
                    // The sequence group carries the element count along with its name; the
                    // EndMetaGroup after the loop is the call that closes it.
                    writer.BeginSequenceGroup((IntPtr)(names + 70), count);
                    for (int i = 0; i < count; i++)
                    {
                        // Each element sits in its own meta group, with IntPtr.Zero passed as its
                        // name.
                        writer.BeginMetaGroup(IntPtr.Zero);
                        m_Parts[i].Unity_NamedSerialize(depth + 1, cloningObject);
                        writer.EndMetaGroup();
                    }
                    writer.EndMetaGroup();
                }
                // As in Unity_Serialize, the relationship is written outside the depth test.
                writer.WriteInt32((int)m_PreviousRelationship, (IntPtr)(names + 78));
            }
        }

        public virtual unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &SerializationBuffer.NamedStateBuffer[0])
            {
                var reader = SerializedNamedStateReader.Instance;
                if (depth <= 7)
                {
                    // The reader's sequence group returns the stored element count, which sizes
                    // the new array.
                    m_Parts = new StyleSelectorPart[reader.BeginSequenceGroup((IntPtr)(names + 70))];
                    for (int i = 0; i < m_Parts.Length; i++)
                    {
                        var part = default(StyleSelectorPart);
                        reader.BeginMetaGroup(IntPtr.Zero);
                        part.Unity_NamedDeserialize(depth + 1, cloningObject);
                        reader.EndMetaGroup();
                        m_Parts[i] = part;
                    }
                    // Pairs with BeginSequenceGroup above, mirroring the writer.
                    reader.EndMetaGroup();
                }
                m_PreviousRelationship = (StyleSelectorRelationship)reader.ReadInt32((IntPtr)(names + 78));
            }
        }

        /// <summary>
        /// Converts m_Parts to a handle value; SetPartsFieldHandle does the reverse through a
        /// pinned array object.
        /// </summary>
        public static long GetPartsFieldHandle(object instance) =>
            GCHandledObjects.ArrayToGCHandle(((StyleSelector)instance).m_Parts);

        public static void SetPartsFieldHandle(object instance, long value) =>
            ((StyleSelector)instance).m_Parts = (StyleSelectorPart[])GCHandledObjects.GCHandleToPinnedArrayObject(value);

        public static int GetPreviousRelationshipField(object instance) =>
            (int)((StyleSelector)instance).m_PreviousRelationship;

        public static void SetPreviousRelationshipField(object instance, int value) =>
            ((StyleSelector)instance).m_PreviousRelationship = (StyleSelectorRelationship)value;

        public static int GetPseudoStateMaskValue(object instance) =>
            ((StyleSelector)instance).pseudoStateMask;

        public static void SetPseudoStateMaskValue(object instance, int value) =>
            ((StyleSelector)instance).pseudoStateMask = value;

        public static int GetNegatedPseudoStateMaskValue(object instance) =>
            ((StyleSelector)instance).negatedPseudoStateMask;

        public static void SetNegatedPseudoStateMaskValue(object instance, int value) =>
            ((StyleSelector)instance).negatedPseudoStateMask = value;

        /// <summary>
        /// Turns a handle value back into the selector that every Invoke method acts on; the cast
        /// throws InvalidCastException if the handle refers to another type.
        /// </summary>
        static StyleSelector FromHandle(long instance) =>
            (StyleSelector)GCHandledObjects.GCHandleToObject(instance);

        /// <summary>
        /// Getters return their result packed into a new handle value.
        /// </summary>
        public static unsafe long InvokeGetParts(long instance, long* args) =>
            GCHandledObjects.ObjectToGCHandle(FromHandle(instance).parts);

        public static unsafe long InvokeGetPreviousRelationship(long instance, long* args) =>
            GCHandledObjects.ObjectToGCHandle(FromHandle(instance).previousRelationship);

        public static unsafe long InvokeSetParts(long instance, long* args)
        {
            // The first argument slot holds the handle of the new array.
            FromHandle(instance).parts = (StyleSelectorPart[])GCHandledObjects.GCHandleToPinnedArrayObject(*args);
            // Every setter and void wrapper here returns -1, since there is no result to hand
            // back.
            return -1L;
        }

        public static unsafe long InvokeSetPreviousRelationship(long instance, long* args)
        {
            // Reads an int from the start of the first argument slot as the enum's numeric value.
            FromHandle(instance).previousRelationship = (StyleSelectorRelationship)(*(int*)args);
            return -1L;
        }

        public static unsafe long InvokeToString(long instance, long* args) =>
            GCHandledObjects.ObjectToGCHandle(FromHandle(instance).ToString());

        public static unsafe long InvokeUnityDeserialize(long instance, long* args)
        {
            // Depth is an int at the start of the first 8-byte slot and cloningObject a byte at
            // the start of the second, where any nonzero byte means true.
            FromHandle(instance).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
        {
            // Same argument layout as InvokeUnityDeserialize.
            FromHandle(instance).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
        {
            // Same argument layout as InvokeUnityDeserialize.
            FromHandle(instance).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
        {
            // Same argument layout; the call itself does nothing.
            FromHandle(instance).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnitySerialize(long instance, long* args)
        {
            // Same argument layout as InvokeUnityDeserialize.
            FromHandle(instance).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
