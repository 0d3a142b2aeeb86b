// The start: boots the game on the engine stand-in as Unity would, waits for the main
// menu, picks an empty save slot as a player would, runs until the new game's first location and quits.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string saves = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "adventure-saves");
            Console.WriteLine("Saves: " + saves);
            GameHost.Boot(saves);
            try
            {
                return Run();
            }
            finally
            {
                Engine.SendMessageToAll("OnApplicationQuit");   // as Unity does when the game quits
            }
        }

        static int Run()
        {
            if (!GameHost.RunUntil(() => MainMenuManager.Instance != null && SaveLoadPanel.Instance != null && SceneManager.GetActiveScene().name == "MainMenu"))
            {
                Console.WriteLine("The main menu did not come up.");
                return 1;
            }
            Engine.Frame();
            SaveLoadPanel.Instance.Show();
            SaveLoadSlot empty = GameHost.FirstEmptySlot();
            if (empty == null)
            {
                Console.WriteLine("No empty save slot.");
                return 1;
            }
            empty.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            if (!GameHost.RunUntil(() => SceneManager.GetActiveScene().name == "Loc01"))
            {
                Console.WriteLine("The new game did not reach Loc01.");
                return 1;
            }
            Console.WriteLine("New game started in " + SceneManager.GetActiveScene().name + ".");
            return 0;
        }
    }
}
