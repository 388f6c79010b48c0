// Does Unity's part: sets up a scene with the real scripts, then for each "x y" pair on the command line
// puts the mouse there and runs one frame of 0.25 s.
using System;
using System.Globalization;
using UnityEngine;

// Unity's role is played by the stubs; each pair of arguments below is one frame, and the scripts
// in the scene are unchanged.
new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
// The map comes first, so its Awake has set MapManager.Instance before any entrance registers.
new GameObject("Map").AddComponent<MapManager>();
foreach (var name in new[] { "Entrance A", "Entrance B" })
{
    var entrance = new GameObject(name);
    entrance.AddComponent<Block>();
    entrance.AddComponent<Entrance>();
}
var cursor = new GameObject("Cursor").AddComponent<Cursor>();
var effect = new GameObject("Effect").AddComponent<Effect>();
// With frames of 0.25 s, the effect reads as there after the first pair and gone from the second
// on.
effect._Lifetime = 0.5f;

// Arguments are read in pairs; an odd last one is ignored.
for (int i = 0; i + 1 < args.Length; i += 2)
{
    Input.mousePosition = new Vector3(float.Parse(args[i], CultureInfo.InvariantCulture), float.Parse(args[i + 1], CultureInfo.InvariantCulture), 0);
    Scene.RunFrame(0.25f);
    var p = cursor.transform.position;
    Console.WriteLine($"cursor {p.x},{p.y},{p.z}  entrances {MapManager.Instance.Entrances.Count}  effect {(effect ? "there" : "gone")}");
}

// This is the Floor pattern from the tests: places 0 to 2 outside, 3 to 7 inside.
int neighbours = 0b00011111;
Console.WriteLine($"neighbours {Convert.ToString(neighbours, 2).PadLeft(8, '0')}: Ground {BlockType.Compare(neighbours, BlockType.Ground)}, "
    + $"Floor {BlockType.Compare(neighbours, BlockType.Floor)}, Ceiling {BlockType.Compare(neighbours, BlockType.Ceiling)}");
