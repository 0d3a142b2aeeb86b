// The start: does what Unity does when the game launches, on the engine stand-in in stubs/.
// It builds the first scene's persistent managers, and each later scene's objects when that scene
// loads (the part of a Unity scene or prefab that the project does not hold). Tests reuse it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class GameHost
    {
        public const string FirstScene = "SplashScreen";

        /// <summary>Builders of scene content by scene name; a test may add or replace one.</summary>
        public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();

        /// <summary>Fresh engine state, saves in saveFolder, then the first scene as Unity opens it.</summary>
        public static void Boot(string saveFolder)
        {
            Engine.Reset();
            Directory.CreateDirectory(saveFolder);
            Application.persistentDataPath = saveFolder;
            Application.dataPath = Path.Combine(saveFolder, "Data");
            SceneBuilders.Clear();
            SceneBuilders["MainMenu"] = BuildMainMenu;
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                Debug.Log("Scene loaded: " + scene.name);
                Action build;
                if (SceneBuilders.TryGetValue(scene.name, out build)) build();
            };
            SceneBuilders[FirstScene] = BuildFirstScene;
            SceneManager.LoadScene(FirstScene);
        }

        /// <summary>Runs frames until the condition holds; false if it still does not after maxSeconds of game time.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
        {
            for (float t = 0; t < maxSeconds; t += 1f / 60f)
            {
                Engine.Frame();
                if (condition()) return true;
            }
            return false;
        }

        /// <summary>The first scene: the persistent managers, the splash screen and a camera.</summary>
        static void BuildFirstScene()
        {
            BuildCamera();
            Add<DataHolder>();
            Add<SaveManager>();
            Add<ProfileManager>();
            Add<GameManager>();
            SoundManager sound = Add<SoundManager>();
            sound.SetMusicVolume(0.8f);   // the scene's volumes, until the options save others
            sound.SetEffectsVolume(0.8f);
            Add<Journal>();
            Add<Inventory>();
            Add<AchievementManager>();
            Add<FXManager>().gameObject.tag = "FXManager";
            Add<CursorManager>();
            Add<LocalizationManager>();
            Add<XboxLiveManager>();
            Add<GamepadCursor>(Add<GamepadManager>().transform, typeof(SpriteRenderer));
            Add<CheatManager>();
            Add<BerrieManager>();
            Add<AppleHelpManager>();
            Add<SteamLinksManager>();
            Add<GameFoldersManager>();
            Add<SplashScreenManager>();
        }

        /// <summary>The main menu: its manager, the save slots and the profile view.</summary>
        static void BuildMainMenu()
        {
            BuildCamera().AddComponent<CameraPostProcessing>();
            new GameObject("HUD").tag = "HUD";
            Add<MainMenuManager>();
            SaveLoadPanel saveLoad = Add<SaveLoadPanel>(null, typeof(Animator));
            for (int i = 0; i < 3; i++)
            {
                saveLoad.slots.Add(Add<SaveLoadSlot>(saveLoad.transform, typeof(Image), typeof(Button)));
            }
            Add<ProfileCreator>();
        }

        /// <summary>The first save slot with no profile (its delete button hidden), or null.</summary>
        public static SaveLoadSlot FirstEmptySlot()
        {
            foreach (SaveLoadSlot slot in SaveLoadPanel.Instance.slots)
            {
                if (!slot.closeButton.gameObject.activeSelf) return slot;
            }
            return null;
        }

        static GameObject BuildCamera()
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<PostProcessingBehaviour>();
            return camera;
        }

        /// <summary>
        /// A new object named after the component, under parent, carrying the given engine
        /// components and then it, its inspector fields filled before it wakes, as in a scene.
        /// </summary>
        public static T Add<T>(Transform parent = null, params Type[] with) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            go.transform.SetParent(parent);
            foreach (Type type in with) go.AddComponent(type);
            T component = Fill(go.AddComponent<T>());
            go.SetActive(true);
            return component;
        }

        /// <summary>
        /// Fills the component's unset inspector fields of engine types with fresh objects, as a
        /// loaded scene would: a child object named after the field for a GameObject or an engine
        /// component, a blank asset for a sprite, clip or the like. Game classes and lists are left
        /// to the builder.
        /// </summary>
        public static T Fill<T>(T component) where T : Component
        {
            for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                    Type fieldType = field.FieldType;
                    if (!typeof(UnityEngine.Object).IsAssignableFrom(fieldType) || fieldType.Assembly != typeof(GameObject).Assembly) continue;
                    if ((UnityEngine.Object)field.GetValue(component) != null) continue;
                    if (fieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(fieldType))
                    {
                        GameObject child = new GameObject(field.Name);
                        child.transform.SetParent(component.transform);
                        if (fieldType == typeof(GameObject)) field.SetValue(component, child);
                        else if (fieldType == typeof(Transform)) field.SetValue(component, child.transform);
                        else field.SetValue(component, child.AddComponent(fieldType));
                    }
                    else if (!fieldType.IsAbstract)
                    {
                        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(fieldType);
                        asset.name = field.Name;
                        field.SetValue(component, asset);
                    }
                }
            }
            return component;
        }
    }
}
