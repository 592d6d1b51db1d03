// The host's part: builds the room in code, as a Unity scene would, and runs it from typed input.
using System;
using System.Linq;
using Pathfinding;
using UnityEngine;

public class host
{
    public static GameObject player;

    public static void build()
    {
        Engine.Clear();
        var cam = new GameObject().AddComponent<Camera>();
        cam.pixelsPerUnit = 50;
        cam.screenCentre = new Vector2(400, 300);
        var bullet = new GameObject { layer = 6 };
        // AddForce divides by mass, so with this mass an impulse of 0.01 becomes a velocity of 20
        // units per second.
        bullet.AddComponent<Rigidbody2D>().mass = .0005f;
        bullet.AddComponent<Collider2D>().size = new Vector2(.2f, .2f);
        bullet.AddComponent<bulletScript>();
        var enemy = new GameObject();
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<Seeker>();
        enemy.AddComponent<enemyScript>();

        player = place(0, -3, "Player");
        player.AddComponent<Collider2D>();
        var character = player.AddComponent<characterScript>();
        character.rigidBody = player.AddComponent<Rigidbody2D>();
        character.cam = cam;
        var gun = player.AddComponent<shooting>();
        gun.firingPoint = player.transform;
        gun.bullet = bullet;
        place(-4, 5, "Spawner").AddComponent<spawnerScript>().walkerP = enemy;
        place(4, 5, "Spawner").AddComponent<spawnerScript>().walkerP = enemy;
        place(0, 0, null).AddComponent<challengeRoomScript>();
        var door = place(0, 1, null);
        // Without a Rigidbody2D the door is never moved by Physics. Bodies overlapping it are
        // pushed back out, so this box works as a wall across the room.
        door.AddComponent<Collider2D>().size = new Vector2(16, .5f);
        door.AddComponent<doorScript>().player = player;
    }

    static GameObject place(float x, float y, string tag)
    {
        var gameObject = new GameObject { tag = tag, transform = new Transform { position = new Vector2(x, y) } };
        Engine.scene.Add(gameObject);
        return gameObject;
    }

    /// <summary>
    /// A line holds six integers: horizontal, vertical, mouse x, mouse y, button (1 or 0) and step
    /// count. "esc" instead sets the key and takes one step without physics, because Step clears
    /// keyDown when it ends.
    /// </summary>
    public static void run(string line)
    {
        if (line.Trim() == "esc") { Input.keyDown = KeyCode.Escape; Engine.Step(false); return; }
        int[] n = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        Input.horizontal = n[0];
        Input.vertical = n[1];
        Input.mousePosition = new Vector2(n[2], n[3]);
        Input.mouseButtons[0] = n[4] == 1;
        for (int i = 0; i < n[5]; i++) Engine.Step();
    }

    static void Main()
    {
        build();
        // The loop stops on end of input or once a script has called Application.Quit.
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null;)
        {
            run(line);
            Console.WriteLine($"player {player.transform.position} rotation {player.transform.rotation:F1} bullets {Engine.Live<bulletScript>().Count} enemies {Engine.Live<enemyScript>().Count}");
        }
    }
}
