/*
 * Runs the launch version check, score posting and the leaderboard against the ScoreServer that
 * Play.Serve starts on a loopback port before the game launches. Serve(null) stops it, so the same
 * commands then meet a refused connection and show the game's network messages.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ScoreTests
{
    /// <summary>
    /// Version 40 shows nothing, 41 announces the new version, and only the forced update quits. No
    /// server or a null version shows its message and quits once tishi-ok is pressed.
    /// </summary>
    [Theory]
    [InlineData("YOUR_API_KEY", 40, false, null, false)]
    [InlineData("YOUR_API_KEY", 41, false, "新版本已发布", false)]
    [InlineData("YOUR_API_KEY", 41, true, "请更新到新版本", true)]
    [InlineData(null, 40, false, "网络链接失败，请检查网络或联系作者", true)]
    [InlineData("YOUR_API_KEY", null, false, "错误代码，不存在版本验证，请联系作者", true)]
    public void The_version_check_at_launch(string key, int? version, bool isForce, string message, bool quits)
    {
        Play.Serve(key, version, isForce, message ?? string.Empty);
        var game = Play.Start();
        // Half a second of frames lets the launch request finish before the screen is read.
        game.Frames(0.5f);
        var screen = game.Screen();
        if (message == null)
        {
            Assert.False(game.Scene.Tishi.gameObject.activeSelf);
            return;
        }
        Assert.Contains(message, screen);
        screen = game.Command("tishi-ok");
        Assert.DoesNotContain(message, screen);
        Assert.Equal(quits, game.Quit);
    }

    static Game AfterRound()
    {
        var game = Play.Start();
        game.Command("start");
        Play.Answer(game);
        game.Command("ok");
        return game;
    }

    [Fact]
    public void A_score_is_checked_stored_and_its_name_saved()
    {
        Play.Serve();
        var game = AfterRound();
        // An empty name and a six-character name are both refused in red.
        Assert.Contains("请输入名字后再进行提交 (red)", game.Command("name") + game.Command("post"));
        game.Command("name 一二三四五六");
        Assert.Contains("名字不能大于五个字 (red)", game.Command("post"));
        game.Command("name 小明");
        var screen = game.Command("post");
        Assert.Contains("分数提交成功", screen);
        Assert.DoesNotContain("请输入昵称", screen);
        Assert.Equal("小明", PlayerPrefs.GetString("name", string.Empty));
        game.Command("close");
        // Once the window is closed, top lists the posted score of 22 under the saved name.
        Assert.Contains("Top1(22):小明", game.Command("top"));

        game.Command("close");
        game.Command("start");
        Play.Answer(game);
        Assert.Contains("小明", game.Command("ok"));
        // Posting the same name a second time is refused.
        Assert.Contains("提交的名字以存在，请重新提交 (red)", game.Command("post"));

        Play.Serve(null);
        Assert.Contains("网络错误，请检查网络链接", game.Command("post"));
    }

    [Fact]
    public async Task The_leaderboard_lists_the_best_thirty()
    {
        Play.Serve();
        using (var client = new HttpClient())
        {
            for (int i = 1; i <= 31; i++)
            {
                // The scores run from 10 to 310 in steps of 10. Top lists thirty in falling order,
                // so p1 with 10 drops out.
                var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["key"] = "YOUR_API_KEY", ["name"] = "p" + i, ["score"] = (i * 10).ToString() });
                (await client.PostAsync(Play.Url("/api/score"), form)).Dispose();
            }
        }
        var game = Play.Start();
        var screen = game.Command("top");
        Assert.Contains("Top1(310):p31\n", screen);
        Assert.Contains("Top30(20):p2\n", screen);
        Assert.DoesNotContain("Top31", screen);

        game.Command("close");
        Play.Serve(null);
        Assert.Contains("网络链接失败，请检查网络\n", game.Command("top"));
    }

    [Fact]
    public void A_wrong_key_shows_the_games_message()
    {
        Play.Serve("ANOTHER_KEY");
        var game = Play.Start();
        Assert.Contains("密钥错误2(-1),请联系作者", game.Screen());
        game.Command("close");
        Assert.Contains("密钥错误(-1),请联系作者", game.Command("top"));
    }
}
