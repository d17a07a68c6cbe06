/*
 * Drives the title scene with key presses and checks the cursor, the rules pages, scene loading
 * and quitting. Each test starts in StartScene, given to the base constructor. Tests search the
 * output of Keys for markers such as "♪ choice" and "== GameScene".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Play
{
    public TitleTests() : base("StartScene") { }

    [Fact]
    public void Arrows_move_the_cursor_between_Start_and_Rules_and_no_further()
    {
        var pointer = Find("pointer").transform;
        Assert.Contains("♪ choice", Keys("DownArrow"));
        Assert.Equal(-1, pointer.position.y);
        // At the bottom entry DownArrow plays no sound and y stays -1, so the cursor stops at two
        // entries.
        Assert.DoesNotContain("♪", Keys("DownArrow"));
        Assert.Equal(-1, pointer.position.y);
        Assert.Contains("♪ choice", Keys("UpArrow"));
        Assert.Equal(0, pointer.position.y);
        Assert.DoesNotContain("♪", Keys("UpArrow"));
        Assert.Equal(0, pointer.position.y);
    }

    [Theory]
    [InlineData("Return")]
    [InlineData("Z")]
    public void Enter_on_Start_loads_GameScene(string key)
    {
        // Both Return and Z confirm the default Start entry.
        Assert.Contains("== GameScene", Keys(key));
        Assert.NotNull(Find(Player));
    }

    [Fact]
    public void Return_on_Rules_fades_in_page_1_then_page_2_and_Backspace_brings_the_menu_back()
    {
        Keys("DownArrow", "Return");
        Assert.Equal("StartScene", Engine.scene);
        Assert.Equal(0, Get<SpriteRenderer>("pointer").color.a);
        Assert.Equal(0, Get<Text>("UI_Text").color.a);
        // The trailing 4 is xUnit precision: alphas match when rounded to four decimal places.
        Assert.Equal(0.08f, Get<SpriteRenderer>("game_rule1").color.a, 4);
        Keys("2");
        Assert.Equal(0.24f, Get<SpriteRenderer>("game_rule1").color.a, 4);
        Keys("Return");
        Assert.Equal(0, Get<SpriteRenderer>("game_rule1").color.a);
        Assert.Equal(0.08f, Get<SpriteRenderer>("game_rule2").color.a, 4);
        Keys("Backspace", "");
        Assert.Equal(0, Get<SpriteRenderer>("game_rule2").color.a);
        Assert.Equal(1, Get<SpriteRenderer>("pointer").color.a);
        Assert.Equal(1, Get<Text>("UI_Text").color.a);
    }

    [Theory]
    [InlineData("StartScene")]
    [InlineData("GameScene")]
    [InlineData("ResultScene")]
    public void Escape_quits_from_every_scene(string scene)
    {
        Host.Start(scene);
        Keys("");
        // Quit stays false until Escape is pressed.
        Assert.False(Engine.quit);
        Keys("Escape");
        Assert.True(Engine.quit);
    }
}
