/*
 * Opens the side windows through Game's commands and checks their screens, labels and the saved
 * keys: round size settings and their bounds, music, the text views, quitting, the achievements
 * list, the chat bubble and the admin buttons. Play.Start clears the saved keys first, so lv and
 * lvIndex come only from its arguments and from keys a test writes itself.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowTests
{
    static string Text(GameObject label)
    {
        return label.GetComponent<Text>().text;
    }

    [Fact]
    public void Settings_move_the_round_size_within_the_level()
    {
        var game = Play.Start(2, 1);
        var screen = game.Command("settings");
        Assert.Contains("设置", screen);
        Assert.Equal("1", Text(game.Scene.SettingLvIndex));
        // At lv 2 the size may rise from 1 to 2. The new size is saved, and the next round has two
        // questions.
        screen = game.Command("lv+");
        Assert.Contains("设置成功", screen);
        Assert.Contains("关卡数:2\n", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("lvIndex", 1));
        game.Command("close");
        Assert.Contains("2.", game.Command("start"));
        game.Command("settings");
        // Lowering the size while a round is on the board also clears that round.
        screen = game.Command("lv-");
        Assert.Contains("关卡数:1\n", screen);
        Assert.DoesNotContain("1.请问", screen);
    }

    [Fact]
    public void The_round_size_stops_at_1_and_at_the_level()
    {
        var game = Play.Start(2, 1);
        game.Command("settings");
        // At each bound the step is refused with a message and the value turns red. The saved size
        // stays 2 after the refused rise.
        var screen = game.Command("lv-");
        Assert.Contains("已到达关卡下限", screen);
        Assert.Contains("1 (red)", screen);
        game.Command("lv+");
        screen = game.Command("lv+");
        Assert.Contains("已到达关卡上限，请提升等级，关卡根据等级而解锁", screen);
        Assert.Contains("2 (red)", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("lvIndex", 1));
    }

    [Fact]
    public void Music_starts_and_stops()
    {
        var game = Play.Start();
        game.Command("settings");
        Assert.Contains("音乐以开启", game.Command("music"));
        Assert.True(game.Scene.ListProblem.GetComponent<AudioSource>().isPlaying);
        Assert.Contains("音乐以关闭", game.Command("music"));
        Assert.False(game.Scene.ListProblem.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void The_settings_texts_show()
    {
        var game = Play.Start();
        game.Command("settings");
        // The credits line is already on the launch screen, so showing the credits makes two
        // matches.
        Assert.Equal(2, Regex.Matches(game.Command("credits"), "团队:peldalio").Count);
        Assert.Contains("请在生成题目后再点击转化为文本", game.Command("text"));
        game.Command("start");
        var screen = game.Command("text");
        // Double spaces are removed before matching. The match then holds only if no answer letter
        // follows the colon, unlike admin-text below.
        Assert.Contains("1.请问第1题的答案为：\nA、", screen.Replace("  ", string.Empty));
        Assert.Contains("给个好评可否", game.Command("love"));
        Assert.Contains("作者邮箱：author@mail.example", game.Command("email"));
        Assert.Contains("该功能暂未启用", game.Command("money"));
        game.Command("email");
        Assert.Contains("该功能暂未启用", game.Command("debug"));
    }

    [Fact]
    public void Quit_asks_first_and_yes_ends_the_game()
    {
        var game = Play.Start();
        game.Command("settings");
        Assert.Contains("是否关闭游戏？", game.Command("quit"));
        // Close cancels the question and the game keeps running; only yes sets Quit.
        Assert.DoesNotContain("是否关闭游戏？", game.Command("close"));
        Assert.False(game.Quit);
        game.Command("settings");
        game.Command("quit");
        game.Command("yes");
        Assert.True(game.Quit);
    }

    [Fact]
    public void The_achievements_window_shows_what_a_perfect_round_unlocked()
    {
        var game = Play.Start();
        game.Command("start");
        Play.Answer(game);
        game.Command("close");
        Assert.DoesNotContain("初级推理师", game.Command("wait 3"));
        game.Command("settings");
        var screen = game.Command("works");
        Assert.DoesNotContain("设置", screen);
        // All 21 achievements are listed, unlocked ones in white and locked ones in grey. Opening
        // the window again adds no entries and keeps the score at 22.
        Assert.Equal(21, Regex.Matches(screen, "<WorkBg ").Count);
        Assert.Contains("第一道推理题 (white)", screen);
        Assert.Contains("初级推理师 (white)", screen);
        Assert.Contains("第二道推理题 (grey)", screen);
        Assert.Contains("成就分：22", screen);
        screen = game.Command("works");
        Assert.Equal(21, Regex.Matches(screen, "<WorkBg ").Count);
        Assert.Contains("成就分：22", screen);
    }

    [Fact]
    public void Locked_achievements_add_nothing_to_the_score()
    {
        var game = Play.Start(3, 1);
        // A key saved as 0 shows as locked and adds nothing to the score.
        PlayerPrefs.SetInt("名侦探洗衣机", 0);
        var screen = game.Command("works");
        Assert.Contains("名侦探洗衣机 (grey)", screen);
        Assert.Contains("成就分：30", screen);
    }

    [Fact]
    public void The_chat_bubble_hides_after_its_time_or_when_closed()
    {
        var game = Play.Start();
        var lines = game.Scene.Chat.ListChatText;
        var screen = game.Command("chat");
        // One chat line shows, and it goes after three seconds or at once on chat-close.
        Assert.Contains(lines, line => screen.Contains(line));
        screen = game.Command("wait 3");
        Assert.DoesNotContain(lines, line => screen.Contains(line));
        game.Command("chat");
        screen = game.Command("chat-close");
        Assert.DoesNotContain(lines, line => screen.Contains(line));
    }

    [Fact]
    public void The_admin_gate_stays_shut_and_its_buttons_still_work()
    {
        var game = Play.Start();
        game.Command("admin");
        // The admin command leaves the window inactive, yet the admin commands still act.
        Assert.False(game.Scene.Administrator.gameObject.activeSelf);
        var output = game.Scene.Administrator.InputText;

        var screen = game.Command("admin-lv+");
        Assert.Contains("LV:2\n", screen);
        Assert.Contains("关卡数:2\n", screen);
        game.Command("admin-lv-");
        // From 2, two steps down stop at 1 for both lv and lvIndex.
        screen = game.Command("admin-lv-");
        Assert.Contains("LV:1\n", screen);
        Assert.Contains("关卡数:1\n", screen);

        game.Command("admin-answers");
        Assert.Equal("请在生成题目后再点击转化为文本", Text(output));
        game.Command("start");
        game.Command("admin-answers");
        // The label switches between its two texts as the answer letters are shown and hidden.
        Assert.Equal("隐藏答案", Text(game.Scene.AnswersLabel));
        Assert.True(Play.Question(game, 1).AnswerText.activeInHierarchy);
        game.Command("admin-answers");
        Assert.Equal("显示答案", Text(game.Scene.AnswersLabel));
        Assert.False(Play.Question(game, 1).AnswerText.activeInHierarchy);
        game.Command("admin-text");
        // The admin text writes the answer letter after the colon.
        Assert.StartsWith("1.请问第1题的答案为：  " + Play.Letter(game, 1) + "\nA、", Text(output));

        game.Command("admin-lv+");
        PlayerPrefs.SetString("name", "小明");
        // Clean resets the level to 1 and removes the saved name.
        screen = game.Command("admin-clean");
        Assert.Contains("LV:1\n", screen);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("name", string.Empty));
    }
}
