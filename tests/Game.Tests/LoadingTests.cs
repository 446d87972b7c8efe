using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void LoadingBarRunsToHundredAndActivatesStartup()
    {
        Play.Loading();
        Load1 load = Load1.intance;
        var seen = new List<string>();
        Play.Until(() =>
        {
            if (seen.Count == 0 || seen[seen.Count - 1] != load.m_JinDuShuZi.text) seen.Add(load.m_JinDuShuZi.text);
            return Application.loadedLevelName == "Startup";
        });

        // The bar waits a frame for the load's first progress, then rises a percent a frame to 100
        // (two where a wait for progress and a step fall in one frame).
        Assert.Equal("", seen[0]);
        List<int> steps = seen.Skip(1).Select(t => int.Parse(t.TrimEnd('%'))).Prepend(0).ToList();
        Assert.All(steps.Zip(steps.Skip(1), (a, b) => b - a), d => Assert.InRange(d, 1, 2));
        Assert.Equal("100%", load.m_JinDuShuZi.text);
        Assert.Equal(1f, load.m_JinDuTiao.fillAmount);
        Assert.Equal(493f, load.m_XiaoFaTiao.localPosition.x, 3);
        Assert.Empty(Engine.Errors);
    }
}
