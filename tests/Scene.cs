using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the common objects of a test scene.</summary>
static class Scene
{
    public static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    public static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static GameObject Prefab(string name)
    {
        return Engine.Prefab(new GameObject(name));
    }

    /// <summary>A kart: root with Rigidbody and KartController, a child collider with the root's tag.</summary>
    public static GameObject Kart(string name, string tag, Vector3 position)
    {
        var kart = new GameObject(name) { tag = tag };
        kart.transform.position = position;
        kart.AddComponent<Rigidbody>().drag = 1f;
        kart.AddComponent<KartController>();
        Box(name + " body", position, Vector3.one, false, tag).transform.parent = kart.transform;
        return kart;
    }

    /// <summary>How many scene objects bear the name.</summary>
    public static int Count(string name)
    {
        return Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
    }

    /// <summary>PlayerProperties with its lap Text, and the GameState it reads the lap from.</summary>
    public static PlayerProperties Properties(GameObject kart)
    {
        State();
        var properties = kart.AddComponent<PlayerProperties>();
        properties.playerLapsTextUI = Add<Text>("Lap text");
        return properties;
    }

    /// <summary>A GameState with nothing set; the player's lap is set back to 0.</summary>
    public static GameState State()
    {
        CheckpointController.currentLap = 0;
        return Add<GameState>("GameState");
    }
}
