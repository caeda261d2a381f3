/*
 * Sends a configured analytics payload when an EventTrigger fires on the GameObject the component
 * sits on. Each Unity lifecycle callback checks whether the trigger is a Lifecycle trigger set to
 * that callback and, if so, calls SendEvent. A Timer trigger instead starts the TimedTrigger
 * coroutine from Start. SendEvent is the one gate: it sends only when m_Trigger.Test passes for
 * this GameObject, and TriggerEvent runs the same path on demand. The write and read passes handle
 * the trigger and then the payload, creating each when null, and static methods expose the members
 * to native code through GC handles.
 */
using System;
using System.Runtime;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    [AddComponentMenu("Analytics/Analytics Event Tracker")]
    public class AnalyticsEventTracker : MonoBehaviour, IUnitySerializable
    {
#pragma warning disable 169
#pragma warning disable 649
#pragma warning disable 67
        /// <summary>
        /// TimedTrigger increments this trigger's repetitionCount, so the count is kept on the
        /// trigger object rather than in the coroutine.
        /// </summary>
        [SerializeField]
        public EventTrigger m_Trigger = new EventTrigger();
        [SerializeField]
        protected internal StandardEventPayload m_EventPayload = new StandardEventPayload();

#pragma warning restore 169
#pragma warning restore 649
#pragma warning restore 67
        protected internal AnalyticsEventTracker(System.UIntPtr dummy) : base(dummy) {}
        protected internal unsafe AnalyticsEventTracker(System.UIntPtr dummy, long* args) : this(dummy) {}
        /// <summary>
        /// A hidden name; the repo holds only the constructors its factory calls.
        /// </summary>
        public class a
        {
            protected internal a(System.UIntPtr dummy) {}
            protected internal unsafe a(System.UIntPtr dummy, long* args) : this(dummy) {}
        }
        public AnalyticsEventTracker() {}
        /// <summary>
        /// Returns the live payload object, so edits made through it change what later sends
        /// contain.
        /// </summary>
        public StandardEventPayload payload { get { return m_EventPayload; } }
        /// <summary>
        /// Goes through the same trigger test as the automatic paths, so a call may send nothing,
        /// and the AnalyticsResult is dropped.
        /// </summary>
        public void TriggerEvent()
        {
            SendEvent();
        }

        /// <summary>
        /// Returns Ok both when the test fails and nothing is sent and when Send itself returns Ok,
        /// so the result alone does not tell a skip from a send.
        /// </summary>
        AnalyticsResult SendEvent()
        {
            if (m_Trigger.Test(gameObject))
            {
                return payload.Send();
            }
            return AnalyticsResult.Ok;
        }

        /// <summary>
        /// Each lifecycle callback below has this shape: only a Lifecycle trigger whose
        /// lifecycleEvent names this callback sends.
        /// </summary>
        void Awake()
        {
            if (m_Trigger.triggerType == TriggerType.Lifecycle && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.Awake)
            {
                 SendEvent();
            }
        }

        /// <summary>
        /// Besides the Start lifecycle case, this is the only place the timer coroutine is started,
        /// once for each time Start runs.
        /// </summary>
        void Start()
        {
            if (m_Trigger.triggerType == TriggerType.Lifecycle && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.Start)
            {
                SendEvent();
            }
            else if (m_Trigger.triggerType == TriggerType.Timer)
            {
                StartCoroutine(TimedTrigger());
            }
        }

        void OnEnable()
        {
            if (m_Trigger.triggerType == TriggerType.Lifecycle && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.OnEnable)
            {
                SendEvent();
            }
        }

        void OnDisable()
        {
            if (m_Trigger.triggerType == TriggerType.Lifecycle && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.OnDisable)
            {
                SendEvent();
            }
        }

        /// <summary>
        /// One callback serves two events. paused true matches OnApplicationPause and paused false
        /// matches OnApplicationUnpause, and a trigger set to one ignores the other direction.
        /// </summary>
        void OnApplicationPause(bool paused)
        {
            if (m_Trigger.triggerType == TriggerType.Lifecycle)
            {
                if (paused && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.OnApplicationPause)
                {
                    SendEvent();
                }
                else if (!paused && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.OnApplicationUnpause)
                {
                    SendEvent();
                }
            }
        }

        void OnDestroy()
        {
            if (m_Trigger.triggerType == TriggerType.Lifecycle && m_Trigger.lifecycleEvent == TriggerLifecycleEvent.OnDestroy)
            {
                SendEvent();
            }
        }

        /// <summary>
        /// Sends once after initTime, then repeats while repetitions is 0, meaning no limit, or
        /// repetitionCount has not passed repetitions. With repetitionCount starting at 0 and
        /// repetitions 3, the count goes 1, 2, 3, 4 over four sends, and the loop stops when 4
        /// &lt;= 3 fails. So repetitions counts the repeats after the first send.
        /// </summary>
        System.Collections.IEnumerator TimedTrigger()
        {
            // An initTime of 0 or less skips the wait, so the first send happens as soon as the
            // coroutine starts.
            if (m_Trigger.initTime > 0.0f)
            {
                yield return new WaitForSeconds(m_Trigger.initTime);
            }
            SendEvent();
            // The count rises on every attempt, including those where Test fails and nothing is
            // sent.
            m_Trigger.repetitionCount++;

            while (m_Trigger.repetitions == 0 || m_Trigger.repetitionCount <= m_Trigger.repetitions)
            {
                // A repeatTime of 0 or less yields null, which resumes on the next frame, so sends
                // then happen once per frame.
                if (m_Trigger.repeatTime > 0.0f)
                {
                    yield return new WaitForSeconds(m_Trigger.repeatTime);
                }
                else
                {
                    yield return null;
                }
                SendEvent();
                m_Trigger.repetitionCount++;
            }
        }

        /// <summary>
        /// The trigger's record always comes before the payload's, and Unity_Deserialize reads them
        /// in the same order.
        /// </summary>
        public override void Unity_Serialize(int depth, bool cloningObject)
        {
            if (depth <= 7)
            {
                if (m_Trigger == null)
                    m_Trigger = new EventTrigger();
                m_Trigger.Unity_Serialize(depth + 1, cloningObject);
            }
            if (depth <= 7)
            {
                if (m_EventPayload == null)
                    m_EventPayload = new StandardEventPayload();
                m_EventPayload.Unity_Serialize(depth + 1, cloningObject);
            }
        }
        public override void Unity_Deserialize(int depth, bool cloningObject)
        {
            if (depth <= 7)
            {
                if (m_Trigger == null)
                    m_Trigger = new EventTrigger();
                m_Trigger.Unity_Deserialize(depth + 1, cloningObject);
            }
            if (depth <= 7)
            {
                if (m_EventPayload == null)
                    m_EventPayload = new StandardEventPayload();
                m_EventPayload.Unity_Deserialize(depth + 1, cloningObject);
            }
        }
        /// <summary>
        /// Only non-null members are passed on, and nothing is created, unlike the write and read
        /// passes.
        /// </summary>
        public override void Unity_RemapPPtrs(int depth, bool cloningObject)
        {
            if (depth <= 7) if (m_Trigger != null) m_Trigger.Unity_RemapPPtrs(depth + 1, cloningObject);
            if (depth <= 7) if (m_EventPayload != null) m_EventPayload.Unity_RemapPPtrs(depth + 1, cloningObject);
        }
        public override unsafe void Unity_NamedSerialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                if (depth <= 7)
                {
                    if (m_Trigger == null)
                        m_Trigger = new EventTrigger();
                    // The trigger's group uses the start of the payload buffer and the payload's
                    // group an offset of 10. The reader below opens the same two groups with the
                    // same pointers and in the same order.
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((System.IntPtr)cls_Name);
                    m_Trigger.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
                if (depth <= 7)
                {
                    if (m_EventPayload == null)
                        m_EventPayload = new StandardEventPayload();
                    Serialization.SerializedNamedStateWriter.Instance.BeginMetaGroup((System.IntPtr)cls_Name + 10);
                    m_EventPayload.Unity_NamedSerialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateWriter.Instance.EndMetaGroup();
                }
            }
        }
        public override unsafe void Unity_NamedDeserialize(int depth, bool cloningObject)
        {
            fixed (byte* cls_Name = &UnityEngine.Internal.SerializedData.Payload[0])
            {
                if (depth <= 7)
                {
                    if (m_Trigger == null)
                        m_Trigger = new EventTrigger();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((System.IntPtr)cls_Name);
                    m_Trigger.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
                if (depth <= 7)
                {
                    if (m_EventPayload == null)
                        m_EventPayload = new StandardEventPayload();
                    Serialization.SerializedNamedStateReader.Instance.BeginMetaGroup((System.IntPtr)cls_Name + 10);
                    m_EventPayload.Unity_NamedDeserialize(depth + 1, cloningObject);
                    Serialization.SerializedNamedStateReader.Instance.EndMetaGroup();
                }
            }
        }

        public static unsafe long InvokeAwake(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Awake();
            return -1L;
        }

        public static unsafe long GetPayload(long instance, long* args)
        {
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).payload);
        }

        /// <summary>
        /// The single argument is a byte flag in the first slot, where nonzero means paused.
        /// </summary>
        public static unsafe long InvokeOnApplicationPause(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnApplicationPause(*(sbyte*)args != 0);
            return -1L;
        }

        public static unsafe long InvokeOnDestroy(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnDestroy();
            return -1L;
        }

        public static unsafe long InvokeOnDisable(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnDisable();
            return -1L;
        }

        public static unsafe long InvokeOnEnable(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnEnable();
            return -1L;
        }

        public static unsafe long InvokeSendEvent(long instance, long* args)
        {
            // The AnalyticsResult enum is boxed so that a handle can be made for it.
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SendEvent());
        }

        public static unsafe long InvokeStart(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Start();
            return -1L;
        }

        public static unsafe long GetTimedTrigger(long instance, long* args)
        {
            // Calling the iterator method only builds the enumerator; none of its body runs until
            // something advances it, and it is not started as a coroutine here.
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).TimedTrigger());
        }

        public static unsafe long InvokeTriggerEvent(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).TriggerEvent();
            return -1L;
        }

        public static unsafe long InvokeUnityDeserialize(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedDeserialize(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityNamedSerialize(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnityRemapPPtrs(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }

        public static unsafe long InvokeUnitySerialize(long instance, long* args)
        {
            ((AnalyticsEventTracker)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
            return -1L;
        }
    }
}
namespace UnityEngine.Analytics
{
    public static class AnalyticsEventTrackerSettings
    {
#pragma warning disable 169
#pragma warning disable 649
#pragma warning disable 67
        /// <summary>
        /// These are readonly rather than const, so other code reads them from this class at run
        /// time instead of copying the values in at compile time.
        /// </summary>
        public static readonly int paramCountMax = 10;
        public static readonly int triggerRuleCountMax = 5;

#pragma warning restore 169
#pragma warning restore 649
#pragma warning restore 67
    }
}
