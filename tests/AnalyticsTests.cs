using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Internal;
using UnityEngine.Serialization;
using Xunit;

public class AnalyticsTests
{
    /// <summary>
    /// Both lists are shared across tests, so clearing them here keeps counts from leaking from one
    /// test into the next.
    /// </summary>
    public AnalyticsTests()
    {
        Engine.Reset();
        AnalyticsService.Sent.Clear();
    }

    public class Level : MonoBehaviour
    {
        /// <summary>
        /// Field read back as 1 only if a path lookup ignored `Player`'s hiding property; the tests
        /// expect 2 for "level".
        /// </summary>
        public int level = 1;
    }

    /// <summary>A tracked script: its property "level" hides the field of that name.</summary>
    public class Player : Level
    {
        public new int level { get { return 2; } }
        /// <summary>
        /// Gives the dotted path "stats.speed" a nested object to walk into.
        /// </summary>
        public Stats stats = new Stats();
        public string callSign = "ace";
        /// <summary>
        /// Left null on purpose, so a required parameter read from it has no value.
        /// </summary>
        public string squadron;
    }

    public class Stats
    {
        public float speed { get; set; } = 2.5f;
    }

    /// <summary>A TrackableField loaded as the engine loads it: from its serialized state.</summary>
    static TrackableField Field(UnityEngine.Object target, string path)
    {
        // The writes follow the order `Unity_Deserialize` reads them: target, path, an `Int32` 0,
        // then two null strings. The reader is reset only after all writes are done.
        SerializedStateWriter.Instance.Reset();
        SerializedStateWriter.Instance.WriteUnityEngineObject(target);
        SerializedStateWriter.Instance.WriteString(path);
        SerializedStateWriter.Instance.WriteInt32(0);
        SerializedStateWriter.Instance.WriteString(null);
        SerializedStateWriter.Instance.WriteString(null);
        SerializedStateReader.Instance.Reset();
        var field = new TrackableField();
        field.Unity_Deserialize(0, false);
        return field;
    }

    static ValueProperty Read(UnityEngine.Object target, string path)
    {
        // Dynamic values are read from the target at send time; the parameters test gets 2.5f for
        // "stats.speed" and 2 for "level".
        return new ValueProperty { m_PropertyType = ValueProperty.PropertyType.Dynamic, m_Target = Field(target, path) };
    }

    static ValueProperty Fixed(string text)
    {
        // A fixed value of "" is left out of the sent parameters, as the "note" parameter shows.
        return new ValueProperty { m_FixedValue = text };
    }

    static AnalyticsEventParam Param(string name, ValueProperty value, AnalyticsEventParam.RequirementType requirement = AnalyticsEventParam.RequirementType.None)
    {
        return new AnalyticsEventParam(name) { m_Value = value, m_RequirementType = requirement };
    }

    static TriggerRule Rule(UnityEngine.Object target, string path, TriggerOperator op, string value, string value2 = "")
    {
        // `m_Value2` defaults to "" and matters here only for `IsBetween`, which needs both
        // bounds.
        return new TriggerRule { m_Target = Field(target, path), m_Operator = op, m_Value = Fixed(value), m_Value2 = Fixed(value2) };
    }

    static AnalyticsEventTracker Tracker(GameObject gameObject, TriggerType type, string eventName = "played")
    {
        // Trigger type and event name are set after `AddComponent`, so they are in place before
        // the next `Engine.Step` runs the tracker.
        var tracker = gameObject.AddComponent<AnalyticsEventTracker>();
        tracker.m_Trigger.m_Type = type;
        tracker.m_EventPayload.m_Name = eventName;
        return tracker;
    }

    static unsafe AnalyticsResult BridgeSendEvent(AnalyticsEventTracker tracker)
    {
        // `InvokeSendEvent` takes the tracker as a handle and null arguments. It returns a handle
        // to the boxed `AnalyticsResult`, which is read before both handles are freed.
        long instance = WinRTBridge.GCHandledObjects.ObjectToGCHandle(tracker);
        long result = AnalyticsEventTracker.InvokeSendEvent(instance, null);
        var answer = (AnalyticsResult)WinRTBridge.GCHandledObjects.GCHandleToObject(result);
        WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(result);
        WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(instance);
        return answer;
    }

