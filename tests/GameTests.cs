/*
 * Runs the scene from Program.Load through whole Engine.Frame steps and checks the results a
 * player would see: steering, where traffic spawns and how fast it moves, crash damage, the reset,
 * the score and the road scroll. xUnit builds a new instance for each test, and the field
 * initializer calls Load, which clears the static scene and clock, so no test sees another's cars.
 * Input.horizontal is static as well, so Steer sets it back to zero after its frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    PLAYER_DURABILITY game = Program.Load();
    PLAYER_ROUTINE Car => game.PLAYER_CAR_OBJ.GetComponent<PLAYER_ROUTINE>();

    float Steer(float axis, float seconds)
    {
        Input.horizontal = axis;
        Engine.Frame(seconds);
        Input.horizontal = 0;
        return Car.transform.position.x;
    }

    [Fact]
    public void Steering() => Assert.Equal((-1, -2.43f, 2.36f), (Steer(-1, 0.5f), Steer(-1, 5), Steer(1, 5)));

    [Fact]
    public void Traffic()
    {
        var lanes = new Dictionary<float, float>(); // lane x: y a quarter second after the spawn
        Engine.Frame(0.25f);
        for (int round = 0; round < 100 && lanes.Count < 3; round++)
        {
            Engine.Frame(0.5f);
            Engine.Frame(0.25f);
            // Single throws unless exactly one object is at y = 6 at that moment, so a missing or
            // doubled spawn also fails the test.
            var fresh = Engine.scene.Single(o => o.transform.position.y == 6).transform;
            var lane = fresh.position.x;
            Engine.Frame(0.25f);
            lanes[lane] = fresh.position.y;
        }
        Assert.Equal(new Dictionary<float, float> { [-2.03f] = 3, [-0.07f] = 4.25f, [1.93f] = 4.25f }, lanes);
    }

    [Fact]
    public void Crashes()
    {
        var prefab = Program.Find<ENEMY_SPAWN>().ENEMY_CAR;
        // The speed is set on the prefab before copying, and Instantiate clones component fields,
        // so all three copies stand still.
        prefab.GetComponent<ENEMY_ROUTINE>().CivilCarSpeed = 0;
        // head-on, side to side, at the end marker
        var cars = new[] { (0, -1.5f), (0.8f, -3.7f), (5, -7) }.Select(p => Object.Instantiate(prefab, new Vector3(p.Item1, p.Item2, 0), Quaternion.identity)).ToList();
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        // Out of 300, the assertion charges 40 for the head-on car, 8 for the side contact and
        // nothing for the car at the end marker.
        Assert.Equal(300 - 40 - 8, Car.DURABILITY);
        Assert.Equal(new[] { cars[1] }, Engine.scene.Intersect(cars));
    }

    [Fact]
    public void Restart()
    {
        Steer(1, 1);
        Car.DURABILITY = 0;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(0, Car.transform.position.x);
        Assert.Equal("PUNKTY: 0 POJAZD: 300/300", game.partner.GetComponent<TextMesh>().text + " " + game.DURABILITY_LABEL.text);
    }

    [Fact]
    public void ScoreAndRoad()
    {
        for (int frame = 0; frame < 6; frame++) Engine.Frame(0.5f);
        Assert.Equal("PUNKTY: 2", game.partner.GetComponent<TextMesh>().text);
        Assert.Equal(3 * 0.5f, Program.Find<Renderer>().material.mainTextureOffset.y);
    }
}
