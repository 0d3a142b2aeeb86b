/*
 * Two cursor checks run in Loc02. With the mouse, hovering a Slot shows the gears cursor, an
 * AreaChanger the transition cursor and a CursorSearchCharger the search cursor, and leaving
 * restores the main cursor. While a window is marked open, a slot keeps the main cursor, and
 * HideCursor switches Cursor.visible. With a gamepad, the GamepadCursor's sprite follows whatever
 * collider lies under its position.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class C15CursorsTests : GameTest
{
    [Fact]
    public void C15_Cursors_HoverShowsGearsTransitionSearchAndHideCursor()
    {
        GameObject slot = null, exit = null, search = null;
        LocationScene.Enter("Loc02", () =>
        {
            Transform canvas = GameObject.FindGameObjectWithTag("Canvas").transform;
            // The hover targets are parented under the object tagged "Canvas".
            slot = LocationScene.Obj("Q201_Door", canvas, typeof(Image), typeof(Slot));
            exit = LocationScene.Obj("toB", canvas, typeof(AreaChanger));
            search = LocationScene.Obj("cellar", canvas, typeof(CursorSearchCharger));
        });
        Assert.Equal("main", Cursor.texture.name);
        LocationScene.Hover(slot, true);
        Assert.Equal("gears", Cursor.texture.name);
        LocationScene.Hover(slot, false);
        Assert.Equal("main", Cursor.texture.name);
        LocationScene.Hover(exit, true);
        Assert.Equal("transition", Cursor.texture.name);
        LocationScene.Hover(exit, false);
        LocationScene.Hover(search, true);
        Assert.Equal("search", Cursor.texture.name);
        LocationScene.Hover(search, false);

        // Marking a window as open makes slot hovers leave the cursor as it is.
        GameManager.Instance.SetWindowStatus(true);   // a close-up panel is open: the slot behind it keeps the cursor
        LocationScene.Hover(slot, true);
        Assert.Equal("main", Cursor.texture.name);

        CursorManager.Instance.HideCursor(true);
        Assert.False(Cursor.visible);
        CursorManager.Instance.HideCursor(false);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void C15_Cursors_TheGamepadCursorShowsGearsOverASlotAndTheMainCursorElsewhere()
    {
        LocationScene.Enter("Loc02");
        GameObject gear = LocationScene.Obj("Q201_Door", null, typeof(BoxCollider2D), typeof(CursorGearChanger));
        GameObject plain = LocationScene.Obj("wall", null, typeof(BoxCollider2D));
        // The two colliders are placed far apart so they cannot overlap, and 7000,7000 lies over
        // neither.
        gear.transform.position = new Vector3(5000, 5000, 0);
        plain.transform.position = new Vector3(6000, 6000, 0);
        Input.SetJoystickNames("Controller (Xbox One For Windows)");
        GamepadCursor cursor = GamepadCursor.Instance;
        SpriteRenderer image = cursor.GetComponent<SpriteRenderer>();
        // The sequence returns to the gear after the plain wall, so the sprite is shown switching
        // both ways, and ends over empty space.
        foreach ((Vector3 at, Sprite sprite) in new[] { (gear.transform.position, cursor.gearCursor), (plain.transform.position, cursor.mainCursor),
            (gear.transform.position, cursor.gearCursor), (new Vector3(7000, 7000, 0), cursor.mainCursor) })
        {
            cursor.transform.position = at;
            Engine.Frame();
            Assert.Same(sprite, image.sprite);
        }
    }
}
