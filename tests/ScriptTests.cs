using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts in a scene of the engine stand-in, one frame at a time; the scene is static, so each test clears what it made.
public class ScriptTests : System.IDisposable
{
    readonly List<GameObject> made = new List<GameObject>();

    T Add<T>(string name) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        made.Add(gameObject);
        return gameObject.AddComponent<T>();
    }

    public void Dispose()
    {
        made.ForEach(gameObject => Object.Destroy(gameObject, 0));
        Scene.RunFrame(0);
    }

    [Fact]
    public void EntranceRegistersItsBlockWithTheMap()
    {
        Add<MapManager>("Map");
        var block = Add<Block>("Entrance");
        block.gameObject.AddComponent<Entrance>();

        Scene.RunFrame(0.25f);

        Assert.Equal(new[] { block }, MapManager.Instance.Entrances);
    }

    [Fact]
    public void CursorFollowsTheMouseSnappedToWholeUnits()
    {
        Add<Camera>("Camera").transform.position = new Vector3(10, 0, -10);
        var cursor = Add<Cursor>("Cursor");
        Input.mousePosition = new Vector3(3.7f, 5.2f, 0);

        Scene.RunFrame(0.25f);

        var position = cursor.transform.position;
        // Camera (10, 0, -10) plus mouse (3.7, 5.2, 0) gives (13.7, 5.2, -10), so the expected
        // (13, 5, 1) shows the fractions dropped and z set to 1.
        Assert.Equal((13f, 5f, 1f), (position.x, position.y, position.z));
    }

    [Fact]
    public void EffectDestroysItselfAfterItsLifetime()
    {
        var effect = Add<Effect>("Effect");
        effect._Lifetime = 0.5f;

        Scene.RunFrame(0.25f);
        Assert.True(effect.gameObject);

        // Each frame adds 0.25 s, so the half-second lifetime runs out on this second frame.
        Scene.RunFrame(0.25f);
        Assert.False(effect.gameObject);
    }
}
