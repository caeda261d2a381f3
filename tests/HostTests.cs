using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Path = System.IO.Path;
using Melreren;
using UnityEngine;
using UnityEngine.Serialization;
using Xunit;

/// <summary>The start (Host) and the game's scripts on the engine stand-in.</summary>
public class HostTests : IDisposable
{
    /// <summary>
    /// Every test starts from a fresh engine, and leaves one behind, so scene state never leaks
    /// between tests.
    /// </summary>
    public HostTests() { Engine.Reset(); }

    public void Dispose() { Engine.Reset(); }

    [Fact]
    public void StartRunsMelrerenInitToTheLicenceRefusalAndShowsTheMenu()
    {
        Host.Scene.Build();
        // A single frame is enough for the start to reach the licence refusal and build the menu.
        Engine.Step();
        // The refusal appears exactly once as a toast; the start then goes on to the menu.
        Assert.Equal(new[] { "License not authorized for this product." }, UnityEngine.WSA.Toast.Shown);
        Assert.Contains("CHOOSE GAME", UnityEngine.UI.Text.Shown);
        // No webcam here: the frames go on without it.
        Engine.Step();
        // A second frame with no webcam must still log no NullReferenceException.
        Assert.DoesNotContain(Debug.Lines, l => l.Contains("NullReferenceException"));
    }

    [Fact]
    public void TheWebCamHandsDetectionEachFrameAtItsOwnSize()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "webcam-" + Guid.NewGuid().ToString("N"))).FullName;
        // Binary greyscale PGM: the header gives width, height and maximum value, followed by
        // width * height bytes.
        File.WriteAllBytes(Path.Combine(folder, "a.pgm"), Encoding.ASCII.GetBytes("P5\n32 24\n255\n").Concat(new byte[32 * 24]).ToArray());
        // The two files differ in size, so the frame's size shows which file it was read from.
        File.WriteAllBytes(Path.Combine(folder, "b.pgm"), Encoding.ASCII.GetBytes("P5\n64 48\n255\n").Concat(new byte[64 * 48]).ToArray());
        Environment.SetEnvironmentVariable("UNITY_WEBCAM_DIR", folder);
        try
        {
            Host.Scene.Build();
            for (int i = 0; i < 3; i++)
            {
                Engine.Step();
                while (!UnityAgapi.Instance.Update()) Thread.Sleep(1);
            }
            var frame = (Agapi.Frame)typeof(UnityAgapi).GetField("frame", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UnityAgapi.Instance);
            // The held frame is b's 64 x 48 and its image length matches, so each frame is sized
            // from its own file.
            Assert.Equal((64, 48, 64 * 48), (frame.width, frame.height, frame.image.Length));
        }
        finally
        {
            // Cleared even on failure, so later tests run without a webcam folder.
            Environment.SetEnvironmentVariable("UNITY_WEBCAM_DIR", null);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void GameLogicSerializationWritesAndReadsBackItsFields()
    {
        GameLogic source = new GameObject("GameLogic").AddComponent<GameLogic>();
        source.pose = Pose.P001;
        source.startAngle = 15f;
        source.calibration = Matrix4x4.identity;
        source.calibration[0, 3] = 0.25f;
        source.panelPayload = "payload";
        source.relativeToScreen = true;
        source.airplanePrefab = new GameObject("Airplane");
        source.gameOverText = new GameObject("Text").AddComponent<UnityEngine.UI.Text>();
        source.debugFollowCamera = true;
        // Both the plain and the named serializer must carry every field.
        foreach (bool named in new[] { false, true })
        {
            GameLogic copy = new GameObject("Copy").AddComponent<GameLogic>();
            if (named)
            {
                SerializedNamedStateWriter.Instance.Reset();
                source.Unity_NamedSerialize(0, false);
                SerializedNamedStateReader.Instance.Reset();
                copy.Unity_NamedDeserialize(0, false);
            }
            else
            {
                SerializedStateWriter.Instance.Reset();
                source.Unity_Serialize(0, false);
                SerializedStateReader.Instance.Reset();
                copy.Unity_Deserialize(0, false);
            }
            // endAngle was never set on the source, so 90 is the default, and it survives the
            // copy.
            Assert.Equal((Pose.P001, 15f, 90f, "payload", true, true), (copy.pose, copy.startAngle, copy.endAngle, copy.panelPayload, copy.relativeToScreen, copy.debugFollowCamera));
            Assert.Equal(source.calibration, copy.calibration);
            // Object references come back as the same instances, not as copies.
            Assert.Same(source.airplanePrefab, copy.airplanePrefab);
            Assert.Same(source.gameOverText, copy.gameOverText);
        }
    }
}
