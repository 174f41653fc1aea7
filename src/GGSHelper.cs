/*
 * Keeps one shared helper for game-services sign-in, created on first request. It reports sign-in
 * outcomes to subscribers through a single status event and records sign-out in the data manager.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using System;

public class GGSHelper
{
    private static GGSHelper instance = null;

    public delegate void GGSEvent(bool status) ;
    /// <summary>
    /// Raised with true after a good login, and with false after a bad login or a bad logout.
    /// </summary>
    public event GGSEvent InitEvent;


    bool boolResult;
    IAchievementDescription[] achivmentDescriptions;
    IAchievement[] achivments;

    /// <summary>
    /// Stores itself in the static field, so getInstance can call new without keeping the result.
    /// </summary>
    private GGSHelper() {
        instance = this;
    }

    public static GGSHelper getInstance()
    {
        if (instance == null)
        {
            new GGSHelper();
        }
        return instance;
    }

    public void Init()
    {
    }

    void goodLogin(String obj)
    {
        Debug.Log("Dispatch good login!");
        // Skipped when nobody has subscribed, since invoking a null event would throw.
        if (InitEvent != null)
        {
            InitEvent.Invoke(true);
        }
    }


    public bool logIn()
    {
        Debug.Log("Loging in!");
        return true;
    }

    void badLogin(String obj)
    {
        Debug.Log("Dispatch bad login!");
        if (InitEvent != null)
        {
            InitEvent.Invoke(false);
        }
    }

    void badLogout()
    {
        Debug.Log("Dispatch bad logout!");
        if (InitEvent != null)
        {
            InitEvent.Invoke(false);
        }
    }

    public void logout()
    {
        Debug.Log("Loging out!");
        DataManager.Instance.setGgsLogin(false);
    }

    public bool isLoggedIn()
    {
        return true;
    }

    public bool reportAchivmentComplete(String ID)
    {
        return false;
    }
}
