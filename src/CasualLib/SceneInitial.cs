/*
 * Runs a startup action once each scene starts: the Start of a SceneInitial component asks the
 * singleton for the action tied to the loaded scene's name. An action queued with Push is used
 * once, then removed, and it takes precedence over the built-in default for that scene. The
 * default stays registered and runs on every later load that has no pushed action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CasualLib
{
    public class SceneInitial : MonoBehaviour
    {
        void Start()
        {
            SceneInitialSetting.Initial();
        }
    }

    public class SceneInitialSetting : Singleton<SceneInitialSetting>
    {
        Dictionary<string, Action> defaultActions = new Dictionary<string, Action>();

        Dictionary<string, Action> actions = new Dictionary<string, Action>();

        protected override void OnAwake()
        {
            // The LevelEarth default loads the knowledge text with a spinner, stores the result in
            // player progress and switches to the lobby status once the text arrives. The two
            // extra calls below run only inside the editor.
            defaultActions.Add("LevelEarth", () =>
            {
                var loader = WwwTextLoader.KnowledgeLoader();
                loader.SetLoadingSpinner(new WwwLoadingSpinner());
                loader.OnLoadedFinish += (result) =>
                {
                    Logger.d(result);
                    PlayerProgress.SetKnowledge(result);
                    GameStatusMachine.Change<LobbyStatus>();
                };
                loader.Ready();

                if (Application.isEditor)
                {
                    AntiAddict.Begin();
                    MusicResource.PlayBackgroundMusic();
                }
            });
        }

        private Action Pop()
        {
            Action action = null;
            if (SceneInitialSetting.instance.actions.TryGetValue(Application.loadedLevelName, out action))
            {
                actions.Remove(Application.loadedLevelName);
                return action;
            }

            if (SceneInitialSetting.instance.defaultActions.TryGetValue(Application.loadedLevelName, out action))
            {
                return action;
            }

            return action;
        }

        public static void Push(string sceneName, Action action)
        {
            // Uses indexer assignment, so a second Push for the same scene replaces the first.
            SceneInitialSetting.instance.actions[sceneName] = action;
        }

        public static void Initial()
        {
            var action = SceneInitialSetting.instance.Pop();
            if (action != null)
            {
                action();
            }
        }
    }
}