    [Fact]
    public void ALifecycleTriggerSendsOnItsMessageAndOnNoOther()
    {
        // The lifecycle messages, listed in the order the stages below raise them.
        var order = new[] { TriggerLifecycleEvent.Awake, TriggerLifecycleEvent.OnEnable, TriggerLifecycleEvent.Start, TriggerLifecycleEvent.OnApplicationPause,
            TriggerLifecycleEvent.OnApplicationUnpause, TriggerLifecycleEvent.OnDisable, TriggerLifecycleEvent.OnDestroy };
        foreach (TriggerLifecycleEvent lifecycleEvent in Enum.GetValues<TriggerLifecycleEvent>())
        {
            Engine.Reset();
            AnalyticsService.Sent.Clear();
            var gameObject = new GameObject("plane");
            AnalyticsEventTracker tracker = Tracker(gameObject, TriggerType.Lifecycle);
            tracker.m_Trigger.m_LifecycleEvent = lifecycleEvent;
            // The tracker is disabled before the first step so that step raises only Awake.
            // `OnEnable` and Start then come from the next two stages, one each.
            tracker.enabled = false;
            // One message a stage, in the order above.
            Action[] stages = { Engine.Step, () => tracker.enabled = true, Engine.Step, () => Engine.Pause(true), () => Engine.Pause(false),
                () => tracker.enabled = false, () => { UnityEngine.Object.Destroy(gameObject); Engine.Step(); } };
            string counts = "";
            foreach (Action stage in stages)
            {
                stage();
                // `counts` collects the running total after each stage. For Start (index 2) it
                // reads "0011111": the trigger sends once and never again.
                counts += AnalyticsService.Sent.Count;
            }
            // `None` matches no stage, so `at` is 7 and the expected string is "0000000".
            int at = lifecycleEvent == TriggerLifecycleEvent.None ? stages.Length : Array.IndexOf(order, lifecycleEvent);
            Assert.Equal(new string('0', at) + new string('1', stages.Length - at), counts);
        }
    }

    [Fact]
    public void ATimerSendsAfterInitTimeThenEveryRepeatTimeAsOftenAsRepetitionsSays()
    {
        // With 2 repetitions there are three sends: the first at `InitTime` 0.5, then repeats at
        // 0.75 and 1.0. With 0 the sends go on every 0.25 for as long as the 120 frames last.
        foreach (int repetitions in new[] { 2, 0 })
        {
            Engine.Reset();
            AnalyticsService.Sent.Clear();
            AnalyticsEventTracker tracker = Tracker(new GameObject("clock"), TriggerType.Timer);
            tracker.m_Trigger.m_InitTime = 0.5f;
            tracker.m_Trigger.m_RepeatTime = 0.25f;
            tracker.m_Trigger.m_Repetitions = repetitions;
            var times = new List<double>();
            for (int frame = 0; frame < 120; frame++)
            {
                int before = AnalyticsService.Sent.Count;
                Engine.Step();
                if (AnalyticsService.Sent.Count > before)
                    times.Add(Math.Round(Time.time, 2));
            }
            Assert.Equal(repetitions == 2 ? new[] { 0.5, 0.75, 1.0 } : new[] { 0.5, 0.75, 1.0, 1.25, 1.5, 1.75 }, times);
        }
    }

    [Fact]
    public void AnExternalTriggerSendsOnCallAndReturnsTheServicesAnswerUnlessARuleFails()
    {
        var gameObject = new GameObject("menu");
        Player player = gameObject.AddComponent<Player>();
        AnalyticsEventTracker tracker = Tracker(gameObject, TriggerType.External, "menu_opened");
        // Two frames pass with nothing sent, because an `External` trigger does not fire on its
        // own.
        Engine.Run(2);
        Assert.Empty(AnalyticsService.Sent);
        // `TriggerEvent` and the bridge send each send once, giving the two names below.
        tracker.TriggerEvent();
        Assert.Equal(AnalyticsResult.Ok, BridgeSendEvent(tracker));
        Assert.Equal(new[] { "menu_opened", "menu_opened" }, AnalyticsService.Sent.ConvertAll(sent => sent.Name));

        // `level` reads 2, so "Equals 3" fails. Neither call sends, yet the bridge still answers
        // `Ok`.
        tracker.m_Trigger.m_Rules.rules.Add(Rule(player, "level", TriggerOperator.Equals, "3"));
        tracker.TriggerEvent();
        Assert.Equal(AnalyticsResult.Ok, BridgeSendEvent(tracker));
        Assert.Equal(2, AnalyticsService.Sent.Count);
    }

