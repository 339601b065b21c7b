// The project's list of the server's bots in an online battle: find a bot by its id.
using System.Collections.Generic;

public class BOTOnlineManager
{
    private static BOTOnlineManager _instance;

    public static BOTOnlineManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BOTOnlineManager();
            }
            return _instance;
        }
    }

    public List<BOTBase_Online> BotList = new List<BOTBase_Online>();

    /// <summary>
    /// A bot of the same owner id replaces the one before it.
    /// </summary>
    public void AddBot(BOTBase_Online bot)
    {
        if (bot == null)
        {
            return;
        }
        BOTBase_Online old = GetBot(bot.FightData.ownerID);
        if (old != null)
        {
            BotList.Remove(old);
        }
        BotList.Add(bot);
    }

    /// <summary>
    /// The bot whose owner id is id, or null.
    /// </summary>
    public BOTBase_Online GetBot(int id)
    {
        for (int i = 0; i < BotList.Count; i++)
        {
            BOTBase_Online bot = BotList[i];
            if (bot != null && bot.FightData != null && bot.FightData.ownerID == id)
            {
                return bot;
            }
        }
        return null;
    }
}
