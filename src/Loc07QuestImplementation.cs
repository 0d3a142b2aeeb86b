/*
 * Routes an inventory item used on a Loc07 quest to that quest's handler. The handler plays a
 * sound, changes scene objects through the Loc07* singletons, adds follow-up quests to the Journal
 * and removes the item from the Inventory. When a quest's condition is met, DoneQuest raises the
 * profile percentage, marks the quest done in the Journal, runs UpdateQuestsStatus on the quests
 * that follow it, and sets a Done flag in ProfileManager.loc07States. Single-item quests finish on
 * the matching item. Two-item quests finish on the call that finds both of a scene component's
 * flags set.
 */
using UnityEngine;

public class Loc07QuestImplementation : MonoBehaviour
{
    /// <summary>
    /// Access point for callers. It holds null until the first instance's Awake assigns it.
    /// </summary>
    public static Loc07QuestImplementation Instance;
    
    void Awake()
    {
        // The first instance keeps the field. Any later one destroys its own GameObject, so one
        // object handles all quest calls.
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// Entry point. questID selects the handler and item is the inventory item id offered to it.
    /// The checks are separate ifs rather than else-if, but the IDs are distinct, so at most one
    /// handler runs. An unknown or null questID only produces the two log lines. In every handler a
    /// non-matching item plays no sound and removes nothing.
    /// </summary>
    public void ActionQuest(string questID, string item)
    {
        Debug.Log("Quest ID : " + questID);
        Debug.Log("Quest Item : " + item);
        
        if (questID == "Q701")
        {
            ExecuteQ701(questID, item);
        }
        if (questID == "Q702")
        {
            ExecuteQ702(questID, item);
        }
        if (questID == "Q703")
        {
            ExecuteQ703(questID, item);
        }
        if (questID == "Q704")
        {
            ExecuteQ704(questID, item);
        }
        if (questID == "Q705")
        {
            ExecuteQ705(questID, item);
        }
        if (questID == "Q706")
        {
            ExecuteQ706(questID, item);
        }
        if (questID == "Q707")
        {
            ExecuteQ707(questID, item);
        }
        if (questID == "Q708")
        {
            ExecuteQ708(questID, item);
        }
        if (questID == "Q709")
        {
            ExecuteQ709(questID, item);
        }
        if (questID == "Q710")
        {
            ExecuteQ710(questID, item);
        }
        if (questID == "Q711")
        {
            ExecuteQ711(questID, item);
        }
        // Q711_2 and Q717_2 are second steps whose quests are added by the Q711 and Q717 handlers.
        if (questID == "Q711_2")
        {
            ExecuteQ711_2(questID, item);
        }
        if (questID == "Q712")
        {
            ExecuteQ712(questID, item);
        }
        if (questID == "Q713")
        {
            ExecuteQ713(questID, item);
        }
        if (questID == "Q714")
        {
            ExecuteQ714(questID, item);
        }
        if (questID == "Q715")
        {
            ExecuteQ715(questID, item);
        }
        if (questID == "Q716")
        {
            ExecuteQ716(questID, item);
        }
        if (questID == "Q717")
        {
            ExecuteQ717(questID, item);
        }
        if (questID == "Q717_2")
        {
            ExecuteQ717_2(questID, item);
        }
        if (questID == "Q718")
        {
            ExecuteQ718(questID, item);
        }
        if (questID == "Q719")
        {
            ExecuteQ719(questID, item);
        }
        if (questID == "Q720")
        {
            ExecuteQ720(questID, item);
        }
    }

    /// <summary>
    /// Shared completion step, reached from each handler after its item is removed. The order is:
    /// one AddPercents call, the Journal done mark, status changes for follow-on quests, then the
    /// stored flag in loc07States.
    /// </summary>
    void DoneQuest(string ID)
    {
        Debug.Log("<color=magenta>Quest Done! ID:" + ID + "</color>");
        ProfileManager.Instance.AddPercents();
        Journal.Instance.SetQuestDoneByID(ID);
        UpdateQuestsStatus(ID);
        SaveDoneID(ID);
    }

    /// <summary>
    /// Sets the matching Done flag in ProfileManager.loc07States and returns at once. IDs without a
    /// branch, which includes Q719 and Q720, leave loc07States unchanged.
    /// </summary>
    void SaveDoneID(string ID)
    {
        if(ID == "Q701")
        {
            ProfileManager.Instance.loc07States.Q701Done = true;
            return;
        }
        if(ID == "Q702")
        {
            ProfileManager.Instance.loc07States.Q702Done = true;
            return;
        }
        if(ID == "Q703")
        {
            ProfileManager.Instance.loc07States.Q703Done = true;
            return;
        }
        if(ID == "Q704")
        {
            ProfileManager.Instance.loc07States.Q704Done = true;
            return;
        }
        if(ID == "Q705")
        {
            ProfileManager.Instance.loc07States.Q705Done = true;
            return;
        }
        if(ID == "Q706")
        {
            ProfileManager.Instance.loc07States.Q706Done = true;
            return;
        }
        if(ID == "Q707")
        {
            ProfileManager.Instance.loc07States.Q707Done = true;
            return;
        }
        if(ID == "Q708")
        {
            ProfileManager.Instance.loc07States.Q708Done = true;
            return;
        }
        if(ID == "Q709")
        {
            ProfileManager.Instance.loc07States.Q709Done = true;
            return;
        }
        if(ID == "Q710")
        {
            ProfileManager.Instance.loc07States.Q710Done = true;
            return;
        }
        if(ID == "Q711")
        {
            ProfileManager.Instance.loc07States.Q711Done = true;
            return;
        }
        if(ID == "Q711_2")
        {
            ProfileManager.Instance.loc07States.Q711_2Done = true;
            return;
        }
        if(ID == "Q712")
        {
            ProfileManager.Instance.loc07States.Q712Done = true;
            return;
        }
        if(ID == "Q713")
        {
            ProfileManager.Instance.loc07States.Q713Done = true;
            return;
        }
        if(ID == "Q714")
        {
            ProfileManager.Instance.loc07States.Q714Done = true;
            return;
        }
        if(ID == "Q715")
        {
            ProfileManager.Instance.loc07States.Q715Done = true;
            return;
        }
        if(ID == "Q716")
        {
            ProfileManager.Instance.loc07States.Q716Done = true;
            return;
        }
        if(ID == "Q717")
        {
            ProfileManager.Instance.loc07States.Q717Done = true;
            return;
        }
        if(ID == "Q717_2")
        {
            ProfileManager.Instance.loc07States.Q717_2Done = true;
            return;
        }
        if(ID == "Q718")
        {
            ProfileManager.Instance.loc07States.Q718Done = true;
            return;
        }
    }

    /// <summary>
    /// Maps a finished quest to the quests passed next to Journal.SetQuestInvStatus. For example,
    /// finishing Q705 calls it for Q706 and Q709, and finishing Q718 calls it for Q719 and Q717.
    /// Finished IDs with no branch (Q701, Q706, Q710, Q716, Q717_2, Q719, Q720) change no status.
    /// </summary>
    public void UpdateQuestsStatus(string ID)
    {
        // The branches are independent ifs, so their order has no effect, and each ID matches at
        // most one of them.
        if(ID == "Q703")
        {
            Journal.Instance.SetQuestInvStatus("Q702");
        }
        if(ID == "Q702")
        {
            Journal.Instance.SetQuestInvStatus("Q705");
        }
        if(ID == "Q704")
        {
            Journal.Instance.SetQuestInvStatus("Q703");
        }
        if(ID == "Q705")
        {
            Journal.Instance.SetQuestInvStatus("Q706");
            Journal.Instance.SetQuestInvStatus("Q709");
        }
        if(ID == "Q709")
        {
            Journal.Instance.SetQuestInvStatus("Q707");
        }
        if(ID == "Q707")
        {
            Journal.Instance.SetQuestInvStatus("Q708");
        }
        if(ID == "Q708")
        {
            Journal.Instance.SetQuestInvStatus("Q711");
        }
        if(ID == "Q711")
        {
            Journal.Instance.SetQuestInvStatus("Q711_2");
        }
        // Finishing Q711_2 opens two quests at once, Q712 and Q710.
        if(ID == "Q711_2")
        {
            Journal.Instance.SetQuestInvStatus("Q712");
            Journal.Instance.SetQuestInvStatus("Q710");
        }
        if(ID == "Q712")
        {
            Journal.Instance.SetQuestInvStatus("Q713");
        }
        if(ID == "Q713")
        {
            Journal.Instance.SetQuestInvStatus("Q714");
        }
        if(ID == "Q714")
        {
            Journal.Instance.SetQuestInvStatus("Q716");
        }
        if(ID == "Q715")
        {
            Journal.Instance.SetQuestInvStatus("Q718");
        }
        if(ID == "Q717")
        {
            Journal.Instance.SetQuestInvStatus("Q717_2");
        }
        if(ID == "Q718")
        {
            Journal.Instance.SetQuestInvStatus("Q719");
            Journal.Instance.SetQuestInvStatus("Q717");
        }
    }

    /// <summary>
    /// Single-item pattern shared by most handlers: act only on the exact item id, play its sound,
    /// change the scene, remove the item, then call DoneQuest. Q701 adds no follow-up quest and has
    /// no UpdateQuestsStatus branch.
    /// </summary>
    void ExecuteQ701(string questID, string item)
    {
        if (item == "ci_7_ladle_hand")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_ladle_hand");
            Loc07Ladle.Instance.ShowLadle();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Adds Q705 to the Journal here. DoneQuest then passes Q705 again to SetQuestInvStatus through
    /// the Q702 branch of UpdateQuestsStatus.
    /// </summary>
    void ExecuteQ702(string questID, string item)
    {
        if (item == "ci_7_candy")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_candy");
            Loc07BreadHouse.Instance.ChangeCandyColor();
            Loc07BreadHouse.Instance.DestroySlot();
            Journal.Instance.AddNewQuestByID("Q705");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Shows the folk, removes the vase's slot and turns on its MG loader and pointer. Q702 is
    /// added here and also by ExecuteQ704, so Journal.AddNewQuestByID handles any repeat of that
    /// ID.
    /// </summary>
    void ExecuteQ703(string questID, string item)
    {
        if (item == "ci_7_folk")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_folk");
            
            Loc07CandyVase.Instance.ShowFolk();
            Loc07CandyVase.Instance.DestroySlot();
            Loc07CandyVase.Instance.ShowMGLoader(true);
            Loc07CandyVase.Instance.ShowMGPointer(true);
            Journal.Instance.AddNewQuestByID("Q702");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Adds both Q702 and Q703, while the Q704 branch of UpdateQuestsStatus sets status only for
    /// Q703.
    /// </summary>
    void ExecuteQ704(string questID, string item)
    {
        if (item == "ci_7_scissors")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_scissors");
            
            Loc07Coil.Instance.ShowThread(false);
            Loc07BreadHouse.Instance.ShowRope();
            Journal.Instance.AddNewQuestByID("Q702");
            Journal.Instance.AddNewQuestByID("Q703");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Adds Q707 and Q709 to the Journal. The Q705 branch of UpdateQuestsStatus covers Q706 and
    /// Q709 instead, so Q706 gets a status without being added here.
    /// </summary>
    void ExecuteQ705(string questID, string item)
    {
        if (item == "ci_7_honey_bottle")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_honey_bottle");
            
            Loc07BreadHouse.Instance.PlayFlySound();
            Loc07BreadHouse.Instance.MakeHole();
            Journal.Instance.AddNewQuestByID("Q707");
            Journal.Instance.AddNewQuestByID("Q709");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Breaks the sugar bowl glass and adds no follow-up quest.
    /// </summary>
    void ExecuteQ706(string questID, string item)
    {
        if (item == "ci_7_hammer")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_hammer");
            
            Loc07SugarBowl.Instance.BreakGlass(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Shows the toasts on the covers and adds Q708. The Q707 status branch also points to Q708.
    /// </summary>
    void ExecuteQ707(string questID, string item)
    {
        if (item == "ci_7_tost")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_tost");
            
            Loc07Covers.Instance.ShowTosts(true);
            Journal.Instance.AddNewQuestByID("Q708");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Two-item quest. The bone and the tube are each accepted and removed on their own call, with
    /// their own sound.
    /// </summary>
    void ExecuteQ708(string questID, string item)
    {
        if (item == "ci_7_bone")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_bone");
            
            Loc07Covers.Instance.AddBones();
            Inventory.Instance.RemoveItem(item);
        }
        
        if (item == "ci_7_tube")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_tube");
            
            Loc07Covers.Instance.AddTube();
            Inventory.Instance.RemoveItem(item);
        }

        // This check runs on every call, whatever the item. It reads bonesAdded and tubeAdded from
        // Loc07Covers rather than tracking them here. Only the call that finds both true shows the
        // ladder, calls ChangeLocation(3) on Loc07Camera, adds Q711 and Q712, and finishes the
        // quest.
        if (Loc07Covers.Instance.bonesAdded && Loc07Covers.Instance.tubeAdded)
        {
            Loc07Covers.Instance.ShowLadder();
            Loc07Camera.Instance.ChangeLocation(3);
            Journal.Instance.AddNewQuestByID("Q711");
            Journal.Instance.AddNewQuestByID("Q712");
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Fits the toaster button, shows the toasts, adds a collectible item and removes the toaster
    /// slot, then finishes Q709. Q709's status branch points to Q707.
    /// </summary>
    void ExecuteQ709(string questID, string item)
    {
        if (item == "ci_7_toster_button")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_toster_button");
            
            Loc07Toster.Instance.ShowButton(true);
            Loc07Toster.Instance.ShowTosts();
            Loc07Toster.Instance.AddCollectebleItem();
            Loc07Toster.Instance.DestroySlot();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Same two-part shape as Q708, with the handler and the gear. The gear also triggers
    /// MakeLittleMove after it is removed.
    /// </summary>
    void ExecuteQ710(string questID, string item)
    {
        if (item == "ci_7_handler")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_handler");
            
            Loc07Spices.Instance.AddHandler();
            Inventory.Instance.RemoveItem(item);
        }
        
        if (item == "ci_7_gear")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_gear");
            
            Loc07Spices.Instance.AddGears();
            Inventory.Instance.RemoveItem(item);
            Loc07Spices.Instance.MakeLittleMove();
        }

        // Finishes by rotating the spices and removing their slot once both gearsAdded and
        // handlerAdded read true on Loc07Spices. Q710 has no status branch and no Done flag of its
        // own beyond SaveDoneID.
        if (Loc07Spices.Instance.gearsAdded && Loc07Spices.Instance.handlerAdded)
        {
            Loc07Spices.Instance.RotateSpices();
            Loc07Spices.Instance.DestroySlot();
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Shows the bung, renames the catapult slot and adds Q711_2, the second step at the same
    /// catapult.
    /// </summary>
    void ExecuteQ711(string questID, string item)
    {
        if (item == "ci_7_bung")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_bung");
            
            Loc07Catapult.Instance.ShowBung();
            Loc07Catapult.Instance.RenameSlot();
            Journal.Instance.AddNewQuestByID("Q711_2");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Shows the spoon and adds a transition listener to the catapult. No quest is added here.
    /// DoneQuest's status pass for Q711_2 touches Q712 and Q710.
    /// </summary>
    void ExecuteQ711_2(string questID, string item)
    {
        if (item == "ci_7_spoon")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_spoon");
            
            Loc07Catapult.Instance.ShowSpoon();
            Loc07Catapult.Instance.AddTransitionListener();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Starts a chain in which each handler adds the next quest and its status branch points to the
    /// same one: Q712 to Q713, and Q713 to Q714.
    /// </summary>
    void ExecuteQ712(string questID, string item)
    {
        if (item == "ci_7_skimmer")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_skimmer");
            
            Loc07Pan.Instance.ShowSkimmer(true);
            Journal.Instance.AddNewQuestByID("Q713");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Shows the grinder's elastic rope and adds Q714.
    /// </summary>
    void ExecuteQ713(string questID, string item)
    {
        if (item == "ci_7_elastic")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_elastic");
            
            Loc07Grinder.Instance.ShowRopeElastic(true);
            Journal.Instance.AddNewQuestByID("Q714");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Two-item quest with the weight and the shovel. Each item is taken on its own call, and the
    /// completion check below runs on every call.
    /// </summary>
    void ExecuteQ714(string questID, string item)
    {
        if (item == "ci_7_weight")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_weight");
            
            Loc07Grinder.Instance.AddWeights();
            Inventory.Instance.RemoveItem(item);
        }
        
        if (item == "ci_7_shovel")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_shovel");
            
            Loc07Grinder.Instance.ShowShovels(true);
            Inventory.Instance.RemoveItem(item);
        }

        // Both flags are read from Loc07Grinder. Completion adds Q715 and Q716, turns on the
        // garlic pressor's MG pointer and the grinder's handler-down view.
        if (Loc07Grinder.Instance.weightAdded && Loc07Grinder.Instance.shovelAdded)
        {
            Journal.Instance.AddNewQuestByID("Q715");
            Journal.Instance.AddNewQuestByID("Q716");
            Loc07GarlicPressor.Instance.ShowMGPointer(true);
            Loc07Grinder.Instance.ShowHandlerDown(true);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Uses the garlic pressor on the grinder, calls GoToD, and adds Q718 and Q719. The Q715 status
    /// branch sets status only for Q718.
    /// </summary>
    void ExecuteQ715(string questID, string item)
    {
        if (item == "ci_7_garlic_pressor")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_garlic_pressor");
            
            Loc07Grinder.Instance.UseGarlicPressor();
            Loc07Grinder.Instance.GoToD();
            Journal.Instance.AddNewQuestByID("Q718");
            Journal.Instance.AddNewQuestByID("Q719");
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Adds the CI script to the garlic pressor and separates it. There is no follow-up quest and
    /// no status branch for Q716.
    /// </summary>
    void ExecuteQ716(string questID, string item)
    {
        if (item == "ci_7_knife")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_knife");
            
            Loc07GarlicPressor.Instance.AddCIScriptToGarlicPressor();
            Loc07GarlicPressor.Instance.SeparateGarlicPressor();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Adds Q717_2 and renames the ice cream machine slot, so the next item goes to the second step
    /// at the same machine.
    /// </summary>
    void ExecuteQ717(string questID, string item)
    {
        if (item == "ci_7_sucker")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_sucker");
            
            Journal.Instance.AddNewQuestByID("Q717_2");
            Loc07IceCreamMachine.Instance.RenameSlot();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }

    /// <summary>
    /// Turns on the ice cream machine's MG loader and finishes Q717_2, which has no status branch.
    /// </summary>
    void ExecuteQ717_2(string questID, string item)
    {
        if (item == "ci_7_ribbon")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_ribbon");
            
            Loc07IceCreamMachine.Instance.ShowMGLoader(true);
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Shows the grinder pointer and the pasta, and removes the pasta slot. The Q718 status branch
    /// points to Q719 and Q717.
    /// </summary>
    void ExecuteQ718(string questID, string item)
    {
        if (item == "ci_7_pasta")
        {
            Debug.Log("Remove : " + item);
            SoundManager.Instance.PlayAudioFile("loc07_add_pasta");
            
            Loc07Grinder.Instance.ShowPointer();
            Loc07Pasta.Instance.ShowPasta(true);
            Loc07Pasta.Instance.DestroySlot();
            Inventory.Instance.RemoveItem(item);
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Two-item quest with the alcohol and the candle. The candle also shows the fire as soon as it
    /// is added.
    /// </summary>
    void ExecuteQ719(string questID, string item)
    {
        if (item == "ci_7_alcohol")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_alcohol");
            
            Loc07BoilingMachine.Instance.AddAlcohol();
            Inventory.Instance.RemoveItem(item);
        }
        
        if (item == "ci_7_candle")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_candle");
            
            Loc07BoilingMachine.Instance.AddCandle();
            Loc07BoilingMachine.Instance.ShowFire(true);
            Inventory.Instance.RemoveItem(item);
        }

        // On completion, the Q719 slot is hidden and the Q720 slot shown on the same boiling
        // machine before Q720 is added to the Journal.
        if (Loc07BoilingMachine.Instance.alcoholAdded && Loc07BoilingMachine.Instance.candleAdded)
        {
            Loc07BoilingMachine.Instance.ShowQ719Slot(false);
            Loc07BoilingMachine.Instance.ShowQ720Slot(true);
            Journal.Instance.AddNewQuestByID("Q720");
            DoneQuest(questID);
        }
    }
    
    /// <summary>
    /// Last Loc07 quest, with sugar and cup2. Sugar unlocks ACH_22 on the call that delivers it,
    /// before the completion check runs.
    /// </summary>
    void ExecuteQ720(string questID, string item)
    {
        if (item == "ci_7_sugar")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_sugar");
            AchievementManager.Instance.UnlockAchievement("ACH_22");
            
            Loc07BoilingMachine.Instance.AddSugar();
            Inventory.Instance.RemoveItem(item);
        }
        
        if (item == "ci_7_cup2")
        {
            SoundManager.Instance.PlayAudioFile("loc07_add_cup2");
            
            Loc07BoilingMachine.Instance.AddWater();
            Loc07BoilingMachine.Instance.ShowWater(true);
            Loc07BoilingMachine.Instance.ShowBerries(true);
            Inventory.Instance.RemoveItem(item);
        }

        // Needs both sugarAdded and waterAdded on Loc07BoilingMachine. It then shows the handler
        // and the bottle and hides the Q720 slot.
        if (Loc07BoilingMachine.Instance.sugarAdded && Loc07BoilingMachine.Instance.waterAdded)
        {
            Loc07BoilingMachine.Instance.ShowHandler();
            Loc07BoilingMachine.Instance.ShowQ720Slot(false);
            Loc07BoilingMachine.Instance.ShowBottle();
            
            // Ten calls here plus the one inside DoneQuest make eleven AddPercents calls for
            // finishing Q720, against one for any other quest.
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            ProfileManager.Instance.AddPercents();
            
            // ACH_24 and the camera's cinema effect fire before DoneQuest, which records Q720 in
            // the Journal.
            AchievementManager.Instance.UnlockAchievement("ACH_24");
            Loc07Camera.Instance.ShowCinemaFX();
            DoneQuest(questID);
        }
    }
}
