/*
 * GUISettings stores click-selection flags for words and lines, cursor and selection colours, and
 * a cursor flash speed, each as a serialized field behind a property. Only cursorFlashSpeed adds
 * logic: it falls back to a native value while the stored speed is negative. Four methods write
 * and read the fields in one fixed order: the two bools, the cursor colour, the speed and then the
 * selection colour, with an Align between them. Each writer must change together with its reader,
 * or values land in the wrong fields.
 */
using System;
using UnityEngine.Bindings;

namespace UnityEngine
{
    [Serializable]
    [NativeHeader("Modules/IMGUI/GUISkin.bindings.h")]
    public sealed partial class GUISettings : IUnitySerializable
    {
        /// <summary>
        /// Returns the speed reported by the engine's internal call. The getter below uses it
        /// whenever m_CursorFlashSpeed is negative.
        /// </summary>
        private static float Internal_GetCursorFlashSpeed()
        {
            return UnityEngineProxy.InternalCalls.GUISettings_CUSTOM_Internal_GetCursorFlashSpeed();
        }
        /// <summary>
        /// Leaves every field at its initializer: both flags true, a white cursor and a speed of
        /// -1.
        /// </summary>
        public GUISettings()
        {
        }

        public bool doubleClickSelectsWord
        {
            get
            {
                return m_DoubleClickSelectsWord;
            }

            set
            {
                m_DoubleClickSelectsWord = value;
            }
        }

        public bool tripleClickSelectsLine
        {
            get
            {
                return m_TripleClickSelectsLine;
            }

            set
            {
                m_TripleClickSelectsLine = value;
            }
        }

        public Color cursorColor
        {
            get
            {
                return m_CursorColor;
            }

            set
            {
                m_CursorColor = value;
            }
        }

        public float cursorFlashSpeed
        {
            get
            {
                // A negative value means unset, so the default -1 yields the native speed, while 0
                // or 2.5 is returned as stored. The setter does no check, so assigning any
                // negative value switches back to the native speed.
                if (m_CursorFlashSpeed >= 0)
                    return m_CursorFlashSpeed;
                return GUISettings.Internal_GetCursorFlashSpeed();
            }
            set
            {
                m_CursorFlashSpeed = value;
            }
        }

        public Color selectionColor
        {
            get
            {
                return m_SelectionColor;
            }

            set
            {
                m_SelectionColor = value;
            }
        }

        [SerializeField]
        protected internal bool m_DoubleClickSelectsWord = true;
        [SerializeField]
        protected internal bool m_TripleClickSelectsLine = true;
        [SerializeField]
        protected internal Color m_CursorColor = Color.white;
        /// <summary>
        /// -1 is the "not set" marker that the cursorFlashSpeed getter tests for.
        /// </summary>
        [SerializeField]
        protected internal float m_CursorFlashSpeed = -1;
        [SerializeField]
        protected internal Color m_SelectionColor = new Color(0.5f, 0.5f, 1f);
        /// <summary>
        /// Writes the fields in declaration order through the shared SerializedStateWriter.
        /// Unity_Deserialize reads them in the same order, so any reordered or added field must be
        /// mirrored there.
        /// </summary>
        public void Unity_Serialize(int depth, bool cloningObject)
        {
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(m_DoubleClickSelectsWord);
            // An Align follows each bool so the next value starts where the reader, which aligns
            // at the same points, expects it.
            UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteBoolean(m_TripleClickSelectsLine);
            UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
            // Colours are written only while depth is 7 or less, and each one gets depth+1. At
            // depth 7 the colour is written with depth 8. At depth 8 both colours are skipped,
            // though the bools and speed are still written, so the reader must get the same depth
            // to stay in step.
            if ( depth <= 7 )
            {
            m_CursorColor.Unity_Serialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
            }
            // This Align runs whether or not the colour was written.
            UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
            UnityEngine.Serialization.SerializedStateWriter.Instance.WriteSingle(m_CursorFlashSpeed);
            if ( depth <= 7 )
            {
            m_SelectionColor.Unity_Serialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
            }
            UnityEngine.Serialization.SerializedStateWriter.Instance.Align();
        }