    [Fact]
    public unsafe void FieldWithTargetReadsItsDottedPathOrItsStaticString()
    {
        Player player = new GameObject("player").AddComponent<Player>();
        // "stats.speed" gives 2.5f and "level" gives 2 (the property, not the field). A member
        // that does not exist gives null. Once `doStatic` is set, `staticString` is returned
        // whatever the path.
        var field = new TrackableProperty.FieldWithTarget { target = player, fieldPath = "stats.speed" };
        long handle = WinRTBridge.GCHandledObjects.ObjectToGCHandle(field);
        Func<object> value = () => WinRTBridge.GCHandledObjects.GCHandleToObject(TrackableProperty.FieldWithTarget.InvokeGetValue(handle, null));
        Assert.Equal(2.5f, value());
        field.fieldPath = "level";
        Assert.Equal(2, value());
        field.fieldPath = "stats.altitude";
        Assert.Null(value());
        field.doStatic = true;
        field.staticString = "ace";
        Assert.Equal("ace", value());
        WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(handle);
    }

    [Fact]
    public void ParametersReachTheServiceUnderTheirNamesAndAMissingRequiredOneIsReported()
    {
        var gameObject = new GameObject("player");
        Player player = gameObject.AddComponent<Player>();
        AnalyticsEventTracker tracker = Tracker(gameObject, TriggerType.External, "level_up");
        // This is the live list in the tracker's payload, so later additions take part in later
        // sends.
        List<AnalyticsEventParam> parameters = tracker.payload.m_Parameters.parameters;
        parameters.Add(Param("speed", Read(player, "stats.speed")));
        parameters.Add(Param("level", Read(player, "level")));
        parameters.Add(Param("mode", Fixed("dogfight"), AnalyticsEventParam.RequirementType.Required));
        parameters.Add(Param("note", Fixed("")));

        tracker.TriggerEvent();
        Assert.Equal("level_up", Assert.Single(AnalyticsService.Sent).Name);
        // "note" is absent because its fixed value is empty.
        Assert.Equal(new Dictionary<string, object> { ["speed"] = 2.5f, ["level"] = 2, ["mode"] = "dogfight" }, AnalyticsService.Sent[0].Parameters);

        // The required "squadron" parameter reads null, so the send returns `InvalidData`, sends
        // nothing more, and logs a line naming the parameter.
        parameters.Add(Param("squadron", Read(player, "squadron"), AnalyticsEventParam.RequirementType.Required));
        Assert.Equal(AnalyticsResult.InvalidData, BridgeSendEvent(tracker));
        Assert.Single(AnalyticsService.Sent);
        Assert.Contains(Debug.Lines, line => line.Contains("squadron"));
    }

    [Fact]
    public void RulesCompareNumbersOrTextAndCombineByTriggerBool()
    {
        var player = new GameObject("player").AddComponent<Player>();
        var trigger = new EventTrigger();
        // `speed` 2.5 lies between 2 and 10, and "ace" sorts before "b", so two rules pass. Only
        // `level` (2 > 10) fails.
        trigger.m_Rules.rules.Add(Rule(player, "stats.speed", TriggerOperator.IsBetween, "2", "10"));
        trigger.m_Rules.rules.Add(Rule(player, "level", TriggerOperator.IsGreaterThan, "10"));
        trigger.m_Rules.rules.Add(Rule(player, "callSign", TriggerOperator.IsLessThan, "b"));
        // 2 is not greater than 10 as a number, though "2" is as a text.
        Assert.False(trigger.Test(player.gameObject));
        trigger.m_TriggerBool = TriggerBool.Any;
        // `Any` needs one passing rule. `None`, below, needs none to pass, so it fails here.
        Assert.True(trigger.Test(player.gameObject));
        trigger.m_TriggerBool = TriggerBool.None;
        Assert.False(trigger.Test(player.gameObject));
        trigger.m_Rules.rules.Clear();
        trigger.m_TriggerBool = TriggerBool.Any;
        // With no rules, `Any` still lets the trigger pass.
        Assert.True(trigger.Test(player.gameObject));
    }

