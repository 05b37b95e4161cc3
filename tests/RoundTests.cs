/*
 * Plays rounds through Game's text commands and checks the printed screen, the scene objects and
 * the saved keys: launch, dealing a round of the saved size, grading and the level change,
 * closing, refreshing, markers and dragging questions into a new order. Each test begins with
 * Play.Start, which clears the saved keys and writes only the levels it is given, so no test
 * depends on another's progress.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    /// <summary>
    /// Regex.Escape keeps markers such as "[ ]" literal; unescaped, the brackets would form a
    /// character class matching a single space.
    /// </summary>
    static int Count(string screen, string part)
    {
        return Regex.Matches(screen, Regex.Escape(part)).Count;
    }

    [Fact]
    public void Launch_shows_the_credits_and_the_saved_levels()
    {
        var screen = Play.Start().Screen();
        Assert.Contains("团队:peldalio", screen);
        Assert.Contains("LV:1\n", screen);
        Assert.Contains("关卡数:1\n", screen);
        Assert.Contains("开始游戏", screen);
    }

    [Fact]
    public void Start_creates_a_round_of_the_saved_size_with_the_hint()
    {
        var game = Play.Start(3, 3);
        var screen = game.Command("start");
        Assert.Contains("提交答案", screen);
        Assert.Contains("1.", screen);
        Assert.Contains("3.", screen);
        // Start(3, 3) deals three questions, and the twelve "[ ]" marks are four per question.
        Assert.Equal(12, Count(screen, "[ ]"));
        // Each question starts with one red marker, and its answer letter stays hidden until
        // grading.
        Assert.Equal(3, Count(screen, "<Red red>"));
        Assert.False(Play.Question(game, 1).AnswerText.activeInHierarchy);
        Assert.Contains("前三题的题型均为以下题型", screen);
    }

    [Fact]
    public void A_perfect_round_raises_the_level_and_unlocks_its_achievements()
    {
        var game = Play.Start();
        game.Command("start");
        // The two screens are joined, so the prompt may appear after either command.
        Assert.Contains("是否提交答案？", game.Command("pick 1 " + Play.Letter(game, 1)) + game.Command("start"));
        var screen = game.Command("yes");
        // After grading, a correctly picked letter shows in white and a wrong one in red.
        Assert.Contains(Play.Letter(game, 1) + " (white)", screen);
        Assert.Contains("(1/1)", screen);
        Assert.Contains("LV: +1", screen);
        Assert.Contains("LV:2\n", screen);
        Assert.Contains("初级推理师", screen);
        Assert.Contains("第一道推理题", screen);
        Assert.Contains("重置游戏", screen);
        // A perfect round at level 1 saves both lv and lvIndex as 2.
        Assert.Equal(2, PlayerPrefs.GetInt("lv", 1));
        Assert.Equal(2, PlayerPrefs.GetInt("lvIndex", 1));
    }

    [Fact]
    public void The_generated_letters_grade_right_for_every_question_type()
    {
        var game = Play.Start(17, 17);
        game.Command("start");
        // At size 17 the round holds each ProblemID from 1 to 17 exactly once, so Answer grades
        // every question type.
        Assert.Equal(Enumerable.Range(1, 17), game.Scene.StartTRP.listProblem.Select(p => p.ProblemID).OrderBy(id => id));
        var screen = Play.Answer(game);
        Assert.Contains("(17/17)", screen);
        Assert.DoesNotContain(" (red)", screen);
    }

    /// <summary>
    /// Traced cases: a perfect 2/2 round goes to 3/3, and a wrong answer at 1/1 stays at 1/1. A
    /// wrong answer at 3/3 drops to 2/2, and a perfect round at lv 3 with size 2 changes nothing.
    /// For the 3/3 case only the denominator is checked.
    /// </summary>
    [Theory]
    [InlineData(2, 2, false, "(2/2)", "LV: +1", 3, 3)]
    [InlineData(1, 1, true, "(0/1)", "LV: +0", 1, 1)]
    [InlineData(3, 3, true, "/3)", "LV: -1", 2, 2)]
    [InlineData(3, 2, false, "(2/2)", "LV: +0", 3, 2)]
    public void The_level_follows_the_result_and_the_round(int lv, int lvIndex, bool wrong, string result, string change, int newLv, int newLvIndex)
    {
        var game = Play.Start(lv, lvIndex);
        game.Command("start");
        var screen = wrong ? Play.Answer(game, 1) : Play.Answer(game);
        Assert.Contains(Play.Letter(game, 1) + (wrong ? " (red)" : " (white)"), screen);
        Assert.Contains(result, screen);
        Assert.Contains(change, screen);
        Assert.Contains("LV:" + newLv + "\n", screen);
        Assert.Contains("关卡数:" + newLvIndex + "\n", screen);
    }

    [Fact]
    public void Ok_closes_the_result_opens_the_score_window_and_clears_the_round()
    {
        var game = Play.Start();
        PlayerPrefs.SetString("name", "小明");
        game.Command("start");
        Play.Answer(game);
        var screen = game.Command("ok");
        Assert.Contains("小明", screen);
        Assert.Contains("请输入昵称", screen);
        Assert.DoesNotContain("(1/1)", screen);
        Assert.DoesNotContain("1.请问", screen);
        Assert.Contains("开始游戏", screen);
    }

    [Fact]
    public void Start_and_refresh_clear_a_graded_round_and_refresh_asks_during_play()
    {
        var game = Play.Start();
        game.Command("start");
        Play.Answer(game);
        // Start on a graded round clears it instead of dealing a new one.
        Assert.DoesNotContain("1.请问", game.Command("start"));

        // With an empty board, refresh deals a round at once; during play, the second refresh asks
        // first and yes clears the round.
        Assert.Contains("1.请问", game.Command("refresh"));
        var screen = game.Command("refresh");
        Assert.Contains("是否清空题目后重新开始游戏？", screen);
        screen = game.Command("yes");
        Assert.DoesNotContain("1.请问", screen);
        Assert.DoesNotContain("是否清空题目后重新开始游戏？", screen);

        game.Command("refresh");
        Play.Answer(game);
        // After grading, refresh clears without asking and brings back the start button.
        screen = game.Command("refresh");
        Assert.DoesNotContain("1.请问", screen);
        Assert.Contains("开始游戏", screen);
    }

    [Fact]
    public void Mark_cycles_the_marker_and_hides_the_answer()
    {
        var game = Play.Start();
        game.Command("start");
        // From the red starting marker, mark cycles to green, then blue, then red again.
        Assert.Contains("<Green green>", game.Command("mark 1"));
        Assert.Contains("<Blue blue>", game.Command("mark 1"));
        Assert.Contains("<Red red>", game.Command("mark 1"));
        Play.Answer(game);
        Assert.True(Play.Question(game, 1).AnswerText.activeInHierarchy);
        // Marking a graded question hides its answer letter again.
        Assert.Contains("<Red red>", game.Command("mark 1"));
        Assert.False(Play.Question(game, 1).AnswerText.activeInHierarchy);
    }

    /// <summary>
    /// The list's vertical offset; every check compares it with the value read before any drag.
    /// </summary>
    static float ListY(Game game)
    {
        return game.Scene.ListProblem.GetComponent<RectTransform>().anchoredPosition.y;
    }

    [Fact]
    public void A_short_drag_moves_one_place_and_a_long_one_to_the_end()
    {
        var game = Play.Start(3, 3);
        game.Command("start");
        var y = ListY(game);
        var screen = game.Command("drag 1 down");
        Assert.True(screen.IndexOf("2.") < screen.LastIndexOf("1."));
        Assert.Equal(1, Play.Question(game, 1).transform.GetSiblingIndex());
        Assert.Equal(y + 400f, ListY(game), 2);

        // From y + 400 this long drag takes question 3 up two places to y - 400, and the next one
        // takes it down two places back to y + 400. The three values fit a shift of 400 per place
        // moved, with up negative.
        screen = game.Command("drag 3 up long");
        // The red selection frame shows only before the release.
        Assert.Contains("<SelectFrame red>", screen.Substring(0, screen.IndexOf("released:")));
        Assert.DoesNotContain("<SelectFrame", screen.Substring(screen.IndexOf("released:")));
        Assert.Equal(0, Play.Question(game, 3).transform.GetSiblingIndex());
        Assert.Equal(y - 400f, ListY(game), 2);

        game.Command("drag 3 down long");
        Assert.Equal(2, Play.Question(game, 3).transform.GetSiblingIndex());
        Assert.Equal(y + 400f, ListY(game), 2);
    }

    [Fact]
    public void A_drag_shorter_than_MinDragNum_moves_nothing()
    {
        var game = Play.Start(3, 3);
        game.Command("start");
        var handle = Play.Question(game, 1).GetComponentsInChildren<SetDownButtonManager>()[0];
        handle.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData());
        // Calling the handle's drag events directly gives an exact end position of y -40. The test
        // name puts that below MinDragNum.
        handle.OnEndDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(0f, -40f) });
        // Half a second passes before the order is read.
        game.Frames(0.5f);
        Assert.Equal(0, Play.Question(game, 1).transform.GetSiblingIndex());
    }
}
