/*
 * A text loader built on YwWwwCreator and WebLoaderPoolProxy, plus factories that create a loader
 * and point it at one server endpoint. Each factory fills the POST fields from the current player
 * and attaches a spinner and an exception handler. None of them calls Load, so the caller starts
 * the request. The quiz factories get UIWwwGameLoaderRetry, which lets the player leave, while the
 * others get UIWwwLoaderManualRetry, which only retries.
 */
using UnityEngine;
using CasualLib;

public class WwwTextLoader : WwwLoader<WwwTextLoader, string , YwWwwCreator , WebLoaderPoolProxy>
{
    public WwwTextLoader()
    {
    }

    protected override string Fetch(WWW request)
    {
        return request.text;
    }

    public static WwwTextLoader MediaLoader()
    {
        WwwTextLoader loader = WwwTextLoader.Create();
        loader.Setup.BaseUrl = MainServer.ParentDisplayListAllUrl;
        loader.Setup.Post.Add("MemberID", PlayerPropertiy.UserId);
        loader.Setup.Post.Add("ChildID", PlayerPropertiy.ChildId);
		loader.Setup.Post.Add("platform", ReleaseStore.Source);
        // These two store sources also add a contentmode field to the body, on top of the header
        // YwWwwCreator sets on every request.
        if (ReleaseStore.IsShandong() || ReleaseStore.IsGansu())
        {
            loader.Setup.Post.Add("contentmode", "MS");
        }
        // This is the only factory here that turns on the memory cache.
        loader.Setup.IsUsedMemoryCache = true;
        loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        return loader;
    }

    public static WwwTextLoader KnowledgeLoader()
    {
        WwwTextLoader loader = WwwTextLoader.Create();
        loader.Setup.BaseUrl = MainServer.KnowledgeProgressUrl;
        loader.Setup.Post.Add("cid", PlayerPropertiy.ChildId);
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        return loader;
    }

    public static WwwTextLoader QuizRecordLoader()
    {
        WwwTextLoader loader = WwwTextLoader.Create();
        loader.Setup.BaseUrl = MainServer.Url + "ajax/MobileSendscore";
        loader.Setup.Post.Add("uid", PlayerPropertiy.UserId);
        loader.Setup.Post.Add("access_token", PlayerPropertiy.AccessToken);
        loader.Setup.Post.Add("cid", PlayerPropertiy.ChildId);
        loader.AddExceptionHandler<UIWwwGameLoaderRetry>();
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        // This is the only factory here that wires a completion callback, to QuizHandler.
        loader.OnLoadedFinish += QuizHandler.OnQuizRecordFinished;
        return loader;
    }

    public static WwwTextLoader QuizQuestionLoader()
    {
        WwwTextLoader loader = WwwTextLoader.Create();
        // Level-earth mode uses the knowledge-based quiz endpoint with the child and focused
        // knowledge ids. Otherwise the quiz endpoint gets the user id, access token and child id.
        if (UIPlayLearnVersion.IsLevelEarth())
        {
            loader.Setup.BaseUrl = MainServer.Url + "appapi/GetQuizByKnowledge";
            loader.Setup.Post.Add("cid", PlayerPropertiy.ChildId);
            loader.Setup.Post.Add("knowledgeId", LevelEarthSetting.FocusKnowledge);
        }
        else
        {
            loader.Setup.BaseUrl = MainServer.Url + "ajax/MobileQuizData";
            loader.Setup.Post.Add("uid", PlayerPropertiy.UserId);
            loader.Setup.Post.Add("access_token", PlayerPropertiy.AccessToken);
            loader.Setup.Post.Add("cid", PlayerPropertiy.ChildId);
        }
        // A failure here offers leaving to the lobby or pretest report as well as retry.
        loader.AddExceptionHandler<UIWwwGameLoaderRetry>();
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        return loader;
    }
    public static WwwTextLoader LevelPriceLoader()
    {
        WwwTextLoader loader = WwwTextLoader.Create();
        // LevelPriceLoader and BuyLevelLoader send the same child and focused-level fields and
        // differ only in the endpoint URL.
        loader.Setup.BaseUrl = MainServer.LevelPriceUrl;
        loader.Setup.Post.Add("cid", PlayerPropertiy.ChildId);
        loader.Setup.Post.Add("unlockLevel", LevelEarthSetting.FocusLevel);

        loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        return loader;
    }

    public static WwwTextLoader BuyLevelLoader()
    {
        WwwTextLoader loader = WwwTextLoader.Create();
        loader.Setup.BaseUrl = MainServer.BuyLevelUrl;
        loader.Setup.Post.Add("cid", PlayerPropertiy.ChildId);
        loader.Setup.Post.Add("unlockLevel", LevelEarthSetting.FocusLevel);

        loader.AddExceptionHandler<UIWwwLoaderManualRetry>();
        loader.SetLoadingSpinner(new WwwLoadingSpinner());
        return loader;
    }
}
