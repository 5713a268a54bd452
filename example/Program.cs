/*
 * Drives the walkthrough scene from the console until input ends, printing after each line every
 * object's visibility, position and rotation and the camera in use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Each line names the keys that go down together in one frame; then one second of frames runs and
// the scene is printed.
var scene = WalkthroughScene.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    var keys = new List<KeyCode>();
    foreach (var word in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
    {
        // TryParse ignores case and also takes digits, so IsDefined turns away numbers such as 99
        // that name no member.
        if (Enum.TryParse(word, true, out KeyCode key) && Enum.IsDefined(key))
        {
            keys.Add(key);
        }
        else
        {
            Console.WriteLine($"'{word}' names no key");
        }
    }

    PlayerLoop.RunFrame(keys.ToArray());
    // The keyed frame plus these 59 make 60 frames of 1/60 s; the keys are down only in that first
    // frame.
    for (int frame = 1; frame < 60; frame++)
    {
        PlayerLoop.RunFrame();
    }

    foreach (var gameObject in scene.objects)
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "{0,-18} {1,-7} position {2}  rotation {3}",
            gameObject.name, gameObject.GetComponent<Renderer>().enabled ? "shown" : "hidden",
            Format(gameObject.transform.position), Format(gameObject.transform.eulerAngles)));
    }
    Console.WriteLine("camera: " + (scene.mainCamera.enabled ? "MainCamera" : "FirstPersonCamera"));
}

static string Format(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
