/*
 * Drives the register, login and menu scenes through Play by typing text and clicking buttons.
 * Each test then checks the captured console log, the static session on DBManager and
 * Engine.scene. That state is shared, so tests clear it with DBManager.LogOut, and fresh names
 * keep registrations from colliding.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using Xunit;

public class AccountTests
{
    /// <summary>
    /// True when the Host.buttons entry of that name can currently be clicked.
    /// </summary>
    static bool On(string button)
    {
        return Host.buttons[button].button.interactable;
    }

    static string NewName()
    {
        // The N format gives 32 hex digits without hyphens, so every name has 38 characters.
        return "player" + Guid.NewGuid().ToString("N");
    }

    static string Register(string name)
    {
        // Loads scene 2 and gives both password fields the same value before submitting.
        return Play.Run(2, "type name " + name, "type password secret12", "type password2 secret12", "click submit");
    }

    [Fact]
    public void Register_needs_a_long_name_matching_passwords_and_a_free_name()
    {
        var name = NewName();
        // The four-letter name and then the mismatched second password should each leave submit
        // disabled. Fixing the password lets the third submit succeed.
        var log = Play.Run(2, "type name abcd", "type password secret12", "type password2 secret12", "click submit",
            "type name " + name, "type password2 secret13", "click submit", "type password2 secret12", "click submit");
        // Splitting on the message gives one more piece than it has occurrences.
        Assert.Equal(2, log.Split("submit is not interactable").Length - 1);
        Assert.Contains("User created successfully.", log);
        Assert.Equal(0, Engine.scene);

        Assert.Contains("Use creation Failed. Error3", Register(name));
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void Login_takes_the_session_only_with_the_right_password()
    {
        var name = NewName();
        Register(name);
        DBManager.LogOut();
        // A failed login must leave these 5 points alone, while a good one replaces them with the
        // new account's 0.
        DBManager.point = 5;
        var log = Play.Run(1, "type name abcd", "type password secret12", "click submit", "type name " + name, "type password secret13", "click submit");
        Assert.Contains("submit is not interactable", log);
        Assert.Contains("User Login failed. Error #6", log);
        Assert.Null(DBManager.username);
        Assert.Equal(5, DBManager.point);

        // Do keeps the current scene, so the name field still holds the registered name.
        Play.Do("type password secret12", "click submit");
        Assert.Equal(name, DBManager.username);
        Assert.Equal(0, DBManager.point);
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void Menu_shows_the_session_and_its_buttons_load_the_scenes()
    {
        DBManager.LogOut();
        Play.Run(0, "wait 0.02");
        Assert.True(On("register") && On("login") && !On("play"));
        Play.Do("click register", "click back", "click login");
        Assert.Equal(1, Engine.scene);

        // Setting the session directly means going back to the menu shows it without a login.
        DBManager.username = "tester";
        DBManager.point = 7;
        Play.Do("click back");
        Assert.Equal("Player : tester", GameObject.Find("Player name").GetComponent<TMP_Text>().text);
        Assert.Equal(" 7", GameObject.Find("Player points").GetComponent<TMP_Text>().text);
        Assert.False(On("register") || On("login"));
        Play.Do("click play");
        Assert.Equal(3, Engine.scene);
        Play.Run(0, "click multi");
        Assert.Equal(4, Engine.scene);
        Play.Run(0, "click logout");
        Assert.False(DBManager.LoggedIn);
    }

    [Fact]
    public async Task Server_check_logs_the_text_and_twice_the_number()
    {
        // Register calls Play first, so its static constructor has already set the proxy that the
        // direct request below relies on.
        Register(NewName());
        var reply = (await new HttpClient().GetStringAsync("http://game-server.example/sql/webtest.php")).Split('\t');
        var log = Play.Run(0, "wait 0.1");
        // A reply of "abc\t21" would need "abc\n42\n" in the menu's log.
        Assert.Contains(reply[0] + "\n" + 2 * int.Parse(reply[1]) + "\n", log);
    }
}
