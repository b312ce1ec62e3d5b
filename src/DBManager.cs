/*
 * Holds the logged-in username and points as static state; a null username counts as logged out.
 */
using UnityEngine;

public static class DBManager
{
    public static string username;
    public static int point;

    public static bool LoggedIn { get { return username != null; } }
    public static void LogOut()
    {
        username = null;     

    }
}
