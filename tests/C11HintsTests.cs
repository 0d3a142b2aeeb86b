/*
 * Three hint scenarios are covered. In Loc02, a solved hint mini-game opens the hidden cupboard
 * and places its hint beside the loop; after the loop is taken, a second solve closed early plays
 * the fail sound once. In the tutorial, the hint button enables the nail without opening the
 * mini-game. With a controller, Y opens the mini-game and B closes it. SolveHintMG reads the
 * fifteen field and berry states as bit masks and searches breadth-first for the fewest arrow
 * presses. Order reproduces how each arrow reorders the fields.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class C11HintsTests : GameTest
{
    [Fact]
    public void C11_Hints_SolvedMiniGamePointsAtTheNextItemThenFails()
    {
        GameObject loop = null;
        LocationScene.Enter("Loc02", () =>
        {
            GameObject cupboard = Object.FindObjectOfType<Loc02HiddenPanelsManager>().Cupboard;
            cupboard.AddComponent<Sublocation>();
            cupboard.SetActive(false);
            // The loop sits under the inactive cupboard and is registered in collectables, so the
            // hint has to open the cupboard to point at it.
            loop = LocationScene.Obj("ci_loop", cupboard.transform, typeof(Image), typeof(CollectableItem));
            loop.GetComponent<CollectableItem>().area = "dCupboard";
            Object.FindObjectOfType<LocContentManager>().collectables.Add(loop);
        });
        // Polls for up to 2 s until Q201 is taken, which the hint needs as a target.
        Assert.True(GameHost.RunUntil(() => Journal.Instance.GetQuestTakenStatusByID("Q201"), 2f));

        HintManager.Instance.hintButton.onClick.Invoke();
        Assert.True(HintMG.Instance.gameObject.activeSelf);
        SolveHintMG();
        Engine.RunSeconds(1.1f);
        Assert.False(HintMG.Instance.gameObject.activeSelf);
        Assert.True(loop.activeInHierarchy);   // its panel is open
        // The single created hint shares the loop's parent, so it lies inside the cupboard panel.
        Assert.Equal(loop.transform.parent, HintManager.Instance.createdHints.Single().transform.parent);
        Engine.RunSeconds(2.1f);
        Assert.Equal(4, ProfileManager.Instance.loc02States.CameraArea);

        Engine.Click(loop);
        // Taking the loop removes its hint, so the next solve has no target.
        Assert.Empty(HintManager.Instance.createdHints);
        HintManager.Instance.hintButton.onClick.Invoke();
        SolveHintMG();
        HintMG.Instance.transform.Find("CloseTexture").GetComponent<Button>().onClick.Invoke();   // closed within the win's second
        Engine.RunSeconds(1.1f);
        // xUnit's Assert.Single with a value requires exactly one "hint_fail" entry in the played
        // list.
        Assert.Single(SoundManager.Instance.effectsSource.played, "hint_fail");
    }

    [Fact]
    public void C11_Hints_InTheTutorialTheButtonTargetsTheNail()
    {
        Loc01Tutorial tutorial = null;
        LocationScene.Enter("Loc01", () =>
        {
            tutorial = LocationScene.Obj("Loc01Tutorial", null, typeof(Loc01Tutorial)).GetComponent<Loc01Tutorial>();
            tutorial.stick = LocationScene.Obj("stick", tutorial.transform, typeof(Button));
            tutorial.nail = LocationScene.Obj("ci_nail", tutorial.transform, typeof(Image), typeof(CollectableItem));
            tutorial.nail.GetComponent<CollectableItem>().enabled = false;
            GameHost.Fill(tutorial).wheelToNail.SetActive(false);
        });
        HintManager.Instance.hintButton.onClick.Invoke();
        // wheelToNail was made inactive while building the scene, so finding it active here shows
        // the hint button acted on the tutorial.
        Assert.True(tutorial.wheelToNail.activeSelf && tutorial.nail.GetComponent<CollectableItem>().enabled);
        Assert.Contains("hint_explode", SoundManager.Instance.effectsSource.played);
        Assert.False(HintMG.Instance != null && HintMG.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void C11_Hints_AControllerYOpensTheMiniGameAndBClosesIt()
    {
        LocationScene.Enter("Loc02");
        // Reporting a controller name lets GamepadManager detect a gamepad on the next frame. It
        // then shows the gamepad cursor and hides the system cursor.
        Input.SetJoystickNames("Controller (Xbox One For Windows)");
        Engine.Frame();
        Assert.True(GamepadManager.Instance.gamepadExist && GamepadCursor.Instance.gameObject.activeSelf && !Cursor.visible);
        Input.PressKey(KeyCode.JoystickButton3);
        Engine.Frame();
        Assert.True(HintMG.Instance.gameObject.activeSelf);
        Input.PressKey(KeyCode.JoystickButton1);
        Engine.Frame();
        Assert.False(HintMG.Instance.gameObject.activeSelf);
    }

    /// <summary>Presses the arrows along a shortest way that brings the five marked fields under the berries.</summary>
    static void SolveHintMG()
    {
        // The frame lets HintMGFields set up its children before they are read.
        Engine.Frame();
        Transform fields = HintMGFields.Instance.fieldsHolder.transform, berries = HintMGFields.Instance.berriesHolder.transform;
        // Bit j is set when child j is active. For example, with fields 0 and 3 active, start is
        // binary 1001, which is 9.
        int start = 0, goal = 0;
        for (int j = 0; j < 15; j++)
        {
            if (fields.GetChild(j).GetComponent<HintMGField>().GetFieldType() == "active") start |= 1 << j;
            if (berries.GetChild(j).GetComponent<HintMGBerrie>().GetFieldType() == "active") goal |= 1 << j;
        }
        // Left and Right apply to 3 rows and Up and Down to 5 columns, giving 16 moves, each with
        // its precomputed order.
        var moves = new List<(string side, int num, int[] order)>();
        foreach (string side in new[] { "Left", "Right", "Up", "Down" })
            for (int num = 1; num <= (side == "Left" || side == "Right" ? 3 : 5); num++)
                moves.Add((side, num, Order(side, num)));
        // Maps every reached state to its predecessor and the move index that led to it. The start
        // points to itself with move -1.
        var from = new Dictionary<int, (int state, int move)> { [start] = (start, -1) };
        var queue = new Queue<int>(new[] { start });
        // The loop ends as soon as the goal is reached. If the goal were unreachable, the queue
        // would empty and Dequeue would throw.
        while (!from.ContainsKey(goal))
        {
            int state = queue.Dequeue();
            for (int m = 0; m < moves.Count; m++)
            {
                int next = 0;
                // order[k] names the old child that lands at index k, so new bit k copies that
                // child's old bit.
                for (int k = 0; k < 15; k++) if ((state >> moves[m].order[k] & 1) == 1) next |= 1 << k;
                // TryAdd keeps the first, and so shortest, route to a state and never enqueues a
                // state twice.
                if (from.TryAdd(next, (state, m))) queue.Enqueue(next);
            }
        }
        var path = new Stack<int>();
        // Walking back from the goal pushes moves last-first, so the stack yields them
        // start-first. If start equals goal, nothing is pressed.
        for (int s = goal; s != start; s = from[s].state) path.Push(from[s].move);
        foreach (int m in path)
            HintMG.Instance.transform.Find(moves[m].side).Find(moves[m].num.ToString()).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>The sibling order after an arrow, as HintMGFields moves the fields (remove, then insert).</summary>
    static int[] Order(string side, int num)
    {
        // Index i of the list holds the original index of the field that ends up at position i
        // after the arrow.
        List<int> order = Enumerable.Range(0, 15).ToList();
        void Move(int field, int index) { order.Remove(field); order.Insert(index, field); }
        // The fields form 3 rows of 5. For example, num 2 gives row start 5 (fields 5 to 9) and
        // column {1, 6, 11}.
        int row = (num - 1) * 5;
        int[] column = { num - 1, num + 4, num + 9 };
        // Column fields are captured before any Move, because each Move shifts the later
        // positions.
        int[] columnFields = column.Select(i => order[i]).ToArray();
        // Left sends a row's first field to its end, turning a,b,c,d,e into b,c,d,e,a; Right does
        // the reverse. For Up with num 1, the list becomes 5,1,2,3,4,10,6,7,8,9,0,…, so column
        // 0,5,10 rotates up and the other fields return to their places.
        if (side == "Left") Move(order[row], row + 4);
        else if (side == "Right") Move(order[row + 4], row);
        else if (side == "Up") { Move(columnFields[0], column[2]); Move(columnFields[1], column[0]); Move(columnFields[2], column[1]); }
        else { Move(columnFields[0], column[1]); Move(columnFields[1], column[2]); Move(columnFields[2], column[0]); }
        return order.ToArray();
    }
}
