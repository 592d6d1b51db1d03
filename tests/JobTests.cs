using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests share the stand-in's static scene one at a time.
public class JobTests
{
    static Transform player => host.player.transform;

    [Fact]
    public void Move()
    {
        host.build();
        host.run("0 0 400 300 0 10");
        // With no input, the player stays where build placed it.
        Assert.Equal(new Vector2(0, -3), player.position);
        host.run("1 1 400 300 0 51");
        Assert.Equal(5, Vector2.Distance(new Vector2(0, -3), player.position), 3);
        Assert.Equal(player.position.x, player.position.y + 3, 3);
    }

    [Fact]
    public void AimAndShoot()
    {
        host.build();
        // The camera maps mouse (600, 0) to world (4, -6), so from (0, -3) the aim is (4, -3) / 5
        // = (0.8, -0.6).
        host.run("0 0 600 0 1 50");
        Assert.Equal(.8, player.up.x, 3);
        Assert.Equal(-.6, player.up.y, 3);
        var bullets = Engine.Live<bulletScript>();
        Assert.Equal(5, bullets.Count);
        Assert.True(bullets[0].transform.position.x > 7 && bullets[0].transform.position.y < -8);
        host.run("0 0 600 0 0 50");
        Assert.Equal(5, Engine.Live<bulletScript>().Count);
    }

    [Fact]
    public void Chase()
    {
        host.build();
        host.run("1 0 400 300 0 25");
        host.run("0 0 400 300 0 2");
        var enemy = Engine.Live<enemyScript>()[0].transform;
        Vector2 target = player.position, from = enemy.position;
        host.run("0 0 400 300 0 10");
        // Ten steps move the enemy 0.6 units straight toward where the player stood.
        Assert.Equal(.6, Vector2.Distance(from, enemy.position), 3);
        Assert.Equal(Vector2.Distance(from, target) - .6, Vector2.Distance(enemy.position, target), 3);
    }

    [Fact]
    public void EnemyDeathRoomTopUpAndQuit()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        host.build();
        host.run("0 0 400 300 0 5");
        // Console output is captured here, and the first five steps must print 0 to 4.
        Assert.Equal("0\n1\n2\n3\n4\n", output.ToString());
        host.run("0 1 400 300 0 61");
        host.run("0 0 400 300 0 100");
        var enemies = Engine.Live<enemyScript>();
        Assert.Equal(4, enemies.Count);
        host.run("0 0 400 0 1 7");
        Assert.Contains(enemies, e => e.gameObject == null);
        Assert.Empty(Engine.Live<bulletScript>());
        host.run("0 0 400 0 0 4");
        Assert.Equal(4, Engine.Live<enemyScript>().Count);
        Assert.False(Application.quitting);
        host.run("esc");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void BulletAndDoor()
    {
        host.build();
        host.run("0 0 400 300 1 7");
        Assert.Single(Engine.Live<bulletScript>());
        host.run("0 0 400 300 0 143");
        Assert.Empty(Engine.Live<bulletScript>());
        // Enemies rest on the door: its top edge at 1 + 0.25 plus an enemy's half height of 0.5
        // gives y = 1.75.
        Assert.All(Engine.Live<enemyScript>(), e => Assert.Equal(1.75, e.transform.position.y, 3));
        host.run("0 1 400 300 0 61");
        Assert.Equal(3, player.position.y, 3);
    }
}