        /// <summary>
        /// Reads in exactly the writer's order, since reading out of order would give one field's
        /// bytes to another.
        /// </summary>
        public void Unity_Deserialize(int depth, bool cloningObject)
        {
            m_DoubleClickSelectsWord = UnityEngine. Serialization.SerializedStateReader.Instance.ReadBoolean();
            UnityEngine.Serialization.SerializedStateReader.Instance.Align();
            m_TripleClickSelectsLine = UnityEngine. Serialization.SerializedStateReader.Instance.ReadBoolean();
            UnityEngine.Serialization.SerializedStateReader.Instance.Align();
            // Under the same depth rule, a skipped colour keeps its current value and is not
            // reset.
            if ( depth <= 7 )
            {
                m_CursorColor.Unity_Deserialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
            }
            UnityEngine.Serialization.SerializedStateReader.Instance.Align();
            m_CursorFlashSpeed = UnityEngine. Serialization.SerializedStateReader.Instance.ReadSingle();
            if ( depth <= 7 )
            {
                m_SelectionColor.Unity_Deserialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
            }
            UnityEngine.Serialization.SerializedStateReader.Instance.Align();
        }

        /// <summary>
        /// A blank name table, pinned so that each field's name pointer stays the same between
        /// calls; the named streams key the fields by offsets 0 to 4 in it.
        /// </summary>
        private static readonly byte[] s_NamedStateNames = GC.AllocateArray<byte>(5, pinned: true);

        /// <summary>
        /// The named form of Unity_Serialize: the same fields under the same depth rule, each
        /// colour in its own group. The offsets must match Unity_NamedDeserialize.
        /// </summary>
        public unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &s_NamedStateNames[0])
            {
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(m_DoubleClickSelectsWord, (IntPtr)(names + 0));
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteBoolean(m_TripleClickSelectsLine, (IntPtr)(names + 1));
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            if ( depth <= 7 )
            {
                // BeginMetaGroup and EndMetaGroup bracket the colour's own named writes. Both sit
                // inside the depth check, so a skipped colour opens no group and the groups stay
                // balanced.
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)(names + 2));
                m_CursorColor.Unity_NamedSerialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
            }
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            // The speed is written bare at offset 3, outside any group, between the two colour
            // groups.
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.WriteSingle(m_CursorFlashSpeed, (IntPtr)(names + 3));
            if ( depth <= 7 )
            {
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((IntPtr)(names + 4));
                m_SelectionColor.Unity_NamedSerialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
                UnityEngine.Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
            }
            UnityEngine.Serialization.SerializedNamedStateWriter.Instance.Align();
            }
        }

        /// <summary>
        /// Reads with the offsets that Unity_NamedSerialize writes with, in the same order and
        /// under the same depth rule.
        /// </summary>
        public unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* names = &s_NamedStateNames[0])
            {
            m_DoubleClickSelectsWord = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(names + 0));
            UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            m_TripleClickSelectsLine = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadBoolean((IntPtr)(names + 1));
            UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            if ( depth <= 7 )
            {
                // Each group opened here is closed inside the same if, which matches the writer's
                // bracketing.
                UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)(names + 2));
                m_CursorColor.Unity_NamedDeserialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
                UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
            }
            UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            m_CursorFlashSpeed = UnityEngine.Serialization.SerializedNamedStateReader.Instance.ReadSingle((IntPtr)(names + 3));
            if ( depth <= 7 )
            {
                UnityEngine.Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((IntPtr)(names + 4));
                m_SelectionColor.Unity_NamedDeserialize((depth < 0xff) ? (depth + 1) : depth, cloningObject);
                UnityEngine.Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
            }
            UnityEngine.Serialization.SerializedNamedStateReader.Instance.Align();
            }
        }

        /// <summary>
        /// Has no body, and none of the fields holds an object reference: they are two bools, a
        /// float and two Colors.
        /// </summary>
        public void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
        }
		/// <summary>
		/// The ptr argument is not used. Field initializers still run, so this object starts with
		/// the same defaults as the public constructor.
		/// </summary>
		internal GUISettings(System.UIntPtr ptr)
        {
        }

}
}
