using System.Collections.Generic;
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

        Assert.Equal("1%", seen[0]);
        Assert.Equal("100%", load.m_JinDuShuZi.text);
        Assert.Equal(100, seen.Count);
        Assert.Equal(1f, load.m_JinDuTiao.fillAmount);
        Assert.Equal(493f, load.m_XiaoFaTiao.localPosition.x, 3);
        Assert.Empty(Engine.Errors);
    }
}
