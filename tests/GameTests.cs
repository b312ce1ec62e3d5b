/*
 * Tests the game scene, scene 3, by waiting and shooting through Play. They read the ants under
 * "Enemies", their animator parameters and health, and the captured log. The waits are chosen to
 * land just before or after spawn, attack and removal times. Keeper is a minimal Singleton
 * subclass for testing the base class.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Counts OnAwake calls so the singleton test can see how often the base class ran it.
/// </summary>
public class Keeper : Singleton<Keeper>
{
    public int awakened;

    protected override void OnAwake()
    {
        awakened++;
    }
}

public class GameTests
{
    static Transform Ants
    {
        // Found again on every access, so it always reflects the scene loaded most recently.
        get { return GameObject.Find("Enemies").transform; }
    }

    [Fact]
    public void A_wave_ends_when_its_ants_are_killed_and_the_next_begins()
    {
        // After 20 seconds the count text reads 30, and by 51 seconds one ant is present.
        Play.Run(3, "wait 20");
        var spawner = GameObject.Find("Spawner").GetComponent<SpawnEnemy>();
        Assert.Equal("30", spawner.textCount.text);
        Play.Do("wait 31");
        Assert.Equal(1, Ants.childCount);

        int antsLeftAtWaveEnd = -1;
        // Steps frame by frame, taking 1 health from every active ant, until wave 1 ends or 150
        // game seconds pass. The count is recorded on the first frame TexthaveCount shows, and it
        // must be zero.
        Play.Capture(() =>
        {
            for (float end = Time.time + 150; spawner.waveNow == 1 && Time.time < end;)
            {
                Engine.Step();
                foreach (var ant in Object.FindObjectsOfType<AiHealth>(false)) ant.DamageToAnt(1);
                if (antsLeftAtWaveEnd < 0 && spawner.TexthaveCount.activeSelf) antsLeftAtWaveEnd = Ants.childCount;
            }
        });
        Assert.Equal(0, antsLeftAtWaveEnd);
        Assert.Equal("1", spawner.TextWave.text);
        // The next wave's first ant appears within 0.1 seconds.
        Play.Do("wait 0.1");
        Assert.Equal(1, Ants.childCount);
    }

    [Fact]
    public void Ants_walk_to_the_player_and_attack_it()
    {
        Play.Run(3, "wait 50.2");
        var ant = Ants.GetChild(0);
        var player = GameObject.Find("Player");
        Assert.Equal(1, ant.GetComponent<Animator>().parameters["Walking"]);
        Assert.Contains("Attack", Play.Do("wait 3"));
        // The ant stops between 1.4 and 1.5 units from the player.
        Assert.InRange(Vector3.Distance(ant.position, player.transform.position), 1.4f, 1.5f);
        Assert.Equal(1, ant.GetComponent<Animator>().parameters["Alert"]);

        Play.Do("wait 2");
        // Two seconds of attacks leave the player between 86 and 95 health, and the bar shows it
        // out of 100: 90 health fills 0.9.
        Assert.InRange(PlayerHealth.Health, 86, 95);
        Assert.Equal(100, ant.GetComponent<AiHealth>().HealthAnt);
        Assert.Equal(PlayerHealth.Health / 100f, player.GetComponent<PlayerHealth>().Bar.fillAmount);
        // Sixty more seconds of attacks are expected to kill the player.
        Assert.Contains("Die\n", Play.Do("wait 60"));
    }

    [Fact]
    public void Each_weapon_damages_an_ant_within_its_range_and_projectiles_go()
    {
        Play.Run(3, "wait 50.2");
        var health = Ants.GetChild(0).GetComponent<AiHealth>();
        // Each tuple gives a weapon's lowest and highest allowed damage per shot. The ant's health
        // must drop by exactly the logged amount, and the round must be gone afterwards.
        foreach (var (weapon, least, most) in new[] { ("M4A1", 5, 24), ("SMG", 5, 13), ("Pistol", 7, 34), ("Magnum", 10, 44) })
        {
            int before = health.HealthAnt;
            int damage = int.Parse(Regex.Match(Play.Do("shoot " + weapon + " Ant"), @"Damage GET : (\d+)").Groups[1].Value);
            Assert.InRange(damage, least, most);
            Assert.Equal(before - damage, health.HealthAnt);
            Assert.Null(GameObject.Find(weapon + " round(Clone)"));
        }

        // An SMG round with nothing to hit flies along +z and must disappear between 2.9 and 3.1
        // seconds.
        var missed = Object.Instantiate(Host.projectiles["SMG"], Vector3.zero, Quaternion.identity);
        Play.Do("wait 2.9");
        Assert.True(missed.live && missed.transform.position.z > 10);
        Play.Do("wait 0.2");
        Assert.False(missed.live);
    }

    [Fact]
    public void A_hit_on_an_object_leaves_an_impact_on_it_and_reaches_its_hitbox()
    {
        var log = Play.Run(3, "shoot Pistol Wall", "shoot M4A1 Crate");
        var onWall = GameObject.Find("Wall").transform.GetChild(0);
        Assert.Equal("Impact(Clone)", onWall.name);
        // The impact on the wall keeps a zero y rotation, while the one on the crate must not.
        Assert.Equal(0, onWall.rotation.y);
        Assert.NotEqual(0, GameObject.Find("Crate").transform.GetChild(0).rotation.y);
        // Either impact clip may play.
        Assert.Matches(@"Impact\(Clone\) plays impact-[12] \(blank\)", log);
        Assert.Contains("Wall: I've been hit by Pistol round(Clone)!", log);
        Assert.Null(GameObject.Find("Pistol round(Clone)"));
    }

    [Fact]
    public void A_dead_ant_plays_die_goes_ten_seconds_later_and_counts_as_a_kill()
    {
        Play.Run(3, "wait 53");
        var ant = Ants.GetChild(0).gameObject;
        var health = ant.GetComponent<AiHealth>();
        // Health above 100 still shows a full bar.
        health.HealthAnt = 150;
        Play.Do("wait 0.04");
        Assert.Equal(1, health.Bar.fillAmount);

        int killed = SpawnEnemy.confirmKilled;
        health.DamageToAnt(101);
        Play.Do("wait 0.02");
        Assert.Equal(1, ant.GetComponent<Animator>().parameters["Die"]);
        // Only the damaged ant plays Die. The second ant present at 53 seconds does not.
        Assert.Equal(0, Ants.GetChild(1).GetComponent<Animator>().parameters["Die"]);
        // Together with the next wait, this puts the dead ant's removal between 9.9 and 10.1
        // seconds.
        Play.Do("wait 9.9");
        Assert.True(ant.live);
        Play.Do("wait 0.2");
        Assert.False(ant.live);
        Assert.Equal(killed + 1, SpawnEnemy.confirmKilled);
    }

    [Fact]
    public void Timed_removals_wait_their_time()
    {
        // The impact, casing and banner must last past 1.9 seconds and be gone by 3.1. The
        // magazine stays.
        Play.Run(3, "shoot Pistol Wall", "wait 1.9");
        Assert.NotNull(GameObject.Find("Impact(Clone)"));
        Assert.NotNull(GameObject.Find("Casing"));
        Assert.NotNull(GameObject.Find("Banner"));
        Play.Do("wait 1.2");
        Assert.Null(GameObject.Find("Impact(Clone)"));
        Assert.Null(GameObject.Find("Casing"));
        Assert.Null(GameObject.Find("Banner"));
        Assert.NotNull(GameObject.Find("Magazine"));
    }

    [Fact]
    public void Helpers_turn_on_weapons_and_pickups_and_draw_the_camera_ray()
    {
        Assert.DoesNotContain("Exception", Play.Run(3, "wait 1.4"));
        Assert.All(Scenes.Weapons, weapon => Assert.True(GameObject.Find(weapon).activeInHierarchy));
        var pickups = GameObject.Find("Pickups").transform;
        // With the player inactive the first pickup turns off, and activating chec turns both
        // pickups back on.
        GameObject.Find("Player").SetActive(false);
        Play.Do("wait 1");
        Assert.False(pickups.GetChild(0).gameObject.activeSelf);
        pickups.GetComponent<checkenabled>().chec.SetActive(true);
        Play.Do("wait 0.02");
        Assert.True(pickups.GetChild(0).gameObject.activeSelf && pickups.GetChild(1).gameObject.activeSelf);

        var ray = Assert.Single(Engine.rays);
        // Only one ray is drawn, from eye height 1.6 straight along +z.
        Assert.Equal("(0.00, 1.60, 0.00)", ray.origin.ToString());
        Assert.Equal("(0.00, 0.00, 1.00)", ray.direction.ToString());

        Play.Run(0);
        // An enableweapon on a bare Weapons object in the menu scene must not throw.
        new GameObject("Weapons").AddComponent<enableweapon>();
        Assert.DoesNotContain("Exception", Play.Do("wait 0.02"));
    }

    [Fact]
    public void The_first_instance_of_a_singleton_keeps_the_place()
    {
        Keeper first = null;
        // Both Keepers are made inside one capture so the warning about the second ends up in the
        // log.
        var log = Play.Capture(() =>
        {
            first = new GameObject("first").AddComponent<Keeper>();
            new GameObject("second").AddComponent<Keeper>();
        });
        Assert.Same(first, Keeper.Instance);
        Assert.Equal(1, first.awakened);
        Assert.Contains("Got a second instance of the class Keeper", log);
    }
}
