// The scenes the scripts live in, built as Unity would load them (indices from Mainmenu's comments).
using System;
using System.Linq;
using CoverShooter;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] Weapons = { "M4A1", "SMG", "Pistol", "Magnum" };

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent);
        return o.AddComponent<T>();
    }

    static Button Button(string name, Action onClick)
    {
        var button = Add<Button>(name);
        Host.buttons[name] = (button, onClick);
        return button;
    }

    static TMP_InputField Field(string name)
    {
        return Host.fields[name] = Add<TMP_InputField>(name);
    }

    static void Clear()
    {
        Host.fields.Clear();
        Host.buttons.Clear();
        Host.projectiles.Clear();
    }

    // A Button that runs NewScene.ChangeScene(0).
    static void Back()
    {
        var scene = Add<NewScene>("back");
        Host.buttons["back"] = (scene.gameObject.AddComponent<Button>(), () => scene.ChangeScene(0));
    }

    public static void Menu()
    {
        Clear();
        var menu = Add<Mainmenu>("Menu");
        menu.register = Button("register", menu.GoToRegister);
        menu.login = Button("login", menu.GoToLogin);
        menu.play = Button("play", menu.GoToGame);
        Button("multi", menu.GoToGameMulti);
        Button("logout", menu.GoToLogout);
        menu.playerDisplay = Add<TMP_Text>("Player name");
        menu.playerPoint = Add<TMP_Text>("Player points");
        Add<Webtest>("Server check");
    }

    public static void Login()
    {
        Clear();
        var login = Add<Login>("Login");
        login.nameField = Field("name");
        login.passwordField = Field("password");
        login.submitButton = Button("submit", login.CallLogin);
        login.submitButton.interactable = false;
        Host.verifyInputs = login.VerifyInputs;
        Back();
    }

    public static void Register()
    {
        Clear();
        var registration = Add<Registration>("Registration");
        registration.nameField = Field("name");
        registration.passwordField = Field("password");
        registration.password2Field = Field("password2");
        registration.submitButton = Button("submit", registration.CallRegister);
        registration.submitButton.interactable = false;
        Host.verifyInputs = registration.VerifyInputs;
        Back();
    }

    public static void Game()
    {
        Clear();
        var player = Add<PlayerHealth>("Player");
        player.gameObject.tag = "Player";
        player.Bar = Add<Image>("Player health", player.transform);
        var camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 1.6f, 0);
        camera.gameObject.AddComponent<raytest>();

        var spawner = Add<SpawnEnemy>("Spawner");
        spawner.textCount = Add<Text>("Count");
        spawner.TextWave = Add<Text>("Wave");
        spawner.TexthaveCount = Add<Text>("Next wave in").gameObject;
        spawner.TextStartIn = Add<Text>("Start in").gameObject;
        spawner.PositionAnt = new[] { new Vector3(10, 0, 0), new Vector3(-10, 0, 0), new Vector3(0, 0, 10), new Vector3(0, 0, -10) }
            .Select((position, i) => { var point = new GameObject("Spawn point " + i).transform; point.position = position; return point; }).ToArray();
        spawner.ChildrenIn = new GameObject("Enemies");
        spawner.spawnerRate = 2f;
        spawner.Ant = new[] { Ant(player.transform) };

        var impact = Engine.Prefab("Impact");
        var effect = impact.AddComponent<HitEffect>();
        effect.m_HitSounds = new[] { new AudioClip { name = "impact-1 (blank)" }, new AudioClip { name = "impact-2 (blank)" } };
        effect.m_HitEffectLifeTime = 2f;
        impact.AddComponent<AudioSource>();
        Add<enableweapon>("Weapons");
        foreach (var tag in Weapons)
        {
            Add<Weapon>(tag, player.transform).gameObject.tag = "Weapon";
            var shot = Engine.Prefab(tag + " round");
            shot.tag = tag;
            shot.AddComponent<ProjectileBase>().impactEffect = new[] { impact };
            shot.AddComponent<Rigidbody>();
            shot.AddComponent<Collider>();
            Host.projectiles[tag] = shot;
        }

        var pickups = Add<checkenabled>("Pickups");
        pickups.chec = player.gameObject;
        foreach (var name in new[] { "Ammo", "Medkit" }) Add<Collider>(name, pickups.transform).gameObject.SetActive(false);
        var wall = Add<Hitbox>("Wall");
        wall.gameObject.tag = "Object";
        wall.transform.position = new Vector3(0, 1, 6);
        wall.gameObject.AddComponent<Collider>();
        var crate = Add<Collider>("Crate");
        crate.gameObject.tag = "Object-2";
        crate.transform.position = new Vector3(4, 0.5f, 4);
        Add<DestroyAfterTime>("Casing").time = 3f;
        Add<DestroyAfterTime>("Magazine", GameObject.Find("Pistol").transform).time = 3f;
        Add<DelayedDestroy>("Banner").Delay = 3f;
        foreach (var name in Weapons) GameObject.Find(name).SetActive(false);
    }

    static GameObject Ant(Transform player)
    {
        var ant = Engine.Prefab("Ant");
        var agent = ant.AddComponent<NavMeshAgent>();
        ant.AddComponent<Animator>();
        var controller = ant.AddComponent<Enemycontroller>();
        controller.playerTarget = player;
        controller.agent = agent;
        ant.AddComponent<AiHealth>().Bar = Add<Image>("Ant health", ant.transform);
        ant.AddComponent<BulletShoot>();
        ant.AddComponent<Collider>().isTrigger = true;
        return ant;
    }
}
