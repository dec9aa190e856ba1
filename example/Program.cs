// The start: loads "mainLevel" and plays it from typed input, one line a step:
// a number of frames, then what is held for them (Vertical=1, Horizontal=-1, Fire, Restart, click=NAME).
// An optional argument is the random seed.
using System;
using System.Linq;
using UnityEngine;

if (args.Length > 0)
    UnityEngine.Random.InitState(int.Parse(args[0]));
Engine.Register("mainLevel", mainLevel.Build);
Engine.Load("mainLevel");

var frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Input.held.Clear();
    GameObject click = null;
    foreach (var word in words.Skip(1))
    {
        var pair = word.Split('=');
        if (pair[0] == "click")
            click = Engine.scene.Find(go => go.name == pair[1]);
        else
            Input.held[pair[0]] = pair.Length > 1 ? float.Parse(pair[1]) : 1;
    }
    for (var i = int.Parse(words[0]); i > 0; i--, frame++, click = null)
        Engine.Step(0.02f, click);

    var ship = Engine.scene.Find(go => go.name == "playerShip");
    var shown = ship == null ? "playerShip gone" : string.Format("playerShip at ({0:0.00}, {1:0.00}) facing {2:0}",
        ship.transform.position.x, ship.transform.position.y, (Math.Atan2(ship.transform.rotation.z, ship.transform.rotation.w) * 360 / Math.PI + 360) % 360);
    var counts = Engine.scene.GroupBy(go => go.name).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count());
    Console.WriteLine("frame " + frame + ": " + shown + " | " + string.Join(", ", counts));
}
foreach (var (position, text) in GUI.labels)
    Console.WriteLine("HUD at (" + position.x + ", " + position.y + "): " + text);
