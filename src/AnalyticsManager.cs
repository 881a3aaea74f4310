/*
 * Passes analytics calls to a list of services set in the Unity inspector, skipping any service
 * whose IsInitialized is false. A single instance survives scene loads; it is set in Awake, or
 * created on first access to Instance if none exists yet. Screen tracking keeps the last name
 * given to LogScreen so that closing a popup can report that screen again. A colon-separated
 * string form of LogEvent is parsed into the typed overloads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
	[SerializeField]
    private List<AnalyticsService> _services;

	private static AnalyticsManager _instance;

    /// <summary>
    /// Last screen passed to LogScreen, which ClosePopup reports again; it stays null until
    /// LogScreen is first called.
    /// </summary>
    private string _rootScreenName;

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Returns the instance set in Awake; if there is none, builds a new GameObject named
    /// "#AnalyticsManager" and adds this component, whose Awake then marks it to persist across
    /// scenes.
    /// </summary>
    public static AnalyticsManager Instance
    {
        get 
        {
            if (_instance == null)
            {
                _instance = new GameObject("#AnalyticsManager").AddComponent<AnalyticsManager>();
            }
            return _instance; 
        }
    }
    
    public void LogEvent(string category, string action)
    {
        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogEvent(category, action);
            }
        }
    }

    public void LogEvent(string category, string action, string label)
    {
        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogEvent(category, action, label);
            }
        }
    }

    public void LogEvent(string category, string action, string label, long value)
    {
        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogEvent(category, action, label, value);
            }
        }
    }

    public void LogScreen(string screenName)
    {
        _rootScreenName = screenName;

        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogScreen(screenName);
            }
        }
    }

    /// <summary>
    /// Reports the popup as a screen view without changing _rootScreenName, so a later ClosePopup
    /// goes back to the screen that opened it.
    /// </summary>
    public void OpenPopup(string popupName)
    {
        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogScreen(popupName);
            }
        }
    }
    
    public void ClosePopup()
    {
        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogScreen(_rootScreenName);
            }
        }
    }

    /// <summary>
    /// Parses "category:action:label:value"; for example "Level:Complete:Stage2:150" calls the
    /// four-argument overload with value 150. Parts after the fourth are ignored, and a fourth part
    /// that is not a whole number makes Convert.ToInt64 throw before anything is logged.
    /// </summary>
    public void LogEvent(string analyticsEvent)
    {
        string[] parms = analyticsEvent.Split(':');
        string category = string.Empty;
        string action = string.Empty;
        string label = string.Empty;

        bool hasValue = false;
        long value = 0;
        if (parms.Length > 0)
        {
            category = parms[0];
        }
        if (parms.Length > 1)
        {
            action = parms[1];
        }
        if (parms.Length > 2)
        {
            label = parms[2];
        }
        if (parms.Length > 3)
        {
            value = Convert.ToInt64(parms[3]);
            hasValue = true;
        }
        // Uses the most specific overload whose fields are non-empty. "a:x::5" has an empty label,
        // so it logs only category and action. A missing category or action logs nothing.
        if (!string.IsNullOrEmpty(category) && !string.IsNullOrEmpty(action) && !string.IsNullOrEmpty(label) && hasValue)
        {
      
            LogEvent(category, action, label, value);
        }
        else if (!string.IsNullOrEmpty(category) && !string.IsNullOrEmpty(action)  && !string.IsNullOrEmpty(label))
        { 
            LogEvent(category, action, label);
        }
        else if (!string.IsNullOrEmpty(category) && !string.IsNullOrEmpty(action))
        {
            LogEvent(category, action);
        }
    }

    public void LogTransaction(string transactionId, 
                               string affiliation, 
                               string name, 
                               string SKU, 
                               string category, 
                               double price, 
                               int quantity,
                               string currencyCode)
    {
        foreach(var service in _services)
        {
            if (service.IsInitialized)
            {
                service.LogTransaction(transactionId, affiliation, name, SKU, category, price, quantity, currencyCode);
            }
        }
    }
}