    [Fact]
    public void TheTrackerGraphIsWrittenAndReadBackByPlainAndNamedSerialization()
    {
        var gameObject = new GameObject("player");
        Player player = gameObject.AddComponent<Player>();
        AnalyticsEventTracker source = Tracker(gameObject, TriggerType.Timer, "flight");
        EventTrigger trigger = source.m_Trigger;
        trigger.m_LifecycleEvent = TriggerLifecycleEvent.OnDestroy;
        trigger.m_TriggerBool = TriggerBool.None;
        trigger.m_InitTime = 1.5f;
        trigger.m_RepeatTime = 0.25f;
        trigger.m_Repetitions = 3;
        trigger.m_Rules.rules.Add(Rule(player, "stats.speed", TriggerOperator.IsBetween, "3", "4"));
        source.payload.m_Parameters.parameters.Add(Param("speed", Read(player, "stats.speed")));
        source.payload.m_Parameters.parameters.Add(Param("mode", Fixed("free"), AnalyticsEventParam.RequirementType.Required));

        // Pass 0 uses plain serialization; pass 1 uses named serialization.
        for (int named = 0; named < 2; named++)
        {
            var copy = new AnalyticsEventTracker();
            if (named == 0)
            {
                SerializedStateWriter.Instance.Reset();
                source.Unity_Serialize(0, false);
                SerializedStateReader.Instance.Reset();
                copy.Unity_Deserialize(0, false);
            }
            else
            {
                SerializedNamedStateWriter.Instance.Reset();
                source.Unity_NamedSerialize(0, false);
                SerializedNamedStateReader.Instance.Reset();
                copy.Unity_NamedDeserialize(0, false);
            }
            EventTrigger read = copy.m_Trigger;
            Assert.Equal((TriggerType.Timer, TriggerLifecycleEvent.OnDestroy, TriggerBool.None, 1.5f, 0.25f, 3, 1),
                (read.triggerType, read.lifecycleEvent, read.m_TriggerBool, read.initTime, read.repeatTime, read.repetitions, read.m_Rules.rules.Count));
            AnalyticsService.Sent.Clear();
            // The copied rule "speed between 3 and 4" fails for 2.5. Under `TriggerBool.None` that
            // is what lets the copy send.
            copy.TriggerEvent();
            Assert.Equal("flight", Assert.Single(AnalyticsService.Sent).Name);
            Assert.Equal(new Dictionary<string, object> { ["speed"] = 2.5f, ["mode"] = "free" }, AnalyticsService.Sent[0].Parameters);
            Assert.Equal(AnalyticsEventParam.RequirementType.Required, copy.payload.m_Parameters.parameters[1].requirementType);
        }
    }

    [Fact]
    public void TheRegistryReturnsAFactoryForEachIdOfItsBlock()
    {
        // Only ids 2615 to 2649 give a handle; the ids at both ends give zero. Each handle is
        // freed once its target is taken.
        for (int id = 2614; id <= 2650; id++)
        {
            nint handle = UnityTypeHandles.GetUnityType(id);
            Assert.Equal(id == 2614 || id == 2650, handle == 0);
            if (handle == 0) continue;
            var factory = (__n0b3ddcca6940037450863792)GCHandle.FromIntPtr(handle).Target;
            GCHandle.FromIntPtr(handle).Free();
            // For id 2628 the factory builds a tracker whose `m_Trigger` is already set.
            if (id == 2628)
                Assert.NotNull(((AnalyticsEventTracker)factory.CreateInstance((UIntPtr)1)).m_Trigger);
        }
    }
}
