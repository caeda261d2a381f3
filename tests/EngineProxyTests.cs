using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Serialization;
using UnityEngineProxy;
using Xunit;

public class EngineProxyTests
{
    static T PlainRoundTrip<T>(IUnitySerializable source, T target, int depth = 0) where T : IUnitySerializable
    {
        SerializedStateWriter.Instance.Reset();
        source.Unity_Serialize(depth, false);
        SerializedStateReader.Instance.Reset();
        target.Unity_Deserialize(depth, false);
        return target;
    }

    static T NamedRoundTrip<T>(IUnitySerializable source, T target) where T : IUnitySerializable
    {
        SerializedNamedStateWriter.Instance.Reset();
        source.Unity_NamedSerialize(0, false);
        SerializedNamedStateReader.Instance.Reset();
        target.Unity_NamedDeserialize(0, false);
        return target;
    }

    [Fact]
    public void InternalCallsReachTheNativeSideAndRethrowItsException()
    {
        PInvokeCalls.Calls.Clear();
        var body = new UnityEngine.Object { m_CachedPtr = (IntPtr)0x1234 };
        InternalCalls.Rigidbody_CUSTOM_MovePosition_Injected(body, (IntPtr)0x5678);
        Assert.Equal(("Rigidbody_CUSTOM_MovePosition_Injected", (IntPtr)0x1234, (IntPtr)0x5678, 0L),
            (PInvokeCalls.Calls[0].Name, PInvokeCalls.Calls[0].Self, PInvokeCalls.Calls[0].Value, PInvokeCalls.Calls[0].ExceptionHandle));

        var thrown = Assert.Throws<NullReferenceException>(() => InternalCalls.Cloth_CUSTOM_get_randomAcceleration_Injected(null, (IntPtr)0x5678));
        PInvokeCalls.Call raised = PInvokeCalls.Calls[1];
        Assert.Equal(IntPtr.Zero, raised.Self);
        Assert.Same(raised.Raised, thrown);
        // The handle was freed: it no longer holds the exception.
        Assert.NotSame(thrown, GCHandle.FromIntPtr((IntPtr)raised.ExceptionHandle).Target);
    }

    [Fact]
    public void GUISettingsKeepsItsDefaultsAndAsksTheEngineForTheFlashSpeed()
    {
        PInvokeCalls.CursorFlashSpeed = 2.5f;
        var settings = new GUISettings();
        Assert.True(settings.doubleClickSelectsWord && settings.tripleClickSelectsLine);
        Assert.Equal(Color.white, settings.cursorColor);
        Assert.Equal(new Color(0.5f, 0.5f, 1f), settings.selectionColor);
        Assert.Equal(2.5f, settings.cursorFlashSpeed);
        settings.cursorFlashSpeed = 4f;
        Assert.Equal(4f, settings.cursorFlashSpeed);
        settings.cursorFlashSpeed = -1f;
        Assert.Equal(2.5f, settings.cursorFlashSpeed);
    }

    static GUISettings Changed()
    {
        return new GUISettings
        {
            doubleClickSelectsWord = false, tripleClickSelectsLine = false, cursorFlashSpeed = 3f,
            cursorColor = new Color(0.1f, 0.2f, 0.3f, 0.4f), selectionColor = new Color(0.6f, 0.7f, 0.8f, 0.9f),
        };
    }

    static void AssertSame(GUISettings expected, GUISettings actual)
    {
        Assert.Equal((expected.doubleClickSelectsWord, expected.tripleClickSelectsLine, expected.cursorColor, expected.cursorFlashSpeed, expected.selectionColor),
            (actual.doubleClickSelectsWord, actual.tripleClickSelectsLine, actual.cursorColor, actual.cursorFlashSpeed, actual.selectionColor));
    }

    [Fact]
    public void GUISettingsFieldsRoundTripPlainAndNamed()
    {
        AssertSame(Changed(), PlainRoundTrip(Changed(), new GUISettings()));
        AssertSame(Changed(), NamedRoundTrip(Changed(), new GUISettings()));

        // Past depth 7 both sides skip the colours together, and the later fields still line up.
        GUISettings deep = PlainRoundTrip(Changed(), new GUISettings(), depth: 8);
        Assert.Equal((false, 3f, Color.white), (deep.tripleClickSelectsLine, deep.cursorFlashSpeed, deep.cursorColor));
    }

    [Fact]
    public unsafe void GUISettingsBridgeAccessorsReadAndWriteItsFields()
    {
        PInvokeCalls.CursorFlashSpeed = 2.5f;
        var settings = new GUISettings();
        GUISettings.wv(settings, 0.25f, 2);
        Assert.Equal(0.25f, settings.cursorColor.b);
        Assert.Equal(0.5f, GUISettings.wy(settings, 0));
        Assert.Throws<ArgumentOutOfRangeException>(() => GUISettings.wu(settings, 4));
        Assert.Equal(-1f, GUISettings.ww(settings));

        long handle = WinRTBridge.GCHandledObjects.ObjectToGCHandle(settings);
        long speed = GUISettings.xb(handle, null);
        Assert.Equal(2.5f, WinRTBridge.GCHandledObjects.GCHandleToObject(speed));
        long* args = stackalloc long[2];
        *(float*)args = 6f;
        Assert.Equal(-1L, GUISettings.xh(handle, args));
        *(sbyte*)args = 0;
        GUISettings.xi(handle, args);
        Assert.Equal((6f, false), (GUISettings.ww(settings), GUISettings.wq(settings)));
        WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(speed);
        WinRTBridge.GCHandledObjects.FreeRetainedGCHandledObject(handle);
    }

    class SharedChannel : ChannelQOS
    {
        public SharedChannel(QosType type) : base(type) { m_BelongsSharedOrderChannel = true; }
    }

    [Fact]
    public void ChannelQOSConstructsCopiesAndRoundTrips()
    {
        var reliable = (QosType)3;
        Assert.Equal((QosType.Unreliable, false), (new ChannelQOS().QOS, new ChannelQOS().BelongsToSharedOrderChannel));
        var source = new SharedChannel(reliable);
        var copy = new ChannelQOS(source);
        Assert.Equal((reliable, true), (copy.QOS, copy.BelongsToSharedOrderChannel));
        Assert.Throws<NullReferenceException>(() => new ChannelQOS((ChannelQOS)null));

        foreach (ChannelQOS back in new[] { PlainRoundTrip(source, new ChannelQOS()), NamedRoundTrip(source, new ChannelQOS()) })
            Assert.Equal((reliable, true), (back.QOS, back.BelongsToSharedOrderChannel));
    }
}
