/*
 * Plays the stage scene through the host's input lines, with a freshly built scene for each test.
 * It checks movement, shooting, enemies, HP, score, music and the scene change after a clear or a
 * game over. Tests set up contacts by moving objects with Place. They count frames at a fixed 60 a
 * second, so 0.3 s appears as the range 17 to 19.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    public StageTests() : base("GameScene") { }

    Transform PlayerAt => Find(Player).transform;

    [Fact]
    public void Arrows_run_and_turn_the_player_and_UpArrow_jumps_from_the_ground_only()
    {
        Keys("20 RightArrow");
        Assert.True(PlayerAt.position.x > 1);
        Assert.Equal(1, PlayerAt.localScale.x);
        Keys("60 LeftArrow");
        Assert.Equal(-1, PlayerAt.localScale.x);
        Assert.True(Get<Rigidbody2D>(Player).velocity.x < 0);
        Keys("UpArrow");
        float rising = Get<Rigidbody2D>(Player).velocity.y;
        Assert.True(rising > 0);
        // The second press comes one frame later while the player is in the air, so vertical speed
        // has to fall under gravity instead of jumping again.
        Keys("UpArrow");
        Assert.True(Get<Rigidbody2D>(Player).velocity.y < rising);
    }

    [Fact]
    public void Z_fires_a_bullet_the_way_the_player_faces_until_the_last_round()
    {
        Keys("7 LeftArrow");
        Assert.Contains("♪ gun", Keys("Z"));
        var bullet = Find("bullet(Clone)").transform;
        Assert.Equal(PlayerAt.position.y + 0.08f, bullet.position.y, 4);
        Assert.True(Get<Rigidbody2D>("bullet(Clone)").velocity.x < 0);
        Assert.Equal(-0.4f, bullet.localScale.x);
        Assert.Contains("Weapon: ハンドガン: 14/15", Keys("Z", "16"));
        Assert.Equal(1, Count("bullet(Clone)"));
        Keys("");
        Assert.Equal(0, Count("bullet(Clone)"));
        // Twelve more shots, each Z pressed once and followed by six held frames, bring the gun
        // down to one round.
        Keys(Repeat("7 Z", 12));
        Assert.Equal("ハンドガン: 1/15", Shown("Weapon"));
        // After the 30 idle frames no earlier bullet is left, so the zero count after the last Z
        // shows that it fired nothing.
        Keys("7 Z", "30");
        Assert.Equal("ハンドガン: 0/15  ※リロードしてください", Shown("Weapon"));
        Assert.DoesNotContain("♪ gun", Keys("Z"));
        Assert.Equal(0, Count("bullet(Clone)"));
    }

    [Fact]
    public void X_refills_the_gun_once_a_second_has_passed_since_the_last_refill()
    {
        Keys("Z");
        // Only two frames into the scene, X plays the reload sound but leaves the count at 14.
        Assert.Contains("♪ reload", Keys("X", ""));
        Assert.Equal("ハンドガン: 14/15", Shown("Weapon"));
        // 60 idle frames at 1/60 s each make the second, so this X refills.
        Keys("60", "X");
        Assert.Equal("ハンドガン: 15/15", Shown("Weapon"));
        // This X comes 8 frames after the refill above, so the shot's round stays spent.
        Keys("7 Z", "X", "");
        Assert.Equal("ハンドガン: 14/15", Shown("Weapon"));
    }

    [Fact]
    public void Enemy1_patrols_then_warns_and_charges_the_player_within_3_units()
    {
        var enemy = Find("Enemy1").transform;
        Keys("150");
        float east = enemy.position.x;
        // 150 frames are 2.5 s. Starting from x 6, Enemy1 has moved east, then the next 150 frames
        // carry it back west.
        Assert.True(east > 6.5f);
        Keys("150");
        Assert.True(enemy.position.x < east);
        // 2.9 units is just inside the 3-unit range, so one frame is enough for the warning.
        Place(Player, enemy.position.x - 2.9f);
        Assert.Contains("♪ warning", Keys(""));
        Assert.Equal(1, Count("exclamation(Clone)"));
        // A charge costs 2 of the 30 HP.
        Until(() => Shown("Player_hp") == "HP: 28/30", 150);
    }

    [Fact]
    public void A_bullet_turns_Enemy1_red_for_0_3_s_and_the_8th_kills_it_for_100_points()
    {
        Place(Player, 2);
        Keys("10", "Z");
        var sprite = Get<SpriteRenderer>("Enemy1");
        Until(() => sprite.color.g == 0);
        // 0.3 s at 60 frames a second is 18 frames, allowing one frame either way.
        Assert.InRange(Until(() => sprite.color.g == 1), 17, 19);
        Keys(Repeat("7 Z", 6));
        Keys("20");
        Assert.NotNull(Find("Enemy1"));
        // Seven hits left Enemy1 alive; this eighth one removes it.
        Keys("7 Z");
        Until(() => Find("Enemy1") == null);
        Assert.True(Count("death_particle(Clone)") > 0);
        Keys("30");
        Assert.Equal("Score: 100", Shown("Score"));
    }

    [Fact]
    public void The_mushroom_turns_to_the_player_within_4_5_units_and_drops_a_spore_every_3_s()
    {
        var mush = Find("Mush").transform;
        Keys("10");
        Assert.Equal(0, Count("mush_spore(Clone)"));
        // 4.4 units to the right is inside the 4.5-unit range. The mushroom turns at once, shown
        // by its x scale becoming -3, and drops its first spore in the same frame.
        Place(Player, mush.position.x + 4.4f);
        Keys("");
        Assert.Equal(-3, mush.localScale.x);
        Assert.Equal(1, Count("mush_spore(Clone)"));
        // 181 frames is just over the 180 of three seconds, so a second spore appears.
        Keys("181");
        Assert.Equal(2, Count("mush_spore(Clone)"));
        // 62 frames later the first spore has gone while the second remains.
        Keys("62");
        Assert.Equal(1, Count("mush_spore(Clone)"));
    }

    [Fact]
    public void Eight_hits_kill_the_mushroom_for_50_points()
    {
        // Enemy1 is moved away so the bullets fired from x 8.8 reach the mushroom at 14. That is
        // 5.2 units off, outside its 4.5 range.
        Place("Enemy1", -20);
        Place(Player, 8.8f);
        Keys("10");
        Keys(Repeat("7 Z", 8));
        Until(() => Find("Mush") == null);
        Assert.Equal("Score: 50", Shown("Score"));
    }

    [Fact]
    public void The_boss_patrols_and_charges_the_player_within_3_units()
    {
        var boss = Find(Boss).transform;
        float start = boss.position.x;
        Keys("120");
        Assert.True(boss.position.x > start);
        Place(Player, boss.position.x + 2.9f);
        Assert.Contains("♪ warning", Keys(""));
        // A boss charge costs 4 HP, so 30 becomes 26.
        Until(() => Shown("Player_hp") == "HP: 26/30", 250);
    }

    [Fact]
    public void The_boss_drops_a_spore_every_4_s_that_lasts_8_s()
    {
        // 242 frames is just past four seconds (240 frames), so the first spore exists.
        Keys("242");
        var first = Find("boss_spore(Clone)");
        Assert.Equal(1, Count("boss_spore(Clone)"));
        Keys("242");
        Assert.Equal(2, Count("boss_spore(Clone)"));
        // The first spore appeared by frame 242 and is still there at frame 716 but gone by 724, a
        // life of about 480 frames, which is eight seconds.
        Keys("232");
        Assert.Contains(first, Engine.Objects);
        Keys("8");
        Assert.DoesNotContain(first, Engine.Objects);
    }

    // Shoots the boss from 4 units off, a magazine of 14 at a time; 28 hits and then one more.
    string ShootBoss()
    {
        string printed = Keys("10");
        for (int magazine = 0; magazine < 2; magazine++)
        {
            Place(Player, Find(Boss).transform.position.x - 4);
            // Each magazine is 14 shots. The 61 frames before X exceed the one-second refill wait,
            // so the next magazine is full.
            printed += Keys(Repeat("7 Z", 14).Append("61 X").ToArray());
        }
        return printed + Keys("7 Z", "20");
    }

    [Fact]
    public void Thirty_hits_kill_the_boss_for_300_points_and_its_music_starts_once()
    {
        var printed = ShootBoss();
        // 14 + 14 + 1 shots give 29 hits, one short of the 30 that kill the boss.
        Assert.Equal(29, Times(printed, "♪ hit"));
        Assert.Equal(1, Times(printed, "♪ boss"));
        Assert.NotNull(Find(Boss));
        Keys("7 Z");
        Until(() => Find(Boss) == null);
        Assert.True(Count("death_particle(Clone)") > 0);
        Assert.Equal("Score: 300", Shown("Score"));
        Assert.Equal(1, Times(Printed, "♪ boss"));
    }

    [Fact]
    public void The_boss_s_death_clears_the_stage_and_ResultScene_follows_9_s_later()
    {
        ShootBoss();
        Keys("7 Z");
        Until(() => Shown("Result") == "Game Clear!");
        string time = Shown("Time");
        // About one second, 60 frames, after "Game Clear!", with the timer frozen from then on.
        Assert.InRange(Until(() => Printed.Contains("♪ clear")), 58, 62);
        Assert.Equal(time, Shown("Time"));
        // About eight seconds more, 480 frames, so the result scene comes roughly nine seconds
        // after the clear.
        Assert.InRange(Until(() => Engine.scene == "ResultScene"), 470, 490);
        Assert.Equal(0, GameScreenDirector.result_Key);
        Keys("");
        Assert.Equal("Score: 300", Shown("Result_Score"));
        Assert.Equal(time, Shown("Result_Time"));
    }

    [Theory]
    [InlineData("Enemy1", "HP: 28/30")]
    [InlineData("Mush", "HP: 28/30")]
    [InlineData(Boss, "HP: 26/30")]
    public void Touching_an_enemy_costs_HP_and_turns_the_player_red_for_half_a_second(string enemy, string hp)
    {
        Keys("300");
        // x 0.5 puts the enemy's box over the player's, who stands near x 0 with no input.
        Place(enemy, 0.5f);
        Keys("", "");
        Assert.Equal(hp, Shown("Player_hp"));
        Assert.Equal(hp, "HP: " + Get<Slider>("Slider").value + "/30");
        Assert.Equal(0, Get<SpriteRenderer>(Player).color.g);
        // Half a second is 30 frames; the range allows for the frame of the hit itself.
        Assert.InRange(Until(() => Get<SpriteRenderer>(Player).color.g == 1), 28, 30);
    }

    [Fact]
    public void A_spore_costs_1_HP()
    {
        Keys("");
        Object.Instantiate(Get<Mush_Controller>("Mush").mush_Spore).transform.position = PlayerAt.position;
        Keys("", "");
        Assert.Equal("HP: 29/30", Shown("Player_hp"));
    }

    [Fact]
    public void At_HP_0_the_game_is_over_and_ResultScene_follows_5_s_later()
    {
        // Moving the boss away between touches makes each touch a new contact. Nine touches at 4
        // HP each would be 36, more than 30, yet the display stops at 0.
        for (int hit = 0; hit < 9; hit++)
        {
            Place(Boss, 0);
            Keys("");
            Place(Boss, 85);
            Keys("");
        }
        Assert.Equal("HP: 0/30", Shown("Player_hp"));
        Assert.Equal("Game Over...", Shown("Result"));
        Assert.Equal(1, Times(Printed, "♪ died"));
        string time = Shown("Time");
        // Five seconds is 300 frames.
        Assert.InRange(Until(() => Engine.scene == "ResultScene"), 280, 300);
        Assert.Equal(1, GameScreenDirector.result_Key);
        Keys("");
        Assert.Equal("HP: 0/30", Shown("Result_HP"));
        Assert.Equal(time, Shown("Result_Time"));
    }

    [Theory]
    [InlineData(null, "HP: 30/30")]
    [InlineData("Enemy1", "HP: 30/30")]
    [InlineData(Boss, "HP: 29/30")]
    public void The_fairy_gives_10_points_and_3_HP_up_to_30(string enemy, string hp)
    {
        Keys("");
        if (enemy != null)
        {
            // An earlier touch costs HP first. The fairy's 3 HP then gives 28 + 3 = 31, capped at
            // 30, or 26 + 3 = 29, while an unhurt player stays at 30.
            Place(enemy, 0.5f);
            Keys("");
            Place(enemy, 40);
        }
        Place("Fariy", 0);
        Assert.Contains("♪ get", Keys("", ""));
        Assert.Equal("Score: 10", Shown("Score"));
        Assert.Equal(hp, Shown("Player_hp"));
        Assert.Null(Find("Fariy"));
    }

    [Fact]
    public void The_timer_shows_the_seconds_played()
    {
        Keys("60");
        // 60 frames at 1/60 s are exactly one second.
        Assert.Equal("Time: 1.00", Shown("Time"));
    }

    [Fact]
    public void The_camera_follows_the_player_0_2_above_it()
    {
        Keys("30 RightArrow", "UpArrow", "5");
        var player = PlayerAt.position;
        // Updates run before the physics step, so during this frame the camera reads the player
        // position recorded at the end of the previous frame.
        Keys("");
        var camera = Find("Main Camera").transform.position;
        Assert.Equal((player.x, player.y + 0.2f, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void The_stage_music_starts_with_the_stage()
    {
        Assert.Contains("♪ stage", Keys(""));
    }

    [Fact]
    public void The_gate_starts_clear_and_the_bar_slides_down_once_the_player_passes_72_69()
    {
        Keys("");
        Assert.Equal(0, Get<SpriteRenderer>("gate01").color.a);
        var bar = Find("bar").transform;
        Place(Player, 72.6f);
        // 72.6 is short of 72.69, so 10 frames leave the bar at y 10.
        Keys("10");
        Assert.Equal(10, bar.position.y);
        Place(Player, 72.7f);
        Keys("");
        // Past 72.69 the bar drops 0.3 on the first frame, but over 21 frames it drops only about
        // 2.5 in all.
        Assert.Equal(9.7f, bar.position.y, 4);
        Keys("20");
        Assert.InRange(bar.position.y, 7.35f, 7.65f);
    }
}
