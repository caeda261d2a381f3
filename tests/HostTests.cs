using System;
using Melreren;
using UnityEngine;
using UnityEngine.Serialization;
using Xunit;

/// <summary>The start (Host) and the game's scripts on the engine stand-in.</summary>
public class HostTests : IDisposable
{
    public HostTests() { Engine.Reset(); }

    public void Dispose() { Engine.Reset(); }

    [Fact]
    public void StartRunsMelrerenInitToTheLicenceRefusalAndShowsTheMenu()
    {
        Host.Scene.Build();
        Engine.Step();
        Assert.Equal(new[] { "License not authorized for this product." }, UnityEngine.WSA.Toast.Shown);
        Assert.Contains("CHOOSE GAME", UnityEngine.UI.Text.Shown);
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
            Assert.Equal((Pose.P001, 15f, 90f, "payload", true, true), (copy.pose, copy.startAngle, copy.endAngle, copy.panelPayload, copy.relativeToScreen, copy.debugFollowCamera));
            Assert.Equal(source.calibration, copy.calibration);
            Assert.Same(source.airplanePrefab, copy.airplanePrefab);
            Assert.Same(source.gameOverText, copy.gameOverText);
        }
    }
}
