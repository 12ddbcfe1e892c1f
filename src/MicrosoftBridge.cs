using System;

/// <summary>
/// Communication bridge between managed and scripting code
/// </summary>
public static class MicrosoftBridge {    


    public static event EventHandler MarketOpened;
    /// <summary>
    /// Raises MarketOpened with a null sender and null args. Does nothing when no handler is
    /// subscribed.
    /// </summary>
    public static void OpenMarket()
    {
        if (MarketOpened != null)
            MarketOpened.Invoke(null, null);
    }


}
