// The start: builds the scene in code and runs it, steered from standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Empties the shared scene and resets the clock before building anything, so every call, one
    /// per test, starts from nothing; Main and the tests read the scene only through the
    /// PLAYER_DURABILITY it returns.
    /// </summary>
    public static PLAYER_DURABILITY Load()
    {
        Engine.scene.Clear();
        Time.time = 0;
        new GameObject().AddComponent<Renderer>().gameObject.AddComponent<ROAD_ROUTINE>().SCROLLING = 0.5f;
        // With prefab: true these cars stay out of the scene and never run; only the copies made
        // by Object.Instantiate do.
        var player = new GameObject("PLAYER_CAR", prefab: true);
        player.AddComponent<PLAYER_ROUTINE>();
        Box(player, 0, 1.8f);
        var enemy = new GameObject(prefab: true);
        enemy.AddComponent<ENEMY_ROUTINE>();
        Box(enemy, 0, 1.8f);
        // Offset -1.2 and length 0.6 put the trigger from -1.5 to -0.9, so it meets the body box's
        // lower edge.
        Box(enemy, -1.2f, 0.6f, true); // head-on: at and ahead of the lower end
        new GameObject().AddComponent<ENEMY_SPAWN>().ENEMY_CAR = enemy;
        // Box returns the collider so its width can be raised to 20, and the marker spans x -10 to
        // 10 and y -7.5 to -6.5.
        Box(new GameObject("ENEMY_CAR_END"), -7, 1, true).size.x = 20;
        var game = new GameObject().AddComponent<PLAYER_DURABILITY>();
        game.playerCarPrefab = player;
        game.spawn = new GameObject();
        game.spawn.transform.position = new Vector3(0, -3.5f, 0);
        game.partner = new GameObject().AddComponent<TextMesh>().gameObject;
        game.partner.AddComponent<PUNKTY_SCRIPT>();
        game.DURABILITY_LABEL = new GameObject().AddComponent<TextMesh>();
        return game;
    }

    static Collider2D Box(GameObject o, float y, float length, bool trigger = false)
    {
        var box = o.AddComponent<Collider2D>();
        box.offset = new Vector2(0, y);
        box.size = new Vector2(0.9f, length);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Only scene objects are searched, in order, so prefabs are skipped; First throws if no object
    /// has a T.
    /// </summary>
    public static T Find<T>() => Engine.scene.Select(o => o.GetComponent<T>()).First(c => c != null);

    public static void Main()
    {
        var game = Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length != 2 || !float.TryParse(words[0], out var seconds) || !float.TryParse(words[1], out var axis))
            {
                Console.WriteLine("expected: seconds axis");
                continue;
            }
            Input.horizontal = axis;
            // Seconds become whole 60 Hz frames, so 0.5 gives 30 and anything under about 1/120 s
            // gives none; the axis keeps its value after the loop.
            for (int frame = (int)MathF.Round(seconds * 60); frame > 0; frame--) Engine.Frame(1f / 60);
            Console.WriteLine($"{game.partner.GetComponent<TextMesh>().text}  {game.DURABILITY_LABEL.text}  x={game.PLAYER_CAR_OBJ.transform.position.x:0.00}" +
                $"  cars={Engine.scene.Count(o => o.GetComponent<ENEMY_ROUTINE>() != null)}  road={Find<Renderer>().material.mainTextureOffset.y:0.00}");
        }
    }
}
