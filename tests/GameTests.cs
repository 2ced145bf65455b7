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
        for (int round = 0; round < 100; round++)
        {
            Engine.Frame(0.75f);
            Engine.Frame(0.25f);
            var fresh = Engine.scene.Where(o => o.transform.position.y == 6).Select(o => o.GetComponent<ENEMY_ROUTINE>()).OrderBy(c => c.direction).ToList();
            var lane = fresh[0].transform.position.x;
            Assert.Contains(lane, new[] { -2.03f, -0.07f, 1.93f });
            Assert.Equal(lane == -2.03f ? 2 : 1, fresh.Count);
            if (fresh.Count < 2) continue;
            Engine.Frame(0.25f);
            Assert.Equal((4.25f, 3f), (fresh[0].transform.position.y, fresh[1].transform.position.y));
            return;
        }
        Assert.Fail("no car in lane 0");
    }

    [Fact]
    public void Crashes()
    {
        var prefab = Program.Find<ENEMY_SPAWN>().ENEMY_CAR;
        prefab.GetComponent<ENEMY_ROUTINE>().CivilCarSpeed = 0;
        // head-on, side to side, at the end marker
        var cars = new[] { (0, -1.5f), (0.8f, -3.7f), (5, -7) }.Select(p => Object.Instantiate(prefab, new Vector3(p.Item1, p.Item2, 0), Quaternion.identity)).ToList();
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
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
