// Stand-in for the game's web server, which can't be had here: the scripts' requests, players in memory.
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class GameServer
{
    public static WebApplication Build(string[] args)
    {
        var players = new Dictionary<string, (string password, int points)>();
        var app = WebApplication.CreateBuilder(args).Build();
        app.MapPost("/sql/register.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (players.ContainsKey(form["name"]))
                return "3: Name already exists";
            players[form["name"]] = (form["password"], 0);
            return "0";
        });
        app.MapPost("/sql/login-2.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            if (!players.TryGetValue(form["name"], out var player))
                return "5: No user with that name";
            if (player.password != form["password"])
                return "6: Incorrect password";
            return "0\0" + player.points;
        });
        app.MapGet("/sql/webtest.php", () => "Players on the server\t" + players.Count);
        return app;
    }

    static void Main(string[] args)
    {
        Build(args).Run();
    }
}
