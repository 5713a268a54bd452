/*
 * Builds one fresh scene: it resets the static player loop, makes the two cameras with the main
 * one off, then adds one object per script type, each with a Renderer, and wires object references
 * and private fields by reflection. Objects are named after their script type, and the indexer
 * finds them by that name. The program and the tests both build through here and read state back
 * from objects and the camera fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the scene: builds its objects, hands on the references and sets the
/// serialized values that the scene holds, as the engine's scene loader would.
/// </summary>
public class WalkthroughScene
{
    public readonly List<GameObject> objects = new List<GameObject>();
    public Camera firstPersonCamera;
    public Camera mainCamera;

    /// <summary>
    /// First throws when no object has the name; the cameras are not in objects, so they can't be
    /// found here.
    /// </summary>
    public GameObject this[string name] => objects.First(o => o.name == name);

    public static WalkthroughScene Build()
    {
        // Must come before any component is made, as NewScene clears every behaviour added so far.
        PlayerLoop.NewScene();
        var scene = new WalkthroughScene();
        scene.firstPersonCamera = new GameObject("FirstPersonCamera").AddComponent<Camera>();
        scene.mainCamera = new GameObject("MainCamera").AddComponent<Camera>();
        scene.mainCamera.enabled = false;

        scene.Add<FirstArrow>();
        var rotateSwitch = scene.Add<RotateSwitch>();
        Set(scene.Add<Fan>(), "fanSpeed", 90f);
        var tableArrowsSwitch = scene.Add<TableArrowsSwitch>(10);
        tableArrowsSwitch.firstSwitch = rotateSwitch.gameObject;
        scene.Add<TableSwitch>(10);
        scene.Add<SwitchArrows>(6).tableArrows = tableArrowsSwitch.gameObject;
        scene.Add<ControlPanel>(6);
        var controlPanel2 = scene.Add<ControlPanel2>(6);
        var fanArrows = scene.Add<FanArrows>(1);
        fanArrows.controlPanel = controlPanel2.gameObject;
        Set(fanArrows, "movementVector", new Vector3(0f, 1f, 0f));
        scene.Add<FanCovers>(1);
        scene.Add<FanCovers2>(1);
        scene.Add<Chain>(1);
        scene.Add<Lockpick>(1);
        scene.Add<Key>(1);
        var key2 = scene.Add<Key2>(2);
        key2.firstPersonCamera = scene.firstPersonCamera;
        key2.mainCamera = scene.mainCamera;
        return scene;
    }

    private T Add<T>(int? reqPressTime = null) where T : MonoBehaviour, new()
    {
        var gameObject = new GameObject(typeof(T).Name);
        objects.Add(gameObject);
        gameObject.AddComponent<Renderer>();
        var script = gameObject.AddComponent<T>();
        if (reqPressTime != null)
        {
            Set(script, "reqPressTime", reqPressTime.Value);
        }
        return script;
    }

    /// <summary>
    /// GetField returns null for a missing or public field, and SetValue then throws; a value of
    /// the wrong type throws too.
    /// </summary>
    private static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
