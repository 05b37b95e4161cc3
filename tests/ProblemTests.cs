/*
 * Tests Problem on its own, outside any game: which sizes accept a question type, and how texts
 * are filled from Parameter and ArrAnswer.
 */
using System.Collections.Generic;
using Xunit;

public class ProblemTests
{
    [Fact]
    public void A_round_uses_only_the_types_its_size_allows()
    {
        // Each pair of calls brackets a limit. With 8 the call is false for 3 and true for 4, and
        // with 5 it is false for 9 and true for 10.
        Assert.True(new Problem(1, 17, 1).IsInstantiate(1));
        Assert.False(new Problem(1, 8, 1).IsInstantiate(3));
        Assert.True(new Problem(1, 8, 1).IsInstantiate(4));
        Assert.True(new Problem(1, 12, 1).IsInstantiate(4));
        Assert.False(new Problem(1, 5, 1).IsInstantiate(9));
        Assert.True(new Problem(1, 5, 1).IsInstantiate(10));
    }

    [Fact]
    public void The_texts_fill_in_the_parameters_and_join_a_pair_with_和()
    {
        var problem = new Problem(2, 3, 1);
        problem.Parameter = new List<string> { "5" };
        problem.ArrAnswer = new[] { "1", "2.4", "3", "6" };
        Assert.Equal("2.以下选项中哪道题的答案与第5题相同：", problem.ProblemToString());
        // The answer value "2.4" prints as the pair 2和4, and option 2 gets the letter B.
        Assert.Equal("B、2和4", problem.AnswerToString(2));
        Assert.Equal("D、6", problem.AnswerToString(4));

        var both = new Problem(7, 15, 3);
        both.Parameter = new List<string> { "1", "X", "相邻", "4", "6", "不相同" };
        Assert.Equal("7.已知(1题与X题的答案值相邻)与(4题与6题的答案值不相同)的真假性相反，那么X为：", both.ProblemToString());
    }
}
